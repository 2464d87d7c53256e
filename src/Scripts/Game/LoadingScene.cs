/*
 * Drives the Loading scene with a coroutine. It waits two frames, then waits while GameController
 * reports advancing, and saves through DataManager. It then async-loads the scene picked by the
 * static s_nextScene. The target scene name, and in portrait mode the forced screen orientation,
 * depend on DataManager.IsLandscape() and s_nextScene. Callers must set s_nextScene before loading
 * this scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives the scene change; callers write it before loading Loading, and it
    /// keeps its last value until overwritten.
    /// </summary>
    public static SceneID s_nextScene;

    private void Start()
    {
        StartCoroutine(Load());
    }

    /// <summary>
    /// Yields across frames so the Loading scene keeps updating while the game controller finishes
    /// and the save runs.
    /// </summary>
    IEnumerator Load()
    {
        //wait a frame to get the text animations started
        yield return null;
        yield return null;

        //check if the game controller is advancing
        if (GameController.Instance != null)
        {
            // Polled once per frame; the save and the load wait for as long as IsAdvancing keeps
            // returning true.
            while (GameController.Instance.IsAdvancing())
            {
                //wait here until the game controller is done advancing
                yield return null;
            }
        }

        //if we're going into the match day scene, set the force loss pref
        if (s_nextScene == SceneID.MatchDay)
        {
            // Written as 1 only on the match-day path; nothing here resets it for other targets.
            PlayerPrefs.SetInt("ForceLoss", 1);
        }

        // Runs only after advancing has stopped, so the saved state includes the finished advance.
        DataManager.Instance.SaveGame();

        //wait a frame to make sure the game controller is done advancing
        yield return null;

        // Stays empty if s_nextScene matches no case below.
        string sceneName = string.Empty;

        //set the orientation for the scene
        if (DataManager.IsLandscape())
        {
            // Landscape mode: plain scene names, and the screen orientation is left as it is.
            switch (s_nextScene)
            {
                case SceneID.Startup:
                    sceneName = "Startup";
                    break;

                case SceneID.UserCreation:
                    sceneName = "User Creation";
                    break;

                case SceneID.Loading:
                    sceneName = "Loading";
                    break;

                case SceneID.Hub:
                    sceneName = "Game Hub";
                    break;

                case SceneID.MatchDay:
                    sceneName = "Match Day";
                    break;

                case SceneID.Unemployment:
                    sceneName = "Unemployment";
                    break;

                case SceneID.PostMatch:
                    sceneName = "Post Match";
                    break;

            }
        }
        else
        {
            // Portrait mode: Startup and User Creation are forced to LandscapeLeft unless already
            // in a landscape orientation. Other targets are forced to Portrait from any landscape
            // orientation and load their Port variants, except Loading, which keeps its name.
            // Example: target Hub while the device is LandscapeRight sets Portrait and loads Game
            // Hub Port.
            switch (s_nextScene)
            {
                case SceneID.Startup:
                    if (Screen.orientation != ScreenOrientation.Landscape && Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.LandscapeLeft;
                    }
                    sceneName = "Startup";
                    break;

                case SceneID.UserCreation:
                    if (Screen.orientation != ScreenOrientation.Landscape && Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.LandscapeLeft;
                    }
                    sceneName = "User Creation";
                    break;

                case SceneID.Loading:
                    if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    sceneName = "Loading";
                    break;

                case SceneID.Hub:
                    if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    sceneName = "Game Hub Port";
                    break;

                case SceneID.MatchDay:
                    if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    sceneName = "Match Day Port";
                    break;

                case SceneID.Unemployment:
                    if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    sceneName = "Unemployment Port";
                    break;

                case SceneID.PostMatch:
                    if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                    sceneName = "Post Match Port";
                    break;

            }
        }

        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
        // Loaded asynchronously, so the Loading scene keeps rendering until the new scene replaces
        // it.
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName);

        // Yielding the operation resumes the coroutine only once loading completes.
        yield return op;
    }
}
