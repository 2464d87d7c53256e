/*
 * When brought in by the panel manager, fills the ground name, capacity, remaining transfer
 * budget, facilities rating, upgrade cost and revenue per head from the player's club. It also
 * colors upgrade pips up to the facilities level. `OnUpgradeFacilities` uses the club cached by
 * `BringIn`, so `BringIn(true)` must have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StadiumFacilities_Panel : BasePanel
{
	public Text location;
	public Text capacitySmall;
	public Text developmentBudgetRemaining;
	public Text ratingText;
	public Text upgradeText;
	public Text matchdayRevenuePerHead;
	public Color ownedCol;
	public Color unownedCol;
	public Image[] upgardeImages;
	public FacilitiesUpgradePopUp facilitiesUpgradePopUp;

	private Club myClub;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		// Fields refresh only on manager calls; other calls leave the previous values on screen.
		if (calledByManager)
		{
			myClub = GameController.Instance.GetMyClub();

			//Info
			location.text = myClub.GetGroundName();
			capacitySmall.text = string.Format(ScriptLocalization.CapacityAmount, GameController.Instance.GetMyClub().GetCapacity(true).ToString("#,#"));
			developmentBudgetRemaining.text = string.Format(ScriptLocalization.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
			ratingText.text = myClub.GetStadiumFacilitiesRatingString(true);

			upgradeText.text = string.Format(ScriptLocalization.CostUpgradeFacilities, myClub.GetFacilitiesUpgradeCost());
			// The int cast drops the fraction before formatting; for example, 12.7 becomes 12.
			matchdayRevenuePerHead.text = Utils.GetFormattedCurrency((int)myClub.GetMatchdayRevenuePerHead());

			// For example, facilities level 3 colors pips 0 to 2 as owned and the rest as unowned.
			for (int i = 0; i < upgardeImages.Length; i++)
			{
				if (i < myClub.FacilitiesLevel)
				{
					upgardeImages[i].color = ownedCol;
				}
				else
				{
					upgardeImages[i].color = unownedCol;
				}
			}
		}
	}

	public void OnUpgradeFacilities()
	{
		// Opens the popup for the next facilities level at the current upgrade cost.
		facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.facilities, myClub.FacilitiesLevel + 1, myClub.GetFacilitiesUpgradeCost(), false);
		facilitiesUpgradePopUp.BringIn();
	}
}
