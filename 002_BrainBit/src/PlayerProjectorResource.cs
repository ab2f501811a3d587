/*
 * Loads shadow prefabs from Resources on first request, caches each one by name in one static
 * dictionary, and returns new copies. GetPlayerProjector places its copy under a given node at
 * local zero with unit scale. GetPJShadow creates an unparented copy at the world origin. Init
 * only sets a flag.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PlayerProjectorResource
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly string ResourcePlayerProjector = "PlayerShadow";
    private static readonly string ResourcePath = "Prefabs/Shadow/PlayerShadow";
    private static bool _initFlag = false;
    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
        }
    }

    #region projector

    private static GameObject GetPlayerProjectorResource()
    {
        if (!ResourceDic.ContainsKey(ResourcePlayerProjector))
        {
            // If the load finds nothing, null is cached under this name and later requests reuse
            // it without loading again.
            var projector = (GameObject)Resources.Load(Path.Combine(ResourcePath, ResourcePlayerProjector));
            ResourceDic.Add(ResourcePlayerProjector, projector);
        }
        return ResourceDic[ResourcePlayerProjector];
    }

    public static PlayerProjector GetPlayerProjector(Transform tfNode)
    {
        // Passing true keeps the prefab's world position while parenting. The next lines then
        // reset it to the node's origin.
        var prefab = GameObject.Instantiate(GetPlayerProjectorResource(), tfNode, true);
        prefab.transform.localPosition = Vector3.zero;
        prefab.transform.localScale = Vector3.one;
        return prefab.GetComponent<PlayerProjector>();
    }

    #endregion


    #region pjshadow

    private static readonly string PJShadow = "PJShadow";

    private static GameObject GetPJShadowResource()
    {
        if (!ResourceDic.ContainsKey(PJShadow))
        {
            var projector = (GameObject)Resources.Load(Path.Combine(ResourcePath, PJShadow));
            ResourceDic.Add(PJShadow, projector);
        }
        return ResourceDic[PJShadow];
    }

    public static PJShadow GetPJShadow()
    {
        // With no parent, local position is world position, so the copy starts at the world
        // origin.
        var prefab = GameObject.Instantiate(GetPJShadowResource(),null,true);
        prefab.transform.localPosition = Vector3.zero;
        prefab.transform.localScale = Vector3.one;
        // Returns null if the prefab has no PJShadow component.
        return prefab.GetComponent<PJShadow>();
    }
    #endregion
}
