using UnityEngine;
using Xunit;

// The unit section: turrets and characters from their prefabs, added as the section's props and
// driven by its update, as a section manager's Update drives it each frame.
[Collection("Engine")]
public class UnitTests
{
    static UnitBase Add(string prefab, Vector3 position)
    {
        return CommonSectionLogic.Instance.AddProp(prefab, "Prefabs/GameScene/Unit/" + prefab, position).GetComponent<UnitBase>();
    }

    // The unit's label, "HP  \nshield", as "HP / shield".
    static string Label(UnitBase unit)
    {
        return unit.transform.Find("Model/Tip").GetComponent<TextMesh>().text.Replace("  \n", " / ");
    }

    static void Update(int times)
    {
        for (int i = 0; i < times; i++) CommonSectionLogic.Instance.SectionLogicUpdate(Vector3.zero, 0);
    }

    [Fact]
    public void ATurretShootsAwayAUnitsShieldThenItsRegeneratingHpAndTheDeadUnitHides()
    {
        PlaneTests.BuildSection();
        Add("UnitT01", Vector3.zero);
        UnitBase unit = Add("UnitC01", new Vector3(0, 0, 10));
        Update(1);
        Assert.Equal("10 / 10", Label(unit));

        // A hit of 1 about every 21 updates: ten take the shield while the HP regenerates.
        Update(209);
        Assert.Equal("12 / 0", Label(unit));

        int updates = 0;
        while (unit.gameObject.activeSelf && updates < 1000)
        {
            Update(1);
            updates++;
        }
        Assert.InRange(updates, 300, 400);
        Assert.Equal("0 / 0", Label(unit));
        CommonSectionLogic.Instance.ClearSectionLogic();
    }

    [Fact]
    public void ATurretHitsOneUnitWithin30AtATimeAndAHitOnTheShieldNeverReachesTheHp()
    {
        PlaneTests.BuildSection();
        Add("UnitT01", Vector3.zero);
        UnitBase far = Add("UnitC01", new Vector3(0, 0, 31));    // its body from 30.5: out of range

        // 3 on a shield of 1 empties it and the 2 left over are lost; the next 3 come off the HP.
        for (int i = 0; i < 5; i++) far.ApplyEffect(new AttackLogic { damageHp = 3 });
        Update(1);
        Assert.Equal("7 / 0", Label(far));
        Update(209);
        Assert.Equal("9 / 0", Label(far));

        UnitBase edge = Add("UnitC01", new Vector3(0, 0, 29));   // to 28.5: in range
        Update(210);
        Assert.Equal("12 / 0", Label(edge));

        // With a second unit in range each hit goes to one of them, never to both.
        UnitBase near = Add("UnitC01", new Vector3(0, 0, 20));
        Update(210);
        Assert.Contains(Label(edge) + " & " + Label(near), new[] { "4 / 0 & 12 / 10", "14 / 0 & 12 / 0" });
        CommonSectionLogic.Instance.ClearSectionLogic();
    }
}
