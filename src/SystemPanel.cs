/*
 * A settings panel that keeps three option bits in PlayerData.SetSystemFlag and mirrors them on
 * its images: 4 for the AudioEffect button, 2 for AudioBGM and 1 for Direction. Buttons are routed
 * by GameObject name in OnButtonDown. Each toggle flips its bit with XOR and then calls
 * OnChangeSystemSettingHandler, which redraws the images from the flags and saves the config. Init
 * subscribes that handler to PlayeData changes and Hide unsubscribes it.
 */
using UnityEngine;

public class SystemPanel : UIBoxBase
{
    public System.Collections.Generic.List<Sprite> systemButtonSprite = new System.Collections.Generic.List<Sprite>();
    public override void Init()
    {
        base.Init();
        // Hide removes this same handler, so each Init should be matched by a Hide.
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, OnChangeSystemSettingHandler);
        // Draws the stored flags right away so the panel matches the saved settings when it opens.
        this.InitSystemSetting(DataCenter.Instance.PlayerData.SetSystemFlag);
    }

    public override void Hide()
    {
        base.Hide();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, OnChangeSystemSettingHandler);
    }

    protected override void ShowAnimation()
    {
    }

    protected override void HideAnimation()
    {
    }

    protected override void OnButtonDown(GameObject go)
    {
        // The click sound plays for every press, including names that match no branch.
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        if (go.name == "AudioEffect_Btn")
        {
            this.OnAudioEffectClick(go);
        }
        else if (go.name == "AudioBGM_Btn")
        {
            this.OnAudioBGMClick(go);
        }
        else if (go.name == "Direction_Btn")
        {
            this.OnOperationDirectionClick(go);
        }
        else if (go.name == "AboutUs_Btn")
        {
            PanelAnimationUtil.PlayShowAnimation(ButtonDic["AboutUs_Btn"].transform,ButtonDic["AboutUs_Btn"].transform.name);
            this.OnAboutUsClick(go);
        }
        else if (go.name == "Close_Btn")
        {
            PanelAnimationUtil.PlayShowAnimation(ButtonDic["Close_Btn"].transform, ButtonDic["Close_Btn"].transform.name);
            this.OnCloseClick();
        }

    }

    private void OnAudioEffectClick( GameObject go)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        // XOR toggles only bit 4; for example, flags 7 becomes 3, and the next press returns it to
        // 7.
        playerData.SetSystemFlag ^= 4;
        // The parameter is ignored, so null is passed; this redraws the images and saves.
        this.OnChangeSystemSettingHandler(null);
    }

    private void OnAudioBGMClick( GameObject go)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        playerData.SetSystemFlag ^= 2;
        this.OnChangeSystemSettingHandler(null);
        // Reads back the image that InitSystemSetting just set, which is active when bit 2 is
        // clear; in that case the menu music is stopped, and otherwise it plays.
        bool isMusicOff = ImgDic["AudioBGM_Img"].gameObject.activeInHierarchy;
        if (!isMusicOff)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
        }
        else
        {
            SingletonNoMono<AudioManager>.Instance.StopAudio(EnumDataDef.AUDIO.PrimaryMenu);
        }
    }

    private void OnOperationDirectionClick( GameObject go)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        // Bit 1 swaps the sprites on the two direction images.
        playerData.SetSystemFlag ^= 1;
        this.OnChangeSystemSettingHandler(null);
    }

    private void OnAboutUsClick( GameObject go)
    {
        // Hides this panel before opening AboutUsPanel.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SystemPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AboutUsPanel, null, null);
    }

    private void OnCloseClick()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SystemPanel);
    }

    private void OnChangeSystemSettingHandler( object param)
    {
        this.InitSystemSetting(DataCenter.Instance.PlayerData.SetSystemFlag);
        // Saving happens on every redraw, so each toggle and each watched PlayeData change writes
        // the config.
        DataCenter.Instance.PlayerData.SaveConfigData();
    }

    public void InitSystemSetting(int flags)
    {
        // (flags & 4) < 1 holds only when the bit is clear. For example, flags 4 hides the image and
        // flags 3 shows it.
        this.ImgDic["AudioEffect_Img"].gameObject.SetActive((flags & 4) < 1);
        this.ImgDic["AudioBGM_Img"].gameObject.SetActive((flags & 2) < 1);
        // With bit 1 set, the _3 sprite goes on Imageup_Img, and with it clear on Imagedown_Img;
        // for example, flags 1 puts it up and flags 6 puts it down.
        if ((flags & 1) > 0)
        {
            this.ImgDic["Imageup_Img"].overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage("UI_BTN_M_caozuo_3");
            // Called after each sprite change so the image takes the new sprite's size.
            this.ImgDic["Imageup_Img"].SetNativeSize();
            this.ImgDic["Imagedown_Img"].overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage("UI_BTN_M_caozuo_2");
            this.ImgDic["Imagedown_Img"].SetNativeSize();
        }
        else
        {
            this.ImgDic["Imageup_Img"].overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage("UI_BTN_M_caozuo_2");
            this.ImgDic["Imageup_Img"].SetNativeSize();
            this.ImgDic["Imagedown_Img"].overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage("UI_BTN_M_caozuo_3");
            this.ImgDic["Imagedown_Img"].SetNativeSize();
        }
    }
}
