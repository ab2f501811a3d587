/*
 * These tests drive the host bridge through the game's own PurchaseManager, UIManager and pages.
 * They run in the shared engine, except the last, which runs the player program. An order placed
 * with OrderItem always ends unpaid on the native side. NativeSdk.SendBill injects a bill of the
 * form "CODE|paid", which grants only when its code is known and its order is still open. The
 * Listener records every success and failure callback. Each test unregisters its listener and puts
 * back SystemCaller's private settings in a finally block, so the shared game is left as the other
 * tests expect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using NativeSide;
using UnityEngine;
using UnityEngine.Host;
using Pointer = UnityEngine.Host.Pointer;
using Xunit;

// The host bridge through the game's own code: orders end unpaid on the phone's native-side
// stand-in, only a bill that the test itself pays grants, ads grant nothing, gift packs and the
// reward popup.
[Collection("Engine")]
public class PurchaseTests
{
    // A purchase listener, as the game's pages register one.
    class Listener : IPurchase
    {
        /// <summary>
        /// Callbacks in arrival order, each success recorded with its type.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public void onPurchaseSuccessed(int type) { Calls.Add("paid " + type); }
        public void onPurchaseFailed() { Calls.Add("failed"); }
    }

    [Fact]
    public void ABillPaysOnlyForAKnownCodeThatWasOrderedAndThatTheTestPaid()
    {
        BootedGame.Start();
        Listener listener = new Listener();
        PurchaseManager.Instance.RegisterNotify(listener);
        try
        {
            NativeSdk.SendBill("ORDER002|paid");          // known code, never ordered
            NativeSdk.SendBill("NOSUCHCODE|paid");        // unknown code: no one is told
            BootedGame.Frames(1);
            PurchaseManager.Instance.OrderItem(3);        // the native side answers "failed"
            BootedGame.Frames(1);
            NativeSdk.SendBill("ORDER003|paid");          // too late: that order has ended
            BootedGame.Frames(1);
            PurchaseManager.Instance.OrderItem(4);
            NativeSdk.SendBill("ORDER004|paid");          // the test pays before the answer comes
            // Three frames let both the bill and the native side's later answer be delivered.
            BootedGame.Frames(3);
            // The list holds exactly these four calls. Order 4's own unpaid answer, which comes
            // after its bill, adds nothing further.
            Assert.Equal(new[] { "failed", "failed", "failed", "paid 4" }, listener.Calls);
            // A pair is valid only with both a code and the "paid" state; "failed" or a bare code
            // is not.
            Assert.False(new IAPPair("ORDER004|failed").IsVaild());
            Assert.False(new IAPPair("ORDER004").IsVaild());
        }
        finally
        {
            PurchaseManager.Instance.UnRegisterNotify(listener);
        }
    }

    [Fact]
    public void OnlyABillTheTestPaysGrantsPack206WithTheRewardPopupWhichClosesAfterTwoSecondsCallingBack()
    {
        BootedGame.Start();
        RCPlayerData pd = RCPlayerData.Instance;
        int coins = pd.GetPropNum(20004);
        List<bool> done = new List<bool>();
        UIManager.Instance.GiftClick(206, done.Add);
        RCGiftPanel gift = BootedGame.Page<RCGiftPanel>();
        PurchaseManager.Instance.OrderItem(6);          // the order that pack 206 places
        BootedGame.Frames(2);
        // The first order ends unpaid, so there are no coins and the gift page stays open.
        Assert.Equal(coins, pd.GetPropNum(20004));
        Assert.True(gift.gameObject.activeSelf);

        PurchaseManager.Instance.OrderItem(6);
        NativeSdk.SendBill("ORDER006|paid");
        BootedGame.Frames(2);
        Assert.False(gift.gameObject.activeSelf);
        Assert.Equal(coins + 5000, pd.GetPropNum(20004));
        RCGetPanel popup = BootedGame.Page<RCGetPanel>();
        // Pack 206 shows three item slots in the reward popup.
        Assert.Equal(3, popup.transform.Find("Content/Item").Cast<Transform>().Count(t => t.gameObject.activeSelf));
        // At 30 frames a second (as the round tests count 45 frames for 1.5 s), 2 + 55 frames is
        // 1.9 s, still short of the popup's 2 s. Ten more frames pass it, and the callback gets
        // true.
        BootedGame.Frames(55);
        Assert.Empty(done);
        BootedGame.Frames(10);
        Assert.Equal(new[] { true }, done);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void TheFreePackIsClaimedIntoTheSave()
    {
        BootedGame.Start();
        BootedGame.Open<RCGiftTestPanel>();
        int coins = RCPlayerData.Instance.GetPropNum(20004);
        Assert.True(Pointer.Click("RCGiftTestPanel/Btns/Btn213"));
        RCGiftPanel gift = BootedGame.Page<RCGiftPanel>();
        // The free pack is shown without a close button, so Buy is the only way out.
        Assert.False(gift.transform.Find("Content/Gift/BtnClose").gameObject.activeSelf);
        Assert.True(Pointer.Click("RCGiftPanel/Content/Gift/Buy/BtnBuy"));
        BootedGame.Frames(2);
        Assert.False(gift.gameObject.activeSelf);
        Assert.Equal(coins + 500, RCPlayerData.Instance.GetPropNum(20004));
        // Saving writes the coin count as a "20004:<count>" entry in the save file.
        RCPlayerData.Instance.Save();
        Assert.Contains("\"20004:" + (coins + 500) + "\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "RCPlayerData.json")));
        // Closes the test panel so the menu is left as it was.
        Pointer.Click("RCGiftTestPanel/BtnClose");
    }

    [Fact]
    public void ClosingPack206OrdersOnlyWherePaymentForCancelSaysSoAndTheOrderEndsUnpaidAndNoSwitchOpensAGate()
    {
        BootedGame.Start();
        Listener listener = new Listener();
        PurchaseManager.Instance.RegisterNotify(listener);
        // The private settings object is read through reflection so that the finally block can
        // restore the shipped one.
        FieldInfo settings = typeof(SystemCaller).GetField("mSettings", BindingFlags.NonPublic | BindingFlags.Instance);
        object shipped = settings.GetValue(SystemCaller.Instance);
        int coins = RCPlayerData.Instance.GetPropNum(20004);
        try
        {
            List<bool> closed = new List<bool>();
            UIManager.Instance.GiftClick(206, closed.Add);
            Assert.True(Pointer.Click("RCGiftPanel/Content/Gift/BtnClose"));
            BootedGame.Frames(2);
            // With the shipped settings, closing pack 206 places no order, so the listener hears
            // nothing.
            Assert.Empty(listener.Calls);

            // A settings file may move that switch, but not the purchase gates.
            settings.SetValue(SystemCaller.Instance, JsonMapper.ToObject("{\"PaymentForCancel\": 1, \"BTOffice\": 1, \"PublishMentGame\": 0}"));
            // BTOffice stays 0 and PublishMentGame stays 1, whatever the file says.
            Assert.Equal(0, SystemCaller.Instance.BTOffice());
            Assert.Equal(1, SystemCaller.Instance.PublishMentGame());
            UIManager.Instance.GiftClick(206, closed.Add);
            Assert.True(Pointer.Click("RCGiftPanel/Content/Gift/BtnClose"));
            BootedGame.Frames(2);
            // Now closing does place an order, and it ends unpaid with a single failure.
            Assert.Equal(new[] { "failed" }, listener.Calls);
            // Both closes call back false, and no coins are granted.
            Assert.Equal(new[] { false, false }, closed);
            Assert.Equal(coins, RCPlayerData.Instance.GetPropNum(20004));
        }
        finally
        {
            // Restores the shipped settings even if an assertion failed, since the engine is
            // shared.
            settings.SetValue(SystemCaller.Instance, shipped);
            PurchaseManager.Instance.UnRegisterNotify(listener);
        }
    }

    [Fact]
    public void ThePlayersGiftsOrdersAndAdsEndUnpaidWithNothingGrantedAndAreLogged()
    {
        // One run walks through the gift chain, the diamond shop's four items and the ad buttons,
        // then prints the screen.
        string output = PlayerRun.Run(
            "frames 120\nclick RCMainPanel/testGift\nclick Content/Gift/Buy/BtnBuy\nframes 3\n" +
            "click Content/Gift/BtnClose\nclick Content/Gift/BtnClose\nclick Content/Gift/BtnClose\nclick Content/Gift/BtnClose\n" +
            "click Content/Gift/BtnClose\nframes 3\n" +
            "click RCMainPanel/DLInfomation\nclick UICoinDiamond/Diamond/Puls\nclick partner2/Btn\nclick Panel/Partner/BugBtn\n" +
            "click Setting/Shop\nclick Panel/Shop/Diamond\nclick shopItem_11/Btn\nclick shopItem_12/Btn\nclick shopItem_13/Btn\nclick shopItem_14/Btn\n" +
            "frames 3\nscreen\n");
        Assert.Contains("[native] event 3/新手礼包/1", output);              // pack 201's Buy: nothing ordered
        Assert.Contains("index=210", output);                               // each Close led to the next pack
        Assert.DoesNotContain("purchase/6/", output);                       // PaymentForCancel 0: 206 closes freely
        // Each of orders 1 to 5 reaches the native side and is logged as not paid.
        foreach (int order in new[] { 1, 2, 3, 4, 5 })
            Assert.Contains("[native] order " + order + ": not paid", output);
        Assert.Equal(5, output.Split("购买失败").Length - 1);                 // the page's purchase-failed path
        Assert.Contains("[native] ad 1: hidden", output);
        Assert.Contains("[native] ad 6: none shown, nothing granted", output);
        // The coin and diamond counts are still 1000 and 100, so nothing was granted along the
        // way.
        Assert.Contains("Coin\n        Text \"1000\"", output);
        Assert.Contains("Diamond\n        Text \"100\"", output);
    }
}
