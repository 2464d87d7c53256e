/*
 * Button handlers that play the configured sound effect, or toggle DataManager's orientation mode
 * and reload the hub through the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommonButtonFunctions : MonoBehaviour
{
    public MelriLio_Enums.SFX m_buttonSound;
    public bool m_useCommonButtonSound = true;

	public void PlayButtonSound()
	{
        SoundManager.Get().PlaySoundEffect(m_buttonSound, false);
	}

    public void ChangeOrientation()
    {
        LoadingScene.s_nextScene = SceneID.Hub;

        // Passes the opposite of the current mode, so each press toggles it.
        if (DataManager.IsLandscape())
        {
            DataManager.SwitchOrientation(false);
            SceneManager.LoadScene("Loading");
        }
        else
        {
            DataManager.SwitchOrientation(true);
            SceneManager.LoadScene("Loading");
        }
    }
}
