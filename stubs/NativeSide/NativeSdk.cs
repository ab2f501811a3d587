// Stands in for the phone's native SDK side, the part that SystemCaller calls on a phone (no code of
// any real SDK). It shows no ad and grants nothing for one, writes analytics events to the log, shows
// no native screen, and answers every order with a failed bill, delivered the way the phone delivers
// it: a native message (UnitySendMessage) to the GameObject "UICommunicator", from the frame loop.
// Nothing in the game or the player makes a bill pay: only a test's own call to SendBill does.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;

namespace NativeSide
{
    public static class NativeSdk
    {
        public const string Receiver = "UICommunicator";
        public const string PayResult = "OnPayResult";

        static readonly Dictionary<int, string> s_OrderCodes = new Dictionary<int, string>();
        static readonly List<string> s_Bills = new List<string>();
        static NativeMessageLoop s_Loop;

        public static void OnEvent(string category, string action, string label)
        {
            Debug.Log("[native] event " + category + "/" + action + "/" + label);
        }

        /// <summary>The payment SDK keeps each order's code, to write it in the bill.</summary>
        public static void SetupOrderList(int id, string name, string name2, string orderInfo, long price)
        {
            s_OrderCodes[id] = orderInfo;
        }

        /// <summary>No payment can be made here: the order's bill says "failed".</summary>
        public static void OrderItem(int action)
        {
            string code;
            if (!s_OrderCodes.TryGetValue(action, out code))
            {
                Debug.Log("[native] order " + action + ": no such order");
                return;
            }
            Debug.Log("[native] order " + action + ": not paid");
            Send(code + "|failed");
        }

        /// <summary>
        /// For tests only: sends a bill ("orderCode|paid" or "orderCode|failed") as the SDK would
        /// after the player's answer; it takes the place of the bill still pending for that order.
        /// </summary>
        public static void SendBill(string bill)
        {
            string code = bill.Split('|')[0];
            s_Bills.RemoveAll(b => b.Split('|')[0] == code);
            Send(bill);
        }

        public static void ShowAd(string slot) { Debug.Log("[native] ad " + slot + ": none shown, nothing granted"); }
        public static void HideAd(string slot) { Debug.Log("[native] ad " + slot + ": hidden"); }
        public static void ShowBanner(string slot) { Debug.Log("[native] banner " + slot + ": none shown"); }
        public static void ShowScreen(string name) { Debug.Log("[native] " + name + ": no native screen"); }

        public static void QuitGame()
        {
            Debug.Log("[native] quit");
            Application.Quit();
        }

        static void Send(string bill)
        {
            s_Bills.Add(bill);
            if (s_Loop == null)
            {
                GameObject loop = new GameObject("NativeSide");
                Object.DontDestroyOnLoad(loop);
                s_Loop = loop.AddComponent<NativeMessageLoop>();
            }
        }

        // The phone's message queue: each waiting bill goes to the receiver by name in the frame loop,
        // then the loop ends until the next message.
        internal static void Deliver(NativeMessageLoop loop)
        {
            s_Loop = null;
            Object.Destroy(loop.gameObject);
            string[] bills = s_Bills.ToArray();
            s_Bills.Clear();
            foreach (string bill in bills)
            {
                GameObject receiver = GameObject.Find(Receiver);
                if (receiver == null) Debug.Log("[native] no GameObject " + Receiver + " for the bill " + bill);
                else Messages.Send(receiver, PayResult, bill);
            }
        }
    }

    public class NativeMessageLoop : MonoBehaviour
    {
        void Update()
        {
            NativeSdk.Deliver(this);
        }
    }
}
