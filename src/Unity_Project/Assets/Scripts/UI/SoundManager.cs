using System.Collections.Generic;
using UnityEngine;

// Sound effects and music switches, kept in PlayerPrefs. There is no audio device: a one-shot
// effect ends as it starts; a looping effect plays until sound effects are switched off.
public class SoundManager
{
    private const string c_sfxPref = "sfxEnabled";
    private const string c_musicPref = "musicEnabled";

    private static SoundManager s_instance;

    public bool m_bSFXEnabled;
    public bool m_bMusicEnabled;

    private readonly HashSet<MelriLio_Enums.SFX> m_loopingEffects = new HashSet<MelriLio_Enums.SFX>();

    public static SoundManager Get()
    {
        if (s_instance == null)
        {
            s_instance = new SoundManager();
        }
        return s_instance;
    }

    private SoundManager()
    {
        m_bSFXEnabled = PlayerPrefs.GetInt(c_sfxPref, 1) == 1;
        m_bMusicEnabled = PlayerPrefs.GetInt(c_musicPref, 1) == 1;
    }

    public void ToggleSFX(bool enabled)
    {
        m_bSFXEnabled = enabled;
        if (!enabled)
        {
            m_loopingEffects.Clear();
        }
        PlayerPrefs.SetInt(c_sfxPref, enabled ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void ToggleMusic(bool enabled)
    {
        m_bMusicEnabled = enabled;
        PlayerPrefs.SetInt(c_musicPref, enabled ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void PlaySoundEffect(MelriLio_Enums.SFX sfx, bool loop = false)
    {
        if (m_bSFXEnabled && loop)
        {
            m_loopingEffects.Add(sfx);
        }
    }

    public bool IsSoundEffectPlaying(MelriLio_Enums.SFX sfx)
    {
        return m_loopingEffects.Contains(sfx);
    }
}
