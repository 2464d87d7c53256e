/*
 * Popup for offering compensation for a staff member. SetStaffType or SetStaffMember must pick the
 * staff before BringIn. BringIn fills the texts, hides the adjust buttons and seeds the amount
 * from the staff member's compensation value. OnAccept judges the offer, records the bid and sends
 * mail, then dismisses and shows the notification.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffAgreeCompensationPopUp : BasePanel
{
	public Text memberName;
	public Text clubName;
	public Text agentText1;
	public Text compensationText;
	public GameObject decreaseBtn;
	public GameObject increaseBtn;
	
	public NotificationPopUp notification;
	
	private Staff staff;
	
	private int compensationAmount;
	private int minCompensationAmount;
	private int maxCompensationAmount;
	private int compensationIncrements;

	private const int ratingRange = 10;

	/// <summary>
	/// Picks the staff member in that role at the user's own club.
	/// </summary>
	public void SetStaffType (StaffType newStaffType)
	{
		Club myClub = GameController.Instance.GetMyClub();
		staff = myClub.GetStaffMember(newStaffType);
	}

	public void SetStaffMember (Staff newStaffMember)
	{
		staff = newStaffMember;
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		// With no staff set, only the base BringIn runs and the texts keep their earlier values.
		if (calledByManager && staff != null)
		{
			if (decreaseBtn != null && increaseBtn != null)
			{
				decreaseBtn.gameObject.SetActive(false);
				increaseBtn.gameObject.SetActive(false);
			}
			
			if (agentText1 != null)
			{
				agentText1.text = I2.Loc.ScriptLocalization.StaffUnderContractDiscussedCompensation;
			}
			
			Club myClub = GameController.Instance.GetMyClub();
			
			if (memberName != null)
			{
				memberName.text = string.Format(I2.Loc.ScriptLocalization.ForHeader, staff.Name);
			}
			if (clubName != null && staff.GetClub() != null)
			{
				clubName.text = staff.GetClub().ClubName;
			}

			
			//Compensation
			if (compensationText != null)
			{
				// Bounds come from the asking value, each truncated to int: 10000 gives min 5000,
				// max 20000 and steps of 2000.
				compensationAmount = staff.GetCompensationValue(myClub);
				minCompensationAmount = (int)(compensationAmount * 0.5f);
				maxCompensationAmount = (int)(compensationAmount * 2);
				compensationIncrements = (int)(compensationAmount * 0.2f);
				
				UpdateCompensationText();
			}
		}
	}
	
	void UpdateCompensationText()
	{
		compensationText.text = Utils.GetFormattedCurrency(compensationAmount);
	}
	
	public void OnIncrease()
	{
		compensationAmount += compensationIncrements;
		
		// The amount is clamped at the maximum, so 19000 plus a step of 2000 gives 20000.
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
		ProcessOffer();
	}

	private void ProcessOffer()
	{
		Club myClub = GameController.Instance.GetMyClub();
		
		int compensationValue = staff.GetCompensationValue(myClub);
		Staff myStaffMember = myClub.GetStaffMember(staff.Position);
		bool isClubAlreadyHiringManager = true;
		// A missing staff member and a StaffID of -1 both count as the role being vacant.
		if (myStaffMember == null || myStaffMember.StaffID == -1)
		{
			isClubAlreadyHiringManager = false;
		}

		TransferMarket.PlayerOrStaffOfferMade();

		// An offer below the asking value sends no mail and records no bid, but the popup still
		// dismisses and shows the notification.
		if(compensationAmount >= compensationValue)
		{
			int rating;
			// A manager is compared with the club rating; any other staff member is compared with
			// the club manager's rating.
			if(staff.Position == StaffType.Manager)
			{
				rating = myClub.GetClubRating();
			} else {
				rating = myClub.GetStaffMember(StaffType.Manager).Rating;
			}

			// A rating more than 10 above that reference rejects the offer: against 60, a rating
			// of 71 rejects and 70 does not.
			if (staff.Rating > rating + ratingRange)
			{
				string sentFrom1 = string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle));
				MailManager.AddMail(Mail.MailType.NewContractOfferRejected, sentFrom1, 7, 0, -2, null, staff);

				notification.SetMessageText(string.Format(I2.Loc.ScriptLocalization.The_Board), I2.Loc.ScriptLocalization.Offerreceived);

				StaffTransferMarket.PlayerBidMade(staff, compensationAmount, false);
			}
			else if ((compensationAmount > myClub._financeController.GetRemainingTransferBudget(true) && isClubAlreadyHiringManager) 
				|| (!isClubAlreadyHiringManager && (myClub._financeController.GetRemainingTransferBudget(true) - compensationAmount) < (-myClub._financeController.TransferBudget * 0.05f)))
			{
				// The board blocks an offer for a filled role that exceeds the remaining budget.
				// For a vacant role, it blocks an offer that leaves the budget more than 5% of
				// TransferBudget below zero. For example, with a budget of 1000000 and 20000
				// remaining, any offer above 70000 is blocked.
				string sentFrom1 = string.Format(I2.Loc.ScriptLocalization.The_Board);
				MailManager.AddMail(Mail.MailType.StaffTransferBlocked, sentFrom1, 7, 0, -2, null, staff);

				notification.SetMessageText(I2.Loc.ScriptLocalization.The_Board, I2.Loc.ScriptLocalization.Offerreceived);

				StaffTransferMarket.PlayerBidMade(staff, compensationAmount, false);
			}
			else
			{
				string sentFrom1 = string.Format("{0}", staff.GetClub().ClubName);
				MailManager.AddMail(Mail.MailType.StaffOfferAccepted, sentFrom1, 7, 0, -2, null, staff);

				sentFrom1 = string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle));
				MailManager.AddMail(Mail.MailType.ContractOfferInterested, sentFrom1, 7, 0, -2, null, staff);

				notification.SetMessageText(string.Format(I2.Loc.ScriptLocalization.The_Board), I2.Loc.ScriptLocalization.Offerreceived);
				// Only this branch records the bid as accepted.
				StaffTransferMarket.PlayerBidMade(staff, compensationAmount, true);
			}
		}

        Dismiss();
		notification.BringIn();
	}

	/// <summary>
	/// Rounds to the nearest multiple of 50, so 1274 becomes 1250 and 1290 becomes 1300.
	/// </summary>
	float RoundCompensation(float compensation)
	{
		compensation = Mathf.Round(compensation / 50) * 50;
		return compensation;
	}

}
