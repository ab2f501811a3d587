/*
 * Serializable level record holding a gold amount, a scene name and an integer start and end.
 */
using UIExtensions;
using UnityEngine;
using System;
using System.Collections.Generic;

using ConfigT;

[System.Serializable]
public partial class RCLevelData
{
    public int GoldNum;
    public string SceneName;
    public int monstarstart;
    public int monstarend;
}
