/*
 * Editor-side tools that check, repair and report on the game's ID tables. The tables are unit
 * paths (ID to a resource path), unit roads (ID to a list of entries whose CID names a unit path),
 * road IDs, level IDs and task IDs, all passed in as dictionaries keyed by ID strings. Public
 * entry points return a status string or bool and log the reason for any failure through Debug,
 * usually naming the first offending key. Rename requests are read from Replace.txt under
 * Application.dataPath, and reports are written as UTF-8 text files to the same folder. Several
 * tools instantiate prefabs through Resources.Load and destroy them again, and ConsumptionUsage
 * needs the Consumption values that ComsumptionCal stores first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using UnityEngine;

/// <summary>
/// 便捷功能群
/// </summary>
public static class GameExtendData
{
    #region 检查生产Prefab替换ID
    /// <summary>
    /// 替换
    /// </summary>
    public static bool UnitPath_ReplaceID(
        ref Dictionary<string, UnitInfoDetail> DataUnitRoad,
        ref Dictionary<string, UnitPathData> DataUnitPath)
    {
        // Reads Replace.txt with its first line dropped. A missing file yields null, which
        // ReplaceDataCheck rejects, so that case ends in the first error branch below.
        List<string> DataReplace = ReadFileName_Data("Replace");
        Dictionary<string, List<string>> DataReplaceDic = new Dictionary<string, List<string>>();
        // Parses each line as "key,old,new" into key -> [old, new]. DataReplaceDic is filled only
        // if every line passes.
        if (ReplaceDataCheck(DataReplace, ref DataReplaceDic) == false)
        {
            Debug.LogError("Error:ReplaceDataCheck.");
            return false;
        }

        // At least two replacement lines are required. A file with a single valid line is rejected
        // here, and so is a file holding only the title line.
        if (DataReplaceDic.Count < 2)
        {
            Debug.LogError("Error: Not ReplaceData.");
            return false;
        }

        // Each old ID must exist in DataUnitPath and each new ID must not. Because of this, the
        // move below always reads an existing entry and never overwrites one.
        if (ReplaceDataMatch(DataReplaceDic, DataUnitPath) == false)
        {
            Debug.LogError("Error:ReplaceDataMatch.");
            return false;
        }

        // Maps old ID to new ID, so the road entries can be rewritten in a single pass afterwards.
        Dictionary<string, string> DataModify = new Dictionary<string, string>();
        // Work happens on copies, so the caller's ref arguments are replaced only after every
        // check has passed. Any earlier return leaves both of them untouched.
        Dictionary<string, UnitPathData> DataTemp = new Dictionary<string, UnitPathData>(DataUnitPath);
        Dictionary<string, UnitInfoDetail> DataTempRoad =
            new Dictionary<string, UnitInfoDetail>(DataUnitRoad);

        // ReplaceDataCheck allows each ID only once across the old and new columns, so renames
        // cannot chain and their order does not matter. Example: the line "1,40010,40200" moves
        // the 40010 entry to key 40200.
        foreach (var kv in DataReplaceDic)
        {
            string A = kv.Value[0];
            string B = kv.Value[1];
            DataTemp[B] = DataTemp[A];
            DataTemp.Remove(A);
            DataModify.Add(A, B);
        }

        // The dictionary copy holds the same Data lists, so the CID edits below are made in place
        // and are also visible through the caller's original road dictionary.
        foreach (var kv in DataTempRoad)
        {
            foreach (var data in kv.Value.Data)
            {
                // Every road entry whose CID is an old ID now points at the new key; for example
                // CID 40010 becomes 40200. This keeps the roads consistent with the moved path
                // entries.
                if(DataModify.ContainsKey(data.CID))
                {
                    data.CID = DataModify[data.CID];
                }
            }
        }

        DataUnitRoad = DataTempRoad;
        DataUnitPath = DataTemp;

        return true;
    }

    /// <summary>
    /// 获取Replace文件数据
    /// </summary>
    private static List<string> ReadFileName_Data(string name)
    {
        string line;
        // isTitle records whether the first line has been skipped yet.
        bool isTitle = false;
        List<string> tStrLineArray = new List<string>();

        string strLines = name;//"Replace"
        // The file is looked up as name plus ".txt" directly under Application.dataPath.
        string fullName = Path.Combine(Application.dataPath, strLines + ".txt");
        FileInfo fi = new FileInfo(fullName);
        if (fi.Exists)
        {
            StreamReader r = File.OpenText(fullName);
            // Every line after the first is kept as it is, empty lines included. ReplaceDataCheck
            // then rejects an empty line because it splits into only one part.
            while ((line = r.ReadLine()) != null)
            {
                if(!isTitle)
                {
                    isTitle = true;
                    continue;
                }

                tStrLineArray.Add(line);
            }

            r.Close();
            r.Dispose();

            return tStrLineArray;
        }
        else
        {
            Debug.LogError("Error:Replace File not exists.");
            // null tells the caller that the file is missing, as distinct from a file with no data
            // lines.
            return null;
        }
    }

    /// <summary>
    /// 检查替换文字格式 
    /// , 隔开格式 第一组是ID 第二组替换 第三组 被替换
    /// </summary>
    private static bool ReplaceDataCheck(List<string> strlist, ref Dictionary<string, List<string>> strDic)
    {
        // TempList gathers every old and new ID seen so far, across all lines.
        List<string> TempList = new List<string>();
        Dictionary<string, List<string>> tempDic = new Dictionary<string, List<string>>();

        if (strlist == null)
        {
            return false;
        }
        
        // The first bad line rejects the whole file and leaves strDic as it was.
        foreach (var str in strlist)
        {
            // A line must split into exactly three comma-separated parts. "1,40010" and "1,2,3,4"
            // both fail.
            List<string> tStr = new List<string>(str.Split(new Char[] { ',' }));
            if (tStr.Count != 3)
            {
                return false;
            }

            // The first column acts as a line key and must be unique.
            if(tempDic.ContainsKey(tStr[0]))
            {
                return false;
            }

            int checkNum;
            // All three columns must parse as integers. The stored strings are the original text,
            // not the parsed numbers.
            if (int.TryParse(tStr[0], out checkNum) && int.TryParse(tStr[1], out checkNum) &&
                int.TryParse(tStr[2], out checkNum))
            {
                List<string> tempID = new List<string>();
                tempID.Add(tStr[1]);
                tempID.Add(tStr[2]);

                // An ID may appear only once across both columns of all lines. For example,
                // "1,40010,40200" followed by "2,40200,40300" fails on 40200, and a line whose old
                // and new IDs are equal fails at the second check.
                if (TempList.Contains(tStr[1]))
                {
                    return false;
                }

                TempList.Add(tStr[1]);

                if (TempList.Contains(tStr[2]))
                {
                    return false;
                }

                TempList.Add(tStr[2]);
                tempDic.Add(tStr[0], tempID);
            }
            else
            {
                return false;
            }
        }

        // Only a fully valid file replaces the caller's dictionary.
        strDic = tempDic;
        return true;
    }

    /// <summary>
    /// 检查替换数据有效
    /// </summary>
    private static bool ReplaceDataMatch(Dictionary<string, List<string>> strDic,
                                        Dictionary<string, UnitPathData> DataUnitPath)
    {
        // Value[0] is the old ID and Value[1] is the new ID. The first pair that breaks the rule
        // ends the check with false.
        foreach (var kv in strDic)
        {
            if (!DataUnitPath.ContainsKey(kv.Value[0]) || DataUnitPath.ContainsKey(kv.Value[1]))
            {
                return false;
            }
        }

        return true;
    }
    #endregion

    #region 生產.json 資料與編輯器 資料合併
    /// <summary>
    /// 合併資料
    /// </summary>
    public static bool MergeData()
    {
        //讀取檔案
        Dictionary<string, RoadIDData> RoadIDLeftData = GameEditorData.LoadJson_RoadID(RoadIDLeft);
        // Both road-ID tables are loaded through GameEditorData.LoadJson_RoadID, using the paths
        // stored in RoadIDLeft and RoadIDRight.
        Dictionary<string, RoadIDData> RoadIDRightData = GameEditorData.LoadJson_RoadID(RoadIDRight);

        Dictionary<string, RoadIDData> RoadIDMergeData = new Dictionary<string, RoadIDData>();

        // If either load returns null, nothing is saved and false is returned.
        if (RoadIDLeftData != null && RoadIDRightData != null)
        {
            // The left table is copied first, so when both tables hold the same key, the left
            // entry is the one kept.
            foreach (var kv in RoadIDLeftData)
            {
                if (!RoadIDMergeData.ContainsKey(kv.Key))
                {
                    RoadIDMergeData.Add(kv.Key, kv.Value);
                }
            }

            // Right-table entries are added only for keys the left table lacks. The merged result
            // is then saved to RoadID_MergePath.
            foreach (var kv in RoadIDRightData)
            {
                if (!RoadIDMergeData.ContainsKey(kv.Key))
                {
                    RoadIDMergeData.Add(kv.Key, kv.Value);
                }
            }

            //RoadIDMerge
            GameEditorData.SaveJson(RoadIDMergeData, RoadID_MergePath);
            return true;
        }

        return false;
    }
    #endregion

    #region 生產.json 拆分指示符分析
    /// <summary>
    /// 回傳
    /// </summary>
    public static string GetAnalysisData(Dictionary<string, UnitInfoDetail> unitRoad,
                                    Dictionary<string, UnitPathData> unitPath, string name)
    {
        List<string> ComandList = new List<string>();

        // A null or empty name is rejected before any lookup is made.
        if(name == null || name.Equals(string.Empty))
        {
            Debug.LogError("Name Error.");
            return "Error.";
        }

        // Collects the unit-path keys, so that name can be checked against them.
        foreach (var kv in unitPath)
        {
            ComandList.Add(kv.Key);
        }

        // Only names that are unit-path keys are analysed. Any other name returns "Error." with a
        // warning.
        if (!ComandList.Contains(name))
        {
            Debug.LogWarning("Name Don't Had.");
            return "Error.";
        }

        // The result is the first unit-road key that uses name, together with the count of such
        // roads.
        return GetAnalysisUnitRoadID(name, unitRoad);
    }

    /// <summary>
    /// 获取分析碰撞例表
    /// </summary>
    private static string GetAnalysisUnitRoadID(string name,
            Dictionary<string, UnitInfoDetail> unitRoadEditor)
    {
        // isRecord stays true until the first match. FirstName therefore holds the first unit-road
        // key, in dictionary enumeration order, whose entries use name.
        bool isRecord = true;
        int NameAnalysis = 0;
        string NameAnalysisList = string.Empty;
        string FirstName = string.Empty;

        foreach (var kv in unitRoadEditor)
        {
            // Each unit road's CID list is built here. A road counts once no matter how often name
            // appears in it.
            List<string> VerList = GetCheckListData(kv.Key, unitRoadEditor);

            if (VerList.Contains(name))
            {
                if(isRecord)
                {
                    isRecord = false;
                    FirstName = kv.Key;
                }
                NameAnalysis++;
                NameAnalysisList = NameAnalysisList + kv.Key + " ";
            }
        }

        Debug.LogWarning("AnalysisList=" + NameAnalysisList + "");
        // Example: if roads 50001 and 50003 both use name, the result is "50001 IDS:2" and the log
        // lists "50001 50003 ". With no match the result is " IDS:0".
        return FirstName + " IDS:" + NameAnalysis.ToString();
    }
    #endregion

    #region 抽查數據
    /// <summary>
    /// 匹配数据
    /// </summary>
    public static string MatchingData(Dictionary<string, UnitInfoDetail> unitRoad, 
                                      Dictionary<string, UnitPathData> unitPath)
    {
        // Passing null for both id and idList makes the full overload use its built-in ID and
        // list.
        return MatchingData(unitRoad, unitPath, null, null);
    }

    public static string MatchingData(Dictionary<string, UnitInfoDetail> unitRoad,
                                      Dictionary<string, UnitPathData> unitPath,
                                      string id, string idList)
    {
        string id1 = "";
        string roadList = "";

        // If either argument is null or empty, both fall back to the fixed values below. A given
        // id is ignored when idList is missing.
        if (id == null || id == string.Empty || idList == null || idList == string.Empty)
        {
            id1 = "30007";
            roadList = "40001|40094|40095|40096|40097|40098|40099|40100|40101|40102";
        }
        else
        {
            id1 = id;
            roadList = idList;
        }

        List<string> unitPath_Exist = new List<string>();
        List<string> matchingID = new List<string>();
        // idList is separated by '|'; for example "40001|40094" gives two IDs.
        List<string> checkList = new List<string>(roadList.Split(new char[] { '|' }));
        Dictionary<string, List<string>> analysisUnitRoad = new Dictionary<string, List<string>>();

        foreach (var kv in unitPath)
        {
            unitPath_Exist.Add(kv.Key);
        }

        // The checked ID and every list entry must be unit-path keys, otherwise the result is
        // "Error.".
        if (!unitPath_Exist.Contains(id1))
        {
            Debug.LogWarning("UnitPath don't Had ID=" + id1);
            return "Error.";
        }

        foreach (var str in checkList)
        {
            if(!unitPath_Exist.Contains(str))
            {
                Debug.LogWarning("UnitPath don't Had ID=" + id1);
                return "Error.";
            }
        }

        // Each unit road's CID list is computed once here and reused by the two passes below.
        foreach (var kv in unitRoad)
        {
            List<string> VerList = GetCheckListData(kv.Key, unitRoad);
            analysisUnitRoad.Add(kv.Key, VerList);
        }

        // matchingID collects every unit road that uses id1.
        foreach (var kv in analysisUnitRoad)
        {
            if (kv.Value.Contains(id1))
            {
                matchingID.Add(kv.Key);
            }
        }

        // Each such road must also use at least one ID from the list. With the defaults, a road
        // with CIDs [30007, 40094] passes, while [30007, 40002] fails and is named in the warning.
        foreach (var str in matchingID)
        {
            List<string> tempList = analysisUnitRoad[str];
            bool isHadMerching = false;
            foreach (var str2 in tempList)
            {
                if (checkList.Contains(str2))
                {
                    isHadMerching = true;
                    break;
                }
            }

            if(!isHadMerching)
            {
                Debug.LogWarning("ID=" + str + " Not Match");
                return "Error.";
            }
        }

        return "Success.";
    }
    #endregion

    #region 使用率统计
    /// <summary>
    /// .json使用率统计
    /// </summary>
    public static string DataUsage(Dictionary<string, RoadIDData> roadID,
                                   Dictionary<string, UnitInfoDetail> unitRoad,
                                   Dictionary<string, UnitPathData> unitPath)
    {
        List<string> unitPath_Exist = new List<string>();
        Dictionary<string, int> unitPath_Dic = new Dictionary<string, int>();
        Dictionary<string, int> unitRoad_Dic = new Dictionary<string, int>();
        Dictionary<string, int> roadID_Dic = new Dictionary<string, int>();
        Dictionary<string, int> unitPath_Seach = new Dictionary<string, int>();
        Dictionary<string, List<string>> seachPath = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> seachRoad = new Dictionary<string, List<string>>();

        // Every unit-path key starts at 0, so unused keys still appear in the report.
        foreach (var kv in unitPath)
        {
            unitPath_Exist.Add(kv.Key);
            unitPath_Dic.Add(kv.Key, 0);
        }

        // seachPath maps each unit-road key to its CID list, and unitRoad_Dic starts each
        // unit-road key at 0.
        foreach (var kv in unitRoad)
        {
            seachPath.Add(kv.Key, GetCheckListData(kv.Key, unitRoad));
            unitRoad_Dic.Add(kv.Key, 0);
        }

        foreach (var kv in roadID)
        {
            // seachRoad maps each road ID to the list the RoadIDData overload of GetCheckListData
            // returns, which is its pDList result.
            seachRoad.Add(kv.Key, GetCheckListData(kv.Key, roadID));
        }

        // unitPath_Seach counts every occurrence of each CID over all unit roads. A CID used twice
        // in one road adds 2.
        foreach (var kv in seachPath)
        {
            ListCreateDic(kv.Value, ref unitPath_Seach);
        }

        // roadID_Dic counts how often each unit-road key is listed across all road IDs.
        foreach (var kv in seachRoad)
        {
            ListCreateDic(kv.Value, ref roadID_Dic);
        }

        // Counts are copied only onto keys that already exist. IDs that are referenced but not
        // defined are dropped, and defined but unreferenced IDs stay at 0. Example: roadID_Dic
        // {50001:3, 59999:1} onto {50001:0, 50002:0} gives {50001:3, 50002:0}.
        SrcDicToDesDic(roadID_Dic, ref unitRoad_Dic);
        SrcDicToDesDic(unitPath_Seach, ref unitPath_Dic);

        // Both tables are written to Quency.txt under Application.dataPath.
        OutFrequency(unitRoad_Dic, unitPath_Dic, "Quency");

        return "Success.";
    }

    /// <summary>
    /// 将src同比涂层des
    /// </summary>
    private static void SrcDicToDesDic(Dictionary<string, int> src, ref Dictionary<string, int> des)
    {
        // des is changed in place; the ref parameter itself is never reassigned.
        foreach (var kv in src)
        {
            if (des.ContainsKey(kv.Key))
            {
                des[kv.Key] = kv.Value;
            }
        }
    }

    /// <summary>
    /// 数量是0的统计
    /// </summary>
    private static void Data_Zero(Dictionary<string, int> dic, string name, ref string _text)
    {
        string EndString = "\n";
        string BlockStartString = "[";
        string BlockEndString = "]";
        int count = 0;

        // The first block lists every entry and the second lists only entries whose count is 0.
        _text += EndString + EndString + BlockStartString + name + " Statistics " + BlockEndString + EndString + EndString;

        foreach (var kv in dic)
        {
            // Cells are padded to 12 characters, ten to a row.
            AddFileText(kv.Key, kv.Value, ref _text, ref count, 12, 10, EndString);
        }

        // Resetting count restarts the ten-per-row wrapping for the second block.
        count = 0;
        _text += EndString + EndString + BlockStartString + name + " Do Not Normal Use Statistics " + BlockEndString + EndString + EndString;

        foreach (var kv in dic)
        {
            if (kv.Value == 0)
            {
                AddFileText(kv.Key, kv.Value, ref _text, ref count, 12, 10, EndString);
            }
        }
    }

    /// <summary>
    /// 数量非1统计
    /// </summary>
    private static void Data_NotOne(Dictionary<string, int> dic, string name, ref string _text)
    {
        string EndString = "\n";
        string BlockStartString = "[";
        string BlockEndString = "]";
        int count = 0;
        
        // Same layout as Data_Zero, but with 30-character cells five to a row. The second block
        // keeps entries whose count is not exactly 1, meaning 0 or above 1.
        _text += EndString + EndString + BlockStartString + name + " Statistics " + BlockEndString + EndString + EndString;

        foreach (var kv in dic)
        {
            AddFileText(kv.Key, kv.Value, ref _text, ref count, 30, 5, EndString);
        }


        count = 0;
        _text += EndString + EndString + BlockStartString + name + " Do Not Normal Use Statistics" + BlockEndString + EndString + EndString;

        foreach (var kv in dic)
        {
            if (kv.Value != 1)
            {
                AddFileText(kv.Key, kv.Value, ref _text, ref count, 30, 5, EndString);
            }
        }
    }

    private static void AddFileText(string key, int value, ref string _text, ref int count, int strLength,
                                    int strCount, string LengthEnd)
    {
        // count is shared through ref across calls, so a newline follows every strCount-th cell.
        // With width 12 and ten per row, "40001:3" gets five trailing spaces and the tenth cell
        // ends the row.
        count += 1;
        // PadRight never truncates. A cell longer than strLength keeps its full text and pushes
        // later cells to the right.
        _text += (key + ":" + value).PadRight(strLength, ' ');

        if (count % strCount == 0)
        {
            _text += LengthEnd;
        }
    }

    private static void CreateFileName(string name, string text)
    {
        // The file is name plus ".txt" directly under Application.dataPath. Any existing file is
        // deleted first, so the new text fully replaces it.
        string fullName = Path.Combine(Application.dataPath, name + ".txt");
        FileInfo fi = new FileInfo(fullName);
        if (fi.Exists)
        {
            fi.Delete();
        }

        try
        {
            // Encoding.UTF8.GetBytes emits no byte-order mark, so the file holds only the text
            // bytes.
            byte[] myByte = System.Text.Encoding.UTF8.GetBytes(text);
            Stream _s = fi.Create();
            _s.Write(myByte, 0, myByte.Length);
            _s.Close();
            _s.Dispose();
        }
        catch (System.Exception ex)
        {
            // A failure while creating or writing the file is logged as a warning and is not
            // passed back to the caller.
            Debug.LogWarning(ex.Message);
        }
    }

    private static void OutFrequency(Dictionary<string, int> UnitRoadDataExtraction, Dictionary<string, int> UnitPathDataExtraction, string name)
    {
        // Both sections are appended to one string, so they end up in the same file.
        string _text = string.Empty;

        Data_Zero(UnitRoadDataExtraction, "UnitRoadData",ref _text);
        Data_Zero(UnitPathDataExtraction, "UnitPathData", ref _text);

        CreateFileName(name, _text);
    }

    private static void OutUsage(Dictionary<string, int> dic, string name)
    {
        // Writes the Data_NotOne layout of a single dictionary to name plus ".txt".
        string Filname = name;
        string _text = string.Empty;

        Data_NotOne(dic, Filname, ref _text);

        CreateFileName(Filname, _text);
    }
    #endregion

    #region Model使用率统计
    /// <summary>
    /// 匹配组件使用率
    /// </summary>
    public static string ModelUsage(Dictionary<string, UnitPathData> unitPath)
    {
        // These paths are relative, so Directory.Exists resolves them against the process's
        // current directory. A missing folder simply contributes no names.
        string PropModelPath = "Assets/Resources/Prefabs/GameScene/Prop";
        string RoadModelPath = "Assets/Resources/Prefabs/GameScene/Road";
       
        List<string> ModelList = new List<string>();
        Dictionary<string, int> ModelDic = new Dictionary<string, int>();
        Dictionary<string, int> ModelUse = new Dictionary<string, int>();
        // Maps each unit-path key to the last segment of its resource path, which is then compared
        // with the prefab file names.
        Dictionary<string, string> tempUnitDic = GetDicUnitPath(unitPath);

        // Names from both folders go into one list, with the file extension removed.
        GetDirectionFils(PropModelPath, ref ModelList);
        GetDirectionFils(RoadModelPath, ref ModelList);
        // Counts each name. A duplicate, whether within one folder or across both, shows up as a
        // count above 1.
        ListCreateDic(ModelList, ref ModelDic);

        // Every prefab name must be unique, and every unit path must point at one of them.
        // Otherwise the result is "Error.", with a warning naming the first problem.
        if (UniqueDicCheck(ModelDic) && ModelContainsUnitPath(ModelDic, tempUnitDic))
        {
            // Adding every prefab with a count of 0 works only because UniqueDicCheck has already
            // ruled out duplicate names, which would make Add throw.
            CreateEmptyListDic(ModelList, ref ModelUse);
            // Each unit path adds 1 to its prefab's count, so a prefab shared by two IDs ends at
            // 2.
            DicAddCount(tempUnitDic, ref ModelUse);
            // Usage.txt lists all counts, followed by the prefabs used 0 times or more than once.
            OutUsage(ModelUse, "Usage");
            return "Success.";
        }

        return "Error.";
    }

    /// <summary>
    /// 计算瓷砖消耗
    /// </summary>
    public static string ComsumptionCal(ref Dictionary<string, UnitPathData> unitPath)
    {
        // Each entry's Path is loaded through Resources.Load and instantiated, so that its
        // BaseBase component can be read.
        foreach (var kv in unitPath)
        {
            GameObject newObj = (GameObject)GameObject.Instantiate(Resources.Load(kv.Value.Path));
            BaseBase modelComponent = newObj.GetComponent<BaseBase>();
            
            // The (int) cast applies to PropStartDis before the multiply, and a false UseStepTime
            // makes the result 0. Example: PropStartDis 3 with UseStepTime true gives 3, which
            // becomes 6 for a key in the list below.
            int datNum = (int)modelComponent.PropStartDis * (modelComponent.UseStepTime ? 1 : 0);

            // Keys in this fixed list get double the computed value.
            if(kv.Key.Equals("40120") ||
               kv.Key.Equals("40128") ||
               kv.Key.Equals("40127") ||
               kv.Key.Equals("40118") ||
               kv.Key.Equals("40119") ||
               kv.Key.Equals("40104") ||
               kv.Key.Equals("40115") ||
               kv.Key.Equals("40117") ||
               kv.Key.Equals("40081") ||
               kv.Key.Equals("40073") ||
               kv.Key.Equals("40055") ||
               kv.Key.Equals("40059") ||
               kv.Key.Equals("40019") ||
               kv.Key.Equals("40020") ||
               kv.Key.Equals("40038") ||
               kv.Key.Equals("40039") ||
               kv.Key.Equals("40046") ||
               kv.Key.Equals("40047") ||
               kv.Key.Equals("40048") ||
               kv.Key.Equals("40128") ||
               kv.Key.Equals("40026") ||
               kv.Key.Equals("40067") ||
               kv.Key.Equals("40069") ||
               kv.Key.Equals("40074") ||
               kv.Key.Equals("40078") ||
               kv.Key.Equals("40080") ||
               kv.Key.Equals("40065") ||
               kv.Key.Equals("40187"))
            {
                datNum *= 2;
            }

            // The value is stored as a string. ConsumptionUsage later parses it with int.Parse, so
            // it has to run after this method has filled in every entry.
            kv.Value.Consumption = datNum.ToString();
            
            if (newObj != null)
            {
                // DestroyImmediate removes the instance at once, so no copies are left in the
                // scene after the loop.
                GameObject.DestroyImmediate(newObj);
            }
        }
        
        // The Consumption values were changed in place on the caller's entries, and the updated
        // table is saved through GameEditorData.SaveJson.
        GameEditorData.SaveJson(unitPath);

        return "Success.";
    }

    /// <summary>
    /// 使用階層
    /// </summary>
    public static string ConsumptionUsage(Dictionary<string, UnitInfoDetail> unitRoad, 
                                   Dictionary<string, UnitPathData> unitPath)
    {
        int tempNum = 0;
        Dictionary<string, int> GetResult = new Dictionary<string, int>();

        // A unit road's total is the sum of the Consumption values of its entries' CIDs, with
        // repeated CIDs counted each time. Example: entries with consumptions 3, 0 and 6 total 9.
        foreach(var kv in unitRoad)
        {
            tempNum = 0;
            List<UnitInfoData> tempList = kv.Value.Data;

            foreach(var data in tempList)
            {
                // This throws if a CID is not a unit-path key or if its Consumption is not an
                // integer string, which is why ComsumptionCal must run first.
                tempNum += int.Parse(unitPath[data.CID].Consumption);
            }
            
            GetResult.Add(kv.Key, tempNum);
        }

        string FileName = "Consump";

        string _text = string.Empty;
        // Consump.txt lists all the totals, then the unit roads whose total is 0.
        Data_Zero(GetResult, "Consumption", ref _text);

        CreateFileName(FileName, _text);
        return "Success.";
    }
    #endregion

    #region 轉換用輔助功能
    private static bool ModelContainsUnitPath(Dictionary<string, int> model, Dictionary<string, string> unitPath)
    {
        // Fails on the first unit path whose prefab name is not among the prefab files found.
        foreach (var kv in unitPath)
        {
            if (!model.ContainsKey(kv.Value))
            {
                Debug.LogWarning("Error:Not Contains Value=" + kv.Value);
                return false;
            }
        }

        return true;
    }

    private static void CreateEmptyListDic(List<string> list, ref Dictionary<string, int> dic)
    {
        foreach (var str in list)
        {
            dic.Add(str, 0);
        }
    }

    private static void DicAddCount(Dictionary<string, string> unitPath, ref Dictionary<string, int> modelUse)
    {
        foreach (var kv in unitPath)
        {
            // Names without a matching prefab are skipped, although ModelUsage has already
            // rejected that case.
            if (modelUse.ContainsKey(kv.Value))
            {
                modelUse[kv.Value]++;
            }
        }
    }

    private static void ListCreateDic(List<string> list, ref Dictionary<string, int> dic)
    {
        // A new string starts at 1 and each repeat adds 1, so ["a","b","a"] gives {a:2, b:1}. dic
        // may already hold counts from earlier calls, as in DataUsage, where counts add up across
        // roads.
        foreach (var str in list)
        {
            if (dic.ContainsKey(str))
            {
                dic[str]++;
            }
            else
            {
                dic.Add(str, 1);
            }
        }
    }

    private static bool UniqueDicCheck(Dictionary<string, int> dic)
    {
        foreach (var kv in dic)
        {
            // Any count other than 1 fails, and the name and count are logged.
            if (kv.Value != 1)
            {
                Debug.LogWarning("UniqueDicCheck Name:" + kv.Key + " Time:" + kv.Value);
                return false;
            }
        }

        return true;
    }

    private static Dictionary<string, string> GetDicUnitPath(Dictionary<string, UnitPathData> data)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();

        foreach (var kv in data)
        {
            string InverStr = kv.Value.Path;
            // Keeps the text after the last '/', so "Prefabs/GameScene/Road/R01" gives "R01". With
            // no '/', LastIndexOf returns -1 and the whole path is kept.
            string ModelStr = InverStr.Substring(InverStr.LastIndexOf("/") + 1, InverStr.Length - InverStr.LastIndexOf("/") - 1);
            result.Add(kv.Key, ModelStr);
        }

        return result;
    }

    private static void GetDirectionFils(string path, ref List<string> list)
    {
        if (Directory.Exists(path))
        {
            DirectoryInfo direction = new DirectoryInfo(path);
            // Only .prefab files sitting directly in the folder are read; subfolders are ignored.
            FileInfo[] files = direction.GetFiles("*.prefab", SearchOption.TopDirectoryOnly);

            foreach (var file in files)
            {
                // The file name is cut at its first '.', so "Road.A.prefab" yields "Road".
                string[] InverStr = file.Name.Split(new char[] { '.' });
                list.Add(InverStr[0]);
            }
        }
    }
    #endregion

    #region 檢查
    public static string GetCheckData(Dictionary<string, LevelIDData> DataLevelID,
                                      Dictionary<string, RoadIDData> DataRoadID,
                                      Dictionary<string, UnitInfoDetail> DataUnitRoad,
                                      Dictionary<string, UnitPathData> DataUnitPath,
                                      Dictionary<string, TaskIDData> DataTaskID)
    {
        List<string> UnitPath_List = new List<string>();
        List<string> UnitRoad_List = new List<string>();
        List<string> UnitPath_Roads = new List<string>();
        List<string> UnitRoad_Roads = new List<string>();
        List<string> UnitPath_Props = new List<string>();
        List<string> UnitRoad_Props = new List<string>();
        List<string> RoadID_List = new List<string>();
        Dictionary<string, List<string>> analysisRoadPoint = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> analysisOrderChain = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> analysisLevelID_Format = new Dictionary<string, List<string>>();
        Dictionary<string, List<int>> analysisLevelID_FormatCount = new Dictionary<string, List<int>>();

        #region 分割路線與道具
        foreach (var kv in DataUnitPath)
        {
            // Keys are compared as strings, which matches numeric order only for IDs of equal
            // length. Keys below RoadDetailMaxID are roads, keys below PropDetailMaxID are props,
            // and higher keys are left out of every list.
            if(kv.Key.CompareTo(GameEditorData.RoadDetailMaxID) < 0)
            {
                UnitPath_List.Add(kv.Key);
                UnitPath_Roads.Add(kv.Key);
            }
            else if(kv.Key.CompareTo(GameEditorData.PropDetailMaxID) < 0)
            {
                UnitPath_List.Add(kv.Key);
                UnitPath_Props.Add(kv.Key);
            }
        }

        foreach (var kv in DataUnitRoad)
        {
            // Unit roads are split the same way, using UnitRoadMaxID and UnitPropMaxID.
            if(kv.Key.CompareTo(GameEditorData.UnitRoadMaxID) < 0)
            {
                UnitRoad_List.Add(kv.Key);
                UnitRoad_Roads.Add(kv.Key);
            }
            else if (kv.Key.CompareTo(GameEditorData.UnitPropMaxID) < 0)
            {
                UnitRoad_List.Add(kv.Key);
                UnitRoad_Props.Add(kv.Key);
            }          
        }

        // RoadID_List holds every road ID, and analysisRoadPoint maps each one to its pDList
        // result. Those results are checked against the unit-road keys further down.
        foreach (var kv in DataRoadID)
        {
            RoadID_List.Add(kv.Key);
            analysisRoadPoint.Add(kv.Key, kv.Value.pDList());
        }

        // Each level ID's Grammar is analysed by GameEditorData helpers. The order-chain and
        // format results are then checked against the road IDs.
        foreach (var kv in DataLevelID)
        {
            analysisLevelID_FormatCount.Add(kv.Key, GameEditorData.GetGrammarFormatCount(DataLevelID[kv.Key].Grammar, kv.Key));
            analysisOrderChain.Add(kv.Key, GameEditorData.GetGrammar(DataLevelID[kv.Key].Grammar));
            analysisLevelID_Format.Add(kv.Key, GameEditorData.GetGrammarFormat(DataLevelID[kv.Key].Grammar));
        }

        #endregion

        // The checks run in this order, and the first failure logs its offending key and returns
        // "Error.". GetRoadIDTask looks up chain names and unit-road keys whose existence the
        // analysisRoadPoint check and GetRoadIDChain have already confirmed.
        string RoadsRoadID = CheckUnitRoadRoads(UnitRoad_Roads, UnitPath_Roads, DataUnitRoad);

        if(!RoadsRoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error UnitRoad RoadID:" + RoadsRoadID);
            return "Error.";
        }

        // Prop-range unit roads are checked against the same road-range path IDs, which they must
        // not use.
        string PropsRoadID = CheckUnitRoadProps(UnitRoad_Props, UnitPath_Roads, DataUnitRoad);

        if (!PropsRoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error UnitRoad PropID:" + PropsRoadID);
            return "Error.";
        }

        // Trigger entries are checked next, over both the road and the prop unit-road lists.
        string TriggerRoadID = CheckUnitRoad_TriggerPoint(UnitRoad_Roads, UnitRoad_Props, DataUnitRoad);

        if (!TriggerRoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error UnitRoad TriggerID:" + TriggerRoadID);
            return "Error.";
        }

        // Task definitions are checked on their own before any unit road refers to them.
        string CheckTaskSelfID = CheckTaskSelf(DataTaskID);

        if (!CheckTaskSelfID.Equals(string.Empty))
        {
            Debug.LogWarning("Error TaskID ID:" + CheckTaskSelfID);
            return "Error.";
        }

        // Every task-point entry must refer to a task ID that exists.
        string CheckTaskPointID = CheckUnitRoad_TaskPoint(UnitRoad_List, DataUnitRoad, DataTaskID);

        if (!CheckTaskPointID.Equals(string.Empty))
        {
            Debug.LogWarning("Error UnitRoad TaskID:" + CheckTaskPointID);
            return "Error.";
        }

        // Every CID used by a unit road inside the two ranges must be a unit-path key inside the
        // two ranges.
        string MatchingUnitRoadUnitPath = ChechUnitRoad_UnitPath(UnitRoad_List, UnitPath_List, DataUnitRoad);

        if(!MatchingUnitRoadUnitPath.Equals(string.Empty))
        {
            Debug.LogWarning("Error UnitRoad:" + MatchingUnitRoadUnitPath);
            return "Error.";
        }

        // Every unit road listed by a road ID must be an integer-like key within the unit-road
        // ranges.
        string MatchingRoadID_UnitRoad = CheckDicValueWithList(analysisRoadPoint, UnitRoad_List);

        if (!MatchingRoadID_UnitRoad.Equals(string.Empty))
        {
            Debug.LogWarning("Error RoadID:" + MatchingRoadID_UnitRoad);
            return "Error.";
        }

        // The level-ID order chains, and on the next check the formats, must name existing road
        // IDs.
        string MatchingLevelIDChain_RoadID = CheckDicValueWithList(analysisOrderChain, RoadID_List);

        if (!MatchingLevelIDChain_RoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error LevelID:" + MatchingLevelIDChain_RoadID);
            return "Error.";
        }

        string MatchingLevelIDFormat_RoadID = CheckDicValueWithList(analysisLevelID_Format, RoadID_List);

        if (!MatchingLevelIDFormat_RoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error LevelIDFormat:" + MatchingLevelIDFormat_RoadID);
            return "Error.";
        }
        
        string ChainCheckRoadID = GetRoadIDChain(DataRoadID);

        if (!ChainCheckRoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error ChainCheck RoadID:" + ChainCheckRoadID);
            return "Error.";
        }

        string TaskCheckRoadID = GetRoadIDTask(DataRoadID, DataUnitRoad);

        if (!TaskCheckRoadID.Equals(string.Empty))
        {
            Debug.LogWarning("Error TaskCheck RoadID:" + TaskCheckRoadID);
            return "Error.";
        }

        return "Success.";
    }

    public static string GetRoadPrefabCheck(Dictionary<string, UnitPathData> unitPath)
    {
        List<string> Check = new List<string>();
        Dictionary<string, GameObject> model = new Dictionary<string, GameObject>();
        // Every unit-path prefab is instantiated, not just those in the road range. Both return
        // paths destroy them all again.
        CreateObjDic(unitPath, ref model);

        foreach(var kv in unitPath)
        {
            // Only road-range keys are checked here.
            if(kv.Key.CompareTo(GameEditorData.RoadDetailMaxID) < 0)
            {
                Check.Add(kv.Key);
            }
        }

        string CheckRoadPrefabID = CheckRoadPrefab(Check, model);

        if(!CheckRoadPrefabID.Equals(string.Empty))
        {
            Debug.LogWarning("Error prefab:" + CheckRoadPrefabID);
            DestoryObjDic(model);
            return "Error.";
        }

        DestoryObjDic(model);
        return "Success.";
    }

    public static string GetPropPrefabCheck(Dictionary<string, UnitPathData> unitPath)
    {
        List<string> Check = new List<string>();
        Dictionary<string, GameObject> model = new Dictionary<string, GameObject>();
        CreateObjDic(unitPath, ref model);

        foreach (var kv in unitPath)
        {
            // The prop range lies strictly between the two limits, so a key equal to
            // RoadDetailMaxID belongs to neither prefab check.
            if (kv.Key.CompareTo(GameEditorData.PropDetailMaxID) < 0 && kv.Key.CompareTo(GameEditorData.RoadDetailMaxID) > 0)
            {
                Check.Add(kv.Key);
            }
        }

        string CheckRoadPrefabID = CheckPropPrefab(Check, model);

        if (!CheckRoadPrefabID.Equals(string.Empty))
        {
            Debug.LogWarning("Error prefab:" + CheckRoadPrefabID);
            DestoryObjDic(model);
            return "Error.";
        }

        DestoryObjDic(model);
        return "Success.";
    }

    private static void CreateObjDic(Dictionary<string, UnitPathData> unitPath,
                                     ref  Dictionary<string, GameObject> dic)
    {
        foreach(var kv in unitPath)
        {
            // Each instance is stored under its unit-path key, so the prefab checks can look it up
            // by ID.
            GameObject newObj = (GameObject)GameObject.Instantiate(Resources.Load(kv.Value.Path));
            dic.Add(kv.Key, newObj);
        }
    }

    private static void DestoryObjDic(Dictionary<string, GameObject> dic)
    {
        foreach(var kv in dic)
        {
            // DestroyImmediate removes each instance at once rather than at the end of the frame.
            GameObject.DestroyImmediate(dic[kv.Key]);
        }
    }

    private static string CheckDicValueWithList(Dictionary<string, List<string>> dic,
                                                List<string> list)
    {
        foreach(var kv in dic)
        {
            List<string> tempList = kv.Value;

            foreach(var str in tempList)
            {
                int nValue;
                // A value fails if it is null, empty, not an integer string or not in list. The
                // key of the first failing entry is returned, or an empty string when everything
                // passes; for example ["50001", ""] fails on the empty value.
                if(str == null || str.Equals(string.Empty) || !int.TryParse(str, out nValue) || !list.Contains(str))
                {
                    return kv.Key;
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 路線是否含有對應生產資訊
    /// </summary>
    private static string ChechUnitRoad_UnitPath(List<string> unitRoadList, List<string> unitPathList,
                                                Dictionary<string, UnitInfoDetail> unitRoad)
    {
        foreach (var str in unitRoadList)
        {
            // The first unit road that uses a CID outside unitPathList is returned.
            List<string> Roads = GetCheckListData(str, unitRoad);

            foreach (var str2 in Roads)
            {
                if (!unitPathList.Contains(str2))
                {
                    return str;
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 路線只含有一個鋪路的道路
    /// </summary>
    private static string CheckUnitRoadRoads(List<string> unitRoadRoadsList,
                                            List<string> pathRoadList,
                                            Dictionary<string, UnitInfoDetail> unitRoad)
    {
        foreach (var str in unitRoadRoadsList)
        {
            int RoadValue = 0;

            List<string> Roads = GetCheckListData(str, unitRoad);

            // Counts how many distinct road-range path IDs the road uses, not how many entries. A
            // road using 10001 twice and nothing else counts 1 and passes, while one using two
            // different road IDs, or none, fails.
            foreach (var str2 in pathRoadList)
            {
                if (Roads.Contains(str2))
                {
                    RoadValue += 1;
                }
            }

            if (RoadValue != 1)
            {
                return str;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 不包含道路
    /// </summary>
    private static string CheckUnitRoadProps(List<string> unitRoadPropsList,
                                             List<string> pathRoadList,
                                             Dictionary<string, UnitInfoDetail> unitRoad)
    {
        foreach (var str in unitRoadPropsList)
        {
            int RoadValue = 0;

            List<string> Roads = GetCheckListData(str, unitRoad);

            // A prop-range unit road fails as soon as it uses any road-range path ID.
            foreach (var str2 in pathRoadList)
            {
                if (Roads.Contains(str2))
                {
                    RoadValue += 1;
                }
            }

            if (RoadValue > 0)
            {
                return str;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 一定要擁有觸發功能以及擁有道具
    /// </summary>
    private static string CheckUnitRoad_TriggerPoint(List<string> unitRoadRoadsList, 
                                                     List<string> unitRoadPropsList,
                                                     Dictionary<string, UnitInfoDetail> unitRoad)
    {
        // This fixed ID is compared with each entry's CID.
        string TriggerID = "40034";

        // Prop-range unit roads may not contain the trigger ID at all.
        foreach (var str in unitRoadPropsList)
        {
            UnitInfoDetail data = unitRoad[str];
            List<UnitInfoData> PropDataList = data.Data;

            for (int i = 0; i < PropDataList.Count; i++)
            {
                string key = PropDataList[i].CID;

                // On failure the trigger ID itself is returned, while the unit-road key appears
                // only in the error log.
                if (key.Equals(TriggerID))
                {
                    Debug.LogError("Error UnitRoadProps ID=" + str);
                    return key;
                }
            }
        }

        // In road-range unit roads, each trigger entry's BaseData must name a prop-range unit
        // road.
        foreach (var str in unitRoadRoadsList)
        {
            UnitInfoDetail data = unitRoad[str];
            List<UnitInfoData> PropDataList = data.Data;

            for (int i = 0; i < PropDataList.Count; i++)
            {
                string key = PropDataList[i].CID;

                if (key.Equals(TriggerID))
                {
                    if (!unitRoadPropsList.Contains(PropDataList[i].BaseData))
                    {
                        Debug.LogError("Error UnitRoadRoads ID=" + str);
                        return key;
                    }
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 非组合任务: 数量至少为1且Style不可为0; 组合任务: Style与数量个数一致
    /// </summary>
    private static string CheckTaskSelf(Dictionary<string, TaskIDData> taskData)
    {
        foreach (var kv in taskData)
        {
            // Any UseCompound value other than "0" takes the compound branch.
            if (kv.Value.UseCompound.Equals("0"))
            {
                int taskCount;

                // TaskCount must parse as an integer of at least 1, and TaskStyle must not be "0".
                if (!int.TryParse(kv.Value.TaskCount, out taskCount) || taskCount < 1 || kv.Value.TaskStyle.Equals("0"))
                {
                    Debug.LogError("Error TaskID=" + kv.Key);
                    return kv.Key;
                }
            }
            else
            {
                // The style and count lists are compared by length only. "1|2" against "3" gives 2
                // versus 1 and fails, while an empty CompoundStyle and CompoundCount each split to
                // one empty element and pass.
                List<string> TaskStyleList = new List<string>(kv.Value.CompoundStyle.Split(new char[] { '|' }));
                List<string> TaskCountList = new List<string>(kv.Value.CompoundCount.Split(new char[] { '|' }));

                if (TaskStyleList.Count != TaskCountList.Count)
                {
                    Debug.LogError("Error TaskID=" + kv.Key);
                    return kv.Key;
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 一定要擁有觸發功能以及擁有道具 并且要对应TaskData的ID
    /// </summary>
    private static string CheckUnitRoad_TaskPoint(List<string> unitRoadList,
                                                    Dictionary<string, UnitInfoDetail> unitRoad, 
                                                    Dictionary<string, TaskIDData> taskData)
    {
        // Every entry with this fixed CID, in any listed unit road, must have a BaseData that is a
        // task-ID key. On failure the fixed ID is returned and the unit-road key is logged.
        string TriggerID = "40134";

        foreach (var str in unitRoadList)
        {
            UnitInfoDetail data = unitRoad[str];
            List<UnitInfoData> PropDataList = data.Data;

            for (int i = 0; i < PropDataList.Count; i++)
            {
                string key = PropDataList[i].CID;

                if (key.Equals(TriggerID))
                {
                    if (!taskData.ContainsKey(PropDataList[i].BaseData))
                    {
                        Debug.LogError("Error UnitRoadRoads ID=" + str);
                        return key;
                    }
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 含有觸發任務的鋪路字例
    /// </summary>
    private static bool unitRoad_HadTaskPoint(string keys, 
                        Dictionary<string, UnitInfoDetail> unitRoad)
    {
        string TriggerID = "40134";
        // Throws if keys is not a unit-road key. Returns true at the first entry with the fixed
        // task-point CID.
        UnitInfoDetail data = unitRoad[keys];
        List<UnitInfoData> PropDataList = data.Data;

        for (int i = 0; i < PropDataList.Count; i++)
        {
            string key = PropDataList[i].CID;

            if (key.Equals(TriggerID))
            {
                return true;
            }
        }

        return false;

    }

    private static string CheckRoadPrefab(List<string> _list, Dictionary<string, GameObject> _unitPrefab)
    {
        foreach(var str in _list)
        {
            int foundCount = 0;
            GameObject tempObj = _unitPrefab[str];
            // Transform.Find with a plain name searches only direct children, so all six named
            // children must sit directly under the prefab root.
            foundCount += GetTransformName(tempObj, "Road") ? 1 : 0;
            foundCount += GetTransformName(tempObj, "Point") ? 1 : 0;
            foundCount += GetTransformName(tempObj, "EffectDay") ? 1 : 0;
            foundCount += GetTransformName(tempObj, "EffectSunSet") ? 1 : 0;
            foundCount += GetTransformName(tempObj, "EffectNight") ? 1 : 0;
            foundCount += GetTransformName(tempObj, "SubWayGround1") ? 1 : 0;

            // A missing child makes this ID fail, and it is returned at once.
            if(foundCount != 6)
            {
                return str;
            }
        }

        return string.Empty;
    }

    private static string CheckPropPrefab(List<string> _list, Dictionary<string, GameObject> _unitPrefab)
    {
        foreach (var str in _list)
        {
            int foundCount = 0;
            GameObject tempObj = _unitPrefab[str];
            // A prop prefab needs a direct child named "Collider".
            foundCount += GetTransformName(tempObj, "Collider") ? 1 : 0;

            if (foundCount != 1)
            {
                return str;
            }
        }

        return string.Empty;
    }


    /// <summary>
    /// 取得.json或其他非路徑資料
    /// </summary>
    public static List<string> GetCheckListData(string _unit, Dictionary<string, UnitInfoDetail> unitRoad)
    {
        List<string> result = new List<string>();
        // Returns the CIDs in entry order, duplicates included. Throws KeyNotFoundException if
        // _unit is not a key.
        List<UnitInfoData> Detail = unitRoad[_unit].Data;

        foreach (var data in Detail)
        {
            result.Add(data.CID);
        }

        return result;
    }

    #region RoadID檢查
    private static string GetRoadIDChain(Dictionary<string, RoadIDData> DataRoadID)
    {
        List<string> RoadIDList = new List<string>();
        Dictionary<string, List<string>> analysisRoadIDChain = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> analysisRoadIDTask = new Dictionary<string, List<string>>();

        foreach (var kv in DataRoadID)
        {
            RoadIDList.Add(kv.Key);
        }

        foreach (var kv in DataRoadID)
        {
            // Example: Chain "A*B|C*A" gives all parts [A, B, C] and first parts [A, C]. An empty
            // Chain gives [""] for both.
            analysisRoadIDChain.Add(kv.Key, StarVerSplitStatistics(kv.Value.Chain));
            analysisRoadIDTask.Add(kv.Key, StarVerFirstSplit(kv.Value.Chain));
        }

        foreach (var kv in DataRoadID)
        {
            // An empty chain shows up as a single empty string and skips this check; otherwise
            // every part must be a road ID.
            if (analysisRoadIDChain[kv.Key].Count > 0 && analysisRoadIDChain[kv.Key][0] != string.Empty)
            {
                foreach (var roadStr in analysisRoadIDChain[kv.Key])
                {
                    if (!RoadIDList.Contains(roadStr))
                    {
                        Debug.LogError("Error Chain.");
                        return kv.Key;
                    }
                }
            }
        }

        // Mode "0" requires an empty chain and Mode "1" a non-empty one. Any other Mode fails.
        foreach (var kv in DataRoadID)
        {
            if (kv.Value.Mode.Equals("0"))
            {
                if (analysisRoadIDTask[kv.Key].Count > 0 && analysisRoadIDTask[kv.Key][0] != string.Empty)
                {
                    Debug.LogError("Error NoTask Chain.");
                    return kv.Key;
                }
            }
            else if (kv.Value.Mode.Equals("1"))
            {
                if (analysisRoadIDTask[kv.Key].Count < 1 || analysisRoadIDTask[kv.Key][0] == string.Empty)
                {
                    Debug.LogError("Error Task Chain.");
                    return kv.Key;
                }
            }
            else
            {
                Debug.LogError("Error Task.");
                return kv.Key;
            }
        }

        return string.Empty;
    }

    private static string GetRoadIDTask(Dictionary<string, RoadIDData> DataRoadID,
                                        Dictionary<string, UnitInfoDetail> DataUnitRoad)
    {
        Dictionary<string, RoadIDData> analysisTaskDataYes = new Dictionary<string, RoadIDData>();
        Dictionary<string, RoadIDData> analysisTaskDataNo = new Dictionary<string, RoadIDData>();
        Dictionary<string, List<string>> analysisRoadIDChain = new Dictionary<string, List<string>>();

        foreach (var kv in DataRoadID)
        {
            analysisRoadIDChain.Add(kv.Key, StarVerSplitStatistics(kv.Value.Chain));
        }

        // Every road ID named in a non-empty chain must not list any unit road that contains the
        // task-point CID. When called from GetCheckData, the DataRoadID[str] lookup finds each
        // name because GetRoadIDChain has already checked it.
        foreach(var kv in analysisRoadIDChain)
        {
            if(kv.Value.Count > 0 && kv.Value[0] != string.Empty)
            {
                foreach(var str in kv.Value)
                {
                    List<string> DNList = DataRoadID[str].pDList();

                    foreach(var DNname in DNList)
                    {
                        bool isCheck = unitRoad_HadTaskPoint(DNname, DataUnitRoad);

                        if (isCheck)
                        {
                            Debug.LogError("Error TaskPoint.");
                            return kv.Key;
                        }
                    }
                }
            }
        }

        // Road IDs are grouped by Mode. Any other Mode was already rejected by GetRoadIDChain
        // during GetCheckData.
        foreach(var kv in DataRoadID)
        {
            if(kv.Value.Mode.Equals("0"))
            {
                analysisTaskDataNo.Add(kv.Key, kv.Value);
            }
            else if(kv.Value.Mode.Equals("1"))
            {
                analysisTaskDataYes.Add(kv.Key, kv.Value);
            }
        }

        // A Mode "0" road ID may list at most one unit road containing the task point. The count
        // is per unit road, not per entry.
        foreach(var kv in analysisTaskDataNo)
        {
            List<string> keys = DataRoadID[kv.Key].pDList();
            int nodeNumber = 0;

            foreach (var name in keys)
            {
                bool isYes = unitRoad_HadTaskPoint(name, DataUnitRoad);

                if (isYes)
                {
                    nodeNumber += 1;
                }
            }

            if (nodeNumber > 1)
            {
                Debug.LogError("Error TaskPoint.");
                return kv.Key;
            }
        }

        // A Mode "1" road ID must list exactly one unit road containing the task point.
        foreach (var kv in analysisTaskDataYes)
        {
            List<string> keys = DataRoadID[kv.Key].pDList();
            int nodeNumber = 0;

            foreach (var name in keys)
            {
                bool isYes = unitRoad_HadTaskPoint(name, DataUnitRoad);

                if (isYes)
                {
                    nodeNumber += 1;
                }
            }

            if (nodeNumber != 1)
            {
                Debug.LogError("Error TaskPoint.");
                return kv.Key;
            }
        }

        return string.Empty;
    }
    
    public static List<string> GetCheckListData(string _unit, Dictionary<string, RoadIDData> roadID)
    {
        // Overload used by DataUsage; it throws if _unit is not a key.
        return roadID[_unit].pDList();
    }
    #endregion

    #region GameObject 搜索
    private static bool GetTransformName(GameObject go, string name)
    {
        // Transform.Find returns null when no direct child has that name, and the implicit bool
        // conversion turns that into false.
        if (go.transform.Find(name))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
    #endregion

    #region 字串處理
    private static List<string> StarVerSplitStatistics(string str)
    {
        List<string> Result = new List<string>();

        // Splits on '|' and then on '*', keeping each distinct part once in first-seen order.
        // Empty parts are kept as well.
        List<string> ListStar = new List<string>(str.Split(new Char[] { '|' }));

        foreach (var star in ListStar)
        {
            List<string> ListVer = new List<string>(star.Split(new Char[] { '*' }));

            foreach (var ver in ListVer)
            {
                if (!Result.Contains(ver))
                {
                    Result.Add(ver);
                }
            }
        }

        return Result;
    }

    private static List<string> StarVerFirstSplit(string str)
    {
        List<string> Result = new List<string>();

        List<string> ListStar = new List<string>(str.Split(new Char[] { '|' }));

        foreach (var star in ListStar)
        {
            // Keeps only the text before the first '*' in each '|' group, duplicates included.
            List<string> ListVer = new List<string>(star.Split(new Char[] { '*' }));
            Result.Add(ListVer[0]);            
        }

        return Result;
    }

    #endregion

    /// <summary>
    /// Both paths are passed unchanged to GameEditorData.LoadJson_RoadID in MergeData.
    /// </summary>
    private static string RoadIDLeft = "Data/Json/RoadIDLeft";
    private static string RoadIDRight = "Data/Json/RoadIDRight";

    /// <summary>
    /// The save target for the merged road IDs, passed to GameEditorData.SaveJson.
    /// </summary>
    private const string RoadID_MergePath = "/Resources/Data/Json/RoadIDMerge.txt";
}
