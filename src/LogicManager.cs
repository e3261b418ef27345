/*
 * Singleton system that keeps a list of LogicBase objects and forwards per-frame updates and
 * level-change notices to each one. Objects join through AddLogic, which ignores duplicates, and
 * leave through RemoveLogic. When the manager is destroyed, every registered logic is destroyed
 * and the list is emptied. FixedUpdate and LateUpdate are not forwarded to the logic objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicManager : SystemBase
{
	private List<LogicBase> mGlobalLogicList;

	private static object mLock = new object();

	private static LogicManager mInstance = null;

	public static LogicManager Instance
	{
		get
		{
			// The lock on a shared static object makes concurrent first accesses create a single
			// instance.
			lock (LogicManager.mLock)
			{
				if (LogicManager.mInstance == null)
				{
					LogicManager.mInstance = new LogicManager();
				}
				return LogicManager.mInstance;
			}
		}
	}

	public LogicManager()
	{
		this.mGlobalLogicList = new List<LogicBase>();
	}

	protected override void OnInit()
	{
		base.OnInit();
		this.CreateLogicInstance();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.ClearLogic();
	}

	protected override void OnSystemUpdate(float deltaTime)
	{
		base.OnSystemUpdate(deltaTime);
		// Count is re-read on every pass, so a logic added during the loop is updated in the same
		// frame.
		for (int i = 0; i < this.mGlobalLogicList.Count; i++)
		{
			this.mGlobalLogicList[i].Update(deltaTime);
		}
	}

	protected override void OnSystemLevelGoingUnload()
	{
		base.OnSystemLevelGoingUnload();
		for (int i = 0; i < this.mGlobalLogicList.Count; i++)
		{
			this.mGlobalLogicList[i].OnLevelGoingUnload();
		}
	}

	protected override void OnSystemLevelWasLoaded(int levelId)
	{
		base.OnSystemLevelWasLoaded(levelId);
		for (int i = 0; i < this.mGlobalLogicList.Count; i++)
		{
			this.mGlobalLogicList[i].OnLevelWasLoaded(levelId);
		}
	}

	private void CreateLogicInstance()
	{
	}

	private void ClearLogic()
	{
		for (int i = 0; i < this.mGlobalLogicList.Count; i++)
		{
			// Destroy on a LogicBase runs its OnLogicDestroy hook after the base step.
			this.mGlobalLogicList[i].Destroy();
		}
		// Clearing after the loop leaves the manager holding no references to destroyed objects.
		this.mGlobalLogicList.Clear();
	}

	public void AddLogic(LogicBase lb)
	{
		if (!this.mGlobalLogicList.Contains(lb))
		{
			this.mGlobalLogicList.Add(lb);
		}
	}

	public void RemoveLogic(LogicBase lb)
	{
		if (this.mGlobalLogicList.Contains(lb))
		{
			this.mGlobalLogicList.Remove(lb);
		}
	}
}
