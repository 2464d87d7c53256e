using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the host does (host/): the app started once per test run, then the user's
// commands, each answered with what it showed and the status line.
public static class HostGame
{
    static bool s_started;

    /// <summary>
    /// Runs the commands in order and returns only the last one's output. With no commands it still
    /// starts the app and returns an empty string.
    /// </summary>
    public static string Run(params string[] lines)
    {
        Start();
        string shown = string.Empty;
        foreach (string line in lines)
        {
            shown = Host.Commands.Run(line);
        }
        return shown;
    }

    static void Start()
    {
        if (s_started)
        {
            return;
        }
        string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("FIREBASE_STORAGE_PATH", Path.Combine(dataPath, "cloud"));
        Host.Program.Start();
        // This is set only after Start returns, so a start that throws is tried again by the next
        // test.
        s_started = true;
    }
}
