/*
 * Serializable effect record made of nested integer lists for area, block and true-area layouts
 * plus integer counts, timings and types. SceneResourceManager.PreLoadEffect walks the loaded map
 * of these records.
 */
using UIExtensions;
using UnityEngine;
using System;
using System.Collections.Generic;

using ConfigT;

[System.Serializable]
public partial class RCSLGEffectData
{
    public int AreaBuilding;
    public List<List<int>> AreaType;
    public List<List<int>> BlockArea;
    public int MaxCount;
    public List<int> layouttype;
    public int name;
    public int nextlayouttype;
    public string offsetinfo;
    public int pointcount;
    public int protime;
    public int specialneedarea;
    public int timelimited;
    public int triggerpros;
    public List<List<int>> trueArea;
    public int type;
    public int typecount;

}
