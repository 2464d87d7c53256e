// Stand-in for Unity's player loop (UnityEngine): runs frames (Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame, destroys, scene loads).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's own PlayerLoop (in UnityEngine.LowLevel) only gets and sets the list of update
    /// systems; this class runs whole frames when RunFrame is called.
    /// </summary>
    public static class PlayerLoop
    {
        public const float FrameStep = 1f / 30f;

        internal static readonly List<Behaviour> s_PendingStart = new List<Behaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_Destroys = new List<Object>();
        static float s_FixedTime;

        public static int FrameCount { get { return Time.frameCount; } }

        internal static void QueueDestroy(Object obj) { if (!s_Destroys.Contains(obj)) s_Destroys.Add(obj); }

        public static void RunFrame()
        {
            Time.Advance(FrameStep);

            foreach (Behaviour b in s_PendingStart.ToArray())
            {
                if (!b.isActiveAndEnabled || b.m_Started) continue;
                b.m_Started = true;
                s_PendingStart.Remove(b);
                // the player tells each script as it starts that the app is running (not paused)
                if (b is MonoBehaviour mb) Send(mb, "OnApplicationPause", new object[] { false });
                Lifecycle.Send(b, "Start");
            }

            // the fixed steps due by this frame's time, before Update
            for (s_FixedTime += Time.deltaTime; s_FixedTime >= Time.fixedDeltaTime; s_FixedTime -= Time.fixedDeltaTime) CallOnLive("FixedUpdate");

            CallOnLive("Update");
            StepCoroutines(false);
            CallOnLive("LateUpdate");
            StepCoroutines(true);

            while (s_Destroys.Count > 0)
            {
                Object[] due = s_Destroys.ToArray();
                s_Destroys.Clear();
                foreach (Object obj in due) Lifecycle.DestroyNow(obj);
            }

            SceneManagement.SceneManager.ProcessPendingLoad();
        }

        // Runs frames until done() holds (checked before each frame); false if maxFrames ran out first.
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                RunFrame();
            }
            return done();
        }

        // What the player sends every live behaviour when the app quits (then it writes the preferences), and when it is left (paused) and comes back.
        public static void Quit() { SendToLive("OnApplicationQuit", new object[0]); PlayerPrefs.SaveIfLoaded(); }
        public static void Pause(bool paused) { SendToLive("OnApplicationPause", new object[] { paused }); }

        static void SendToLive(string message, object[] arguments)
        {
            foreach (MonoBehaviour b in MonoBehaviour.s_All.ToArray())
            {
                if (b.m_Live && !b.m_Destroyed) Send(b, message, arguments);
            }
        }

        static void Send(MonoBehaviour b, string message, object[] arguments)
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                System.Reflection.MethodInfo m = t.GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (m == null || m.GetParameters().Length != arguments.Length) continue;
                try { m.Invoke(b, System.Reflection.BindingFlags.DoNotWrapExceptions, null, arguments, null); }
                catch (Exception e) { Debug.LogException(e); }
                break;
            }
        }

        static void CallOnLive(string message)
        {
            foreach (MonoBehaviour b in MonoBehaviour.s_All.ToArray())
                if (b.m_Started && b.m_Live && !b.m_Destroyed && Lifecycle.FindMessage(b.GetType(), message) != null)
                    Lifecycle.Send(b, message);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.IsReady(endOfFrame)) c.Step(endOfFrame);
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; } = PlayerLoop.FrameStep;
        public static float unscaledDeltaTime { get; private set; } = PlayerLoop.FrameStep;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        /// <summary>
        /// Every frame lasts exactly FrameStep (1/30 s) times timeScale here, however much time has
        /// passed; Unity measures each frame's real duration and caps deltaTime at
        /// Time.maximumDeltaTime.
        /// </summary>
        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }
}
