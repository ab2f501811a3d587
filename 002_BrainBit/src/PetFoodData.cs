/// <summary>
/// Configuration row for a pet food item, giving the experience it adds, the number needed per
/// grade, and the id and amount of the item it costs.
/// </summary>
public class PetFoodData : ConfigDataT<PetFoodData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/PetFoodData";
    static PetFoodData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string name { get; set; } //名字
    public string tips { get; set; } //提示
    public int upOneGrade { get; set; } //升一级需要魔法个数
    public int expAdd { get; set; } //增加经验
    public int costID { get; set; } //待消耗物品ID
    public int costValue { get; set; } //待消耗物品数量
    #endregion
}
