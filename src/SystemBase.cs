/// <summary>
/// Base for engine systems built on the ObjectBase lifecycle. Each lifecycle override runs the base
/// step and then its matching OnSystem hook. Two public methods forward level-unload and
/// level-loaded notices to hooks of their own. All OnSystem hooks are empty by default, so
/// subclasses such as LogicManager override only the ones they need.
/// </summary>
public abstract class SystemBase : ObjectBase
{
	protected SystemBase()
	{

	}

	protected override void OnInit()
	{
		base.OnInit();
		this.OnSystemInit();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.OnSystemDestroy();
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		this.OnSystemUpdate(deltaTime);
	}

	protected override void OnFixedUpdate(float deltaTime)
	{
		base.OnFixedUpdate(deltaTime);
		this.OnSystemFixedUpdate(deltaTime);
	}

	protected override void OnLateUpdate(float deltaTime)
	{
		base.OnLateUpdate(deltaTime);
		this.OnSystemLateUpdate(deltaTime);
	}

	public void OnLevelGoingUnload()
	{
		this.OnSystemLevelGoingUnload();
	}

	public void OnLevelWasLoaded(int levelId)
	{
		this.OnSystemLevelWasLoaded(levelId);
	}

	protected virtual void OnSystemInit()
	{
	}

	protected virtual void OnSystemDestroy()
	{
	}

	protected virtual void OnSystemUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemFixedUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemLateUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemLevelGoingUnload()
	{
	}

	protected virtual void OnSystemLevelWasLoaded(int levelId)
	{
	}
}
