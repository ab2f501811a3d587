using LitJson;
using UnityEngine;

/// <summary>
/// A text table keyed by id, read from the Resources path given to InitData in the same form as
/// the config tables: {"id": {"column": value, ...}, ...}. Cells come back as text.
/// </summary>
public abstract class IData
{
    private JsonData mTable;

    protected void InitData(string resourcePath)
    {
        mTable = JsonMapper.ToObject(Resources.Load<TextAsset>(resourcePath).text);
    }

    protected string GetProperty(string column, int id)
    {
        return mTable[id.ToString()][column].ToString();
    }
}
