using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up on the live pitch when a player is booked: card 1 a yellow, 2 a straight red, 3 a second yellow (sent off)
/// </summary>
public class PitchDisplay_Card : MonoBehaviour
{
    public GameObject _display;
    public Text _playerNameText;
    public Image _cardImage;
    public Sprite _yellowCard;
    public Sprite _redCard;
    public Sprite _secondYellowCard;
    public float _showTime = 2f;

    public void ShowCardDisplay(Player player, int card)
    {
        _playerNameText.text = player != null ? player.PlayerName : string.Empty;

        switch (card)
        {
            case 1:
                _cardImage.sprite = _yellowCard;
                break;
            case 2:
                _cardImage.sprite = _redCard;
                break;
            case 3:
                _cardImage.sprite = _secondYellowCard;
                break;
        }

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
