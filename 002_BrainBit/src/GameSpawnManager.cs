/*
 * A lazily created singleton that hands out pooled Transforms from named PathologicalGames spawn
 * pools for props, roads, effects, UI, audio and one general pool. Each Spawn method first asks
 * its pool for an instance by name. On a miss it loads the prefab from the given path, or for
 * audio builds one in code, registers it as a new prefab pool, keeps the resource in mResList and
 * returns an instance from that pool. Pool references are fetched on system init and after each
 * level load. Kept resources are destroyed before a level unloads and when the system is
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;



public class GameSpawnManager : SystemBase {

	/// <summary>
	/// Names used both to look up each pool in PoolsManager and to register new prefab pools into
	/// it.
	/// </summary>
	public const string PropPool="PropPool";
	public const string RoadPool="RoadPool";
	public const string EffectPool="EffectPool";
	public const string Pool1="Pool1";
	public const string Pool2="Pool2";
	public const string Pool3="Pool3";

	public const string UIPool="UIPool";
	public const string AudioPool="AudioPool";


	/// <summary>
	/// These stay null until CreatePool runs in OnSystemInit, so Spawn and Despawn calls must come
	/// after system init.
	/// </summary>
	SpawnPool mPropPool=null;
	SpawnPool mRoadPool=null;
	SpawnPool mEffectPool=null;
	SpawnPool mPool1=null;
	SpawnPool mPool2=null;
	SpawnPool mPool3=null;

	SpawnPool mUIPool=null;
	SpawnPool mAudioPool=null;

	/// <summary>
	/// Resources loaded on pool misses. They are held until ClearRes destroys them.
	/// </summary>
	List<ResObject> mResList = new List<ResObject>();
	#region Unique

	static object mLock = new object();
	static GameSpawnManager mInstance = null;
	/// <summary>
	/// Built with new on first access, inside mLock, so concurrent first reads get one instance.
	/// </summary>
	public static GameSpawnManager Instance
	{
		get
		{
			lock(mLock)
			{
				if(mInstance == null)
				{
					mInstance = new GameSpawnManager();
				}
				return mInstance;
			}
		}
	}
	#endregion

	#region override

	protected override void OnInit()
	{
		base.OnInit();
	}
	#endregion

	#region PropPool
	/// <summary>
	/// name is both the requested item and the key of any new prefab pool. path is only loaded on a
	/// miss, but a null path returns null without touching the pool. maxCount and 1 are passed to
	/// CreatePrefabItem.
	/// </summary>
	public Transform SpawnProp(string name,string path,int maxCount=1)
	{
		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mPropPool.Spawn(poolName);
			// A null result from the pool is treated as a miss and triggers a load.
			if(trans==null)
			{
				ResGameObject resGameObj = ObjectLoader.LoadGameObject(path);
				if(resGameObj!=null)
				{
					PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
					if(null!=prefabPool)
					{
						MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(PropPool,prefabPool,poolName);
						// The resource is kept for ClearRes, and ReleaseGameObject runs only after
						// an instance has been taken from the new pool.
						mResList.Add(resGameObj);
						trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(PropPool,poolName);
						resGameObj.ReleaseGameObject();
					}else
					{
						// If no prefab pool is built, the loaded resource is destroyed at once and
						// the method returns null.
						resGameObj.Destroy();
					}

				}
			}
		}
		return trans;
	}
	/// <summary>
	/// A null argument is ignored. The Transform goes to mPropPool whatever pool it came from, so
	/// it should come from SpawnProp.
	/// </summary>
	public void DespawnProp(Transform trans)
	{
		if(trans!=null)
		{
			mPropPool.Despawn(trans);
		}
	}
	public void DespawnProp(GameObject go)
	{
		if(go!=null)
		{
			mPropPool.Despawn(go.transform);
		}
	}
	#endregion

	#region RoadPool
	/// <summary>
	/// Follows the same hit-or-load path as SpawnProp, registering misses under RoadPool.
	/// </summary>
	public Transform SpawnRoad(string name,string path,int maxCount=1)
	{

		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mRoadPool.Spawn(poolName);
			if(trans==null)
			{
				ResGameObject resGameObj = ObjectLoader.LoadGameObject(path);
				if(resGameObj!=null)
				{
					PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
					if(null!=prefabPool)
					{
						MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(RoadPool,prefabPool,poolName);
						mResList.Add(resGameObj);
						trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(RoadPool,poolName);
						resGameObj.ReleaseGameObject();
					}else
					{
						resGameObj.Destroy();
					}

				}
			}
		}

		return trans;
	}

	public void DespawnRoad(Transform trans)
	{
		if(trans!=null)
		{
			mRoadPool.Despawn(trans);
		}
	}
	public void DespawnRoad(GameObject go)
	{
		if(go!=null)
		{
			mRoadPool.Despawn(go.transform);
		}

	}
	#endregion

	#region EffectPool

	/// <summary>
	/// Follows the same path as SpawnProp for EffectPool, except that mResList is null-checked
	/// before the add.
	/// </summary>
	public Transform SpawnEffect(string name,string path,int maxCount=1)
	{
		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mEffectPool.Spawn(poolName);
			if(trans==null)
			{
				ResGameObject resGameObj = ObjectLoader.LoadGameObject(path);
				if(resGameObj!=null)
				{
					PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
					if(null!=prefabPool)
					{
						MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(EffectPool,prefabPool,poolName);
						if(mResList!=null)
						{
							mResList.Add(resGameObj);
						}
						trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(EffectPool,poolName);
						resGameObj.ReleaseGameObject();
					}else
					{
						resGameObj.Destroy();
					}

				}
			}
		}

		return trans;
	}

	public void DespawnEffect(Transform trans)
	{
		if(trans!=null)
		{
			mEffectPool.Despawn(trans);
		}
	}
	/// <summary>
	/// Forwards to the Transform overload, which ignores null.
	/// </summary>
	public void DespawnEffect(GameObject go)
	{
		if(go!=null)
		{
			DespawnEffect(go.transform);
		}

	}

	/// <summary>
	/// Reports the effect pool's despawned state for trans.
	/// </summary>
	public bool IsDespawnEffect(Transform trans)
	{
		return mEffectPool.IsDespawn(trans);
	}


	#endregion

	#region Pool1

	/// <summary>
	/// Follows the same hit-or-load path as SpawnProp, registering misses under Pool1.
	/// </summary>
	public Transform SpawnPool1(string name,string path,int maxCount=1)
	{

		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mPool1.Spawn(poolName);
			if(trans==null)
			{
				ResGameObject resGameObj = ObjectLoader.LoadGameObject(path);
				if(resGameObj!=null)
				{
					PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
					if(null!=prefabPool)
					{
						MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(Pool1,prefabPool,poolName);
						mResList.Add(resGameObj);
						trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(Pool1,poolName);
						resGameObj.ReleaseGameObject();
					}else
					{
						resGameObj.Destroy();
					}

				}
			}
		}

		return trans;
	}

	public void DespawnPool1(Transform trans)
	{
		if(trans!=null)
		{
			mPool1.Despawn(trans);
		}
	}
	public void DespawnPool1(GameObject go)
	{
		if(go!=null)
		{
			mPool1.Despawn(go.transform);
		}

	}

	#endregion

	#region UIPool

	/// <summary>
	/// Follows the same hit-or-load path as SpawnProp, registering misses under UIPool.
	/// </summary>
	public Transform SpawnUI(string name,string path,int maxCount=1)
	{
		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mUIPool.Spawn(poolName);
			if(trans==null)
			{
				ResGameObject resGameObj = ObjectLoader.LoadGameObject(path);
				if(resGameObj!=null)
				{
					PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
					if(null!=prefabPool)
					{
						MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(UIPool,prefabPool,poolName);
						mResList.Add(resGameObj);
						trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(UIPool,poolName);
						resGameObj.ReleaseGameObject();
					}else
					{
						resGameObj.Destroy();
					}

				}
			}
		}
		return trans;
	}

	public void DespawnUI(Transform trans)
	{
		if(trans!=null)
		{
			mUIPool.Despawn(trans);
		}
	}


	public void DespawnUI(GameObject go)
	{
		if(go!=null)
		{
			mUIPool.Despawn(go.transform);
		}
	}

	/// <summary>
	/// Reports the UI pool's despawned state for trans.
	/// </summary>
	public bool IsDespawnUI(Transform trans)
	{
		return mUIPool.IsDespawn(trans);
	}

	#endregion

	#region AudioPool
	/// <summary>
	/// path is only checked for null here. On a miss the prefab is a new GameObject named name,
	/// with a disabled AudioSource whose clip is loaded from Resources at Audio/{name}.
	/// </summary>
	public Transform SpawnAudio(string name,string path,int maxCount=1)
	{
		Transform trans = null;
		if(path!=null)
		{
			string poolName = name;
			trans = mAudioPool.Spawn(poolName);
			if(trans==null)
			{
				ResGameObject resGameObj = new ResGameObject();
				resGameObj.pPrefab = new GameObject(name);
				AudioSource audio = resGameObj.pPrefab.AddComponent<AudioSource>();
				audio.enabled = false;
				// Resources.Load returns null when no clip exists at that path, which leaves the
				// source without a clip.
				audio.clip = Resources.Load<AudioClip>(string.Format("Audio/{0}",name));

				PrefabPool prefabPool = MonoSingleton<PoolsManager>.Instance.CreatePrefabItem(resGameObj.pPrefab.transform, maxCount, 1);
				if(null!=prefabPool)
				{
					MonoSingleton<PoolsManager>.Instance.AddPrefabToPool(AudioPool,prefabPool,poolName);
					mResList.Add(resGameObj);
					trans = MonoSingleton<PoolsManager>.Instance.GetPrefabFromPool(AudioPool,poolName);
					resGameObj.ReleaseGameObject();
				}else
				{
					// When no prefab pool is built, the built GameObject's resource is destroyed
					// and null is returned.
					resGameObj.Destroy();
				}
			}
		}
		return trans;
	}

	public void DespawnAudio(Transform trans)
	{
		if(trans!=null)
		{
			mAudioPool.Despawn(trans);
		}
	}

	public void DespawnAudio(GameObject go)
	{
		if(go!=null)
		{
			mAudioPool.Despawn(go.transform);
		}
	}

	#endregion

	/// <summary>
	/// Re-fetched after every level load so the fields hold what PoolsManager returns for the new
	/// level.
	/// </summary>
	void CreatePool()
	{
		mPropPool=MonoSingleton<PoolsManager>.Instance.GetPoolByName(PropPool);
		mRoadPool=MonoSingleton<PoolsManager>.Instance.GetPoolByName(RoadPool);
		mEffectPool=MonoSingleton<PoolsManager>.Instance.GetPoolByName(EffectPool);

		mPool1=MonoSingleton<PoolsManager>.Instance.GetPoolByName(Pool1);

		mUIPool=MonoSingleton<PoolsManager>.Instance.GetPoolByName(UIPool);
		mAudioPool=MonoSingleton<PoolsManager>.Instance.GetPoolByName(AudioPool);
	}

	protected override void OnSystemInit ()
	{
		base.OnSystemInit ();

		CreatePool ();
	}


	protected override void OnSystemLevelWasLoaded (int levelId)
	{
		base.OnSystemLevelWasLoaded (levelId);
		CreatePool ();
	}

	protected override void OnSystemLevelGoingUnload ()
	{
		base.OnSystemLevelGoingUnload ();
		// Releases the resources loaded during this level before it unloads.
		ClearRes ();
	}
	protected override void OnSystemDestroy ()
	{
		base.OnSystemDestroy ();
		ClearRes ();
	}

	/// <summary>
	/// Destroys every kept resource and empties the list. On an empty or null list it does nothing.
	/// </summary>
	public void ClearRes()
	{
		if(mResList!=null&&mResList.Count>0)
		{
			for(int i = 0;i <mResList.Count; i++)
			{
				mResList[i].Destroy();
			}
			mResList.Clear();
		}
	}
}
