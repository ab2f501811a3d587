/*
 * Runs each of ActivityOnlineCtl's seven server calls against an ActivityServer process started on
 * a free port, then runs them again with GAME_NETWORK set to none. Call makes one call and pumps
 * engine frames until its callback answers. The fact sets every result field of the controller to
 * a marked value before each call, then checks which fields that call overwrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// ActivityOnlineCtl's award, exchange and odds calls against the activity server stand-in, a
// server that grants nothing (started here, the code's host pointed at it by GAME_HOST_MAP).
[Collection("Engine")]
public class ActivityServerTests
{
    // Makes the call and runs frames until its callback answers (the reply comes over HTTP).
    static bool? Call(Action<Action<bool>> call)
    {
        bool? answer = null;
        call(ok => answer = ok);
        // If the callback never fires, answer stays null after 500 frames and at least five
        // seconds of sleeps; both Assert.True and Assert.False fail on that null.
        for (int i = 0; i < 500 && answer == null; i++)
        {
            BootedGame.Frames(1);
            Thread.Sleep(10);
        }
        return answer;
    }

    static readonly Action<Action<bool>>[] Calls =
    {
        cb => ActivityOnlineCtl.Instance.ServerAction("DuiHuan", cb),
        cb => ActivityOnlineCtl.Instance.ExchangeAction(cb),
        cb => ActivityOnlineCtl.Instance.EggProbabilityPowerState(cb),
        cb => ActivityOnlineCtl.Instance.EggAwardID(3, cb),
        cb => ActivityOnlineCtl.Instance.ZhuanPanProbabilityPowerState(cb),
        cb => ActivityOnlineCtl.Instance.ZhuanPanAwardID(4, cb),
        cb => ActivityOnlineCtl.Instance.SummerAwardID(5, cb),
    };

    [Fact]
    public void EachCallReachesTheServerWhichSavesNoAwardAndRefusesEveryCodeAndWithNoNetworkEachFails()
    {
        BootedGame.Start();
        ActivityOnlineCtl ctl = ActivityOnlineCtl.Instance;
        // Borrows ComplaintTests' free-port probe, so the server listens on a loopback port chosen
        // by the system.
        int port = ComplaintTests.FreePort();
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ActivityServer.dll") + " " + port)
        {
            RedirectStandardOutput = true,
        };
        using (Process server = Process.Start(info))
        {
            // Set inside the using and cleared in finally, so a failed assertion cannot leave
            // later tests mapped to a server that has been killed.
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", "activity.example:9448=127.0.0.1:" + port);
            try
            {
                server.StandardOutput.ReadLine();                          // "listening ...": it is up
                ctl.ExchangeContextInfo("CODE-1234");
                // Index i follows Calls: 0 is ServerAction, 1 is ExchangeAction, and 3, 5 and 6
                // are the award-ID calls. For example, at i = 3 only b_SaveSuccessful changes, to
                // false, while every string stays "granted".
                for (int i = 0; i < Calls.Length; i++)
                {
                    // Every field starts from a value that none of the calls is expected to write,
                    // so each assertion below shows whether call i overwrote it.
                    ctl.b_Successful = ctl.b_SaveSuccessful = true;
                    ctl.s_AwardPrize = ctl.s_status = ctl.s_code = "granted";
                    Assert.True(Call(Calls[i]));
                    Assert.Equal(i != 0, ctl.b_Successful);                  // only the exchange reads a grant
                    Assert.Equal(i == 0 ? "" : "granted", ctl.s_AwardPrize);
                    Assert.Equal(i == 1 ? "0" : "granted", ctl.s_status);    // the code is refused
                    Assert.Equal(i == 1 ? "" : "granted", ctl.s_code);
                    Assert.Equal(i != 3 && i != 5 && i != 6, ctl.b_SaveSuccessful); // no award is saved
                }
                // Awardid keeps the argument of the award-ID call that ran last, SummerAwardID(5).
                Assert.Equal(5, ctl.Awardid);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_HOST_MAP", null);
                // Waiting for the exit makes sure the server is gone before the offline half runs.
                server.Kill();
                server.WaitForExit();
            }
        }

        // With no network, each call must answer false within Call's frame limit, not leave the
        // answer null.
        Environment.SetEnvironmentVariable("GAME_NETWORK", "none");
        try
        {
            foreach (Action<Action<bool>> call in Calls) Assert.False(Call(call));
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_NETWORK", null);
        }
    }
}
