/// <summary>
/// Loading-screen scene state that, after the base Enter, has the old UI manager prepare the UI it
/// needs; Execute and Exit only forward to the base.
/// </summary>
public class LoadingScene : AbsGameScene
{
    public LoadingScene()
        : base("LoadingScreen", EnumDataDef.SCENE_TYPE.LoadingScreen)
    {

    }

    public override void Enter()
    {
        base.Enter();
        SingletonNoMono<UIManager_old>.Instance.InitUINeed();
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Exit()
    {
        base.Exit();
    }
}
