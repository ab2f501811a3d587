/*
 * Editor tables are read once, in the constructor, which runs the first time Instance is touched;
 * the sky, water and light-map data are filled only by later explicit calls. InitLightMapData must
 * run before any InitLightMapDataStepN, because each step looks its row up in the LightMapEditor
 * table that call stores. The steps add to the day, dusk and night tables without clearing them,
 * so a road named by several rows gathers the maps of all of them, each under its map name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the editor JSON tables (Resources/Data/Json/*), loaded once through GameEditorData's
/// loaders when the instance is created, and the section world's assets: the sky prefabs
/// (Prefabs/GameScene/Scene/SkyBox0..4), the water materials named by the MaterialEditor rows, and
/// the road light maps. Light-map step N loads LightMapEditor row N: its LightScenePath names a
/// text asset of SEHLightMapDataMangage, whose entries go to the day, dusk or night table by their
/// lightMapID (0, 1, 2), under the road's name.
/// </summary>
public class CfgCollectorManager
{
    private static object mLock = new object();
    private static CfgCollectorManager mInstance = null;
    public static CfgCollectorManager Instance
    {
        get
        {
            // The lock makes concurrent first calls create a single instance, and the
            // constructor's table loading runs inside it.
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

    /// <summary>
    /// This is null until InitLightMapData runs; its rows are keyed by their number as text.
    /// </summary>
    private Dictionary<string, LightMapEditorData> mLightMapEditor;

    public CfgCollectorManager()
    {
        pLevelEditor = GameEditorData.LoadJson_LevelID();
        pRoadIDEditor = GameEditorData.LoadJson_RoadID();
        // The road chains are built from the road table, so pRoadIDEditor has to be loaded on the
        // line above first.
        pRoadChainEditor = GameEditorData.LoadJson_RoadChain(pRoadIDEditor);
        pUnitRoadEditor = GameEditorData.LoadJson_UnitRoad();
        // This is the same loader as the line above, pointed at the main-road path, so both maps
        // hold the same row type.
        pMainUnitRoadEditor = GameEditorData.LoadJson_UnitRoad(GameEditorData.MainRoad_MobilePath);
        pUnitPathEditor = GameEditorData.LoadJson_UnitPath();
        // The RobotAI table is loaded only to feed the robot actions and is not kept.
        pUnitRobotEditor = GameEditorData.LoadJson_RobotAction(GameEditorData.LoadJson_RobotAI());
        pLoadTipEditor = GameEditorData.LoadJson_LoadTip();
        pRebornIDEditor = GameEditorData.LoadJson_RebornID();
        pWayPointIDGroupEditor = GameEditorData.LoadJson_WayPointIDGroup();
    }

    public void InitSkyMapData()
    {
        // Clearing first makes a repeat call replace the list instead of appending; index i holds
        // SkyBox i, and a prefab that is missing leaves a null there so later indices stay
        // aligned.
        pSkyMapData.Clear();
        for (int i = 0; i < 5; i++)
        {
            pSkyMapData.Add(Resources.Load(string.Format("Prefabs/GameScene/Scene/SkyBox{0}", i)));
        }
    }

    public void InitLightMapData()
    {
        mLightMapEditor = GameEditorData.LoadJson_LightMap();
        // Materials are appended in the order the table's Values enumerate, and that order is what
        // the road-style index counts by.
        pWaterMapData.Clear();
        foreach (MaterialEditorData material in GameEditorData.LoadJson_Material().Values)
        {
            pWaterMapData.Add(Resources.Load<Material>(material.MaterialPath));
        }
    }

    private void LoadLightMap(int row)
    {
        LightMapEditorData editor;
        // The row is found by its decimal text, so step 7 reads key "7"; a row missing from the
        // table makes the step do nothing.
        if (!mLightMapEditor.TryGetValue(row.ToString(), out editor))
        {
            return;
        }
        TextAsset asset = Resources.Load(editor.LightScenePath) as TextAsset;
        SEHLightMapDataMangage data = LitJson.JsonMapper.ToObject<SEHLightMapDataMangage>(asset.text);
        // The array order maps lightMapID to a table: 0 to day, 1 to dusk, 2 to night.
        Dictionary<string, SEHLightMapParent>[] styles = { pDightMapDataDay, pDightMapDataDusk, pDightMapDataNight };
        // Each parent's maps are split by their id; for example, a parent "Road3" holding maps
        // with ids 0 and 2 yields a "Road3" entry in day and night but not in dusk.
        foreach (SEHLightMapParent parent in data.lstLightMapParent)
        {
            foreach (SEHLightMapData map in parent.lstLightMapData)
            {
                SEHLightMapParent styled;
                // The first map of a road in a style creates a fresh parent carrying only the
                // name, and later maps, even from other rows, join that same parent.
                if (!styles[map.lightMapID].TryGetValue(parent.name, out styled))
                {
                    styled = new SEHLightMapParent { name = parent.name };
                    styles[map.lightMapID][parent.name] = styled;
                }
                styled.GetLightMapData()[map.name] = map;
            }
        }
    }

    /// <summary>
    /// Each step loads exactly one row, 1 through 20; these steps never load row 0, and Step19_1
    /// loads nothing.
    /// </summary>
    public void InitLightMapDataStep1() { LoadLightMap(1); }
    public void InitLightMapDataStep2() { LoadLightMap(2); }
    public void InitLightMapDataStep3() { LoadLightMap(3); }
    public void InitLightMapDataStep4() { LoadLightMap(4); }
    public void InitLightMapDataStep5() { LoadLightMap(5); }
    public void InitLightMapDataStep6() { LoadLightMap(6); }
    public void InitLightMapDataStep7() { LoadLightMap(7); }
    public void InitLightMapDataStep8() { LoadLightMap(8); }
    public void InitLightMapDataStep9() { LoadLightMap(9); }
    public void InitLightMapDataStep10() { LoadLightMap(10); }
    public void InitLightMapDataStep11() { LoadLightMap(11); }
    public void InitLightMapDataStep12() { LoadLightMap(12); }
    public void InitLightMapDataStep13() { LoadLightMap(13); }
    public void InitLightMapDataStep14() { LoadLightMap(14); }
    public void InitLightMapDataStep15() { LoadLightMap(15); }
    public void InitLightMapDataStep16() { LoadLightMap(16); }
    public void InitLightMapDataStep17() { LoadLightMap(17); }
    public void InitLightMapDataStep18() { LoadLightMap(18); }
    public void InitLightMapDataStep19() { LoadLightMap(19); }
    public void InitLightMapDataStep19_1() { }
    public void InitLightMapDataStep20() { LoadLightMap(20); }
}
