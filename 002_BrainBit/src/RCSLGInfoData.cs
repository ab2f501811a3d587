/// <summary>
/// Row naming one character and giving a chat line for each of five moods, from happy to bored.
/// </summary>
public class RCSLGInfoData : ConfigDataT<RCSLGInfoData>
{
    public static readonly string fileName;
    static RCSLGInfoData() { fileName = "Data/XML/RCXML/RCSLGInfoData"; }

    #region 属性
    //ID
    public int id { get; set; }
    //名称
    public string name { get; set; }

    public string happyContent { get; set; } //开心时聊天内容
    public string normalContent { get; set; } //普通时聊天内容
    public string dirtyContent { get; set; } //脏时聊天内容
    public string hungryContent { get; set; } //饥饿时聊天内容
    public string boredContent { get; set; } //时间到了聊天内容

    #endregion
}
