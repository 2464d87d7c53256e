/*
 * Shows an injured player's details and the price of paying to speed up their rehab.
 * ShowInjuredPlayer stores the player and brings the panel in, and BringIn fills the fields only
 * when calledByManager is true and a player is set. PurchasePressed tries the purchase. On success
 * it may show a ticker-tape message from the club's physiotherapist and then closes the panel; on
 * failure it opens the buy-coins panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhysioPopUp : BasePanel
{

    public Avatar avatar;
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public Text returnToTrainingIn;
    public Text costText;

    private Player injuredPlayer;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            if (injuredPlayer == null)
                return;

            if (avatar != null)
                avatar.SetFromSeed(injuredPlayer._avatarID);

            if (playerName != null)
                playerName.text = injuredPlayer.PlayerName;

            // A negative injury index leaves the injury text as it was.
            if (injury != null && injuredPlayer._injuryIndex >= 0)
                injury.text = InjuryData.GetInjuryName(injuredPlayer._injuryIndex);

            if (returnDate != null)
                returnDate.text = string.Format("{0}", injuredPlayer.GetEstimatedDaysLeftUntilRecoveryString());

            if (returnToTrainingIn != null)
                returnToTrainingIn.text = string.Format(I2.Loc.ScriptLocalization.NumDays, injuredPlayer.GetEstimatedDaysLeftUntilRecovery());

            if (costText != null)
                costText.text = StoreManager.GetPlayerRehabPrice(injuredPlayer).ToString();
        }
    }

    public void ShowInjuredPlayer(Player player)
    {
        injuredPlayer = player;
        this.BringIn();
    }

    public void PurchasePressed()
    {
        // attempt purchase
        if (StoreManager.PurchasePlayerRehab(injuredPlayer))
        {
            // send tickertape
            Staff staff = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
            // The message appears only when the club has a physiotherapist and more than two days
            // of recovery are still estimated after the purchase call.
            if (staff != null && injuredPlayer.GetEstimatedDaysLeftUntilRecovery() > 2)
            {
                PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.PlayerReturnsRehab, null,
                    I2.Loc.ScriptLocalization.ButtonOkay, 2, (int)injuredPlayer._pID);
            }
            // dismiss this pop up
            Dismiss();
        }
        else
        {
            // show store
            PanelManager.Instance.ShowBuyCoinsPanel();
        }
    }
}
