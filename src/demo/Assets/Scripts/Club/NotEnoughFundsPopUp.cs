/*
 * Warns the user that their club is short of money and offers ways to respond. When the panel
 * manager brings it in, it shows the board's avatar and enables the board-request button only if
 * the club's finance controller allows budget increases. The user can ask the board for more
 * budget, start a coin-pack purchase through StoreManager, or cancel, and every handler closes the
 * popup afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughFundsPopUp : BasePanel
{
    public Avatar avatar;
    public Button boardRequestButton;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            Club myClub = GameController.Instance.GetMyClub();
            avatar.SetFromSeed(Avatar.GetSeedForBoard(myClub));

            // The button state is worked out again on each manager-driven bring-in, and a null
            // club leaves it disabled.
            if (myClub != null && myClub._financeController.CanIncreaseBudgets())
            {
                boardRequestButton.interactable = true;
            }
            else 
            {
                boardRequestButton.interactable = false;
            }
        }
    }

    public void OnRequestFundsFromBoard()
    {
        Club myClub = GameController.Instance.GetMyClub();

        // The check is repeated when the button is pressed instead of trusting the button state,
        // so if the club is null or an increase is no longer allowed, the press only closes the
        // popup.
        if (myClub != null && myClub._financeController.CanIncreaseBudgets())
        {
            myClub._financeController.RequestAllBudgetsIncrease();
        }

        Dismiss();
    }

    public void OnLocalInvestment()
    {   
        // The popup closes as soon as the purchase is started and does not wait for the store's
        // result.
        StoreManager.Instance.InitiatePurchase("CoinPack3");       
        Dismiss();
    }

    public void OnGlobalInvestment()
    {
        StoreManager.Instance.InitiatePurchase("CoinPack5");
        Dismiss();
    }

    public void OnCancel()
    {
        Dismiss();
    }
}
