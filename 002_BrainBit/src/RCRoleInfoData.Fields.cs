/*
 * Serializable per-role configuration record: costs, unlock conditions, video and sprite names,
 * and several list-valued stats. The lists, such as speeds, stay times and prices, hold one value
 * per entry. dynamicFixFloat, initLevel and maxLevel start at 1, 1 and 4 when the object is
 * constructed, and keep those values unless the loader assigns them.
 */
using UIExtensions;
using UnityEngine;
using System;
using System.Collections.Generic;

using ConfigT;

[System.Serializable]
public partial class RCRoleInfoData
{
    public List<float> attackSpeed;
    public List<float> blinkCD;
    public List<int> buyDiamond;
    public List<int> buyGold;
    public int bulletCommonCost;
    public int bulletSpecialCost;
    public int canUnlock;
    public string durableName;
    public int dynamicFixFloat = 1;
    public string frontVideo;
    public int horizontalRuning;
    public int inTest;
    public string inTestVideo;
    public int inUseUnmber;
    public int initLevel = 1;
    public int maxLevel = 4;
    public int maxTrialTimes;
    public int moneyRatio;
    public List<float> moveSpeed;
    public int normalJump;
    public string playSkip;
    public List<int> price;
    public string promptPlay;
    public string referRole;
    public int referRoleUnlock;
    public string skillExplain;
    public string spriteholderSelect;
    public string spriteholderUnlock;
    public List<float> stayTime;
    public List<int> unlockNeedDistance;
    public int unlockNeedStar;
    public string videoControlType;
    public string videoName;
    public List<float> volume;

}
