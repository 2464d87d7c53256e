/*
 * Shows a compact player row used in PlayerComparisonMail's grid: avatar, position, floored
 * Overall rating and name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadComparerEntry : MonoBehaviour
{
    Player _player;

    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _position;
    [SerializeField]
    private Text _rating;
    [SerializeField]
    private Text _name;

    public void SetPlayer(Player player)
    {
        _player = player;

        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
        // Position is shown as its raw enum name here, unlike PlayerDataCard, which uses
        // GetExactRoleString.
        _position.text = player.Position.ToString();
        _rating.text = Mathf.Floor(player.Overall).ToString();
        _name.text = player.PlayerName;
    }

}
