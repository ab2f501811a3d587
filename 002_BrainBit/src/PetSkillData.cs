/// <summary>
/// Configuration row holding only a skill id and its tip text, with a fixed resource path.
/// </summary>
public class PetSkillData : ConfigDataT<PetSkillData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/PetSkillData";
    static PetSkillData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string tips { get; set; }
    #endregion
}
