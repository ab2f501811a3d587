//******************************
//文件名：SceneResourceManager.cs
//功能:场景的资源管理---预加载的物件回收与复用
//*******************
using UnityEngine;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using ConfigT;

/// <summary>
/// Pool of scene objects, kept per name in stacks. It is a singleton created on first Instance
/// access on a new GameObject, and pooled objects are parented under that object.
/// </summary>
public class SceneResourceManager : MonoBehaviour
{
    private const string SCENEPATH = "Prefabs/GameScene/Scene/{0}";

    // 回收池，Key为prefabName-value为stack
    private Dictionary<string, Stack<GameObject>> mRecycleDic = new Dictionary<string, Stack<GameObject>>();
    /// <summary>
    /// Guards the lazy creation inside Instance.
    /// </summary>
    private static object mLock = new object();
    private static SceneResourceManager mInstance = null;
    private SceneResourceManager() { }

    public static SceneResourceManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("SceneResourceManager");
                    mInstance = go.AddComponent<SceneResourceManager>();
                    // DontDestroyOnLoad on the component keeps its whole GameObject, and so the
                    // pooled children, across scene loads.
                    DontDestroyOnLoad(mInstance);
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// For each prop record, every reflected property value other than "id" is used as a prefab
    /// name under Prefabs/GameScene/Develop. Each instance is loaded and recycled at once, so later
    /// GetScene calls pop it instead of loading.
    /// </summary>
    public void PreLoadObj()
    {
        foreach (var item in ConfigDataT<RCSLGPropData>.dataMap)
        {
            PropertyInfo[] info = item.Value.GetType().GetProperties();
            foreach (var propertyInfo in info)
            {
                if (propertyInfo.Name != "id")
                {
                    var value = propertyInfo.GetValue(item.Value, null);
                    if (value != null)
                    {
                        GameObject go = GetScene(value.ToString(), "Prefabs/GameScene/Develop/{0}");
                        if (go != null)
                        {
                            Recycle(go);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads and recycles each effect name listed by every effect record, from Prefabs/Effects.
    /// </summary>
    public void PreLoadEffect()
    {
        foreach (var item in ConfigDataT<RCSLGEffectData>.dataMap)
        {
            foreach (var effect in ConfigDataT<RCSLGEffectData>.dataMap[item.Key].effect)
            {
                GameObject go = null;
                go = GetScene(effect, "Prefabs/Effects/{0}");
                if (go != null)
                {
                    Recycle(go);
                }
            }
        }
    }

    // 从对象池中取出或创建资源
    public GameObject GetScene(string objName, string path = SCENEPATH)
    {
        // The pool key has "(Clone)" added because Instantiate names copies that way and Recycle
        // keys by the object's name. For example, "Tree" is looked up as "Tree(Clone)".
        var tempName = objName + "(Clone)";
        GameObject go = null;
        if (mRecycleDic.ContainsKey(tempName) && mRecycleDic[tempName].Count >= 1)
        {
            go = mRecycleDic[tempName].Pop();
        }
        else
        {
            // When no resource exists at the path, go stays null and null is returned.
            var resource = Resources.Load(string.Format(path, objName));
            if (resource != null)
            {
                go = Instantiate(resource) as GameObject;
            }
        }
        if (go != null)
        {
            go.SetActive(true);
        }

        return go;
    }

    /// <summary>
    /// Never loads from Resources. When the stack is empty it makes an empty GameObject already
    /// named with "(Clone)", so Recycle files it under the same key.
    /// </summary>
    public GameObject GetSceneWithoutLoad(string objName)
    {
        var tempName = objName + "(Clone)";
        GameObject go = null;
        if (mRecycleDic.ContainsKey(tempName) && mRecycleDic[tempName].Count >= 1)
        {
            go = mRecycleDic[tempName].Pop();
        }
        else
        {
            go = new GameObject(tempName);
        }
        if (go != null)
        {
            go.SetActive(true);
        }
        return go;
    }

    // 回收GameObject
    public void Recycle(GameObject go)
    {
        // The key is the current name, so a renamed object goes into a different stack. The
        // transform is reset so a popped object starts at the origin of its new parent.
        var tempName = go.name;
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);

        // The first object recycled under a name creates its stack.
        if (!mRecycleDic.ContainsKey(tempName))
        {
            Stack<GameObject> stack = new Stack<GameObject>();
            stack.Push(go);
            mRecycleDic.Add(tempName, stack);
        }
        else
        {
            mRecycleDic[tempName].Push(go);
        }
    }

    // 清除Unity对象池的所有对象
    public void Release()
    {
        // Clearing the stacks only drops the references; the inactive pooled children go away when
        // this GameObject is destroyed.
        foreach (KeyValuePair<string, Stack<GameObject>> kvp in mRecycleDic)
        {
            kvp.Value.Clear();
        }
        mRecycleDic.Clear();
        // Unity's == treats a destroyed object as null, so the next Instance access builds a new
        // manager.
        Destroy(gameObject);
    }
}
