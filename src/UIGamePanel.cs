/*
 * Runs the in-game HUD: health and power bars, score, coin, kill, distance and elapsed-time
 * readouts, the attack, jump and pause buttons, and a resume countdown. Init resets the per-run
 * material tally, publishes the panel through the static instance and subscribes to the
 * IsBattleSpace binding, which Hide unsubscribes. Button presses go to BattleSpaceController or
 * PlayerController depending on DataCenter's IsBattleSpace flag and also step the tutorial.
 * LateUpdate accumulates play time only while unpaused and before the victory panel, and in
 * Classic mode raises run speed in distance steps. Entering battle space shows its sub-panel and
 * hides power, time and distance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class UIGamePanel : UIBoxBase {
    /// <summary>
    /// Assigned in Init, so it points at the most recently initialised panel.
    /// </summary>
    public static UIGamePanel instance;

    Slider m_sliHP;
    Slider m_sliMP;

    Transform m_sliMP_Img;
    BattleSpaceUIPanel BattleSpaceUI;

    // 开始倒计时
    Transform m_CountdownDigits;
    /// <summary>
    /// index, resumeTime and scale keep the countdown's current digit, last tick time and current
    /// digit scale between coroutine frames.
    /// </summary>
    int index;
    float resumeTime;
    float scale = 1.2f;
    int speedStepCount;
    // 游戏流失时间

    int timeHundredths;
    /// <summary>
    /// Both time fields are recomputed from gamePlayTime every LateUpdate for the time text.
    /// </summary>
    int timeSeconds;
    private float gamePlayTime;  //游戏游玩时间
    bool m_bFirstStart = true;
    public override void Init() {
        base.Init();
        ImgDic["Effect_Img"].gameObject.SetActive(false);
        EventTriggerListener.Get(ButtonDic["Attack_Btn"].gameObject).onDown = OnActionButtonDown;
        EventTriggerListener.Get(ButtonDic["Jump_Btn"].gameObject).onDown = OnActionButtonDown;
        UI_Init();
        // Any dictionary from a previous run is cleared before a new one replaces it.
        if (PlayerData.Instance.GameTempMaterials != null) {
            PlayerData.Instance.GameTempMaterials.Clear();
        }
        PlayerData.Instance.GameTempMaterials = new Dictionary<int, int>();
        // Keys 11 through 34 inclusive, 24 entries, each starting at 0 for this run.
        for (int i = 11; i <= 34; i++) {
            PlayerData.Instance.GameTempMaterials.Add(i, 0);
        }
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Button, transform, false);
        instance = this;
        // Hide unwatches this same handler, so the subscription lasts from Init to Hide.
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.IsBattleSpace, IntoBattleSpaceHandler);
    }

    void OnActionButtonDown(GameObject go) {
        if (go.name == "Attack_Btn") {
            PanelAnimationUtil.PlayShowAnimation_Game(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);
            // Attack advances the tutorial to FinishAll only when it is waiting at StartAttack.
            if (!MonoSingleton<TutorialManager>.Instance.pFinish && MonoSingleton<TutorialManager>.Instance.pCurrentStep == ETutorialStep.StartAttack) {
                MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
            }
            if (DataCenter.Instance.IsBattleSpace) {
                BattleSpaceController.Instance.BtnDownAttack();
            } else {
                PlayerController.Instance.BtnDownAttack();
            }
        } else if (go.name == "Jump_Btn") {
            PanelAnimationUtil.PlayShowAnimation_Game(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Jump);
            if (DataCenter.Instance.IsBattleSpace) {
                BattleSpaceController.Instance.BtnDownJump();
            } else {
                PlayerController.Instance.BtnDownJump();
                // Outside battle space, any jump during the tutorial requests the StartAttack
                // step.
                if (!MonoSingleton<TutorialManager>.Instance.pFinish) {
                    MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.StartAttack);
                }
            }
        }
    }

    protected override void OnButtonDown(GameObject go) {
        // Returns before base handling when the victory panel flag is set.
        if (PlayerData.Instance.VictoryPanel_flag) return;
        base.OnButtonDown(go);
        switch (go.name) {
            case "Pause_Btn":
                if (MonoSingleton<TutorialManager>.Instance.pFinish) {
                    SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Pause);
                    // Pause opens PausePanel only after the tutorial, while no camera animation
                    // runs and the game isn't already paused; the pause sound plays regardless of
                    // the last two checks.
                    if (!CameraFollow.instace.IsEnabledCameraAnimation()) {
                        if (!DataCenter.Instance.GameData.IsPause) {
                            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.PausePanel);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    protected override void ShowAnimation() { }

    protected override void HideAnimation() { }

    public override void Hide(){
        base.Hide();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.IsBattleSpace, IntoBattleSpaceHandler);
    }

    void IntoBattleSpaceHandler(object param) {
        // Non-bool values are ignored. The sub-panel is activated before its Init and hidden
        // before being deactivated.
        if (param is bool) {
            bool isBattleSpace = (bool)param;
            if (isBattleSpace) {
                BattleSpaceUI.gameObject.SetActive(true);
                BattleSpaceUI.Init();
            } else {
                BattleSpaceUI.Hide();
                BattleSpaceUI.gameObject.SetActive(false);
            }
            SwitchBattleMode(isBattleSpace);
        }
    }
    void UI_Init() {
        // Resetting speedStepCount lets the speed steps begin again from the base for a new run.
        speedStepCount = 0;
        PlayerData.Instance.VictoryPanel_flag = false;
        GameData gameData = DataCenter.Instance.GameData;
        TxtDic["ScoreNum_Txt"].text = gameData.CurCredit.ToString();
        TxtDic["GoldNum_Txt"].text = "0";
        gamePlayTime = 0f;
        TxtDic["Scorecount_Txt"].text = "0";
        TxtDic["Distance_Txt"].text = gameData.distance.ToString() + "m";

        // These lookups need LifeValue_Sld, PoweInfo/Power_Sld, PoweInfo/Power_Left and
        // BattleSpaceUIGo under the panel; the battle sub-panel starts inactive.
        m_sliHP = transform.Find("LifeValue_Sld").GetComponent<Slider>();
        m_sliMP = transform.Find("PoweInfo/Power_Sld").GetComponent<Slider>();
        m_sliMP_Img = transform.Find("PoweInfo/Power_Left");


        BattleSpaceUI = transform.Find("BattleSpaceUIGo").GetComponent<BattleSpaceUIPanel>();
        BattleSpaceUI.gameObject.SetActive(false);
        MPHPUI_Init();
    }

    public void MPHPUI_Init() {
        // Base layout has both bars 220 wide. HPUIChange widens HP to 330; MPUIChange widens MP to
        // 330 and moves the bar from -103.2 to -153.8 and its icon from -119.9 to -169.9; calling
        // this again restores the base values.
        m_sliHP.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 50);
        m_sliMP.GetComponent<RectTransform>().localPosition = new Vector3(-103.2f, -196.49f, 0);
        m_sliMP.GetComponent<RectTransform>().sizeDelta = new Vector2(220f, 38);
        m_sliMP_Img.localPosition = new Vector3(-119.9f, -178.41f, 0);
    }
    public void HPUIChange() {
        m_sliHP.GetComponent<RectTransform>().sizeDelta = new Vector2(330, 50);
    }
    public void MPUIChange() {
        m_sliMP.GetComponent<RectTransform>().localPosition = new Vector3(-153.8f, -196.49f, 0);
        m_sliMP.GetComponent<RectTransform>().sizeDelta = new Vector2(330, 38);
        m_sliMP_Img.localPosition = new Vector3(-169.9f, -178.41f, 0);
    }


    void LateUpdate() {
        if (!GameData.Instance.IsPause && PlayerData.Instance.VictoryPanel_flag == false) {
            gamePlayTime += Time.deltaTime;
        }
        // Each fill is cur/max, or 0 when max is zero or negative.
        m_sliHP.value = GameData.Instance.maxHP > 0 ? GameData.Instance.curHP / GameData.Instance.maxHP : 0;
        m_sliMP.value = GameData.Instance.maxMP > 0 ? GameData.Instance.curMP / GameData.Instance.maxMP : 0;

        int cntAllKilled = GameData.Instance.CountAllKill();
        TxtDic["Scorecount_Txt"].text = cntAllKilled.ToString();
        TxtDic["GoldNum_Txt"].text = GameData.Instance.curCoinValue.ToString();
        TxtDic["ScoreNum_Txt"].text = GameData.Instance.curCredit.ToString();
        TxtDic["Distance_Txt"].text = GameData.Instance.distance.ToString() + "m";

        if (DataCenter.Instance.PlayerData.curGameMode == EnumDataDef.GameMode.Classic) {
            // Adds 20 speed once per full 5000 m; speedStepCount records how many steps are done, for
            // example 10200 m means 2 steps.
            if (GameData.Instance.distance / 5000 > speedStepCount) {
                speedStepCount++;
                GameData.Instance.origRunSpeed += 20;
                // curRunSpeed is overwritten with the new base, and only one step is taken per
                // frame even if distance passed several thresholds.
                GameData.Instance.curRunSpeed = GameData.Instance.origRunSpeed;
            }
        }
        // Example: 12.345 s gives 12345 % 1000 = 345, then /10 = 34, with seconds 12, shown as
        // "012:34"; D3 pads seconds to three digits.
        timeHundredths = (int)(gamePlayTime * 1000) % 1000 / 10;
        timeSeconds = (int)gamePlayTime;
        TxtDic["Time_Txt"].text = timeSeconds.ToString("D3") + ":" + timeHundredths.ToString("D2");
    }


    public void StartNumFlash() {
        m_CountdownDigits = transform.FindChild("CountTimeNum");
        index = 0;
        scale = 1.2f;
        // Real time since startup is unaffected by Time.timeScale, so the countdown advances even
        // when timeScale is 0.
        resumeTime = Time.realtimeSinceStartup;
        StartCoroutine(ResumeCountdown());
    }
    IEnumerator ResumeCountdown() {
        while (index < m_CountdownDigits.childCount) {
            // Every 0.1 s of real time the current child is shown at the current scale, which then
            // shrinks by 0.025; once below 1 it is hidden with a sound and the next child starts
            // at 1.2. After the last child, GameCotinue resumes play.
            if (Time.realtimeSinceStartup > resumeTime + 0.1) {
                resumeTime = Time.realtimeSinceStartup;
                m_CountdownDigits.GetChild(index).gameObject.SetActive(true);
                m_CountdownDigits.GetChild(index).localScale = new Vector3(scale, scale, scale);
                scale -= 0.025f;
                if (scale < 1f) {
                    SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Reciprocal);
                    m_CountdownDigits.GetChild(index).gameObject.SetActive(false);
                    scale = 1.2f;
                    index++;
                }
            }
            yield return 0;
        }
        GameController.instance.GameCotinue();
    }

    // 显示复活界面
    public void ShowResurrection()
    {
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ResurrectionPanel);
    }

    // 停止角色受击特效
    public void StopBeHitParticle() {
    }

    void Img_Dis() {
        ImgDic["Effect_Img"].gameObject.SetActive(false);
    }
    //播放角色受击特效
    public void PlayBeHitParticle() {
        ImgDic["Effect_Img"].gameObject.SetActive(true);
        // Effect_Img flashes for 0.1 s before Img_Dis hides it; OutOfRoad reuses the same flash.
        Invoke("Img_Dis", 0.1f);
    }

    public void OutOfRoad() {
        PlayBeHitParticle();
    }

    // 切换战斗模式
    void SwitchBattleMode(bool isBattleMode) {
        // Battle mode hides the power bar, time and distance; leaving it shows them again.
        m_sliMP.gameObject.SetActive(!isBattleMode);
        TxtDic["Time_Txt"].gameObject.SetActive(!isBattleMode);
        TxtDic["Distance_Txt"].gameObject.SetActive(!isBattleMode);
    }
}
