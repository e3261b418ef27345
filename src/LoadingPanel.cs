/*
 * Loading screen panel. Init sets the background image from a name built with SystemCaller's
 * V_Image_Function result. SetLoadingPercentage drives the slider and the percent text. LoadScene
 * only records the scene name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载面板
/// </summary>
public class LoadingPanel : UIBoxBase {
    AsyncOperation Async = null;

    public Slider showLoad;
    public Text textLoadPercent;
    /// <summary>
    /// 当前显示进度值
    /// </summary>
    private int displayProgress;
    /// <summary>
    /// 实际进度值
    /// </summary>
    private int toProgress;

    string curLevelName = "MainScreen";

    public override void Init() {
        base.Init();

        ImgDic["Icon_Img"].overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage("SplashBackground" + SingletonNoMono<SystemCaller>.Instance.V_Image_Function());
    }

    public override void Hide() {
        base.Hide();

        // Besides the base hide, the panel's GameObject is deactivated.
        gameObject.SetActive(false);
    }

    protected override void ShowAnimation() {
    }

    protected override void HideAnimation() {
    }

    public void LoadScene(string sceneName) {
        curLevelName = sceneName;
    }

    IEnumerator IELoadScene(string SceneName) {
        yield return 0;
    }

    public void SetLoadingPercentage(float progress) {
        showLoad.value = progress;
        // Progress is taken as a fraction, so 0.456 shows as 45% because the cast truncates.
        textLoadPercent.text = (int)(progress * 100) + "%";
    }
}
