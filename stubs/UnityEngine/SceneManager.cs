// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the active scene, loads at the end of the frame, a hook that builds a scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        // Set by the host: builds the named scene's objects, called right after the old roots are gone and the scene is active.
        public static Action<string> sceneBuilder;

        // Scene names by build index; index 0 is "Startup". The host may add the rest.
        public static List<string> scenesInBuild = new List<string> { "Startup" };

        static Scene s_Active = new Scene("", -1);
        static string s_PendingName;
        static AsyncOperation s_PendingOperation;

        public static Scene GetActiveScene() { return s_Active; }

        public static void LoadScene(string sceneName) { Request(sceneName, null); }
        public static void LoadScene(int sceneBuildIndex) { Request(scenesInBuild[sceneBuildIndex], null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Request(sceneName, op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(scenesInBuild[sceneBuildIndex]); }

        static void Request(string sceneName, AsyncOperation op)
        {
            s_PendingName = sceneName;
            s_PendingOperation = op;
        }

        internal static void ProcessPendingLoad()
        {
            if (s_PendingName == null) return;
            AsyncOperation op = s_PendingOperation;
            if (op != null && !op.allowSceneActivation)
            {
                op.progress = 0.9f;
                return;
            }
            string sceneName = s_PendingName;
            s_PendingName = null;
            s_PendingOperation = null;
            foreach (GameObject go in GameObject.s_Live.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                    Lifecycle.DestroyNow(go);
            s_Active = new Scene(sceneName, scenesInBuild.IndexOf(sceneName));
            sceneBuilder?.Invoke(sceneName);
            if (op != null)
            {
                op.progress = 1f;
                op.isDone = true;
            }
        }
    }
}
