/*
 * Coordinates the three section logics (common, space and award) for the running level. Update
 * sends the player's position each frame to one logic, chosen by SpaceSectionFlag and
 * AwardSectionFlag. The prop, road and recycle entry points instead pick a logic by mSectionState,
 * so the flags and the state must change together, as ChangeSectionSpace, Prepare_Role,
 * RealWorldSectionSpace and Real_Role do. Setup is split into numbered InitStep methods that each
 * forward one stage to CfgCollectorManager, SkyBoxLogic or CommonSectionLogic. Per-frame work
 * begins only after SetActionStart(true).
 */
using UnityEngine;

public class SceneSectionManager : MonoBehaviour
{
    static SceneSectionManager mInstance = null;

    SectionState mSectionState;

    static Vector3 SpaceRolePosition = new Vector3(0, TheGlobalVariable.SpaceHeight, 0);

    /// <summary>
    /// InitStep1 resets these counters to 0, and they are read and written only through the p
    /// properties.
    /// </summary>
    private int mPickCoin;
    private int mPickMagent;
    private int mSideImpact;
    private int mTrampoline;
    private int mSprint;

    private int RoleState;
    private Vector3 RolePosition;
    private Vector3 CommonRolePosition;

    private bool SpaceSectionFlag;
    private bool AwardSectionFlag;
    private bool ActionStart;

    /// <summary>
    /// RandomPropGroup is a bit mask with one bit per typeData passed to RandomPropFunc;
    /// RandomPropMax picks whether three bits or only bit 0 complete a group.
    /// </summary>
    public int RandomPropGroup;
    public bool RandomPropFlag;

    public int RandomPropMax = 1;

    public int UseMode = 1;

    /// <summary>
    /// The flags decide the target here, not mSectionState; if both flags are set, the space logic
    /// wins.
    /// </summary>
    void Update()
    {
        if (!ActionStart)
        {
            return;
        }

        if(SEHCharacterManager.Instance.pPlayer == null)
        {
            return;
        }

        RolePosition = SEHCharacterManager.Instance.pPlayer.transform.position;
        // The role state sent to every section logic from this manager is always 0.
        RoleState = 0;

        if (SpaceSectionFlag)
        {
            SpaceSectionLogic.Instance.SectionLogicUpdate(RolePosition, RoleState);
        }
        else if (AwardSectionFlag)
        {
            SubwaySectionLogic.Instance.SectionLogicUpdate(RolePosition, RoleState);
        }
        else
        {
            CommonSectionLogic.Instance.SectionLogicUpdate(RolePosition, RoleState);
        }
    }

    /// <summary>
    /// ActionStart is cleared first so Update stops forwarding, and then all three logics are
    /// cleared whatever the current state is.
    /// </summary>
    public void Release()
    {
        ActionStart = false;

        CommonSectionLogic.Instance.ClearSectionLogic();
        SpaceSectionLogic.Instance.ClearSectionLogic();
        SubwaySectionLogic.Instance.ClearSectionLogic();
    }

    /// <summary>
    /// A state that matches none of the three cases makes this call do nothing, as with the other
    /// state switches below.
    /// </summary>
    public void ChangeRoadPropData(float minusZ)
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                CommonSectionLogic.Instance.ChangeRPDistance(minusZ);
                break;
            case SectionState.Space:
                SpaceSectionLogic.Instance.ChangeRPDistance(minusZ);
                break;
            case SectionState.Award:
                SubwaySectionLogic.Instance.ChangeRPDistance(minusZ);
                break;
        }
    }

    public void ClearAroundProps(Vector3 pos, float x)
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                CommonSectionLogic.Instance.ClearRoleRoundProps(pos, x);
                break;
            case SectionState.Space:
                SpaceSectionLogic.Instance.ClearRoleRoundProps(pos, x);
                break;
            case SectionState.Award:
                SubwaySectionLogic.Instance.ClearRoleRoundProps(pos, x);
                break;
        }
    }

    public void GetCoin()
    {

    }

    /// <summary>
    /// Only IDs 91 (space) and 92 (award) are acted on; any other ID leaves flags, state and sky
    /// untouched. baseData is passed on to the chosen logic's Init.
    /// </summary>
    public void ChangeSectionSpace(int baseData, int spaceID = 91)
    {
        if(spaceID == 91 || spaceID == 92)
        {
            if(spaceID == 91)
            {
                SpaceSectionFlag = true;
                SetSectionStateFunc(SectionState.Space);
                SpaceSectionLogic.Instance.Init(spaceID, baseData);
            }
            else if(spaceID == 92)
            {
                AwardSectionFlag = true;
                SetSectionStateFunc(SectionState.Award);
                SubwaySectionLogic.Instance.Init(spaceID, baseData);
            }

            // Saves the player position read by the most recent Update before the section changes.
            CommonRolePosition = RolePosition;
            SkyBoxLogic.Instance.SetSkyHeight(TheGlobalVariable.SpaceHeight);
        }
    }

    /// <summary>
    /// This is the first half of a two-phase entry into the award section: it loads the award logic
    /// with ID 92 but changes neither the flag nor the state.
    /// </summary>
    public void Prepare_Section(int baseData)
    {
        SubwaySectionLogic.Instance.Init(92, baseData);
    }

    /// <summary>
    /// This is the second half: it switches Update and the state switches to the award logic that
    /// Prepare_Section already loaded, and it clears RandomPropFlag.
    /// </summary>
    public void Prepare_Role()
    {
        AwardSectionFlag = true;
        SetSectionStateFunc(SectionState.Award);
        CommonRolePosition = RolePosition;
        RandomPropFlag = false;
    }

    /// <summary>
    /// Leaves space or award for the common section. The state is set to Common before the special
    /// logic is cleared. The common logic is then reinitialised, the previous music resumes, and
    /// the sky height and sky map are reset.
    /// </summary>
    public void RealWorldSectionSpace()
    {
        if(mSectionState == SectionState.Common)
        {
            return;
        }

        switch(mSectionState)
        {
            case SectionState.Space:
                SetSectionStateFunc( SectionState.Common);
                SpaceSectionLogic.Instance.ClearSectionLogic();
                SpaceSectionFlag = false;
                break;
            case SectionState.Award:
                SetSectionStateFunc(SectionState.Common);
                SubwaySectionLogic.Instance.ClearSectionLogic();
                AwardSectionFlag = false;
                break;
        }

        CommonSectionLogic.Instance.Init();

        SingletonNoMono<RCUILogic>.Instance.ResumePreviousGameMusic();

        SkyBoxLogic.Instance.SetSkyHeight(0);

        SkyBoxLogic.Instance.RestoreSkyMapToBegin();

        switch (mSectionState)
        {
            case SectionState.Space:
                SpaceSectionFlag = false;
                break;
            case SectionState.Award:
                AwardSectionFlag = false;
                break;
        }
    }

    /// <summary>
    /// Counterpart of Prepare_Role. Without checking the current state, it always clears the award
    /// logic, reinitialises the common logic and turns fog on.
    /// </summary>
    public void Real_Role()
    {
        RenderSettings.fog = true;

        SetSectionStateFunc(SectionState.Common);

        SubwaySectionLogic.Instance.ClearSectionLogic();

        CommonSectionLogic.Instance.Init();

        SingletonNoMono<RCUILogic>.Instance.ResumePreviousGameMusic();

        SkyBoxLogic.Instance.SetSkyHeight(0);

        AwardSectionFlag = false;
    }

    /// <summary>
    /// Keeps SectionData's style in step with the enum's integer value, which
    /// SectionData.UpSectionPlayerData uses to choose which progress counter to advance.
    /// </summary>
    void SetSectionStateFunc(SectionState state)
    {
        mSectionState = state;
        SectionData.Instance.SetSectionStyle((int)mSectionState);
    }

    public static SceneSectionManager Instance
    {
        get { return mInstance; }
    }

    public int pPickCoin
    {
        get{ return mPickCoin;}
        set{mPickCoin = value;}
    }

    public int pPickMagent
    {
        get { return mPickMagent; }
        set { mPickMagent = value; }
    }

    public int pSideImpact
    {
        get { return mSideImpact; }
        set { mSideImpact = value; }
    }

    public int pTrampoline
    {
        get { return mTrampoline; }
        set { mTrampoline = value; }
    }

    public int pSprint
    {
        get { return mSprint; }
        set { mSprint = value; }
    }

    public void SetActionStart(bool flag)
    {
        ActionStart = flag;
    }

    public SectionState pSectionState
    {
        get { return mSectionState; }
    }

    #region Section Init 

    /// <summary>
    /// This must run before anything reaches the manager through Instance, because it is where
    /// mInstance is set. It resets the counters, the section flags and the random-prop fields, but
    /// leaves ActionStart and mSectionState unchanged.
    /// </summary>
    public void InitStep1()
    {
        mInstance = this;

        mPickCoin = 0;
        mSideImpact = 0;
        mTrampoline = 0;
        mSprint = 0;
        mPickMagent = 0;
        SpaceSectionFlag = false;
        AwardSectionFlag = false;
        RandomPropGroup = 0;
        RandomPropFlag = false;

        CfgCollectorManager.Instance.InitLightMapData();
    }

    /// <summary>
    /// Each InitStep1_n forwards exactly one light map stage to CfgCollectorManager; InitStep1_19
    /// runs two, Step19 and then Step19_1.
    /// </summary>
    public void InitStep1_1()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep1();
    }
    public void InitStep1_2()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep2();
    }
    public void InitStep1_3()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep3();
    }
    public void InitStep1_4()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep4();
    }
    public void InitStep1_5()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep5();
    }
    public void InitStep1_6()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep6();
    }
    public void InitStep1_7()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep7();
    }
    public void InitStep1_8()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep8();
    }
    public void InitStep1_9()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep9();
    }
    public void InitStep1_10()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep10();
    }
    public void InitStep1_11()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep11();
    }
    public void InitStep1_12()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep12();
    }
    public void InitStep1_13()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep13();
    }
    public void InitStep1_14()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep14();
    }
    public void InitStep1_15()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep15();
    }
    public void InitStep1_16()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep16();
    }
    public void InitStep1_17()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep17();
    }
    public void InitStep1_18()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep18();
    }
    public void InitStep1_19()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep19();

        CfgCollectorManager.Instance.InitLightMapDataStep19_1();
    }
    public void InitStep1_20()
    {
        CfgCollectorManager.Instance.InitLightMapDataStep20();
    }

    public void InitStep2()
    {
        SkyBoxLogic.Instance.SkyPrepareInit();
    }

    public void InitStep2_1()
    {
        SkyBoxLogic.Instance.SetSkyInit();
        SkyBoxLogic.Instance.SetSkyMap_Begin(0, false);
    }

 

    /// <summary>
    /// The numbering shifts at this point: InitStep3_0 calls CommonSectionLogic.InitStep0,
    /// InitStep3 calls InitStep1, InitStep4_n calls InitStep2_n, and InitStep5 through InitStep7
    /// call InitStep3 through InitStep6.
    /// </summary>
    public void InitStep3_0()
    {
        CommonSectionLogic.Instance.InitStep0();
    }

  
    public void InitStep3(int level = 0)
    {
        CommonSectionLogic.Instance.InitStep1(level);

        // The sky map comes from the level's SkyID, looked up with the level number as a string
        // key; int.Parse throws FormatException if SkyID is not an integer.
        SkyBoxLogic.Instance.SetSkyMap_Begin(int.Parse(CfgCollectorManager.Instance.pLevelEditor[level.ToString()].SkyID), true);
    }

    public void InitStep4()
    {
        CommonSectionLogic.Instance.InitStep2();
    }

    public void InitStep4_1()
    {
        CommonSectionLogic.Instance.InitStep2_1();
    }
    public void InitStep4_2()
    {
        CommonSectionLogic.Instance.InitStep2_2();
    }
    public void InitStep4_3()
    {
        CommonSectionLogic.Instance.InitStep2_3();
    }
    public void InitStep4_4()
    {
        CommonSectionLogic.Instance.InitStep2_4();
    }
    public void InitStep4_5()
    {
        CommonSectionLogic.Instance.InitStep2_5();
    }
    public void InitStep4_6()
    {
        CommonSectionLogic.Instance.InitStep2_6();
    }
    public void InitStep4_7()
    {
        CommonSectionLogic.Instance.InitStep2_7();
    }
    public void InitStep4_8()
    {
        CommonSectionLogic.Instance.InitStep2_8();
    }
    public void InitStep4_9()
    {
        CommonSectionLogic.Instance.InitStep2_9();
    }
    public void InitStep4_10()
    {
        CommonSectionLogic.Instance.InitStep2_10();
    }
    public void InitStep4_11()
    {
        CommonSectionLogic.Instance.InitStep2_11();
    }
    public void InitStep4_12()
    {
        CommonSectionLogic.Instance.InitStep2_12();
    }
    public void InitStep4_13()
    {
        CommonSectionLogic.Instance.InitStep2_13();
    }
    public void InitStep4_14()
    {
        CommonSectionLogic.Instance.InitStep2_14();
    }
    public void InitStep4_15()
    {
        CommonSectionLogic.Instance.InitStep2_15();
    }
    public void InitStep4_16()
    {
        CommonSectionLogic.Instance.InitStep2_16();
    }
    public void InitStep4_17()
    {
        CommonSectionLogic.Instance.InitStep2_17();
    }
    public void InitStep4_18()
    {
        CommonSectionLogic.Instance.InitStep2_18();
    }
    public void InitStep4_19()
    {
        CommonSectionLogic.Instance.InitStep2_19();
    }
    public void InitStep4_20()
    {
        CommonSectionLogic.Instance.InitStep2_20();
    }
    public void InitStep4_21()
    {
        CommonSectionLogic.Instance.InitStep2_21();
    }
    public void InitStep4_22()
    {
        CommonSectionLogic.Instance.InitStep2_22();
    }
    public void InitStep4_23()
    {
        CommonSectionLogic.Instance.InitStep2_23();
    }
    public void InitStep4_24()
    {
        CommonSectionLogic.Instance.InitStep2_24();
    }
    public void InitStep4_25()
    {
        CommonSectionLogic.Instance.InitStep2_25();
    }
    public void InitStep4_26()
    {
        CommonSectionLogic.Instance.InitStep2_26();
    }
    public void InitStep4_27()
    {
        CommonSectionLogic.Instance.InitStep2_27();
    }
    public void InitStep4_28()
    {
        CommonSectionLogic.Instance.InitStep2_28();
    }
    public void InitStep4_29()
    {
        CommonSectionLogic.Instance.InitStep2_29();
    }
    public void InitStep4_30()
    {
        CommonSectionLogic.Instance.InitStep2_30();
    }
    public void InitStep4_31()
    {
        CommonSectionLogic.Instance.InitStep2_31();
    }

    public void InitStep5()
    {
        CommonSectionLogic.Instance.InitStep3();
    }

    public void InitStep6()
    {
        CommonSectionLogic.Instance.InitStep4();
    }

    public void InitStep7_0()
    {
        CommonSectionLogic.Instance.InitStep5();
    }

    /// <summary>
    /// Sets the state to Common last. The state already starts as Common, so the state-based
    /// switches act before this too.
    /// </summary>
    public void InitStep7()
    {
        CommonSectionLogic.Instance.InitStep6();

        SetSectionStateFunc(SectionState.Common);
    }

    #endregion

    #region Privare trigger

    /// <summary>
    /// Creates the props for key at pos in the logic for the current state.
    /// </summary>
    public void TriggerProp(Vector3 pos, string key)
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                CommonSectionLogic.Instance.CreateProps(pos, key);
                break;
            case SectionState.Space:
                SpaceSectionLogic.Instance.CreateProps(pos, key);
                break;
            case SectionState.Award:
                SubwaySectionLogic.Instance.CreateProps(pos, key);
                break;
        }
     }


    /// <summary>
    /// Each call advances the current state's logic by one road.
    /// </summary>
    public void CreateLogic_ScenePoint()
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                CommonSectionLogic.Instance.NextRoad();
                break;
            case SectionState.Space:
                SpaceSectionLogic.Instance.NextRoad();
                break;
            case SectionState.Award:
                SubwaySectionLogic.Instance.NextRoad();
                break;
        }
    }

    #endregion

    #region Medium Trigger

    public void PropRecycle(GameObject go)
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                CommonSectionLogic.Instance.PropRecycle(go);
                break;
            case SectionState.Space:
                SpaceSectionLogic.Instance.PropRecycle(go);
                break;
            case SectionState.Award:
                SubwaySectionLogic.Instance.PropRecycle(go);
                break;
        }
    }

    /// <summary>
    /// Returns null when the state matches none of the three cases.
    /// </summary>
    public Transform AddProp(string name, string path, Vector3 pos)
    {
        switch (mSectionState)
        {
            case SectionState.Common:
                return CommonSectionLogic.Instance.AddProp(name, path, pos);
            case SectionState.Space:
                return SpaceSectionLogic.Instance.AddProp(name, path, pos);
            case SectionState.Award:
                return SubwaySectionLogic.Instance.AddProp(name, path, pos);
        }
        return null;
    }
    #endregion

    public void SetSky(int style)
    {
        SkyBoxLogic.Instance.SetSky(style);
        
    }
    public void SetSkySpecail()
    {
        SkyBoxLogic.Instance.SetSkySpecail();
    }

    public void SetSkyRestore()
    {
        SkyBoxLogic.Instance.SetSkyRestore();
    }

    public void Effect(Vector3 v3, string name, string path)
    {
        // tf may be null, and then nothing else happens.
        Transform tf = GameSpawnManager.Instance.SpawnEffect(name, path, 1);
        if (tf != null)
        {
            tf.position = v3;
            // The rotation and scale are reset so the spawned effect does not keep earlier values,
            // and Init runs only after placement.
            tf.eulerAngles = Vector3.zero;
            tf.localScale = Vector3.one;
            EffectBase eb = tf.GetComponent<EffectBase>();
            eb.Init();
        }
    }

    public void EffectUI(string uiPanel, string name)
    {
        switch (uiPanel)
        {
            case "GamePanel":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds the common section with a subset of the init chain. Release comes first so Update
    /// is idle and all logics are cleared. Among the light map stages, only InitStep1_20 runs
    /// again. ActionStart stays false afterwards, so nothing updates until SetActionStart(true) or
    /// StartGamePre.
    /// </summary>
    public void Reload()
    {
        Release();
        InitStep1();
        InitStep1_20();
        InitStep2_1();
        InitStep3_0();
        InitStep4();
        InitStep5();
        InitStep7_0();
        InitStep7();
    }

    /// <summary>
    /// ORs in bit typeData. With RandomPropMax 3, calls with 0, 1 and 2 in any order build 1|2|4 =
    /// 7, which sets RandomPropFlag and empties the mask. For any other RandomPropMax, the flag is
    /// set only when the mask equals exactly 1, which happens when typeData 0 is the only bit set.
    /// </summary>
    public void RandomPropFunc(int typeData)
    {
        RandomPropGroup = RandomPropGroup | (1 << typeData);

        if (RandomPropMax == 3)
        {
            if (RandomPropGroup == 7)
            {
                RandomPropFlag = true;
                RandomPropGroup = 0;
            }
        }
        else
        {
            if (RandomPropGroup == 1)
            {
                RandomPropFlag = true;
                RandomPropGroup = 0;
            }
        }
    }

    public void FinishLevel()
    {
        if(RCPlayerData.Instance.pCurSelectLevel == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Advances the current logic by two roads before play begins.
    /// </summary>
    public void StartGame()
    {
        CreateLogic_ScenePoint();
        CreateLogic_ScenePoint();
    }

    /// <summary>
    /// The order matters: the level is loaded and the sky set first, then two roads are advanced,
    /// and only then is per-frame updating turned on.
    /// </summary>
    public void StartGamePre(int level)
    {
        InitStep3(level);
        SceneSectionManager.Instance.StartGame();
        SetActionStart(true);
    }
}
