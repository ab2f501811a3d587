/*
 * Keeps the player's progress and settings in one lazily created singleton. Most collections are
 * lists of delimited strings such as "id|flag" or "id:count", which each accessor splits and
 * parses on every call. The Instance getter builds the object once: Init sets the scalar defaults,
 * then InitList fills the lists, and some list builders read pListRole so their order matters.
 * Item and currency changes go through AddAll, ReductAll and IsPropEnough, which send an id either
 * to the prop list or to role unlocking. Load runs the base load, resets per-session flags, then
 * Version walks pCurVersion through a chain of upgrade blocks that rebuild lists and may save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using UnityEngine;

public class RCPlayerData : LocalDataBase<RCPlayerData>
{
    /// <summary>
    /// Stays null until the first read of Instance, which is the only place it is created.
    /// </summary>
    private static RCPlayerData mInstance = null;
    /// <summary>
    /// Guards the lazy creation so that two threads reading Instance at the same moment cannot each
    /// build an object.
    /// </summary>
    private static object mLock = new object();

    public static RCPlayerData Instance
    {
        get
        {
            lock (mLock)
            {
                // The null test sits inside the lock, so only one caller builds and initialises
                // the object; every later read still takes the lock.
                if (mInstance == null)
                {
                    mInstance = new RCPlayerData();
                    // Defaults are fully in place before the instance is returned, so callers
                    // never see null lists; saved data comes only from a separate Load call.
                    mInstance.InitPlayerData();
                }
                return mInstance;
            }
        }
    }

    private void InitPlayerData()
    {
        // Init must run before InitList because the list builders read no scalars but Version
        // later calls both in this same order.
        Init();
        InitList();
    }

    private void Init()
    {
        // Both mNewVersion and pCurVersion (set below) start at 200, which is above every value
        // Version tests (100 to 118), so a fresh object passes through Version unchanged unless
        // loading replaces pCurVersion.
        mNewVersion = 200;

        pInGameModelName = 1101;
        pCurSelectLevel = 1;//默认创建角色是第一关
        pFinishGuideStep = 1;
        pIsFinishGuide = false;
        pIsFinishTaskGuide = true;
        pSignCount = 0;
        pPreSignDate = "2/23/2016 7:59:57 PM";
        pLoginDate = "2/23/2016 7:59:57 PM";
        pIsFirstGame = true;
        pIsFirstEnter = true;

        pSection = 0;
        pSpaceSection = 0;
        pWaterSection = 0;
        pSubwaySection = 0;
        pRoadStyle = 0;

        pCurVersion = mNewVersion;
        pGameCount = 1;
        pBestDistance = 0;
        pIsMusic = true;
        pIsSound = true;
        pIsGetFreeGift = false;

        pIsSLGTeach = false;
        pIsFirstGuideGift = false;
        pRandomPropGroup1 = 0;
        WeChatGift = 0;
        OfficialPanelOut = 0;
        pLevelAward = 0;
        pIsOpenEndless = 0;
        pIsEndlessTip = false;
        pLastGameModelName = 0;
        pBestScore = 0;
        pLevelStars = 0;
        pStrNewLevelStars = string.Empty;
        pBufferScore = 1;
        pIsFirstUpRoleGift = false;
        Robot_HitMeArse = false;

        // The free reborn count starts from the shared GlobalInitValue setting, not a literal.
        pFreeRebornCount = GlobalInitValue.pReborn;
        pIsFinishBossGuide = true;
        pIsFinishHitGuide = true;
        pIsFinishHomeGuide = true;
        CurDLid = 3101;//默认龙id
        DLid = 3;
        GameStar = false;
        HPUseNum = 0;
        EatNum = 0;
        CurSkillid = 1;
        pDLLevel = 1;
        DLExperience = 0;

        DLNum = 20;
        Num = 0;
    }

    private void InitList()
    {
        // InitListRole must run before InitRoleSLGList and InitUpgradeRoleList, since both iterate
        // pListRole; InitShopPropList builds only when its list is still null.
        LockDL();
        InitListRole();
        InitShopPropList();
        InitHadPorpList();
        InitRoleSLGList();
        InitLevelList();
        InitUpgradeRoleList();
        InitLevelBoxList();
        InitStar();
        initSkillNum();
        initRoleToolid();
        DLSkillLevel();
    }

    #region 龙 DL

    private void DLSkillLevel()
    {
        // Adds one entry per DLSkillData config key, each starting at level 1; DLSkillLevel(int)
        // reads this list by position, not by config key.
        pDLSkillLevel = new List<int>();
        for (int i = 0; i < ConfigDataT<DLSkillData>.dataMap.Keys.Count; i++)
        {
            pDLSkillLevel.Add(1);
        }
    }

    private void AddLevel(int experienceNum)
    {
        // Raises the level at most once per call, and only when the total experience strictly
        // exceeds the threshold at index pDLLevel in table entry 1 and the level is below 20.
        if (experienceNum > ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[pDLLevel] && pDLLevel < 20)
        {
            pDLLevel++;
            // If the current game state yields no tip page, the level still rises and the reward
            // below is still granted.
            DLUpgradeTipPanel pageUI = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLUpgradeTipPanel>(null,null);
            if (pageUI != null)
            {
                pageUI.Show();
                pageUI.RefreshUI();
            }
            // The Cost entry for the new level is read as "id:num" and granted through AddAll, so
            // it may add a prop or unlock a role; for example, an entry "5:30" gives AddAll(5,
            // 30).
            AddAll(int.Parse(ConfigDataT<DinosaurExperienceData>.dataMap[1].Cost[pDLLevel].Split(':')[0]), int.Parse(ConfigDataT<DinosaurExperienceData>.dataMap[1].Cost[pDLLevel].Split(':')[1]));
            SingletonNoMono<SEHDataLibLogic>.Instance.NotifyRefreshRoleLvl();
            SEHAudioManager.Instance.PlayAudio("pet_up");
        }
    }

    public void UpGradeDLLevel(int experienceNum)
    {
        SEHDragonRoleData DLdata = ConfigDataT<SEHDragonRoleData>.dataMap[SEHCharacterManager.Instance.pPlayerName];
        // Experience is a running total compared against the threshold at index pDLLevel. Example:
        // at level 2 with 40 experience and a threshold of 50, a gain of 15 gives 55, and AddLevel
        // moves to level 3. Only one level is gained per call, even if the gain passes several
        // thresholds.
        if (pDLLevel < 20)
        {
            DLExperience += experienceNum;
            if (DLExperience >= ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[pDLLevel])
            {
                AddLevel(DLExperience);
            }

            // Restarting the tweener from its beginning replays the "+N" floating text even if it
            // was already shown.
            DLMainPanel DLpageUI = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>(null, null);
            if (DLpageUI != null)
            {
                DLpageUI.RefreshExperience();
                DLpageUI.GetExperience.Show();
                DLpageUI.GetExperience.SetText("经验+  " + experienceNum.ToString());
                DLpageUI.GetExperience.GetComponent<UGUI.UITweenerBase>().ResetToBeginning();
                DLpageUI.GetExperience.GetComponent<UGUI.UITweenerBase>().enabled = true;
                DLpageUI.IsUpgrade = true;
            }
        }
        // Runs at any level: once the total reaches the table value at index 19, it is held there,
        // so DLExperience never exceeds that entry.
        if (DLExperience >= ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[19])
        {
            Debug.Log("经验到2000:" + ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[19]);
            DLExperience = ConfigDataT<DinosaurExperienceData>.dataMap[1].ExperienceNum[19];
        }
    }

    public int DLSkillLevel(int skillid)
    {
        // The argument is a list position; a value outside 0 to Count-1 throws
        // ArgumentOutOfRangeException.
        return pDLSkillLevel[skillid];
    }

    private void LockDL()
    {
        pDLList = new List<int>();
        // Reads DLRoleData keys 1 to Count in order, so list position i-1 holds the Lock value of
        // key i; the keys must run contiguously from 1 or the lookup throws.
        for (int i = 1; i <= ConfigDataT<DLRoleData>.dataMap.Count; i++)
        {
            pDLList.Add(ConfigDataT<DLRoleData>.dataMap[i].Lock);
        }
    }

    public void SetUnLockDL(int DLid)
    {
        // The index comes from the id: (3101 - 101) / 1000 = 3, so an id of the form N101 maps to
        // position N.
        pDLList[(DLid - 101) / 1000] = 0;
        // The newly unlocked dragon becomes the current mount only when the player is riding at
        // that moment.
        if(SEHCharacterManager.Instance.pPlayer.IsRidingStatue()){
            CurDLid = DLid;//解锁自动给当前骑乘坐骑
        }
    }

    #endregion 龙 DL

    private void InitStar()
    {
        LevelStar = new List<int>();
        // Builds 21 entries (i from 0 to 20), read from RCLevelData keys 1 to 21.
        for (int i = 0; i <= 20; i++) //初始化赛车飞机的星星
        {
            LevelStar.Add(ConfigDataT<RCLevelData>.dataMap[i + 1].CurLevel);
        }
    }

    private void initSkillNum()
    {
        pSkillNum = new List<float>();
        for (int i = 1; i <= 5; i++)//初始化技能释放次数
        {
            // Builds five entries from the RCSLGPropData keys 1000*i+101, which are 1101, 2101,
            // 3101, 4101 and 5101.
            pSkillNum.Add(ConfigDataT<RCSLGPropData>.dataMap[1000 * i + 101].Num);
        }
    }

    private void initRoleToolid()
    {
        pListRoleToolid = new List<int>();
        for (int i = 1; i <= 5; i++)
        {
            // Positions 0 to 4 start holding 1 to 5, one per role.
            pListRoleToolid.Add(i);
        }
    }

    public int CheckRoleToolid(int Roleid)
    {
        // Maps the role ids 1101 to 5101 onto positions 0 to 4; any other id returns 0, which is
        // not among the starting values.
        if (Roleid == 1101)
        {
            return pListRoleToolid[0];
        }
        else if (Roleid == 2101)
        {
            return pListRoleToolid[1];
        }
        else if (Roleid == 3101)
        {
            return pListRoleToolid[2];
        }
        else if (Roleid == 4101)
        {
            return pListRoleToolid[3];
        }
        else if (Roleid == 5101)
        {
            return pListRoleToolid[4];
        }
        return 0;
    }

    public void ChangeRoleToolid(int roleid, int Toolid)
    {
        // Unknown role ids fall through every branch and are ignored without any log.
        if (roleid == 1101)
        {
            pListRoleToolid[0] = Toolid;
        }
        else if (roleid == 2101)
        {
            pListRoleToolid[1] = Toolid;
        }
        else if (roleid == 3101)
        {
            pListRoleToolid[2] = Toolid;
        }
        else if (roleid == 4101)
        {
            pListRoleToolid[3] = Toolid;
        }
        else if (roleid == 5101)
        {
            pListRoleToolid[4] = Toolid;
        }
    }

    private void InitListRole()
    {
        pListRole = new List<string>();
        for (int i = 1; i <= 5; i++)
        {
            // Builds the role id as text, so i = 3 gives "3101"; each entry is "roleId|flag".
            string name = i + "101";
            string info = string.Empty;
            // Only the first role starts unlocked, unless BTOffice returns 1, which unlocks all
            // five; rebuilding this list discards earlier unlock flags.
            if (i == 1 || SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1)
            {
                info = name + "|" + 1;
            }
            else
            {
                info = name + "|" + 0;
            }
            pListRole.Add(info);
        }
    }

    private void InitShopPropList()
    {
        // Because it builds only when the list is null, a re-run from InitList or Version keeps
        // the existing entries and appends no new config keys.
        if (pListShopProp == null)
        {
            pListShopProp = new List<string>();
            List<int> tempList = new List<int>();
            tempList.AddRange(ConfigDataT<RCShopData>.dataMap.Keys);
            for (int i = 0, max = tempList.Count; i < max; i++)
            {
                pListShopProp.Add(tempList[i] + "|" + 0);
            }
        }
    }

    private void InitHadPorpList()
    {
        pListHadProp = new List<string>();
        // Adds one "id:count" entry per EGlobalPropID value, in enum order, using the enum's
        // integer value as the id.
        foreach (EGlobalPropID temp in Enum.GetValues(typeof(EGlobalPropID)))
        {
            string info = string.Empty;
            // When BTOffice returns 1, Coin and Diamond both start at pBTMoney and skip the normal
            // starting amounts.
            if (SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1)
            {
                if (temp == EGlobalPropID.Coin || temp == EGlobalPropID.Diamond)
                {
                    info = (int)temp + ":" + GlobalInitValue.pBTMoney;
                    pListHadProp.Add(info);
                    continue;
                }
            }
            if (temp == EGlobalPropID.Coin)
            {
                info = (int)temp + ":" + GlobalInitValue.pCoin;
            }
            else if (temp == EGlobalPropID.Diamond)
            {
                info = (int)temp + ":" + GlobalInitValue.pDian;
            }
            else
            {
                info = (int)temp + ":" + 0;
            }
            pListHadProp.Add(info);
        }
    }

    public void InitRoleSLGList()
    {
        SLGBase temp = new SLGBase(0, ESLGMood.Normal, 0);
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < pListRole.Count; i++)
        {
            // Reuses one SLGBase per role, changing only pRoleName before its properties are read.
            temp.pRoleName = int.Parse(pListRole[i].Split('|')[0]);
            System.Reflection.PropertyInfo[] dArray = temp.GetType().GetProperties();
            // The builder is cleared for each role; the property values are joined with "|", and
            // the last one gets no trailing separator.
            builder.Remove(0, builder.Length);
            for (int j = 0; j < dArray.Length; j++)
            {
                if (j != dArray.Length - 1)
                {
                    builder.Append(dArray[j].GetValue(temp, null) + "|");
                }
                else
                {
                    builder.Append(dArray[j].GetValue(temp, null).ToString());
                }
            }
        }
    }

    private void InitLevelList()
    {
        pListLevel = new List<string>();
        int starLeven = 1;
        int max = 30;
        // Builds levels 1 to 30 as "level|unlocked|rank|hasTrialRole", for example "1|1|0|0" for
        // the first level and "2|0|0|0" for the next; rebuilding wipes any rank and unlock
        // progress.
        for (int i = starLeven; i <= max; i++)
        {
            string info = string.Empty;
            int AddCoin = 0;

            // Every level starts unlocked when BTOffice returns 1.
            if (i == starLeven || SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1)
            {
                info = i + "|" + 1 + "|" + 0 + "|" + 0;
            }
            else
            {
                info = i + "|" + 0 + "|" + 0 + "|" + 0;
            }
            pListLevel.Add(info);
        }
    }

    private void InitUpgradeRoleList()
    {
        pListUpgradeRole = new List<string>();
        // Builds one "roleId|level" entry per pListRole entry, so InitListRole must have run
        // first.
        for (int i = 0, max = pListRole.Count; i < max; i++)
        {
            string info = string.Empty;
            if (SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1)
            {
                int id = int.Parse(pListRole[i].Split('|')[0]);
                // With BTOffice returning 1, roles start at their configured roleMaxLevel;
                // otherwise they start at level 1.
                info = id + "|" + ConfigDataT<RCRoleInfoData>.dataMap[id].roleMaxLevel;
            }
            else
            {
                info = pListRole[i].Split('|')[0] + "|" + 1;
            }
            pListUpgradeRole.Add(info);
        }
    }

    private void InitLevelBoxList()
    {
        pListLevelBox = new List<string>();
        List<int> tempList = new List<int>();
        // Entries follow the key enumeration order of the config map, and GetLevelBoxIndex relies
        // on that order to return the first unclaimed box.
        tempList.AddRange(ConfigDataT<RCLevelBoxData>.dataMap.Keys);
        for (int i = 0, max = tempList.Count; i < max; i++)
        {
            pListLevelBox.Add(tempList[i] + "|" + 0);
        }
    }

    public bool IsPropInfo(int id)
    {
        bool isblo = true;
        // Only the five role ids count as non-props; AddAll uses this test to choose between
        // adding items and unlocking roles.
        if (id == 1101 ||
            id == 2101 ||
            id == 3101 ||
            id == 4101 ||
            id == 5101)
            isblo = false;
        return isblo;
    }

    public int FirstKey(Dictionary<int, int> _dic)
    {
        // Returns the key a fresh enumerator reaches first.
        Dictionary<int, int>.Enumerator enu = _dic.GetEnumerator();
        enu.MoveNext();
        return enu.Current.Key;
    }

    public void AddAll(int id, int num)
    {
        // For a role id, num is ignored and the role is unlocked.
        if (IsPropInfo(id))
        {
            AddPropFunc(id, num);
        }
        else
        {
            SetRoleUnlock(id);
        }
    }

    public void ReductAll(int id, int num)
    {
        // Role ids are ignored here, so nothing is deducted for them.
        if (IsPropInfo(id))
        {
            ReductPropFunc(id, num);
        }
    }

    private void AddPropFunc(int id, int num)
    {
        // Searches linearly for the id; an unknown id is logged only after the last entry fails to
        // match, and an empty list logs nothing.
        for (int i = 0; i < pListHadProp.Count; i++)
        {
            int propType = int.Parse(pListHadProp[i].Split(':')[0]);
            if (id == propType)
            {
                int propNum = int.Parse(pListHadProp[i].Split(':')[1]);
                propNum += num;
                // num may be negative, and the result is floored at 0: "20005:3" with num -5
                // becomes "20005:0".
                if (propNum <= 0)
                {
                    propNum = 0;
                }
                pListHadProp[i] = propType + ":" + propNum;
                break;
            }
            else
            {
                if (i == pListHadProp.Count - 1)
                    Debug.LogError("没有这个道具 ID=" + id);
            }
        }
    }

    public void ReductPropFunc(int id, int num)
    {
        for (int i = 0; i < pListHadProp.Count; i++)
        {
            int propType = int.Parse(pListHadProp[i].Split(':')[0]);
            if (id == propType)
            {
                int propNum = int.Parse(pListHadProp[i].Split(':')[1]);
                // Subtracts num and floors at 0; a negative num therefore adds to the count.
                propNum -= num;
                if (propNum <= 0)
                {
                    propNum = 0;
                }
                pListHadProp[i] = propType + ":" + propNum;
                break;
            }
            else
            {
                if (i == pListHadProp.Count - 1)
                    Debug.LogError("没有这个道具 ID=" + id);
            }
        }
    }

    public bool IsPropEnough(int id, int costNum)
    {
        bool isEnough = false;

        // The sign of the cost is ignored, so -30 and 30 both charge 30.
        int a = Mathf.Abs(costNum);

        // This is a check-and-spend: on success, the amount is deducted at once through AddAll
        // with a negated value.
        if (a <= GetPropNum(id))
        {
            AddAll(id, -a);
            isEnough = true;
        }

        if (!isEnough)
        {
            // A shortage tip is shown only for these three ids; other ids fail without a message.
            if (id == 20004)
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.BuyCancel, "金币不足！");
            }

            else if (id == 20005)
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Cancle, "钻石不足！");
            }

            else if (id == 20006)
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.BuyCancel, "复活币不足！");
            }
        }
        return isEnough;
    }

    public int GetPropNum(int id)
    {
        // An unknown id returns 0, the same as owning none, after logging an error.
        int num = 0;
        for (int i = 0; i < pListHadProp.Count; i++)
        {
            int propType = int.Parse(pListHadProp[i].Split(':')[0]);
            if (id == propType)
            {
                num = int.Parse(pListHadProp[i].Split(':')[1]);
                break;
            }
            else
            {
                if (i == pListHadProp.Count - 1)
                    Debug.LogError("没有这个道具 ID=" + id);
            }
        }
        return num;
    }

    #region 时间

    public void AddTime()
    {
        //加游戏在线时间
        MonoSingleton<ActivityOnlineCtl>.Instance.mGameTime += 60f;
    }

    #endregion

    public void ShowTip(int CostType, int CostNum)
    {
        // The amount is granted through AddAll before the reward panel is shown with the same
        // one-entry dictionary, so calling this changes the inventory.
        Dictionary<int, int> tempDic = new Dictionary<int, int>();
        tempDic.Add(CostType, CostNum);
        foreach (KeyValuePair<int, int> kvp in tempDic)
        {
            AddAll(kvp.Key, kvp.Value);
        }

        ShowRCGetPanel bc = new ShowRCGetPanel();
        bc.Init(tempDic, string.Empty, "Title", null, null);
    }

    public bool GetRoleUnlock(int roleID)//获取角色是否解锁
    {
        bool isUnlock = false;
        for (int i = 0; i < pListRole.Count; i++)
        {
            int id = int.Parse(pListRole[i].Split('|')[0]);
            if (id == roleID)
            {
                // A role counts as unlocked only when its flag text is exactly "1"; an unknown id
                // returns false and logs an error.
                if (pListRole[i].Split('|')[1].Equals("1"))
                {
                    isUnlock = true;
                }
                break;
            }
            else
            {
                if (i == pListRole.Count - 1)
                    Debug.LogError("没有这个角色 ID=" + roleID);
            }
        }
        return isUnlock;
    }

    private void SetRoleUnlock(int roleID)//解锁某个角色并设置商城此角色调价格为1
    {
        for (int i = 0; i < pListRole.Count; i++)
        {
            int id = int.Parse(pListRole[i].Split('|')[0]);
            if (id == roleID)
            {
                // The entry is rewritten as "id|1". Then a nonzero searchId in the role config
                // marks that shop item through SetShopLimit; a role missing from the config throws
                // KeyNotFoundException.
                pListRole[i] = id + "|1";
                //同步 商城限购商品
                int id1 = ConfigDataT<RCRoleInfoData>.dataMap[id].searchId;
                if (id1 != 0)
                {
                    SetShopLimit(id1);
                }
                break;
            }
            else
            {
                if (i == pListRole.Count - 1)
                    Debug.LogError("没有这个角色 ID=" + roleID);
            }
        }
    }

    public bool GetAllRoleUnlock()
    {
        bool isUnlock = false;
        // Returns true only if the loop reaches the last entry without meeting a "0" flag; an
        // empty list returns false.
        for (int i = 0, max = pListRole.Count; i < max; i++)
        {
            if (pListRole[i].Split('|')[1].Equals("0"))
            {
                break;
            }
            else
            {
                if (i == pListRole.Count - 1)
                {
                    isUnlock = true;
                }
            }
        }
        return isUnlock;
    }

    /// <summary>
    /// 随机获取一个未解锁的角色ID
    /// </summary>
    /// <returns></returns>
    public int GetRandomRoleUnLock()
    {
        List<int> uInts = GetUnLockRoles();
        // UnityEngine.Random.Range with int arguments excludes the maximum, so any locked role can
        // be chosen. With no locked roles, Range(0, 0) returns 0 and indexing the empty list
        // throws, so callers need at least one locked role.
        return uInts[UnityEngine.Random.Range(0, uInts.Count)];
    }

    /// <summary>
    /// 获取所有未解锁角色的ID列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetUnLockRoles()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < pListRole.Count; i++)
        {
            // Collects, in list order, only the roles whose flag is exactly "0".
            string[] params1 = pListRole[i].Split('|');
            if (params1[1].Equals("0"))
            {
                list.Add(int.Parse(params1[0]));
            }
        }
        return list;
    }

    public void SetShopLimit(int shopID)//解锁该角色后解锁商店此角色价格为免费
    {
        for (int i = 0; i < pListShopProp.Count; i++)
        {
            int id = int.Parse(pListShopProp[i].Split('|')[0]);
            if (id == shopID)
            {
                // Sets the shop flag to 1; GetShopLimit returns that flag.
                pListShopProp[i] = id + "|" + 1;
                break;
            }
            else
            {
                if (i == pListShopProp.Count - 1)
                    Debug.LogError("没有这个商品 ID=" + shopID);
            }
        }
    }

    public int GetShopLimit(int shopID)
    {
        // Returns 0 both for an item that is not free and for an unknown id.
        int info = 0;
        for (int i = 0; i < pListShopProp.Count; i++)
        {
            int id = int.Parse(pListShopProp[i].Split('|')[0]);
            if (id == shopID)
            {
                info = int.Parse(pListShopProp[i].Split('|')[1]);
                break;
            }
            else
            {
                if (i == pListShopProp.Count - 1)
                    Debug.LogError("没有这个商品 ID=" + shopID);
            }
        }
        return info;
    }

    public bool GetLevelUnLock(int id, out int rank, out int hasTrialRole)
    {
        bool isUnlock = false;
        rank = 0;
        hasTrialRole = 0;
        for (int i = 0, max = pListLevel.Count; i < max; i++)
        {
            string[] paramsString = pListLevel[i].Split('|');
            // The id is compared as text against the first field; when no entry matches, all
            // outputs stay 0 and false.
            if (paramsString[0].Equals(id.ToString()))
            {
                isUnlock = paramsString[1].Equals("1") ? true : false;
                rank = int.Parse(paramsString[2]);
                hasTrialRole = int.Parse(paramsString[3]);
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("关卡ID不存在：" + id);
            }
        }
        return isUnlock;
    }

    public bool newGetLevelUnLock(int id)
    {
        bool isUnlock = false;
        for (int i = 0, max = pListLevel.Count; i < max; i++)
        {
            string[] paramsString = pListLevel[i].Split('|');
            if (paramsString[0].Equals(id.ToString()))
            {
                isUnlock = paramsString[1].Equals("1") ? true : false;
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("关卡ID不存在：" + id);
            }
        }
        return isUnlock;
    }

    public void SetLevelUnLock(int id = 0, int rank = 0, int hasTrialRole = 0)
    {
        for (int i = 0, max = pListLevel.Count; i < max; i++)
        {
            string[] paramsString = pListLevel[i].Split('|');
            if (paramsString[0].Equals(id.ToString()))
            {
                // Always writes the unlocked flag 1 and overwrites rank and trial role. The
                // default id 0 matches none of the levels 1 to 30 that InitLevelList builds, so it
                // only logs.
                pListLevel[i] = id + "|" + 1 + "|" + rank + "|" + hasTrialRole;
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("关卡ID不存在：" + id);
            }
        }
    }

    public int GetMaxUnLockLevel()
    {
        int id = 0;//默认为第1关
        for (int i = 0, max = pListLevel.Count; i < max; i++)
        {
            string[] paramsString = pListLevel[i].Split('|');
            // Returns one below the first locked level: with levels 1 to 4 unlocked and 5 locked,
            // the result is 4. If level 1 is locked, the result is 0. A value returned here is not
            // capped by pMaxLevel.
            if (!paramsString[1].Equals("1"))//这里只要一个未解锁的ID，进入游戏依次为接下来的第一个！（默认是第一个未解锁的。）
            {
                return int.Parse(paramsString[0]) - 1;
            }
        }

        // This is reached only when every level is unlocked; id is still 0 then, so the result
        // becomes pMaxLevel.
        if (id >= MonoSingleton<ActivityOnlineCtl>.Instance.pMaxLevel || id == 0)//到达目前开放的最大等级时，直接设置为最大的值
        {
            id = MonoSingleton<ActivityOnlineCtl>.Instance.pMaxLevel;
        }

        return id;
    }

    public int GetMiniLevel()
    {
        int result = 1;
        // Scans indexes pMaxLevel-1 down to 1, and index 0 is never checked: with pMaxLevel 10 it
        // checks levels 10 down to 2. A pMaxLevel larger than the list throws
        // ArgumentOutOfRangeException.
        for (int i = MonoSingleton<ActivityOnlineCtl>.Instance.pMaxLevel - 1, k = 0; i > k; i--)
        {
            string[] paramsString = pListLevel[i].Split('|');
            if (!paramsString[2].Equals("3") && paramsString[1].Equals("1"))//顺序从高到底选取一个不是hard且解锁的为最小开始编号
            {
                return int.Parse(paramsString[0]);
            }
        }
        return result;
    }

    public bool IsEndLessMode(out int levelIndex)
    {
        bool isEndLess = false;
        levelIndex = 0;
        // A negative value matches neither branch and returns false with levelIndex 0.
        if (pCurSelectLevel == 0 || pCurSelectLevel == 99)//无尽模式
        {
            levelIndex = 0;
            isEndLess = true;
        }
        else if (pCurSelectLevel > 0)
        {
            levelIndex = pCurSelectLevel;
            isEndLess = false;
        }
        return isEndLess;
    }

    public void OpenAllLevel()
    {
        for (int i = 0, max = pListLevel.Count; i < max; i++)
        {
            string[] paramsString = pListLevel[i].Split('|');
            // Unlocks every level and resets its rank and trial fields to 0; each call to
            // SetLevelUnLock rescans the list.
            SetLevelUnLock(int.Parse(paramsString[0]),0,0);
        }
    }

    public int GetRoleLevel(int id)
    {
        // An unknown role returns level 0 after logging.
        int level = 0;
        for (int i = 0, max = pListUpgradeRole.Count; i < max; i++)
        {
            string[] paramsString = pListUpgradeRole[i].Split('|');
            if (paramsString[0].Equals(id.ToString()))
            {
                level = int.Parse(paramsString[1]);
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("不存在该角色，ID=" + id);
            }
        }
        return level;
    }

    public void SetRoleLevel(int id, int value = 1)
    {
        for (int i = 0, max = pListUpgradeRole.Count; i < max; i++)
        {
            string[] paramsString = pListUpgradeRole[i].Split('|');
            if (paramsString[0].Equals(id.ToString()))
            {
                // The id text is kept exactly as it was in the list, and only the level field is
                // replaced.
                pListUpgradeRole[i] = paramsString[0] + "|" + value;
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("不存在该角色，ID=" + id);
            }
        }
    }

    public int GetLevelBoxIndex()
    {
        // Returns the id of the first box whose state is "0", or 0 when every box has been
        // claimed.
        int id = 0;
        for (int i = 0, max = pListLevelBox.Count; i < max; i++)
        {
            string[] paramsString = pListLevelBox[i].Split('|');
            if (paramsString[1].Equals("0"))
            {
                id = int.Parse(paramsString[0]);
                break;
            }
        }
        return id;
    }

    public void SetLevelBox(int id)
    {
        for (int i = 0, max = pListLevelBox.Count; i < max; i++)
        {
            string[] paramsString = pListLevelBox[i].Split('|');
            if (paramsString[0].Equals(id.ToString()))
            {
                pListLevelBox[i] = paramsString[0] + "|" + 1;
                break;
            }
            else
            {
                if (i == max - 1)
                    Debug.LogError("宝箱列表不存在改宝箱ID=" + id);
            }
        }
    }

    public bool CheckSignDate()//是否正确签到
    {
        bool isOk = false;
        // DateTime.Parse uses the invariant culture, so the stored text must be in a form that
        // culture accepts, or it throws FormatException.
        DateTime lastsign = DateTime.Parse(pPreSignDate, CultureInfo.InvariantCulture);
        // Sign-in is allowed in a later year, or on a later day of the year: last sign-in on day
        // 100 and today day 101 gives true, while the same day gives false.
        if (DateTime.Now.Year > lastsign.Year)
        {
            isOk = true;
        }
        else if (DateTime.Now.DayOfYear > lastsign.DayOfYear)
        {
            isOk = true;
        }
        // After seven sign-ins, this always returns false, whatever the date.
        if (pSignCount >= 7)
        {
            isOk = false;
        }
        return isOk;
    }

    public void initdata()
    {
        isShowGift = true;
    }

    public override void Save()
    {
        base.Save();
    }

    public override void Load()
    {
        base.Load();
        // When the guide is unfinished, the selection becomes 0, which IsEndLessMode treats as
        // endless mode.
        if (!pIsFinishGuide)
        {
            pCurSelectLevel = 0;
        }

        // These flags are per-session, so they are reset on every load whatever was stored.
        pIsVictoryflag = false;
        pIsFirstEnter = true;
        pIsFirstGame = true;

        // A nonzero pLastGameModelName marks a temporary model. Its role level is reset to 1, the
        // stored model is restored, and the marker is cleared and saved at once so the restore
        // does not repeat on the next Load.
        if (pLastGameModelName != 0)
        {
            SetRoleLevel(pInGameModelName, 1);
            pInGameModelName = pLastGameModelName;
            pLastGameModelName = 0;
            Save();
        }

        Version();
    }

    private void Version()
    {
        // Each block tests the value the block before it just set, so a save at any value from 100
        // to 118 runs every later block in one pass and ends at 119.
        int tempV = 0;
        if (pCurVersion == 100)
        {
            if (!pIsFinishGuide)
            {
                pIsFinishGuide = true;
            }
            pCurVersion = 101;
            tempV++;
        }
        if (pCurVersion == 101)
        {
            pCurVersion = 102;
            tempV++;
        }
        if (pCurVersion == 102)
        {
            if (!pIsFinishTaskGuide)
            {
                pIsFinishTaskGuide = true;                                                   //添加此行，防止在公司UI调节测试时，任务状态仍然为待完成
            }
            pCurVersion = 103;
            tempV++;
        }
        if (pCurVersion == 103)
        {
            pCurVersion = 104;
            tempV++;
        }
        if (pCurVersion == 104)
        {
            pCurSelectLevel = 1;
            pCurVersion = 105;
            tempV++;
        }
        if (pCurVersion == 105)
        {
            // Rebuilding the level list here discards stored unlock and rank progress.
            InitLevelList();
            pCurVersion = 106;
            tempV++;
        }
        if (pCurVersion == 106)
        {
            pCurVersion = 107;
            tempV++;
        }
        if (pCurVersion == 107)
        {
            InitUpgradeRoleList();
            pCurVersion = 108;
            tempV++;
        }
        if (pCurVersion == 108)
        {
            InitLevelList();
            pCurVersion = 109;
            tempV++;
        }
        if (pCurVersion == 109)
        {
            InitLevelBoxList();
            pCurVersion = 110;
            tempV++;
        }
        if (pCurVersion == 110)
        {
            // InitListRole resets the role unlock flags; InitShopPropList changes nothing if the
            // shop list already exists.
            InitListRole();
            InitShopPropList();
            pCurVersion = 111;
            tempV++;
        }
        if (pCurVersion == 111)
        {
            pCurVersion = 112;
            tempV++;
        }
        if (pCurVersion == 112)
        {
            pCurVersion = 113;
            tempV++;
        }
        if (pCurVersion == 113)
        {
            InitStar();
            pCurVersion = 114;
            tempV++;
        }
        if (pCurVersion == 114)
        {
            InitStar();
            initSkillNum();//初始化技能次数
            pCurVersion = 115;
            tempV++;
        }
        if (pCurVersion == 115)
        {
            InitStar();
            initSkillNum();
            // Init resets every scalar field, including setting pCurVersion to mNewVersion (200),
            // but the next line overwrites it with 116, so the chain continues.
            Init();
            pCurVersion = 116;
            tempV++;
        }
        if (pCurVersion == 116)
        {
            // InitList rebuilds every list except an existing shop list, then Init resets the
            // scalars; pCurVersion is set afterwards so the next block still matches.
            InitList();
            initRoleToolid();
            //增加用户初始化数据
            Init();
            pCurVersion = 117;
        }
        if (pCurVersion == 117)
        {
            InitList();
            //增加用户初始化数据
            Init();
            pCurVersion = 118;
        }

        if (pCurVersion == 118)
        {
            InitList();
            //增加用户初始化数据
            Init();
            pCurVersion = 119;
        }
        
        // Saves once at the end, only when tempV counted at least one block.
        if (tempV > 0)
        {
            Save();
        }
    }

    /// <summary>
    /// Init writes this value into pCurVersion for fresh data.
    /// </summary>
    private int mNewVersion;                     //最新表Version

    public List<string> pListRole = null;       //角色列表首位表示角色ID，后面表示是否已解锁，0为未解锁,1为解锁
    public List<string> pListShopProp = null;   //商店列表首位表示商品ID，后面表示是否已免费

    /// <summary>
    /// Entries use ":" as the separator, unlike the "|" used by the other string lists.
    /// </summary>
    public List<string> pListHadProp = null;       //物品列表，经济系统辅助物品或钥匙 
    public List<string> pListUpgradeProp = null;     //升级点记录升级器数量

    /// <summary>
    /// Each entry is "level|unlocked|rank|hasTrialRole"; GetMiniLevel skips entries whose rank is
    /// "3".
    /// </summary>
    public List<string> pListLevel = null;          //关卡是否解锁0为未解锁
    public List<string> pListUpgradeRole = null;    //解锁后角色记录等级，默认为1级，3级，5级
    public List<string> pListLevelBox = null;        //记录宝箱id和宝箱状态 0表示宝箱可用 1表示不可用

    public List<float> pSkillNum = null;         //技能使用次数
    public List<int> pListRoleToolid = null;    //存储角色使用道具id，1默认角色 2科技主题 3太空主题 4 魔法主题 5古堡主题
    public List<int> pDLSkillLevel = null;      //龙技能等级
    /// <summary>
    /// Positions follow the order of the DLRoleData keys; SetUnLockDL derives the position from the
    /// dragon id.
    /// </summary>
    public List<int> pDLList = null;         //龙解锁情况0表示解锁
    public int CurSkillid;                       //龙当前释放技能

    public int pDLLevel;        //角色等级
    public int DLExperience;        //角色经验
    

    public int pInGameModelName = 0;         //进入游戏角色类型 CI_SERGEANT...
    /// <summary>
    /// IsEndLessMode treats 0 and 99 as endless mode, and Load sets 0 while the guide is
    /// unfinished.
    /// </summary>
    public int pCurSelectLevel;          //当前选取关卡(0,99为无尽模式，大于0为闯关模式,默认为1级）
    public int pClickStartNum = 0;           //点击开始游戏
    public int pFinishGuideStep;         //新手引导步骤
    public bool pIsFinishGuide;              //是否完成新手
    public bool pIsFinishTaskGuide;          //是否完成任务引导

    public bool pIsVictoryflag;              //是否点击胜利判断标识
    public int pSignCount;                   //签到次数
    /// <summary>
    /// Must stay parseable by CheckSignDate under the invariant culture.
    /// </summary>
    public string pPreSignDate;              //最后签到时间
    public string pLoginDate;               //游戏进入时间
    public bool pIsFirstGame;                //游戏是否第一次进入，不等于存档的，临时用的的。
    public bool pIsFirstEnter;                //游戏是否第一次进入，过了选择界面再改

    public int pSection;                     //新手陆地背景
    public int pSpaceSection;                //新手太空背景
    public int pSubwaySection;               //魔法背景
    public int pWaterSection;                //未来背景

    public int pRoadStyle;                   //主题id
    public bool Robot_HitMeArse;             //机枪人会打屁屁

    /// <summary>
    /// Version compares this against its chain of values, and Init sets it to mNewVersion.
    /// </summary>
    public int pCurVersion; //当前版本

    public int pGameCount;                   //游戏进行场次
    public int pBestDistance;                //游戏闯关距离纪录

    public bool pIsMusic;                    //背景音乐
    public bool pIsSound;                    //游戏音效
    public bool pIsGetFreeGift;              //是否领取过免费礼包

    public bool pIsSLGTeach;                 //SLG介绍
    public bool pIsFirstGuideGift;           //是否是第一次引导获得的免费礼包
    public int pRandomPropGroup1;            //首个5个道具类型随机组合

    public int WeChatGift;                   //微信跳转获得礼包（0.表示没有跳转过，1.表示跳转过未领取，2.表示跳转过已经领取）
    public int OfficialPanelOut;             //官方QQ,微信换取钻石按钮（0，表示没有兑换过 1.表示点击过） ！还需要“1v1惊喜写”引导与之配套 ！


    public int pLevelAward;     //领取主线奖励
    public int pIsOpenEndless;  //无尽模式开启状态
    public bool pIsEndlessTip;  //无尽模式开启提示
    public bool pIsFirstEndless;

    //表示是否是下一个界面中返回（1表示下一角色，2表示下一布景，3表示下一级）
    public int pLastGameModelName; //游戏模式记录

    public int pBestScore;         //游戏闯关积分纪录

    public int pLevelStars; //游戏每一级的星级数
    public int StarNum; //获得过的星星数目
    /// <summary>
    /// Filled by InitStar with 21 entries taken from RCLevelData.
    /// </summary>
    public List<int> LevelStar = null; //存储每关游戏通过情况
    public string pStrNewLevelStars;//自选模式每关游戏通过情况字符串
    public int pBufferScore;   //战斗时间缓冲积分(时间换积分)
    public bool pIsFirstUpRoleGift; // 升级礼包购买过
    public int pFreeRebornCount;    //每次进入游戏初始化的次数

    public bool isShowGift; //是否显示礼包

    public bool pIsFinishBossGuide; //BOSS战引导  
    public bool pIsFinishHitGuide; //初次点击引导
    public bool pIsFinishHomeGuide; //回城引导
    public int CurDLid;                         //当前骑乘龙id
    public int DLid;                            //解锁的龙的总数
    public bool GameStar;                       //DL_520游戏开始与否判断
    public int HPUseNum;
    public int EatNum;


    public int DLNum;//当前体力
    public int Num;         //倒计时
}
