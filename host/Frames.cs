using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Runs the stand-in's player loop the way the host needs it
    /// </summary>
    static class Frames
    {
        //bound for one command: a long advance runs several frames per game day
        public const int MaxFrames = 200000;

        //frames in a row without a transition before a command counts as settled
        const int StableFrames = 5;

        public static string ActiveScene()
        {
            return SceneManager.GetActiveScene().name;
        }

        public static bool IsAdvancing()
        {
            return GameController.Instance != null && GameController.Instance.IsAdvancing();
        }

        // the calendar shows the days going by until its exit (a scene change leaves its flag behind)
        static bool CalendarShowing()
        {
            return CalendarDisplay._isActive && UnityEngine.Object.FindObjectOfType<CalendarDisplay>() != null;
        }

        /// <summary>
        /// Nothing is transitioning or advancing
        /// </summary>
        public static bool IsIdle()
        {
            return !IsAdvancing() && !CalendarShowing() && !MainThread.HasPending && Scenes.Landscape(ActiveScene()) != Scenes.Loading;
        }

        /// <summary>
        /// Runs frames until the condition holds
        /// </summary>
        public static bool RunUntil(Func<bool> done)
        {
            return PlayerLoop.RunUntil(() =>
            {
                MainThread.RunPending();
                return done();
            }, MaxFrames);
        }

        /// <summary>
        /// Runs frames until nothing has been transitioning or advancing for a few frames
        /// </summary>
        public static bool Settle()
        {
            int stable = 0;
            return RunUntil(() =>
            {
                stable = IsIdle() ? stable + 1 : 0;
                return stable >= StableFrames;
            });
        }

        /// <summary>
        /// Runs frames until one of the scenes is active and settled
        /// </summary>
        public static bool SettleIn(params string[] scenes)
        {
            int stable = 0;
            return RunUntil(() =>
            {
                stable = IsIdle() && Array.IndexOf(scenes, Scenes.Landscape(ActiveScene())) >= 0 ? stable + 1 : 0;
                return stable >= StableFrames;
            });
        }
    }
}
