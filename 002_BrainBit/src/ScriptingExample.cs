/*
 * Shows how to drive a TinyPngThread worker from a scene object. Awake caches this object's
 * MeshRenderer and creates a child GameObject that carries the worker. The IMGUI Start button
 * subscribes the handlers and starts compressing a fixed image with the entered API key. The data
 * handler decodes the returned bytes into a texture, which Update then copies onto the renderer's
 * material. The finish handler replaces the worker component with a new one. The rest of the file
 * declares game-wide enums, delegates, interfaces and string constant tables.
 */
using UnityEngine;
using System.Collections;
using BrainBit.TinyPNG;

public class ScriptingExample : MonoBehaviour
{
    /// <summary>
    /// The Start button does nothing while this is null or empty; otherwise the value is passed to
    /// Compress unchanged.
    /// </summary>
    public string ApiKey;

    private string _path;
    private TinyPngThread _thread;
    private Texture2D _texture;
    private MeshRenderer _renderer;

    public void Awake()
    {
        // The path is built from Application.dataPath, which points to a different folder in the
        // editor than in a built player.
        _path = Application.dataPath + "/unitytinypng/Example/Img/BrainBitStudios.png";
        // If there is no MeshRenderer, _renderer stays null and Update never applies the texture.
        if (gameObject.GetComponent<MeshRenderer>())
        {
            _renderer = gameObject.GetComponent<MeshRenderer>();
        }
        // The worker gets its own GameObject. Parenting it to this transform means it is destroyed
        // along with this object's hierarchy.
        GameObject threadObject = new GameObject("New Thread");
        _thread = threadObject.AddComponent<TinyPngThread>();
        threadObject.transform.parent = transform;
    }

    public void Update()
    {
        // The texture is assigned every frame once both exist. Reading .material gives this
        // renderer its own material instance, so other objects that share the material are not
        // changed.
        if (_texture != null && _renderer != null)
        {
            _renderer.material.mainTexture = _texture;
        }
    }

    public void OnGUI()
    {
        if (GUILayout.Button("Start") && !string.IsNullOrEmpty(ApiKey))
        {
            // The handlers are subscribed before Compress is called, so even a callback raised
            // inside Compress reaches them.
            _thread.ProcessData += _processTexture;
            _thread.Finish += _cleanUp;
            _thread.Name = "Example Thread";
            _thread.Logging = true;
            _thread.Compress(ApiKey, _path);
        }
    }

    private void _processTexture(TinyPngThread thread)
    {
        // An empty byte array is ignored, and the texture from any earlier run stays in place.
        if (thread.ResultBytes.Length > 0)
        {
            // The 40x40 size does not last: LoadImage resizes the texture to the decoded image's
            // width and height.
            _texture = new Texture2D(40, 40);
            _texture.LoadImage(thread.ResultBytes);
        }
    }

    /// <summary>
    /// Destroys only the worker component. Its child GameObject stays in the hierarchy, and _thread
    /// is given a fresh worker component on that object for the next compression.
    /// </summary>
    private void _cleanUp(TinyPngThread thread)
    {
        GameObject threadObject = _thread.gameObject;
        // Destroy is deferred until the end of the frame, so the old and new components sit on the
        // same object until then.
        Destroy(_thread);
        // The new component starts with no subscribers, and the Start button subscribes the
        // handlers again on its next click.
        _thread = threadObject.AddComponent<TinyPngThread>();
    }
}

public enum AniAnimationType
{
    Idle,
    Action
}
public enum AudioType
{
    /// <summary>
    /// Music has the same value as BgMusic (0), so the two compare equal and ToString on that value
    /// may return either name.
    /// </summary>
    BgMusic,
    Sound,
    Music = BgMusic, // SEHAudioManager's name for BgMusic
}
//定义委托
public delegate void CyMessageDelegate();
/// <summary>
/// This shares its name with the parameterless delegate above; C# tells them apart by generic
/// arity, so CyMessageDelegate and CyMessageDelegate&lt;int&gt; are separate types.
/// </summary>
public delegate void CyMessageDelegate<T>(T Parameter);
public enum DLGameInfo
{
    /// <summary>
    /// Values start at 1, so 0 is not a valid DLGameInfo.
    /// </summary>
    HP_S = 1,
    HP_Add= 2,
    Distance = 3,
    PropStar = 4,
    UIScore = 5,
}
public enum EAudio_UIBtn
{
    None,
    Button,
    Button2,
}
public enum ECharacterMotion
{
    None,
    Born,
    Stand,
    Run,
    Ropeing,
    Jump,
    Drop,
    Jump2nd,
    Drop2nd,
    SwimmingDrop,
    SwimmingRise,
    ElasticWall,
    ElasticWallJump,
    ElasticBed,
    Slide,
    Climb,
    Die,
    Win,
    LeftWall,
    RightWall,
    Reborn,
};
public enum EDragonAniType
{
    Idle,
    Walk1,
    Run1,
    Atk1,
    Atk2,
    Atk3,
    Skill1,
    Skill2,
    Skill3,
    Skill4,
    Die1,
    Collect1,
    Change1,
    Change2,
    Die2,
    Atk0,
    Idle1,
    Idle2,
    Walk2,
    Retreat1,
    Retreat2,
    Run2,
    Die3,
    Idle_Atk0,//原地抖
    Walk_Atk0,//行走抖
    Collect0,//原地吃骨头
    Collect2,//行走吃骨头
    Retreat0,//后撤
    Walk0,//行走
	Quickly, //急速
	Roar, //怒吼
	Tail, //扫尾
	Violent,//暴力撕咬
    Atk4,//普通吸怪攻击
    Atk5,//暴击攻击
    Atk6,//合并抓怪后的攻击
    Empty,
}
public enum EGameMode
{
    UI,
    NormalGame,
    EndlessGame,
}

public enum EGameState
{
    None,
    GSMain,
    GSLoading,
    GSSelect,
    GSGame,
    GSG2B,
    GSBattleSpace,
    GSB2G,
    GSEndless,
    GSE2B,//Endless 2 Battle
    GSB2E,
    GSLottery,
    GSG2L,//Game 2 Lottery
    GSL2G,//Lottery 2 Game
    GSTest,
}

public enum EGameStateMessage
{
    None,
    Bomb,
}

/// <summary>
/// These share the 20004–20008 range with EnumDataDef.DLPropDataName. Coin and Diamond match
/// owngold and owndiamond, but 20006 and 20008 are ownenergy and sdkPayment in that enum.
/// </summary>
public enum EGlobalPropID
{
    Coin = 20004,//金币
    Diamond = 20005,//金钻
    RebornStone = 20006,//复活石
    xp = 20007,//冲刺能量
    Time = 20008,//时间
}
//显示动画
public enum EGuideType
{
    /// <summary>
    /// Because None is -1, the implicit numbering makes Main 0, Left 4 and FinalKill 14.
    /// </summary>
    None = -1,
    Main,//主界面
    Home,//点开屯屯鼠头像
    HomeBuy,//点屯屯鼠购买界面
    HomeClose,//关闭屯屯鼠头像
    Left,
    Right,
    Up,
    Down,
    TaskTarget,
    TaskProcess,
    TaskAward,
    MonsterHit,
    BossUp,
    BossAim,
    FinalKill,
}
public enum EHttpResultType
{
    Success,
    Fail,
    Retry
}
public enum EIAPAction
{
    Nothing,
    sixDiamondPackage,
    fifteenDiamondPackage,
    twentyDiamondPackage,
    thirtyDiamondPackage,
    bawanglong,
    Package,
    /// <summary>
    /// Each cancel code is its purchase code plus 100: sixDiamondPackage (1) becomes 101 and
    /// Package (6) becomes 106.
    /// </summary>
    sixDiamondPackageCancel = 101,
    fifteenDiamondPackageCancel,
    twentyDiamondPackageCancel,
    thirtyDiamondPackageCancel,
    bawanglongCancel,
    PackageCancel,
}
public enum EIAPCODE_TYPE
{
    Regular = 1000,//正规版
    Regular_A = 1001, //A 6元12钻石 礼包 1001
    Regular_B = 1002, //15元25钻石 礼包 1002
    Regular_C = 1003, //20元30钻石 礼包 1003
    Dynamic = 2000, //敏感点版
}


public enum EInputKey
{
    None,
    Left,
    Right,
    Jump,
    Stop,
}

public enum EModeType
{
    None,
    Endless,//无尽模式
}

public enum EMonAniType
{
    Idle,
    Walk,
    Atk,
    Run,
    Die,
    Dizzy,
}
public enum EPATHING_TYPE
{
    None,
    Climb,
}
public enum EPurchaseItemType
{
    None,
    Money,
    Item,
    Level
}
public enum ERidePetAniType
{
    Idle,
    Walk,
    Die1,
    Collect,
    Atk1,
    Atk2,
    Atk3,
    Quickly, //急速
    Roar, //怒吼
    Tail, //扫尾
    Violent,//暴力撕咬
    Retreat,//后撤
}

public enum ESLGMood
{
    Happy,
    Normal,
    Dirty,
    Hungry,
    Bored,
};

public enum EVictoryType
{
    Endless,
    Pass,
    Fail,
}

public interface IAttackLogic
{
    void ApplyEffect(AttackLogic attlogic);
}


public interface ICharacterMotion
{
    void OnMotionEnter(ECharacterMotion motion);
    void OnMotionLeave(ECharacterMotion motion);
    void OnHPChange(int currentHP, int increment);
    void Invincible(bool invincible);
    void OnDropOnGround();
    void OnChangeToFly(bool fly);
}
public interface IFightUpdateInfo
{ 
	void UpdateCreateMonsHp(int hpId,Transform target);
	void UpdateRecycleMonsHp(int hpId, BloodBase blood);
	void UpdateBossHpInfo(BloodBase blood);
}

public interface IFSM
{
    void Enter();
    void Execute();
    void Exit();
}

public interface IHttpRequest
{
    void OnHttpRequestDone(EHttpResultType type, HttpRequest request);
}

public interface IInputControl
{
    void OnKeyDown(EInputKey key);
    void OnKeyPress(EInputKey key);
    void OnKeyUp(EInputKey key);
}

public interface IMapControl
{
    Transform GetToMapTransform();
}

public interface IOnGetRewardFinish
{
    void onFinish();
}

public interface IPause
{
    void OnAppGlobalPause(bool pause);
}

public interface IProjector
{
    Transform GetToProjectorTransform();
}

public interface IProp
{
    void PropDetailInfo(DLPropTotalInfo val);
}

public interface IPurchase
{
    void onPurchaseSuccessed(int type);
    void onPurchaseFailed();
}

public interface IRefreshPlayerData
{
    void Refresh();
}

public interface IUIShaker
{
    void DoShake(Vector3 shakeRange);
}

public interface IUpdateInfo
{
    void UpdatePlayerInfo(RCPlayerData pd);
}

/// <summary>
/// Being const, these strings are copied into any assembly that uses them when it is compiled.
/// </summary>
public static class ItemAnimationCfg
{
    public const string Stand = "Stand";
    public const string Run = "Run";
    public const string Die = "Die";
}
public enum LightMapID
{
    PkCity_01,
    PkCity_02,
    PkCity_03,
    PkCity_04,
    PkCity_05,
    PkCity_06,
    PkCity_07,
    PkCity_08,
    PkCity_09,
    /// <summary>
    /// The PkHBCZ entries take 9 to 17 and there is no _08, so PkHBCZ_09 is 16 and PkHBCZ_10 is 17.
    /// The values run without a gap from 0 to 20, then jump to 100.
    /// </summary>
    PkHBCZ_01,
    PkHBCZ_02,
    PkHBCZ_03,
    PkHBCZ_04,
    PkHBCZ_05,
    PkHBCZ_06,
    PkHBCZ_07,
    PkHBCZ_09,
    PkHBCZ_10,
    RoadNormal_18 = 18,
    RoadNormal_19 = 19,
    RoadNormal_20 = 20,
    RoadNormal = 100
}
/// <summary>
/// The delegate returns an IEnumerator, so the result of calling it with a ParamTable can be passed
/// to MonoBehaviour.StartCoroutine.
/// </summary>
public delegate System.Collections.IEnumerator MonoCoroutine(ParamTable table);
public enum MonsterBehaviour
{
    None = 0,
    Stand = 1,
    Idle = 2,
    Run = 3,
    Die = 4,
    Scare= 5,
}
public delegate void OnTimeFinishCallBack(ParamTable pt);
public delegate void OnTimeIntervalCallBack(ParamTable pt);

public enum PropType
{
    None = 0,//无buff
    //道具
    Coin = 1,//金币
    MagentInvisible = 2,//磁铁
    Coin_X2 = 3,//金币加倍
    Invincible = 4,//无敌
    Acc = 5,//加速
    Score_X2 = 6,//分数加倍
    Shield = 7,//护盾
    DoubleJump = 8,//二段跳
    FlyUp = 9,//起飞
    Flying = 10,//飞行
    ToyBall = 11,//陀螺
    Rocket = 12,//火箭
    CoinPackage = 13,//其他场景获得金币
    Cannon = 14,//大炮
    AiSimpleness = 15,//AI蠢
    
    /// <summary>
    /// After the pickups numbered 1 to 15, the values are grouped in bands: speed from 100, scene
    /// space from 103, sky from 110, and triggers from 116.
    /// </summary>
    SpeedDown = 100,//降速
    SpeedUp = 101,//加速
    SpeedFix = 102,//固定速度

    SpaceAirIsland = 103, //空之城
    SpaceSubway = 104, //地铁
    SpaceWall = 105, //墙壁
    SpaceRealWorld = 106, //魔幻现实（forest/lab 随机）

    SkyNext = 110, //天空切换(下一个)
    SkyDay = 111, //天空(白天)
    SkySunset = 112, //天空(即将日落)
    SkyNight = 113, //天空(夜晚)
    SkySpecail = 114, //天空(地下城) 
    SkyRestore = 115, //天空(恢复)

    FinishLevel = 116, //直接关卡结束
    TriggerRoad = 120, //触发下一组道路
    TriggerReborn = 121,

    PointCoin = 122, //红金币触发器
    AIUp = 123, //AI爬墙
    AIDown = 124, //AI下墙
    AIL1 = 125, //AI爬左侧墙
    AIL2 = 126, //AI下左侧墙
    AIR1 = 127, //AI爬右侧墙
    AIR2 = 128, //AI下右侧墙

    CreateAI1 = 129, //创建小怪1
    CreateAI2 = 130, //创建小怪1

    DistancePoint = 130, //距离触发器
    RebornPoint = 131, //距离触发器
    ClearSkills = 132,//清除技能之王技能
    TaskPoint = 133,//任务点
    GiftPoint = 134,//礼物
    SkyPoint = 135, //天空盒
    RewardPoint = 136, // 得奖触发器
    DisappearPoint = 137, // 强制消失的触发器
    Hammer = 138, //锤子
    DisappearPoint5 = 139, // 强制消失的触发器5%
    DoubleSidedWall01 = 140, // 双面墙1
    DoubleSidedWall02 = 141, // 双面墙2
    TaskCleanPoint = 142, //任务点(清除任务)
    DisappearPointN = 143, //特殊无需爆顶的消失触发器

    RandomProp = 200, //随机道具
    Cloud = 201, //拾取云朵
    OutASide = 202, //飞跃出模块时碰到的道具，A面
    OutBSide = 203, //飞跃出模块时碰到的道具，B面
    OtherASide = 204, //不能被飞跃出模块的炸掉的道具，A面
    OtherBSide = 205, //不能被飞跃出模块的炸掉的道具，B面
    UIDisaaper = 206, //标记UI可用次数用 ui层不显示 无功能 仅做UIDATA中金币数量的统计
    WingmanProp = 207,//获得僚机掉落道具
    EmptyProp = 230, //不拾取的道具
    MagentProp = 231, //磁铁buff
    NormaUI = 232, //普通怪物血条UIDATA，用于碰撞检测
    BossUI = 233, //boss血条UIDATA，用于碰撞检测先放
    RoadCut = 234, //地面分段触发器
    ShieldProp = 235,//护盾

    TriggerRebornAll = 236, //全部模块复活触发器
    //道具end

    //果子
    Watermelon = 237,//西瓜
    Cherry = 238,//樱桃
    Banana = 239,//香蕉

    AchievementProp = 240,//成就进度道具

    FlightProp = 241, //探索模式飞行时间道具

    SetSky = 242, //设置天空盒

    //强制触发事件
    ObstacleFan = 250,//城市风扇
    ObstacleRobot1 = 251, //机器人1
    ObstacleRobot2=252,//机器人2
    ObstacleRobot3=253,//机器人3

    WeaponIn = 254,//武器入场
    WeaponOut = 255,//武器退场
    CallBoss = 256, //召唤Boss
    CallBoss2 = 257, //召唤Boss
    CallBoss3 = 258, //召唤Boss
    ObstacleCrab=259,//螃蟹

	ActionPlayAni = 260,   //播放动作
    WayPoint = 261,

    /// <summary>
    /// Right through BossAim have the same names as EGuideType members but different values
    /// (EGuideType.Left is 4, here Left is 1001), so a plain cast between the two enums does not
    /// map them.
    /// </summary>
    Right = 1000,//箭头右
    Left = 1001,//箭头左
    Up = 1002,//箭头上
    Down = 1003,//箭头下

    MonsterHit = 1004,//打怪上窜
    BossUp = 1005,//BOSS上窜动画

    BossAim = 1006,//BOSS瞄准动画

    BossForbidden=1007,//boss中断时先移动3秒


    //BGM
    BgMusicCommon = 2000,//通用背景音乐
    BgMusicMonster = 2001,//通用背景音乐
    BgMusicDungeon = 2002,//通用背景音乐
}

public static class Robot2AnimationCfg
{
    public const string Idle = "Idle";
    public const string Left = "Left";
    public const string Right = "Right";
    public const string Jump = "Jump";
    /// <summary>
    /// Back and Forward reuse the "Left" and "Right" strings, so they resolve to the same names as
    /// Left and Right.
    /// </summary>
    public const string Back = "Left";
    public const string Forward = "Right";
}
public enum Robot2Behaviour
{
    None,
    Idle,
    Left,
    Right,
    Jump,
    JumpLeft,
    JumpRight,
    Back,
    Forward,
    Die,
}
public enum SectionLogicMode
{
    Normal,        //一般模块出现：连续的一般出现，喇叭，增加对应天空盒，加速
    All,            //所有模块出现：道具的模块的对应能触发对应天空盒的模块有（1.0.6有标记的地方）：一般出现，喇叭，增加，加速
}
public enum SectionState
{
    Common,
    Space,
    Award,
}
public enum SectionStateID
{
    /// <summary>
    /// Award follows Space implicitly, so it is 92.
    /// </summary>
    Space = 91,
    Award,
}
public enum SkyStyle
{
    Day,
    Sunset,
    Night,
    /// <summary>
    /// Max is 3, just after Day, Sunset and Night; Special is set to 10, above Max.
    /// </summary>
    Max,
    Special = 10,
}
public enum SkyStyleID
{
    Day,
    Sunset,
    Night,
    Dungeon,
    NoReward,
    Seaside,
    Award
}
public enum UIButtonDotMode
{
    /// <summary>
    /// Starts at 1, so Get is 2 and Stronger is 3.
    /// </summary>
    Using = 1,//使用
    Get,//获取
    Stronger,//升级
}
public enum UnitState
{
    None,
    Dead,
}
public enum UseInScope
{
    UIScope = 1,
}
