using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

// Gives its text a font that holds the current language's letters (Russian needs the Cyrillic font).
// The settings panel calls SetupFont on every one of these after the language changes.
[RequireComponent(typeof(Text))]
public class FontUtility : MonoBehaviour
{
    public Font _latinFont;
    public Font _cyrillicFont;

    void Awake()
    {
        SetupFont();
    }

    public void SetupFont()
    {
        Text text = GetComponent<Text>();
        if (_latinFont == null)
        {
            _latinFont = text.font;
        }

        if (LocalizationManager.CurrentLanguageCode == "ru" && _cyrillicFont != null)
        {
            text.font = _cyrillicFont;
        }
        else
        {
            text.font = _latinFont;
        }
    }
}
