using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up on the live pitch when a substitution is made: who comes on and who goes off
/// </summary>
public class PitchDisplay_Sub : MonoBehaviour
{
    public GameObject _display;
    public Text _playerOnText;
    public Text _playerOffText;
    public float _showTime = 2f;

    public void ShowSubDisplay(Player on, Player off)
    {
        _playerOnText.text = on != null ? on.PlayerName : string.Empty;
        _playerOffText.text = off != null ? off.PlayerName : string.Empty;

        StopAllCoroutines();
        _display.SetActive(true);
        StartCoroutine(Hide());
    }

    private IEnumerator Hide()
    {
        yield return new WaitForSeconds(_showTime);
        _display.SetActive(false);
    }
}
