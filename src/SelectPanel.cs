/*
 * Runs the level select screen. Init shows the key count, watches player data to keep that count
 * current, and initializes the ScrollRectControl under LevelPanel/ScrollView, which Hide also
 * hides. Buttons open the shop, alerts or bag, or return to the main scene. The player's config is
 * saved when the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPanel : UIBoxBase
{
	private ScrollRectControl scrollRectControl;
	public override void Init()
    {
        base.Init();
        TxtDic["Num_Txt"].text = DataCenter.Instance.PlayerData.KeyNum.ToString();
		SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);

		// The scroll control is initialized from here each time this panel's Init runs, rather
		// than on its own.
		scrollRectControl = transform.Find ("LevelPanel").Find ("ScrollView").GetComponent<ScrollRectControl> ();
		scrollRectControl.Init ();
    }

    
	protected override void ShowAnimation()
	{
	}
    
	protected override void HideAnimation()
	{
	}

    /// <summary>
    /// Show is left empty, so the base Show behaviour does not run for this panel.
    /// </summary>
    public override void Show()
    {
    }

    public override void Hide()
    {
        base.Hide();
		SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);
		if (scrollRectControl != null) {
			scrollRectControl.Hide ();
		}
    }

    public override void Back()
    {
        base.Back();
    }


    /// <summary>
    /// 按钮点击
    /// </summary>
    /// <param name="go">Go.</param>
    protected override void OnButtonDown(GameObject go) {

		// Unlike LevelInfoPanel, this handler does not call base.OnButtonDown.
		if (go.name.Equals("Shop_Btn") || go.name.Equals("FirstRecharge_Btn")) {
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShopPanel);
		} else if (go.name.Equals("Gold_Btn")) {
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShopPanel);
			// The gold and diamond buttons also record which shop tab to use: Package or Money.
			DataCenter.Instance.CurShopType = EnumDataDef.ShopType.Package;
		} else if (go.name.Equals("Diamond_Btn")) {
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShopPanel);
			DataCenter.Instance.CurShopType = EnumDataDef.ShopType.Money;
		} else if (go.name.Equals("Key_Btn")) {
			AlertData alertData = new AlertData();// 提示对话框
			alertData.AlertType = EnumDataDef.AlertType.KeyInfo;
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel,null,alertData);
		}  else if (go.name.Equals("Backpack_Btn")) {
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.BagUIPanel);
		} else if (go.name.Equals("BackToHall_Btn")) {
			// Leaving plays the button animation, loads MainScreen, then hides this panel and
			// Common2Panel.
			PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform,ButtonDic[go.name].transform.name);
			MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
			SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
			SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SelectPanel);
			SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.Common2Panel);
		}
    }

	private void OnPlayerDataHandler(object param)
	{
		TxtDic["Num_Txt"].text = DataCenter.Instance.PlayerData.KeyNum.ToString();
	}

	private void OnKeyBtnClick(GameObject go)
	{

	}

    void OnDestroy(){
        // SaveConfigData is called whenever this panel object is destroyed.
        DataCenter.Instance.PlayerData.SaveConfigData();
    }
}
