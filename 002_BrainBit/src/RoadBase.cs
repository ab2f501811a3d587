/*
 * Prepares a road prefab for a given lighting style. Unless LightID is RoadNormal, Init re-enables
 * the start trigger, shows the day, sunset or night effect root, swaps the water material, and
 * points each road mesh at the lightmap slot and scale-offset read from the CfgCollectorManager
 * tables for that style. Init_Single does only the lightmap part, always with the day table and
 * without a style offset. curInit remembers the last style Init applied, so a repeated call with
 * the same style returns early.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;

public class RoadBase : BaseBase
{
    private const string RoadParent = "Road";
    private const string WaterName = "Water";
    private const string EffectNight = "Effect/EffectNight";
    private const string EffectSunSet = "Effect/EffectSunSet";
    private const string EffectDay = "Effect/EffectDay";

    private const string SubWayGround1 = "SubWay/SubWayGround1";  //隧道的地板

    private const string StartPoint = "Point/StartPoint";

    public LightMapID LightID = LightMapID.RoadNormal;
    private List<Transform> RoadEffectRoot;
    private Transform RoadTF;

    private Transform WaterRoot;
    private Transform[] Waters;
    private Renderer[] WaterRenderers;
    private Material WaterMat;

    private Dictionary<string, SEHLightMapParent> m_dicLightMapData;

    /// <summary>
    /// Starts at -1 so that the first Init with any style goes through.
    /// </summary>
    int curInit = -1;

    public virtual void Init(int style = 0)
    {
        // Point/StartPoint must exist under this object; otherwise the GetComponent call throws.
        BoxCollider BoxPoint = transform.Find(StartPoint).GetComponent<BoxCollider>();
        if (BoxPoint != null)
        {
            // Re-arms the start trigger, which RoadPoint disables when something enters it.
            BoxPoint.enabled = true;
        }

        // Roads with the RoadNormal light ID stop here and keep their effects, water and lightmaps
        // as they are.
        if (LightID == LightMapID.RoadNormal)
        {
            return;
        }

        if (RoadEffectRoot == null)
        {
            // Built once in Day, SunSet, Night order, so styles 0, 1 and 2 index them; any other
            // style value fails at the indexer further down.
            RoadEffectRoot = new List<Transform>();
            RoadEffectRoot.Add(transform.Find(EffectDay));
            RoadEffectRoot.Add(transform.Find(EffectSunSet));
            RoadEffectRoot.Add(transform.Find(EffectNight));
        }

        if (curInit == style)
            return;

        curInit = style;

        // All three roots are switched off before the chosen one is switched on, so exactly one
        // effect stays active.
        foreach (Transform tf in RoadEffectRoot)
        {
            tf.gameObject.SetActive(false);
        }
        RoadEffectRoot[curInit].gameObject.SetActive(true);

        Transform roads = transform.Find(RoadParent);
        // The name of the first child under Road is the key looked up in the lightmap tables.
        Transform tfFlagRoad = roads.GetChild(0);
        Transform tfRoad = roads.Find(tfFlagRoad.name);

        WaterRoot = roads.Find(WaterName);
        if (WaterRoot != null)
        {
            // Every renderer under Water, at any depth, gets the style's material; a style outside
            // 0–2 leaves WaterMat as it was.
            WaterRenderers = WaterRoot.GetComponentsInChildren<Renderer>();

            switch (style)
            {
                case 0:
                    WaterMat = CfgCollectorManager.Instance.pWaterMapData[0] as Material;
                    break;
                case 1:
                    WaterMat = CfgCollectorManager.Instance.pWaterMapData[1] as Material;
                    break;
                case 2:
                    WaterMat = CfgCollectorManager.Instance.pWaterMapData[2] as Material;
                    break;
            }

            for (int i = 0; i < WaterRenderers.Length; i++)
            {
                WaterRenderers[i].material = WaterMat;
            }
        }

        // The lightmap slot is the LightID value plus the style: if LightID casts to 4 and style
        // is 2, the meshes use slot 6.
        int cur_Type = (int)LightID + style;

        switch (style)
        {
            case 0:
                m_dicLightMapData = CfgCollectorManager.Instance.pDightMapDataDay;
                break;
            case 1:
                m_dicLightMapData = CfgCollectorManager.Instance.pDightMapDataDusk;
                break;
            case 2:
                m_dicLightMapData = CfgCollectorManager.Instance.pDightMapDataNight;
                break;
        }

        // The flag road's name must be a key of the chosen dictionary, because the dictionary
        // indexer throws for a missing key.
        if (!string.IsNullOrEmpty(tfFlagRoad.name))
        {
            SEHLightMapParent lightMapParent = m_dicLightMapData[tfFlagRoad.name];
            if (lightMapParent != null)
            {
                for (int i = 0; i < tfRoad.childCount; i++)
                {
                    MeshRenderer renderChild = tfRoad.GetChild(i).GetComponent<MeshRenderer>();

                    if (renderChild != null)
                    {
                        // Only mesh renderers that are direct children and whose names appear in
                        // the table are changed; all others keep their current lightmap.
                        if (lightMapParent.GetLightMapData().ContainsKey(renderChild.name))
                        {
                            SEHLightMapData data = lightMapParent.GetLightMapData()[renderChild.name];

                            renderChild.lightmapIndex = cur_Type;
                            renderChild.lightmapScaleOffset = StringToVector4(data.lightMapOffset);
                        }
                    }
                }
            }
        }
    }

    public virtual void Init_Single(int style = 0)
    {
        BoxCollider BoxPoint = transform.Find(StartPoint).GetComponent<BoxCollider>();
        if (BoxPoint != null)
        {
            BoxPoint.enabled = true;
        }

        if (LightID == LightMapID.RoadNormal)
        {
            return;
        }

        // Shares curInit with Init for this early return; this method reads it but does not write
        // it.
        if (curInit == style)
            return;

        Transform roads = transform.Find(RoadParent);
        Transform tfFlagRoad = roads.GetChild(0);
        Transform tfRoad = roads.Find(tfFlagRoad.name);

        m_dicLightMapData = CfgCollectorManager.Instance.pDightMapDataDay;

        if (!string.IsNullOrEmpty(tfFlagRoad.name))
        {
            SEHLightMapParent lightMapParent = m_dicLightMapData[tfFlagRoad.name];
            if (lightMapParent != null)
            {
                for (int i = 0; i < tfRoad.childCount; i++)
                {
                    MeshRenderer renderChild = tfRoad.GetChild(i).GetComponent<MeshRenderer>();

                    if (renderChild != null)
                    {
                        if (lightMapParent.GetLightMapData().ContainsKey(renderChild.name))
                        {
                            SEHLightMapData data = lightMapParent.GetLightMapData()[renderChild.name];

                            // Uses the base slot (int)LightID, with no style added.
                            renderChild.lightmapIndex = (int)LightID;//临时处理
                            renderChild.lightmapScaleOffset = StringToVector4(data.lightMapOffset);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the tunnel floor, and does nothing if that child is absent.
    /// </summary>
    void SubWayGroundControl(bool flag)
    {
        Transform SubWay = transform.Find(SubWayGround1);
        if (SubWay != null)
        {
            SubWay.gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Expects four floats split by '|', for example "0.5|0.5|0|0.25". Fewer parts throw, and
    /// float.Parse uses the invariant culture.
    /// </summary>
    private Vector4 StringToVector4(string _pos)
    {
        string[] posArr = _pos.Split('|');

        Vector4 _vec4 = new Vector4(float.Parse(posArr[0], CultureInfo.InvariantCulture), float.Parse(posArr[1], CultureInfo.InvariantCulture), float.Parse(posArr[2], CultureInfo.InvariantCulture), float.Parse(posArr[3], CultureInfo.InvariantCulture));

        return _vec4;
    }
}
