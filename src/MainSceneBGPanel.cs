/*
 * Background panel that defers its Init and Hide to UIBoxBase.
 */
using UnityEngine;


public class MainSceneBGPanel : UIBoxBase
{
	public MainSceneBGPanel() : base ()
	{
	}

	public override void Init()
	{
		base.Init();
	}

	//隐藏
	public override void Hide()
	{
		base.Hide();
	}
}
