/// <summary>
/// Names the game's four states, matching the loading, main, select and game scenes.
/// </summary>
public enum EGameState
{
    GSLoading,
    GSMain,
    GSSelect,
    GSGame
}
