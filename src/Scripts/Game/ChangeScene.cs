/*
 * Reloads build-index scene 0 at start when no DataManager object exists, and loads named scenes
 * on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
	private void Start()
	{
		if (GameObject.Find ("DataManager") == null) {
            SceneManager.LoadScene (0);
		}
	}

	public void GoToScene(string sceneName)
	{
        SceneManager.LoadScene(sceneName);
	}
}
