/*
 * Keeps the device and player details for online activities, posts them as JSON to activity server
 * endpoints, and stores each reply's parsed result in fields that callers read afterwards. Each
 * public action first checks reachability and, when offline, calls its callback with false at
 * once. When online, it starts a coroutine chain that builds a JSON body into the shared
 * Activity_JsonData string. PostData picks the URL from a UrlType, sends the request, and passes
 * the reply text to AnalyzeJsonData, which fills the result fields by type and then fires the
 * one-shot sAction_inside callback. The class also keeps a pair of deduplicated "type|value" lists
 * that hand out entries in a fixed value order, and each frame it feeds four skill cooldowns to
 * the main panel and runs a countdown timer.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
/// <summary>
/// Shared state links the calls: entry methods fill the Phone_* fields, request coroutines write
/// Activity_JsonData, and AnalyzeJsonData writes the result fields. Overlapping requests therefore
/// overwrite one another's body and results.
/// </summary>
public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl>
{
    /// <summary>
    /// 活动 response data
    /// </summary>加载活动状态数据
    private bool b_ActivityEnabled;
    /// <summary>
    /// 保存数据后返回结果
    /// </summary>
    public bool b_SaveSuccessful;
    /// <summary>
    /// 是否成功兑换
    /// </summary>
    public bool b_Successful;
    /// <summary>
    /// 回调Action
    /// </summary>
    public System.Action<bool> sAction;
    /// <summary>
    /// One-shot slot: AnalyzeJsonData invokes it with 1 after any reply is parsed and then sets it
    /// to null. Whichever coroutine assigns it last before a reply arrives is the one that gets
    /// called.
    /// </summary>
    public System.Action<int> sAction_inside;

    /// <summary>
    /// When true, every payload builder sends fixed placeholder device values instead of the
    /// Phone_* fields, and PostData and AnalyzeJsonData log the body and reply through
    /// Debug.LogError.
    /// </summary>
    private bool TestIt = false;
    private bool TestActivity = false;
    [HideInInspector]
    public bool pIsGame = false;
    [HideInInspector]
    public bool pIsGameBack = false;
    [HideInInspector]
    public int pFreeGiftCount = 0;
    [HideInInspector]
    public int pInSLGPanelCount = 0;

    [HideInInspector]
    public int pMaxLevel = 20;
    [HideInInspector]
    public int pOpenEndlessIndex = 5;

    /// <summary>
    // Post data
    /// </summary>
    //- - - Basic data 基础数据 - - -
    public string Phone_IMEI = string.Empty;
    public string Phone_IMSI = string.Empty;
    public string Phone_MAC = string.Empty;
    public string Phone_versionCode = string.Empty;
    public string Phone_channelid = string.Empty;
    public string Phone_model = string.Empty;
    public string Phone_system = string.Empty;
    public string AddChars = string.Empty;
    public string AddCharsFirst = string.Empty;
    public string AddCharsSecond = string.Empty;
    public string AddCharsThird = string.Empty;
    public string AddCharsFourth = string.Empty;
    public string AddCharsFifth = string.Empty;
    public string Phone_ActivityType = string.Empty;
    // - - - ServerInfo 提交领取奖励所需要的个人信息 - - -
    public int Phone_AwardID = -1;//奖励ID
    public string Phone_PhoneNum = string.Empty;//手机号
    public string Phone_serName = string.Empty;
    public string Phone_Address = string.Empty;//详细地址
    /// <summary>
    /// The request body for the next PostData. Each request coroutine assigns it and then starts
    /// PostData straight away, because PostData encodes this string into bytes before its first
    /// yield.
    /// </summary>
    private string Activity_JsonData = string.Empty;
    //- - - exchange 奖品兑换的密钥 - - -
    public string Phone_TouShuContent = string.Empty;
    public string Phone_PlayerName = string.Empty;
    public string Phone_Awardaddress = string.Empty;
    public int Awardid = -1;
    public string Phone_awardCode = string.Empty;
    //- - - 关键字 - - -
    private readonly string ActivityEnabled = "ActivityEnabled";  //活动是否开启
    private readonly string UserEnabled = "UserEnabled";    //是否有体力
    private readonly string Probability = "Probability";    //体力按钮取概率后的奖励项
    private readonly string SaveSuccessful = "SaveSuccessful";//领取奖励后保存 {"SaveSuccessful":true}
    private readonly string Successful = "Successful"; //兑换奖励成功状态
    private readonly string AwardPrize = "AwardPrize"; //兑换奖项
    private readonly string isGoods = "isGoods"; //是否具有使用价值

    private readonly string clean = "clean";//是否清理
    private readonly string sumPrice = "sumPrice";//累计金额
    //- - - Post data - - -
    private readonly string IMEI = "IMEI";       //1 手机设备码
    private readonly string imei = "imei";       //TouShu 手机设备码
    private readonly string IMSI = "IMSI";       //2 SIM卡的签约用户的识别码
    private readonly string MAC = "MAC";        //3 路由器地址Mac
    private readonly string versionCode = "versionCode"; //4 手机软件的编码
    private readonly string channelid = "channelid";   //5 PC端资讯渠道号
    private readonly string phone = "phone";//TouShu 用户留下的手机号
    private readonly string Playname = "name";//TouShu 游戏角色名
    private readonly string content = "content";//TouShu 投诉的内容
    private readonly string channelId = "channelId";//TouShu 渠道ID
    private readonly string UserName = "UserName";//SendData 用户名
    private readonly string awardCode = "awardCode";
    private readonly string status = "status";
    private readonly string code = "code";

    private readonly string ActivityType = "ActivityType"; //请求活动类型
    private readonly string AwardID = "AwardID";     //奖励项ID
    private readonly string PhoneNum = "PhoneNum";
    private readonly string serName = "serName";
    private readonly string Address = "Address";

    /// <summary>
    /// Only PhoneBaseJson adds this key, always with the value "2"; the other payload builders
    /// leave it out.
    /// </summary>
    private readonly string userType ="userType"; //用户类型 1 首次玩的用户 2 非首次用户

    private string OnlineDay = "OnlineDay";   //在线天数
    private string OnlineTime = "OnlineTime";

    /// <summary>
    /// - - - URL地址 - - -
    /// </summary>
    //1 活动URL
    public string ExChange = "DuiHuan";
    public string RoundZhuanPan = "ZhuanPan";
    public string GoldenEgg = "eggs";
    public string SummerActivity = "SummerActivity";

    /// <summary>
    /// Set from the UserEnabled field of a power or egg reply, and reset to 1 when that reply fails
    /// to parse.
    /// </summary>
    public int i_UserEnabled = 1;
    /// <summary>
    /// Replaced by the Probability list of each power or egg reply. It becomes null when parsing
    /// fails, so readers must check for null.
    /// </summary>
    public List<int> l_Probability = new List<int>();
    public string s_AwardPrize = string.Empty;
    private int i_isGoods = -1;
    private int i_clean = -1;
    private string s_sumPrice = string.Empty;
    public string s_status = string.Empty;
    public string s_code = string.Empty;

    private readonly string urlActivityOpen = "http://activity.example:9448/act/award.php?act=status";   //是否开启活动
    private readonly string urlActivityPower = "http://activity.example:9448/act/award.php?act=click";   //体力按钮概率
    private readonly string urlActivityPlate = "http://activity.example:9448/act/award.php?act=getAward"; //领取体力奖励
    //兑换
    private readonly string urlExchange = "http://activity.example:9448/act/award.php?act=exchange";   //兑换激活码奖品
    private readonly string urlClean = "http://activity.example:9448/act/award.php?act=clean";       //清理活动数据
    private readonly string urlupdate = "http://activity.example:9448/act/award.php?act=query";//查询是否有更新立即跳转更行游戏页面

    private readonly string urlTouShu = "http://activity.example:9448/complain/index.php";      //求助中心

    private readonly string urlGetCode = "http://activity.example:9448/act/award.php?act=getCode";//获取激活码

    //砸金蛋
    private readonly string urlEggsPower = "http://activity.example:9448/act/award.php?act=eggsclick";     //砸金蛋概率
    private readonly string urlEggsPlate = "http://activity.example:9448/act/award.php?act=getEggsAward";     //砸金蛋

    //暑假活动
    private readonly string urlSummerPlate = "http://activity.example:9448/act/award.php?act=getAward"; //暑假体力奖励

    //2 URL type
    private enum UrlType
    {
        /// <summary>
        /// PostData maps each member to one URL field. NotThing and any unmatched value fall to an
        /// empty URL. UrlSummerPlate is pinned to 12, so the values 11 and 10 are never named.
        /// </summary>
        NotThing, UrlActivityOpen, UrlActivityPower, UrlActivityPlate, UrlExchange, UrlClean, Urlupdate, UrlTouShu
        , UrlGetCode, UrlEggsPower, UrlEggPlate, UrlSummerPlate = 12
    }
    //3 Check
    private bool CheckInternetConnect()
    {
        // Only NetworkReachability.NotReachable counts as offline. Carrier data and local network
        // both pass, even though the server itself is never contacted here.
        return Application.internetReachability == NetworkReachability.NotReachable ? false : true;
    }
    //投诉
    //- - - 投诉 - - -
    public void TouShuContextInfo(string _Phone_PhoneNum
        , string _Phone_PlayerName
        , string _Phone_TouShuContent)
    {
        // Must be called before TouShuAction, because TouShuActionStart reads these three fields
        // when it builds the complaint body.
        Phone_PhoneNum = _Phone_PhoneNum;
        Phone_PlayerName = _Phone_PlayerName;
        Phone_TouShuContent = _Phone_TouShuContent;
    }
    public void TouShuAction(System.Action<bool> _saction = null)
    {
        // Online, the callback is stored in sAction and fired later by the UrlTouShu case of
        // AnalyzeJsonData. Offline, it is called right away with false.
        if (CheckInternetConnect())
        {
            base.StartCoroutine(TouShuActionState_Data(_saction));
        }
        else
        {
            if (_saction != null)
            {
                // Runs synchronously inside the caller's own call. Clearing _saction afterwards
                // only resets the local parameter.
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator TouShuActionState_Data(Action<bool> _saction = null)
    {
        // Stored on the instance because the complaint callback is fired from AnalyzeJsonData, not
        // from this coroutine chain.
        this.sAction = _saction;
        yield return 0;
        yield return base.StartCoroutine(TouShuActionStart(_saction));
    }

    private IEnumerator TouShuActionStart(Action<bool> _saction = null)
    {
        yield return 0;
        JsonData data = new JsonData();
        // The complaint endpoint takes its own lowercase key set (imei, phone, name, content,
        // channelId), not the keys used by the activity payload builders.
        data[imei] = Phone_IMEI;
        data[phone] = Phone_PhoneNum;
        data[Playname] = Phone_PlayerName;
        data[content] = Phone_TouShuContent;
        data[channelId] = Phone_channelid;
        Activity_JsonData = JsonMapper.ToJson(data);
        yield return base.StartCoroutine(PostData(UrlType.UrlTouShu));

    }

    #region - - - ServerInfo 服务器信息本地化 - - -
    public void ServerContextInfo(string _Phone_PhoneNum
        , string _Phone_PlayerName
        , string _Phone_Awardaddress)
    {
        // Fills the fields that ServerActionStart sends as PhoneNum, UserName and Address, so call
        // this before ServerAction.
        Phone_PhoneNum = _Phone_PhoneNum;
        Phone_PlayerName = _Phone_PlayerName;
        Phone_Awardaddress = _Phone_Awardaddress;
    }
    #endregion


    #region - - - 奖品兑换密钥发送请求获取相关信息与网络回调 - - -


    /// <summary>
    /// 初始化上传的数据 + 尝试与服务器建立链接 + 毁掉给玩家提示
    /// </summary>
    /// <param name="_saction">链接成功后回调</param>
    public void ServerAction(string ACType = "", System.Action<bool> _saction = null)
    {
        // Sends the award claim built by ServerActionStart. Offline, the callback gets false
        // immediately; online, it gets true once the reply has been parsed.
        if (CheckInternetConnect())
        {
            base.StartCoroutine(ServerAction_Data(ACType, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator ServerAction_Data(string ACType, Action<bool> _saction = null)
    {
        yield return 0;
        yield return base.StartCoroutine(ServerActionStart(ACType, _saction));
    }
    private IEnumerator ServerActionStart(string ACType, Action<bool> _saction = null)
    {
        yield return 0;
        JsonData data = new JsonData();
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "000000000000000";
            data[IMSI] = "000000000000000";
            data[MAC] = "00:00:00:00:00:00";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }
        data[ActivityType] = ACType;
        // Awardid holds the id stored by the most recent PhoneBaseJsonBackToServer call, or -1 if
        // none has run yet.
        data[AwardID] = Awardid;
        data[PhoneNum] = Phone_PhoneNum;
        data[UserName] = Phone_PlayerName;
        data[Address] = Phone_Awardaddress;
        Activity_JsonData = JsonMapper.ToJson(data);
        // The reply lands in the UrlExchange case of AnalyzeJsonData, which sets b_Successful,
        // s_AwardPrize and i_isGoods before control returns here.
        yield return base.StartCoroutine(PostData(UrlType.UrlExchange));
        // Passing true only means the request finished, even when the server answered with an
        // error. The caller has to read b_Successful to learn the outcome.
        if (_saction != null)
        {
            _saction.Invoke(true);
            _saction = null;
        }
    }
    #endregion

    #region - - -  体力活动 - - -

    public void CheckActivityState(System.Action<bool> _saction)
    {
    }

    private IEnumerator CheckActivityState_Data(System.Action<bool> _saction)
    {
        this.sAction = _saction;
        yield return 0;
        yield return 0;
    }


    //确认体力领取活动是否开启
    /// <summary>
    /// 领取体力
    /// </summary>
    /// <param name="_saction"></param>
    public void EggProbabilityPowerState(System.Action<bool> _saction)
    {
        if (CheckInternetConnect())
        {
            base.StartCoroutine(EggProbabilityPower(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator EggProbabilityPower(Action<bool> _sactionn = null)
    {
        yield return 0;
        // The empty lambda is only a placeholder for the callback slot. EggProbability merely
        // stores it in sAction_inside and sends no request, so the outer callback then fires with
        // true after two frames.
        yield return base.StartCoroutine(EggProbability(GoldenEgg, UrlType.UrlEggsPower, (index) =>
        {
            return;
        }));
        if (_sactionn != null)
        {
            _sactionn.Invoke(true);
            _sactionn = null;
        }
    }
    private IEnumerator EggProbability(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {
        // Stores the callback in sAction_inside, where the next AnalyzeJsonData run, whatever its
        // request type, will invoke and clear it.
        this.sAction_inside = i_saction;
        yield return 0;
    }
    public void EggAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // Claims egg award ID. The UrlEggPlate reply sets b_SaveSuccessful, which the caller
            // reads after its callback gets true.
            base.StartCoroutine(EggPostAwardID(GoldenEgg, UrlType.UrlEggPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator EggPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {

        yield return 0;
        // PhoneBaseJsonBackToServer also records ID in Awardid, so a later ServerAction sends this
        // same award id.
        Activity_JsonData = JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));
        yield return base.StartCoroutine(PostData(urlType));

        if (_saction != null)
        {
            _saction.Invoke(true);
            _saction = null;
        }
    }

    /// <summary>
    /// 领取体力
    /// </summary>
    /// <param name="_saction"></param>
    public void ZhuanPanProbabilityPowerState(System.Action<bool> _saction)
    {
        if (CheckInternetConnect())
        {
            base.StartCoroutine(ZhuanPanProbabilityPower(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator ZhuanPanProbabilityPower(Action<bool> _sactionn = null)
    {
        yield return 0;
        // Like the egg version, this only stores a no-op in sAction_inside and posts nothing
        // before reporting true.
        yield return base.StartCoroutine(ZhuanPanProbability(RoundZhuanPan, UrlType.UrlActivityPower, (index) =>
        {
            return;
        }));
        if (_sactionn != null)
        {
            _sactionn.Invoke(true);
            _sactionn = null;
        }
    }
    private IEnumerator ZhuanPanProbability(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {
        this.sAction_inside = i_saction;
        yield return 0;
    }

    /// <summary>
    /// 领取体力活动转盘
    /// </summary>
    public void ZhuanPanAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // Wheel award claim. It follows the same build, post and callback path as EggAwardID,
            // but uses the wheel ActivityType and UrlActivityPlate.
            base.StartCoroutine(ZhuanPanPostAwardID(RoundZhuanPan, UrlType.UrlActivityPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator ZhuanPanPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {

        yield return 0;
        Activity_JsonData = JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));
        yield return base.StartCoroutine(PostData(urlType));

        if (_saction != null)
        {
            _saction.Invoke(true);
            _saction = null;
        }
    }


    /// <summary>
    /// 暑假
    /// </summary>
    public void SummerAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // Summer award claim. Its reply goes through the UrlSummerPlate case, which also sets
            // b_SaveSuccessful.
            base.StartCoroutine(SummerPostAwardID(SummerActivity, UrlType.UrlSummerPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator SummerPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {

        yield return 0;
        Activity_JsonData = JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));
        yield return base.StartCoroutine(PostData(urlType));

        if (_saction != null)
        {
            _saction.Invoke(true);
            _saction = null;
        }
    }



    #endregion

    #region - - - 奖品兑换 - - -

    public void ExchangeContextInfo(string _Phone_ExchangeCode)
    {
        // Read by ExchangeStart as the awardCode value, so set it before calling ExchangeAction.
        Phone_awardCode = _Phone_ExchangeCode;
    }

    //首先验证兑换码的合法性(获取该激活码的具体信息)
    public void ExchangeAction(System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // Checks the activation code through UrlGetCode. Results arrive in s_status and
            // s_code, not in the exchange fields.
            base.StartCoroutine(Exchange_Data(ExChange, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction.Invoke(false);
                _saction = null;
            }
        }
    }
    private IEnumerator Exchange_Data(string ACType, Action<bool> _saction = null)
    {
        yield return 0;
        yield return base.StartCoroutine(ExchangeStart(ACType, _saction));
    }
    private IEnumerator ExchangeStart(string ACType, Action<bool> _saction = null)
    {
        yield return 0;
        JsonData data = new JsonData();
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            // The code is sent as-is in both branches; only the device fields are replaced by
            // TestIt.
            data[awardCode] = Phone_awardCode;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "000000000000000";
            data[IMSI] = "000000000000000";
            data[awardCode] = Phone_awardCode;
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }

        Activity_JsonData = JsonMapper.ToJson(data);
        // Missing status or code keys, including after a failed request, leave s_status as "0" and
        // s_code empty.
        yield return base.StartCoroutine(PostData(UrlType.UrlGetCode));
        if (_saction != null)
        {
            _saction.Invoke(true);
            _saction = null;
        }
    }
    #endregion

    //7 - -  - Json data 数据整理 - - -
    //- - - Basic data 基础数据 - - -
    private void ActivityFlagCtl(int Ac_index, bool flag = true)
    {

    }
    /// <summary>
    /// 体力活动返回数据参数
    /// </summary>
    private JsonData PhoneBaseJson(string ACType)
    {
        // Base payload of device fields plus ActivityType. It differs from PhoneBasePowerJson only
        // by the added userType.
        JsonData data = new JsonData();
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
            data[userType] = "2";
        }
        else
        {
            data[IMEI] = "000000000000000";
            data[IMSI] = "000000000000000";
            data[MAC] = "00:00:00:00:00:00";
            data[versionCode] = "100";
            data[channelid] = "6000001";
            data[userType] = "2";
        }
        data[ActivityType] = ACType;
        return data;
    }
    /// <summary>
    /// Same device fields and ActivityType as PhoneBaseJson, but without userType.
    /// </summary>
    private JsonData PhoneBasePowerJson(string ACType)
    {
        JsonData data = new JsonData();
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "000000000000000";
            data[IMSI] = "000000000000000";
            data[MAC] = "00:00:00:00:00:00";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }
        data[ActivityType] = ACType;
        return data;
    }
    /// <summary>
    /// 体力活动返回的领取奖项参数
    /// </summary>
    /// <param name="ACType"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    private JsonData PhoneBaseJsonBackToServer(string ACType, int id)
    {
        // Award-claim payload: device fields, ActivityType and AwardID. It also has a side effect
        // on shared state, through Awardid.
        JsonData data = new JsonData();
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "000000000000000";
            data[IMSI] = "000000000000000";
            data[MAC] = "00:00:00:00:00:00";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }
        data[ActivityType] = ACType;
        // Keeps the id on the instance so that ServerActionStart can send it later as AwardID.
        this.Awardid = id;
        data[AwardID] = id;
        return data;
    }

    //8 - -  - Web access 网络访问 - - -
    private IEnumerator CheckAcivityOpen(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {
        // The callback is stored before the first yield, so the AnalyzeJsonData call for this
        // request fires it with 1.
        this.sAction_inside = i_saction;
        yield return 0;
        Activity_JsonData = JsonMapper.ToJson(PhoneBaseJson(ACType));
        yield return base.StartCoroutine(PostData(urlType));
    }

    private IEnumerator CheckActivityClean(string ACType, UrlType urlType, int Ac_index, System.Action<int> i_saction = null)
    {
        this.sAction_inside = i_saction;
        yield return 0;
    }

    /// <summary>
    /// Post the data.
    /// </summary>
    private IEnumerator PostData(UrlType uType)
    {
        // Every request is a POST with a JSON content type. The reply body, or an empty string on
        // error, is passed to AnalyzeJsonData with the same UrlType, and the coroutine completes
        // one frame after parsing.
        Dictionary<string, string> JsonDic = new Dictionary<string, string>();
        JsonDic.Add("Content-Type", "application/json"); //- - - Json data 设置头文件 - - -
        if (TestIt)
        {
            Debug.LogError("Activity_JsonData=" + Activity_JsonData);
        }
        // The body is captured here, synchronously, when the coroutine starts, so later writes to
        // Activity_JsonData do not change a request already in flight.
        byte[] post_data = System.Text.UTF8Encoding.UTF8.GetBytes(Activity_JsonData);
        string t_urt = string.Empty;
        switch (uType)
        {
            case UrlType.UrlActivityOpen:
                t_urt = urlActivityOpen;
                break;
            case UrlType.UrlActivityPower:
                t_urt = urlActivityPower;
                break;
            case UrlType.UrlActivityPlate:
                t_urt = urlActivityPlate;
                break;
            case UrlType.UrlExchange:
                t_urt = urlExchange;
                break;
            case UrlType.UrlClean:
                t_urt = urlClean;
                break;
            case UrlType.Urlupdate:
                t_urt = urlupdate;
                break;

            case UrlType.UrlTouShu:
                t_urt = urlTouShu;
                break;
            case UrlType.UrlGetCode:
                t_urt = urlGetCode;
                break;
            case UrlType.UrlEggsPower:       //砸金蛋概率
                t_urt = urlEggsPower;
                break;
            case UrlType.UrlEggPlate://砸金蛋
                t_urt = urlEggsPlate;
                break;
            case UrlType.UrlSummerPlate://暑假体力奖励
                t_urt = urlSummerPlate;
                break;
            default:
                t_urt = string.Empty;
                break;
        }
        // Passing a byte body makes WWW issue a POST. Yielding the WWW object resumes once the
        // download finishes or fails.
        WWW www = new WWW(t_urt, post_data, JsonDic);

        yield return www;
        // A non-null error discards any text, so every failure is parsed as an empty reply.
        if (www.error != null)
        {
            // Parsing still runs on failure, so the result fields get their fallback values and
            // sAction_inside still fires.
            AnalyzeJsonData(string.Empty, uType);

        }
        else
        {
            AnalyzeJsonData(www.text, uType);
        }
        yield return 0;
    }
    private void AnalyzeJsonData(string content, UrlType uType)
    {
        if (TestIt)
        {
            Debug.LogError("content=" + content + " utype=" + uType);
        }
        // An empty reply becomes a one-key object holding none of the keys the cases test for, so
        // each case takes its fallback branch instead of parsing empty text.
        if (string.IsNullOrEmpty(content)) content = "{\"NoJsonContent\":true}";
        switch (uType)
        {
            // The only place b_ActivityEnabled is set. A missing key counts as a disabled
            // activity.
            case UrlType.UrlActivityOpen:    //此步废弃
                JsonData data1 = JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(data1, ActivityEnabled))
                {
                    this.b_ActivityEnabled = System.Boolean.Parse(data1[ActivityEnabled].ToString());
                }
                else
                {
                    this.b_ActivityEnabled = false;
                }
                break;
            case UrlType.UrlActivityPower:
                OBActivityPower obJson1 = new OBActivityPower();
                try
                {
                    if (this.l_Probability != null)
                    {
                        // Clear empties the existing list object itself. Anyone still holding that
                        // list sees it empty even if parsing below fails and the field is then set
                        // to null.
                        this.l_Probability.Clear();
                    }
                    obJson1 = JsonMapper.ToObject<OBActivityPower>(content);
                    this.l_Probability = obJson1.Probability;
                    this.i_UserEnabled = obJson1.UserEnabled;
                }
                catch
                {
                    // Any exception while mapping the reply into OBActivityPower ends here: no
                    // probabilities, and UserEnabled back to 1.
                    this.l_Probability = null;
                    this.i_UserEnabled = 1;
                }
                break;

            // SaveSuccessful is read through ToString and Boolean.Parse, so a JSON true gives
            // "True", which parses case-insensitively to true. A missing key gives false.
            case UrlType.UrlActivityPlate:   //体力活动：领取体力奖励后保存信息
                data1 = JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(data1, SaveSuccessful))
                {
                    this.b_SaveSuccessful = System.Boolean.Parse(data1[SaveSuccessful].ToString());
                }
                else
                {
                    this.b_SaveSuccessful = false;
                }
                break;
            case UrlType.UrlExchange:        //兑换激活码处理

                data1 = JsonMapper.ToObject(content);

                // All three keys must be present. Otherwise b_Successful is false, the prize is
                // empty, and i_isGoods is 1.
                if (CheckJsonDataHasKey(data1, Successful)
                    && CheckJsonDataHasKey(data1, AwardPrize)
                    && CheckJsonDataHasKey(data1, isGoods))
                {
                    this.b_Successful = System.Boolean.Parse(data1[Successful].ToString());
                    this.s_AwardPrize = data1[AwardPrize].ToString();
                    this.i_isGoods = int.Parse(data1[isGoods].ToString());
                }
                else
                {
                    this.b_Successful = false;
                    this.s_AwardPrize = string.Empty;
                    this.i_isGoods = 1;
                }
                break;
            case UrlType.UrlClean:
                data1 = JsonMapper.ToObject(content);
                // Needs both clean and sumPrice. Otherwise i_clean falls back to -1 and s_sumPrice
                // to empty.
                if (CheckJsonDataHasKey(data1, clean) && CheckJsonDataHasKey(data1, sumPrice))
                {
                    this.i_clean = int.Parse(data1[clean].ToString());
                    this.s_sumPrice = data1[sumPrice].ToString();
                }
                else
                {
                    this.i_clean = -1;
                    this.s_sumPrice = string.Empty;
                }
                break;
            case UrlType.Urlupdate:

                break;

            case UrlType.UrlTouShu:
                // The complaint callback fires with true whenever the request completes, including
                // after a network error. The reply content is never inspected, and sAction stays
                // assigned afterwards.
                if (this.sAction != null)
                {
                    this.sAction.Invoke(true);
                }
                break;
            case UrlType.UrlGetCode:
                data1 = JsonMapper.ToObject(content);

                // Both keys are read as strings. A missing key, or a failed request, leaves
                // s_status as "0", which callers can use to detect failure.
                if (CheckJsonDataHasKey(data1, status) && CheckJsonDataHasKey(data1, code))
                {
                    this.s_status = data1[status].ToString();
                    this.s_code = data1[code].ToString();
                }
                else
                {
                    this.s_status = "0";
                    this.s_code = string.Empty;
                }
                break;
            // Same parsing and fallbacks as the UrlActivityPower case, so egg and wheel power
            // replies share l_Probability and i_UserEnabled.
            case UrlType.UrlEggsPower:    //砸金蛋体力概率
                OBActivityPower obJson2 = new OBActivityPower();
                try
                {
                    if (this.l_Probability != null)
                    {
                        this.l_Probability.Clear();
                    }
                    obJson2 = JsonMapper.ToObject<OBActivityPower>(content);
                    this.l_Probability = obJson2.Probability;
                    this.i_UserEnabled = obJson2.UserEnabled;
                }
                catch
                {
                    this.l_Probability = null;
                    this.i_UserEnabled = 1;
                }
                break;
            case UrlType.UrlEggPlate://砸金蛋奖励发放
                data1 = JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(data1, SaveSuccessful))
                {
                    this.b_SaveSuccessful = System.Boolean.Parse(data1[SaveSuccessful].ToString());
                }
                else
                {
                    this.b_SaveSuccessful = false;
                }
                break;
            case UrlType.UrlSummerPlate://暑假体力奖励保存信息
                data1 = JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(data1, SaveSuccessful))
                {
                    this.b_SaveSuccessful = System.Boolean.Parse(data1[SaveSuccessful].ToString());
                }
                else
                {
                    this.b_SaveSuccessful = false;
                }
                break;
            default:
                break;
        }
        // Runs after every request type, so whichever callback sits in the slot fires once with 1
        // and is then cleared.
        if (this.sAction_inside != null)
        {
            this.sAction_inside.Invoke(1);
            sAction_inside = null;
        }
    }
    public void DebugPhoneInformation()
    {
        // Prints the device fields through Debug.LogError so that they show up in error-filtered
        // logs.
        Debug.LogError("Phone_IMEI=" + Phone_IMEI + "\n Phone_IMSI="
           + Phone_IMSI + "\n Phone_MAC=" + Phone_MAC + "\n Phone_versionCode=" + Phone_versionCode + "\n Phone_channelid=" + Phone_channelid);
    }
    #region - - - Json data ext 其他Json 链接 - - -
    /// <summary>
    /// LitJson maps reply keys to these member names, so the server's keys must be exactly
    /// UserEnabled and Probability.
    /// </summary>
    class OBActivityPower { public int UserEnabled; public List<int> Probability; }
    /// <summary>
    /// Casts the parsed reply to IDictionary and checks for the key. A null reply yields false.
    /// </summary>
    private bool CheckJsonDataHasKey(JsonData _jsondata, string key)
    {
        bool result = false;
        IDictionary data = (IDictionary)_jsondata;
        if (data == null)
        {
            return result;
        }
        if (data.Contains(key))
        {
            result = true;
        }
        return result;
    }
    #endregion

    #region /* Data manager 数据管理 */
    /// <summary>
    /// Two independent pools of "type|value" strings. AddDataInTempList fills both, while each
    /// getter draws from and shrinks only its own list.
    /// </summary>
    private List<string> TempListA = new List<string>();
    private List<string> TempListB = new List<string>();
    [HideInInspector]
    public int ListACount
    {
        get
        {
            return TempListA.Count;
        }
    }
    [HideInInspector]
    public int ListBCount
    {
        get
        {
            return TempListB.Count;
        }
    }
    public void ClearListB()
    {
        TempListB.Clear();
    }
    public void ClearListA()
    {
        TempListA.Clear();
    }
    /// <summary>
    /// 存储并且校验
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void AddDataInTempList(int type, int value)
    {
        // Entries are keyed as "type|value", for example type 3 and value 2 give "3|2". Each list
        // skips the entry only if it already holds it, so the lists can differ after one has been
        // drawn from.
        if (!TempListA.Contains(type.ToString() + "|" + value.ToString()))
        {
            TempListA.Add(type.ToString() + "|" + value.ToString());
        }
        if (!TempListB.Contains(type.ToString() + "|" + value.ToString()))
        {
            TempListB.Add(type.ToString() + "|" + value.ToString());
        }
    }

    /// <summary>
    /// 获取队形A数据源(优先烤炸弹、其次横向直线、最后纵向直线)
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetDataInTempListA()
    {
        return CommonPart(this.TempListA);
    }
    /// <summary>
    /// 获取队形B数据源
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetDataInTempListB()
    {
        return CommonPart(this.TempListB);
    }
    //公共部分方法(消除数据)
    private Dictionary<int, int> CommonPart(List<string> Target)
    {
        // Reorders the list by value priority, then returns and removes its last entry as a
        // single-pair dictionary. Example: ["1|1","2|0","3|0"] sorts to the same order, so "3|0"
        // is returned as {3:0} and removed.
        Dictionary<int, int> _dic = new Dictionary<int, int>();
        List<string> _valiste = SortBySpecialValue(Target);
        int Index = 0;
        if (_valiste.Count >= 1)
        {
            // On an empty list Index stays 0, and the _valiste[0] lookup below throws, so callers
            // must check ListACount or ListBCount first.
            Index = _valiste.Count - 1;
        }
        // The type part becomes the key and the value part the value. With one pair per call, a
        // duplicate key cannot occur.
        _dic.Add(int.Parse(_valiste[Index].Split(new char[] { '|' })[0])
            , int.Parse(_valiste[Index].Split(new char[] { '|' })[1]));
        // Removes the drawn entry from the caller's list, so the next call draws the next entry in
        // priority order.
        Target.Remove(_valiste[Index]);
        return _dic;
    }

    /// <summary>
    /// 优先级重排
    /// </summary>
    /// <param name="originList"></param>
    /// <returns></returns>
    private List<string> SortBySpecialValue(List<string> originList)
    {
        // Collects entries by value in three passes: first value 1, then 2, then 0, each pass
        // keeping the original order. Example: ["5|0","3|1","7|2"] becomes ["3|1","7|2","5|0"].
        List<string> returnList = new List<string>();
        // Read from the back: index starts at 3 and is decremented before use, so it visits
        // bomb[2]=1, bomb[1]=2 and bomb[0]=0.
        int[] bomb = { 0, 2, 1 };
        int index = 3;
        do
        {
            index -= 1;
            for (int i = 0, len = originList.Count; i < len; ++i)
            {
                int tValue = int.Parse(originList[i].Split(new char[] { '|' })[1]);
                if (tValue == bomb[index])
                {
                    returnList.Add(originList[i]);
                }
            }
        } while (originList.Count > returnList.Count);
        return returnList;
    }
    #endregion


    /// <summary>
    /// Returns the constant full round length, not the running countdown; the countdown is in
    /// pGameTime.
    /// </summary>
    public float pGameCount
    {
        get
        {
            return mGameTotalCount;
        }
    }
    public float pGameTime
    {
        get
        {
            return mGameTime;
        }
    }
    public float mGameTime = mGameTotalCount;
    /// <summary>
    /// Full round length in seconds: 15 * 60 * 1 + 1 = 901. Update resets mGameTime to this value
    /// once it reaches zero.
    /// </summary>
    const float mGameTotalCount = 15 * 60 * 1 + 1;

    private DLMainPanel DLMainPanel;
    /// <summary>
    /// The instance is read once, when the component is created, and the countdown is gated on its
    /// GameStar flag.
    /// </summary>
    private RCPlayerData pd = RCPlayerData.Instance;

    void Update()
    {
        // The panel is fetched lazily from the current game state, and this frame returns without
        // touching it. Cooldown updates start on the next frame where the lookup has succeeded.
        if (DLMainPanel == null)
        {
            DLMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>();
            return;
        }
        else
        {
            if (DLMainPanel != null && SEHCharacterManager.Instance.pPlayer != null)
            {
                // Each frame pushes one skill's timers, totals and status flags to its panel fill
                // and label. Skills 2 and 3 pass -1 for the timer and total they do not use.
                DLMainPanel.SkillCD(DLMainPanel.Skill1Fill, SEHCharacterManager.Instance.pPlayer.GetRideRunCDTimer(), SEHCharacterManager.Instance.pPlayer.GetRideRunEftTimer(), SEHCharacterManager.Instance.pPlayer.GetRideRunCDTotal(), SEHCharacterManager.Instance.pPlayer.GetRideRunEftTotal(), SEHCharacterManager.Instance.pPlayer.IsRideRunColdStatue(), SEHCharacterManager.Instance.pPlayer.IsRideRunStatue(), DLMainPanel.Skill1CDTime);
                DLMainPanel.SkillCD(DLMainPanel.Skill2Fill, -1, SEHCharacterManager.Instance.pPlayer.GetTrampleColdTimer(), -1, SEHCharacterManager.Instance.pPlayer.GetTrampleColdTotal(), SEHCharacterManager.Instance.pPlayer.IsRideTrampleStatue(), SEHCharacterManager.Instance.pPlayer.IsRideTrampleColdStatue(), DLMainPanel.Skill2CDTime);
                DLMainPanel.SkillCD(DLMainPanel.Skill3Fill, -1, SEHCharacterManager.Instance.pPlayer.GetRideTailColdTimer(), -1, SEHCharacterManager.Instance.pPlayer.GetRideTailColdTotal(), SEHCharacterManager.Instance.pPlayer.IsRideTailStatue(), SEHCharacterManager.Instance.pPlayer.IsRideTailColdStatue(), DLMainPanel.Skill3CDTime);
                DLMainPanel.SkillCD(DLMainPanel.Skill4Fill, SEHCharacterManager.Instance.pPlayer.GetRideAngryEftTimer(), SEHCharacterManager.Instance.pPlayer.GetRideAngryColdTimer(), SEHCharacterManager.Instance.pPlayer.GetRideAngryEftTotal(), SEHCharacterManager.Instance.pPlayer.GetRideAngryColdTotal(), SEHCharacterManager.Instance.pPlayer.IsAngryStatue(), SEHCharacterManager.Instance.pPlayer.IsRideAngryColdStatue(), DLMainPanel.Skill4CDTime);
            }
        }

        // Counts down only while GameStar is set. Once the time is at or below zero, the next
        // frame resets it to 901, so the countdown repeats.
        if (pd.GameStar)
        {

            if (pGameTime > 0)
            {
                mGameTime -= Time.deltaTime;
            }
            else
            {
                // The decrement can take the value slightly below zero for one frame before this
                // reset restores the full length.
                mGameTime = mGameTotalCount;
            }
        }
    }
}
