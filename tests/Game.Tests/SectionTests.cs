using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The section world of the round: roads laid end to end ahead of the rider and recycled behind,
// the sky and award sections, and the props reacting to the player. The track is built again as
// the results page does (Reload, then the restart's StartGamePre); the rider's mount is walked up
// the track.
[Collection("Engine")]
public class SectionTests
{
    static void NewTrack(int useMode = 1)
    {
        RCRoundPageTests.BeginRound();
        SceneSectionManager.Instance.UseMode = useMode;
        Mount().position = Vector3.zero;
        BootedGame.Frames(1);
        SceneSectionManager.Instance.Reload();
        SceneSectionManager.Instance.StartGamePre(0);
        BootedGame.Frames(1);
    }

    // The active objects of a pool (RoadPool, PropPool).
    static List<Transform> Active(string pool)
    {
        return GameObject.Find(pool + "Pool").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
    }

    static float[] RoadStarts()
    {
        return Active("RoadPool").Select(t => t.position.z).OrderBy(z => z).ToArray();
    }

    static Transform Mount()
    {
        return GameObject.Find(SEHCharacterManager.Instance.pRidePetName).transform;
    }

    // Walks the mount (and the rider on it) to (x, y, z), 2 units a frame.
    static void RideTo(float x, float z, float y = 0f)
    {
        Transform mount = Mount();
        Vector3 to = new Vector3(x, y, z);
        while (mount.position != to)
        {
            Vector3 left = to - mount.position;
            mount.position = left.magnitude <= 2f ? to : mount.position + left.normalized * 2f;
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
}
