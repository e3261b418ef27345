/*
 * Transitional state: entering it starts an asynchronous load of LoadingScreen, and once that
 * scene is loaded a coroutine on the persistent GameInterface frees unused assets and then asks
 * GameStateManager to jump onward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GSLoading : GameState
{
    private const string SCENE_NAME = "LoadingScreen";
    public GSLoading()
    {
        mGameState = EGameState.GSLoading;
    }
    public override void JumpGS()
    {
        base.JumpGS();
        MonoSingleton<GameSceneManager>.Instance.LoadAsyncScene(SCENE_NAME);
    }
    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
        GameInterface.Instance.DoCoroutine(ClearResources, null);
    }
    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
    }

    IEnumerator ClearResources(ParamTable pt)
    {
        // Yielding on the unload makes JmpToGS wait until UnloadUnusedAssets has finished.
        yield return Resources.UnloadUnusedAssets();
        GameStateManager.Instance.JmpToGS();
    }
}
