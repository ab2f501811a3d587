/*
 * Boss configuration row deriving from ConfigDataT over itself. Its static constructor fixes
 * fileName to the boss table path before the type is first used, and instances hold one boss's
 * values.
 */
using UnityEngine;

public class BossData : ConfigDataT<BossData>
{
    public static readonly string fileName;
    public int id { get; set; }
    public string name { get; set; }
    public string path { get; set; }
    public string headIconPath { get; set; }
    public int hp { get; set; }
    public float height { get; set; }
    public int enterLogic { get; set; }
    public int deadLogic { get; set; }

    static BossData()
    {
        fileName = "Data/XML/BossData";
    }
}
