/*
 * Spawns and tracks monster groups for gather points, which are this object's children. On enable
 * the children trade positions at random and are shown again. MonGatherTrigger calls ReachToGather
 * and LeaveGather with a monster id and a gather node. mDicMonsters keys each node to its pooled
 * monsters, and mDicLink maps each monster back to its node so RemoveMonster and GetGatherPos can
 * find it. NotifyRecycle returns every tracked monster to GameSpawnManager's pool and empties both
 * maps.
 */
using System;
using System.Collections.Generic;
using RewrieteInspector;
using UnityEngine;

public class MonGatherLogic : MonoBehaviour {
    
     private Transform mTrans;
     
	   /// <summary>
	   /// Lists shrink only through RemoveMonster or NotifyRecycle, so monsters hidden by
	   /// LeaveGather keep their place in the group.
	   /// </summary>
	   private Dictionary<Transform , List<Transform>> mDicMonsters = new Dictionary<Transform , List<Transform>>();
	   
	   /// <summary>
	   /// Each monster is a key here at most once, since Dictionary.Add throws on a repeated key.
	   /// </summary>
	   private Dictionary<Transform , Transform> mDicLink = new Dictionary<Transform , Transform>();

     [Rename("每个聚集地最大现成怪物数量")]
     public int pMaxMonsVal = 15;
    
    private static object mLock = new object();

    private static MonGatherLogic mInstance = null;
    public static MonGatherLogic Instance {
        get {
            lock (mLock) {
                return mInstance;
            }
        }
    }

    private void Awake() {
        mInstance = this;
        mTrans = transform;
    }

    private void OnEnable() {
        //重置时先不显示怪物
        for (int i = 0 , max = mTrans.childCount; i < max; i++) {
            mTrans.GetChild(i).gameObject.SetActive(false);
        }    

        mListPos.Clear();
        // Every position is read before any child moves, so each child later gets one of the
        // original positions and none is lost or repeated.
        for (int i = 0 , max = mTrans.childCount; i < max; i++) {
            mListPos.Add(mTrans.GetChild(i).position); 
        }
        
        
        
       //重新打乱位置列表 
        for (int i = 0 , max = mListPos.Count; i < max; i++) {
            // Each slot swaps with a random slot anywhere in the list, because the int Range upper
            // bound is exclusive. The list stays a reordering of the same positions.
            int dst = UnityEngine.Random.Range(0, mListPos.Count );
            Vector3 temp = mListPos[i];
            mListPos[i] = mListPos[dst];
            mListPos[dst] = temp;
        } 

        //显示所有聚集点
        for (int i = 0,max = mTrans.childCount; i < max; i++) {
            // Child i takes shuffled position i: children at A, B, C shuffled to C, A, B send
            // child 0 to C.
            mTrans.GetChild(i).position = mListPos[i];
            mTrans.GetChild(i).gameObject.SetActive(true);
        }    
       
    }

    //虚构数据进入对象池，不显示怪物，当有人进入聚集地时怪物才激活（节约性能）
    private void PushMonster(int monId , Transform transNode) {
        // The pool key is the id text and the prefab path is built from it, so id 101 loads
        // "Prefabs/Mon/101". A null spawn leaves both maps untouched.
        Transform trans = GameSpawnManager.Instance.SpawnProp(monId.ToString(), "Prefabs/Mon/" + monId, 1);//激活物体
        if (trans == null) {
            return;
        }
        Transform transBorn = transNode.Find("Born");
        //随机到产生点
        if (transBorn != null) {
            // Picks one Born child at random; without a Born node the monster keeps the position
            // the pool gave it.
            Vector3 pos = transBorn.GetChild(UnityEngine.Random.Range(0, transBorn.childCount)).position;
            trans.position = pos;
        }

        if (mDicMonsters.ContainsKey(transNode)) {
            mDicMonsters[transNode].Add(trans);
        } else {
            List<Transform> listTemp = new List<Transform>();
            listTemp.Add(trans);
            mDicMonsters.Add(transNode , listTemp);
        }

        // This throws if the transform is still linked, so a pooled monster must pass through
        // RemoveMonster or NotifyRecycle before it is spawned here again.
        mDicLink.Add(trans, transNode);
        
        trans.GetComponent<SEHMonBase>().NotifyAction();

    }

    /// <summary>
    /// Tops a group up to pMaxMonsVal. With 15 and 11 monsters left after 4 were removed, the 11
    /// are reactivated and 4 new ones spawned. A node seen for the first time gets 15.
    /// </summary>
    public void ReachToGather(int monId, Transform transNode) {
        if (mDicMonsters.ContainsKey(transNode)) {  
               int count = mDicMonsters[transNode].Count;            
               int spawnVal = pMaxMonsVal  - mDicMonsters[transNode].Count;
               // The bound is read before PushMonster grows the list, so only monsters already
               // present are reactivated.
               for (int i = 0 , max = mDicMonsters[transNode].Count; i < max; i++) {
                   mDicMonsters[transNode][i].gameObject.SetActive(true);
               }
               if (spawnVal > 0) {
                   for (int i = 0; i < spawnVal; i++) {
                       PushMonster(monId , transNode);
                   }
               }
        } else {
                //进入表现
                for (int i = 0 ; i < pMaxMonsVal ; i++) {
                    PushMonster(monId , transNode);
                }
        }

       

    }

    public void LeaveGather(int monId, Transform transNode) {
        if (mDicMonsters.ContainsKey(transNode)) {
               for (int i = 0 , max = mDicMonsters[transNode].Count ; i < max; i++) {
                   mDicMonsters[transNode][i].gameObject.SetActive(false);
               }

        }
       
    }

    public void RemoveMonster(Transform trans) {
      Transform mTransParent=null;    
      // The link is dropped whenever it exists, but the monster is despawned only while it is
      // still in its node's list.
      if (mDicLink.TryGetValue(trans , out mTransParent)) {
        if (mDicMonsters.ContainsKey(mTransParent)) {
           if ( mDicMonsters[mTransParent].Contains(trans)) {
                   mDicMonsters[mTransParent].Remove(trans);
                   GameSpawnManager.Instance.DespawnProp(trans);
           }
        }
        mDicLink.Remove(trans);
      }
    }
    
    /// <summary>
    /// A monster with no link, such as one already removed, yields Vector3.zero.
    /// </summary>
    public Vector3 GetGatherPos(Transform trans) {
      Vector3 mPos=Vector3.zero;
      Transform mTransParent=null;    
      if (mDicLink.TryGetValue(trans , out mTransParent)) {
        if (mTransParent != null) {
            mPos = mTransParent.position;
        }
      } 
      return mPos;
    } 

    public void NotifyRecycle() {        
        // The maps are cleared only after the loop, since clearing a Dictionary inside its own
        // foreach would invalidate the enumerator.
        foreach (var item in mDicMonsters) {
            for (int i = 0, max = item.Value.Count; i < max; i++) {
                GameSpawnManager.Instance.DespawnProp(item.Value[i].gameObject);
            }
            item.Value.Clear();
        }
        mDicMonsters.Clear();
        mDicLink.Clear();
          
    }
 


 /// <summary>
 /// Scratch list of child positions, refilled on each OnEnable.
 /// </summary>
 private List<Vector3> mListPos = new List<Vector3>();
}
