using UnityEngine;

/// <summary>
/// 存放声音的ID.
/// </summary>
public class AudioNameDef
{
    /// <summary>
    /// 恐龙背景音。
    /// </summary>
    public const string DLBg = "bgm";

    /// <summary>
    /// 恐龙攻击音1。
    /// </summary>
    public const string DLAttack = "attack1";

    /// <summary>
    /// 恐龙死亡。
    /// </summary>
    public const string DLDie = "die1";

    /// <summary>
    /// 恐龙吃鱼。
    /// </summary>
    public const string DLEat = "eat1";

    /// <summary>
    /// 恐龙龙翼暴击。
    /// </summary>
    public const string DLTrample = "skill2";

    /// <summary>
    /// 恐龙喷射水箭。
    /// </summary>
    public const string DLLris = "skill3";

    /// <summary>
    /// 恐龙霸王龙咆哮。
    /// </summary>
    public const string DLViolent = "skill4";

    /// <summary>
    /// 恐龙复活。
    /// </summary>
    public const string DLReborn = "fuhuo";

    /// <summary>
    /// 宠物吃鱼。
    /// </summary>
    public const string DLPEat = "eat2";

    /// <summary>
    /// 宠物攻击(舔飞鸟。)
    /// </summary>
    public const string DLPAttack = "attack2";

    /// <summary>
    /// 宠物划船。
    /// </summary>
    public const string DLPRow = "attack3";

    /// <summary>
    /// 宠物死亡。
    /// </summary>
    public const string DLPDie = "die2";

    /// <summary>
    /// 宠物胜利。
    /// </summary>
    public const string DLPWin = "win";

    /// <summary>
    /// 宠物升级
    /// </summary>
    public const string DLUpgrade = "pet_up";
    /// <summary>
    /// 恐龙升级
    /// </summary>
    public const string DLSkillUpgrade = "obtain";
    /// <summary>
    /// 购买
    /// </summary>
    public const string DLBuy = "coin";

    /// <summary>
    /// 购买成功的声音。
    /// </summary>
    public const string Coin = "Coin";

    /// <summary>
    /// 购买成功的声音。
    /// </summary>
    public const string Coin1 = "coin1";

    /// <summary>
    /// 吉尼汤翻倍时的声音。
    /// </summary>
    public const string DoubleCoin = "double";

    /// <summary>
    /// 解锁角色时的声音。
    /// </summary>
    public const string Congrats = "Congrats";

    /// <summary>
    /// 获得该解锁成就时的声音。
    /// </summary>
    public const string achieve = "achieve";

    /// <summary>
    /// 吉尼汤不足时的声音。
    /// </summary>
    public const string ShortageCoin = "ShortageCoin";

    /// <summary>
    /// 宝箱不足时的声音。
    /// </summary>
    public const string ShortageDiamond = "ShortageDiamond";

    /// <summary>
    /// 散热值不足时的声音。
    /// </summary>
    public const string ShortagePower = "ShortagePower";

    /// <summary>
    /// 获得龙力时的声音。
    /// </summary>
    public const string trumpet = "trumpet";

    /// <summary>
    /// 获得羽毛时的声音。
    /// </summary>
    public const string fan = "fan";

    /// <summary>
    /// 地面跑动时的声音。
    /// </summary>
    public const string Run = "Footstep";

    /// <summary>
    /// 冲刺时的声音。
    /// </summary>
    public const string Sprint = "sprint1";

    /// <summary>
    /// 加速时的声音。
    /// </summary>
    public const string Speed = "speed";

    /// <summary>
    /// Speed1 to Speed5 are separate clips, and their names differ only by the number after the
    /// underscore.
    /// </summary>
    public const string Speed1 = "speed_1";

    public const string Speed2 = "speed_2";

    public const string Speed3 = "speed_3";

    public const string Speed4 = "speed_4";

    public const string Speed5 = "speed_5";

    /// <summary>
    /// 撞击障碍物时的声音。
    /// </summary>
    public const string Crash = "crash";
    
    /// <summary>
    /// 龙左右移动时的声音。
    /// </summary>
    public const string LRMove = "qiedao";

    /// <summary>
    /// 起跳时的声音。
    /// </summary>
    public const string Jump = "jump";

    /// <summary>
    /// 进入水中时的声音。
    /// </summary>
    public const string IntoWater = "intowater";

    /// <summary>
    /// 获得龙力/高级龙力时的声音。
    /// </summary>
    public const string Trumpet = "trumpet";

    /// <summary>
    /// 获得护盾时的音效
    /// </summary>
    public const string Shield = "shield";

    /// <summary>
    /// 进入宠物商店时所播放的音乐。
    /// </summary>
    public const string GetReward = "GetReward";

    /// <summary>
    /// grade holds the clip name "grade".
    /// </summary>
    public const string grade = "grade";

    /// <summary>
    /// 空中背景音乐。
    /// </summary>
    public const string Background = "Background1";
    /// <summary>
    /// 游戏界面的背景音乐。
    /// </summary>
    public const string Background1 = "Background1";
    /// <summary>
    /// 游戏界面的背景音乐。
    /// </summary>
    public const string Background2 = "Background1";
    /// <summary>
    /// 游戏界面的背景音乐。
    /// </summary>
    public const string Background3 = "Background1";
    /// <summary>
    /// 游戏界面的背景音乐。
    /// </summary>
    public const string Background4 = "Background1";
    /// <summary>
    /// 游戏界面的背景音乐。
    /// </summary>
    public const string Background5 = "Background1";
    /// <summary>
    /// 刷宝龙背景音乐
    /// </summary>
    public const string BackgroundDungeon = "Background1";

    /// <summary>
    /// 使用错误的载具所发出的声音。
    /// </summary>
    public const string Mistake = "mistake";

    #region 第二界面音效
    /// <summary>
    /// 第二界面背景音乐
    /// </summary>
    public const string Background6 = "Background1";
    /// <summary>
    /// 撞击物体声音(区别Crash)
    /// </summary>
    public const string Crash_1 = "crash_1";

    /// <summary>
    /// Boss战输了
    /// </summary>
    public const string BossLose = "boss_lose";

    /// <summary>
    /// Boss攻击
    /// </summary>
    public const string BossAtk1 = "boss_atk1";

    /// <summary>
    /// Boss攻击
    /// </summary>
    public const string BossAtk2 = "boss_atk2";

    /// <summary>
    /// Boss攻击
    /// </summary>
    public const string BossAtk3 = "boss_atk3";

    /// <summary>
    /// Boss攻击
    /// </summary>
    public const string BossAtk4 = "boss_atk4";

    /// <summary>
    /// 玩家攻击
    /// </summary>
    public const string PlayerAtk = "player_atk";

    /// <summary>
    /// 收到电报声音 历险中使用
    /// </summary>
    public const string Scare1 = "scare1";

    /// <summary>
    /// 历险中使用
    /// </summary>
    public const string Scare2 = "scare2";

    /// <summary>
    /// 购买之外的其余点击音效
    /// </summary>
    public const string Up02 = "up02";

    /// <summary>
    /// 购买的按钮音效
    /// </summary>
    public const string Up = "up";

    /// <summary>
    /// 点击领取奖励
    /// </summary>
    public const string Playgame = "playgame";

    /// <summary>
    /// Double holds the same value as DoubleCoin.
    /// </summary>
    public const string Double = "double";

    /// <summary>
    /// 获得磁铁增加持续时间
    /// </summary>
    public const string Magnet = "magnet";
    
    /// <summary>
    /// 秒杀障碍
    /// </summary>
    public const string Crash_2 = "crash_2";
    
    /// <summary>
    /// 飞行
    /// </summary>
    public const string Flying = "flying";

    #endregion

    #region 新增声音
    /// <summary>
    /// 各类飞鱼状态下被攻击发出的声音
    /// </summary>
    public const string Beat = "beat";

    /// <summary>
    /// 各类飞鱼状态下攻击发出的声音
    /// </summary>
    public const string Attack_star = "attack_star";

    /// <summary>
    /// 跃起声音
    /// </summary>
    public const string Star_1 = "star_1";

    /// <summary>
    /// 墨斗鱼常规声音
    /// </summary>
    public const string Star_2 = "star_2";

    /// <summary>
    /// 玉兔鱼常规声音
    /// </summary>
    public const string Star_3 = "star_3";

    /// <summary>
    /// 星辰闪动后生成各种物品的声音，在飞鱼死亡时播放
    /// </summary>
    public const string Star = "Star";

    /// <summary>
    /// 游戏结束胜利播放的声音
    /// </summary>
    public const string Win = "win";

    /// <summary>
    /// Boss奔跑时声音
    /// </summary>
    public const string Boss_1 = "boss_1";

    /// <summary>
    /// 首页和宠物商店中，点击升级后，宠物或者恐龙播放的声音
    /// </summary>
    public const string Home_up = "home_up";

    /// <summary>
    /// 数字累计时发出的滴答声
    /// </summary>
    public const string Home_score = "home_score";

    /// <summary>
    /// 物体减少时发出的瘪塌声
    /// </summary>
    public const string Home_xiaoxie = "home_xiaoxie";

    /// <summary>
    /// 骨头引起的霸王苍鹰俯冲状态
    /// </summary>
    public const string Glide = "glide";

    #endregion
}
