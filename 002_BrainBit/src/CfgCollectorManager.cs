using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the editor JSON tables (Resources/Data/Json/*), loaded once through GameEditorData's
/// loaders when the instance is created. The sky, water and light-map assets have no shipped
/// layout: their holders keep their types and stay empty, and the light-map steps load only the
/// LightMapEditor table.
/// </summary>
public class CfgCollectorManager
{
    private static object mLock = new object();
    private static CfgCollectorManager mInstance = null;
    public static CfgCollectorManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new CfgCollectorManager();
                }
                return mInstance;
            }
        }
    }

    public Dictionary<string, LevelIDData> pLevelEditor;
    public Dictionary<string, RoadIDData> pRoadIDEditor;
    public Dictionary<string, List<string>> pRoadChainEditor;
    public Dictionary<string, UnitInfoDetail> pUnitRoadEditor;
    public Dictionary<string, UnitInfoDetail> pMainUnitRoadEditor;
    public Dictionary<string, UnitPathData> pUnitPathEditor;
    public Dictionary<string, List<RobotAction>> pUnitRobotEditor;
    public Dictionary<string, LoadTipData> pLoadTipEditor;
    public Dictionary<string, RebornIDData> pRebornIDEditor;
    public Dictionary<string, WayPointIDGroupData> pWayPointIDGroupEditor;

    /// <summary>Sky prefabs by SkyStyleID.</summary>
    public List<Object> pSkyMapData = new List<Object>();
    /// <summary>Water materials by road style.</summary>
    public List<Object> pWaterMapData = new List<Object>();
    public Dictionary<string, SEHLightMapParent> pDightMapDataDay = new Dictionary<string, SEHLightMapParent>();
    public Dictionary<string, SEHLightMapParent> pDightMapDataDusk = new Dictionary<string, SEHLightMapParent>();
    public Dictionary<string, SEHLightMapParent> pDightMapDataNight = new Dictionary<string, SEHLightMapParent>();

    private Dictionary<string, LightMapEditorData> mLightMapEditor;

    public CfgCollectorManager()
    {
        pLevelEditor = GameEditorData.LoadJson_LevelID();
        pRoadIDEditor = GameEditorData.LoadJson_RoadID();
        pRoadChainEditor = GameEditorData.LoadJson_RoadChain(pRoadIDEditor);
        pUnitRoadEditor = GameEditorData.LoadJson_UnitRoad();
        pMainUnitRoadEditor = GameEditorData.LoadJson_UnitRoad(GameEditorData.MainRoad_MobilePath);
        pUnitPathEditor = GameEditorData.LoadJson_UnitPath();
        pUnitRobotEditor = GameEditorData.LoadJson_RobotAction(GameEditorData.LoadJson_RobotAI());
        pLoadTipEditor = GameEditorData.LoadJson_LoadTip();
        pRebornIDEditor = GameEditorData.LoadJson_RebornID();
        pWayPointIDGroupEditor = GameEditorData.LoadJson_WayPointIDGroup();
    }

    public void InitSkyMapData() { }

    public void InitLightMapData()
    {
        mLightMapEditor = GameEditorData.LoadJson_LightMap();
    }

    public void InitLightMapDataStep1() { }
    public void InitLightMapDataStep2() { }
    public void InitLightMapDataStep3() { }
    public void InitLightMapDataStep4() { }
    public void InitLightMapDataStep5() { }
    public void InitLightMapDataStep6() { }
    public void InitLightMapDataStep7() { }
    public void InitLightMapDataStep8() { }
    public void InitLightMapDataStep9() { }
    public void InitLightMapDataStep10() { }
    public void InitLightMapDataStep11() { }
    public void InitLightMapDataStep12() { }
    public void InitLightMapDataStep13() { }
    public void InitLightMapDataStep14() { }
    public void InitLightMapDataStep15() { }
    public void InitLightMapDataStep16() { }
    public void InitLightMapDataStep17() { }
    public void InitLightMapDataStep18() { }
    public void InitLightMapDataStep19() { }
    public void InitLightMapDataStep19_1() { }
    public void InitLightMapDataStep20() { }
}
