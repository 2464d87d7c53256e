/*
 * Fills a player info card from a Player and, when pressed, opens the full player info panel for
 * that player. SetPlayer stores the player that Pressed later uses, so it must run first. Club
 * status and nationality go through I2 localization, and value and wage go through Utils currency
 * formatting.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PlayerDataCard : MonoBehaviour
{
    Player _player;

    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _role;
    [SerializeField]
    private Text _position;
    [SerializeField]
    private Text _Club;
    [SerializeField]
    private Text _age;
    [SerializeField]
    private Text _nationality;
    [SerializeField]
    private Text _estimatedValue;
    [SerializeField]
    private Text _rating;
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text _wage;
    [SerializeField]
    private Text _contractExpiry;
    [SerializeField]
    private Slider _fitness;
    [SerializeField]
    private ClubBadge _badge;

    public void SetPlayer(Player player)
    {
        _player = player;

        // The avatar is built from the player's seed, then dressed in kit colours 1 and 2.
        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
        _role.text = player.GetRoleString();
        _position.text = Player.GetExactRoleString(player.Position);
        if(player.GetClub() != null)
        {
            Club myClub = GameController.Instance.GetMyClub();
            // A loaned player shows the localized "on loan to" format filled with the club name; a
            // player with no club shows the free agent text.
            if (player.IsOnLoan())
            {
                _Club.text = string.Format(ScriptLocalization.OnLoanTo, player.GetClub().ClubName);
            }
            else
            {
                _Club.text = player.GetClub().ClubName;
            }
        }
        else
        {
            _Club.text = ScriptLocalization.FreeAgent;
        }
        _age.text = player.GetAge().ToString();
        _nationality.text = LocalizationManager.GetTranslation(player.Nationality);
        _estimatedValue.text = Utils.GetFormattedCurrency(player.GetGenericPlayerValuation());
        // Overall is floored, so 78.9 displays as "78".
        _rating.text = Mathf.Floor(player.Overall).ToString();
        _name.text = player.PlayerName;
        _wage.text = Utils.GetFormattedCurrency(player.Wage);
        // Fitness is scaled by 1/100, so a fitness of 85 sets the slider to 0.85.
        _fitness.value = player.Fitness / 100f;
        _contractExpiry.text = player.ContractEnd;
        // The badge is optional on this card. A null club goes to ClubBadge's fallback badge.
        if(_badge != null)
        {
            _badge.SetBadge(player.GetClub());
        }
    }

    public void Pressed()
    {
        // The player info panel is taken from slot 17 of the MainNav group's m_panels array.
        PlayerInfo_Panel playerInfoPanel = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[17] as PlayerInfo_Panel;
        playerInfoPanel.SetPlayer(_player);
        playerInfoPanel.BringIn();
    }

}
