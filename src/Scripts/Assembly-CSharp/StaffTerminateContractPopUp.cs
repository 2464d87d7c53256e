using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends a contract for either a staff member or a player. SetStaffType and SetPlayer each clear the
/// other, so BringIn and OnAccept see only one.
/// </summary>
public class StaffTerminateContractPopUp : BasePanel
{
	public Avatar avatar;
	public Text agentName;
	public Text memberName;
	public Text memberWages;
	public Text talkText;
	public Text compensationText;
	public GameObject decreaseBtn;
	public GameObject increaseBtn;
	public NotificationPopUp notification;
	public HomeScreen_Panel homeScreen;

	private Staff staff;
	private Player player;

	private int compensationAmount;
	private int maxCompensationAmount;
	private int compensationIncrements;

	public void SetStaffType (StaffType newStaffType)
	{
		Club myClub = GameController.Instance.GetMyClub();
		staff = myClub.GetStaffMember(newStaffType);
		player = null;
	}

	public void SetPlayer (Player newplayer)
	{
		staff = null;
		player = newplayer;
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager)
		{
			Club myClub = GameController.Instance.GetMyClub();

			if (staff != null)
			{
				if (memberName != null)
				{
					memberName.text = string.Format(I2.Loc.ScriptLocalization.ForHeader, staff.Name);
				}
				if (memberWages != null)
				{
					memberWages.text = string.Format(I2.Loc.ScriptLocalization.WageHeader, Utils.GetFormattedCurrency(staff.Wage));
				}
				if (talkText != null)
				{
					talkText.text = string.Format(I2.Loc.ScriptLocalization.TerminateClientContract, staff.GetRemainingContractMonths());
				}
				//Compensation
				if (compensationText != null)
				{
					// A default severance of 5,000 gives a maximum of 10,000 and a step of 1,000.
					// A severance below 5 gives a step of 0.
					compensationAmount = myClub._staffController.GetDefaultSeverence(staff);
					maxCompensationAmount = compensationAmount * 2;
					compensationIncrements = (int)(compensationAmount * 0.2f);
					UpdateCompensationText();					
				}

				// The amount buttons are hidden, so the shown amount stays at the default
				// severance.
				if (decreaseBtn != null){
					decreaseBtn.SetActive(false);
				}
				if (increaseBtn != null){
					increaseBtn.gameObject.SetActive(false);
				}

				if (avatar != null)
				{
					avatar.SetFromSeed(Utils.GetAgentAvatar(staff, false));
				}
				if (agentName != null)
				{
					agentName.text = Utils.GetAgentName(staff, false);
				}

			}
			else if (player != null)
			{
				if (memberName != null)
				{
					memberName.text = string.Format(I2.Loc.ScriptLocalization.ForHeader, player.PlayerName);
				}
				if (memberWages != null)
				{
					memberWages.text = string.Format(I2.Loc.ScriptLocalization.WageHeader, Utils.GetFormattedCurrency(player.Wage));
				}
				if (talkText != null)
				{
					talkText.text = string.Format(I2.Loc.ScriptLocalization.TerminateClientContract, player.GetRemainingContractMonths());
				}

				//Compensation
				if (compensationText != null)
				{
					compensationAmount = myClub._squadController.GetDefaultSeverence(player);
					maxCompensationAmount = compensationAmount * 2;
					compensationIncrements = (int)(compensationAmount * 0.2f);
					UpdateCompensationText();				
				}

				if (decreaseBtn != null){
					decreaseBtn.SetActive(false);
				}
				if (increaseBtn != null){
					increaseBtn.gameObject.SetActive(false);
				}

				if (avatar != null)
				{
					avatar.SetFromSeed(Utils.GetAgentAvatar(player, false));
				}
				if (agentName != null)
				{
					agentName.text = Utils.GetAgentName(player, false);
				}
			}
		}
	}

	void UpdateCompensationText()
	{
		compensationText.text = string.Format("{0}", Utils.GetFormattedCurrency(compensationAmount));
	}

	public void OnIncrease()
	{
		compensationAmount += compensationIncrements;

		if (compensationAmount > maxCompensationAmount)
		{
			compensationAmount = maxCompensationAmount;
		}

		UpdateCompensationText();
	}

	public void OnDecrease()
	{
		compensationAmount -= compensationIncrements;

		if (compensationAmount < 0)
		{
			compensationAmount = 0;
		}

		UpdateCompensationText();
	}

	public void OnAccept()
	{
		Club myClub = GameController.Instance.GetMyClub();

		if (staff != null)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);

			// This uses the default severance, not the shown amount. Only a positive severance
			// above the remaining budget refuses, and firing the manager skips this check.
			if (staff.Position != StaffType.Manager && myClub._staffController.GetDefaultSeverence(staff) > 0 && myClub._financeController.GetRemainingTransferBudget(true) < myClub._staffController.GetDefaultSeverence(staff))
			{
				string sentFrom = I2.Loc.ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal3, sentFrom, 3, 0, -1, null, staff);
			}
			else if (manager != null && staff.Rating >= (manager.Rating + 2))
			{
				// Refused when the staff member rates at least 2 above the manager. With a manager
				// at 60, 62 is refused and 61 is not. This never triggers for the manager himself.
				string sentFrom = I2.Loc.ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal1, sentFrom, 3, 0, -1, null, staff);
			}
			else
			{
                myClub._staffController.Fire(staff, true);

				// New applicants are set up for every role except OverseasScout and U23Manager.
				if (staff.Position != StaffType.OverseasScout && staff.Position != StaffType.U23Manager)
				{
					StaffTransferMarket.SetUpStaffApplicants(staff.Position);
				}

				// The streak is checked only when the manager is fired.
				if (staff.Position == StaffType.Manager && AreWeOnALosingStreak(myClub))
				{
					AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.FireManagerAfterLosingStreak);
				}

                string sentFrom = I2.Loc.ScriptLocalization.The_Board;
                MailManager.AddMail(Mail.MailType.TerminateContractAgreed, sentFrom, 2, 0, -2, null, staff);
			}
		}
		else if (player != null)
		{
			// A release is refused if the squad has fewer than 19 players, or if the player is
			// FirstString or on loan.
			if (myClub._squadController.GetPlayerCount() < 19 || player._squadStatus == SquadStatus.FirstString || player.IsOnLoan())
			{
                string sentFrom = I2.Loc.ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal1, sentFrom, 3, 0, -1, player);
			}
			else if (myClub._squadController.GetDefaultSeverence(player) > 0 && myClub._financeController.GetRemainingTransferBudget(true) < myClub._squadController.GetDefaultSeverence(player))
			{
				// Same budget rule as for staff: only a positive default severance above the
				// remaining budget refuses.
				string sentFrom = I2.Loc.ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal3, sentFrom, 3, 0, -1, player);
			}
            else
            {
                myClub._squadController.ReleasePlayer(player, true);

                string sentFrom = I2.Loc.ScriptLocalization.The_Board;
                MailManager.AddMail(Mail.MailType.TerminateContractAgreed, sentFrom, 2, 0, -2, player);
            }
		}

		// The home screen and notification open whatever the outcome. The result itself is
		// delivered by mail.
		notification.SetMessageText(I2.Loc.ScriptLocalization.The_Board, I2.Loc.ScriptLocalization.ReceivedRequest);
		homeScreen.BringIn();
		notification.BringIn();
	}

	/// <summary>
	/// True only after at least 10 games, when each of the last 10 fixtures has this club as loser.
	/// A fixture with any other loser, or with none, ends the streak.
	/// </summary>
	private bool AreWeOnALosingStreak(Club myClub)
	{
		if (myClub.GetGamesPlayed() >= 10)
		{
			List<Fixture> lastXGames = FixtureManager.GetLastXFixturesForClub(myClub.ClubID, 10);
			// A null list, or one shorter than 10, counts as no streak even after 10 games.
			if (lastXGames != null && lastXGames.Count >= 10)
			{
				bool isLosingStreak = true;
				for (int i = 0; i < lastXGames.Count; i++)
				{
					if (lastXGames[i].GetLoser() != myClub)
					{
						isLosingStreak = false;
						break;
					}
				}

				return isLosingStreak;
			}
		}

		return false;
	}
}
