/*
 * Fills a player profile panel from one Player object and routes its button clicks to contract,
 * transfer, loan, shortlist and report actions. SetPlayer stores the player in _player and writes
 * every label, slider and colour. It then calls UpdateButtons and RefreshPanelInfo, which read
 * that field, so SetPlayer must run before any click handler or Update. The click handlers mostly
 * check club, squad and transfer-market state in a fixed order. They then either show a warning
 * through PanelManager or open one of the assigned pop-ups. Serialized references are null-checked
 * in most places, so one prefab can leave out the widgets it does not use.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System;

/// <summary>
/// Most UI references below are optional: code that uses a reference usually checks it for null
/// first and skips that widget when it is not assigned.
/// </summary>
public class PlayerInfo_Panel : BasePanel
{
	[SerializeField] Avatar _avatar;
	[SerializeField] Text _name;
	[SerializeField] Text _overallRating;
	[SerializeField] Text _role;
	[SerializeField] Text _position;
	[SerializeField] Text _age;
	[SerializeField] Text _club;
	[SerializeField] Text _nationality;
	[SerializeField] Text injuredText;
	[SerializeField] Text _wage;
	[SerializeField] Text _contractExpiry;
	[SerializeField] Text _value;
	[SerializeField] Text _preferredStyle;
	[SerializeField] Text _status;
	[SerializeField] Text _loanStatus;
	[SerializeField] Text _goalkeeping;
	[SerializeField] Text _defending;
	[SerializeField] Text _midfielding;
	[SerializeField] Text _attacking;
	[SerializeField] Text _finishing;
	[SerializeField] Text morale;
	[SerializeField] GameObject moraleUp;
	[SerializeField] GameObject moraleDown;
	[SerializeField] GameObject moraleLevel;
	/// <summary>
	/// One object per morale state, indexed by the integer value of Utils.MoraleState; SetPlayer
	/// turns on only the entry for the current state.
	/// </summary>
	[SerializeField] GameObject[] playerMoraleStates;
	[SerializeField] ClubBadge _badge;
	[SerializeField] Slider _fitnessSlider;
	[SerializeField] Slider _matchFitSlider;
	[SerializeField] Image _injuryIcon;
	[SerializeField] Text debugMoraleValue;

	[SerializeField] Text _availableWageText;
	[SerializeField] Text _availableFundsText;

	[SerializeField] Text transferListBtnText;
	[SerializeField] Button transferButton;
	[SerializeField] Button renewContractButton;
	[SerializeField] Button loanButton;
	[SerializeField] Text loanButtonText;
	[SerializeField] Button makeApprochButton;
	[SerializeField] Text makeApproachBtnText;
    [SerializeField] Text shortlistBtnText;

    /// <summary>
    /// Buttons that are all disabled together while the player is on loan and all enabled
    /// otherwise, before the individual buttons get their own rules.
    /// </summary>
    [SerializeField] Button[] _actionButtons;

	/// <summary>
	/// Parallel to _recentForm: entry i colours the background for match rating i, and ratings
	/// beyond either array's length are simply not shown.
	/// </summary>
	[SerializeField] Image[] _recentFormBG;
	[SerializeField] Text[] _recentForm;
	[SerializeField] Image _averageFormBG;
	[SerializeField] Text _averageForm;

	public StaffRenewContractPopUp renewContractPopUp;
	public StaffTerminateContractPopUp terminateContractPopUp;
	public TransfersMakeOfferPopUp transfersMakeOfferPopUp;
	public TransferListPlayerPopUp transferListPlayerPopUp;
	public LoanAgreement_Popup _loanAgreementPopup;

	public GameObject potentialReportBtn;
	public Text _potentialReportBtnText;
	public PotentialReportPopUp potentialReportPopUp;
	public SpecialistTrainingPopUp trainingPopUp;

	public Text trainingReportBtnText;

	public BasePanel _youthReport;
	public PotentialReport _potentialReport;
	public PlayerStatsDisplay _statsDisplay;
	public ScoutReport _scoutReport;
	public Text managersThoughts;
	public Text mentality;
	public Image positionBackground;
	public GameObject suspension;
	public Text suspensionInfo;

	/// <summary>
	/// Current player, shared by every method here; set by SetPlayer and read by all handlers and
	/// by Update.
	/// </summary>
	public Player _player;

	/// <summary>
	/// Writes every visible field for p and picks which report sub-panel to bring in; throws when p
	/// is null. Call order matters: UpdateButtons and RefreshPanelInfo both depend on _player
	/// already being set.
	/// </summary>
	public void SetPlayer(Player p)
	{
		_player = p;

		if (p == null)
			throw new Exception("Null player passed through to player info panel");

        if (_avatar != null)
        {
		    _avatar.SetFromSeed(p._avatarID);
            _avatar.SetPlayerClothes(1, p.GetKitColor(1), p.GetKitColor(2));
        }
		if (_name != null)
			_name.text = p.PlayerName;
		if (_overallRating != null)
			_overallRating.text = p.GetRoundedOverallRating().ToString();
		if (_role != null)
			_role.text = p.GetRoleString();
		if (_position != null)
			_position.text = Player.GetExactRoleString(p.Position);
		if (_age != null)
			_age.text = ScriptLocalization.Aged + " " + p.GetAge().ToString();
		// A player without a club shows the user's own club name when ClubID is -10, and the free
		// agent label otherwise.
		if (p.GetClub() == null)
		{
			if (p.ClubID == -10)
				_club.text = GameController.Instance.GetMyClub().ClubName;
			else
				_club.text = ScriptLocalization.FreeAgent;
		}
		else
		{
			_club.text = p.GetClub().ClubName;
        }
        _nationality.text = LocalizationManager.GetTranslation(p.Nationality);
		if (_badge)
			_badge.SetBadge(p.GetClub());

		// Stored match ratings are scaled by 100, so 750 displays as "7.5". The value is then
		// divided by 10 again to get 0.75 for colouring, which gives red min(2.25-1.5,1)=0.75 and
		// green (0.75-0.3)/0.7≈0.64. Low ratings drift toward red and high ones toward green.
		for (int i = 0; i < p._matchRating.Length; i++)
		{
			float f = p._matchRating[i] / 100f;

			if (i < _recentForm.Length)
				if (_recentForm[i])
					_recentForm[i].text = f.ToString();
			
			if (i < _recentFormBG.Length)
			{
				// From here f is on a 0 to 1 scale: at 0.3 green is zero and red is capped at 1,
				// at 1.0 green is 1 and red 0.25.
				f /= 10;
				if (_recentFormBG[i] != null)
					_recentFormBG[i].color = new Color(Mathf.Min(2.25f - (f * 2f), 1), Mathf.Min((f - 0.3f) / 0.7f, 1), 0);
			}
		}

		if (_averageForm != null)
		{
			_averageForm.text = p.GetAverageMatchRatingString();

			if (_averageFormBG != null)
				_averageFormBG.color = p.GetAverageMatchRatingColor();
		}

		if (morale != null)
            morale.text = Utils.GetMoraleString(p.Morale);

		// Exactly one of the three arrows is shown: up for a positive MoraleChange, down for
		// negative, level for zero. It only happens when all three objects are assigned.
		if (moraleUp != null && moraleDown != null && moraleLevel != null)
		{
			if (p.MoraleChange > 0)
			{
				moraleUp.SetActive(true);
				moraleDown.SetActive(false);
				moraleLevel.SetActive(false);
			}
			else if (p.MoraleChange < 0)
			{
				moraleUp.SetActive(false);
				moraleDown.SetActive(true);
				moraleLevel.SetActive(false);
			}
			else
			{
				moraleUp.SetActive(false);
				moraleDown.SetActive(false);
				moraleLevel.SetActive(true);
			}
		}

		Utils.MoraleState playerMoraleState = Utils.GetMoraleState(_player.Morale);
		// The length check guarantees the current state's index exists before activating it; if
		// the array is too short, no state object is touched at all.
		if (playerMoraleStates != null && playerMoraleStates.Length > (int)playerMoraleState)
		{
			for (int i = 0; i < playerMoraleStates.Length; i++)
			{
				if ((int)playerMoraleState == i)
					playerMoraleStates[i].SetActive(true);
				else
					playerMoraleStates[i].SetActive(false);
			}
		}

		_wage.text = Utils.GetFormattedCurrency(p.Wage);

		// Runs here, after _player is set, because UpdateButtons reads _player for every
		// interactable rule.
		UpdateButtons();

		// Loaned players show "not applicable" for both contract expiry and value, whatever the
		// stored contract end is.
		if (p.IsOnLoan() == true)
		{
			_contractExpiry.text = ScriptLocalization.NotApplicable;
			_value.text = ScriptLocalization.NotApplicable;
		}
		else
		{
			if (_contractExpiry != null)
			{
				// A null ContractEnd string is shown as expired.
				if (p.ContractEnd != null)
					_contractExpiry.text = p.ContractEnd;
				else
					_contractExpiry.text = ScriptLocalization.Expired;
			}
			if (_value != null)
				_value.text = string.Format("{0}", Utils.GetFormattedCurrency(p.GetGenericPlayerValuation()));
		}

		_preferredStyle.text = Utils.GetPlayingStyleString((int)p.PreferredPlaystyle);
		_status.text = p.GetContractStatusString();

		if (_loanStatus != null)
		{
			if (p.IsOnLoan() == true)
			{
				// The parent club is found by LastClubID; if no club matches, the loan line is
				// hidden rather than shown without a name.
				Club parentClub = DataManager.Instance.Clubs.Find(c => c.ClubID == p.LastClubID);

				if (parentClub != null)
				{
					_loanStatus.gameObject.SetActive(true);
					_loanStatus.text = string.Format(ScriptLocalization.OnLoanFrom, parentClub.ClubName);
				}
				else
				{
					_loanStatus.gameObject.SetActive(false);
				}
			}
			else
			{
				_loanStatus.gameObject.SetActive(false);
			}
		}

		// Attribute values are floored, not rounded, so 74.9 shows as 74.
		_goalkeeping.text = Mathf.Floor(p.Goalkeeping).ToString();
		_defending.text = Mathf.Floor(p.Defending).ToString();
		_midfielding.text = Mathf.Floor(p.Midfielding).ToString();
		_attacking.text = Mathf.Floor(p.Attacking).ToString();
		_finishing.text = Mathf.Floor(p.Finishing).ToString();
		
		if (_statsDisplay != null)
			_statsDisplay.SetPlayer(p);

		if (_scoutReport != null)
			_scoutReport.SetPlayer(p);

		if (_fitnessSlider != null)
		{
			// Same red-to-green formula as the form colours, applied to the slider's 0 to 1 value;
			// Fitness 80 gives value 0.8, red 0.65, green about 0.71.
			_fitnessSlider.value = _player.Fitness / 100f;
			_fitnessSlider.fillRect.GetComponent<UnityEngine.UI.Image>().color = new Color(Mathf.Min(2.25f - (_fitnessSlider.value * 2f), 1), Mathf.Min((_fitnessSlider.value - 0.3f) / 0.7f, 1), 0);
        }

		if (_matchFitSlider != null)
		{
			_matchFitSlider.value = _player.GetMatchSharpness() / 100f;
			_matchFitSlider.fillRect.GetComponent<UnityEngine.UI.Image>().color = new Color(Mathf.Min(2.25f - (_matchFitSlider.value * 2f), 1), Mathf.Min((_matchFitSlider.value - 0.3f) / 0.7f, 1), 0);
		}

		if (_injuryIcon != null)
			_injuryIcon.enabled = _player.IsInjured();

		if (injuredText != null)
		{
			if (_player.IsInjured())
			{
				injuredText.gameObject.SetActive(true);
				injuredText.text = string.Format(ScriptLocalization.InjuredExpectedReturn, _player.GetEstimatedDaysLeftUntilRecoveryString().ToLower());
			}
			else
			{
				injuredText.gameObject.SetActive(false);
			}
		}
			
		if (debugMoraleValue != null)
			debugMoraleValue.text = "";

		// Sets the transfer list, status, approach and shortlist labels; _status was already
		// written above and is written again here.
		RefreshPanelInfo();

		// potential report button
    	if (potentialReportBtn != null)
    	{
    		// The potential report button shows for players under 23 or whose potential is already
    		// visible. Its label changes to "view" once potential can be seen.
    		if (_player.GetAge() < 23 || _player.CanSeePotential())
    		{
    			potentialReportBtn.SetActive(true);
                if (_player.CanSeePotential())
    		    	_potentialReportBtnText.text = ScriptLocalization.ViewPotential;
                else
                    _potentialReportBtnText.text = ScriptLocalization.Get_Potential_Report;
    		}
    		else
    		{
    			potentialReportBtn.SetActive(false);
    		}
    	}
    	if (_potentialReport != null)
    		_potentialReport.SetPlayer(p);

    	if (trainingReportBtnText != null)
    	{
    		// For other clubs' players the training button label is left as it was.
    		if (_player.GetClub() == GameController.Instance.GetMyClub()) // only if my club player..
    		{
	    		// Under 23 the button leads to the potential report, otherwise to specialist
	    		// training, matching the split in OnSpecialistTrainingOrPotentialReport.
	    		if (_player.GetAge() < 23 )
	    		{
                    if (p.CanSeePotential())
                        trainingReportBtnText.text = ScriptLocalization.ViewPotential;
                    else
		    		    trainingReportBtnText.text = ScriptLocalization.PotentialReport;
		    	}
		    	else
		    	{
		    		trainingReportBtnText.text = ScriptLocalization.SpecialistTraining;;
		    	}
		    }
    	}

		// Only one sub-panel is brought in. The stats display has priority, then the potential
		// report (if potential can be seen), then the scout report, then the youth report.
		if (_statsDisplay != null)
    	{
    		_statsDisplay.BringIn();
    	}
    	else
    	{
    		if (p.CanSeePotential() == true && _potentialReport != null)
	    	{
	    		_potentialReport.SetPlayer(p);
				_potentialReport.BringIn();
	    	}
	        else if (_scoutReport != null)
	    	{
	    		_scoutReport.BringIn();
	    	}
	    	else if (_youthReport != null)
	    	{
	    		_youthReport.BringIn();
	    	}
    	}

		if (managersThoughts != null)
		{
			// Squad statuses not listed here leave the manager's comment empty.
			switch (p._squadStatus)
			{
				case SquadStatus.FirstString:
					managersThoughts.text = ScriptLocalization.ManagersThoughtsFirstString;
					break;
				case SquadStatus.Reserves:
					managersThoughts.text = ScriptLocalization.ManagersThoughtsReserves;
					break;
				case SquadStatus.Prospects:
					managersThoughts.text = ScriptLocalization.ManagersThoughtsProspects;
					break;
				case SquadStatus.Surplus:
					managersThoughts.text = ScriptLocalization.ManagersThoughtsSurplus;
					break;
				default:
					managersThoughts.text = "";
					break;
			}
		}

		if (mentality != null)
		{
			// Aggression thresholds are strict: above 75 is aggressive, above 60 determined, above
			// 55 calm, and anything else laid back, so exactly 60 shows calm.
			if (p.Aggression > 75)
				mentality.text = ScriptLocalization.Aggressive;
			else if (p.Aggression > 60)
				mentality.text = ScriptLocalization.Determind;
			else if (p.Aggression > 55)
				mentality.text = ScriptLocalization.Calm;
			else
				mentality.text = ScriptLocalization.LaidBack;
		}

		if (positionBackground != null)
		{
			positionBackground.color = Utils.GetRoleColour(p.Position);
		}

		if (suspension != null)
		{
			// The suspension text is only written while suspended; when not suspended the
			// container is just hidden.
			bool suspended = _player.IsSuspended();
			suspension.SetActive(suspended);
			if(suspended && suspensionInfo != null)
			{
				suspensionInfo.text = string.Format(ScriptLocalization.Suspension,_player.GetBanDuration());
			}
		}
	}

	/// <summary>
	/// Decides by the game calendar's month only; the day within the month is not considered.
	/// </summary>
	bool IsTransferWindowOpen()
	{
		DateTime date = DateManager.GetDate();
		if (date.Month == 1 || date.Month == 7 || date.Month == 8)	// January, July or August
			return true;

		return false;
	}

	/// <summary>
	/// Checks every frame whether the user has paid to approach this player. If so, runs the
	/// approach once and resets the stored ID to -1 so the next frame does not repeat it.
	/// </summary>
	public override void Update ()
	{
		base.Update();

		if (DataManager.Instance.CurrentUser.GetPaidToApproachPlayerStaff() == _player._pID)
		{
			OnClickMakeApproach();
			DataManager.Instance.CurrentUser.SetPaidToApproachPlayerStaff(-1);
		}
	}

	/// <summary>
	/// Does nothing when potential cannot be seen.
	/// </summary>
	public void ShowPotential()
	{
		if (_player.CanSeePotential() == true)
		{
			_potentialReport.SetPlayer(_player);
			_potentialReport.BringIn();
		}
	}

	/// <summary>
	/// Refreshes only the labels that change after actions taken from this panel; the click
	/// handlers call it after changing transfer or shortlist state.
	/// </summary>
	public void RefreshPanelInfo()
	{
		UpdateTransferListBtnText();

		_status.text = _player.GetContractStatusString();

		if (makeApproachBtnText != null)
		{
			// Free agents, and players whose fee bid was already accepted, need a contract offer
			// rather than an approach to their club, so the label changes.
			if (_player.GetClub() == null ||  TransferMarket.HasHadBidAccepted(_player) == true)
				makeApproachBtnText.text = ScriptLocalization.Offer_Contract;
			else
				makeApproachBtnText.text = ScriptLocalization.Make_Approach;
        }
        
        if (shortlistBtnText != null)
        {
            // Shortlisting is offered only for players outside the user's club; for own players
            // the label is not updated.
            if (_player.GetClub() != GameController.Instance.GetMyClub())
            {
                if (TransferMarket.IsShortlisted(_player))
                    shortlistBtnText.text = ScriptLocalization.RemoveFromShortlist;
                else
                    shortlistBtnText.text = ScriptLocalization.Shortlist_Player;
            }
        }
    }

    /// <summary>
    /// Inside a transfer window, own players toggle between listing and removal based on their
    /// listed state. Outside a window the label always reads Transfer_List.
    /// </summary>
    void UpdateTransferListBtnText()
	{
		if (transferListBtnText == null)
			return;

		if (IsTransferWindowOpen() == true)
		{
			if (_player.GetClub() == GameController.Instance.GetMyClub() && 
				GameController.Instance.GetMyClub() != null)
			{
				if (_player.IsTransferListed() == true)
					transferListBtnText.text = ScriptLocalization.RemoveFromTransferList;
				else
					transferListBtnText.text = ScriptLocalization.Transfer_List;
			}
		}
		else
		{
			transferListBtnText.text = ScriptLocalization.Transfer_List;
		}
	}

	/// <summary>
	/// When opened by the panel manager, shows the club's remaining wage and transfer budgets
	/// before refreshing button states.
	/// </summary>
	public override void BringIn (bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			if (_availableWageText)
				_availableWageText.text = String.Format(ScriptLocalization.WagesAvailableAmount, Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
			if (_availableFundsText)
				_availableFundsText.text = String.Format(ScriptLocalization.FundsAvailableAmount, Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true)));
		}

		UpdateButtons();
	}

	/// <summary>
	/// The three agent refusals apply only to the user's own players, including those loaned out.
	/// Players from elsewhere, reached through OnClickMakeApproach, skip them and go straight to
	/// the contract offer.
	/// </summary>
	public void OnClickRenewContract()
	{
		bool is_my_player = false;

		if (GameController.Instance.GetMyClub() != null )
		{
			if (_player.GetClub() == GameController.Instance.GetMyClub() ||
				GameController.Instance.GetMyClub()._squadController.IsLoanedOutFromThisClub(_player) == true)
			{
				is_my_player = true;
			}
		}

		// The checks run in this order, so a player not attracted to a new contract gets that
		// message even if other refusals would also apply.
		if (is_my_player == true && _player.IsPlayerAttractedToNewContract() == false)
		{
			PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
				ScriptLocalization.ThanksForInterestClientNotInterested,
				Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle));
		}
		else if (is_my_player == true && (_player.GetWontRenewContract() == true || _player.GetRemainingContractDays() < _player.GetDaysToContractDeadline() ))
		{
			PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
				ScriptLocalization.ThanksForInterestClientLeaveEndOfDeal, 
				Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle));
		}
		else if (is_my_player == true && _player.GetRemainingContractMonths() > 18)
		{
			PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
				ScriptLocalization.ThanksForInterestFewYearsLeft,
				Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle));
		}
		else // can offer contract ok
		{
			// For ClubID -10 there is no negotiation. The player is hired at the wage estimate for
			// the user's club, the promotion achievement is unlocked and the user's targets are
			// told.
			if (_player.ClubID == -10)
			{
				GameController.Instance.GetMyClub()._squadController.Hire(_player, _player.GetWageEstimateForClub(GameController.Instance.GetMyClub()), 0, 1);
				PanelManager.Instance.ShowWarning(_player.PlayerName, ScriptLocalization.ThanksForOfferOneYearProContract,
					_player._avatarID, true, false);
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.PromoteYouthPlayer);
				DataManager.Instance.CurrentUser.targets.OnHireYouthPlayer();
			}
			else
			{
				if (renewContractPopUp != null)
				{
					// Any other player goes through the renewal pop-up, which receives 0 along
					// with the player.
					renewContractPopUp.SetPlayer(_player, 0);
					renewContractPopUp.BringIn();
				}
			}
		}
	}
	
	public void OnClickTerminateContract()
	{
		if (terminateContractPopUp != null)
		{
			terminateContractPopUp.SetPlayer(_player);
			terminateContractPopUp.BringIn();
		}
	}

	public void OnClickMakeOffer()
	{
		if (transfersMakeOfferPopUp != null)
		{
			transfersMakeOfferPopUp.SetPlayer(_player);
			transfersMakeOfferPopUp.BringIn();
		}
	}

	/// <summary>
	/// Acts as a toggle. A listed player is unlisted at once and the board sends a removal mail
	/// with a mailExpiry of 14. An unlisted player goes through the listing pop-up, which is passed
	/// -1.
	/// </summary>
	public void OnClickTransferListPlayer()
	{
		if (_player.IsTransferListed() == true)
		{
			_player.ResetPlayerTransferState();

			string subject = string.Format(ScriptLocalization.The_Board);
			MailManager.AddMail(Mail.MailType.TransferListRemoval,
				subject,
				mailExpiry: 14,
				player: _player);
		}
		else
		{
			if (transferListPlayerPopUp != null)
			{
				transferListPlayerPopUp.SetPlayer(_player, -1);
				transferListPlayerPopUp.BringIn();
			}
		}

		// Refreshes labels so the button reflects the new listed state right away; when the pop-up
		// was opened, the state may not have changed yet.
		RefreshPanelInfo();
	}

	/// <summary>
	/// Recalls a player loaned out from the user's club, or else asks the market to find loan
	/// targets for an own player. Does nothing when there is no user club.
	/// </summary>
	public void OnClickLoanOutPlayer()
	{
		Club myClub = GameController.Instance.GetMyClub();

		if (myClub == null)
			return;

		if (_player.IsOnLoan() == true && myClub._squadController.IsLoanedOutFromThisClub(_player) == true)
		{
			myClub._squadController.RetrieveLoan(_player);
			UpdateButtons();

			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
				string.Format(ScriptLocalization.E_LoanRecalled), 
				Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));
		}
		else if (_player.IsOnLoan() == false)
		{
			// is player already handled?
			if (MailManager.DoesMailForPlayerExist(Mail.MailType.LoanEnquiryPlayer, _player) == false)
			{
				PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
					string.Format(ScriptLocalization.E_LoanAccepted), 
					Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));

				TransferMarket.FindLoanTargetsForPlayer(_player, 1);
			}
			else
			{
				PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
					string.Format(ScriptLocalization.E_LoanAcceptedRepeat),
					Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));
			}
		}
	}

	/// <summary>
	/// Blocks loans when squad players plus loaned-in players already reach the target squad size.
	/// It also blocks them when the player is already on loan or the club's loan limit is reached;
	/// otherwise it opens the loan agreement pop-up.
	/// </summary>
	public void OnClickLoanPlayer()
	{
		Club myClub = GameController.Instance.GetMyClub();

		if (myClub != null && myClub._squadController.GetPlayerCount() + myClub._squadController.GetLoanedPlayers().Count >= myClub._squadController.GetTargetSquadSize() )
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
				string.Format(ScriptLocalization.BoardBlocksApprochSquadTooBig), 
				Avatar.GetSeedForBoard(myClub));
		}
		else if (_player.IsOnLoan() == true)
		{
			ShowTooManyBidsWarningPlayer();
		}
		else if (myClub._squadController.CanLoan() == true)
		{
			_loanAgreementPopup.SetPlayer(_player);
			_loanAgreementPopup.BringIn();
		}
		else
		{
			PanelManager.Instance.ShowWarning(ScriptLocalization.UnableToLoan, 
				ScriptLocalization.MaxThreeLoanPlayers,
				myClub.GetStaffMember(StaffType.Manager)._avatarID);
		}
	}

	void ShowWaitingForResponseWarning()
	{
		PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
			string.Format(ScriptLocalization.OfferForPlayerPending), 
			Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));
	}

	/// <summary>
	/// Shows the selling club's refusal through its commercial manager; if that club has none, no
	/// message appears at all.
	/// </summary>
	void ShowTooManyBidsWarningClub()
	{
		Staff commercialStaff = _player.GetClub().GetStaffMember(StaffType.CommercialManager);
		if (commercialStaff != null)
		{
			PanelManager.Instance.ShowWarning(string.Format("{0}", _player.GetClub().ClubName),
				string.Format(ScriptLocalization.NotAcceptingOffersForPlayerNow),
				commercialStaff._avatarID);
		}
	}

	void ShowTooManyBidsWarningPlayer()
	{	
		PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
			string.Format(ScriptLocalization.NotAcceptingOffersForPlayerNow), 
			Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle));
	}

	/// <summary>
	/// Guard order matters: squad size, daily offer limit, players sold by us this season, and
	/// recent moves or loans are all checked before the player's club status. Free agents and
	/// accepted-fee bids then go to the contract offer, while other players need an open bid check,
	/// a bid count check and a funds check before the offer pop-up opens.
	/// </summary>
	public void OnClickMakeApproach()
	{
		Club myClub = GameController.Instance.GetMyClub();

		// Paying to approach counts as attracting the player, which is how the Update hook lets
		// this method get past the attraction check.
		bool hasAttractedPlayerClub = _player.IsPlayerAttractedToClub(myClub) | 
									  (DataManager.Instance.CurrentUser.GetPaidToApproachPlayerStaff() == _player._pID);
		bool canJoinClub = _player.CanPlayerBePersuadedToJoinClub(myClub);

		if (myClub != null && myClub._squadController.GetPlayerCount() + myClub._squadController.GetLoanedPlayers().Count >= myClub._squadController.GetTargetSquadSize() )
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), 
				string.Format(ScriptLocalization.BoardBlocksApprochSquadTooBig), 
				Avatar.GetSeedForBoard(myClub));
		}
		else if (TransferMarket.HasReachedMaxDailyOffers() == true)
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.NoMoreOffersToday),
				Avatar.GetSeedForBoard(myClub));
		}

		else if (CanSignPlayer(_player) == false)
		{
			PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
				string.Format(ScriptLocalization.ThanksWontBeRejoiningClub), 
				Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle));
		}

		// player has already joined a club this season, don't bleed in offers from new clubs, old bids no longer count...
		else if (TransferMarket.HasPlayerJoinedAClubRecently(_player) == true || _player.IsOnLoan() == true)
		{
			ShowTooManyBidsWarningPlayer();
		}

		else if (_player.GetClub() == null) // no club
		{
			// attracted to club?
			if (hasAttractedPlayerClub == true)
			{
				if(TransferMarket.GetNumPlayerBids(_player) >= 3)
				{
					ShowTooManyBidsWarningPlayer();
				}
				else
				{
					OnClickRenewContract();
				}
			}
			else  if (canJoinClub == true)
			{
				PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
					string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), 
					Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle), false, true, _player);
			}
			else
			{
				PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
					string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), 
					Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle), false, true);
			}
		}
		else
		{ // player already has a club, need to transfer them

			PlayerBidState state;
			// An open bid ends the method here whatever its state. An accepted fee leads on to
			// wages, proposed wages mean waiting, and any other state shows nothing.
			if (TransferMarket.IsPlayerBidOpen(_player, out state) == true)
			{
				// already accepted bid, need to offer wages as well
				if (state == PlayerBidState.feeAccepted)
				{
					// attracted to club?
					if (hasAttractedPlayerClub == true)
					{
						if(TransferMarket.GetNumPlayerBids(_player) >= 3)
						{
							ShowTooManyBidsWarningPlayer();
						}
						else
						{
							OnClickRenewContract();
						}
					}
					else  if (canJoinClub == true)
					{
						PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
							string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), 
							Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle), false, true, _player);
					}
					else
					{
						PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
							string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), 
							Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle), false, true);
					}
				}
				else if (state == PlayerBidState.wagesProposed)
				{
					ShowWaitingForResponseWarning();
				}
				return;
			}

			// check number of open requests for player...
			if (TransferMarket.GetNumPlayerBids(_player) >= 3)
			{
				ShowTooManyBidsWarningClub();
				return;
			}
							
			// can't make approach, no decent funds
			float budget = myClub._financeController.GetRemainingTransferBudget(true) * 3f; // allow working budget here to show its affordable
			if (_player.GetGenericPlayerValuation() > budget)
			{
				PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.ClubDoesNotHaveFunds), Avatar.GetSeedForBoard(myClub));
			}
			else
			{
				// Either attraction or persuadability is enough to open the offer pop-up here,
				// while the free agent path above needs attraction for a direct contract.
				if (hasAttractedPlayerClub == true || canJoinClub == true)
				{
					OnClickMakeOffer();
				}
				else
				{
					PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_player.PreferredPlaystyle)), 
						string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), 
						Utils.GetAgentAvatar((PlayStyle)(int)_player.PreferredPlaystyle), true, false);
				}
			}
		}
	}

	/// <summary>
	/// Players this club sold during the current season cannot be signed back.
	/// </summary>
	bool CanSignPlayer(Player transferPlayer)
	{
		return !TransferMarket.HasPlayerBeenSoldByUsThisSeason(transferPlayer);
	}

	/// <summary>
	/// Applies the interactable rules for every action button and returns early when no player is
	/// set yet. Loan status disables the shared action buttons first, and the specific buttons
	/// below can then override that.
	/// </summary>
	void UpdateButtons()
	{
		if (_player == null)
			return;

		if (_player.IsOnLoan() == true)
		{
			for (int i = 0; i < _actionButtons.Length; i++)
				_actionButtons[i].interactable = false;
		}
		else
		{
			for (int i = 0; i < _actionButtons.Length; i++)
				_actionButtons[i].interactable = true;
		}

		if (renewContractButton != null)
		{
			Club myClub = GameController.Instance.GetMyClub();

			// Renewal is enabled for non-retiring players who are either at the user's club and
			// not on loan, or on loan from the user's club.
			if (_player.IsRetiring() == false &&
				( // is my player
				  	(_player.GetClub() == myClub && _player.IsOnLoan() == false
				  	)
				  ||  // or on loan from my club
				  (
				  	 _player.IsOnLoan() == true && 
				  	 myClub._squadController.IsLoanedOutFromThisClub(_player) == true
				  )
				 )
				)
			{
				renewContractButton.interactable = true;
			}
			else
			{
				renewContractButton.interactable = false;
			}
		}

		if (transferButton != null)
		{
			// Transfer listing needs an open window, a player not on loan and a player who is not
			// transfer locked.
			if (IsTransferWindowOpen() == true && _player.IsOnLoan() == false && _player.IsTransferLocked() == false)
			{
				transferButton.interactable = true;
			}
			else
			{
				transferButton.interactable = false;
			}
		}
		UpdateLoanButton();
		if (makeApprochButton != null)
		{
			// Free agents can be approached outside the transfer window; players with a club only
			// during it.
			if ((IsTransferWindowOpen() == true || _player.GetClub() == null) && _player.IsOnLoan() == false)
			{
				makeApprochButton.interactable = true;
			}
			else
			{
				makeApprochButton.interactable = false;
			}
		}
	}

	/// <summary>
	/// Turns the loan button into a recall button for players loaned out by the user's club.
	/// Otherwise it allows loans only inside a window for uninjured players not on loan.
	/// </summary>
	public void UpdateLoanButton()
	{
		if (loanButton != null)
		{
			Club myClub = GameController.Instance.GetMyClub();

			if (_player.IsOnLoan() == true && myClub._squadController.IsLoanedOutFromThisClub(_player) == true)
			{
				loanButton.interactable = true;
				if (loanButtonText != null)
					loanButtonText.text = ScriptLocalization.Recall_Player;
			}
			else
			{
				if (IsTransferWindowOpen() == true && _player.IsOnLoan() == false && _player.IsInjured() == false)
				{
					loanButton.interactable = true;
				}
				else
				{
					loanButton.interactable = false;
				}

				if (loanButtonText != null)
					loanButtonText.text = ScriptLocalization.Loan_Player;
			}

			// Visibility is decided only for players at other clubs who are not on loan; for other
			// players the button's active state is left unchanged.
			if (_player.IsOnLoan() == false && _player.GetClub() != myClub)
			{
				loanButton.gameObject.SetActive(_player.IsPlayerLoanableByClub(myClub));
			}
		}
    }

    /// <summary>
    /// Toggles shortlist membership, passing StaffType.Max when adding, then refreshes the label.
    /// </summary>
    public void OnShortlist()
    {
        if (TransferMarket.IsShortlisted(_player))
        {
            TransferMarket.RemoveShortlistedPlayer(_player);
        }
        else
        {
            TransferMarket.AddShortlistedPlayer(_player, StaffType.Max);
        }

        RefreshPanelInfo();
    }

	/// <summary>
	/// Opens the report directly when potential is visible; otherwise opens the purchase pop-up,
	/// passing this panel along with the player.
	/// </summary>
	public void OnPotentialReport()
	{
		if (_player.CanSeePotential() == true)
		{
			if (_potentialReport != null)
			{
				_potentialReport.SetPlayer(_player);
				_potentialReport.BringIn();
			}
		}
    	else if (potentialReportPopUp != null)
		{
			potentialReportPopUp.SetPlayer(_player, this);
			potentialReportPopUp.BringIn();
		}
	}

	public void OnSpecialistTraining()
    {
        if (trainingPopUp != null)
        {
            trainingPopUp.SetPlayer(_player);
            trainingPopUp.BringIn();
        }
    }

    /// <summary>
    /// Same age limit of 23 as the training button label set in SetPlayer, so the click matches the
    /// text shown.
    /// </summary>
    public void OnSpecialistTrainingOrPotentialReport()
    {
    	if (_player.GetAge() < 23)
    	{
    		OnPotentialReport();
    	}
    	else
    	{
    		OnSpecialistTraining();
    	}
    }
}
