/*
 * Base for game logic objects. Each ObjectBase lifecycle override runs the base step first and
 * then its matching OnLogic hook. Level-unload and level-loaded notices are forwarded to hooks of
 * their own. Subclasses override only the OnLogic methods, all of which do nothing by default.
 */
using UnityEngine;

public abstract class LogicBase : ObjectBase
{
	protected LogicBase()
	{
	}

	public void OnLevelGoingUnload()
	{
		this.OnLogicLevelGoingUnload();
	}

	public void OnLevelWasLoaded(int levelId)
	{
		this.OnLogicLevelWasLoaded(levelId);
	}

	protected override void OnInit()
	{
		base.OnInit();
		this.OnLogicInit();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.OnLogicDestroy();
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		this.OnLogicUpdate(deltaTime);
	}

	protected override void OnFixedUpdate(float deltaTime)
	{
		base.OnFixedUpdate(deltaTime);
		this.OnLogicFixedUpdate(deltaTime);
	}

	protected override void OnLateUpdate(float deltaTime)
	{
		base.OnLateUpdate(deltaTime);
		this.OnLogicLateUpdate(deltaTime);
	}

	protected virtual void OnLogicInit()
	{
	}

	protected virtual void OnLogicDestroy()
	{
	}

	protected virtual void OnLogicUpdate(float deltaTime)
	{
	}

	protected virtual void OnLogicFixedUpdate(float deltaTime)
	{
	}

	protected virtual void OnLogicLateUpdate(float deltaTime)
	{
	}

	protected virtual void OnLogicLevelGoingUnload()
	{
	}

	protected virtual void OnLogicLevelWasLoaded(int levelId)
	{
	}
}
