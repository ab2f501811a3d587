/*
 * Diamond award configuration rows using the same CONFIG_PATH-to-fileName static setup as the
 * other config types. The explicit public constructor is empty, so new instances start with every
 * property at zero.
 */
using UnityEngine;

public class DiamondAwardData : ConfigDataT<DiamondAwardData>
{
    public static readonly string fileName;
    private const string CONFIG_PATH = "Data/XML/DiamondAwardData";

    public int id { get; set; }//ID
    public int gapTime { get; set; }//gapTime
    public int gainType { get; set; }//gainType
    public int gainValue { get; set; }//gainValue
    public int unlockLevel { get; set; }//unlockLevel

    public  DiamondAwardData()
    {
    }

    static DiamondAwardData()
    {
        fileName = CONFIG_PATH;
    }

}
