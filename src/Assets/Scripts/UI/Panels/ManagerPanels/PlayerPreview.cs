/*
 * Fills a preview token's avatar, name, position, rating and role-coloured background from one
 * player. With no player it shows an empty avatar, "???" and blank position and rating, leaving
 * the background colour as it was.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's token on the pitch of the squad preview before kick-off
/// </summary>
public class PlayerPreview : MonoBehaviour
{
    public Avatar _avatar;
    public Text _playerName;
    public Text _position;
    public Text _rating;
    public Image _positionBG;

    public void SetPlayer(Player player)
    {
        if (player == null)
        {
            _avatar.SetNullAvatar();
            _playerName.text = "???";
            _position.text = string.Empty;
            _rating.text = string.Empty;
            return;
        }

        _avatar.SetFromSeed(player._avatarID);
        // Goalkeepers get a fixed grey and white kit in style 2 instead of the club's kit.
        if (player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes(2, Color.gray, Color.white);
        }
        else
        {
            _avatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(1), player.GetKitColor(2));
        }

        _playerName.text = player.PlayerName;
        _position.text = player.Position.ToString();
        _rating.text = player.GetRoundedOverallRating().ToString();
        _positionBG.color = Utils.GetRoleColour(player.GetRole());
    }
}
