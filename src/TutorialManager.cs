/*
 * Runs a linear tutorial as a chain of step objects. Each step is a TutorialLogic subclass whose
 * public Init, Update and Destroy wrap protected hooks. TutorialManager holds at most one live
 * step: StartNextTutorial destroys the current one, records the new step, then creates and
 * initialises its logic. FinishCurrentStep tears down the live step only when it matches the
 * recorded one. The manager's Unity Update forwards each frame to the live step, which lets the
 * jump and attack steps poll the travelled distance. Every step shows and hides the same
 * TutorialPanel through the UI manager.
 */
using UnityEngine;

/// <summary>
/// Subclasses override only the protected hooks, which do nothing by default, so a step may react
/// to any subset of init, per-frame update and teardown.
/// </summary>
public abstract class TutorialLogic
{
    protected TutorialLogic()
    {

    }

    public void Init()
    {
        OnInit();
    }

    public void Update()
    {
        OnUpdate();
    }

    public void Destroy()
    {
        OnDestroy();
    }

    protected virtual void OnInit()
    {

    }

    protected virtual void OnUpdate()
    {

    }

    protected virtual void OnDestroy()
    {

    }
}

/// <summary>
/// Shows the panel's start-game section once on Init and hides the panel on Destroy.
/// </summary>
public class TL_StartGame : TutorialLogic
{
    public TL_StartGame()
    {

    }

    protected override void OnInit()
    {
        base.OnInit();

        TutorialPanel panel;
        // ShowUI returns the panel's transform and hands the component back through the out
        // parameter; either may be null, so each is checked on its own before use.
        Transform tran= SingletonNoMono<UIManager_old>.Instance.ShowUI<TutorialPanel>(EnumDataDef.UI_NAME.TutorialPanel, out panel,null,null);
        if (null != panel)
        {
            panel.ShowStartGame();
        }
        if (null != tran)
        {
            // SetAsLastSibling moves the panel to the end of its parent's children, so it draws
            // above the other UI under the same parent.
            tran.SetAsLastSibling();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.TutorialPanel);
    }
}

/// <summary>
/// Same pattern as the start-game step, showing the select-level section instead.
/// </summary>
public class TL_SelectLevel : TutorialLogic
{
    public TL_SelectLevel()
    {

    }

    protected override void OnInit()
    {
        base.OnInit();

        TutorialPanel panel;
        Transform tran= SingletonNoMono<UIManager_old>.Instance.ShowUI<TutorialPanel>(EnumDataDef.UI_NAME.TutorialPanel, out panel,null,null);
        if (null != panel)
        {
            panel.ShowSelectLevel();
        }
        if (null != tran)
        {
            tran.SetAsLastSibling();
        }

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.TutorialPanel);
    }
}

/// <summary>
/// Shows the start-level section on Init; its teardown also writes the saved completion flag.
/// </summary>
public class TL_StartLevel : TutorialLogic
{
    public TL_StartLevel()
    {

    }

    protected override void OnInit()
    {
        base.OnInit();

        TutorialPanel panel;
        Transform tran = SingletonNoMono<UIManager_old>.Instance.ShowUI<TutorialPanel>(EnumDataDef.UI_NAME.TutorialPanel, out panel,null,null);
        if (null != panel)
        {
            panel.ShowStartLevel();
        }
        if (null != tran)
        {
            tran.SetAsLastSibling();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.TutorialPanel);
                    
        // The saved flag is what CheckTutorial reads, so the tutorial is not restarted on a later
        // check. The manager's own mFinish is unchanged here, so the jump and attack steps can
        // still run in this session.
        DataCenter.Instance.PlayerData.FinishTutorial = true;
    }
}

public class TL_StartJump : TutorialLogic
{
    public TL_StartJump()
    {

    }

    /// <summary>
    /// Runs every frame while this step is live. Once distance exceeds 850 in the GameScreen scene,
    /// it pauses the game and shows the jump section. Nothing latches this, so each later frame
    /// repeats the pause and ShowUI calls until the manager destroys the step.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (DataCenter.Instance.GameData.distance > 850)
        {
            // Outside the GameScreen scene nothing happens, even past the distance threshold.
            if (Application.loadedLevelName == "GameScreen")
            {
                GameController.instance.GamePause();
                TutorialPanel panel;
                Transform tran = SingletonNoMono<UIManager_old>.Instance.ShowUI<TutorialPanel>(EnumDataDef.UI_NAME.TutorialPanel, out panel,null,null);
                if (null != panel)
                {
                    panel.ShowStartJump();
                }
                if (null != tran)
                {
                    tran.SetAsLastSibling();
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Resumes the game paused in OnUpdate; this runs on teardown even when the threshold was
        // never reached.
        GameController.instance.GameCotinue();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.TutorialPanel);
    }
}

public class TL_StartAttack : TutorialLogic
{
    public TL_StartAttack()
    {

    }

    /// <summary>
    /// Same polling as the jump step, but with a threshold of 1907 and the attack section.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (DataCenter.Instance.GameData.distance > 1907)
        {
            if (Application.loadedLevelName == "GameScreen")
            {
                GameController.instance.GamePause();
                TutorialPanel panel;
                Transform tran = SingletonNoMono<UIManager_old>.Instance.ShowUI<TutorialPanel>(EnumDataDef.UI_NAME.TutorialPanel, out panel,null,null);
                if (null != panel)
                {
                    panel.ShowStartAttack();
                }
                if (null != tran)
                {
                    tran.SetAsLastSibling();
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GameController.instance.GameCotinue();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.TutorialPanel);
    }
}

public class TutorialManager : MonoSingleton<TutorialManager>
{
    /// <summary>
    /// Stays None until the first StartNextTutorial; StartNextTutorial compares against it to skip
    /// a repeated start of the same step.
    /// </summary>
    ETutorialStep mCurrentStep = ETutorialStep.None;
    public ETutorialStep pCurrentStep
    {
        get { return mCurrentStep; }
    }

    TutorialLogic mTutorialLogic = null;
    public TutorialLogic pTutorialLogic
    {
        get { return mTutorialLogic; }
    }

    /// <summary>
    /// Cached copy of the saved completion flag, set by CheckTutorial or by reaching FinishAll;
    /// while true, both step methods return at once.
    /// </summary>
    bool mFinish = false;
    public bool pFinish
    {
        get { return mFinish; }
    }

    /// <summary>
    /// Reloads the saved flag and, if the tutorial is unfinished, starts at StartGame. Calling it
    /// again while StartGame is recorded does nothing, because StartNextTutorial skips an unchanged
    /// step.
    /// </summary>
    public void CheckTutorial()
    {
        mFinish = DataCenter.Instance.PlayerData.FinishTutorial;
        if (!mFinish)
        {
            StartNextTutorial(ETutorialStep.StartGame);
        }
    }

    /// <summary>
    /// A mismatched step is logged and ignored. The recorded step is kept after teardown, so a
    /// later StartNextTutorial with the same value is skipped.
    /// </summary>
    public void FinishCurrentStep(ETutorialStep step)
    {
        if (mFinish)
            return;

        if (step != mCurrentStep)
        {
            Debug.LogError("Tutorial Step Error!!!! Current is " + mCurrentStep + " but Enter is" + step);
            return;
        }
        if (null != mTutorialLogic)
        {
            mTutorialLogic.Destroy();
            mTutorialLogic = null;
        }
    }

    public void StartNextTutorial(ETutorialStep step)
    {
        if (mFinish)
            return;
        if (step == mCurrentStep)
            return;

        // The old step is torn down before the new one is created. Its HideUI on the shared panel
        // and any resume it makes therefore happen before the new step shows the panel; in the
        // reverse order, the hide would undo the new show.
        if (null != mTutorialLogic)
        {
            mTutorialLogic.Destroy();
            mTutorialLogic = null;
        }

        mCurrentStep = step;

        // Each case creates a fresh logic object and initialises it at once. FinishAll creates
        // none and sets mFinish, so nothing starts afterwards. Values without a case leave the
        // step recorded with no logic live.
        switch (step)
        {
            case ETutorialStep.StartGame:
                mTutorialLogic = new TL_StartGame();
                mTutorialLogic.Init();
                break;
            case ETutorialStep.SelectLevel:
                mTutorialLogic = new TL_SelectLevel();
                mTutorialLogic.Init();
                break;
            case ETutorialStep.StartLevel:
                mTutorialLogic = new TL_StartLevel();
                mTutorialLogic.Init();
                break;
            case ETutorialStep.StartJump:
                mTutorialLogic = new TL_StartJump();
                mTutorialLogic.Init();
                break;
            case ETutorialStep.StartAttack:
                mTutorialLogic = new TL_StartAttack();
                mTutorialLogic.Init();
                break;
            case ETutorialStep.FinishAll:
                mFinish = true;            
                break;
        }
    }

    /// <summary>
    /// Unity's per-frame callback, forwarded to the live step if there is one.
    /// </summary>
    protected void Update()
    {
        if (null != mTutorialLogic)
        {
            mTutorialLogic.Update();
        }
    }
}
