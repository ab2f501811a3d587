using UIExtensions;
using UnityEngine;
using System;
using System.Collections.Generic;

using ConfigT;

[System.Serializable]
public class RCLevelData : ConfigMap
{
    public int GoldNum;
    public string SceneName;
    /// <summary>
    /// Star count mapped to the minimum score for it; CulculateStar walks the pairs in stored
    /// order.
    /// </summary>
    public Dictionary<int, int> pScore;
    public int PassstarNum;
    public int monstarstart;
    public int monstarend;
}
