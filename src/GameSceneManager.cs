using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Changes scenes. LoadScene leaves the current AbsGameScene, loads the level (a LoadingPanel in the
/// scene being left shows the progress), then enters SceneService's scene for it and registers its
/// audio. LoadAsyncScene only loads: the game state that asked for it calls FinishChangeScene once
/// the level is there and shows its own panels.
/// </summary>
public class GameSceneManager : MonoSingleton<GameSceneManager>
{
    private const string FIRST_SCENE = "LoadingScreen";

    private AbsGameScene mCurScene;

    private string mSceneName;

    private LoadingPanel mLoadingPanel;

    private bool mIsLoading = false;

    /// <summary>
    /// Called by the Instance getter and again by GameInitialize: with no scene current (at the
    /// start, or when a game state has loaded the loading screen again) it enters the loading screen.
    /// </summary>
    public override void Init()
    {
        if (null == mCurScene)
        {
            mSceneName = FIRST_SCENE;
            FinishChangeScene();
            mCurScene.Enter();
        }
    }

    public void LoadScene(string sceneName)
    {
        ChangeScene(sceneName, true);
    }

    public void LoadAsyncScene(string sceneName)
    {
        ChangeScene(sceneName, false);
    }

    /// <summary>
    /// Takes the loaded level as the current scene (SceneService has none for the loading screen)
    /// and registers its audio under this object, which survives scene loads.
    /// </summary>
    public void FinishChangeScene()
    {
        if (null != mLoadingPanel)
        {
            mLoadingPanel.SetLoadingPercentage(1f);
            mLoadingPanel.Hide();
            mLoadingPanel = null;
        }
        EnumDataDef.SCENE_TYPE sceneType;
        if (Enum.TryParse(mSceneName, out sceneType))
        {
            mCurScene = SingletonNoMono<SceneService>.Instance.GetCurScene(sceneType);
        }
        if (null == mCurScene)
        {
            mCurScene = new LoadingScene();
        }
        mCurScene.RegisterAudio(transform);
    }

    /// <summary>
    /// A change asked for while another is loading is refused, so a scene is never entered twice.
    /// </summary>
    private void ChangeScene(string sceneName, bool isEnterScene)
    {
        if (mIsLoading)
        {
            Debug.LogWarning("Scene " + mSceneName + " is still loading; " + sceneName + " refused");
            return;
        }
        if (null != mCurScene)
        {
            mCurScene.Exit();
            mCurScene = null;
        }
        if (isEnterScene && null != GameInterface.Instance)
        {
            GameInterface.Instance.OnLevelGoingUnload();
        }
        mSceneName = sceneName;
        mIsLoading = true;
        mLoadingPanel = FindObjectOfType(typeof(LoadingPanel)) as LoadingPanel;
        StartCoroutine(IELoadScene(isEnterScene));
        // The panel is shown after the load has started, so a fault in its layout cannot stop it.
        if (null != mLoadingPanel)
        {
            mLoadingPanel.Init();
            mLoadingPanel.LoadScene(sceneName);
        }
    }

    private IEnumerator IELoadScene(bool isEnterScene)
    {
        AsyncOperation async = Application.LoadLevelAsync(mSceneName);
        while (!async.isDone)
        {
            if (null != mLoadingPanel)
            {
                mLoadingPanel.SetLoadingPercentage(async.progress);
            }
            yield return null;
        }
        mIsLoading = false;
        if (isEnterScene)
        {
            FinishChangeScene();
            mCurScene.Enter();
        }
    }

    private void Update()
    {
        if (null != mCurScene)
        {
            mCurScene.Execute();
        }
    }
}
