/*
 * Pop-up offering two requests to the club's finance controller: a wage budget increase, or an
 * increase to all budgets.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class BudgetIncreasePopUp : BasePanel {

	public Avatar boardAvatar; 
	public Text increaseBudgetText;
	
	//----------------------------------------------

	public override void BringIn(bool calledByManager) {

		base.BringIn(calledByManager);
	}

	//----------------------------------------------

	public void OnRequestWageBudgetIncrease () {

		Club myClub = GameController.Instance.GetMyClub();

		// Without a club no request is made and the pop-up stays open. Otherwise it closes after
		// the request.
		if (myClub != null) {

			myClub._financeController.RequestWageBudgetIncrease();
			Dismiss();
		}
	}

	public void OnRequestAllBudgetIncrease () {

		Club myClub = GameController.Instance.GetMyClub();

		if (myClub != null) {

			myClub._financeController.RequestAllBudgetsIncrease();
			Dismiss();
		}
	}
}
