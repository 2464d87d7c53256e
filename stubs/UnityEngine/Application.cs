// Stand-in for Unity's Application, Screen and Input (UnityEngine): paths, the Android platform, recorded OpenURL/Quit, screen orientation, no input unless set.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string s_PersistentDataPath;

        // GAME_DATA_PATH, else "save" in the working directory; created on first use.
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
                    Directory.CreateDirectory(path);
                    s_PersistentDataPath = path;
                }
                return s_PersistentDataPath;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        // the game is built for Android (its notification plug-in is Android's)
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android; } }
        /// <summary>
        /// Always reports a local network, where Unity reports the device's real connection, so
        /// code paths for having no connection are never reached here.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// A fixed value here, where Unity reads the version from the build's player settings.
        /// </summary>
        public static string version = "1.0";

        // What OpenURL and Quit were last asked for.
        public static string lastOpenedURL;
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            // Unlike Unity, where Quit ends the application, the process keeps running here: it
            // only records the request and saves player prefs if they were loaded.
            PlayerPrefs.SaveIfLoaded();
            Debug.Log("Application.Quit");
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4 }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static int width = 1920;
        public static int height = 1080;
    }

    // Nothing is drawn: the capture writes an empty file where the screenshot would be.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            System.IO.File.WriteAllBytes(System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    public enum KeyCode { Escape = 27 }

    // Nothing is pressed unless a test sets these.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly System.Collections.Generic.HashSet<KeyCode> keysUp = new System.Collections.Generic.HashSet<KeyCode>();
        public static readonly bool[] mouseButton = new bool[3];
        public static readonly bool[] mouseButtonDown = new bool[3];
        public static readonly bool[] mouseButtonUp = new bool[3];

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseButton[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseButtonDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseButtonUp[button]; }
    }
}
