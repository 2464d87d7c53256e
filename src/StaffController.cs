using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The staff of one club: one member per role (StaffType 0..Max-1), hiring, firing, reviews and contracts.
/// Staff are linked to their club by Staff.ClubID (as players are by Player.ClubID), so nothing here is saved.
/// A vacant role the club cannot work without (manager, assistant, coach, scout, commercial manager) is
/// covered by a caretaker: a stand-in with StaffID -1 (the "empty slot" the screens check for).
/// </summary>
public class StaffController
{
    private Club _parentClub;
    private Staff[] _staff = new Staff[(int)StaffType.Max];

    #region setup
    public void Initialise(Club parentClub)
    {
        _parentClub = parentClub;
        // Any previous staff of an earlier Initialise are dropped.
        _staff = new Staff[(int)StaffType.Max];

        List<Staff> clubStaff = DataManager.Instance.Staff.FindAll(s => s.ClubID == _parentClub.ClubID);

        for (int i = 0; i < clubStaff.Count; i++)
        {
            int role = (int)clubStaff[i].Position;

            // Members with a role outside the array are skipped and never linked to this club.
            if (role < 0 || role >= _staff.Length)
            {
                continue;
            }

            clubStaff[i].SetClub(_parentClub);
            clubStaff[i].InitialiseContract();

            // Two members in one role keep the higher rated; on a tie the first found stays. The
            // other is still linked to the club and given a contract, but holds no slot.
            if (_staff[role] == null || clubStaff[i].Rating > _staff[role].Rating)
            {
                _staff[role] = clubStaff[i];
            }
        }

        // Caretakers are made only after every real member is placed, because a caretaker copies
        // the manager, assistant or coach who covers him.
        for (int i = 0; i < _staff.Length; i++)
        {
            if (_staff[i] == null && IsCaretakerRole((StaffType)i))
            {
                _staff[i] = CreateCaretaker((StaffType)i);
            }
        }
    }

    /// <summary>
    /// New game: every member is paid what this club would offer him (the club's own wage budget,
    /// not the user-club-only board recommendation).
    /// </summary>
    public void InitialiseWages()
    {
        for (int i = 0; i < _staff.Length; i++)
        {
            if (IsRealStaff(_staff[i]))
            {
                _staff[i].Wage = GetWageEstimateForClub(_staff[i], _parentClub);
            }
        }
    }
    #endregion

    #region queries
    public Staff GetStaffMember(StaffType type)
    {
        int role = (int)type;

        if (role < 0 || role >= _staff.Length)
        {
            return null;
        }

        return _staff[role];
    }

    /// <summary>
    /// The club's real staff, indexed by role; vacant roles (and caretakers) are null.
    /// </summary>
    public Staff[] GetAllStaff()
    {
        Staff[] all = new Staff[_staff.Length];

        for (int i = 0; i < _staff.Length; i++)
        {
            if (IsRealStaff(_staff[i]))
            {
                all[i] = _staff[i];
            }
        }

        return all;
    }

    /// <summary>
    /// Average rating of everyone working in a role (caretakers included).
    /// </summary>
    public int GetStaffRating()
    {
        int total = 0;
        int count = 0;

        for (int i = 0; i < _staff.Length; i++)
        {
            if (_staff[i] != null)
            {
                total += _staff[i].Rating;
                count++;
            }
        }

        if (count == 0)
        {
            return 0;
        }

        // Vacant non-caretaker roles don't count. Mathf.RoundToInt rounds halves to even: 60 and
        // 61 give 60.
        return Mathf.RoundToInt((float)total / count);
    }

    /// <summary>
    /// Staff rating weighted by how much each role shapes the team: manager most, then assistant and coach.
    /// </summary>
    public float GetWeightedStaffRating()
    {
        float total = 0;
        float weights = 0;

        for (int i = 0; i < _staff.Length; i++)
        {
            if (_staff[i] != null)
            {
                float weight = GetRoleWeight((StaffType)i);
                total += _staff[i].Rating * weight;
                weights += weight;
            }
        }

        if (weights <= 0)
        {
            return 0;
        }

        // Example: manager 70 (weight 4), coach 50 (weight 2) and physio 60 (weight 1) give 440 /
        // 7 ≈ 62.9.
        return total / weights;
    }

    public int GetTotalStaffWage()
    {
        int total = 0;

        for (int i = 0; i < _staff.Length; i++)
        {
            if (IsRealStaff(_staff[i]))
            {
                total += _staff[i].Wage;
            }
        }

        return total;
    }

    /// <summary>
    /// Coaching on the players' rating scale (player growth compares it with Potential - 10):
    /// the manager, assistant and coach, the coach counting twice.
    /// </summary>
    public float GetCoachingLevel()
    {
        float total = 0;
        float weights = 0;

        AddCoaching(StaffType.Manager, 1, ref total, ref weights);
        AddCoaching(StaffType.AssistantManager, 1, ref total, ref weights);
        AddCoaching(StaffType.Coach, 2, ref total, ref weights);

        if (weights <= 0)
        {
            // With none of the three present, 40 is returned, the same as a caretaker's floor
            // rating.
            return 40;
        }

        // Example: manager 70, assistant 60 and coach 50 give (70 + 60 + 100) / 4 = 57.5.
        return total / weights;
    }

    /// <summary>
    /// Multiplier on commercial income: 1 when the commercial manager is rated as the club, more when better.
    /// </summary>
    public float GetCommercialLevel()
    {
        Staff commercialManager = GetStaffMember(StaffType.CommercialManager);

        if (commercialManager == null)
        {
            return 0.8f;
        }

        // A caretaker counts here, since only a null slot returns 0.8. Example: rating 70 at a
        // club rated 60 gives 1.1. Ratings 50 or more apart reach the clamp.
        float level = 1 + (commercialManager.Rating - _parentClub.GetClubRating()) / 100f;
        return Mathf.Clamp(level, 0.5f, 1.5f);
    }

    public int GetDefaultSeverence(Staff staff)
    {
        if (!IsRealStaff(staff))
        {
            return 0;
        }

        return staff.GetDefaultSeverence();
    }
    #endregion

    #region hire and fire
    public void Hire(Staff hiree, int wage, int fee, int term)
    {
        if (hiree == null)
        {
            return;
        }

        Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        Club previousClub = hiree.GetClub();
        int role = (int)hiree.Position;

        if (term <= 0)
        {
            // Random.Range with ints excludes the upper bound, so the term is 1 to 3 years. The
            // contract ends on 30 June, term years after the current year.
            term = UnityEngine.Random.Range(1, 4);
        }

        if (previousClub != null && previousClub != _parentClub)
        {
            // The transfer fee is paid and the member leaves his old club before he is placed
            // here.
            _parentClub._financeController.PayTransferFee(previousClub, fee, false);
            previousClub._staffController.RemoveStaff(hiree);

            if (previousClub == myClub)
            {
                MoraleManager.UpdateMoraleAfterLosingStaff(hiree, false);
                TickerTapeList.RemoveEntriesFromStaff(hiree);

                if (hiree.Position != StaffType.OverseasScout && hiree.Position != StaffType.U23Manager)
                {
                    StaffTransferMarket.SetUpStaffApplicants(hiree.Position);
                }
            }
        }
        else if (previousClub == _parentClub)
        {
            RemoveStaff(hiree);
        }

        // the role is vacant before a hire; anyone still in it is let go
        if (IsRealStaff(_staff[role]))
        {
            Fire(_staff[role], true, false, false);
        }

        hiree.SetClub(_parentClub);
        hiree.Wage = wage;
        hiree.SetContract(DateManager.GetDate(), new DateTime(DateManager.GetDate().Year + term, 6, 30));
        _staff[role] = hiree;
        // Rebuilt after the slot is filled, so caretakers covered by this role copy the new
        // member.
        RefreshCaretakers();

        _parentClub._financeController.PayAgentFee(wage, term);
        _parentClub._financeController.PaySigningOnFee(wage, term, previousClub != null);

        StaffTransferMarket.StaffHired(hiree, _parentClub);
        StaffTransferMarket.AddToGlobalStaffTransferHistory(hiree, DateManager.GetDate(), previousClub, _parentClub, term);

        if (_parentClub == myClub && myClub != null)
        {
            MailManager.ClearMailForRole(Mail.MailType.StaffJobApply, hiree.Position);
            MailManager.ClearMailForRole(Mail.MailType.StaffJobApply2, hiree.Position);

            if (hiree.Position == StaffType.Manager)
            {
                MoraleManager.UpdateMoraleAfterHiringManager();

                if (hiree.Rating > _parentClub.GetClubRating())
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewManagerAppointment1, hiree.StaffID);
                }
                else
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewManagerAppointment3, hiree.StaffID);
                }

                CheckManagerWantsStaff(hiree, true);
            }
            else
            {
                MoraleManager.UpdateMoraleAfterHiringStaff(hiree);
            }
        }
        else
        {
            // The [70, 85] range applies only to hires at clubs other than the user's. The user's
            // club uses MoraleManager instead.
            hiree.Morale = UnityEngine.Random.Range(70f, 85f);
        }

        _parentClub.UpdateStaffRating();
    }

    /// <summary>
    /// Removes a member from the club.
    /// terminateNow: the club ends the contract and pays the severance; false: he walks out (resigns, contract over).
    /// allowFine: the user's own decision, judged by the board when the manager goes.
    /// fromTickerTape: the board's decision, announced on the ticker tape.
    /// </summary>
    public void Fire(Staff firee, bool terminateNow, bool allowFine = true, bool fromTickerTape = false)
    {
        // Caretakers and members of other clubs are ignored.
        if (!IsRealStaff(firee) || firee.GetClub() != _parentClub)
        {
            return;
        }

        Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        bool myClubStaff = myClub != null && _parentClub == myClub;
        // Read before the member leaves, for the morale update below.
        int oldRating = firee.Rating;

        if (terminateNow)
        {
            _parentClub._financeController.PaySeverance(GetDefaultSeverence(firee));
        }

        RemoveStaff(firee);
        firee.SetClub(null);

        StaffTransferMarket.AddToGlobalStaffTransferHistory(firee, DateManager.GetDate(), _parentClub, null, 0);

        if (myClubStaff)
        {
            TickerTapeList.RemoveEntriesFromStaff(firee);

            if (firee.Position == StaffType.Manager)
            {
                // The board's fine applies only to a termination the user is allowed to be fined
                // for.
                MoraleManager.UpdateMoraleAfterSackingManager(fromTickerTape, oldRating, terminateNow && allowFine);

                if (!terminateNow)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managerleaves, firee.StaffID);
                }
                else if (fromTickerTape)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managersacked1, firee.StaffID);
                }
                else
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managersacked3, firee.StaffID);
                }
            }
            else
            {
                MoraleManager.UpdateMoraleAfterLosingStaff(firee, fromTickerTape);
            }

            // a sacking's caller sets up the applicants; a member who walked out leaves the role to fill
            if (!terminateNow && firee.Position != StaffType.OverseasScout && firee.Position != StaffType.U23Manager)
            {
                StaffTransferMarket.SetUpStaffApplicants(firee.Position);
            }
        }
    }

    // takes a member out of his role; AI clubs start looking for a replacement at once
    private void RemoveStaff(Staff staff)
    {
        for (int i = 0; i < _staff.Length; i++)
        {
            if (_staff[i] == staff)
            {
                _staff[i] = IsCaretakerRole((StaffType)i) ? CreateCaretaker((StaffType)i) : null;

                Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
                if (_parentClub != myClub)
                {
                    // The user's club gets no automatic search.
                    StaffTransferMarket.AddSearchRequest(_parentClub, (StaffType)i);
                }
            }
        }

        // Other caretakers may still copy the member just removed (e.g. when the manager leaves),
        // so all of them are rebuilt.
        RefreshCaretakers();
        _parentClub.UpdateStaffRating();
    }
    #endregion

    #region periodic
    /// <summary>
    /// The board's mid-season review of an AI club's manager (1 = November, 2 = December, 3 = January):
    /// the later in the season, the less slack a manager gets below the expected finish.
    /// The user's club is judged through the board's confidence (MoraleManager).
    /// </summary>
    public void StaffReview(int reviewType)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (_parentClub == myClub || _parentClub.GetCurrentLeague() == null)
        {
            return;
        }

        Staff manager = GetStaffMember(StaffType.Manager);
        // A manager with GetTimeInJob under 90 is never judged.
        if (!IsRealStaff(manager) || manager.GetTimeInJob() < 90)
        {
            return;
        }

        int allowedPlacesBelow = 7 - reviewType;
        int teamCount = _parentClub.GetCurrentLeague().GetTeamCount();

        // Both tests must hold. With 20 teams, only rank 11 or lower counts. allowedPlacesBelow is
        // 6, 5 and 4 for review types 1, 2 and 3.
        if (_parentClub.GetRankDifference() > allowedPlacesBelow && _parentClub.GetCurrentRank() > teamCount / 2)
        {
            Fire(manager, true, false, true);

            if (myClub != null && _parentClub.GetTier(false) == 1 && _parentClub.Country == myClub.Country)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TopTierManagerSacked, manager.StaffID, null, _parentClub.ClubID);
            }
        }
    }

    /// <summary>
    /// Start of season for AI clubs: members whose contract ends this year are kept on a new deal when
    /// good enough for the club, otherwise let go. The user renews his staff himself.
    /// </summary>
    public void RenegotiateContracts()
    {
        if (_parentClub == GameController.Instance.GetMyClub())
        {
            return;
        }

        int year = DateManager.GetDate().Year;
        int clubRating = _parentClub.GetClubRating();

        // Fire replaces _staff[i] with a caretaker or null. The loop re-reads the slot each time,
        // so later roles are unaffected.
        for (int i = 0; i < _staff.Length; i++)
        {
            Staff staff = _staff[i];

            if (IsRealStaff(staff) && staff.GetContractExpiryYear() <= year)
            {
                // Example with club rating 60: a member rated 52 under 65 is kept, and one rated
                // 51 is let go. The wage is never lowered on renewal.
                if (staff.Rating >= clubRating - 8 && staff.GetAge() < 65)
                {
                    staff.Wage = Mathf.Max(staff.Wage, GetWageEstimateForClub(staff, _parentClub));
                    staff.ExtendContract(UnityEngine.Random.Range(1, 4));
                }
                else
                {
                    // Walks out with no severance, announced as the board's decision.
                    Fire(staff, false, false, true);
                }
            }
        }
    }

    /// <summary>
    /// Daily: a member whose contract has run out leaves the club.
    /// </summary>
    public void ProcessStaffActions(bool playerClub)
    {
        DateTime today = DateManager.GetDate();

        for (int i = 0; i < _staff.Length; i++)
        {
            Staff staff = _staff[i];

            if (IsRealStaff(staff) && staff.GetContractExpiry() <= today)
            {
                if (playerClub)
                {
                    MailManager.AddMail(Mail.MailType.ContractExpired, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, null, staff);
                }

                // terminateNow is false, so a run-out contract costs no severance.
                Fire(staff, false, false, false);
            }
        }
    }

    /// <summary>
    /// End of season: the club's open staff searches are dropped (with its pending offers when includeOffers).
    /// Vacancies the club cannot do without are searched for again by StaffTransferMarket.ProcessSearches.
    /// </summary>
    public void ClearSearchRequests(bool includeOffers)
    {
        StaffTransferMarket.RemoveSearchRequests(_parentClub, includeOffers);
    }

    /// <summary>
    /// The manager looks over the staff: a role he is covering himself gets a recommended free agent,
    /// and a member well below his standard is one he wants gone (one message per call).
    /// newManager: he has just arrived.
    /// </summary>
    public void CheckManagerWantsStaff(Staff manager, bool newManager)
    {
        if (!IsRealStaff(manager) || _parentClub != GameController.Instance.GetMyClub())
        {
            return;
        }

        // Roles are scanned in enum order, and the first message sent ends the call. A caretaker
        // slot with no applicant falls through to the next role.
        for (int i = 0; i < _staff.Length; i++)
        {
            StaffType role = (StaffType)i;

            if (role == StaffType.Manager)
            {
                continue;
            }

            Staff staff = _staff[i];

            if (staff != null && staff.StaffID == -1)
            {
                Staff recommended = StaffTransferMarket.FindApplicantForRole(_parentClub, role);

                if (recommended != null)
                {
                    MailManager.AddMail(Mail.MailType.ManagerStaffRecommend, manager.Name, 14, 0, -2, null, recommended);
                    return;
                }
            }
            else if (IsRealStaff(staff) && staff.Rating < manager.Rating - 8)
            {
                if (newManager)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 1, staff.StaffID);
                }
                else
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 0, staff.StaffID);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Daily, user's club: the manager's advice on renewing members whose contracts run down, and the
    /// manager's own contract coming up (same deadlines as players: GetDaysToContractDeadline).
    /// </summary>
    public void CheckForAndWarnAboutEndingContracts()
    {
        Staff manager = GetStaffMember(StaffType.Manager);
        // The threshold is the mean of the manager's and club's ratings. Example: manager 70 and
        // club 60 give 65. At 35 days past the deadline, members rated 64 or more are recommended,
        // those under 61 are advised against, and 61 to 63 get no mail.
        float managerRatingCheck = IsRealStaff(manager) ? (manager.Rating + _parentClub.GetClubRating()) / 2f : _parentClub.GetClubRating();

        for (int i = 0; i < _staff.Length; i++)
        {
            Staff staff = _staff[i];

            if (!IsRealStaff(staff) || staff.GetWontRenewContract())
            {
                continue;
            }

            int daysToDeadline = staff.GetDaysToContractDeadline();
            int remainingDays = staff.GetRemainingContractDays();

            if (staff == manager)
            {
                // These are exact-day matches, so each warning fires once only if this runs every
                // day. The manager is warned 30 days before his deadline, other members 35.
                if (remainingDays == daysToDeadline + 30)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerContractUp, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ManagerProfile);
                }
                else if (remainingDays == daysToDeadline - 1 && !staff.IsStaffMemberAtractedToNewContract())
                {
                    staff.SetWontRenewContract();
                    MoraleManager.UpdateStaffMoraleAfterRefusedTransferOrContract(staff);
                }
                continue;
            }

            // Without a real manager, the other members get neither advice nor the refusal on the
            // day before the deadline.
            if (!IsRealStaff(manager))
            {
                continue;
            }

            if (remainingDays == daysToDeadline + 35)
            {
                if (staff.Rating >= managerRatingCheck - 1f)
                {
                    MailManager.AddMail(Mail.MailType.ManagerNewStaffDealRequest, manager.Name, 14, 0, -2, null, staff);
                }
                else if (staff.Rating < managerRatingCheck - 4f)
                {
                    MailManager.AddMail(Mail.MailType.ManagerNoNewStaffDealRequest_EmailB, manager.Name, 14, 0, -2, null, staff);
                }
            }
            else if (remainingDays == daysToDeadline - 1 && !staff.IsStaffMemberAtractedToNewContract())
            {
                staff.SetWontRenewContract();
                MoraleManager.UpdateStaffMoraleAfterRefusedTransferOrContract(staff);
            }
        }
    }
    #endregion

    #region helpers
    public static string GetStaffRoleString(StaffType type)
    {
        switch (type)
        {
            case StaffType.Manager: return I2.Loc.ScriptLocalization.Manager;
            case StaffType.AssistantManager: return I2.Loc.ScriptLocalization.Assistant_Manager;
            case StaffType.Coach: return I2.Loc.ScriptLocalization.Head_Coach;
            case StaffType.Physiotherapist: return I2.Loc.ScriptLocalization.Physiotherapist;
            case StaffType.AcademyManager: return I2.Loc.ScriptLocalization.Academy_Manager;
            case StaffType.Scout: return I2.Loc.ScriptLocalization.Head_Scout;
            case StaffType.CommercialManager: return I2.Loc.ScriptLocalization.Commercial_Manager;
            case StaffType.SportsScientist: return I2.Loc.ScriptLocalization.SportsScientist;
            case StaffType.OverseasScout: return I2.Loc.ScriptLocalization.OverseasScout;
            case StaffType.U23Manager: return I2.Loc.ScriptLocalization.U23Manager;
            default: return string.Empty;
        }
    }

    /// <summary>
    /// The weekly wage a club offers a staff member: the board-recommendation formula applied to this
    /// club's own wage budget, never below what the member will work for.
    /// </summary>
    public static int GetWageEstimateForClub(Staff staff, Club club)
    {
        // The factor 0.06 + diff × 0.0025 runs from 0.005 (diff -22) to 0.1225 (diff 25). Example:
        // a budget of 5,200,000 at diff 0 gives 6,000 times the role modifier.
        int ratingDifference = Mathf.Clamp(staff.Rating - club.GetClubRating(), -22, 25);
        float wage = club._financeController.GetInitialWageBudget() * (0.06f + ratingDifference * 0.0025f) / 52f * Staff.GetWageModifier(staff.Position);
        float minimumWage = staff.GetMinimumWage();
        int rounded = (int)Utils.RoundToSignificantFigure(Mathf.Max(wage, minimumWage));
        // Rounding to a significant figure can fall below the minimum, so the ceiling of the
        // minimum is applied again.
        return Mathf.Max(rounded, Mathf.CeilToInt(minimumWage));
    }

    public static bool IsRealStaff(Staff staff)
    {
        return staff != null && staff.StaffID != -1;
    }

    private static bool IsCaretakerRole(StaffType role)
    {
        return role == StaffType.Manager || role == StaffType.AssistantManager || role == StaffType.Coach
            || role == StaffType.Scout || role == StaffType.CommercialManager;
    }

    private static float GetRoleWeight(StaffType role)
    {
        switch (role)
        {
            case StaffType.Manager: return 4;
            case StaffType.AssistantManager:
            case StaffType.Coach: return 2;
            default: return 1;
        }
    }

    private void AddCoaching(StaffType role, float weight, ref float total, ref float weights)
    {
        Staff staff = GetStaffMember(role);
        if (staff != null)
        {
            total += staff.Rating * weight;
            weights += weight;
        }
    }

    // a stand-in for a vacant role: the manager covers it (the assistant, then the coach, covers the manager),
    // at a lower level than his own
    private Staff CreateCaretaker(StaffType role)
    {
        Staff cover = null;

        if (role == StaffType.Manager)
        {
            // The manager is covered by the assistant if real, otherwise by the coach. Every other
            // role is covered by the manager.
            cover = IsRealStaff(_staff[(int)StaffType.AssistantManager]) ? _staff[(int)StaffType.AssistantManager] : _staff[(int)StaffType.Coach];
        }
        else
        {
            cover = _staff[(int)StaffType.Manager];
        }

        // A caretaker never copies another caretaker.
        if (!IsRealStaff(cover))
        {
            cover = null;
        }

        Staff caretaker = new Staff();
        caretaker.StaffID = -1;
        caretaker.Position = role;

        if (cover != null)
        {
            caretaker.Name = cover.Name;
            caretaker.DateOfBirth = cover.DateOfBirth;
            caretaker.Nationality = cover.Nationality;
            caretaker._avatarID = cover._avatarID;
            caretaker.Personality = cover.Personality;
            caretaker.PreferredPlaystyle = (sbyte)cover.GetPreferredPlaystyle(true);
            caretaker.PreferredFormation = cover.PreferredFormation;
            caretaker.Mentality = cover.Mentality;
            caretaker.Tactic = cover.Tactic;
            // 10 below the cover, floored at 40. Example: cover 45 gives 40.
            caretaker.Rating = (sbyte)Mathf.Max(40, cover.Rating - 10);
        }
        else
        {
            caretaker.Name = I2.Loc.ScriptLocalization.Unknown;
            caretaker.DateOfBirth = "1975-04-30";
            caretaker.Nationality = Utils.GetNationality(_parentClub.Country);
            caretaker.Personality = 3;
            caretaker.PreferredPlaystyle = _parentClub.PlayingStyle > 0 ? _parentClub.PlayingStyle : (sbyte)4;
            caretaker.Mentality = 1;
            caretaker.Tactic = 1;
            caretaker.Rating = 40;
        }

        caretaker.Morale = 50;
        caretaker.SetClub(_parentClub);
        // With no wage and StaffID -1, caretakers are skipped by wage totals, expiry checks,
        // severance and GetAllStaff.
        caretaker.Wage = 0;
        caretaker.SetContract(DateManager.GetDate(), DateManager.GetDate());
        return caretaker;
    }

    // caretakers copy whoever covers them: rebuild them after the staff changed
    private void RefreshCaretakers()
    {
        for (int i = 0; i < _staff.Length; i++)
        {
            // Only rebuilds existing caretakers; it never fills an empty non-caretaker role.
            if (_staff[i] != null && _staff[i].StaffID == -1)
            {
                _staff[i] = CreateCaretaker((StaffType)i);
            }
        }
    }
    #endregion
}
