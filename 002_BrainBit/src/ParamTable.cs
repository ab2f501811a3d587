using System.Collections.Generic;

/// <summary>
/// Named values handed to coroutines and timers (for example "SCENE_NAME" for a scene load).
/// </summary>
public class ParamTable
{
    private Dictionary<string, string> mStrings = new Dictionary<string, string>();

    public void AddString(string key, string value)
    {
        mStrings[key] = value;
    }

    public string GetString(string key)
    {
        return mStrings[key];
    }
}
