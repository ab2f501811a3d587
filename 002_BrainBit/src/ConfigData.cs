/*
 * Loads and caches integer-keyed configuration tables, one cache per subclass type. ConfigDataT<T>
 * fills its static Dictionary<int, T> on first read through GetDataMap. GetDataMap reads T's
 * public fileName field by reflection and hands it to GameDataControler for parsing. LoadConfig
 * empties the old map and loads it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System.Diagnostics;
using JsonFx.Json;

public abstract class ConfigData
{
    protected static Dictionary<int, T> GetDataMap<T>()
    {
        Dictionary<int, T> dataMap = null;
        Stopwatch sw = new Stopwatch();
        sw.Start();
        Type type = typeof(T);
        FieldInfo fileNameFieldInfo = type.GetField("fileName");
        if (fileNameFieldInfo == null)
        {
            dataMap = new Dictionary<int, T>();
        }
        else
        {
            // GetValue(null) reads fileName as a static field. The as-cast below gives null if
            // FormatData returns anything other than a Dictionary<int, T>.
            string fileName = fileNameFieldInfo.GetValue(null) as string;
            object dataObj = GameDataControler.Instance.FormatData(fileName, typeof(Dictionary<int, T>), type);
            dataMap = dataObj as Dictionary<int, T>;
        }
        //process time
        sw.Stop();
        return dataMap;
    }
}

public abstract class ConfigDataT<T> : ConfigData where T : ConfigDataT<T>
{
    private static Dictionary<int, T> m_dataMap = null;
    public static Dictionary<int, T> dataMap
    {
        get
        {
            // A null load result is not cached, so the next read tries loading again.
            if (ConfigDataT<T>.m_dataMap == null)
            {
                ConfigDataT<T>.m_dataMap = ConfigData.GetDataMap<T>();
            }
            return ConfigDataT<T>.m_dataMap;
        }
        set
        {
            ConfigDataT<T>.m_dataMap = value;
        }
    }
    public static void LoadConfig()
    {
        if (ConfigDataT<T>.m_dataMap != null)
        {
            ConfigDataT<T>.m_dataMap.Clear();
        }
        ConfigDataT<T>.m_dataMap = ConfigData.GetDataMap<T>();
    }
}
