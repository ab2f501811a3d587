/// <summary>
/// Configuration row describing a box by its size and position on three axes, plus an animation
/// method name and a time value; fileName is fixed to the AttackVerifyData path.
/// </summary>
public class GameAtkVerifyData : ConfigDataT<GameAtkVerifyData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/AttackVerifyData";
    static GameAtkVerifyData()
    {
        fileName = CONFIG_PATH;
    }

    public int id { get; set; }
    public float boxSizeX { get; set; }
    public float boxSizeY { get; set; }
    public float boxSizeZ { get; set; }
    public float boxPosX { get; set; }
    public float boxPosY { get; set; }
    public float boxPosZ { get; set; }
    public string animMethodName { get; set; }
    public float time { get; set; }
}
