// Replacement for PathologicalGames' PoolManager (PoolManager plugin): the static entry to every live SpawnPool by name.
namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }
}
