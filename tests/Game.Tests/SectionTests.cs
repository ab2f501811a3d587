using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The section world of the round: roads laid end to end ahead of the rider and recycled behind,
// the sky and award sections, and the props reacting to the player. The track is built again as
// the results page does (Reload, then the restart's StartGamePre); the rider's mount is walked up
// the track.
[Collection("Engine")]
public class SectionTests : IClassFixture<RCRoundPageTests.BackToTheMenu>
{
    internal static void NewTrack(int useMode = 1)
    {
        RCRoundPageTests.BeginRound();
        SceneSectionManager.Instance.UseMode = useMode;
        Mount().position = Vector3.zero;
        BootedGame.Frames(1);
        SceneSectionManager.Instance.Release();
        // A world loaded again leaves the track and props of the one before active in the pools.
        foreach (Transform road in Active("RoadPool")) GameSpawnManager.Instance.DespawnRoad(road);
        foreach (Transform prop in Active("PropPool").Where(p => p.GetComponent<ItemBase>() != null)) GameSpawnManager.Instance.DespawnProp(prop);
        SceneSectionManager.Instance.Reload();
        SceneSectionManager.Instance.StartGamePre(0);
        BootedGame.Frames(1);
    }

    // The active objects of a pool (RoadPool, PropPool).
    static List<Transform> Active(string pool)
    {
        return GameObject.Find(pool + "Pool").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
    }

    internal static float[] RoadStarts()
    {
        return Active("RoadPool").Select(t => t.position.z).OrderBy(z => z).ToArray();
    }

    internal static Transform Mount()
    {
        return GameObject.Find(SEHCharacterManager.Instance.pRidePetName).transform;
    }

    // Walks the mount (and the rider on it) to (x, y, z), 2 units a frame.
    internal static void RideTo(float x, float z, float y = 0f)
    {
        Transform mount = Mount();
        Vector3 at = mount.position, to = new Vector3(x, y, z);
        while (at != to)
        {
            at = (to - at).magnitude <= 2f ? to : at + (to - at).normalized * 2f;
            mount.position = at;
            BootedGame.Frames(1);
        }
    }

    [Fact]
    public void EachStartPointTheRiderCrossesLaysARoadAheadAndRecyclesTheOldestWithItsProps()
    {
        NewTrack();
        RideTo(0, 100);
        Assert.Equal(new float[] { 50, 120, 180 }, RoadStarts());
        Assert.Contains(Active("PropPool"), p => p.position.z == 140);
        // Road 120 is lit by day: its light map slot and offset, and the day water.
        Transform lit = Active("RoadPool").Single(r => r.position.z == 120);
        MeshRenderer mesh = lit.Find("Road/pkCity_01/Mesh01").GetComponent<MeshRenderer>();
        Assert.Equal(0, mesh.lightmapIndex);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0, 0), mesh.lightmapScaleOffset);
        Assert.StartsWith("Materials/Water_Day", lit.Find("Road/Water/Surface").GetComponent<MeshRenderer>().material.name);

        RideTo(0, 126);
        Assert.Equal(new float[] { 120, 180, 240 }, RoadStarts());
        Assert.False(Active("RoadPool").Single(r => r.position.z == 120).Find("Point/StartPoint").GetComponent<BoxCollider>().enabled);
        RideTo(0, 186);
        Assert.Equal(new float[] { 180, 240, 300 }, RoadStarts());
        Assert.DoesNotContain(Active("PropPool"), p => p.position.z == 140);    // on the road recycled

        // The trigger on road 240 places its group's coins where it stood.
        RideTo(0, 272);
        Assert.Equal(new float[] { 240, 300, 360 }, RoadStarts());
        Assert.Contains(Active("PropPool"), p => p.position.z == 275);
        Assert.Contains(Active("PropPool"), p => p.position.z == 280);

        // Road 300 comes from road 120's pool, its start point armed again.
        RideTo(0, 306);
        Assert.Equal(new float[] { 300, 360, 420 }, RoadStarts());
    }

    [Fact]
    public void WithoutStartPointsTheTrackKeepsFourRoadsAndRecyclesRoads130AndProps50BehindTheRider()
    {
        try
        {
            NewTrack(0);       // the manager's other setting
            Assert.Equal(new float[] { 50, 120, 180, 240 }, RoadStarts());
            RideTo(0, 180);
            BootedGame.Frames(2);
            Assert.Equal(new float[] { 50, 120, 180, 240 }, RoadStarts());
            RideTo(0, 182);
            BootedGame.Frames(2);
            Assert.Equal(new float[] { 120, 180, 240, 300 }, RoadStarts());
            Assert.Contains(Active("PropPool"), p => p.position.z == 140);
            RideTo(0, 190);
            BootedGame.Frames(2);
            Assert.Contains(Active("PropPool"), p => p.position.z == 140);
            RideTo(0, 192);
            BootedGame.Frames(2);
            Assert.DoesNotContain(Active("PropPool"), p => p.position.z == 140);
        }
        finally
        {
            SceneSectionManager.Instance.Reload();       // recycles mode 0's roads
            NewTrack();
        }
    }

    [Fact]
    public void TheSkyAndAwardSectionsLayTheirTrackUpHighAndTheWayBackRestoresTheGroundTrackAndTheSky()
    {
        NewTrack();
        SceneSectionManager section = SceneSectionManager.Instance;
        section.ChangeSectionSpace(0, 91);
        Assert.Equal(SectionState.Space, section.pSectionState);
        Assert.Equal(new float[] { -10, 50, 110 }, Active("RoadPool").Where(r => r.position.y == 100).Select(r => r.position.z).OrderBy(z => z));
        SkyBoxLogic.Instance.InitSkyBox();
        Assert.Equal(106, SkyBoxLogic.Instance.transform.position.y);
        section.RealWorldSectionSpace();
        Assert.Equal(SectionState.Common, section.pSectionState);
        Assert.Equal(new float[] { 50, 120, 180 }, RoadStarts());
        SkyBoxLogic.Instance.InitSkyBox();
        Assert.Equal(6, SkyBoxLogic.Instance.transform.position.y);

        // The award section has its own sky up there; its far wall sends the rider back.
        section.ChangeSectionSpace(0, 92);
        Assert.Equal(SectionState.Award, section.pSectionState);
        Transform subSky = SkyBoxSubLogic.Instance.transform;
        Assert.True(subSky.gameObject.activeSelf);
        Assert.Equal(100, subSky.position.y);
        Assert.Equal("SkyBox4(Clone)", subSky.GetChild(0).name);
        RenderSettings.fog = false;
        Mount().position = new Vector3(0, 100, 0);
        RideTo(0, 44, 100);
        Assert.Equal(SectionState.Common, section.pSectionState);
        Assert.True(RenderSettings.fog);
        Assert.False(subSky.gameObject.activeSelf);
        Assert.Equal(new float[] { 50, 120, 180 }, RoadStarts());
    }

    static Transform Prop(string name)
    {
        return Active("PropPool").First(p => p.name.StartsWith(name));
    }

    [Fact]
    public void PropsReactToTheRiderCoinsAreCollectedAndScatteredRobotsAndAnimalsMoveAndDie()
    {
        NewTrack();
        Transform robot = Prop("ttm_robot_01"), ai = Prop("ttm_ai_01");
        Animation robotAni = robot.Find("Model/Collider").GetComponent<Animation>();
        Assert.False(ai.Find("EScene_01_038").gameObject.activeSelf);
        // The coin package on road 180 throws its six coins round it, one a frame.
        BootedGame.Frames(8);
        Assert.Equal(6, Active("PropPool").Count(p => p.name.StartsWith("ttm_prop_ybg(") && p.position.z > 190));

        // A coin goes to the runner's pickup collider (the rider has none of its own).
        GameObject pickup = new GameObject("PropTrigger");
        pickup.layer = 12;
        pickup.AddComponent<BoxCollider>().isTrigger = true;
        pickup.AddComponent<Rigidbody>().isKinematic = true;
        pickup.transform.position = new Vector3(0, 1, 140);
        BootedGame.Frames(2);
        Object.Destroy(pickup);
        Assert.DoesNotContain(Active("PropPool"), p => p.position.z == 140);

        // The deer stands 50 ahead, runs at the rider from 40 and dies where they meet.
        Transform deer = Prop("ttm_animal_lu");
        Animation deerAni = deer.Find("Model/SelfAnimation/Body").GetComponent<Animation>();
        RideTo(6, 120);
        Assert.True(deerAni["Stand"].enabled);
        RideTo(6, 130);
        Assert.True(deerAni["Run"].enabled);
        Assert.True(deer.position.z < 165);
        RideTo(6, 160);
        Assert.True(deerAni["Die"].enabled);

        // 60 ahead, the robot starts its left swing and the dumb AI shows; the AI dies when the
        // rider runs into it, dropping coins where it stood.
        Assert.True(robotAni["ActionLeft"].enabled);
        Assert.True(ai.Find("EScene_01_038").gameObject.activeSelf);
        RideTo(6, 214);
        Assert.False(ai.Find("EScene_01_038").gameObject.activeSelf);
        ai.Find("Model/Collider/Box").GetComponent<AiSimplenessCollider>().ChangeBossDie(true);
        Assert.Equal(3, Active("PropPool").Count(p => p.name.StartsWith("ttm_prop_ybgAuto") && p.position == new Vector3(6, 0.5f, 215)));
    }
}
