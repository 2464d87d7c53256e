using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Stands in for the Unity player: builds each scene's objects, loads scene 0 ("Startup"),
    /// runs the player loop and passes on the user's commands (one a line on standard input,
    /// or the same lines as arguments). After each command it prints one status line.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            //the game writes and parses dates in the device culture and DataManager.DateCulture (en-US)
            CultureInfo culture = new CultureInfo("en-US");
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = culture;

            SceneManager.sceneBuilder = Scenes.Build;
            SceneManager.LoadScene(Scenes.Startup);
            Frames.SettleIn(Scenes.Startup);

            foreach (string line in Lines(args))
            {
                Commands.Run(line);
                if (Commands.QuitRequested)
                {
                    break;
                }
            }
            return 0;
        }

        static IEnumerable<string> Lines(string[] args)
        {
            if (args.Length > 0)
            {
                foreach (string arg in args)
                {
                    yield return arg;
                }
                yield break;
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                yield return line;
            }
        }
    }
}
