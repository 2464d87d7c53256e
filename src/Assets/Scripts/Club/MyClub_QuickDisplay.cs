/*
 * Each time the object is enabled, puts either the current club's name or its ground into the Text
 * on this object, reading the club from GameController. If there is no controller or no club, the
 * text keeps its previous value.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MyClub_QuickDisplay : MonoBehaviour
{
    public enum DisplayOption
    {
        ClubName = 0,
        Ground = 1,
    };

    public DisplayOption _displayValue;


    private Text _textField;

    private void OnEnable()
    {
        // The Text is looked up on the first enable only and reused on later enables.
        if (_textField == null)
        {
            _textField = GetComponent<Text>();
        }

        switch (_displayValue)
        {
            case DisplayOption.ClubName:
                if (GameController.Instance != null && GameController.Instance.GetMyClub() != null)
                {
                    _textField.text = GameController.Instance.GetMyClub().ClubName;
                }
                    break;
            case DisplayOption.Ground:
                if (GameController.Instance != null && GameController.Instance.GetMyClub() != null)
                {
                    _textField.text = GameController.Instance.GetMyClub().Ground;
                }
                break;
            default:
                break;
        }
    }
}
