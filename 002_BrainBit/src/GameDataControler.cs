using System;
using System.Collections;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Reads the config tables for ConfigData. A table is the text asset Resources/&lt;fileName&gt;
/// (shipped as &lt;fileName&gt;.json): one JSON object keyed by row id, whose values hold the row's
/// properties by name, lists as JSON arrays and dictionaries as JSON objects, for example
/// {"1": {"name": "...", "Cost": ["20004:100"], "getItem": {"20004": 500}}}.
/// </summary>
public class GameDataControler : DataLoader
{
    private static object mLock = new object();
    private static GameDataControler mInstance = null;
    public static GameDataControler Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new GameDataControler();
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// Returns a new dictType (Dictionary&lt;int, valueType&gt;) with one valueType per row. A row's id
    /// property, where the type has one, is its key. A missing file gives an empty map.
    /// </summary>
    public object FormatData(string fileName, Type dictType, Type valueType)
    {
        IDictionary map = (IDictionary)Activator.CreateInstance(dictType);
        TextAsset asset = Resources.Load<TextAsset>(fileName);
        if (asset == null)
        {
            return map;
        }
        PropertyInfo idProperty = valueType.GetProperty("id");
        using (JsonDocument doc = JsonDocument.Parse(asset.text))
        {
            foreach (JsonProperty row in doc.RootElement.EnumerateObject())
            {
                int id = int.Parse(row.Name);
                object item = Activator.CreateInstance(valueType);
                if (idProperty != null)
                {
                    idProperty.SetValue(item, id);
                }
                foreach (JsonProperty cell in row.Value.EnumerateObject())
                {
                    PropertyInfo property = valueType.GetProperty(cell.Name);
                    property.SetValue(item, cell.Value.Deserialize(property.PropertyType));
                }
                map.Add(id, item);
            }
        }
        return map;
    }
}
