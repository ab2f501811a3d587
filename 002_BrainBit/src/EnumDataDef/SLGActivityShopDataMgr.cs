/*
 * Groups enums for the audio channel, activity and shop pages, prop data identifiers, daily slots,
 * causes of death, UI window kinds and tip dialog choices in their own namespace. Its AudioType
 * has the same name as the global AudioType, so code that sees both must qualify which one it
 * means.
 */
namespace EnumDataDef
{
    public enum AudioType
    {
        BgMusic,
        Sound
    }
    public enum DLActivityPage
    {
        /// <summary>
        /// Pages are numbered from 1, so Activity05 is 5 and 0 matches no page.
        /// </summary>
        Activity01 = 1, //活动页面1，转盘
        Activity02, //活动页面2，刮刮刮
        Activity03, //活动页面3，大富翁
        Activity04, //活动页面4，拉环
        Activity05, //活动页面5，扭蛋
    }
    public enum DLPropDataName
    {
        /// <summary>
        /// The ids run from 20001 to 20030 with no 20007, then jump to 20105 for the star props.
        /// </summary>
        ownshield = 20001,
        ownmagnet = 20002,
        ownsprint = 20003,
        /// <summary>
        /// owngold (20004) and owndiamond (20005) have the same values as EGlobalPropID.Coin and
        /// Diamond, so casting between the two enums keeps those two entries.
        /// </summary>
        owngold = 20004,
        owndiamond = 20005,
        ownenergy = 20006,
        sdkPayment = 20008,
        ownTotem = 20009, //土龙木乃伊
        u = 20010,
        ownfreereborn = 20011,
        ownAward = 20012,
        ownPhoneBill = 20013,
        q = 20014,
        ownEgg = 20015,
        phone10Bill = 20016,
        phone30Bill = 20017,
        phone50Bill = 20018,
        phone100Bill = 20019,
        ownDoll = 20020,
        jingdong300Bill = 20021,
        jingdong1000Bill = 20022,
        h = 20023,
        g = 20024,
        f = 20025,
        e = 20026,
        d = 20027,
        c = 20028,
        b = 20029,
        a = 20030,

        prop_YellowStar = 20105,
        prop_OrangeStar = 20106,
        prop_BlueStar = 20107,
    }
    public enum DLShopPage
    {
        /// <summary>
        /// Starts at 1 like DLActivityPage, so WeiXinPage is 5.
        /// </summary>
        GiftPage = 1, //礼包页面
        RolePage, //角色解锁
        PropPage, //道具页面
        EnergyPage, //体力页面
        WeiXinPage, //微信礼包页面
    }
    /// <summary>
    /// One through Seven are 0 to 6, Cycle is 7 and Flag is 8.
    /// </summary>
    public enum Daily
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Cycle,
        Flag,
    }
    public enum DeadType
    {
        FrontColliderDead,
        OutOfRoadDead,
        HpLessDead
    }
    public enum EUI_TYPE
    {
        Normal,
        Modal,
        Tips,
    }
    public enum TipType
    {
        Confirm,
        Cancle,
        BuyCancel,
    }
}
