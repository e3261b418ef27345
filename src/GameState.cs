/// <summary>
/// Base of the game states. JumpGS makes the state ask for its scene; the first level loaded after
/// that reaches OnGameStateWasLoaded once. GameStateManager relays the level events to the current
/// state only.
/// </summary>
public abstract class GameState : SystemBase
{
    protected EGameState mGameState;

    private bool mIsWaitingLevel = false;

    protected GameState()
    {
    }

    public virtual void JumpGS()
    {
        mIsWaitingLevel = true;
    }

    protected override void OnSystemLevelWasLoaded(int levelId)
    {
        base.OnSystemLevelWasLoaded(levelId);
        if (mIsWaitingLevel)
        {
            mIsWaitingLevel = false;
            OnGameStateWasLoaded(levelId);
        }
    }

    protected virtual void OnGameStateWasLoaded(int levelId)
    {
    }
}
