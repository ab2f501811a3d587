// Stand-in for the PathologicalGames PoolManager package, written from the game's calls: the pools.
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        /// <summary>
        /// A new SpawnPool on its own GameObject named poolName + "Pool"; the pool's group is that
        /// object's Transform.
        /// </summary>
        public SpawnPool Create(string poolName)
        {
            GameObject owner = new GameObject(poolName + "Pool");
            return owner.AddComponent<SpawnPool>();
        }
    }
}
