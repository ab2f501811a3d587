/*
 * Configuration row types, each deriving from ConfigDataT with itself as the type argument, and
 * each carrying a static readonly fileName that its static constructor sets to a resource path.
 * The properties hold one row's values as ints, strings, lists or int-to-int dictionaries. Most
 * paths sit under Data/XML/DLXML, but several types use Data/DLXml, one uses Data/DLXML and one
 * uses Data/XML/RCXML. So the folder must be checked per type rather than assumed.
 */
using System.Collections.Generic;

public class DL0ActivityData : ConfigDataT<DL0ActivityData>
{
    /// <summary>
    /// Static readonly, so it can be assigned only here or in the static constructor. It holds one
    /// path shared by every row of this type.
    /// </summary>
    public static readonly string fileName;
    public int time { get; set; }
    /// <summary>
    /// Maps int keys to int values. A Dictionary cannot hold the same key twice, so each key
    /// appears at most once per row.
    /// </summary>
    public Dictionary<int,int> perGetItem { get; set; }
    public List<int> percentage { get; set; }

    /// <summary>
    /// The runtime runs a static constructor once, before the first instance is created or any
    /// static member is read. That guarantees fileName is set by the time anything can read it.
    /// </summary>
    static DL0ActivityData()
    {
        fileName = "Data/XML/DLXML/DL0ActivityData";
    }
}

public class DL1ActivityData : ConfigDataT<DL1ActivityData>
{
    public static readonly string fileName;
    public string propId { get; set; }
    public string propNum { get; set; }
    public int type { get; set; }
    public Dictionary<int, int> getItem { get; set; }
    public int propServerId { get; set; }
    static DL1ActivityData()
    {
        fileName = "Data/XML/DLXML/DL1ActivityData";
    }
}

public class DL2ActivityData : ConfigDataT<DL2ActivityData>
{
    public static readonly string fileName;
    public string artId { get; set; }
    public string baseMapId { get; set; }
    public int needEgg { get; set; }
    public int type { get; set; }
    public int propServerId { get; set; }
    public Dictionary<int, int> getItem { get; set; }
    static DL2ActivityData()
    {
        fileName = "Data/XML/DLXML/DL2ActivityData";
    }
}
public class DL7DaysData : ConfigDataT<DL7DaysData>
{
    public static readonly string fileName;
    public Dictionary<int,int> reward { get; set; }
    public string titleId { get; set; }
    public string artId { get; set; }
    public List<int> showGetItem { get; set; }
    public int searchID { get; set; }

    static DL7DaysData()
    {
        fileName = "Data/XML/DLXML/DL7DaysData";
    }
}
public class DLActivityData : ConfigDataT<DLActivityData>
{
    public static readonly string fileName;
    public int id { get; set; }
    public string headImg { get; set; }
    public string content { get; set; }
    public string explanation { get; set; }
    static DLActivityData()
    {
        fileName = "Data/XML/DLXML/DLActivityData";
    }
}
public class DLCardData : ConfigDataT<DLCardData>
{
    public static readonly string fileName;
    public int id { get; set; }
    public int type { get; set; }
    public string nameImage { get; set; }
    public string explanation { get; set; }
    public string soundId { get; set; }

    static DLCardData()
    {
        fileName = "Data/XML/DLXML/DLCardData";
    }
}
public class DinosaurExperienceData : ConfigDataT<DinosaurExperienceData>
{
    public static readonly string fileName;

    public List<int> ExperienceNum { get; set; }
    public List<string> Cost { get; set; }
    static DinosaurExperienceData()
    {
        // The path is under Data/DLXml, not the Data/XML/DLXML folder used by the DL-prefixed
        // tables above. This type and the ones after it up to SkinData therefore read from a
        // different folder.
        fileName = "Data/DLXml/DinosaurExperienceData";
    }
}
public class DlData : ConfigDataT<DlData>
{
    public static readonly string fileName;
    public List<int> getNum { get; set; }
    static DlData()
    {
        fileName = "Data/DLXml/DlData";
    }
}
public class DLInformationData : ConfigDataT<DLInformationData>
{
    public static readonly string fileName;
    
    public List<int> MaxHPNum { get; set; }
    public List<int> MaxAttackNum { get; set; }
    static DLInformationData()
    {
        fileName = "Data/DLXml/DLInformationData";
    }
}
public class DLSkillData : ConfigDataT<DLSkillData>
{
    public static readonly string fileName;
    public string name { get; set; }
    
    public List<string> Level { get; set; }
    public List<string> CD { get; set; }
    public string skillNamge { get; set; }
    public List<int> Hurt { get; set; }
    public List<float> UseTime { get; set; }
    public string SkillContent { get; set; }
    public List<string> Cost { get; set; }
    public List<int> Consumption { get; set; }
    public int LockLevel { get; set; }
    static DLSkillData()
    {
        fileName = "Data/DLXml/DLSkillData";
    }
}
public class ParnerTextData : ConfigDataT<ParnerTextData>
{
    public static readonly string fileName;
    public string skillcontent { get; set; }
    static ParnerTextData()
    {
        fileName = "Data/DLXml/ParnerTextData";
    }
}
public class SkinData : ConfigDataT<SkinData>
{
    public static readonly string fileName;
    public string ColorName { get; set; }
    public int CostNum { get; set; }
    public int CostType { get; set; }
    static SkinData()
    {
        fileName = "Data/DLXml/SkinData";
    }
}
public class DLGlobalData : ConfigDataT<DLGlobalData>
{
    public static readonly string fileName;
    /// <summary>
    /// Private compile-time constant. The static constructor copies it into the public fileName, so
    /// outside code reaches the path only through fileName.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/DLXML/DLGlobalData";

    public int id { get; set; }
    public string type { get; set; }
    /// <summary>
    /// Kept as text next to a type string, so one table can hold settings of different kinds. Any
    /// numeric use of it needs parsing.
    /// </summary>
    public string value { get; set; }

    static DLGlobalData()
    {
        fileName = CONFIG_PATH;
    }
}
public class DLOnlineRewardsData : ConfigDataT<DLOnlineRewardsData>
{
    public static readonly string fileName;

    public int id { get; set; }
    public Dictionary<int, int> reward { get; set; }

    static DLOnlineRewardsData()
    {
        fileName = "Data/XML/DLXML/DLOnlineRewardsData";
    }
}
public class DLPassStar : ConfigDataT<DLPassStar>
{
    public static readonly string fileName;
    public int id { get; set; }
    public Dictionary<int, int> getItem { get; set; }

    static DLPassStar()
    {
        fileName = "Data/XML/DLXML/DLPassStar";
    }
}

public class DLRoleData : ConfigDataT<DLRoleData>
{
    public static readonly string fileName;
    public int id { get; set; }
    public int Lock { get; set; }
    public int CostType { get; set; }
    public int CostNum { get; set; }
    public string CostImg { get; set; }
    public int spill { get; set; }
    public int AD { get; set; }
    static DLRoleData()
    {
        // The folder is written Data/DLXML, which differs from both Data/XML/DLXML and Data/DLXml
        // used elsewhere in this file. The string is used exactly as written.
        fileName = "Data/DLXML/DLRoleData";
    }
}
public class DLShopData : ConfigDataT<DLShopData>
{
    public static readonly string fileName;
    public Dictionary<int, int> getItem { get; set; }
    public string name { get; set; }
    public string PropImg { get; set; }
    public string PropText { get; set; }
    public string CostImage { get; set; }
    public int costType { get; set; }
    public int costNum { get; set; }
    public int giftid { get; set; }

    static DLShopData()
    {
        // The only type in this file whose path points into the RCXML folder rather than a DL one.
        fileName = "Data/XML/RCXML/DLShopData";
    }
}
