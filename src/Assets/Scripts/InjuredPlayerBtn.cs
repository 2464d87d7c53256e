/*
 * Fills one row of an injured-player list with that player's name, injury, expected return and
 * avatar. SetPlayer fills the row at once, and OnEnable fills it again when the row is shown, so
 * it stays current. OnClick hands the stored player to the physio pop-up through
 * ShowInjuredPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class InjuredPlayerBtn : MonoBehaviour
{
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public PhysioPopUp targetPanel;
    public Avatar playerAvatar;

    private Player injuredPlayer;

    void OnEnable()
    {
        if (injuredPlayer != null)
        {
            UpdateButton();
        }
    }

    private void UpdateButton()
    {
        if (injuredPlayer == null)
            return;

        if (playerName != null)
            playerName.text = injuredPlayer.PlayerName;

        // A negative injury index leaves this text as it was.
        if (injury != null && injuredPlayer._injuryIndex >= 0)
            injury.text = InjuryData.GetInjuryName(injuredPlayer._injuryIndex);

        if (returnDate != null)
            returnDate.text = injuredPlayer.GetEstimatedDaysLeftUntilRecoveryString();

        if (playerAvatar != null)
            playerAvatar.SetFromSeed(injuredPlayer._avatarID);
    }

    public void SetPlayer(Player player)
    {
        injuredPlayer = player;
        if (injuredPlayer != null)
        {
            UpdateButton();
        }
    }

    public void SetTargetPanel(PhysioPopUp newTargetPanel)
    {
        targetPanel = newTargetPanel;
    }

    public void OnClick()
    {
        if (targetPanel)
        {
            targetPanel.ShowInjuredPlayer(injuredPlayer);
        }
    }
}
