using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the systems (LogicManager, GameStateManager) from GameInterface's callbacks. Its update
/// also watches the back key, which asks SystemCaller whether to quit.
/// </summary>
public class SystemManager
{
	private List<SystemBase> mSystemList = new List<SystemBase>();

	/// <summary>
	/// Starting again (a new GameInterface after the old one is gone) replaces the list instead of
	/// adding the systems twice.
	/// </summary>
	public void Initialize()
	{
		mSystemList.Clear();
		mSystemList.Add(LogicManager.Instance);
		mSystemList.Add(GameStateManager.Instance);
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].Init();
		}
	}

	public void Update(float deltaTime)
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].Update(deltaTime);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SingletonNoMono<SystemCaller>.Instance.QuitGame();
		}
	}

	public void FixedUpdate(float deltaTime)
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].FixedUpdate(deltaTime);
		}
	}

	public void LateUpdate(float deltaTime)
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].LateUpdate(deltaTime);
		}
	}

	public void OnLevelGoingUnload()
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].OnLevelGoingUnload();
		}
	}

	public void OnLevelWasLoaded(int levelId)
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].OnLevelWasLoaded(levelId);
		}
	}

	public void Destroy()
	{
		for (int i = 0; i < mSystemList.Count; i++)
		{
			mSystemList[i].Destroy();
		}
		mSystemList.Clear();
	}
}
