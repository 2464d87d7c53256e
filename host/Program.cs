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
    public static class Program
    {
        static int Main(string[] args)
        {
            Start();
            foreach (string line in Lines(args))
            {
                string status = Commands.Run(line);
                if (status != null)
                {
                    Console.WriteLine(status);
                }
                if (Commands.QuitRequested)
                {
                    break;
                }
            }
            return 0;
        }

        /// <summary>
        /// What the player does when the app starts: scene 0 is loaded and its scripts run
        /// </summary>
        public static void Start()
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
