using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// The tests share one engine and the process environment: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the player program, as a person at the terminal would, with its own save folder.
static class PlayerRun
{
    public static string Run(string commands, string dataPath = null)
    {
        dataPath ??= Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        info.Environment["GAME_DATA_PATH"] = dataPath;
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(commands.Replace("\r", ""));
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    // The screens that the run's screen commands printed, in order.
    public static string[] Screens(string output)
    {
        return output.Split("== screen").Skip(1).ToArray();
    }

    // A save folder holding the given save (none for null), for a run to start from.
    public static string NewSave(string json)
    {
        string save = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"))).FullName;
        if (json != null) File.WriteAllText(Path.Combine(save, "RCPlayerData.json"), json);
        return save;
    }
}
