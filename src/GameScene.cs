/*
 * Game-play scene state: it ties the "GameScreen" name to the GameScreen scene type. On Enter it
 * shows the prop and game panels after the base setup. RegisterAudio registers every sound the
 * level uses on a given transform. Exit undoes all of this by clearing effects, hiding the play
 * panels and removing those same sounds. Execute and ItemPickUpCallBack add nothing to the base
 * behavior.
 */
using UnityEngine;

public class GameScene : AbsGameScene
{
    /// <summary>
    /// Hands the base class the name string and the scene type this state stands for.
    /// </summary>
    public GameScene()
        : base("GameScreen", EnumDataDef.SCENE_TYPE.GameScreen)
    {

    }

    public override void Enter()
    {
        base.Enter();

        // Runs after base.Enter so the base setup comes first; PropPanel is shown before
        // GamePanel.
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.PropPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.GamePanel);
    }

    /// <summary>
    /// Calls base first, then adds this scene's 24 clips to the given transform.
    /// </summary>
    public override void RegisterAudio(Transform transform)
    {
        base.RegisterAudio(transform);

        // The third argument is false for every clip here except the four Continued entries below.
        // Each clip registered in this method is removed again in Exit, so a new sound must be
        // added in both places.
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Coin, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Coin2, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Coin3, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Injured, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Injured2, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Fail, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Resurrection, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack1_1, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack1_2, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack1_3, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack2_1, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack2_2, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack2_3, transform, false);
		SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack3_1, transform, false);
		SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack3_2, transform, false);
		SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Attack3_3, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.MonsterBehit, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.MonsterAttackOther, transform, false);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Jump, transform, false);
        // Continued, Continued2, Continued3 and Continued4 are the only entries registered with
        // true.
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Continued, transform, true);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Continued2, transform, true);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Continued3, transform, true);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Continued4, transform, true);
        SingletonNoMono<AudioManager>.Instance.RegisterAudio(EnumDataDef.AUDIO.Success, transform, false);
    }

    /// <summary>
    /// Has no per-frame work of its own; it only forwards to the base.
    /// </summary>
    public override void Execute()
    {
        base.Execute();
    }
    /// <summary>
    /// Item pickups get only the base handling, with id and num passed through unchanged.
    /// </summary>
    public override void ItemPickUpCallBack(int id, int num)
    {
        base.ItemPickUpCallBack(id, num);

    }

    /// <summary>
    /// Runs base.Exit first, then tears down in this order: effects, UI, audio.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        // Clears all active effects so none carry into the next scene.
        EffectManager.Instance.ClearAllEffect();
        // Besides GamePanel and PropPanel from Enter, this also hides panels the scene never shows
        // itself, such as PausePanel, Common2Panel and VictoryPanel, so none opened during play
        // stay on screen.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PausePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.Common2Panel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PausePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.VictoryPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.GamePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PropPanel);

        // Removes the same 24 clips that RegisterAudio added, in a different order; the order does
        // not matter because each call names one clip.
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Continued);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Continued2);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Continued3);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Continued4);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Injured);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Injured2);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack1_1);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack1_2);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack1_3);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack2_1);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack2_2);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack2_3);
		SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack3_1);
		SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack3_2);
		SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Attack3_3);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.MonsterBehit);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.MonsterAttackOther);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Jump);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Coin);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Coin2);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Coin3);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Fail);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Resurrection);
        SingletonNoMono<AudioManager>.Instance.RemoveAudio(EnumDataDef.AUDIO.Success);
    }
}
