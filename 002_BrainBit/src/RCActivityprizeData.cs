/*
 * Holds two activity tables of the same shape, each row giving a reward map, a tip, a time value
 * and an activity time id. The two classes differ only in name and in the resource path each
 * static constructor sets.
 */
using System.Collections.Generic;

public class FifthActivityData : ConfigDataT<FifthActivityData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/FifthActivityData";
    static FifthActivityData()
    {
        fileName = CONFIG_PATH;
    }
    public FifthActivityData()
	{
	}

    public int id { get; set; }
    public Dictionary<int, int> Reward { get; set; }
    public string Tip { get; set; }
    public int Time { get; set; }
    public int ActivityTimeID
    {
        get;
        set;
    }

}

/// <summary>
/// Same members as FifthActivityData, with its own path.
/// </summary>
public class FirstActivityData : ConfigDataT<FirstActivityData>
{
    public static readonly string fileName;
    const string CONFIG_PATH = "Data/XML/FirstActivityData";
    static FirstActivityData()
    {
        fileName = CONFIG_PATH;
    }

    public int id { get; set; }
    public Dictionary<int, int> Reward { get; set; }
    public string Tip { get; set; }
    public int Time { get; set; }
    public int ActivityTimeID
    {
        get;
        set;
    }

}
