/*
 * Loads the three map prefabs from Resources once, caches them by name, and clones them under a
 * given node. Each private getter loads its prefab lazily on first use, so Init only loads all
 * three up front and does nothing after its first run. The public getters instantiate a clone
 * under tfNode, reset its local position and scale, and return the matching component from the
 * clone's root.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapResource
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly string ResourceMapGlobal = "MapGlobal";
    private static readonly string ResourceMapCenter = "MapCenter";
    private static readonly string ResourceMapDirection = "MapDirection";

    /// <summary>
    /// Set before loading, so Init runs the loads at most once.
    /// </summary>
    private static bool _initFlag = false;

    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
            GetMapGlobalResource();
            GetMapCenterResource();
            GetMapDirectionResource();
        }
    }

    private static GameObject GetMapGlobalResource()
    {
        if (!ResourceDic.ContainsKey(ResourceMapGlobal))
        {
            ResourceDic.Add(ResourceMapGlobal, (GameObject)Resources.Load("Prefabs/UI/Map/MapGlobal"));
        }
        return ResourceDic[ResourceMapGlobal];
    }
    private static GameObject GetMapCenterResource()
    {
        if (!ResourceDic.ContainsKey(ResourceMapCenter))
        {
            ResourceDic.Add(ResourceMapCenter, (GameObject)Resources.Load("Prefabs/UI/Map/MapCenter"));
        }
        return ResourceDic[ResourceMapCenter];
    }
    private static GameObject GetMapDirectionResource()
    {
        if (!ResourceDic.ContainsKey(ResourceMapDirection))
        {
            ResourceDic.Add(ResourceMapDirection, (GameObject)Resources.Load("Prefabs/UI/Map/MapDirection"));
        }
        return ResourceDic[ResourceMapDirection];
    }

    public static MapCenter GetMapCenter(Transform tfNode)
    {
        // Passing true keeps the prefab's world placement when parenting, which is why local
        // position and scale are reset next. Rotation is left as instantiated.
        GameObject goMapCenter = Object.Instantiate(GetMapCenterResource(), tfNode, true);
        goMapCenter.transform.localPosition = Vector3.zero;
        goMapCenter.transform.localScale = Vector3.one;
        return goMapCenter.GetComponent<MapCenter>();
    }

    public static MapDirection GetMapDirection(Transform tfNode)
    {
        GameObject goMapDirection = Object.Instantiate(GetMapDirectionResource(), tfNode, true);
        goMapDirection.transform.localPosition = Vector3.zero;
        goMapDirection.transform.localScale = Vector3.one;
        return goMapDirection.GetComponent<MapDirection>();
    }

    public static MapGlobal GetMapGlobal(Transform tfNode)
    {
        GameObject goMapGlobal = Object.Instantiate(GetMapGlobalResource(), tfNode, true);
        goMapGlobal.transform.localPosition = Vector3.zero;
        goMapGlobal.transform.localScale = Vector3.one;
        return goMapGlobal.GetComponent<MapGlobal>();
    }
}
