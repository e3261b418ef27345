/*
 * Game state tagged GSGame; each override only calls the GameState base, so entering, finishing
 * loading and unloading add nothing beyond the base behaviour.
 */
using UnityEngine;
public class GSGame : GameState
{
    private const string SCENE_NAME = "GameScreen";
    public GSGame()
    {
        mGameState = EGameState.GSGame;
    }
    public override void JumpGS()
    {
        base.JumpGS();
    }
    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
    }
    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
    }
}
