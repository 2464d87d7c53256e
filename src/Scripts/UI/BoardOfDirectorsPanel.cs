/*
 * Fills the board-of-directors screen with the user's club details, board mood, league position
 * trend, finances, reputation and board confidence figures. Every value is read fresh from
 * GameController's club and DataManager's current user each time the panel manager brings the
 * panel in. If there is no club, nothing is filled. Each up/down/level indicator trio is chosen by
 * the sign of a change value, and exactly one of its three objects is active. MeetTheBoard asks
 * PanelManager to show the intro message for talking to the board.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class BoardOfDirectorsPanel : BasePanel {

	public ClubBadge clubBadge;
	public Text clubName;
	public Text style;
	public Text moodText;
	public GameObject moodUpImg;
	public GameObject moodDownImg;
	public GameObject moodLevelImg;
    public Text playingStyle;
    public Avatar boardAvatar;

    /// <summary>
    /// Indexed by the integer value of Utils.MoraleState. BringIn activates only the element whose
    /// index equals the current state.
    /// </summary>
    public GameObject[] staffMoraleStates; //0:happy(green) 1:neutral(orange) 2:grumpy(red)

	public Image formImg;	
	public Text seasonTargetText1;
	public Text seasonTargetText2;
	public Text nextSeasonTargetText;
	public GameObject FormImgUp;
	public GameObject FormImgDown;
	public GameObject FormImgLevel;

	public Text wageBudget;
	public Text currentWage;
	public Text transferBudget;
    public Text transferSpent;
    public Text profitLoss;
	public Text bankBalance;
	public Text financialHealth;

	public Text transferFeeText;
	public Text confidenceYou;
	public Text confidenceManager;
	public Text confidenceFinance;
    public Text reputation;
    public TargetsExpectationsPanel targetsExpectations;

    //-------------------------------------------------------------

    public override void BringIn(bool calledByManager) {
		
		base.BringIn (calledByManager);

		if (calledByManager) {

            Club club = GameController.Instance.GetMyClub();

            // With no club the panel keeps whatever texts and images it already had.
            if (club != null) {
				clubBadge.SetBadge(club);
				clubName.text = club.ClubName;
				style.text =  club.GetBoardStyleString();		
				moodText.text = string.Format(ScriptLocalization.MoodWMorale, Utils.GetMoraleString(DataManager.Instance.CurrentUser.BoardMorale));	

                // set up the new avatar representing the board - this must be recalculated 
                // this the boards generated team may have changed
                if (boardAvatar != null) {
                    boardAvatar.SetFromSeed(Avatar.GetSeedForBoard(club));
				}

				// A positive morale change shows the up arrow, a negative one the down arrow, and
				// zero the level marker.
				if (DataManager.Instance.CurrentUser.BoardMoraleChange > 0) {
					moodUpImg.gameObject.SetActive(true);
					moodDownImg.gameObject.SetActive(false);
					moodLevelImg.gameObject.SetActive(false);
				}
				else if (DataManager.Instance.CurrentUser.BoardMoraleChange < 0) {
					moodUpImg.gameObject.SetActive(false);
					moodDownImg.gameObject.SetActive(true);
					moodLevelImg.gameObject.SetActive(false);
				}
				else {
					moodUpImg.gameObject.SetActive(false);
					moodDownImg.gameObject.SetActive(false);
					moodLevelImg.gameObject.SetActive(true);
				}

                Utils.MoraleState state = Utils.GetMoraleState(DataManager.Instance.CurrentUser.BoardMorale);

                // Skipped entirely when the array is missing or too short for the state's index,
                // which leaves the objects as they were. Otherwise exactly one element ends up
                // active.
                if (staffMoraleStates != null && staffMoraleStates.Length > (int)state) {

                    for (int i = 0; i < staffMoraleStates.Length; i++) {

                        if ((int)state == i) {
                            staffMoraleStates[i].SetActive(true);
                        } else {
                            staffMoraleStates[i].SetActive(false);
                        }
                    }
                }

                playingStyle.text = Utils.GetPlayingStyleString((int)club.PlayingStyle);
				seasonTargetText1.text = club.GetExpectedFinishAsString();
				seasonTargetText2.text = club.GetCurrentPositionString();

				// A negative rank difference shows the up image and a positive one the down image.
				// This is the reverse of the sign used for the morale arrows above.
				if (club.GetRankDifference() < 0) {
					FormImgUp.SetActive(true);
					FormImgDown.SetActive(false);
					FormImgLevel.SetActive(false);
				}
				else if (club.GetRankDifference() > 0) {
					FormImgUp.SetActive(false);
					FormImgDown.SetActive(true);
					FormImgLevel.SetActive(false);
				}
				else {				
					FormImgUp.SetActive(false);
					FormImgDown.SetActive(false);
					FormImgLevel.SetActive(true);
				}

				wageBudget.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget());
				currentWage.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));
				transferBudget.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true));
                // Spent is the full transfer budget minus what remains. For example, 10000000 -
                // 3500000 gives 6500000 before currency formatting.
                transferSpent.text = Utils.GetFormattedCurrency(club._financeController.TransferBudget - club._financeController.GetRemainingTransferBudget(true));

				profitLoss.text = Utils.GetFormattedCurrency(club._financeController.GetAnnualNet());
				bankBalance.text = Utils.GetFormattedCurrency(club._financeController.Balance);
				financialHealth.text = club._financeController.GetFinancialHealthString();

                if (reputation != null) {
                    // Averages the manager, staff and club ratings, adds the facilities level,
                    // caps the result at 100 and then truncates it. For example, (70 + 60 + 65) /
                    // 3 = 65, and adding 3 shows 68. (95 + 95 + 95) / 3 + 8 = 103, which shows
                    // 100.
                    float overallLeagueRating = (club.GetStaffMember(StaffType.Manager).Rating + club.GetStaffRating() + club.GetClubRating()) / 3f;
                    overallLeagueRating = overallLeagueRating + club.FacilitiesLevel;

                    overallLeagueRating = Mathf.Min(overallLeagueRating, 100f);

                    reputation.text = ((int)overallLeagueRating).ToString();
                }

                // The health modifier is scaled by 100 and truncated for the text, so 0.255
                // becomes 25.
                float allowancePercent = FinanceController.GetFinancialHealthModifier(FinanceController.FinancialHealthMod.TransferReinvest, club._financeController.FinancialHealth);
				allowancePercent *= 100f;
				transferFeeText.text = string.Format(ScriptLocalization.BoardAllowPerOfTransferFee, (int)allowancePercent);
				// Confidence values are truncated to whole numbers, so 67.9 shows 67.
				confidenceYou.text = ((int)DataManager.Instance.CurrentUser.BoardConfidenceInYou).ToString();
				confidenceManager.text = ((int)DataManager.Instance.CurrentUser.BoardConfidenceInManager).ToString();
				confidenceFinance.text = ((int)DataManager.Instance.CurrentUser.BoardConfidenceInFinances).ToString();

                // Only reached when a club exists, after every other field has been set.
                targetsExpectations.UpdatePanel();
            }
		}
	}

	/// <summary>
	/// Button handler that does nothing without a club. Otherwise it asks PanelManager to show the
	/// board intro ticker-tape message with an Okay button, passing null as the third argument.
	/// </summary>
	public void MeetTheBoard () {

        Club myClub = GameController.Instance.GetMyClub();
		
        if (myClub == null) {
			return;
		}

		PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIntro, null
            , ScriptLocalization.ButtonOkay);
	}
}
