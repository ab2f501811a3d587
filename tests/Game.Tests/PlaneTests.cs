using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Object = UnityEngine.Object;

// The plane section, started as the plane level's missing scene code would start it: the common
// section built without level data, the camera and the player plane from their prefabs, then
// PlaneSectionManager.Init and SetActionStart(true). Props and bullets come through its AddProp
// and AddBullet, and each frame's section update moves them.
[Collection("Engine")]
public class PlaneTests
{
    // The section world's build steps that need no level data (a manager made as the scene would
    // hold it, when the round has made none): the common section logic, empty and running.
    internal static void BuildSection()
    {
        BootedGame.Start();
        // A gift offer that an earlier test opened at the menu leaves the world paused.
        Time.timeScale = 1;
        SceneSectionManager manager = SceneSectionManager.Instance;
        if (manager == null)
        {
            manager = new GameObject("SceneSectionManager").AddComponent<SceneSectionManager>();
            manager.InitStep1();
        }
        else
            manager.Release();      // the world's track goes back to its pools before the new logic
        manager.InitStep3_0();
        manager.InitStep4();
        manager.InitStep5();
        manager.InitStep7();
    }

    static PlaneSectionManager Start()
    {
        BuildSection();
        PlaneCamera.Instance = Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameScene/Plane/PlaneCamera")).GetComponent<PlaneCamera>();
        PlaneCamera.Instance.Init();
        PlanePlayer.Instance = Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameScene/Plane/PlanePlayer")).GetComponent<PlanePlayer>();
        PlanePlayer.Instance.Init();
        PlaneSectionManager section = new GameObject("PlaneSectionManager").AddComponent<PlaneSectionManager>();
        section.Init();
        section.SetActionStart(true);
        return section;
    }

    static void Stop(PlaneSectionManager section)
    {
        section.SetActionStart(false);
        CommonSectionLogic.Instance.ClearSectionLogic();
        Object.Destroy(PlanePlayer.Instance.gameObject);
        Object.Destroy(PlaneCamera.Instance.gameObject);
        Object.Destroy(section.gameObject);
        PlanePlayer.Instance = null;
        PlaneCamera.Instance = null;
        BootedGame.Frames(1);
    }

    static GameObject[] Active(string prefab)
    {
        return Engine.AllGameObjects().Where(g => g.name.StartsWith(prefab + "(Clone)") && g.activeInHierarchy).ToArray();
    }

    [Fact]
    public void ATapFliesThePlaneThereItFiresPicksUpAWingmanAndItsBulletsDownAnEnemy()
    {
        PlaneSectionManager section = Start();
        Transform plane = PlanePlayer.Instance.transform;
        Transform pickup = section.AddProp("40051", "Prefabs/GameScene/Prop/ERWingmanProp01", new Vector3(0, 12, 15));
        Transform enemy = section.AddProp("40060", "Prefabs/GameScene/Prop/EEPlane01", new Vector3(0, 12, 45));

        // A finger down at the screen's middle, which is (0, 12, 30) under the camera.
        InputState.SetTouch(new Vector2(640, 360), TouchPhase.Began);
        BootedGame.Frames(1);
        InputState.ClearTouch();
        BootedGame.Frames(60);

        Assert.Equal(0, plane.position.x, 3);
        Assert.InRange(plane.position.z, 29, 30);
        // It flew through the pickup: the wingman holds the left slot beside it.
        Assert.False(pickup.gameObject.activeSelf);
        GameObject wingman = Assert.Single(Active("ERWindman01"));
        Assert.Equal(plane.position + new Vector3(-5, 0, -2), wingman.transform.position);
        // Its first shot (the 42nd frame) left a bullet at each of its two points.
        Assert.Contains(Active("ERBox01"), b => b.transform.position.x == -1.5f);
        Assert.Contains(Active("ERBox01"), b => b.transform.position.x == 1.5f);
        Assert.True(enemy.gameObject.activeSelf);

        // The shots fly on into the enemy: 2 bullets, then 2 more take its 3 life.
        // The wingman has fired from its point by now (every 0.8 against the plane's 0.4).
        BootedGame.Frames(70);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Contains(Active("ERBox01"), b => b.transform.position.x == -5);
        Assert.True(plane.gameObject.activeSelf);
        Stop(section);
    }

    [Fact]
    public void EnemyBulletsDownAWingmanAtItsThirdHitAndThePlayerAtItsTenthWithItsWingmen()
    {
        PlaneSectionManager section = Start();
        Transform plane = PlanePlayer.Instance.transform;
        section.AddProp("40051", "Prefabs/GameScene/Prop/ERWingmanProp01", plane.position);
        BootedGame.Frames(2);
        Transform left = Assert.Single(Active("ERWindman01")).transform;

        // Each enemy bullet takes 1 of the wingman's 3 life.
        section.AddBullet("40195", "Prefabs/GameScene/Prop/EEBox01", left.position);
        section.AddBullet("40195", "Prefabs/GameScene/Prop/EEBox01", left.position);
        BootedGame.Frames(1);
        Assert.True(left.gameObject.activeSelf);
        section.AddBullet("40195", "Prefabs/GameScene/Prop/EEBox01", left.position);
        BootedGame.Frames(1);
        Assert.False(left.gameObject.activeSelf);

        // Its slot is free again once the bullets have flown on past it: the next pickup fills
        // the left one, then the right one.
        BootedGame.Frames(10);
        section.AddProp("40051", "Prefabs/GameScene/Prop/ERWingmanProp01", plane.position);
        section.AddProp("40051", "Prefabs/GameScene/Prop/ERWingmanProp01", plane.position);
        BootedGame.Frames(2);
        Transform[] wingmen = Active("ERWindman01").Select(g => g.transform).OrderBy(t => t.position.x).ToArray();
        Assert.Equal(2, wingmen.Length);
        Assert.Equal(plane.position + new Vector3(-5, 0, -2), wingmen[0].position);
        Assert.Equal(plane.position + new Vector3(5, 0, -2), wingmen[1].position);

        for (int i = 0; i < 9; i++) section.AddBullet("40195", "Prefabs/GameScene/Prop/EEBox01", plane.position);
        BootedGame.Frames(1);
        Assert.True(plane.gameObject.activeSelf);
        section.AddBullet("40195", "Prefabs/GameScene/Prop/EEBox01", plane.position);
        BootedGame.Frames(1);
        Assert.False(plane.gameObject.activeSelf);
        Assert.Empty(Active("ERWindman01"));
        Stop(section);
    }

    [Fact]
    public void BulletsFlyAheadOfThePlanesThatFireThemAndAreRecycledPastTheCamera()
    {
        PlaneSectionManager section = Start();
        section.AddProp("40051", "Prefabs/GameScene/Prop/ERWingmanProp01", PlanePlayer.Instance.transform.position);
        section.AddProp("40060", "Prefabs/GameScene/Prop/EEPlane01", new Vector3(20, 12, 50));
        BootedGame.Frames(90);
        // The plane's, the wingman's and the enemy's shots so far: 0.2 a frame, ahead for ours,
        // back for theirs.
        Transform[] bullets = Active("ERBox01").Concat(Active("EEBox01")).Select(g => g.transform).ToArray();
        float[] z = bullets.Select(b => b.position.z).ToArray();
        BootedGame.Frames(10);
        Assert.Equal(new[] { 2, 2, 2, 2, 2, -2 }, bullets.Select((b, i) => (int)System.Math.Round(b.position.z - z[i])));

        // Each goes back to its pool once it is 40 past the camera.
        float camera = PlaneCamera.Instance.transform.position.z;
        BootedGame.Until(() => !bullets[0].gameObject.activeSelf);
        Assert.True(bullets[0].position.z > camera + 40);
        BootedGame.Until(() => !bullets[5].gameObject.activeSelf);
        Assert.True(bullets[5].position.z < camera - 40);
        Stop(section);
    }
}
