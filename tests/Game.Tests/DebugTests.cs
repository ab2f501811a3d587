/*
 * Opens the gift test page and checks that its button 206 shows the gift page with the matching
 * image. It then captures Console output while every Logger method is called, and checks that
 * nothing is printed.
 */
using System;
using System.IO;
using Xunit;

// The debug page that only a developer opens, and the switched-off logger.
[Collection("Engine")]
public class DebugTests
{
    [Fact]
    public void AGiftTestButtonOpensItsGift()
    {
        BootedGame.Start();
        BootedGame.Open<RCGiftTestPanel>();
        Assert.True(UnityEngine.Host.Pointer.Click("RCGiftTestPanel/Btns/Btn206"));
        RCGiftPanel gift = BootedGame.Page<RCGiftPanel>();
        Assert.True(gift.pIsShow);
        // The bracketed name is the gift image's sprite, as UIDump prints it.
        Assert.Contains("[Image/RCat/RCGiftPanel/bg_206]", BootedGame.Describe(gift));
        Assert.True(UnityEngine.Host.Pointer.Click("RCGiftPanel/Content/Gift/BtnClose"));
        Assert.True(UnityEngine.Host.Pointer.Click("RCGiftTestPanel/BtnClose"));
    }

    [Fact]
    public void TheSwitchedOffLoggerPrintsNothingAndThrowsOnlyForANullMessage()
    {
        // The real writer is kept so that finally can restore it.
        TextWriter console = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        try
        {
            Logger.Log("log");
            Logger.LogByType<DebugTests>("log");
            Logger.LogByObject("log", null);
            Logger.Warning("warning");
            Logger.WarningByType<DebugTests>("warning");
            Logger.WarningByObject("warning", null);
            Logger.Error("error");
            Logger.ErrorByType<DebugTests>("error");
            Logger.ErrorByObject("error", null);
            // A null message throws even though nothing is printed.
            Assert.Throws<NullReferenceException>(() => Logger.Log(null));
        }
        finally
        {
            Console.SetOut(console);
        }
        // This reads the captured writer after Console has been restored.
        Assert.Equal("", captured.ToString());
    }
}
