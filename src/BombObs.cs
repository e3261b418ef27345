/*
 * Obstacle with the base behaviour that also logs "Bomb" when its item is taken.
 */
using UnityEngine;

public class BombObs : ObstacleBase
{
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        base.GetItem();
        Debug.Log("Bomb");
    }
}
