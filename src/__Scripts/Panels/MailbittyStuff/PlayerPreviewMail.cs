/*
 * Fills a player data card and the message text, then shows this mail body.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPreviewMail : MailBodyOption
{
    public PlayerDataCard _playerPreview;
    public Text _body;

    public void ShowMail(string body, Player player)
    {
        _playerPreview.SetPlayer(player);
        _body.text = body;
        gameObject.SetActive(true);
    }
}
