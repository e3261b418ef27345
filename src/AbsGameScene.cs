using UnityEngine;

/// <summary>
/// Base of the game's scenes. GameSceneManager enters the scene of each level it loads, registers
/// its audio, runs Execute every frame while it is current and exits it before the next load.
/// </summary>
public abstract class AbsGameScene
{
    private string mSceneName;

    private EnumDataDef.SCENE_TYPE mSceneType;

    protected AbsGameScene(string sceneName, EnumDataDef.SCENE_TYPE sceneType)
    {
        mSceneName = sceneName;
        mSceneType = sceneType;
    }

    public string SceneName
    {
        get { return mSceneName; }
    }

    public virtual void Enter()
    {
        Debug.Log(string.Format("Enter scene {0} ({1})", mSceneName, mSceneType));
    }

    public virtual void Execute()
    {
    }

    public virtual void Exit()
    {
    }

    /// <summary>
    /// Registers the sounds every screen plays (music looped). The transform should outlive the
    /// scene: AudioManager keeps each sound until it is removed, and registering it again is
    /// ignored. GameScene adds and later removes its own.
    /// </summary>
    public virtual void RegisterAudio(Transform transform)
    {
        AudioManager audioManager = SingletonNoMono<AudioManager>.Instance;
        audioManager.RegisterAudio(EnumDataDef.AUDIO.PrimaryMenu, transform, true);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Green, transform, true);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Dark, transform, true);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Button, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Button2, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Button3, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Button4, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Prompt, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Pause, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Reciprocal, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.LuckDraw, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Success, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Attack1, transform, false);
        audioManager.RegisterAudio(EnumDataDef.AUDIO.Dong, transform, false);
    }

    public virtual void ItemPickUpCallBack(int id, int num)
    {
    }
}
