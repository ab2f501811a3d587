using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// Keeps a map from pool names to PathologicalGames SpawnPools, created on first request and
/// parented under this object. CreatePrefabItem builds a PrefabPool configuration, and
/// AddPrefabToPool registers it in a named pool or adds an extra lookup key to an existing entry
/// for the same prefab. GetPrefabFromPool spawns by name and falls back to those extra keys.
/// ReturnPrfabToPool, ReleasePools and RemovePool give instances back or remove whole pools.
/// </summary>
public class PoolsManager : MonoSingleton<PoolsManager>
{
	private Dictionary<string, SpawnPool> SpawnPoolDic = new Dictionary<string, SpawnPool>();  //场景中的pool Component 
	private SpawnPool CreatePool(string poolName="DefaultPool")
	{
		SpawnPool mCurPool=PoolManager.Pools.Create(poolName);
		// Parenting the pool's group under this manager keeps pooled instances in one hierarchy.
		mCurPool.group.parent = this.transform; 
		// Dictionary.Add throws on a duplicate name; only GetPoolByName calls this, and only after
		// checking the key.
		SpawnPoolDic.Add(poolName,mCurPool);
		return mCurPool;
	}
	
	/// <summary>
	/// Creates the prefab item.
	/// 必须传入maxCount 大小小于帧数
	/// </summary>
	public PrefabPool CreatePrefabItem(Transform vPrefab=null,int maxCount=5,int loadFrames=1,float delayTm=0)
	{
		var mPrefabItem=new PrefabPool(vPrefab);
		mPrefabItem.prefab=vPrefab;
		mPrefabItem.preloadAmount=maxCount;
		// Preloading is spread over loadFrames frames after delayTm seconds, and limitInstances
		// caps the pool at maxCount.
		mPrefabItem.preloadTime=true;
		mPrefabItem.preloadFrames=loadFrames;
		mPrefabItem.preloadDelay=delayTm;
		mPrefabItem.limitInstances=true;
		return mPrefabItem;
	}
	/// <summary>
	/// Adds the prefab to pool.
	/// keyName为prefabPools的Key，若为空则使用prefabPools.prefab.name
	/// </summary>
	public void AddPrefabToPool(string poolName="DefaultPool",PrefabPool prefabPool=null,string keyName=null)
	{
		SpawnPool curSpawnPool=GetPoolByName(poolName);
		PrefabPool tempPool=IsPrefabInPool(curSpawnPool,prefabPool.prefab);
		// The same prefab is never added twice; the new key is only registered as another name on
		// the existing entry.
		if (tempPool!=null)
		{
			tempPool.RegRefName(keyName);
			return;
		}
		else
		{
			curSpawnPool._perPrefabPoolOptions.Add(prefabPool);
			curSpawnPool.CreatePrefabPool(prefabPool,keyName);
		}
	}
	/// <summary>
	/// Gets the prefab from pool.
	/// 传入预设件prefabName会生成一个新的预设件,传入Key
	/// </summary>
	public Transform GetPrefabFromPool(string poolName="DefaultPool",string prefabName="")
	{
		SpawnPool curSpawnPool=GetPoolByName(poolName);
		//先获取Objects，如果没有获取到再分析prefab获取
		Transform objTransform=curSpawnPool.Spawn(prefabName);
		if(null == objTransform)
		{
			// The fallback runs only when spawning by the given name returns null. It searches
			// entries by their registered key names and spawns the first matching prefab.
			for(int i=0; i<curSpawnPool._perPrefabPoolOptions.Count; i++)
			{
				if(curSpawnPool._perPrefabPoolOptions[i].ContainsRefName(prefabName))
				{
					//从prefab生成
					objTransform = curSpawnPool.Spawn(curSpawnPool._perPrefabPoolOptions[i].prefab);
					break;
				}
			}
		}
		return objTransform;
	}
	
	
	public void ReturnPrfabToPool(string poolName="DefaultPool",Transform prefab=null)
	{
		SpawnPool curSpawnPool=GetPoolByName(poolName);
		curSpawnPool.Despawn(prefab);
	}
	private PrefabPool IsPrefabInPool(SpawnPool vSpool,Transform vPrefabPoolItem)
	{
		for (int i=0;i<vSpool._perPrefabPoolOptions.Count;i++)
		{
			// Matching compares prefab references, not names, so two different prefabs with the
			// same name count as separate entries.
			if (vSpool._perPrefabPoolOptions[i].prefab==vPrefabPoolItem)
			{
				return vSpool._perPrefabPoolOptions[i];
			}
		}
		return null;
	}
	public SpawnPool GetPoolByName(string poolName="DefaultPool")
	{
		if (SpawnPoolDic.ContainsKey(poolName))
		{
			return SpawnPoolDic[poolName];
		}
		else
		{
			// Asking for an unknown name creates and stores a new empty pool instead of returning
			// null.
			return CreatePool(poolName);
		}
	}
	public void RemovePool(string poolName)
	{
		if(SpawnPoolDic.ContainsKey(poolName))
		{
			// All instances are despawned and the pool released before its GameObject is destroyed
			// and its name removed from the map.
			SpawnPoolDic[poolName].DespawnAll();
			SpawnPoolDic[poolName].Release();
			Destroy(SpawnPoolDic[poolName].gameObject);
			SpawnPoolDic.Remove(poolName);
		}
	}
	
	/// <summary>
	/// 回收池子内所有实例
	/// </summary>
	public void ReleasePools()
	{
		// Only despawns instances; the pools and their prefab entries stay registered for reuse.
		foreach ( string key in SpawnPoolDic.Keys)
		{
			SpawnPoolDic[key].DespawnAll();
		}
	}
}
