/*
 * When brought in by the panel manager, fills the training ground and academy levels, the
 * remaining transfer budget, both ratings and both upgrade costs from the player's club. It then
 * colors two rows of pips by `TrainingLevel` and `YouthLevel`. Calls not made by the manager leave
 * the previous values in place.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class TrainingGroundYouth_Panel : BasePanel
{
	public Text trainingGroundLevel;
	public Text academyLevel;
	public Text developmentBudgetRemaining;

	public Color ownedCol;
	public Color unownedCol;
	public Image[] tgUpgardeImages;
    public Text tgRatingText;
    public Text tgUpgradeText;

    public Image[] acUpgardeImages;
	public Text acRatingText;
	public Text acUpgradeText;

	public FacilitiesUpgradePopUp facilitiesUpgradePopUp;

	private Club myClub;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager)
		{
			// Cached on each manager call; nothing else here reads it.
			myClub = GameController.Instance.GetMyClub();

			trainingGroundLevel.text = string.Format(ScriptLocalization.TrainingGroundLevel, myClub.TrainingLevel.ToString());
			academyLevel.text = string.Format(ScriptLocalization.AcademyLevel, myClub.YouthLevel.ToString());
			developmentBudgetRemaining.text = string.Format(ScriptLocalization.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));

			tgRatingText.text = myClub.GetTrainingGroundRatingString(true);
			tgUpgradeText.text = string.Format(ScriptLocalization.CostUpgradeTrainingGround, Utils.GetFormattedCurrency(myClub.GetTrainingGroundUpgradeCost()));
			acRatingText.text = myClub.GetAcademyRatingString(true);
			acUpgradeText.text = string.Format(ScriptLocalization.CostUpgradeAcademy, Utils.GetFormattedCurrency(myClub.GetAcademyUpgradeCost()));

			// For example, training level 4 with six pips colors four as owned and two as unowned.
			for (int i = 0; i < tgUpgardeImages.Length; i++)
			{
				if (i < myClub.TrainingLevel)
				{
					tgUpgardeImages[i].color = ownedCol;
				}
				else
				{
					tgUpgardeImages[i].color = unownedCol;
				}
			}

			// The academy row uses `YouthLevel` the same way; for example, level 0 leaves every
			// pip unowned.
			for (int i = 0; i < acUpgardeImages.Length; i++)
			{
				if (i < myClub.YouthLevel)
				{
					acUpgardeImages[i].color = ownedCol;
				}
				else
				{
					acUpgardeImages[i].color = unownedCol;
				}
			}
		}
	}
}
