/*
 * On Start, passes preserveRep to DataManager.Restart, destroys every GameObject tagged
 * DestroyOnRestart, and flags the save panel to force a restart. It then sets landscape
 * orientation and loads the Startup scene, so preserveRep must be set before this component
 * starts.
 */
using UnityEngine;

public class Restart : MonoBehaviour {
	public static bool preserveRep;

	void Start () {
		RestartGame(preserveRep);
	}
	
	void Update () {
	
	}
	
	private void RestartGame(bool backUpRep)
	{
		DataManager.Restart(backUpRep);
		DestroyAll ();
		LoadSaveGamePanel.forceRestart = true;
		Screen.orientation = ScreenOrientation.Landscape;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Startup");
	}

	void DestroyAll ()
	{
        GameObject[] c = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
        for (int i = 0; i < c.Length; i++)
        {
            if (c [i].tag == "DestroyOnRestart")
            {
                Destroy(c [i]);
            }
        }
	}
}
