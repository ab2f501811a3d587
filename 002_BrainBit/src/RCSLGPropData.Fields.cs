/*
 * Serializable prop layout record: prefab, model, shadow and effect names with integer offsets,
 * widths and growers, and float anchor offsets. SceneResourceManager.PreLoadObj reads these
 * records by reflection to warm its pool.
 */
using UIExtensions;
using UnityEngine;
using System;

using ConfigT;

[System.Serializable]
public partial class RCSLGPropData
{
    public float anchoffsetx;
    public float anchoffsety;
    public int collidefp;
    public int dyntype;
    public string effect;
    public int heightoffset;
    public int leftgrower;
    public string model;
    public string prefab;
    public string prefab2;
    public int pwidth;
    public int rightgrower;
    public int rootoffsetx;
    public int rootoffsety;
    public string shadow;
    public int shadowoffsetx;
    public int shadowoffsety;
    public int shadowwidth;
    public int widthoffset;

}
