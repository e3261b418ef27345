/*
 * Freezes game time when the panel is initialised and restores normal speed when it is hidden.
 */
using UnityEngine;

public class PaymentPanel : UIBoxBase
{ 
    public override void Init()
    {
        base.Init();
        Time.timeScale = 0;
    }

    public override void Hide()
    {
        base.Hide();
        Time.timeScale = 1;
    }
}
