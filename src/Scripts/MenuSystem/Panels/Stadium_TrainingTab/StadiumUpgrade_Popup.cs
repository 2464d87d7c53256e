/*
 * Previews the next stadium tier and buys it. `BringIn` shows that tier in the display at seating
 * level 1, along with its duration in days, its capacity at seating tiers 1 and 5, and the store
 * base price. `PurchasePressed` tells the parent panel and closes on success, or opens the
 * buy-coins panel on failure.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StadiumUpgrade_Popup : BasePanel
{
	public Stadium_Panel _parent;
	public StadiumDisplayController _stadDisplay;
	public Text _headerText, _timeText, _startingCapacity, _maxCapacity, _price;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager && GameController.Instance.GetMyClub() != null)
		{
			Club _myClub = GameController.Instance.GetMyClub();
			int newStadiumTier = _myClub.GetStadiumTier() + 1;
			// Only tiers up to 6 are previewed; from tier 6, the fields keep their earlier
			// contents.
			if (newStadiumTier < 7)
			{
				_stadDisplay.SetStadium(newStadiumTier, 1);
				_headerText.text = string.Format(ScriptLocalization.DevelopNewLevelStadium, newStadiumTier.ToString());
				_timeText.text = string.Format(ScriptLocalization.NumDays, ConstructionController.GetDefaultJobDuration(ConstructionType.stadium, newStadiumTier, false, 1, 1).ToString());
				_startingCapacity.text = Club.GetCapacity(newStadiumTier, 1).ToString("#,#");
				_maxCapacity.text = Club.GetCapacity(newStadiumTier, 5).ToString("#,#");
				_price.text = StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumUpgrade).ToString("#,#");
			}
		}
	}

	public void PurchasePressed()
	{
		bool newbuy = StoreManager.PurchaseStadiumUpgrade();

		if (newbuy == true)
		{
			_parent.OnUpgradeStadium();
			Dismiss();
		}
		else
		{
			// A failed purchase opens the coin shop.
			PanelManager.Instance.ShowBuyCoinsPanel(true);
		}
	}
}
