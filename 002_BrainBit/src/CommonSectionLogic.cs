/*
 * Loads a normal level as a chain of numbered steps that outside callers run in order. Step 0
 * clears SectionStateFlag and resets section data, step 1 loads the level, and step 2 builds a
 * fresh SectionLogic that every later step works on. Each 2_x step then preloads one road prefab
 * or runs the pre-props setup. Step 3 lays the track at a fixed start offset, step 5 runs the
 * third road step, and step 6 sets SectionStateFlag back to true, marking loading as finished. One
 * shared instance is created on first access.
 */
using UnityEngine;

/// <summary>
/// 一般关卡逻辑。boss关之类的特殊关卡可以继承本关卡做逻辑补充，步骤越靠前点（1,2...)
/// 优先级越高，可以继承基类方法排开后再加入自己的方式。
/// 通用部分写在SectionLogic准则步骤位置。后期预加载特效，UI通用逻辑也要注意接口放置
/// </summary>
public class CommonSectionLogic : SceneSectionLogic
{
    /// <summary>
    /// Created on the first read of Instance; every caller then shares this one object and its
    /// sLogic.
    /// </summary>
    private static CommonSectionLogic mInstance = null;

    public static CommonSectionLogic Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CommonSectionLogic();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Road IDs are paired by index with RoadDataName, so both arrays must keep the same length
    /// (25) and order; entry i of one is always loaded together with entry i of the other.
    /// </summary>
    private string[] RoadIDName = new string[] {
        "31004", "31005", "31006", "31007", "31008", "31009", "30001",
        "31014",
        "31015", "31016", "31017", "31018", "31019", "31020", "31021", "31023", "30004",
        "31011", "31012", "31013", "31025", "31026", "31027",
        "30002", "30003"
    };

    /// <summary>
    /// Resources paths of the road prefabs, matched one to one with RoadIDName.
    /// </summary>
    private string[] RoadDataName = new string[] {
        "Prefabs/GameScene/Road/RoadZZX_pkCity_01",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_02",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_03",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_04",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_05",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_06",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_07",
        "Prefabs/GameScene/Road/RoadZZX_DlaoOrg_01",
        "Prefabs/GameScene/Road/zzx_HBCZ_road01",
        "Prefabs/GameScene/Road/zzx_HBCZ_road02",
        "Prefabs/GameScene/Road/zzx_HBCZ_road03",
        "Prefabs/GameScene/Road/zzx_HBCZ_road04",
        "Prefabs/GameScene/Road/zzx_HBCZ_road05",
        "Prefabs/GameScene/Road/zzx_HBCZ_road06",
        "Prefabs/GameScene/Road/zzx_HBCZ_road07",
        "Prefabs/GameScene/Road/zzx_HBCZ_road09",
        "Prefabs/GameScene/Road/zzx_HBCZ_road10",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_01",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_02",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_03",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_04",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_05",
        "Prefabs/GameScene/Road/RoadZZX_pkdlao_06",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_08",
        "Prefabs/GameScene/Road/RoadZZX_pkCity_09"
    };

    /// <summary>
    /// Runs the base setup first, then restores the level scene through SectionData.
    /// </summary>
    public override void Init(int level = 0, int baseData = 0)
    {
        base.Init(level, baseData);
        SectionData.Instance.RecoverLevelScene();
    }

    public void InitStep0()
    {
        SectionStateFlag = false;
        SectionData.Instance.Init_0();
    }

    /// <summary>
    /// level defaults to 0 and is passed straight to SectionData.
    /// </summary>
    public void InitStep1(int level=0)
    {
        SectionData.Instance.Init(level);
    }

    public void InitStep2()
    {
        // Replaces sLogic with a new instance, so this step must come before any 2_x, 3 or 5 step,
        // since those dereference sLogic and would throw while it is null.
        sLogic = new SectionLogic();
    }

    /// <summary>
    /// Static and shared by every instance; shifts the track start 120 units along z when step 3
    /// initialises it.
    /// </summary>
    private static Vector3 StartOffsetPositon = new Vector3(0,0,120);//初始化偏移量

    //预加载
    public void InitStep2_1()
    {
        // Steps 2_1 to 2_12 load array entries 0 to 11 in order, each with the same last argument
        // 5.
        sLogic.PreloadRoad(RoadIDName[0],RoadDataName[0],5);//pkCity_01

    }
    public void InitStep2_2()
    {
        sLogic.PreloadRoad(RoadIDName[1],RoadDataName[1],5);//pkCity_02

    }

    public void InitStep2_3()
    {
        sLogic.PreloadRoad(RoadIDName[2],RoadDataName[2],5);//pkCity_03

    }

    public void InitStep2_4()
    {
        sLogic.PreloadRoad(RoadIDName[3],RoadDataName[3],5);//pkCity_04

    }

    public void InitStep2_5()
    {
        sLogic.PreloadRoad(RoadIDName[4],RoadDataName[4],5);//pkCity_05

    }

    public void InitStep2_6()
    {
        sLogic.PreloadRoad(RoadIDName[5],RoadDataName[5],5);//pkCity_06

    }

    public void InitStep2_7()
    {
        sLogic.PreloadRoad(RoadIDName[6],RoadDataName[6],5);//pkCity_07

    }

    public void InitStep2_8()
    {
        sLogic.PreloadRoad(RoadIDName[7],RoadDataName[7],5);//DlaoOrg_01

    }

    public void InitStep2_9()
    {
        sLogic.PreloadRoad(RoadIDName[8],RoadDataName[8],5);//HBCZ_01

    }

    public void InitStep2_10()
    {
        sLogic.PreloadRoad(RoadIDName[9],RoadDataName[9],5);//HBCZ_02

    }

    public void InitStep2_11()
    {
        sLogic.PreloadRoad(RoadIDName[10],RoadDataName[10],5);//HBCZ_03

    }

    public void InitStep2_12()
    {
        sLogic.PreloadRoad(RoadIDName[11],RoadDataName[11],5);//HBCZ_04

    }

    public void InitStep2_13()
    {
        // This step sits between the road preloads, so steps 2_14 to 2_26 use index k minus 2:
        // InitStep2_14 loads entry 12 and InitStep2_26 loads entry 24, the last one.
        sLogic.Init_Before_Props();
    }

    public void InitStep2_14()
    {
        sLogic.PreloadRoad(RoadIDName[12],RoadDataName[12],5);//HBCZ_05

    }

    public void InitStep2_15()
    {
        sLogic.PreloadRoad(RoadIDName[13],RoadDataName[13],5);//HBCZ_06

    }

    public void InitStep2_16()
    {
        sLogic.PreloadRoad(RoadIDName[14],RoadDataName[14],5);//HBCZ_07

    }

    public void InitStep2_17()
    {
        sLogic.PreloadRoad(RoadIDName[15],RoadDataName[15],5);//HBCZ_09

    }

    public void InitStep2_18()
    {
        sLogic.PreloadRoad(RoadIDName[16],RoadDataName[16],5);//HBCZ_10

    }

    public void InitStep2_19()
    {
        sLogic.PreloadRoad(RoadIDName[17],RoadDataName[17],5);//pkdlao_01

    }

    public void InitStep2_20()
    {
        sLogic.PreloadRoad(RoadIDName[18],RoadDataName[18],5);//pkdlao_02

    }

    public void InitStep2_21()
    {
        sLogic.PreloadRoad(RoadIDName[19],RoadDataName[19],5);//pkdlao_03

    }

    public void InitStep2_22()
    {
        sLogic.PreloadRoad(RoadIDName[20],RoadDataName[20],5);//pkdlao_04

    }

    public void InitStep2_23()
    {
        sLogic.PreloadRoad(RoadIDName[21],RoadDataName[21],5);//pkdlao_05

    }

    public void InitStep2_24()
    {
        sLogic.PreloadRoad(RoadIDName[22],RoadDataName[22],5);//pkdlao_06

    }

    public void InitStep2_25()
    {
        sLogic.PreloadRoad(RoadIDName[23],RoadDataName[23],5);//pkCity_08
    }

    public void InitStep2_26()
    {
        sLogic.PreloadRoad(RoadIDName[24],RoadDataName[24],5);//pkCity_09
    }

    /// <summary>
    /// Steps 2_27 to 2_31, like step 4, have empty bodies and can be called in sequence without
    /// effect.
    /// </summary>
    public void InitStep2_27()
    {

    }

    public void InitStep2_28()
    {

    }

    public void InitStep2_29()
    {

    }

    public void InitStep2_30()
    {

    }

    public void InitStep2_31()
    {

    }

//预加载结束

    public void InitStep3()
    {
        // Depends on sLogic from step 2; the external track data is set up before sLogic's own
        // InitData runs.
        sLogic.InitExternalData(StartOffsetPositon);//轨道初始化

        sLogic.InitData();//自己的初始化

    }

    public void InitStep4()
    {

    }

    public void InitStep5()
    {
        // Like step 3, this relies on the sLogic created in step 2.
        sLogic.InitThirdRoadStep();

    }

    public void InitStep6()
    {
        // Only step 0 and this step write SectionStateFlag in this class, so the flag stays false
        // for the whole loading run.
        SectionStateFlag = true;
    }
}
