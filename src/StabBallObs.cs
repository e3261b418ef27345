/*
 * Its ready hook plays the Ready clip when an Animation is assigned and otherwise does nothing.
 */
using UnityEngine;
using PathologicalGames;

//刺球  不可攻击的怪物
public class StabBallObs : ObstacleBase {

    public override void PlayReadyItemAnimation()
    {
        if (ObsAnimation != null)
        {
            ObsAnimation.Play("Ready");
        }
    }
}
