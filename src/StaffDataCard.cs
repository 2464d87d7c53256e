/*
 * Shows one of the user's club's staff members, chosen by the role in _staffType, and passes the
 * user's actions on that member to pop-ups. The card keeps no member between refreshes: it fetches
 * him again from the user's club by role each time. So after a hire, a firing or a caretaker
 * taking over, the next refresh shows whoever holds the role. UpdateDisplayData fills only the
 * fields that are assigned, picks a qualification line by role and sets the morale markers. It
 * also enables training and force tactics only for a real member. Each click handler fetches the
 * member again, ignores caretakers (StaffID -1) and hands the role or member to the matching
 * pop-up before bringing it in.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The card of one of the user's own staff members, one card per role (the ten-card arrays of Staff_Panel,
/// MailDisplay_Panel and TickerTapePopUp are indexed by StaffType). From it the user renews or ends the
/// contract, sends the member on a course and, for the manager, forces tactics.
/// </summary>
public class StaffDataCard : BasePanel
{
    /// <summary>
    /// The role this card stands for: GetStaff and every pop-up look the member up by it, so each
    /// card in a panel must be given its own role.
    /// </summary>
    public StaffType _staffType;

    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _roleText;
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
    private Text _levelText;
    [SerializeField]
    private Text _nextLevelText;
    [SerializeField]
    private Text _statusText;
    [SerializeField]
    private ClubBadge _badge;
    [SerializeField]
    private GameObject moraleUp;
    [SerializeField]
    private GameObject moraleDown;
    [SerializeField]
    private GameObject moraleLevel;
    [SerializeField]
    private GameObject[] staffMoraleStates;

    public Button trainingButton;
    public Button forceTacticsButton;

    public StaffRenewContractPopUp renewContractPopUp;
    public StaffTerminateContractPopUp terminateContractPopUp;
    public StaffTrainingPopUp trainingPopUp;
    public ForceTacticsPopUp forceTacticsPopUp;

    /// <summary>
    /// The member as of the last UpdateDisplayData; the click handlers do not read it but call
    /// GetStaff again.
    /// </summary>
    private Staff _staff;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // The card refreshes only when calledByManager is true; otherwise it keeps showing what it
        // showed last time.
        if (calledByManager)
        {
            UpdateDisplayData();
        }
    }

    public Staff GetStaff()
    {
        Club myClub = GameController.Instance.GetMyClub();
        // With no user club this returns null, and UpdateDisplayData then leaves every field
        // unchanged.
        if (myClub == null)
        {
            return null;
        }
        return myClub.GetStaffMember(_staffType);
    }

    public void UpdateDisplayData()
    {
        _staff = GetStaff();
        if (_staff == null)
        {
            return;
        }

        if (_avatar != null)
        {
            _avatar.SetFromSeed(_staff._avatarID);
        }
        if (_roleText != null)
        {
            _roleText.text = StaffController.GetStaffRoleString(_staff.Position);
        }
        if (_nameText != null)
        {
            _nameText.text = _staff.Name;
        }
        if (_ratingText != null)
        {
            _ratingText.text = _staff.Rating.ToString();
        }
        if (_ageText != null)
        {
            _ageText.text = ScriptLocalization.Aged + " " + _staff.GetAge().ToString();
        }
        if (_nationalityText != null)
        {
            _nationalityText.text = LocalizationManager.GetTranslation(_staff.Nationality);
        }
        if (_moraleText != null)
        {
            _moraleText.text = Utils.GetMoraleString(_staff.Morale);
        }
        if (_wageText != null)
        {
            _wageText.text = Utils.GetFormattedCurrency(_staff.Wage);
        }
        if (_contractExpiryText != null)
        {
            _contractExpiryText.text = _staff.GetContractExpiryMonthYearString();
        }
        if (_statusText != null)
        {
            _statusText.text = _staff.GetContractStatusString();
        }
        if (_badge != null)
        {
            _badge.SetBadge(_staff.GetClub());
        }

        if (_levelText != null)
        {
            // Physiotherapist, sports scientist and commercial manager are graded on the physio
            // qualification scale; every other role uses the coaching scale.
            switch (_staff.Position)
            {
                case StaffType.Physiotherapist:
                case StaffType.SportsScientist:
                case StaffType.CommercialManager:
                    _levelText.text = Staff.GetPhysioQualification(_staff.Rating);
                    break;
                default:
                    _levelText.text = Staff.GetCoachingQualification(_staff.Rating);
                    break;
            }
        }
        if (_nextLevelText != null)
        {
            _nextLevelText.text = Staff.GetNextQualification(_staff);
        }

        if (moraleUp != null && moraleDown != null && moraleLevel != null)
        {
            // Exactly one trend marker is shown: up for a positive MoraleChange, down for a
            // negative one, level at zero.
            moraleUp.SetActive(_staff.MoraleChange > 0);
            moraleDown.SetActive(_staff.MoraleChange < 0);
            moraleLevel.SetActive(_staff.MoraleChange == 0);
        }

        Utils.MoraleState moraleState = Utils.GetMoraleState(_staff.Morale);
        // The length check skips the loop when the array has no entry at the state's index, so no
        // marker is lit rather than indexing out of range.
        if (staffMoraleStates != null && staffMoraleStates.Length > (int)moraleState)
        {
            for (int i = 0; i < staffMoraleStates.Length; i++)
            {
                staffMoraleStates[i].SetActive(i == (int)moraleState);
            }
        }

        // A caretaker carries StaffID -1; he cannot be sent on a course or be told tactics.
        bool realStaff = _staff.StaffID != -1;
        if (trainingButton != null)
        {
            // Training needs a real member, no course already running for him and a rating below
            // 95.
            trainingButton.interactable = realStaff && !TickerTapeList.IsStaffTrainingInProgress(_staff) && _staff.Rating < 95;
        }
        if (forceTacticsButton != null)
        {
            forceTacticsButton.gameObject.SetActive(realStaff && _staff.Position == StaffType.Manager);
        }

        // A tactical add-on on the same object, if there is one, is refreshed along with the card.
        StaffDataCardTactical tactical = GetComponent<StaffDataCardTactical>();
        if (tactical != null)
        {
            tactical.UpdateDisplayData();
        }
    }

    public void OnClickRenewContract()
    {
        Staff staff = GetStaff();
        if (staff == null || staff.StaffID == -1)
        {
            return;
        }

        string agentName = Utils.GetAgentName(staff, false);
        int agentAvatar = Utils.GetAgentAvatar(staff, false);

        // Checks run in this order: the agent declines if the member is not drawn to a new
        // contract, then if he has already refused or fewer days remain than the contract
        // deadline, then if more than 18 months remain. Only if all three pass does the renewal
        // pop-up open. Example: a willing member with 20 months left gets the few-years-left
        // reply.
        if (!staff.IsStaffMemberAtractedToNewContract())
        {
            PanelManager.Instance.ShowWarning(agentName, ScriptLocalization.ThanksForInterestClientNotInterested, agentAvatar, false);
        }
        else if (staff.GetWontRenewContract() || staff.GetRemainingContractDays() < staff.GetDaysToContractDeadline())
        {
            PanelManager.Instance.ShowWarning(agentName, ScriptLocalization.ThanksForInterestClientLeaveEndOfDeal, agentAvatar, false);
        }
        else if (staff.GetRemainingContractMonths() > 18)
        {
            PanelManager.Instance.ShowWarning(agentName, ScriptLocalization.ThanksForInterestFewYearsLeft, agentAvatar, false);
        }
        else if (renewContractPopUp != null)
        {
            // The pop-ups are given the role, not the member, and look him up again themselves.
            renewContractPopUp.SetStaffType(_staffType);
            renewContractPopUp.BringIn();
        }
    }

    public void OnClickTerminateContract()
    {
        Staff staff = GetStaff();
        if (staff != null && staff.StaffID != -1 && terminateContractPopUp != null)
        {
            terminateContractPopUp.SetStaffType(_staffType);
            terminateContractPopUp.BringIn();
        }
    }

    public void OnClickTraining()
    {
        Staff staff = GetStaff();
        // The course check is repeated at click time, so a second course cannot start for the same
        // member even if the button was not refreshed.
        if (staff != null && staff.StaffID != -1 && trainingPopUp != null && !TickerTapeList.IsStaffTrainingInProgress(staff))
        {
            trainingPopUp.SetStaffType(staff, this);
            trainingPopUp.BringIn();
        }
    }

    // the manager's "talk to" button: the talk's opening ticker (TickerTapePopUp answers its buttons)
    public void OnClickTalkToManager()
    {
        Staff staff = GetStaff();
        if (staff != null && staff.StaffID != -1 && staff.Position == StaffType.Manager)
        {
            PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerIntro, null, ScriptLocalization.ButtonOkay);
        }
    }

    public void OnClickForceTactics()
    {
        Staff staff = GetStaff();
        if (staff != null && staff.StaffID != -1 && staff.Position == StaffType.Manager)
        {
            // The card's own pop-up is used when assigned; otherwise the panel manager's shared
            // one is used.
            ForceTacticsPopUp popUp = forceTacticsPopUp != null ? forceTacticsPopUp : PanelManager.Instance.GetForceTacticsPopUp();
            if (popUp != null)
            {
                popUp.SetStaff(staff, this);
                popUp.BringIn();
            }
        }
    }
}
