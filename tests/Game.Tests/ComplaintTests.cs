/*
 * Drives the complaint page through clicks and typed fields. An empty form gives a tip, and a
 * filled one is posted to an ActivityServer process on a free loopback port, whose output then
 * shows the posted body. Send is shared by two facts: it fills the three fields, maps the host,
 * clicks send, pumps frames until the tip page is active, and returns the tip's description.
 * FreePort is also used by ActivityServerTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

// The complaint page posts to the activity server stand-in (started here on a free port, the
// code's host pointed at it by GAME_HOST_MAP); the about page shows the channel's text.
[Collection("Engine")]
public class ComplaintTests
{
    /// <summary>
    /// The tip expected after a filled form is sent, both with a server and with no one listening.
    /// </summary>
    const string Received = "已收到投诉,谢谢您的反馈,我们将尽快回复";

    internal static int FreePort()
    {
        // Port 0 makes the system pick a free port; stopping the listener at once frees that port
        // for the server process.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Sends the filled-in form with the code's host mapped to 127.0.0.1:port; the tip it ends with.
    static string Send(int port)
    {
        RCComplaintPanel page = BootedGame.Open<RCComplaintPanel>();
        // Each field gets its own name plus " text"; the last fact looks for "InputMsg text" in
        // the server's output.
        foreach (string field in new[] { "InputMsg", "InputPhone", "InputName" })
            page.transform.Find("Content/" + field).GetComponent<InputField>().text = field + " text";
        Environment.SetEnvironmentVariable("GAME_HOST_MAP", "activity.example:9448=127.0.0.1:" + port);
        try
        {
            Assert.True(Pointer.Click("RCComplaintPanel/Content/BtnSend"));
            RCTipPanel tip = null;
            // Waits for the tip to be active, not only made, for up to 500 frames with a 10 ms
            // sleep each.
            for (int i = 0; i < 500 && (tip == null || !tip.gameObject.activeSelf); i++)
            {
                BootedGame.Frames(1);
                Thread.Sleep(10);
                tip = BootedGame.Page<RCTipPanel>();
            }
            string shown = BootedGame.Describe(tip);
            // Closing the tip matters: the wait above ends as soon as a tip is active, so a tip
            // left open would end the next Send's wait at once.
            Pointer.Click("RCTipPanel/Content/BtnConfirm");
            return shown;
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", null);
            // Hiding the page here lets the next Send open it again from a hidden state.
            page.Hide();
        }
    }

    [Fact]
    public void AnEmptyFormIsRefusedAndAFilledOneIsPostedToTheServer()
    {
        BootedGame.Start();
        Assert.True(Pointer.Click("FunBtns/LeftTopBtns/BtnComplaint"));
        RCComplaintPanel page = BootedGame.Page<RCComplaintPanel>();
        Assert.Contains("客服QQ：暂无", BootedGame.Describe(page));
        // With all fields empty, the send click shows the fill-in tip.
        Assert.True(Pointer.Click("RCComplaintPanel/Content/BtnSend"));
        Assert.Contains("请将内容填写完整", BootedGame.Describe(BootedGame.Page<RCTipPanel>()));
        Pointer.Click("RCTipPanel/Content/BtnConfirm");

        int port = FreePort();
        string dll = Path.Combine(AppContext.BaseDirectory, "ActivityServer.dll");
        Assert.True(File.Exists(dll), "the tests reference stubs/ActivityServer, which puts it beside them");
        ProcessStartInfo info = new ProcessStartInfo("dotnet", dll + " " + port)
        {
            RedirectStandardOutput = true,
        };
        using (Process server = Process.Start(info))
        {
            try
            {
                // ReadLine blocks until the server prints its first line, so nothing is posted
                // before it listens.
                Assert.StartsWith("listening", server.StandardOutput.ReadLine());
                Assert.Contains(Received, Send(port));
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
            // The server has exited by now, so ReadToEnd returns the rest of its output, which
            // must include the posted JSON's content field.
            Assert.Contains("\"content\":\"InputMsg text\"", server.StandardOutput.ReadToEnd());
        }
    }

    [Fact]
    public void WithNoServerTheReplyIsIgnoredAndWithNoNetworkTheErrorIsShown()
    {
        BootedGame.Start();
        // Nothing listens on a fresh free port, yet Send still ends on the Received tip.
        Assert.Contains(Received, Send(FreePort()));
        Environment.SetEnvironmentVariable("GAME_NETWORK", "none");
        try
        {
            // With GAME_NETWORK set to none, the network error tip shows instead.
            Assert.Contains("网络异常,请稍后再试", Send(FreePort()));
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_NETWORK", null);
        }
    }

    [Fact]
    public void TheAboutPageShowsTheChannelsText()
    {
        BootedGame.Start();
        RCAboutPanel page = BootedGame.Open<RCAboutPanel>();
        // UIDump writes newlines as \n, so the expected text escapes the channel's newlines the
        // same way.
        Assert.Contains("Text \"" + SystemCaller.Instance.AboutInfo().Replace("\n", "\\n") + "\"", BootedGame.Describe(page));
        // Without this check, the Contains above would pass if the about text were empty.
        Assert.NotEqual("", SystemCaller.Instance.AboutInfo());
        Assert.True(Pointer.Click("RCAboutPanel/BtnClose"));
        // The close button deactivates the page's GameObject.
        Assert.False(page.gameObject.activeSelf);
    }
}
