/*
 * Opens a popup offering a loan move for another club's player and computes the weekly wage the
 * player asks for. That demand starts from the player's estimate for the user's club and is then
 * clamped and rounded. Agreeing calls the squad controller's Loan with the demand, unless it
 * exceeds the club's remaining weekly wage budget with margin, in which case a board warning is
 * shown. The popup is dismissed either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoanAgreement_Popup : BasePanel
{
	Player _player;
	private int _wageDemand;
	private int _wagePercent;

	[SerializeField]
	private Text _body;
	[SerializeField]
	private Text _wageRequestedText;
	[SerializeField]
	private Text _availableWagesText;
	[SerializeField]
	private Text _clubNameText;
	[SerializeField]
	private Text _playerNameText;

	public void SetPlayer(Player player)
	{
		_player = player;

		// Nothing is filled in for a player without a club.
		if (_player.GetClub() != null)
		{
			_clubNameText.text 		= _player.GetClub().ClubName;
			_playerNameText.text 	= _player.PlayerName;

			// One step is 1/20 of the player's wage, so each step is 5% of it. The demand starts
			// at 130% of the AI estimate, run through RoundToIncrement with the step size.
			float eachStepPercentage = (_player.Wage / 20);
			
			float aiOffer = _player.GetWageEstimateForClub (GameController.Instance.GetMyClub());

			float percentOfWageDemand = Utils.RoundToIncrement(aiOffer * 1.3f, eachStepPercentage);

			// The demand has a floor of 4 steps (20% of the wage) and is raised step by step until
			// it reaches the player's minimum wage.
			if (percentOfWageDemand < eachStepPercentage * 4)
			{
				percentOfWageDemand = eachStepPercentage * 4;
			}

			while (percentOfWageDemand < _player.GetMinimumWage())
			{
				percentOfWageDemand += eachStepPercentage;
			}

			// Converts the demand into a percent of the current wage, capped at 200% (40 steps).
			// For example, with a wage of 1000 the step is 50, and a demand of 1050 is 21 steps,
			// which gives 105%.
			_wagePercent = (int)(percentOfWageDemand / eachStepPercentage) * 5;

			if (_wagePercent > 200)
			{
				_wagePercent = 200;
				percentOfWageDemand = eachStepPercentage * 40;
			}
			
			// Display rounding grows with size: 50 up to 1000, 100 up to 10000, 500 up to 100000,
			// 5000 above that. It runs after _wagePercent is set, so the percent shown in the body
			// comes from the unrounded demand.
			if (percentOfWageDemand > 100000)
			{
				percentOfWageDemand = Utils.RoundToIncrement(percentOfWageDemand, 5000);
			}
			else if (percentOfWageDemand > 10000)
			{
				percentOfWageDemand = Utils.RoundToIncrement(percentOfWageDemand, 500);
			}
			else if (percentOfWageDemand > 1000)
			{
				percentOfWageDemand = Utils.RoundToIncrement(percentOfWageDemand, 100);
			}
			else
			{
				percentOfWageDemand = Utils.RoundToIncrement(percentOfWageDemand, 50);
			}

			_wageDemand = (int)percentOfWageDemand;

			_body.text = string.Format(I2.Loc.ScriptLocalization.WillingToLoanToYourClub, player.PlayerName, _wagePercent,
				Utils.GetFormattedCurrency(_player.Wage), 
				Utils.GetFormattedCurrency(_wageDemand));

			_wageRequestedText.text 	= Utils.GetFormattedCurrency(_wageDemand);
			_availableWagesText.text 	= string.Format(I2.Loc.ScriptLocalization.RemainingWageBudgetAmount,Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
		}
	}

	public void OnAgreeClick()
	{	
		Club c = GameController.Instance.GetMyClub();

		if(_wageDemand > c._financeController.GetRemainingWeeklyWageBudgetWithMargin())
		{
			PanelManager.Instance.ShowWarning(I2.Loc.ScriptLocalization.The_Board, I2.Loc.ScriptLocalization.CannotProceedNotEnoughBudget, 
				Avatar.GetSeedForBoard(c),false,false);
		}
		else
		{
			GameController.Instance.GetMyClub()._squadController.Loan(_player, _wageDemand);
		}

		Dismiss();
	}

	public void OnDismissClick()
	{
		Dismiss();
	}
}
