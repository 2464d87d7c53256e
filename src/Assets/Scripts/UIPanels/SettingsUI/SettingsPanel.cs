/*
 * Shows and applies user settings for preferred country, language and audio. When the panel
 * manager brings it in, InitialiseSettings turns on the toggles that match the current user's
 * preferred country, the saved language code and the saved audio flag. Toggle handlers write
 * changes back. The country goes to the current user. The language goes to LocalizationManager and
 * PlayerPrefs, after which fonts are refreshed and OnChangeLanguageAction is raised. Audio is
 * applied to SoundManager at once but saved to PlayerPrefs only on Dismiss.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : BasePanel
{
    public ToggleGroup PrefferedCountryGroup;
    /// <summary>
    /// Each toggle index must match the switch cases in InitialiseSettings and
    /// OnChangePrefferedCountry: 0 England through 13 US.
    /// </summary>
    public Toggle[] PrefferedCountryToggles; //in order of preferred countries for the multicountry comp
    
    public ToggleGroup LanguageGroup;
    /// <summary>
    /// Toggle order must match the index to language-code mapping used by both InitialiseSettings
    /// and OnChangeLanguage.
    /// </summary>
    public Toggle[] LanguageToggles;
    
    public Text audioText;
    public Toggle audioToggle;
    
    /// <summary>
    /// Static, so any object can subscribe to language changes without a reference to this panel;
    /// raised at the end of OnChangeLanguage.
    /// </summary>
    public static System.Action OnChangeLanguageAction;

    /// <summary>
    /// Holds the working country choice, which is kept even when there is no current user to write
    /// it to.
    /// </summary>
    private Country prefferedCountry;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            InitialiseSettings();
        }
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);

        // The audio flag is saved on every Dismiss, whatever calledByManager is, as 1 for on and 0
        // for off.
        if (audioToggle != null)
        {
            if (audioToggle.isOn)
            {
                PlayerPrefs.SetInt("playAudio", 1);
            }
            else
            {
                PlayerPrefs.SetInt("playAudio", 0);
            }
        }
    }

    public void OnDestroy()
    {
        // Clearing the static delegate drops every subscriber, not only this panel's, so listeners
        // are no longer held after the panel is destroyed.
        OnChangeLanguageAction = null;
    }

    public void InitialiseSettings()
    {
        if (DataManager.Instance.CurrentUser != null)
        {
            prefferedCountry = DataManager.Instance.CurrentUser.prefCountry;
        }
        else
        {
            // Without a current user England is shown as the preferred country.
            prefferedCountry = Country.England;
        }
        
        // Length > 0 only rules out an empty array; each index a case uses must exist, up to 13
        // for US, or the assignment throws. A country with no case sets no toggle.
        if (PrefferedCountryToggles != null && PrefferedCountryToggles.Length > 0)
        {
            // When the toggles belong to a ToggleGroup, turning one on switches the others in the
            // group off, so a single isOn = true is enough.
            switch (prefferedCountry)
            {
                case Country.England:
                    PrefferedCountryToggles[0].isOn = true;
                    break;
                case Country.France:
                    PrefferedCountryToggles[1].isOn = true;
                    break;
                case Country.Germany:
                    PrefferedCountryToggles[2].isOn = true;
                    break;
                case Country.Italy:
                    PrefferedCountryToggles[3].isOn = true;
                    break;
                case Country.Spain:
                    PrefferedCountryToggles[4].isOn = true;
                    break;
                case Country.Portugal:
                    PrefferedCountryToggles[5].isOn = true;
                    break;
                case Country.Netherlands:
                    PrefferedCountryToggles[6].isOn = true;
                    break;
                case Country.Turkey:
                    PrefferedCountryToggles[7].isOn = true;
                    break;
                case Country.Russia:
                    PrefferedCountryToggles[8].isOn = true;
                    break;
                case Country.Scotland:
                    PrefferedCountryToggles[9].isOn = true;
                    break;
                case Country.Brazil:
                    PrefferedCountryToggles[10].isOn = true;
                    break;
                case Country.Argentina:
                    PrefferedCountryToggles[11].isOn = true;
                    break;
                case Country.Mexico:
                    PrefferedCountryToggles[12].isOn = true;
                    break;
                case Country.US:
                    PrefferedCountryToggles[13].isOn = true;
                    break;
            }
        }

        if (LanguageToggles != null && LanguageToggles.Length > 0)
        {
            DataManager.SetupLanguage();

            // An empty or unlisted saved code matches no case and leaves the language toggles as
            // they are.
            switch (PlayerPrefs.GetString("prefLanguage", ""))
            {
                case "en-GB" :
                    LanguageToggles[0].isOn = true;
                    break;
                case "en-US" :
                    LanguageToggles[1].isOn = true;
                    break;
                case "fr-FR":
                    LanguageToggles[2].isOn = true;
                    break;
                case "de-DE":
                    LanguageToggles[3].isOn = true;
                    break;
                case "it-IT":
                    LanguageToggles[4].isOn = true;
                    break;
                case "es":
                    LanguageToggles[5].isOn = true;
                    break;
                case "pt":
                    LanguageToggles[6].isOn = true;
                    break;
                case "nl":
                    LanguageToggles[7].isOn = true;
                    break;
                case "tr":
                    LanguageToggles[8].isOn = true;
                    break;
                case "ru":
                    LanguageToggles[9].isOn = true;
                    break;
            }
        }

        if (audioToggle != null && audioText != null)
        {
            // An unset playAudio key defaults to 1, so audio starts on.
            audioToggle.isOn = (bool) (PlayerPrefs.GetInt("playAudio", 1) == 1);
            
            UpdateAudioText();
        }
    }

    private void UpdateAudioText()
    {
        if (audioToggle != null && audioText != null)
        {
            if (audioToggle.isOn)
            {
                // The label joins the localized Audio word and ON or OFF with a space.
                audioText.text = I2.Loc.ScriptLocalization.Audio + " " + I2.Loc.ScriptLocalization.ON;
            }
            else
            {
                audioText.text = I2.Loc.ScriptLocalization.Audio + " " + I2.Loc.ScriptLocalization.OFF;
            }
        }
    }

    //0 = Eng, 1 = Fra, 2 = Ger, 3 = Ita, 4 = Spa, 5 = Por, 6 = Net, 7 = Tur, 8 = Rus
    public void OnChangePrefferedCountry(int country)
    {
        // Indices 9 to 13 continue the list as Scotland, Brazil, Argentina, Mexico and US; any
        // other index keeps the previous choice but still copies it to the current user.
        switch (country)
        {
            case 0: // England
                prefferedCountry = Country.England;
                break;
            case 1: // France
                prefferedCountry = Country.France;
                break;
            case 2: // Germany
                prefferedCountry = Country.Germany;
                break;
            case 3: // Italy
                prefferedCountry = Country.Italy;
                break;
            case 4: // Spain
                prefferedCountry = Country.Spain;
                break;
            case 5: // Portugal
                prefferedCountry = Country.Portugal;
                break;
            case 6: // Netherlands
                prefferedCountry = Country.Netherlands;
                break;
            case 7: // Turkey
                prefferedCountry = Country.Turkey;
                break;
            case 8: // Russia
                prefferedCountry = Country.Russia;
                break;
            case 9: // Scotland
                prefferedCountry = Country.Scotland;
                break;
            case 10: // Brazil
                prefferedCountry = Country.Brazil;
                break;
            case 11: // Argentina
                prefferedCountry = Country.Argentina;
                break;
            case 12: // Mexico
                prefferedCountry = Country.Mexico;
                break;
            case 13: // US
                prefferedCountry = Country.US;
                break;

        }
        
        if (DataManager.Instance.CurrentUser != null)
        {
            DataManager.Instance.CurrentUser.prefCountry = prefferedCountry;
        }
    }
    
    
    //0 = Eng, 1 = US, 2 = Fra, 3 = Ger, 4 = Ita, 5 = Spa, 6 = Por, 7 = Net, 8 = Tur, 9 = Rus 
    public void OnChangeLanguage(int language)
    {
        // An unknown index leaves the current language code unchanged, yet that code is still
        // saved and fonts and listeners are still refreshed.
        switch (language)
        {
            case 0 :
                LocalizationManager.CurrentLanguageCode = "en-GB";
                break;
            case 1 :
                LocalizationManager.CurrentLanguageCode = "en-US";
                break;
            case 2:
                LocalizationManager.CurrentLanguageCode = "fr-FR";
                break;
            case 3:
                LocalizationManager.CurrentLanguageCode = "de-DE";
                break;
            case 4:
                LocalizationManager.CurrentLanguageCode = "it-IT";
                break;
            case 5:
                LocalizationManager.CurrentLanguageCode = "es";
                break;
            case 6:
                LocalizationManager.CurrentLanguageCode = "pt";
                break;
            case 7:
                LocalizationManager.CurrentLanguageCode = "nl";
                break;
            case 8:
                LocalizationManager.CurrentLanguageCode = "tr";
                break;
            case 9:
                LocalizationManager.CurrentLanguageCode = "ru";
                break;
        }
        // Saved under prefLanguage, the same key InitialiseSettings reads to pick the toggle.
        PlayerPrefs.SetString("prefLanguage", LocalizationManager.CurrentLanguageCode);
        // FindObjectsOfType returns only active objects, so FontUtility components on inactive
        // objects are not updated here.
        FontUtility[] fonts = FindObjectsOfType<FontUtility>();

        foreach (FontUtility _font in fonts)
        {
            _font.SetupFont();
        }

        if (OnChangeLanguageAction != null)
        {
            OnChangeLanguageAction();
        }
    }

    /// <summary>
    /// Returns the working choice even when no current user exists to store it.
    /// </summary>
    public Country GetSetPrefferedCountry()
    {
        return prefferedCountry;
    }

    public void OnChangeAudio()
    {
        // Music and effects are switched together, so there is no separate control for each.
        if (audioToggle != null)
        {
            if (audioToggle.isOn)
            {
                Debug.Log("Audio On");
                SoundManager.Get().ToggleSFX(true);
                SoundManager.Get().ToggleMusic(true);
            }
            else
            {
                Debug.Log("Audio Off");
                SoundManager.Get().ToggleSFX(false);
                SoundManager.Get().ToggleMusic(false);
            }
        }
        
        // Runs even without an audio toggle; UpdateAudioText has its own null guards.
        UpdateAudioText();
    }
}
