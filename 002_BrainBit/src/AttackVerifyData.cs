/// <summary>
/// Plain property bag with no base class and no file path. It holds a box size and box position on
/// three axes, a time, and a method-name string, with suffixes matching each property's type.
/// </summary>
public class AttackVerifyData
{
    public int _id { get; set; }
    public float boxSizeX_f { get; set; }
    public float boxSizeY_f { get; set; }
    public float boxSizeZ_f { get; set; }
    public float boxPosX_f { get; set; }
    public float boxPosY_f { get; set; }
    public float boxPosZ_f { get; set; }
    public float time_f { get; set; }
    public string animMethodName_s { get; set; }
}
