/*
 * One list row for a prospect player, filled by either SetPlayer overload. The two overloads
 * differ only in which parent panel they remember. Each overload nulls the other parent reference,
 * so Pressed sends the player to exactly the parent that was last set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProspectListEntry : MonoBehaviour
{

    [SerializeField]
    private Avatar _avatar;

    [SerializeField]
    private Text _ratingText;

    [SerializeField]
    private Text _nameText;

    [SerializeField]
    private Text _positionText;

	[SerializeField]
	public Image positionBackground;


    private Player _player;
    private AcademyManager_Panel _academyParentPanel;
    private U23ManagerPanel _u23ParentPanel;

    public void SetPlayer(Player player, AcademyManager_Panel parent)
    {
        _player = player;
        _academyParentPanel = parent;
        _u23ParentPanel = null;
        // The avatar is built from the player's seed, and its clothes take the user's club's two
        // colours.
        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, Utils.HexToColor(GameController.Instance.GetMyClub().Color1), Utils.HexToColor(GameController.Instance.GetMyClub().Color2));
        // Overall is floored, so 74.9 shows as 74.
        _ratingText.text = Mathf.FloorToInt(player.Overall).ToString();
        _nameText.text = player.PlayerName.ToString();
        _positionText.text = player.Position.ToString();
		// The position background is optional and is coloured only when assigned.
		if(positionBackground != null){
			positionBackground.color = Utils.GetRoleColour(player.Position);
		}
    }

    public void SetPlayer(Player player, U23ManagerPanel parent)
    {
        _player = player;
        _academyParentPanel = null;
        _u23ParentPanel = parent;
        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, Utils.HexToColor(GameController.Instance.GetMyClub().Color1), Utils.HexToColor(GameController.Instance.GetMyClub().Color2));
        _ratingText.text = Mathf.FloorToInt(player.Overall).ToString();
        _nameText.text = player.PlayerName.ToString();
        _positionText.text = player.Position.ToString();
		if(positionBackground != null){
			positionBackground.color = Utils.GetRoleColour(player.Position);
		}
    }

    public void Pressed()
    {
        // If neither parent is set, as before any SetPlayer call, the press does nothing.
        if (_academyParentPanel != null)
        {
            _academyParentPanel.PlayerPressed(_player);
        }
        else
        {
            if (_u23ParentPanel != null)
            {
                _u23ParentPanel.PlayerPressed(_player);
            }
        }
    }
}
