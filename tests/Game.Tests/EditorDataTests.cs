/*
 * Runs the editor tools of GameEditorData and GameExtendData against a temporary assets folder
 * named by GAME_ASSETS_PATH, which is deleted in finally. For the material, light map and prop
 * group tables, it adds a row, saves, and reads the saved JSON back. It then builds a small set of
 * roads and paths in memory to check the usage and consumption reports and the rename list read
 * from Replace.txt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using Xunit;

// The level editor's data tools: tables load from Resources; saves, reports and the rename list
// live under Application.dataPath, here a temporary folder standing for the project's Assets.
[Collection("Engine")]
public class EditorDataTests
{
    [Fact]
    public void EditorTablesAddRowsAndSaveUnderTheAssetsFolderWhereTheReportsAndRenamesAlsoGo()
    {
        string assets = Path.Combine(Path.GetTempPath(), "game-assets-" + Guid.NewGuid().ToString("N"));
        // SaveJson writes into this subfolder, so it must exist first; LoadJsonFileStream reads
        // back by paths relative to the assets folder.
        Directory.CreateDirectory(Path.Combine(assets, "Resources/Data/Json"));
        Environment.SetEnvironmentVariable("GAME_ASSETS_PATH", assets);
        try
        {
            Dictionary<string, MaterialEditorData> materials = GameEditorData.LoadJson_Material();
            GameEditorData.AddJson(ref materials);
            GameEditorData.SaveJson(materials);
            JsonData saved = GameEditorData.LoadJsonFileStream("/Resources/Data/Json/MaterialEditor.txt");
            Assert.Equal("4", saved["ManagerList"][3]["ID"].ToString());       // a copy of the last row
            Assert.Equal("Materials/Water_Night", saved["ManagerList"][3]["Data"]["MaterialPath"].ToString());

            Dictionary<string, LightMapEditorData> lightMaps = GameEditorData.LoadJson_LightMap();
            GameEditorData.AddJson(ref lightMaps);
            GameEditorData.SaveJson(lightMaps);
            saved = GameEditorData.LoadJsonFileStream("/Resources/Data/Json/LightMapEditor.txt");
            // The added light map row is checked for its copied LightPrefabName.
            Assert.Equal("pkCity_01", saved["ManagerList"][1]["Data"]["LightPrefabName"].ToString());

            Dictionary<string, PropGroupEditorData> groups = GameEditorData.LoadJson_PropGroup();
            GameEditorData.AddJson(ref groups);
            // The added row 20002 shares the DataGroup object of row 20001, so editing one group
            // changes both.
            Assert.Same(groups["20001"].DataGroup, groups["20002"].DataGroup);
            GameEditorData.SaveJson(groups);
            saved = GameEditorData.LoadJsonFileStream("/Resources/Data/Json/PropGroup.txt");
            Assert.Equal("40002", saved["ManagerList"][1]["Detail"]["DataGroup"]["Data"][1]["CID"].ToString());

            // Unit road 20001 uses path 40001 twice and 40002 once; 40003 is unused.
            Dictionary<string, UnitPathData> paths = new Dictionary<string, UnitPathData>();
            foreach (string id in new[] { "40001", "40002", "40003" })
                paths[id] = new UnitPathData { Path = "Prefabs/GameScene/Prop/" + id, Consumption = id == "40001" ? "3" : "0" };
            UnitInfoDetail road = new UnitInfoDetail();
            // Road 20001 lists 40001 twice and then 40002, so Data[1] is the second 40001.
            foreach (string cid in new[] { "40001", "40001", "40002" }) road.Data.Add(new UnitInfoData { CID = cid });
            Dictionary<string, UnitInfoDetail> roads = new Dictionary<string, UnitInfoDetail> { { "20001", road } };
            Dictionary<string, RoadIDData> roadIDs = new Dictionary<string, RoadIDData> { { "1", new RoadIDData { DList = "20001" } } };

            // DataUsage counts road 20001 once among the road id lists and counts each path's uses
            // (40001:2, 40002:1, 40003:0), then lists the unused 40003 again in its own section.
            Assert.Equal("Success.", GameExtendData.DataUsage(roadIDs, roads, paths));
            string usage = File.ReadAllText(Path.Combine(assets, "Quency.txt"));
            Assert.Matches(@"20001:1 +\n", usage);
            Assert.Matches(@"40001:2 +40002:1 +40003:0 +\n\n\[UnitPathData Do Not Normal Use Statistics \]\n\n40003:0 ", usage);
            Assert.Equal("Success.", GameExtendData.ConsumptionUsage(roads, paths));
            // Consumption of road 20001 is 2 × 3 for 40001 plus 1 × 0 for 40002, which gives 6.
            Assert.StartsWith("\n\n[Consumption Statistics ]\n\n20001:6 ", File.ReadAllText(Path.Combine(assets, "Consump.txt")));

            // The rename list: a header line, then "row,old id,new id".
            File.WriteAllText(Path.Combine(assets, "Replace.txt"), "row,old,new\n1,40001,40101\n");
            Assert.False(GameExtendData.UnitPath_ReplaceID(ref roads, ref paths));   // one row is too few
            File.AppendAllText(Path.Combine(assets, "Replace.txt"), "2,40002,40102\n");
            // Both renames apply to the path keys and to the road's entries: 40001 becomes 40101
            // and 40002 becomes 40102, and 40003 stays.
            Assert.True(GameExtendData.UnitPath_ReplaceID(ref roads, ref paths));
            Assert.Equal(new[] { "40003", "40101", "40102" }, new SortedSet<string>(paths.Keys));
            Assert.Equal("40101", roads["20001"].Data[1].CID);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_ASSETS_PATH", null);
            // The recursive delete removes the saves and reports written above.
            Directory.Delete(assets, true);
        }
    }
}
