using System.Collections;
using System.Globalization;
using UnityEngine;
using LitJson;
using NativeSide;

/// <summary>
/// The bridge to the phone's native side: analytics events, ads, payments, support screens, and
/// the publisher's switches, which ship with the game in Resources/Config/SystemCaller.json.
/// The two switches that decide what a purchase sells (BTOffice, PublishMentGame) are the store
/// build's values and are not read from the file.
/// </summary>
public class SystemCaller
{
    private const string SETTINGS_PATH = "Config/SystemCaller";
    private JsonData mSettings;

    /// <summary>
    /// The same object as SingletonNoMono&lt;SystemCaller&gt;.Instance: there is one bridge.
    /// </summary>
    public static SystemCaller Instance
    {
        get { return SingletonNoMono<SystemCaller>.Instance; }
    }

    public SystemCaller()
    {
        TextAsset asset = Resources.Load<TextAsset>(SETTINGS_PATH);
        if (asset == null)
        {
            Debug.LogError("SystemCaller: no settings at Resources/" + SETTINGS_PATH);
            mSettings = new JsonData();
            mSettings.SetJsonType(JsonType.Object);
        }
        else
        {
            mSettings = JsonMapper.ToObject(asset.text);
        }
    }

    #region 设置
    private string GetText(string key)
    {
        return ((IDictionary)mSettings).Contains(key) && mSettings[key] != null ? mSettings[key].ToString() : string.Empty;
    }

    private int GetSwitch(string key)
    {
        int value;
        return int.TryParse(GetText(key), out value) ? value : 0;
    }
    #endregion

    #region 开关
    public int BTOffice() { return 0; }
    public int PublishMentGame() { return 1; }
    public int V_AD_Function() { return GetSwitch("V_AD_Function"); }
    public int V_Image_Function() { return GetSwitch("V_Image_Function"); }
    public int VersionType_Function() { return GetSwitch("VersionType_Function"); }
    public int BoardA_Function() { return GetSwitch("BoardA_Function"); }
    public int BoardB_Function() { return GetSwitch("BoardB_Function"); }
    public int BoardD_Function() { return GetSwitch("BoardD_Function"); }
    public int Buy_Function() { return GetSwitch("Buy_Function"); }
    public int DropC_Function() { return GetSwitch("DropC_Function"); }
    public int DropD_Function() { return GetSwitch("DropD_Function"); }
    public int GameAct_Function() { return GetSwitch("GameAct_Function"); }
    public int MoreGame_Function() { return GetSwitch("MoreGame_Function"); }
    public int OfficialAccount_Control() { return GetSwitch("OfficialAccount_Control"); }
    public int PackageType() { return GetSwitch("PackageType"); }
    public int PaymentForCancel() { return GetSwitch("PaymentForCancel"); }
    public int ScreenControl() { return GetSwitch("ScreenControl"); }
    public int ShowTipHD_Function() { return GetSwitch("ShowTipHD_Function"); }
    public int ShowTip_Function() { return GetSwitch("ShowTip_Function"); }
    public int TouShu_Ctl() { return GetSwitch("TouShu_Ctl"); }

    public float PackageDelayTime()
    {
        float value;
        return float.TryParse(GetText("PackageDelayTime"), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
    }

    public string AboutInfo() { return GetText("AboutInfo"); }
    public string TouShuQQNumber() { return GetText("TouShuQQNumber"); }
    public string TouShuPhoneNumber() { return GetText("TouShuPhoneNumber"); }
    #endregion

    #region 原生调用
    public void OnEvent(string category, string action, string label)
    {
        NativeSdk.OnEvent(category, action, label);
    }

    /// <summary>
    /// Registers one PaymentData row with the payment SDK, which answers an order by its code.
    /// </summary>
    public void SetupOrderList(int id, string name, string name2, string orderInfo, long price)
    {
        NativeSdk.SetupOrderList(id, name, name2, orderInfo, price);
    }

    /// <summary>
    /// Starts the native payment; its bill comes back to UICommunicator.
    /// </summary>
    public void OrderItem(int action)
    {
        NativeSdk.OrderItem(action);
    }

    public void DisplayADNotify(string slot) { NativeSdk.ShowAd(slot); }
    public void HideADNotify(string slot) { NativeSdk.HideAd(slot); }
    public void DisplayBannerNotify(string slot) { NativeSdk.ShowBanner(slot); }

    public void QuitGame() { NativeSdk.QuitGame(); }
    public void PackageBuy_Click() { NativeSdk.ShowScreen("PackageBuy_Click"); }
    public void GameActStart_Function() { NativeSdk.ShowScreen("GameActStart_Function"); }
    public void MoreGameStart_Function() { NativeSdk.ShowScreen("MoreGameStart_Function"); }
    public void TouShuQQUI_Show() { NativeSdk.ShowScreen("TouShuQQUI_Show"); }
    public void TouShuPhoneUI_Show() { NativeSdk.ShowScreen("TouShuPhoneUI_Show"); }
    #endregion
}
