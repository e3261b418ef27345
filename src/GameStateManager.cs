using System.Collections.Generic;

/// <summary>
/// Holds the game states in EGameState order and relays the frame and level events to the current
/// one. No state is current until JmpToGS is called; the game's own scene changes go through
/// GameSceneManager.LoadScene and leave the states alone.
/// </summary>
public class GameStateManager : SystemBase
{
	private List<GameState> mStateList;

	private GameState mCurState;

	private static object mLock = new object();

	private static GameStateManager mInstance = null;

	public static GameStateManager Instance
	{
		get
		{
			lock (GameStateManager.mLock)
			{
				if (GameStateManager.mInstance == null)
				{
					GameStateManager.mInstance = new GameStateManager();
				}
				return GameStateManager.mInstance;
			}
		}
	}

	public GameStateManager()
	{
		this.mStateList = new List<GameState>();
	}

	/// <summary>
	/// The list is rebuilt on every init, so a second start does not hold each state twice.
	/// </summary>
	protected override void OnSystemInit()
	{
		base.OnSystemInit();
		this.mStateList.Clear();
		this.mCurState = null;
		this.mStateList.Add(new GSLoading());
		this.mStateList.Add(new GSMain());
		this.mStateList.Add(new GSSelect());
		this.mStateList.Add(new GSGame());
		for (int i = 0; i < this.mStateList.Count; i++)
		{
			this.mStateList[i].Init();
		}
	}

	protected override void OnSystemDestroy()
	{
		base.OnSystemDestroy();
		for (int i = 0; i < this.mStateList.Count; i++)
		{
			this.mStateList[i].Destroy();
		}
		this.mStateList.Clear();
		this.mCurState = null;
	}

	protected override void OnSystemUpdate(float deltaTime)
	{
		base.OnSystemUpdate(deltaTime);
		if (this.mCurState != null)
		{
			this.mCurState.Update(deltaTime);
		}
	}

	protected override void OnSystemLevelGoingUnload()
	{
		base.OnSystemLevelGoingUnload();
		if (this.mCurState != null)
		{
			this.mCurState.OnLevelGoingUnload();
		}
	}

	protected override void OnSystemLevelWasLoaded(int levelId)
	{
		base.OnSystemLevelWasLoaded(levelId);
		if (this.mCurState != null)
		{
			this.mCurState.OnLevelWasLoaded(levelId);
		}
	}

	/// <summary>
	/// Jumps to the state after the current one (the first jump goes to GSLoading, after GSGame
	/// comes GSLoading again). The state left hears its level is going before the next one asks
	/// for its scene.
	/// </summary>
	public void JmpToGS()
	{
		if (this.mStateList.Count == 0)
		{
			return;
		}
		GameState lastState = this.mCurState;
		int index = (lastState == null) ? 0 : (this.mStateList.IndexOf(lastState) + 1) % this.mStateList.Count;
		this.mCurState = this.mStateList[index];
		if (lastState != null)
		{
			lastState.OnLevelGoingUnload();
		}
		this.mCurState.JumpGS();
	}
}
