/*
 * Holds the level and road tables taken from CfgCollectorManager, along with the current level
 * sequence: a list of road keys read from a level entry's Grammar. Init_0 binds the road, chain
 * and unit tables, and Init binds the level table and draws a level; the lookup methods need both.
 * A lookup takes an index into LevelScene and follows that road key into RoadIDScene, and often
 * from there into UnitInfoScene. The Change methods swap in another sequence, and
 * RecoverLevelScene returns to the one that Init drew.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SectionData
{
    static SectionData mInstance = null;

    private const int NormalLevel = 0;
    private const int SkyLevel = 1;
    private const int SubwayLevel = 2;
    private const int WaterLevel = 3;

    /// <summary>
    /// LevelScene is the active sequence that the lookups read; OriginalLevelScene is the sequence
    /// Init drew, which RecoverLevelScene restores.
    /// </summary>
    public List<string> LevelScene;
    public List<string> OriginalLevelScene;
    public Dictionary<string, LevelIDData> LevelIDScene = new Dictionary<string, LevelIDData>();
    public Dictionary<string, RoadIDData> RoadIDScene = new Dictionary<string, RoadIDData>();
    public Dictionary<string, List<string>> RoadChainScene = new Dictionary<string, List<string>>();
    public Dictionary<string, UnitInfoDetail> UnitInfoScene = new Dictionary<string, UnitInfoDetail>();
    public Dictionary<string, UnitPathData> UnitPathScene = new Dictionary<string, UnitPathData>();
    public Dictionary<string, UnitInfoDetail> MainUnitInfoScene = new Dictionary<string, UnitInfoDetail>();

    /// <summary>
    /// Set through SetSectionStyle by SceneSectionManager and read only by UpSectionPlayerData.
    /// </summary>
    int curSectionStyle;

    public static SectionData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SectionData();
            }
            return mInstance;
        }
    }

    public void Init_0()
    {
        CfgCollectorManager _CfgCollectorManager = CfgCollectorManager.Instance;
        // These are reference assignments, so the tables stay shared with CfgCollectorManager
        // rather than copied.
        RoadIDScene = _CfgCollectorManager.pRoadIDEditor;
        RoadChainScene = _CfgCollectorManager.pRoadChainEditor;
        UnitInfoScene = _CfgCollectorManager.pUnitRoadEditor;
        UnitPathScene = _CfgCollectorManager.pUnitPathEditor;
        MainUnitInfoScene = _CfgCollectorManager.pMainUnitRoadEditor;
    }

    public void Init(int level = 0)
    {
        CfgCollectorManager _CfgCollectorManager = CfgCollectorManager.Instance;
        LevelIDScene = _CfgCollectorManager.pLevelEditor;

        if (level == NormalLevel)
        {
           

            // In the normal level the key is taken straight from this range without a ContainsKey
            // check, so the drawn key must exist in the level table.
            int LCID = RandomHelper.GetRandom(10001, 10021);
            Debug.LogFormat("LCID=" + LCID);
            OriginalLevelScene = GetLevelListScene(LevelIDScene[LCID.ToString()].Grammar);
        }
        else
        {
            // For level 1: min = (100 + 1) * 100 + 1 = 10101 and max = 10111. If the drawn key is
            // missing, the entry at min is used instead, so that key must exist.
            int min = (100 + level) * 100 + 1;
            int max = (100 + level) * 100 + 10 + 1;
            int LCID = RandomHelper.GetRandom(min, max);
            if (LevelIDScene.ContainsKey(LCID.ToString()))
            {
                Debug.LogFormat("LCID=" + LCID);
                OriginalLevelScene = GetLevelListScene(LevelIDScene[LCID.ToString()].Grammar);
            }
            else
            {
                Debug.LogFormat("LCID=" + min);
                OriginalLevelScene = GetLevelListScene(LevelIDScene[min.ToString()].Grammar);
            }
        }
        // A copy is made so that later edits to LevelScene leave OriginalLevelScene unchanged.
        LevelScene = new List<string>(OriginalLevelScene);
    }

    public void ChangeLevelScene(List<string> _levelscene)
    {
        // The caller's list is stored itself, not copied, so later changes by the caller show up
        // here.
        LevelScene = _levelscene;
    }

    public void ChangeToSkySection(int level = 91, int baseData = 0)
    {
        SetLevelScene_WithBaseData(level, baseData);
    }

    public void ChangeToSubwaySection(int level = 92, int baseData = 0)
    {
        SetLevelScene_WithBaseData(level, baseData);
    }

    public void ChangeToWaterSection(int level = 93, int baseData = 0)
    {
        SetLevelScene_WithBaseData(level, baseData);
    }

    void SetLevelScene_WithBaseData(int level, int baseData)
    {
        // A nonzero baseData is used directly as the level key. Zero falls back to a random draw
        // by level number, which for the sky section (91) gives min 19101 and max 19111.
        if (baseData != 0)
        {
            LevelScene = GetLevelListScene(LevelIDScene[baseData.ToString()].Grammar);
        }
        else
        {
            SetLevelScene_Level(level);
        }
    }

    void SetLevelScene_Level(int level)
    {
        int min = (100 + level) * 100 + 1;
        int max = (100 + level) * 100 + 10 + 1;


        int LCID = RandomHelper.GetRandom(min, max);
        if (LevelIDScene.ContainsKey(LCID.ToString()))
        {
            LevelScene = GetLevelListScene(LevelIDScene[LCID.ToString()].Grammar);
        }
        else
        {
            LevelScene = GetLevelListScene(LevelIDScene[min.ToString()].Grammar);
        }
    }

    public void RecoverLevelScene()
    {
        // After this call LevelScene and OriginalLevelScene are the same list object, so edits to
        // one show in the other until Init copies again.
        LevelScene = OriginalLevelScene;
    }

    public UnitInfoDetail GetUnitInfoDetail_Key(string key)
    {
        return UnitInfoScene[key];
    }

    public UnitInfoDetail GetUnitInfoDetail(int curLevelList, int curRoadIDList)
    {
        // Index into LevelScene to get a road key, that road's pDList at curRoadIDList to get a
        // unit key, then the UnitInfoScene entry for that key.
        return UnitInfoScene[RoadIDScene[LevelScene[curLevelList]].pDList()[curRoadIDList]];
    }

    public UnitInfoDetail GetUnitInfoDetail_Split(string RoadIDSceneDList, int curRoadIDList)
    {
        // Same final lookup, but the unit key comes from a '|'-separated list string.
        return UnitInfoScene[RoadIDSceneDList.Split('|')[curRoadIDList]];
    }

    public int GetRoadMode(int curLevelList)
    {
        return int.Parse(RoadIDScene[LevelScene[curLevelList]].Mode);
    }

    public string GetRoadIDKey(int curLevelList)
    {
        return LevelScene[curLevelList];
    }

    public int GetTask(int curLevelList)
    {
        return int.Parse(RoadIDScene[LevelScene[curLevelList]].Task);
    }

    public int GetTaskCount(int curLevelList)
    {
        return int.Parse(RoadIDScene[LevelScene[curLevelList]].TaskCount);
    }

    public string[] GetRoadIDSceneSplit(int curLevelList)
    {
        // The road's Group string is split on '*'.
        return RoadIDScene[LevelScene[curLevelList]].Group.Split('*');
    }

    public string GetUnitPathScene_Path(string CID)
    {
        return UnitPathScene[CID].Path;
    } 

    public int GetRoadIDListCount(int curLevelList)
    {
        return RoadIDScene[LevelScene[curLevelList]].pDList().Count;
    }

    public int GetLevelSceneCount()
    {
        // Returns the last valid index rather than the count: for 5 entries it gives 4, and for an
        // empty sequence it gives -1.
        return LevelScene.Count - 1;
    }

    public string GetLevelFilter_RoadIDScene(List<string> randroad)
    {
        string LCID = GetLevelFilter(randroad);

        return RoadIDScene[LCID].DList;
    }

    public string GetLevelFilter_RoadIDScene_Chain(int curLevelList, ref int chain)
    {
        List<string> list = RoadChainScene[LevelScene[curLevelList]];
        // The counter cycles through the chain list: chain 5 with 3 entries picks index 2 and
        // leaves chain at 6. An empty list makes the modulo throw DivideByZeroException.
        int idx = chain % list.Count;
        chain++;

        return RoadIDScene[list[idx]].DList;
    }

    public string GetLevelFilter_RoadIDScene_Except(List<string> randroad, ref string exceptID)
    {
        string LCID = GetLevelFilter_Except(randroad, exceptID);

        // The pick is written back so the caller's next call excludes it, which stops the same
        // road from coming twice in a row.
        exceptID = LCID;

        return RoadIDScene[LCID].DList;
    }

    public void SetSectionStyle(int sectionStyle)
    {
        curSectionStyle = sectionStyle;
    }

    public void UpSectionPlayerData()
    {
        RCPlayerData _RCPlayerData = RCPlayerData.Instance;
        // Advances the counter for the current style and wraps it to 0 when it reaches the length
        // of LevelScene. For example, with 4 entries the counter goes 3 to 0. Any other style
        // changes nothing.
        switch (curSectionStyle)
        {
            case NormalLevel:
                _RCPlayerData.pSection++;
                if (_RCPlayerData.pSection >= LevelScene.Count)
                {
                    _RCPlayerData.pSection = 0;
                }
                break;
            case SkyLevel:
                _RCPlayerData.pSpaceSection++;
                if (_RCPlayerData.pSpaceSection >= LevelScene.Count)
                {
                    _RCPlayerData.pSpaceSection = 0;
                }
                break;
            case SubwayLevel:
                _RCPlayerData.pSubwaySection++;
                if (_RCPlayerData.pSubwaySection >= LevelScene.Count)
                {
                    _RCPlayerData.pSubwaySection = 0;
                }
                break;
            default:
                break;
        }
        // Player data is saved on every call, including the default case.
        _RCPlayerData.Save();
    }

    public int GetLevelSceneLength()
    {
        return LevelScene.Count;
    }

    public List<string> GetLevelListScene(string str)
    {
        List<string> ListLevelType = new List<string>(GameEditorData.GetGrammar(str));

        return ListLevelType;
    }

    public string GetLevelFilter(List<string> list)
    {
        // The index comes from RandomHelper over 0 and list.Count.
        return list[RandomHelper.GetRandom(0, list.Count)];
    }

    public string GetLevelFilter_Except(List<string> list, string exceptID)
    {
        List<string> tempList = new List<string>();
        // Every entry equal to exceptID is dropped, including duplicates, before one of the rest
        // is drawn.
        foreach (string id in list)
        {
            if(id.Equals(exceptID) == false)
            {
                tempList.Add(id);
            }
        }

        return tempList[RandomHelper.GetRandom(0, tempList.Count)];
    }
}
