/*
 * Shows the current game date as a long date string in the attached Text, redrawn on enable and on
 * every DateManager.DateChanged while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class GameDate_Display : MonoBehaviour
{
    Text _textField;

    void OnEnable()
    {
        if (_textField == null)
        {
            _textField = GetComponent<Text>();
        }

        DateManager.DateChanged += UpdateDisplay;
        UpdateDisplay();
    }

    void OnDisable()
    {
        DateManager.DateChanged -= UpdateDisplay;
    }

    void UpdateDisplay()
    {
        _textField.text = DateManager.GetDate().ToString("D");
    }
}
