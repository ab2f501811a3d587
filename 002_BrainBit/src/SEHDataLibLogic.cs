/*
 * Holds the numbers the player's role, its ride and monsters use in play, read from ConfigDataT
 * tables. NotifyInitDataLib must run first. It copies the player's level and looks up the role row
 * by player name and the ride row by the ride name parsed as an int. It then checks each of seven
 * skill levels against the keys of one table. The getters index those rows by the character level
 * or a skill level and return 0 while a row is missing. Monster getters look up their row by id on
 * each call and read it at mMonsterLvl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SEHDataLibLogic : SingletonNoMono<SEHDataLibLogic> {

    /// <summary>
    /// Reassigned at the start of both Notify methods, so player data comes from the current
    /// RCPlayerData.Instance.
    /// </summary>
    private RCPlayerData pd = RCPlayerData.Instance;

    /// <summary>
    /// Index into the per-level role and ride tables such as pHpLvl and pBaseHitLvl.
    /// </summary>
    private int mCharacterLvl;

    private SEHDragonRoleData mRoleData;

    private SEHDragonRideData mRideData;

    /// <summary>
    /// Set only by NotifyInitDataLib, to the character level at that moment. It indexes the monster
    /// hp, exp, atk and coin tables.
    /// </summary>
    private int mMonsterLvl;
    public int pMonsterLvl {
        get{
            return mMonsterLvl;
        }
    }

    private SkillLvl mSkillLvl = new SkillLvl();

    /// <summary>
    /// Skill levels used as table keys. Each starts at 1 and keeps its last value if
    /// NotifyInitDataLib returns early.
    /// </summary>
    private class SkillLvl {
        public int pRideAtkLvl = 1;

        public int pRideRunLvl = 1;
    
        public int pRideRoarLvl = 1;
    
        public int pRideTailLvl = 1;
    
        public int pRideViolentLvl = 1;
    
        public int pRoleArrowLvl = 1;
    
        public int pRoleAtkLvl = 1;    
    }


    public void NotifyInitDataLib() {
        pd = RCPlayerData.Instance;

        mCharacterLvl = pd.pDLLevel;

        // Monsters scale with the player: at level 7 every per-level monster getter reads entry 7.
        mMonsterLvl = mCharacterLvl;
        // An unknown player name or a ride name that int.Parse rejects throws here. Both rows then
        // become null, and the skill levels keep their earlier values.
        try {
        
            mRoleData = ConfigDataT<SEHDragonRoleData>.dataMap[SEHCharacterManager.Instance.pPlayerName];
            
            mRideData = ConfigDataT<SEHDragonRideData>.dataMap[int.Parse(SEHCharacterManager.Instance.pRidePetName)];

        } catch (Exception e) {
            mRoleData = null;
            mRideData = null;
            Debug.LogError("数据表不存在");
            return;
        }

        // One key list is cleared and refilled for each skill. The DLSkillLevel index picks the
        // slot: 0 to 4 are ride attack, run, roar, tail and violent, 5 is role arrow and 6 is role
        // attack.
        List<int> keys = new List<int>(mRideData.pAtkHitLvl.Keys);
       

        // The level is checked only against pAtkHitLvl keys, but GetRideAtkCostEnergy also uses it
        // in pAtkCostEnergyLvl. So the tables of one skill must share keys.
        mSkillLvl.pRideAtkLvl = CheckNumStandard(pd.DLSkillLevel(0), keys);
        
        keys.Clear();
        keys.AddRange(mRideData.pRunEftTotalLvl.Keys);
        mSkillLvl.pRideRunLvl = CheckNumStandard(pd.DLSkillLevel(1), keys);

        keys.Clear();
        keys.AddRange(mRideData.pRoraEftTotalLvl.Keys);
        mSkillLvl.pRideRoarLvl = CheckNumStandard(pd.DLSkillLevel(2), keys);

        keys.Clear();
        keys.AddRange(mRideData.pTailHitLvl.Keys);
        mSkillLvl.pRideTailLvl = CheckNumStandard(pd.DLSkillLevel(3), keys);
        
        keys.Clear();
        keys.AddRange(mRideData.pViolentHitVal.Keys);
        mSkillLvl.pRideViolentLvl = CheckNumStandard(pd.DLSkillLevel(4), keys);
        
        keys.Clear();
        keys.AddRange(mRoleData.pArrowHitLvl.Keys);
        mSkillLvl.pRoleArrowLvl = CheckNumStandard(pd.DLSkillLevel(5), keys);
        
        keys.Clear();
        keys.AddRange(mRoleData.pAtkHitLvl.Keys);
        mSkillLvl.pRoleAtkLvl = CheckNumStandard(pd.DLSkillLevel(6), keys);
        
    }


    /// <summary>
    /// Only the character level changes here; monster and skill levels keep their NotifyInitDataLib
    /// values. The UpLvl role event is sent after the level is stored, so listeners read the new
    /// value.
    /// </summary>
    public void NotifyRefreshRoleLvl () {
        pd = RCPlayerData.Instance;
        mCharacterLvl = pd.pDLLevel;
        SingletonNoMono<SEHComponent>.Instance.NotifyRoleEvent(SEHComponent.ERoleEvent.UpLvl);

    }

    /// <summary>
    /// Returns level when it is a configured level, otherwise the first key in the list. For
    /// example, keys {1,2,3} with level 7 gives 1. An empty list throws.
    /// </summary>
    private int CheckNumStandard (int level , List<int> targetList) {
        if (targetList.Contains(level)) {
            return level;
        }       
        return targetList[0];
    }


    /// <summary>
    /// mCharacterLvl must be an entry of pHpLvl, because the character level, unlike skill levels,
    /// is not matched against table keys.
    /// </summary>
    public int GetRoleHpTotal () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHpLvl[mCharacterLvl];
    }

    public int GetRoleHpRes () {
        if (mRoleData == null) {
            return 0;
        }
        // Regeneration is a share of the maximum: pHpResVal 0.05 with 190 max gives 9.5, and the
        // int cast truncates it to 9.
        return (int)(mRoleData.pHpResVal * GetRoleHpTotal());
    }

    public float GetRoleHpResTime () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHpResTime;
    }


    public float GetRoleHpCost () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHpCostVal;
    }

    public float GetRoleHpCostTime () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHpCostTime;
    }


    public int GetRideHpTotal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHpLvl[mCharacterLvl];
    }

    public int GetRideHpRes () {
        if (mRideData == null) {
            return 0;
        }
        return (int)(mRideData.pHpResVal * GetRideHpTotal());
    }

    public float GetRideHpResTime () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHpResTime;
    }


    public float GetRideHpCost () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHpCostVal;
    }

    public float GetRideHpCostTime () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHpCostTime;
    }


    /// <summary>
    /// Base attack follows the character level, while the skill getters further down use the level
    /// chosen for their skill.
    /// </summary>
    public int GetRoleBaseAtkVal () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pBaseHitLvl[mCharacterLvl];
    }

    public int GetRideBaseAtkVal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pBaseHitLvl[mCharacterLvl];
    }


    /// <summary>
    /// Hunger and energy totals are single values per row, so they don't change with mCharacterLvl.
    /// </summary>
    public int GetRoleHungerTotal () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHungerTotal;
    }

    public float GetRoleHungerCost () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHungerCostVal;
    }

    public float GetRoleHungerTime () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pHungerTime;
    }



    public int GetRideHungerTotal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHungerTotal;
    }

    public float GetRideHungerCost () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHungerCostVal;
    }

    public float GetRideHungerTime () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pHungerTime;
    }

    public int GetRoleEnergyTotal () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pEnergyTotal;
    }

    public float GetRoleEnergyRes () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pEnergyResVal;
    }

    public float GetRoleEnergyTime () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pEnergyTime;
    }

    public int GetRideEnergyTotal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pEnergyTotal;
    }

    public float GetRideEnergyRes () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pEnergyResVal;
    }

    public float GetRideEnergyTime () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pEnergyTime;
    }

    /// <summary>
    /// Reads at pRoleAtkLvl. If pAtkHitLvl has keys {1,2} and the saved level is 4, entry 1 is
    /// read.
    /// </summary>
    public int GetRoleAtkHitVal () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pAtkHitLvl[mSkillLvl.pRoleAtkLvl];
    }

    public int GetRoleAtkCostEnergy () {
        if (mRoleData == null) {
            return 0;
        }
        // Shares the role attack level, so pAtkCostEnergyLvl needs every key that pAtkHitLvl has.
        return mRoleData.pAtkCostEnergyLvl[mSkillLvl.pRoleAtkLvl];
    }

    public int GetArrowHit () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pArrowHitLvl[mSkillLvl.pRoleArrowLvl];
    }

    public int GetArrowCostEnergy () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pArrowCostEnergyLvl[mSkillLvl.pRoleArrowLvl];
    }

    /// <summary>
    /// Arrow hit, cost and cold all read at pRoleArrowLvl, which was checked against pArrowHitLvl.
    /// </summary>
    public int GetArrowColdLvl () {
        if (mRoleData == null) {
            return 0;
        }
        return mRoleData.pArrowColdLvl[mSkillLvl.pRoleArrowLvl];
    }


    public int GetRideAtkHitVal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pAtkHitLvl[mSkillLvl.pRideAtkLvl];
    }

    public int GetRideAtkCostEnergy () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pAtkCostEnergyLvl[mSkillLvl.pRideAtkLvl];
    }


    public float GetRideRunEftTime () {
        if (mRideData == null) {
            return 0;
        }
        // The run level was checked against pRunEftTotalLvl; the run cost and cold tables are read
        // with the same key.
        return mRideData.pRunEftTotalLvl[mSkillLvl.pRideRunLvl];
    }

    public int GetRideRunCostEnergy () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pRunCostEnergyLvl[mSkillLvl.pRideRunLvl];
    }

    public float GetRideRunCold () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pRunColdTotalLvl[mSkillLvl.pRideRunLvl];
    }


    public float GetRideRoarEft () {
        if (mRideData == null) {
            return 0;
        }
        // The roar level was checked against pRoraEftTotalLvl; cost and cold reuse it.
        return mRideData.pRoraEftTotalLvl[mSkillLvl.pRideRoarLvl];
    }

    public int GetRideRoarCostEnergy () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pRoraCostEnergyLvl[mSkillLvl.pRideRoarLvl];
    }

    public float GetRideRoarCold () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pRoraColdTotalLvl[mSkillLvl.pRideRoarLvl];
    }


    public int GetTailHitVal () {
        if (mRideData == null) {
            return 0;
        }
        // The tail level was checked against pTailHitLvl; cost and cold reuse it.
        return mRideData.pTailHitLvl[mSkillLvl.pRideTailLvl];
    }

    public int GetTailCostEnergy () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pTailCostEnergyLvl[mSkillLvl.pRideTailLvl];
    }

    public float GetTailCold () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pTailColdTotalLvl[mSkillLvl.pRideTailLvl];
    }


    public int GetViolentHitVal () {
        if (mRideData == null) {
            return 0;
        }
        // The violent level was checked against pViolentHitVal; the other violent tables reuse it.
        return mRideData.pViolentHitVal[mSkillLvl.pRideViolentLvl];
    }

    public float GetViolentEftTotal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pViolentEftTotalLvl[mSkillLvl.pRideViolentLvl];
    }

    public int GetViolentCostEnergy () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pViolentCostEnergyLvl[mSkillLvl.pRideViolentLvl];
    }

    public float GetViolentColdTotal () {
        if (mRideData == null) {
            return 0;
        }
        return mRideData.pViolentColdTotalLvl[mSkillLvl.pRideViolentLvl];
    }



    public string GetMonName (int monId) {
        SEHDragonMonData data;
        // Both an unknown id and an exception while reading the name give "UnDefine".
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                return data.pName;
            } catch (Exception e) {
                return "UnDefine";
            }
        }
        return "UnDefine";
    }

    public int GetMonTotalHp(int monId) {
        SEHDragonMonData data;
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                // An exception while reading the entry at mMonsterLvl, such as a missing level,
                // returns 0, the same as an unknown id.
                return data.pHp[mMonsterLvl];
            } catch (Exception e) {
                return 0;
            }
        }
        return 0;
    }
    
    
    public int GetMonExp(int monId) {
        SEHDragonMonData data;
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                return data.pExp[mMonsterLvl];
            } catch (Exception e) {
                return 0;
            }
        }
        return 0;
    }
    
    public int GetMonAtk(int monId) {
        SEHDragonMonData data;
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                return data.pAtk[mMonsterLvl];
            } catch (Exception e) {
                return 0;
            }
        }
        return 0;
    }


    public int GetMonCoin (int monId) {
        SEHDragonMonData data;
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                return data.pCoin[mMonsterLvl];
            } catch (Exception e) {
                return 0;
            }
        }
        return 0;
    }


    /// <summary>
    /// Danger is one value per monster and does not depend on mMonsterLvl.
    /// </summary>
    public int GetMonDangerTagVal (int monId) {
        SEHDragonMonData data;
        if (ConfigDataT<SEHDragonMonData>.dataMap.TryGetValue(monId , out data) ) {
            try {           
                return data.pDanger;
            } catch (Exception e) {
                return 0;
            }
        }
        return 0;
    }



    /// <summary>
    /// Spawns a pooled ValueRoot that shows value at target plus offset. ValueRoot despawns itself
    /// when its tween finishes.
    /// </summary>
    public void NotifyHitValue (Transform target ,Vector3 offset, int value) {
        Transform trans = GameSpawnManager.Instance.SpawnProp("ValueRoot", "Prefabs/Mon/ValueRoot", 1);
        ValueRoot vlInstance = trans.GetComponent<ValueRoot>();
        if (vlInstance != null) {
            vlInstance.InitTarget(target , offset ,value);
        }
    }
}
