/*
 * Enables or disables the billionaire investment button whenever the panel manager brings this
 * panel in, based on the player's club balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvestmentPanel : BasePanel
{
    public Button BillionaireInvestmentBtn = default;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if(BillionaireInvestmentBtn != null)
            {
                Club theClub = GameController.Instance.GetMyClub();
                // A balance above 500000000 disables the button; any lower balance, or having no
                // club, leaves it enabled.
                if (theClub != null && theClub._financeController.Balance > 500000000)
                    BillionaireInvestmentBtn.interactable = false;
                else
                    BillionaireInvestmentBtn.interactable = true;
            }
        }
    }
}
