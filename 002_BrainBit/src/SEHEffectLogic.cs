/*
 * Spawns and despawns effect prefabs under Prefabs/Effects_Dragon/ through GameSpawnManager. It
 * keeps a list of spawned effects so that NotifyRecycle can return them together. PreLoadEffect
 * warms the pool by spawning and despawning each effect named in EffectNameDef.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class SEHEffectLogic :SingletonNoMono<SEHEffectLogic> {
    private const string PATH ="Prefabs/Effects_Dragon/";

    public void PreLoadEffect() {
        // The coroutine runs on GameInterface.Instance.
        GameInterface.Instance.StartCoroutine(DealyLoad());
    }
    private IEnumerator DealyLoad() {
        WaitForSeconds second = new WaitForSeconds(0.1f);
        yield return second;
        List<string> eftNames = new List<string>();
        Type defType = typeof(EffectNameDef);
        MemberInfo[] infos= defType.GetMembers(BindingFlags.Public | BindingFlags.Static); 
        for (int i = 0, max = infos.Length; i < max; i++) {
            // Each public static member of EffectNameDef is read as a field, and its value's text
            // becomes an effect name.
            eftNames.Add(defType.GetField(infos[i].Name).GetValue(null).ToString());            
        }

        for (int i = 0; i < eftNames.Count; i++) {
            Transform go = SpawnEffect(eftNames[i]);
            if (go != null) {
                DespawnEffet(go);
            }
            // Effects load one per 0.1 seconds, spreading the work over frames.
            yield return second;
        }
    }




    private List<Transform> mListEft = new List<Transform>();
    public Transform SpawnEffect(string eftName) {
        Transform trans = GameSpawnManager.Instance.SpawnEffect(eftName, PATH + eftName, 1);
        // The pool can hand back a transform that is already listed, so it is added only once.
        if (!mListEft.Contains(trans)) {
            mListEft.Add(trans);
        }
        return trans;
    }

    public void DespawnEffet(Transform trans) {
        if (mListEft.Contains(trans)) {
            mListEft.Remove(trans);    
        }
        GameSpawnManager.Instance.DespawnEffect(trans);
    }

    public void NotifyRecycle() {
        for (int i = 0 ,max = mListEft.Count; i < max; i++) {
            GameSpawnManager.Instance.DespawnEffect(mListEft[i]);
        }
        
        mListEft.Clear();
    } 

}
