using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the public fields of T as one JSON file, &lt;persistentDataPath&gt;/&lt;T's name&gt;.json.
/// Values are written culture-free and strings exactly as held, so a date string written in one
/// culture comes back unchanged in any other.
/// </summary>
public class LocalDataBase<T>
{
    private static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
    }

    public virtual void Save()
    {
        File.WriteAllText(FilePath, JsonSerializer.Serialize(this, typeof(T), mOptions));
    }

    /// <summary>
    /// Fills this object in place with the saved fields; without a save it keeps every value.
    /// </summary>
    public virtual void Load()
    {
        if (!File.Exists(FilePath))
        {
            return;
        }
        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
        {
            foreach (JsonProperty saved in doc.RootElement.EnumerateObject())
            {
                FieldInfo field = typeof(T).GetField(saved.Name);
                field.SetValue(this, saved.Value.Deserialize(field.FieldType, mOptions));
            }
        }
    }
}
