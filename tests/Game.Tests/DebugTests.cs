using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The debug pages and small scripts that only a scene or a developer starts.
[Collection("Engine")]
public class DebugTests
{
    [Fact]
    public void TheSmallScriptsRunAsASceneStartsThemAndAHidePrefabHidesOnItsFirstUpdate()
    {
        string output = PlayerRun.Run("frames 120\nadd NewBehaviourScript\nadd SceneBase\nadd Entity\nadd RenderVis\nadd HidePrefabs\nadd ResetTweenScript\nframes 3\nscreen\n");
        foreach (string type in new[] { "NewBehaviourScript", "SceneBase", "Entity", "RenderVis", "ResetTweenScript" })
            Assert.Contains("world " + type + " (0.0, 0.0, 0.0)", output);
        Assert.DoesNotContain("world HidePrefabs", output);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void TheGiftTestPageHasOneButtonPerGiftAndTheEmptyPagesOpenAndClose()
    {
        BootedGame.Start();
        RCGiftTestPanel gifts = BootedGame.Open<RCGiftTestPanel>();
        string shown = BootedGame.Describe(gifts);
        foreach (int id in ConfigDataT<DLGiftData>.dataMap.Keys) Assert.Contains("    Btn" + id + "\n      Text \"" + id + "\"", shown);
        Assert.Equal(ConfigDataT<DLGiftData>.dataMap.Count, shown.Split('\n').Count(line => line.StartsWith("    Btn")));
        Assert.True(UnityEngine.Host.Pointer.Click("RCGiftTestPanel/BtnClose"));
        Assert.False(gifts.gameObject.activeSelf);

        foreach (UIBoxBase page in new UIBoxBase[] { BootedGame.Open<RCGoldmemberPanel>(), BootedGame.Open<UipBlock>() })
        {
            Assert.True(page.gameObject.activeSelf);
            page.Hide();
            Assert.False(page.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheSwitchedOffLoggerPrintsNothingAndThrowsOnlyForANullMessage()
    {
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
            Assert.Throws<NullReferenceException>(() => Logger.Log(null));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("", captured.ToString());
    }
}
