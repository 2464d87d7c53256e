/*
 * Shows one player as a squad row. SetPlayer stores the player and copies the avatar, kit colours,
 * position, rating, name, wage, contract end and fitness into the assigned fields. Pressed and
 * OnEditName later hand that stored player to the player info panel or the text-entry pop-up, so
 * SetPlayer must run before either handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadDisplayPanel_Entry : MonoBehaviour
{
    private Player _player;

    [SerializeField]
    private Avatar _avatar;

    [SerializeField]
    private Text _position;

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

    //###################################################################################################################
    public void SetPlayer(Player player)
    {
        _player = player;

        // The avatar is rebuilt from the player's seed, then dressed with kit colours 1 and 2.
        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));

        _position.text = player.Position.ToString();
        // The rating is floored rather than rounded, so an Overall of 78.9 shows as 78.
        _rating.text = Mathf.Floor(player.Overall).ToString();
        _name.text = player.PlayerName;
        _wage.text = string.Format(I2.Loc.ScriptLocalization.WageAmount, Utils.GetFormattedCurrency(player.Wage));
        // Fitness is scaled down by 100, so a fitness of 75 sets the slider to 0.75.
        _fitness.value = player.Fitness / 100f;
        _contractExpiry.text = string.Format(I2.Loc.ScriptLocalization.ExpiryShort, player.ContractEnd);
    }

    //###################################################################################################################
    public void Pressed()
    {
        // Panel 17 of the MainNav group must be a PlayerInfo_Panel; the as-cast gives null for any
        // other type, and the next line then fails.
        PlayerInfo_Panel panel = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[17] as PlayerInfo_Panel;
        panel.SetPlayer(_player);
        panel.BringIn();
    }

    //###################################################################################################################
    public void OnEditName()
    {
        PanelManager.Instance.ShowTextEntryPopUp(_player);
    }
}
