using System;
using System.IO;
using UnityEngine;
using UnityEngine.Host;

// The game booted once in this test process, as player/Program.cs boots it, for what only a test
// can do: pay a bill, type into a field. Its save goes to a temporary folder.
static class BootedGame
{
    static bool s_Started;

    public static void Start()
    {
        if (s_Started) return;
        s_Started = true;
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        new GameObject("GameInterface").AddComponent<GameInterface>();
        Frames(120);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // A page that the game has made (without handing it new data).
    public static T Page<T>() where T : UIBoxBase
    {
        return GameStateManager.Instance.pCurrentGS.GetUIPage<T>();
    }

    // A page that only a test opens: the game has no way to it.
    public static T Open<T>() where T : UIBoxBase
    {
        T page = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>();
        page.Show();
        return page;
    }

    // The page's elements and texts, as the player's screen command prints them.
    public static string Describe(UIBoxBase page)
    {
        return string.Join("\n", UIDump.Describe(page.gameObject));
    }

    // Frames until done holds (at most the given number of them).
    public static void Until(Func<bool> done, int frames = 600)
    {
        for (int i = 0; i < frames && !done(); i++) Frames(1);
        Xunit.Assert.True(done());
    }
}
