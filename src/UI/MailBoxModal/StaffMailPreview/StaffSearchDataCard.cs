/*
 * Shows a staff member's full profile in a panel and drives the player's attempt to hire that
 * person. SetStaff only stores the staff member; UpdateDisplayData fills the labels when the panel
 * manager brings the panel in. OnMakeApproach walks a fixed chain of board and agent checks. It
 * ends in a warning, in the compensation pop-up for staff under contract, or in the contract
 * pop-up for staff who can sign directly. Update also runs the approach once by itself when the
 * current user's paid-to-approach id matches this staff member, then resets that id to -1.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StaffSearchDataCard : BasePanel
{
    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _roleText;
    [SerializeField]
    private Text _teamText;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Text _ratingText;
    [SerializeField]
    private Text _ageText;
    [SerializeField]
    private Text _nationalityText;
    [SerializeField]
    private Text _moraleText;
    [SerializeField]
    private Text _wageText;
    [SerializeField]
    private Text _contractExpiryText;
    [SerializeField]
    private ClubBadge _badge;
    [SerializeField]
    private Text tierRating;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Text status;
    [SerializeField]
    private GameObject moraleUp;
    [SerializeField]
    private GameObject moraleDown;
    [SerializeField]
    private GameObject moraleLevel;
    /// <summary>
    /// One object per morale state, indexed by the state's integer value. Only the entry matching
    /// the current state is left active.
    /// </summary>
    [SerializeField]
    private GameObject[] staffMoraleStates;
    /// <summary>
    /// The labels and panels from here down to makeApproachBtnText are each checked for null, or
    /// with Unity's bool test, before use, so a prefab may leave any of them unassigned.
    /// </summary>
    public Text managementStyle;
    public Text playingStyle;
    public Text prefferedFormation;
    public Text possesionMentality;
    public Text defensiveStratergy;
    public Text extraInfo;
    public GameObject tacticleInfoPanel;
    public GameObject extraInfoPanel;
    public Text staffRatingText;
    public Text wageBudgetText;
    public Text availableFundsText;
    public Text playingSTyleText;

    public Text makeApproachBtnText;

    /// <summary>
    /// Pop-ups opened at the end of a successful approach. Unlike the labels, they are used without
    /// a null check, so they must be assigned.
    /// </summary>
    public StaffRenewContractPopUp offerContractPopUp;
    public StaffAgreeCompensationPopUp agreeCompensationPopUp;

    public Avatar boardAvatar;

    /// <summary>
    /// Set only through SetStaff. UpdateDisplayData, Update, OnMakeApproach and the two pop-up
    /// helpers all read it, and OnMakeApproach needs it non-null.
    /// </summary>
    private Staff staffMember;

    /// <summary>
    /// Refreshes the labels only when the panel manager brings the panel in. Any other call shows
    /// whatever was rendered last time.
    /// </summary>
    override public void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            UpdateDisplayData();
        }
    }

    /// <summary>
    /// Only stores the reference. Nothing on screen changes until the next BringIn with
    /// calledByManager set.
    /// </summary>
    public void SetStaff(Staff newStaffMember)
    {
        staffMember = newStaffMember;
    }

    /// <summary>
    /// Writes every label from staffMember. If no staff member is set, the whole block is skipped
    /// and the approach button keeps its old text.
    /// </summary>
    private void UpdateDisplayData()
    {
        if (staffMember != null)
        {
            // The club is read up front so that a free agent gets a blank team label instead of a
            // club name.
            Club staffcurrentClub = staffMember.GetClub();

            if (_avatar != null)
            {
                _avatar.SetFromSeed(staffMember._avatarID);
            }

            if (_roleText != null)
            {
                _roleText.text = Utils.GetRoleString(staffMember.Position);
            }

            if (_teamText != null)
            {
                if(staffcurrentClub != null)
                {
                    _teamText.text = staffMember.GetClub().ClubName;
                }
                else
                {
                    _teamText.text = "";
                }
            }

            if (_nameText != null)
            {
                _nameText.text = staffMember.Name;
            }

            if (_ageText != null)
            {
                // Prefixes the localized Aged word and a space, so an age of 34 shows as that word
                // followed by 34.
                _ageText.text = I2.Loc.ScriptLocalization.Aged + " " + staffMember.GetAge().ToString();
            }

            if (_nationalityText != null)
            {
                _nationalityText.text = LocalizationManager.GetTranslation(staffMember.Nationality);
            }

            if (_badge != null)
            {
                _badge.SetBadge(staffMember.GetClub());
            }

            if (_ratingText != null)
            {
                // Rating is shown as is, without the flooring used on the mail card.
                _ratingText.text = staffMember.Rating.ToString();
            }

            if (_wageText != null)
            {
                _wageText.text = string.Format("{0}", Utils.GetFormattedCurrency(staffMember.Wage));
            }

            // Unity's bool conversion on a UnityEngine.Object is false for both null and destroyed
            // objects, so this works like the explicit null checks.
            if(availableFundsText)
            {
                // Shows the remaining transfer budget of the player's club, not of the staff
                // member's club, inserted into a localized template.
                availableFundsText.text = string.Format(ScriptLocalization.FundsAvailableAmount, Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true)));
            }

            if (_contractExpiryText != null)
            {
                _contractExpiryText.text = staffMember.GetContractExpiryYearString();
            }

            if (_moraleText != null)
            {
                _moraleText.text = Utils.GetMoraleString(staffMember.Morale);
            }

            // All three indicators must be assigned. Exactly one is shown: a positive MoraleChange
            // shows up, a negative one shows down, and zero shows level.
            if(moraleUp != null && moraleDown != null && moraleLevel != null)
            {
                if(staffMember.MoraleChange > 0)
                {
                    moraleUp.SetActive(true);
                    moraleDown.SetActive(false);
                    moraleLevel.SetActive(false);
                }
                else if(staffMember.MoraleChange < 0)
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

            Utils.MoraleState moraleState = Utils.GetMoraleState(staffMember.Morale);
            // The bounds check needs more entries than the state's index. For example, state index
            // 2 needs at least 3 objects; with fewer, no entry is touched.
            if (staffMoraleStates != null && staffMoraleStates.Length > (int)moraleState)
            {
                // Turns every entry off except the one whose index equals the state, so a state
                // left over from an earlier staff member is hidden.
                for (int i = 0; i < staffMoraleStates.Length; i++)
                {
                    if (((int)moraleState).Equals(i))
                    {
                        staffMoraleStates[i].SetActive(true);
                    }
                    else
                    {
                        staffMoraleStates[i].SetActive(false);
                    }
                }
            }

            if (levelText != null)
            {
                // Positions not listed below leave levelText as it was.
                switch (staffMember.Position)
                {
                    // CommercialManager uses the physio qualification scale, as do Physiotherapist
                    // and SportsScientist below. Every other listed role uses the coaching scale.
                    case StaffType.CommercialManager:
                        levelText.text = Staff.GetPhysioQualification(staffMember.Rating);
                        break;
                    case StaffType.Manager:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.AssistantManager:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.Physiotherapist:
                        levelText.text = Staff.GetPhysioQualification(staffMember.Rating);
                        break;
                    case StaffType.SportsScientist:
                        levelText.text = Staff.GetPhysioQualification(staffMember.Rating);
                        break;
                    case StaffType.Coach:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.AcademyManager:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.Scout:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.OverseasScout:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                    case StaffType.U23Manager:
                        levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
                        break;
                }
            }

            //Only relevant for Management Staff
            if (staffMember.Position == StaffType.CommercialManager || 
                staffMember.Position == StaffType.AssistantManager ||
                staffMember.Position == StaffType.Coach ||
                staffMember.Position == StaffType.AcademyManager ||
                staffMember.Position == StaffType.U23Manager ||
                staffMember.Position == StaffType.Scout ||
                staffMember.Position == StaffType.OverseasScout)
            {
                // This branch and the else branch both switch these two panels on. The branches
                // differ only in what the tactical labels contain.
                if(tacticleInfoPanel != null)
                {
                    tacticleInfoPanel.SetActive(true);
                }
                if(extraInfoPanel != null)
                {
                    extraInfoPanel.SetActive(true);
                }

                //Display Tacitc Details
                if (managementStyle != null)
                {
                    // Personality, playing style, formation, mentality and tactic come straight
                    // from the staff member, each converted to display text.
                    managementStyle.text = Utils.GetPersonalityString((int)(staffMember.Personality));
                }

                if (playingStyle != null)
                {
                    playingStyle.text = Utils.GetPlayingStyleString((int)(staffMember.PreferredPlaystyle));
                }

                if (prefferedFormation != null)
                {
                    prefferedFormation.text = FormationManager.GetFormationString(staffMember.PreferredFormation);
                }

                if (possesionMentality != null)
                {
                    possesionMentality.text = Utils.GetMentalityString(staffMember.Mentality);
                }

                if (defensiveStratergy != null)
                {
                    defensiveStratergy.text = Utils.GetTacticString(staffMember.Tactic);
                }

                if (extraInfo != null)
                {
                    extraInfo.text = staffMember.GetContractStatusString();
                }
            }
            else
            {
                if (tacticleInfoPanel != null)
                {
                    tacticleInfoPanel.SetActive(true);
                }
                if (extraInfoPanel != null)
                {
                    extraInfoPanel.SetActive(true);
                }

                //Display Tacitc Details
                if (managementStyle != null)
                {
                    // Positions outside the list above, such as Manager and Physiotherapist, show
                    // the localized Unknown text in every tactical field.
                    managementStyle.text = ScriptLocalization.Unknown;
                }

                if (playingStyle != null)
                {
                    playingStyle.text = ScriptLocalization.Unknown;
                }

                if (prefferedFormation != null)
                {
                    prefferedFormation.text = ScriptLocalization.Unknown;
                }

                if (possesionMentality != null)
                {
                    possesionMentality.text = ScriptLocalization.Unknown;
                }

                if (defensiveStratergy != null)
                {
                    defensiveStratergy.text = ScriptLocalization.Unknown;
                }

                if (extraInfo != null)
                {
                    // Contract status appears in extraInfo for every position, and again in status
                    // below.
                    extraInfo.text = staffMember.GetContractStatusString();
                }
            }

            if (status != null)
            {
                status.text = staffMember.GetContractStatusString();
            }

            // The player's own club. It is the reference for the rating comparison, the wage
            // budget, the board avatar and the manager's playing style.
            Club clubObject = GameController.Instance.GetMyClub();

            if (staffRatingText != null)
            {
                // Three-way comparison against the club's GetStaffRating value. Only exact
                // equality gives the same-as-average text.
                if(staffMember.Rating > clubObject.GetStaffRating())
                {
                    staffRatingText.text = ScriptLocalization.StaffRatedHigherThanAverage;
                }
                else if (staffMember.Rating < clubObject.GetStaffRating())
                {
                    staffRatingText.text = ScriptLocalization.StaffRatedLowerThanAverage;
                }
                else
                {
                    staffRatingText.text = ScriptLocalization.StaffRatedSameAverage;
                }
            }


            // Same Unity bool test as availableFundsText. Shows the club's remaining wage budget
            // in a localized template.
            if (wageBudgetText)
            {
                wageBudgetText.text = string.Format(ScriptLocalization.RemainingWageBudgetAmount, Utils.GetFormattedCurrency(clubObject._financeController.GetRemainingWageBudget(true)));
            }

            if (boardAvatar != null)
            {
                // Uses the same board seed as the board warnings raised in OnMakeApproach.
                boardAvatar.SetFromSeed(Avatar.GetSeedForBoard(clubObject));
            }

            if(playingSTyleText)
            {
                // Only assistant managers, coaches and academy managers are compared with the
                // club's manager. For every other position the label is hidden.
                if(staffMember.Position == StaffType.AssistantManager ||
                    staffMember.Position == StaffType.Coach ||
                    staffMember.Position == StaffType.AcademyManager)
                {
                    playingSTyleText.gameObject.SetActive(true);
                    // Expects the club to return a manager here, because its PreferredPlaystyle is
                    // read directly.
                    Staff manager = clubObject.GetStaffMember(StaffType.Manager);
                    // Compares the display strings, not the enum values, so two styles match
                    // exactly when their text is identical.
                    if(Utils.GetPlayingStyleString((int)(staffMember.PreferredPlaystyle)).Equals(Utils.GetPlayingStyleString((int)(manager.PreferredPlaystyle)))){
                        playingSTyleText.text = ScriptLocalization.MatchesManagersPreferredPlayStyle;
                    }
                    else
                    {
                        playingSTyleText.text = ScriptLocalization.DoesntMatchManagersPreferredPlayingStyle;
                    }
                }
                else
                {
                    playingSTyleText.gameObject.SetActive(false);
                }
            }
        }

        // Outside the block above, so it checks staffMember again.
        if (makeApproachBtnText != null && staffMember != null)
        {
            // A free agent, or a staff member whose fee bid was already accepted, gets the
            // offer-contract label. Everyone else gets the make-approach label.
            if (staffMember.GetClub() == null ||
                StaffTransferMarket.HasHadBidAccepted(staffMember))
            {
                makeApproachBtnText.text = ScriptLocalization.Offer_Contract;
            }
            else
            {
                makeApproachBtnText.text = ScriptLocalization.Make_Approach;
            }
        }
    }

    /// <summary>
    /// Polls every frame for a paid approach aimed at this staff member.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (staffMember != null && DataManager.Instance.CurrentUser.GetPaidToApproachPlayerStaff().Equals(staffMember.StaffID))
        {
            // The approach must run before the reset. OnMakeApproach treats the paid id as making
            // the staff member attracted to the club, and clearing it first would lose that.
            OnMakeApproach();

            // Resetting to -1 makes the automatic approach fire only once per payment.
            DataManager.Instance.CurrentUser.SetPaidToApproachPlayerStaff(-1);
        }
    }

    /// <summary>
    /// The checks run in a fixed order, and the first one that matches shows its warning and stops.
    /// Hiring proceeds only when none of them match.
    /// </summary>
    public void OnMakeApproach()
    {
        Club clubObject = GameController.Instance.GetMyClub();
        // The current holder of this role at the player's club. A non-null result with StaffID -1
        // counts as an empty slot.
        Staff staff = clubObject.GetStaffMember(staffMember.Position);

        //Open Bid for this Role
        if (StaffTransferMarket.OpenOffersForStaffInThisRole(staffMember.Position, staffMember))
        {
            PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.MadeOfferForThisRoleAlready, StaffController.GetStaffRoleString(staffMember.Position)), Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false);
        }
        else if (staff != null && staff.StaffID != -1)
        {
            PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.NeedToFire, StaffController.GetStaffRoleString(staffMember.Position)), Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false);
        }
        else if (staffMember.Position == StaffType.U23Manager && clubObject._financeController.FinancialHealth > 3)
        {
            PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.U23ManagerFinanceInsufficient), Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false);
        }
        else if (TransferMarket.HasReachedMaxDailyOffers())
        {
            PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.NoMoreOffersCanBeMadeToday), Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false);
        }
        else
        {
            // A paid approach counts as attraction even if the staff member is not otherwise drawn
            // to the club.
            bool isAttraceedToClub = staffMember.IsStaffMemberAtractedToClub(clubObject) || DataManager.Instance.CurrentUser.GetPaidToApproachPlayerStaff().Equals(staffMember.StaffID);
            // The persuasion check is evaluated here even on paths that never use it.
            bool canBePersuadedToJoinClub = staffMember.CanPlayerBePersuadedToJoinClub(clubObject);

            //If Club Doesn't Have
            if (staffMember.GetClub() == null)
            {
                if (isAttraceedToClub)
                {
                    GoToSalary();
                }
                else if (canBePersuadedToJoinClub)
                {
                    PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, true, staffMember);
                }
                else
                {
                    PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, true);
                }
            }
            else
            {
                StaffTransferState staffTransferState;

                // An open bid reports its state through staffTransferState.
                if (StaffTransferMarket.IsPlayerBidOpen(staffMember, out staffTransferState))
                {
                    // Once the fee is accepted, the flow matches the free-agent case above.
                    if (staffTransferState == StaffTransferState.feeAccepted)
                    {
                        if (isAttraceedToClub)
                        {
                            GoToSalary();
                        }
                        else if (canBePersuadedToJoinClub)
                        {
                            PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, true, staffMember);
                        }
                        else
                        {
                            PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, true);
                        }
                    }
                    else if (staffTransferState == StaffTransferState.wagesProposed)
                    {
                        ShowWaitingForResponseWarning();
                    }
                }
                else
                {
                    // With no open bid, 3 or more earlier bids block further offers. For example,
                    // a count of 3 is refused and 2 continues.
                    if (StaffTransferMarket.GetNumPlayerBids(staffMember) >= 3)
                    {
                        ShowTooManyBidsWarning();
                    }
                    else if(isAttraceedToClub || canBePersuadedToJoinClub)
                    {
                        GoToCompensation();
                    }
                    else
                    {
                        PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, true);
                    }
                }
            }
        }
    } 

    /// <summary>
    /// Sets the staff member before BringIn so the pop-up opens on this person.
    /// </summary>
    private void GoToCompensation()
    {
        agreeCompensationPopUp.SetStaffMember(staffMember);
        agreeCompensationPopUp.BringIn();
    }
    /// <summary>
    /// Opens the contract pop-up for this staff member, again setting it before BringIn.
    /// </summary>
    private void GoToSalary()
    {
        offerContractPopUp.SetStaffMember(staffMember, 0);
        offerContractPopUp.BringIn();
    }
    /// <summary>
    /// Board warning shown while a wage proposal for this staff member is still pending.
    /// </summary>
    private void ShowWaitingForResponseWarning()
    {
        PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.OfferForStaffMemberPending), Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false);
    }
    /// <summary>
    /// Agent warning shown after too many bids. Unlike the other agent warnings, its last argument
    /// is false.
    /// </summary>
    private void ShowTooManyBidsWarning()
    {
        PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)((int)staffMember.PreferredPlaystyle), false)), string.Format(ScriptLocalization.NotAcceptingOffersFromYouAtThisTime), Utils.GetAgentAvatar((PlayStyle)((int)staffMember.PreferredPlaystyle), false), false, false);
    }
}
