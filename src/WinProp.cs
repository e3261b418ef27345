/*
 * GetItem ends the game as a win without running the base pickup handling.
 */
using UnityEngine;

public class WinProp : PropsBase {

    public override void GetItem()
    {
        GameController.instance.GameWin();
    }
}
