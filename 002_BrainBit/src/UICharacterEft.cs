/*
 * Spawns timed UI effects under this object. PlayEffect spawns a prefab from Prefabs/Effects by
 * name and resets its transform under the cached parent. It then records the effect by its
 * instance name and starts a coroutine that despawns it after the given delay. Release despawns
 * everything still recorded, and Create must run first to cache the parent transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICharacterEft : MonoBehaviour {

    private Transform mTransform;
    private const string PATH = "Prefabs/Effects/{0}";

    private Dictionary<string, Transform> mDicEffect = new Dictionary<string, Transform>();

    public void Create()
    {
        mTransform = transform;
    }

    public void PlayEffect(string name, float hideTime)
    {
        Transform eft = GameSpawnManager.Instance.SpawnUI(name, string.Format(PATH, name), 1);
        if(eft == null){
            Debug.LogError("Effect is null");
            return;
        }

        eft.transform.SetParent(mTransform);
        eft.transform.localPosition = Vector3.zero;
        eft.transform.localRotation = Quaternion.identity;
        eft.transform.localScale = Vector3.one;

        // Dictionary.Add throws if an effect with the same instance name is still recorded.
        mDicEffect.Add(eft.name, eft);

        HideEffect(eft.name, hideTime);
    }

    private void HideEffect(string name, float hideTime)
    {
        StartCoroutine(DealyHideEffect(name, hideTime));
    }

    private IEnumerator DealyHideEffect(string name, float hideTime)
    {
        yield return new WaitForSeconds(hideTime);
        // If Release has already despawned and cleared the entry, the check skips it.
        if(mDicEffect.ContainsKey(name)){
            GameSpawnManager.Instance.DespawnUI(mDicEffect[name]);
            mDicEffect.Remove(name);
        }
    }

    public void Release()
    {
        foreach(KeyValuePair<string, Transform> item in mDicEffect){
            GameSpawnManager.Instance.DespawnUI(item.Value);
        }
        mDicEffect.Clear();
    }
}
