// Stand-in for the PathologicalGames PoolManager package, written from the game's calls: SpawnPool.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Instances are cloned from the prefab on demand under the group (named prefab clone + "001",
    /// "002"...), despawned by deactivating them, and reused before new ones are made. The preload
    /// and limit settings of PrefabPool are kept as data only: nothing is preloaded or capped.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        [System.NonSerialized]
        private List<PrefabPool> prefabPools = new List<PrefabPool>();

        public Transform group
        {
            get { return transform; }
        }

        /// <summary>
        /// Registers the prefab pool under keyName, or under the prefab's name when keyName is empty.
        /// </summary>
        public void CreatePrefabPool(PrefabPool prefabPool, string keyName)
        {
            prefabPool.RegRefName(keyName);
            if (!prefabPools.Contains(prefabPool))
            {
                prefabPool.spawnPool = this;
                prefabPools.Add(prefabPool);
            }
        }

        /// <summary>
        /// Null when no prefab pool is registered under the name.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                if (prefabPools[i].ContainsRefName(prefabName))
                {
                    return prefabPools[i].SpawnInstance();
                }
            }
            return null;
        }

        public Transform Spawn(Transform prefab)
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                if (prefabPools[i].prefab == prefab)
                {
                    return prefabPools[i].SpawnInstance();
                }
            }
            PrefabPool prefabPool = new PrefabPool(prefab);
            CreatePrefabPool(prefabPool, null);
            return prefabPool.SpawnInstance();
        }

        public void Despawn(Transform instance)
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                if (prefabPools[i].spawned.Contains(instance))
                {
                    prefabPools[i].DespawnInstance(instance);
                    return;
                }
            }
            Debug.LogError(string.Format("SpawnPool {0}: {1} is not a spawned instance of this pool", name, instance.name));
        }

        public void DespawnAll()
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                List<Transform> spawned = new List<Transform>(prefabPools[i].spawned);
                for (int j = 0; j < spawned.Count; j++)
                {
                    prefabPools[i].DespawnInstance(spawned[j]);
                }
            }
        }

        public bool IsDespawn(Transform instance)
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                if (prefabPools[i].despawned.Contains(instance))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Destroys every instance and forgets the prefab pools.
        /// </summary>
        public void Release()
        {
            for (int i = 0; i < prefabPools.Count; i++)
            {
                prefabPools[i].DestroyInstances();
            }
            prefabPools.Clear();
            _perPrefabPoolOptions.Clear();
        }
    }

    [System.Serializable]
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime = false;
        public int preloadFrames = 2;
        public float preloadDelay = 0;
        public bool limitInstances = false;

        internal SpawnPool spawnPool;
        internal List<Transform> spawned = new List<Transform>();
        internal List<Transform> despawned = new List<Transform>();
        private List<string> refNames = new List<string>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        /// <summary>
        /// Adds a name that Spawn(string) finds this pool by; an empty name means the prefab's name.
        /// </summary>
        public void RegRefName(string refName)
        {
            if (string.IsNullOrEmpty(refName))
            {
                refName = prefab.name;
            }
            if (!refNames.Contains(refName))
            {
                refNames.Add(refName);
            }
        }

        public bool ContainsRefName(string refName)
        {
            return refNames.Contains(refName);
        }

        internal Transform SpawnInstance()
        {
            despawned.RemoveAll(inst => inst == null);
            Transform instance;
            if (despawned.Count > 0)
            {
                instance = despawned[0];
                despawned.RemoveAt(0);
                instance.parent = spawnPool.group;
                instance.position = Vector3.zero;
                instance.rotation = Quaternion.identity;
            }
            else
            {
                int count = spawned.Count + despawned.Count;
                instance = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
                instance.name += (count + 1).ToString("000");
                instance.parent = spawnPool.group;
            }
            spawned.Add(instance);
            instance.gameObject.SetActive(true);
            return instance;
        }

        internal void DespawnInstance(Transform instance)
        {
            spawned.Remove(instance);
            despawned.Add(instance);
            instance.gameObject.SetActive(false);
        }

        internal void DestroyInstances()
        {
            foreach (Transform instance in spawned)
            {
                if (instance != null) Object.Destroy(instance.gameObject);
            }
            foreach (Transform instance in despawned)
            {
                if (instance != null) Object.Destroy(instance.gameObject);
            }
            spawned.Clear();
            despawned.Clear();
        }
    }
}
