/*
 * A coin-purchase pop-up whose title reads either as a not-enough-coins error or as a plain offer
 * to buy coins. ShowPurchaseCoins stores which title to use and then calls BringIn. The title is
 * written only when BringIn runs with calledByManager true. Dismiss clears the flag, so the next
 * opening defaults to the plain title.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PurchaseCoinsPopUp : BasePanel
{

    public Text titleText;
    bool notEnoughCoins;
    
    public void ShowPurchaseCoins (bool notEnoughCoinsError)
    {
        notEnoughCoins = notEnoughCoinsError;
        BringIn();
    }

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);

        // Only the manager-driven call writes the title, so notEnoughCoins must already be set by
        // then.
        if (calledByManager)
        {
            if (titleText != null)
            {
                if (notEnoughCoins)
                {
                    titleText.text = ScriptLocalization.NOTENOUGHCOINS;
                }
                else
                {
                    titleText.text = ScriptLocalization.PURCHASECOINS;
                }
            }
        }
    }

   

    public override void Dismiss(bool calledByManager = false)
    {
        base.Dismiss(calledByManager);

        // Reset after closing so a later plain opening does not keep the error title.
        notEnoughCoins = false;
    }

    public void RestorePurchases()
    {
        StoreManager.Instance.RestorePurchases();
    }

}
