/*
 * Builds and shows a full-screen newspaper page for one pending headline that is stored on the
 * current user. SetPendingNewspaper records the headline kind, two integer parameters, a string
 * parameter and a day delay on DataManager.Instance.CurrentUser. AdvanceDay counts that delay
 * down, and IsPendingNewsPaperHeadline reports the headline once the delay reaches zero.
 * ShowHeadline then brings in a randomly chosen newspaper panel, and BringIn resolves the
 * parameters into a player, staff member, club or competition name, fills every text and the
 * avatar, and clears the pending kind. Dismissing runs any follow-up effect for the headline,
 * restores navigation and asks the ticker tape for its next message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Facebook.Unity;

/// <summary>
/// Each instance is one newspaper panel in the scene. The static members coordinate the single
/// pending headline across all such panels, and the instance members hold the headline currently on
/// display.
/// </summary>
public class Newspaper : BasePanel
{
    // Cached newspaper panels that a headline can be shown on.
    private static Newspaper[] headlines;

    /// <summary>
    /// The kinds of headline a newspaper can show.
    /// </summary>
    public enum NewsPaperHeadline
    {
        /// <summary>
        /// Must stay first so that it keeps the value 0, because PendingNewsPaperHeadline == 0 is
        /// the test for "nothing pending" in AdvanceDay and IsPendingNewsPaperHeadline, and BringIn
        /// writes 0 to clear it.
        /// </summary>
        None,

        /// <summary>
        /// PendingNewsPaperHeadline holds the integer value of these members, so inserting or
        /// reordering members changes which headline a stored number maps to.
        /// </summary>
        YouAppointed,
        NewSigningFans1,
        NewSigningFans3,
        TicketPricesChange,
        Managersacked1,
        Managersacked3,
        ExceptionalResult,
        ManagerSackingRumour,
        FansUnrest,
        ManagerAdmitsWeInDogFight,
        ManagerAdmitsRelegationFears,
        PoorResult1,
        FansBooManager,
        NewManagerAppointment1,
        NewManagerAppointment3,
        TeamWinsCups,
        TeamLosesInSemiFinalOfAnyCup,
        TeamwinsLeague,
        TeamPromoted,
        TeamLosesCupGameToLowRankedTeam,
        PlayerSold,
        Managerleaves,
        ManagerBemonasInjuries,
        Squadnotgoodenough,
        ManagerofMonth,
        YouthPlayerPromoted,
        GoodCupResult,
        CupFinalLoss,
        ContractTwoYearDeal,
        ContractNoDealFinalYear,
        ContractExpired,
        ContactDismissed,
        LeaveClubToJoinClub,
        AvoidRelegation,
        NewAcademyFacilitiesOpen,
        NewTrainingGroundOpen,
        FansUnhappyWithTicketAvailability,

        BoringFootball,
        PoorStyleNotPassing,
        PoorStyleNotLongBallDirect,
        TopTierManagerSacked,
        ManagerResigns,
        BigSigning,
        MajorRenewalStaff,
        MajorRenewalPlayer,
        ContractNewDealYou,
        WinlessRun,
        UnbeatenRun,
        WinStreak,
        MajorSponorshipDeal,
        YouJobReject,
        YouAppointedNeg,
        FansWantYouSacked,
        NewBoard
    };

    /// <summary>
    /// Redrawn by SetAvatar from a seed that depends on the headline kind. When the needed lookup
    /// fails, it is left as it was.
    /// </summary>
    public Avatar avatar;
    public Text headline;
    public Text date;

    public Text subText1;
    public Text subText2;
    public Text coinText;

    public LeagueSnapshotPanel leagePanel;

    /// <summary>
    /// Copied from the user's pending value in BringIn, which then sets the pending value to 0.
    /// From then on this field is the only record of what is on screen, and OnDismissHeadline reads
    /// it.
    /// </summary>
    private NewsPaperHeadline currentHeadline;
    /// <summary>
    /// Lazy caches for the objects that the integer and string parameters refer to. BringIn resets
    /// them to null for every new headline, so one headline never reuses another's lookups.
    /// </summary>
    private Player playerFromParam;
    private Staff staffFromParam;
    private string competitionFromParam;
    private Club clubFromParam;

    /// <summary>
    /// Static, so it is shared by every newspaper panel. It is set true in BringIn and back to
    /// false on dismiss completion, disable or destroy, so it stays reliable if a panel vanishes
    /// without being dismissed.
    /// </summary>
    public static bool showingHeadline = false;

    /// <summary>
    /// The two share buttons and their label. EnableShareButtons shows them for each new headline,
    /// and DisableShareButtons hides them after a successful share.
    /// </summary>
    public GameObject fbShareButton;
    public GameObject twShareButton;
    public Text shareText;

    /// <summary>
    /// Resolves Param1 as a player ID (_pID) and caches the result. If no player matches, the cache
    /// stays null, so every later call searches again and returns null again.
    /// </summary>
    private Player GetPlayerFromIntParam()
    {
        if(playerFromParam == null)
        {
            // Find returns the first match. If two players shared an ID, only the earlier one
            // would ever be used.
            playerFromParam = DataManager.Instance.Players.Find(p => p._pID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
        }

        return playerFromParam;
    }

    /// <summary>
    /// Same pattern as the player lookup, but Param1 is matched against StaffID. Headlines that use
    /// this helper store a staff ID in Param1.
    /// </summary>
    private Staff GetStaffFromIntParam()
    {
        if(staffFromParam == null)
        {
            staffFromParam = DataManager.Instance.Staff.Find(s => s.StaffID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
        }

        return staffFromParam;
    }

    /// <summary>
    /// Resolves Param1 as a ClubID. The same Param1 may be a player, staff or club ID depending on
    /// the headline, so the caller must choose the helper that fits the headline kind.
    /// </summary>
    private Club GetClubFromIntParam()
    {
        if(clubFromParam == null)
        {
            clubFromParam = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
        }

        return clubFromParam;
    }

    /// <summary>
    /// Turns the string parameter into a display name through CompetitionManager.GetCompetitionName
    /// and caches the name, not the key. A null or empty result is not cached, so the conversion is
    /// repeated on every call.
    /// </summary>
    private string GetCompetitionFromStringParam()
    {
        if(string.IsNullOrEmpty(competitionFromParam))
        {
            competitionFromParam = CompetitionManager.GetCompetitionName(DataManager.Instance.CurrentUser.PendingNewsStringPaperParam1);
        }

        return competitionFromParam;
    }

    /// <summary>
    /// Advances a day and shows any pending headlines
    /// </summary>
    public static void AdvanceDay()
    {
        // Counts down only while a headline is pending and the delay is still positive, so the
        // counter stops at 0. For example, SetPendingNewspaper with delay 2 becomes displayable
        // after two calls: 2 → 1 → 0.
        if (DataManager.Instance.CurrentUser.PendingNewsPaperHeadline != 0 && DataManager.Instance.CurrentUser.PendingNewsDayIdx > 0)
        {
            DataManager.Instance.CurrentUser.PendingNewsDayIdx--;
        }
    }

    /// <summary>
    /// Shows a newpaper at the next refresh
    /// </summary>
    public static void SetPendingNewspaper(NewsPaperHeadline pendingHeadline, int intparam1 = -1, string stringParam = null, int intparam2 = -1, int delay = 1)
    {
        // Setting a headline to display replaces any headline already pending
        DataManager.Instance.CurrentUser.PendingNewsPaperHeadline = (int)pendingHeadline;
        // Unused parameters keep their defaults: -1 for the integers, meaning no ID, and null for
        // the string. A lookup against -1 finds nothing unless some record actually uses that ID.
        DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1 = intparam1;
        DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2 = intparam2;
        DataManager.Instance.CurrentUser.PendingNewsStringPaperParam1 = stringParam;
        // A delay of 0 or less makes the headline displayable at once, because
        // IsPendingNewsPaperHeadline tests for <= 0.
        DataManager.Instance.CurrentUser.PendingNewsDayIdx = delay; // days to wait before display
    }

    /// <summary>
    /// Determines if there is a news paper-based headline that needs to be shown on refresh
    /// </summary>
    /// <returns></returns>
    public static bool IsPendingNewsPaperHeadline()
    {
        // Both conditions are needed. A nonzero kind with days remaining is still waiting, and a
        // kind of 0 means BringIn has already consumed it.
        if(DataManager.Instance.CurrentUser.PendingNewsPaperHeadline != 0 && DataManager.Instance.CurrentUser.PendingNewsDayIdx <= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Brings in one newspaper panel chosen at random. It does not check IsPendingNewsPaperHeadline
    /// itself, so the panel shows whatever kind is currently stored, including None.
    /// </summary>
    public static void ShowHeadline()
    {
        // The panel list is fetched once and kept in the static cache across calls.
        if (headlines == null || headlines.Length == 0)
        {
            headlines = PanelManager.Instance.GetNewsPapers();
        }

        // Need to make sure that none of these are null, which can happen if the
        // scene has been unloaded. Just grab fresh ones in that case.
        for (int i=0; i<headlines.Length; ++i)
        {
            // A single destroyed entry causes the whole array to be fetched again, and the loop
            // stops at the first one. Unity's overloaded == reports destroyed objects as null,
            // which is what this check relies on.
            if(headlines[i]  == null)
            {
                headlines = PanelManager.Instance.GetNewsPapers();
                break;
            }
        }
        
        // When no panels are available, nothing is shown and the pending headline stays set for a
        // later attempt.
        if(headlines.Length > 0)
        {
            // Pick a random newspaper from the available ones.
            var headLineIndex = UnityEngine.Random.Range(0, headlines.Length * 100) % headlines.Length;

            // We can crash in this state due to asynchronous scene unloading - play it extra safe
            if (headlines[headLineIndex] != null)
            {
                headlines[headLineIndex].BringIn();
            }
        }
    }

    /// <summary>
    /// When brought in, setup the panel based on 
    /// the pending headline.
    /// </summary>
    /// <param name="calledByManager"></param>
    public override void BringIn(bool calledByManager)
    {
        // Base setup runs first. When calledByManager is false, nothing else happens and the texts
        // keep whatever they showed before.
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // Navigation is locked while a headline is on screen. DismissCompleteEvent unlocks it
            // again.
            PanelManager.Instance.EnableNavButtons(false);

            showingHeadline = true;
            // Clears the lookup caches before any text is built, because the getters only search
            // when their cache is empty.
            playerFromParam = null;
            staffFromParam = null;
            competitionFromParam = null;
            clubFromParam = null;

            currentHeadline = (NewsPaperHeadline)DataManager.Instance.CurrentUser.PendingNewsPaperHeadline;
            

            // Recorded at display time, not when the headline is queued, so the flag is set only
            // once the headline is actually shown.
            if(currentHeadline == NewsPaperHeadline.ManagerAdmitsRelegationFears)
            {
                DataManager.Instance.CurrentUser.RelegationFearsAdmitted = true;
            }

            // In the "M/d/yyyy" custom format, month and day have no leading zero and the year has
            // four digits. .NET replaces "/" with the current culture's date separator.
            date.text = string.Format(ScriptLocalization.NewspaperTitlePageAndDate, DateManager.GetDate().ToString("M/d/yyyy"));
            // Each builder returns null when the user has no club or when a lookup the headline
            // needs fails.
            headline.text = GetHeadlineText();
            subText1.text = GetSubHeadingText();
            subText2.text = GetQuoteText();

            // Depends on currentHeadline and the cleared caches set above, so it must run after
            // them.
            SetAvatar();
            ShowMiniLeague();
            EnableShareButtons();

            // Cleared last, so IsPendingNewsPaperHeadline turns false and the same headline is not
            // shown twice. The parameters are left on the user, and the lazy getters can still
            // read them afterwards.
            DataManager.Instance.CurrentUser.PendingNewsPaperHeadline = 0;
        }
    }

    /// <summary>
    /// Checks that one headline's three templates format without throwing. It fills the caches with
    /// the first club, player and staff member so the getters skip their lookups, then discards the
    /// three texts.
    /// </summary>
    public void TestStrings(NewsPaperHeadline headline)
    {
        currentHeadline = headline;

        // Indexing [0] throws if the list is empty. Lookups that read Param2 directly, such as the
        // club for TopTierManagerSacked, do not use these cache fields.
        clubFromParam = DataManager.Instance.Clubs[0];
        playerFromParam = DataManager.Instance.Players[0];
        staffFromParam = DataManager.Instance.Staff[0];
        competitionFromParam = "The Cup";

        GetHeadlineText();
        GetSubHeadingText();
        GetQuoteText();

        // The method parameter named headline hides the Text field of the same name, so this
        // prints the enum member's name. It is reached only if all three builders returned without
        // an exception.
        Debug.Log(headline.ToString() + " works");
    }

    private void ShowMiniLeague()
    {
        leagePanel.RefreshPanel(Country.Max, 0);
    }

    // Should only really need a few variables here, at most.
    // Player head, player name, old club name, new club name or similar
    // These can all then be instantiated in the newspaper.
    private string GetHeadlineText()
    {
        // Every headline returns null when the user has no club, even those whose text does not
        // use it.
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return null;
        }

        // Cases that need a lookup break out of the switch and reach the final return null when
        // the lookup fails. Cases that format directly return straight away.
        switch (currentHeadline)
        {
            case NewsPaperHeadline.YouAppointed:
                // Passing only the template to String.Format still parses it. A "{0}" left in a
                // template with no arguments throws FormatException, and "{{" comes out as "{".
                return String.Format(ScriptLocalization.NewsHeadlineYouAppointed);
            case NewsPaperHeadline.NewSigningFans1:
                return String.Format(ScriptLocalization.NewsHeadlineNewSigningFans1);
            case NewsPaperHeadline.NewSigningFans3:
                return String.Format(ScriptLocalization.NewsHeadlineNewSigningFans3);
            case NewsPaperHeadline.TicketPricesChange:
                return String.Format(ScriptLocalization.NewsHeadlineTicketPricesChange);
            case NewsPaperHeadline.Managersacked1:
                return String.Format(ScriptLocalization.NewsHeadlineManagersacked1);
            case NewsPaperHeadline.Managersacked3:
                // Headlines pass names through ToUpper, which uses the current culture.
                // Subheadings and quotes mostly keep the original case.
                return String.Format(ScriptLocalization.NewsHeadlineManagersacked3, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.ExceptionalResult:
                return String.Format(ScriptLocalization.NewsHeadlineExceptionalResult, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.ManagerSackingRumour:
                // For this case the manager is taken from the user's own club, not from the
                // parameters.
                var managerStaff = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineManagerSackingRumour, managerStaff.Name.ToUpper());
                }

                break;
            case NewsPaperHeadline.FansUnrest:
                return String.Format(ScriptLocalization.NewsHeadlineFansUnrest);
            case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
                return String.Format(ScriptLocalization.NewsHeadlineManagerAdmitsWeInDogFight);
            case NewsPaperHeadline.ManagerAdmitsRelegationFears:
                var managerStaff2 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff2 != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineManagerAdmitsRelegationFears, managerStaff2.Name.ToUpper());
                }

                break;
            case NewsPaperHeadline.PoorResult1:
                return String.Format(ScriptLocalization.NewsHeadlinePoorResult1);
            case NewsPaperHeadline.FansBooManager:
                return String.Format(ScriptLocalization.NewsHeadlineFansBooManager);
            case NewsPaperHeadline.NewManagerAppointment1:
                return String.Format(ScriptLocalization.NewsHeadlineNewManagerAppointment1);
            case NewsPaperHeadline.NewManagerAppointment3:
                return String.Format(ScriptLocalization.NewsHeadlineNewManagerAppointment3);
            case NewsPaperHeadline.TeamWinsCups:
                // Here Param1 is the winning club's ID, and the string parameter is the
                // competition key.
                var cupClub = GetClubFromIntParam();

                if(cupClub != null)
                {
                    // The competition name must resolve to a non-null string, because ToUpper is
                    // called on it without a check.
                    return String.Format(ScriptLocalization.NewsHeadlineTeamWinsCups, cupClub.ClubName.ToUpper(), GetCompetitionFromStringParam().ToUpper());
                }
                break;
            case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
                return String.Format(ScriptLocalization.NewsHeadlineTeamLosesInSemiFinalOfAnyCup, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.TeamwinsLeague:
                var leagueClub = GetClubFromIntParam();
                
                if(leagueClub != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineTeamwinsLeague, leagueClub.ClubName.ToUpper());
                }

                break;
            case NewsPaperHeadline.TeamPromoted:
                return String.Format(ScriptLocalization.NewsHeadlineTeamPromoted, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
                return String.Format(ScriptLocalization.NewsHeadlineTeamLosesCupGameToLowRankedTeam, myClub.ClubName.ToUpper(), GetCompetitionFromStringParam().ToUpper());
            case NewsPaperHeadline.PlayerSold:
                return String.Format(ScriptLocalization.NewsHeadlinePlayerSold);
            case NewsPaperHeadline.Managerleaves:
                return String.Format(ScriptLocalization.NewsHeadlineManagerleaves);
            case NewsPaperHeadline.ManagerBemonasInjuries:
                return String.Format(ScriptLocalization.NewsHeadlineManagerBemonasInjuries);
            case NewsPaperHeadline.Squadnotgoodenough:
                return String.Format(ScriptLocalization.NewsHeadlineSquadnotgoodenough);
            case NewsPaperHeadline.ManagerofMonth:
                var managerStaff1 = myClub.GetStaffMember(StaffType.Manager);

                if (managerStaff1 != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineManagerofMonth, managerStaff1.Name.ToUpper());
                }
                break;
            case NewsPaperHeadline.YouthPlayerPromoted:
                return String.Format(ScriptLocalization.NewsHeadlineYouthPlayerPromoted);
            case NewsPaperHeadline.CupFinalLoss:
                return String.Format(ScriptLocalization.NewsHeadlineCupFinalLoss, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.GoodCupResult:
                return String.Format(ScriptLocalization.NewsHeadlineGoodCupResult, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.ContractTwoYearDeal:
                // Uses the user's lastName here, while later headlines use GetFormalName.
                return String.Format(ScriptLocalization.NewsHeadlineContractTwoYearDeal, DataManager.Instance.CurrentUser.lastName.ToUpper(), myClub.ClubName.ToUpper());
            case NewsPaperHeadline.ContractNoDealFinalYear:
                return String.Format(ScriptLocalization.NewsHeadlineContractNoDealFinalYear, DataManager.Instance.CurrentUser.lastName.ToUpper());
            case NewsPaperHeadline.ContractExpired:
                var expiredClub = GetClubFromIntParam();
                
                if(expiredClub != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineContractExpired, expiredClub.ClubName.ToUpper(), DataManager.Instance.CurrentUser.lastName.ToUpper());
                }

                break;
            case NewsPaperHeadline.ContactDismissed:
                var dismissedClub = GetClubFromIntParam();
                
                if(dismissedClub != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineContactDismissed, dismissedClub.ClubName.ToUpper(), DataManager.Instance.CurrentUser.lastName.ToUpper());
                }

                break;
            case NewsPaperHeadline.LeaveClubToJoinClub:
                var unknownClub = GetClubFromIntParam();
                
                if(unknownClub != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineLeaveClubToJoinClub, DataManager.Instance.CurrentUser.lastName.ToUpper(), unknownClub.ClubName.ToUpper(), myClub.ClubName.ToUpper());
                }

                break;
            case NewsPaperHeadline.AvoidRelegation:
                return String.Format(ScriptLocalization.NewsHeadlineAvoidRelegation, myClub.ClubName.ToUpper());
            case NewsPaperHeadline.NewAcademyFacilitiesOpen:
                return String.Format(ScriptLocalization.NewsHeadlineNewAcademyFacilitiesOpen);
            case NewsPaperHeadline.NewTrainingGroundOpen:
                return String.Format(ScriptLocalization.NewsHeadlineNewTrainingGroundOpen);
            case NewsPaperHeadline.FansUnhappyWithTicketAvailability:
                return String.Format(ScriptLocalization.NewsHeadlineFansUnhappyWithTicketAvailability);
            case NewsPaperHeadline.BoringFootball:
                return String.Format(ScriptLocalization.NewsHeadlineBoringFootball);
            case NewsPaperHeadline.PoorStyleNotPassing:
                // Both style complaints share one headline template. They differ only in their
                // subheading and quote.
                return String.Format(ScriptLocalization.NewsHeadlinePoorStyle);
            case NewsPaperHeadline.PoorStyleNotLongBallDirect:
                return String.Format(ScriptLocalization.NewsHeadlinePoorStyle);
            case NewsPaperHeadline.TopTierManagerSacked:
                // Param1 is the sacked manager's staff ID. Param2, read directly rather than
                // through a cached helper, is the ID of that manager's club.
                var managerParamStaff = GetStaffFromIntParam();
                var managerParamClub = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2);

                if(managerParamClub != null && managerParamStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineOtherManagerSacked, managerParamClub.ClubName.ToUpper(), managerParamStaff.Name.ToUpper());
                }

                break;
            case NewsPaperHeadline.ManagerResigns:
                var resignStaff = GetStaffFromIntParam();

                if(resignStaff != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineManagerResigns, resignStaff.Name, myClub.ClubName);
                }

                break;
            case NewsPaperHeadline.BigSigning:
                // Param1 is the player's ID. The club shown is the one the player belongs to now,
                // and Param2 is formatted as a currency amount.
                Player theSigningOfTheYear = GetPlayerFromIntParam();

                if (theSigningOfTheYear != null && theSigningOfTheYear.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineNewSigningBig, 
                        theSigningOfTheYear.PlayerName, 
                        theSigningOfTheYear.GetClub().ClubName, 
                        Utils.GetFormattedCurrency(DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2)
                    );
                }

                break;
            case NewsPaperHeadline.MajorRenewalStaff:
                var majorRenewalStaff = GetStaffFromIntParam();

                if(majorRenewalStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineMajorRenewal, majorRenewalStaff.Name);
                }
                break;
            case NewsPaperHeadline.MajorRenewalPlayer:
                var majorRenewalPlayer = GetPlayerFromIntParam();

                if (majorRenewalPlayer != null)
                {
                    return String.Format(ScriptLocalization.NewsHeadlineMajorRenewal, majorRenewalPlayer.PlayerName);
                }
                break;
            case NewsPaperHeadline.ContractNewDealYou:
                // ContractNewDealYou, YouJobReject and YouAppointedNeg format without any lookup,
                // so they never fall through to null.
                return String.Format(ScriptLocalization.NewsHeadlineNewDealYou, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.WinlessRun:
                return String.Format(ScriptLocalization.NewsHeadlineWinlessRun, myClub.ClubName);
            case NewsPaperHeadline.UnbeatenRun:
                return String.Format(ScriptLocalization.NewsHeadlineunbeatenrun, myClub.ClubName);
            case NewsPaperHeadline.WinStreak:
                return String.Format(ScriptLocalization.NewsHeadlineWinstreak, myClub.ClubName);
            case NewsPaperHeadline.MajorSponorshipDeal:
                return String.Format(ScriptLocalization.NewsHeadlineMajorSponorshipDeal);
            case NewsPaperHeadline.YouJobReject:
                return String.Format(ScriptLocalization.NewsHeadlineYouJobReject, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.YouAppointedNeg:
                return String.Format(ScriptLocalization.NewsHeadlineYouAppointedNeg, DataManager.Instance.CurrentUser.GetFormalName());
            case NewsPaperHeadline.FansWantYouSacked:
                return String.Format(ScriptLocalization.NewsHeadlineFansWantYouSacked);
            case NewsPaperHeadline.NewBoard:
                return String.Format(ScriptLocalization.NewsHeadlineNewBoard, myClub.ClubName);
            // Reached by None and by any value that has no case.
            default:
                return null;
        }

        // Reached only through a break, after a lookup has failed.
        return null;
    }

    private string GetSubHeadingText()
    {
        // Same rule as the headline: no club means no subheading.
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return null;
        }

        switch (currentHeadline)
        {
            case NewsPaperHeadline.YouAppointed:
                // Custom clubs get their own template. Param1 is passed as the third argument,
                // {2}, in both templates.
                return String.Format(myClub.IsCustomClub() ? ScriptLocalization.NewsSubTextYouAppointedCreatedClub : ScriptLocalization.NewsSubTextYouAppointednew,
                    DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName, DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
            case NewsPaperHeadline.NewSigningFans1:
            // BigSigning shares the NewSigningFans1 subheading. Both need the signed player to
            // have a current club, because that club's name is the first argument.
            case NewsPaperHeadline.BigSigning:
                Player newSigningPlayer = GetPlayerFromIntParam();

                if(newSigningPlayer != null && newSigningPlayer.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextNewSigningFans1, newSigningPlayer.GetClub().ClubName, newSigningPlayer.PlayerName);
                }

                break;
            case NewsPaperHeadline.NewSigningFans3:
                // Unlike the case above, this one names the user's club and does not require the
                // player to have a club.
                Player newSigningPlayer3 = GetPlayerFromIntParam();

                if(newSigningPlayer3 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextNewSigningFans3, myClub.ClubName, newSigningPlayer3.PlayerName);
                }

                break;
            case NewsPaperHeadline.TicketPricesChange:
                return String.Format(ScriptLocalization.NewsSubTextTicketPricesChange);
            case NewsPaperHeadline.Managersacked1:
                // For both sacking headlines Param1 is the sacked manager's staff ID, which is
                // also the avatar source in SetAvatar.
                var sackedManager1 = GetStaffFromIntParam();

                if(sackedManager1 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagersacked1, sackedManager1.Name);
                }

                break;
            case NewsPaperHeadline.Managersacked3:
                var sackedManager3 = GetStaffFromIntParam();

                if(sackedManager3 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagersacked3, sackedManager3.Name);
                }

                break;
            case NewsPaperHeadline.ExceptionalResult:
                // Param1 is the opposing club here. The user's club and the opponent are passed in
                // that order.
                var exceptionalResultClub = GetClubFromIntParam();

                if(exceptionalResultClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextExceptionalResult, myClub.ClubName, exceptionalResultClub.ClubName);
                }
                break;
            case NewsPaperHeadline.ManagerSackingRumour:
                var managerStaff = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerSackingRumour, managerStaff.Name, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.FansUnrest:
                return String.Format(ScriptLocalization.NewsSubTextFansUnrest, myClub.ClubName);
            case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
                var managerStaff2 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff2 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerAdmitsWeInDogFight, managerStaff2.Name);
                }

                break;
            case NewsPaperHeadline.ManagerAdmitsRelegationFears:
                var managerStaff3 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff3 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerAdmitsRelegationFears, myClub.ClubName, managerStaff3.Name);
                }

                break;
            case NewsPaperHeadline.PoorResult1:
                var managerStaff4 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff4 != null)
                {
                    // Both the user's manager and the Param1 club must exist, or the subheading is
                    // null.
                    var poorResultClub = GetClubFromIntParam();

                    if(poorResultClub != null)
                    {
                        return String.Format(ScriptLocalization.NewsSubTextPoorResult1, managerStaff4.Name, poorResultClub.ClubName);
                    }
                }
                break;
            case NewsPaperHeadline.FansBooManager:
                return String.Format(ScriptLocalization.NewsSubTextFansBooManager);
            case NewsPaperHeadline.NewManagerAppointment1:
                var managerStaff5 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff5 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextNewManagerAppointment1, managerStaff5.Name, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.NewManagerAppointment3:
                var managerStaff6 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff6 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextNewManagerAppointment3, myClub.ClubName, managerStaff6.Name);
                }
                break;
            case NewsPaperHeadline.TeamWinsCups:
                var teamWinsCupsClub = GetClubFromIntParam();

                if(teamWinsCupsClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextTeamWinsCups, teamWinsCupsClub.ClubName, GetCompetitionFromStringParam());
                }

                break;
            case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
                // The competition name is passed without a null check. String.Format prints a null
                // argument as an empty string.
                return String.Format(ScriptLocalization.NewsSubTextTeamLosesInSemiFinalOfAnyCup, myClub.ClubName, GetCompetitionFromStringParam());
            case NewsPaperHeadline.TeamwinsLeague:
                var teamWinsLeagueClub = GetClubFromIntParam();

                if(teamWinsLeagueClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextTeamwinsLeague, teamWinsLeagueClub.ClubName, GetCompetitionFromStringParam());
                }

                break;
            case NewsPaperHeadline.TeamPromoted:
                // Reads the league the club is in now, so on promotion it names the league the
                // club has just joined.
                return String.Format(ScriptLocalization.NewsSubTextTeamPromoted, myClub.ClubName, myClub.GetCurrentLeague().Name());
            case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
                return String.Format(ScriptLocalization.NewsSubTextTeamLosesCupGameToLowRankedTeam, myClub.ClubName, GetCompetitionFromStringParam());
            case NewsPaperHeadline.PlayerSold:
                // Param1 is the sold player, and GetClub gives the buyer, which is the third
                // format argument.
                var playerSold = GetPlayerFromIntParam();

                if(playerSold != null && playerSold.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextPlayerSold, myClub.ClubName, playerSold.PlayerName, playerSold.GetClub().ClubName);    
                }
                break;
            case NewsPaperHeadline.Managerleaves:
                var managerLeaves = GetStaffFromIntParam();

                if(managerLeaves != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerleaves, myClub.ClubName, managerLeaves.Name);
                }
                break;
            case NewsPaperHeadline.ManagerBemonasInjuries:
                var managerStaff7 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff7 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerBemonasInjuries, managerStaff7.Name, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.Squadnotgoodenough:
                var managerStaff8 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff8 != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextSquadnotgoodenough, managerStaff8.Name, myClub.ClubName);
                }
                // The inner myClub null checks here and below are always true at this point, since
                // the method returned earlier when myClub was null.
                break;
            case NewsPaperHeadline.ManagerofMonth:
                if (myClub != null)
                {
                    var managerStaff9 = myClub.GetStaffMember(StaffType.Manager);

                    if(managerStaff9 != null)
                    {
                        return String.Format(ScriptLocalization.NewsSubTextManagerofMonth, myClub.ClubName, managerStaff9.Name);
                    }
                }
                break;
            case NewsPaperHeadline.YouthPlayerPromoted:
                var newYouthPlayer = GetPlayerFromIntParam();

                if(newYouthPlayer != null && newYouthPlayer.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextYouthPlayerPromoted, newYouthPlayer.PlayerName);
                }
                break;
            case NewsPaperHeadline.CupFinalLoss:
                var finalLossOpponent = GetClubFromIntParam();

                if(finalLossOpponent != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextCupFinalLoss, myClub.ClubName, finalLossOpponent.ClubName, GetCompetitionFromStringParam());
                }

                break;
            case NewsPaperHeadline.GoodCupResult:
                var goodCupOpponent = GetClubFromIntParam();

                if(goodCupOpponent != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteGoodCupResult, myClub.ClubName, goodCupOpponent.ClubName);
                }

                break;
            case NewsPaperHeadline.ContractTwoYearDeal:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextContractTwoYearDeal, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.ContractNoDealFinalYear:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextContractNoDealFinalYear, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.ContractExpired:
                var contractExpiredClub = GetClubFromIntParam();

                if(contractExpiredClub != null)
                    {
                    return String.Format(ScriptLocalization.NewsSubTextContractExpired, contractExpiredClub.ClubName, DataManager.Instance.CurrentUser.GetFormalName());
                }
                break;
            case NewsPaperHeadline.ContactDismissed:
                var contractDismissedClub = GetClubFromIntParam();

                if(contractDismissedClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextContactDismissed, contractDismissedClub.ClubName, DataManager.Instance.CurrentUser.GetFormalName());
                }

                break;
            case NewsPaperHeadline.LeaveClubToJoinClub:
                var leaveClubToJoinClubTarget = GetClubFromIntParam();

                if(leaveClubToJoinClubTarget != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextLeaveClubToJoinClub, leaveClubToJoinClubTarget.ClubName, myClub.ClubName);
                }

                break;
            case NewsPaperHeadline.AvoidRelegation:
                return String.Format(ScriptLocalization.NewsSubTextAvoidRelegation, myClub.ClubName, myClub.GetCurrentLeague().Name());
            case NewsPaperHeadline.NewAcademyFacilitiesOpen:
                return String.Format(ScriptLocalization.NewsSubTextNewAcademyFacilitiesOpen, myClub.ClubName);
            case NewsPaperHeadline.NewTrainingGroundOpen:
                return String.Format(ScriptLocalization.NewsSubTextNewTrainingGroundOpen, myClub.ClubName);
            case NewsPaperHeadline.FansUnhappyWithTicketAvailability:
                return String.Format(ScriptLocalization.NewsSubTextFansUnhappyWithTicketAvailability, myClub.ClubName);
            case NewsPaperHeadline.BoringFootball:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextBoringFootball, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.PoorStyleNotPassing:
                return String.Format(ScriptLocalization.NewsSubTextPoorStyleNotpassing);
            case NewsPaperHeadline.PoorStyleNotLongBallDirect:
                if(myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextPoorStyleNotDirectLong, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.TopTierManagerSacked:
                var managerParamStaff = GetStaffFromIntParam();
                var managerParamClub = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2);

                if (managerParamClub != null)
                {
                    // The rumoured replacement is looked up for the sacked manager's club. Both it
                    // and the sacked manager must exist for any subheading to appear.
                    var theRumouredReplacementBigBoss = StaffTransferMarket.FindRumouredManagerForRole(managerParamClub);

                    if(managerParamStaff != null && theRumouredReplacementBigBoss != null)
                    {
                        return String.Format(ScriptLocalization.NewsSubTextOtherManagerSacked, managerParamClub.ClubName.ToUpper(), theRumouredReplacementBigBoss.Name.ToUpper(), managerParamStaff.Name.ToUpper());
                    }
                }
                break;
            case NewsPaperHeadline.ManagerResigns:
                var resignStaff = GetStaffFromIntParam();

                if(resignStaff != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubTextManagerResigns, myClub.ClubName.ToUpper(), resignStaff.Name.ToUpper());
                }
                break;
            case NewsPaperHeadline.MajorRenewalStaff:
                var majorRenewalStaff1 = GetStaffFromIntParam();

                if(majorRenewalStaff1 != null && majorRenewalStaff1.GetClub() != null)
                {
                    // Param2 is multiplied by Wage times 52, then rounded by
                    // Utils.RoundToSignificantFigure. For example, Param2 = 3 and Wage = 2000 give
                    // 3 × 104000 = 312000 before rounding. Param2 itself is also passed as a
                    // format argument.
                    int wage = DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2 * (majorRenewalStaff1.Wage * 52);
                    wage = (int)Utils.RoundToSignificantFigure(wage);

                    return String.Format(ScriptLocalization.NewsSubMajorRenewal, majorRenewalStaff1.Name.ToUpper(), DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2, Utils.GetFormattedCurrency(wage));    
                }
                break;
            case NewsPaperHeadline.MajorRenewalPlayer:
                var majorRenewalPlayer = GetPlayerFromIntParam();

                // Same calculation as the staff renewal, but using the player's wage and name.
                if(majorRenewalPlayer != null && majorRenewalPlayer.GetClub() != null)
                {
                    int wage = DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2 * (majorRenewalPlayer.Wage * 52);
                    wage = (int)Utils.RoundToSignificantFigure(wage);

                    return String.Format(ScriptLocalization.NewsSubMajorRenewal, majorRenewalPlayer.PlayerName.ToUpper(), DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2, Utils.GetFormattedCurrency(wage));
                }
                break;
            case NewsPaperHeadline.ContractNewDealYou:
                // Param1 is passed as a number into the template here, not used as an ID.
                return String.Format(ScriptLocalization.NewsSubNewDealYou, myClub.ClubName, DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1, DataManager.Instance.CurrentUser.GetFormalName());
            case NewsPaperHeadline.WinlessRun:
                // Param1 is a count for WinlessRun and UnbeatenRun. WinStreak passes no count.
                return String.Format(ScriptLocalization.NewsSubWinlessRun, myClub.ClubName, DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
            case NewsPaperHeadline.UnbeatenRun:
                return String.Format(ScriptLocalization.NewsSubunbeatonrun, myClub.ClubName, DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
            case NewsPaperHeadline.WinStreak:
                return String.Format(ScriptLocalization.NewsSubWinstreak, myClub.ClubName);
            case NewsPaperHeadline.MajorSponorshipDeal:
                
                // Personalize the text based on whats being dealt with
                SponsorshipType sponsor = (SponsorshipType)DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1;
                // Param1 holds a SponsorshipType value. The current sponsor ID, expiry date and
                // revenue for that type are read from the club's finance controller.
                int sponsorId = myClub._financeController.GetSponsor(sponsor);
                DateTime expiry = myClub._financeController.GetSponsorExpiry(sponsor);
                // Only the calendar years are compared, so months are ignored. An expiry early in
                // year Y+3 and one late in year Y+3 both give 3.
                int yearsUntilExpiry = expiry.Year - DateManager.GetDate().Year;
                int amount = myClub._financeController.GetSponsorshipRevenue(sponsor, true);

                // Naming rights first, if applicable
                if (sponsor == SponsorshipType.NamingRights)
                {
                    return String.Format(ScriptLocalization.NewsSubMajorSponorshipDeal, myClub.ClubName, SponsorshipManager.GetSponsorShipTypeString(sponsor), SponsorshipManager.GetSponsorName(sponsorId), yearsUntilExpiry, Utils.GetFormattedCurrency(amount));
                }
                else
                {
                    return String.Format(ScriptLocalization.NewsSubMajorSponorshipDeal, myClub.ClubName, SponsorshipManager.GetSponsorShipTypeString(sponsor), SponsorshipManager.GetSponsorName(sponsorId), yearsUntilExpiry, Utils.GetFormattedCurrency(amount * yearsUntilExpiry));
                }
            case NewsPaperHeadline.YouJobReject:
                var yourJobRejectClub = GetClubFromIntParam();
                if(yourJobRejectClub != null)
                {
                    return String.Format(ScriptLocalization.NewsSubYouJobReject, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName, yourJobRejectClub.ClubName);
                }
                break;
            case NewsPaperHeadline.YouAppointedNeg:
                // Reuses the regular appointment subheading template, with Param1 again as the
                // third argument.
                return String.Format(ScriptLocalization.NewsSubTextYouAppointednew,
                    DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName, DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
            case NewsPaperHeadline.FansWantYouSacked:
                return String.Format(ScriptLocalization.NewsSubFansWantYouSacked, myClub.ClubName, DataManager.Instance.CurrentUser.GetFormalName());
            case NewsPaperHeadline.NewBoard:
                return String.Format(ScriptLocalization.NewsSubNewBoard, myClub.ClubName);
            default:
                return null;
        }

        return null;
    }

    private string GetQuoteText()
    {
        // Same rule again: no club means no quote.
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return null;
        }

        switch (currentHeadline)
        {
            case NewsPaperHeadline.YouAppointed:
                return String.Format(ScriptLocalization.NewsQuoteYouAppointed, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.NewSigningFans1:
            case NewsPaperHeadline.BigSigning:
                Player newSigningPlayer = GetPlayerFromIntParam();

                if(newSigningPlayer != null && newSigningPlayer.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteNewSigningFans1, newSigningPlayer.GetClub().ClubName, newSigningPlayer.PlayerName);
                }

                break;
            case NewsPaperHeadline.NewSigningFans3:
                Player newSigningPlayer3 = GetPlayerFromIntParam();

                if(newSigningPlayer3 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteNewSigningFans3, myClub.ClubName, newSigningPlayer3.PlayerName);
                }
                break;
            case NewsPaperHeadline.TicketPricesChange:
                return String.Format(ScriptLocalization.NewsQuoteTicketPricesChange, myClub.ClubName);
            case NewsPaperHeadline.Managersacked1:
                return String.Format(ScriptLocalization.NewsQuoteManagersacked1, myClub.ClubName);
            case NewsPaperHeadline.Managersacked3:
                return String.Format(ScriptLocalization.NewsQuoteManagersacked3, myClub.ClubName);
            case NewsPaperHeadline.ExceptionalResult:
                var managerStaff = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteExceptionalResult, managerStaff.Name);
                }
                break;
            case NewsPaperHeadline.ManagerSackingRumour:
                return String.Format(ScriptLocalization.NewsQuoteManagerSackingRumour, myClub.ClubName);
            case NewsPaperHeadline.FansUnrest:
                var managerStaff2 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff2 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteFansUnrest, managerStaff2.Name);
                }
                break;
            case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
                var managerStaff3 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff3 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagerAdmitsWeInDogFight, managerStaff3.Name);
                }
                break;
            case NewsPaperHeadline.ManagerAdmitsRelegationFears:
                var managerStaff4 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff4 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagerAdmitsRelegationFears, managerStaff4.Name);
                }
                break;
            case NewsPaperHeadline.PoorResult1:
                var managerStaff5 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff5 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuotePoorResult1, managerStaff5.Name);
                }
                break;
            case NewsPaperHeadline.FansBooManager:
                return String.Format(ScriptLocalization.NewsQuoteFansBooManager, myClub.ClubName);
            case NewsPaperHeadline.NewManagerAppointment1:
                var managerStaff6 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff6 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteNewManagerAppointment1, myClub.ClubName, managerStaff6.Name);
                }
                break;
            case NewsPaperHeadline.NewManagerAppointment3:
                var managerStaff7 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff7 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteNewManagerAppointment3, myClub.ClubName, managerStaff7.Name);
                }
                break;
            case NewsPaperHeadline.TeamWinsCups:
                // The quote comes from the manager of the club in Param1, which may differ from
                // the user's club.
                Club teamWinsCupsClub = GetClubFromIntParam();

                if(teamWinsCupsClub != null)
                {
                    Staff teamWinsCupsClubManager = teamWinsCupsClub.GetStaffMember(StaffType.Manager);

                    if(teamWinsCupsClubManager != null)
                    {
                        return String.Format(ScriptLocalization.NewsQuoteTeamWinsCups, teamWinsCupsClubManager.Name);
                    }
                }
                break;
            case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
                var managerStaff8 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff8 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteTeamLosesInSemiFinalOfAnyCup, managerStaff8.Name);
                }
                break;
            case NewsPaperHeadline.TeamwinsLeague:
                var teamWinsLeagueClub = GetClubFromIntParam();

                if(teamWinsLeagueClub != null)
                {
                    var managerStaff9 = teamWinsLeagueClub.GetStaffMember(StaffType.Manager);

                    if(managerStaff9 != null)
                    {
                        return String.Format(ScriptLocalization.NewsQuoteTeamwinsLeague, managerStaff9.Name);
                    }
                }
                break;
            case NewsPaperHeadline.TeamPromoted:
                var managerStaff10 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff10 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteTeamPromoted, managerStaff10.Name);   
                }
                break;
            case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
                var managerStaff11 = myClub.GetStaffMember(StaffType.Manager);
                if(managerStaff11 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteTeamLosesCupGameToLowRankedTeam, managerStaff11.Name);
                }
                break;
            case NewsPaperHeadline.PlayerSold:
                // Only the player needs to be found here. The subheading also needs the buyer
                // club.
                var playerSold = GetPlayerFromIntParam();

                if(playerSold != null)
                {
                    return String.Format(ScriptLocalization.NewsQuotePlayerSold, playerSold.PlayerName);
                }

                break;
            case NewsPaperHeadline.Managerleaves:
                return String.Format(ScriptLocalization.NewsQuoteManagerleaves, myClub.ClubName);
            case NewsPaperHeadline.ManagerBemonasInjuries:
                var managerStaff13 = myClub.GetStaffMember(StaffType.Manager);
                if(managerStaff13 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagerBemonasInjuries, managerStaff13.Name);
                }
                break;
            case NewsPaperHeadline.Squadnotgoodenough:
                var managerStaff14 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff14 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteSquadnotgoodenough, managerStaff14.Name);
                }
                break;
            case NewsPaperHeadline.ManagerofMonth:
                var managerStaff15 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff15 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagerofMonth, managerStaff15.Name);
                }

                break;
            case NewsPaperHeadline.YouthPlayerPromoted:
                var newYouthPlayer = GetPlayerFromIntParam();
                var managerStaff16 = myClub.GetStaffMember(StaffType.Manager);

                if(newYouthPlayer != null && managerStaff16 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteYouthPlayerPromoted, newYouthPlayer.PlayerName, managerStaff16.Name);
                }

                break;
            case NewsPaperHeadline.CupFinalLoss:
                var managerStaff17 = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff17 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteTeamLosesInSemiFinalOfAnyCup, managerStaff17.Name);
                }
                break;
            case NewsPaperHeadline.GoodCupResult:
                var managerStaff19 = myClub.GetStaffMember(StaffType.Manager);
                var goodCupOpponent = GetClubFromIntParam();

                if(managerStaff19 != null && goodCupOpponent != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteExceptionalResult, managerStaff19.Name);
                }

                break;
            case NewsPaperHeadline.ContractTwoYearDeal:
                return String.Format(ScriptLocalization.NewsQuoteContractTwoYearDeal, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.ContractNoDealFinalYear:
                return String.Format(ScriptLocalization.NewsQuoteContractNoDealFinalYear, myClub.ClubName);
            case NewsPaperHeadline.ContractExpired:
                var contractExpiredClub = GetClubFromIntParam();

                if(contractExpiredClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteContractExpired, DataManager.Instance.CurrentUser.GetFormalName(), contractExpiredClub.ClubName);
                }
                break;
            case NewsPaperHeadline.ContactDismissed:
                var contractDismissedClub = GetClubFromIntParam();

                if(contractDismissedClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteContractExpired, DataManager.Instance.CurrentUser.GetFormalName(), contractDismissedClub.ClubName);
                }
                break;
            case NewsPaperHeadline.LeaveClubToJoinClub:
                var leaveClubToJoinClubTarget = GetClubFromIntParam();

                if(leaveClubToJoinClubTarget != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteLeaveClubToJoinClub, leaveClubToJoinClubTarget.ClubName);
                }
                break;
            case NewsPaperHeadline.AvoidRelegation:
                var avoidRelegationManagerStaff = myClub.GetStaffMember(StaffType.Manager);

                if(avoidRelegationManagerStaff != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteAvoidRelegation, avoidRelegationManagerStaff.Name);
                }

                break;
            case NewsPaperHeadline.NewAcademyFacilitiesOpen:
                return String.Format(ScriptLocalization.NewsQuoteNewAcademyFacilitiesOpen, myClub.ClubName);
            case NewsPaperHeadline.NewTrainingGroundOpen:
                return String.Format(ScriptLocalization.NewsQuoteNewTrainingGroundOpen, myClub.ClubName);
            case NewsPaperHeadline.FansUnhappyWithTicketAvailability:
                return String.Format(ScriptLocalization.NewsQuoteFansUnhappyWithTicketAvailability, myClub.ClubName);
            case NewsPaperHeadline.BoringFootball:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteBoringFootball, myClub.ClubName);
                }

                break;
            case NewsPaperHeadline.PoorStyleNotPassing:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuotePoorStyleNotpassing, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.PoorStyleNotLongBallDirect:
                if (myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuotePoorStyleNotDirectLong, myClub.ClubName);
                }
                break;
            case NewsPaperHeadline.TopTierManagerSacked:
                // Param2 is the sacked manager's club, read directly without the cache. It reuses
                // the Managersacked1 quote template with that club's name.
                var managerParamClub = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam2);

                if(managerParamClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagersacked1, managerParamClub.ClubName);
                }
                break;
            case NewsPaperHeadline.ManagerResigns:
                var resignStaff = GetStaffFromIntParam();

                if(resignStaff != null && myClub != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteManagerResigns, resignStaff.Name, myClub.ClubName);
                }

                break;
            case NewsPaperHeadline.MajorRenewalStaff:
                var majorRenewalStaff = GetStaffFromIntParam();

                if(majorRenewalStaff != null && majorRenewalStaff.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteMajorRenewal, majorRenewalStaff.GetClub().ClubName, majorRenewalStaff.Name);
                }
                break;
            case NewsPaperHeadline.MajorRenewalPlayer:
                var majorRenewalPlayer = GetPlayerFromIntParam();

                if(majorRenewalPlayer != null && majorRenewalPlayer.GetClub() != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteMajorRenewal, majorRenewalPlayer.GetClub().ClubName, majorRenewalPlayer.PlayerName);
                }
                break;
            case NewsPaperHeadline.ContractNewDealYou:
                return String.Format(ScriptLocalization.NewsQuoteNewDealYou, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.WinlessRun:
                var managerStaff20 = myClub.GetStaffMember(StaffType.Manager);
                if(managerStaff20 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteWinlessRun, managerStaff20.Name);
                }
                break;
            case NewsPaperHeadline.UnbeatenRun:
                var managerStaff21 = myClub.GetStaffMember(StaffType.Manager);
                if(managerStaff21 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteunbeatenrun, managerStaff21.Name);
                }
                break;
            case NewsPaperHeadline.WinStreak:
                var managerStaff22 = myClub.GetStaffMember(StaffType.Manager);
                if(managerStaff22 != null)
                {
                    return String.Format(ScriptLocalization.NewsQuoteWinstreak, managerStaff22.Name);
                }
                break;
            case NewsPaperHeadline.MajorSponorshipDeal:
                // The sponsorship quote is credited to the club's commercial manager, and nothing
                // is shown without one. Param1 is again treated as a SponsorshipType.
                var commercialManagerStaff = myClub.GetStaffMember(StaffType.CommercialManager);
                if(commercialManagerStaff != null)
                {
                    SponsorshipType sponsor = (SponsorshipType)DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1;
                    int sponsorId = myClub._financeController.GetSponsor(sponsor);

                    return String.Format(ScriptLocalization.NewsQuoteMajorSponorshipDeal, SponsorshipManager.GetSponsorName(sponsorId), commercialManagerStaff.Name);
                }
                break;
            case NewsPaperHeadline.YouJobReject:
                return String.Format(ScriptLocalization.NewsQuoteYouJobReject, DataManager.Instance.CurrentUser.GetFormalName());
            case NewsPaperHeadline.YouAppointedNeg:
                return String.Format(ScriptLocalization.NewsQuoteYouAppointedNeg, myClub.ClubName);
            case NewsPaperHeadline.FansWantYouSacked:
                return String.Format(ScriptLocalization.NewsQuoteFansWantYouSacked, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);
            case NewsPaperHeadline.NewBoard:
                return String.Format(ScriptLocalization.NewsQuoteNewBoard, myClub.ClubName);
            default:
                return null;
        }

        return null;
    }

    private void SetAvatar()
    {
        // Without a club the avatar is left untouched, so it keeps whatever the previous headline
        // drew.
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return;
        }

        // Groups are: the user's own avatar; the club board's seed; the staff member in Param1;
        // the player in Param1, dressed in their club kit; the user's manager; the commercial
        // manager; and the manager of the club in Param1. None and any unlisted headline leave the
        // avatar unchanged.
        switch (currentHeadline)
        {
            case NewsPaperHeadline.YouAppointed:
            case NewsPaperHeadline.ContractTwoYearDeal:
            case NewsPaperHeadline.ContractNoDealFinalYear:
            case NewsPaperHeadline.ContractExpired:
            case NewsPaperHeadline.ContactDismissed:
            case NewsPaperHeadline.LeaveClubToJoinClub:
            case NewsPaperHeadline.ContractNewDealYou:
            case NewsPaperHeadline.YouJobReject:
            case NewsPaperHeadline.YouAppointedNeg:
            case NewsPaperHeadline.FansWantYouSacked:
                avatar.SetFromSeed(DataManager.Instance.CurrentUser.avatar);
                break;
            case NewsPaperHeadline.TicketPricesChange:
            case NewsPaperHeadline.NewAcademyFacilitiesOpen:
            case NewsPaperHeadline.NewTrainingGroundOpen:
            case NewsPaperHeadline.FansUnhappyWithTicketAvailability:
            case NewsPaperHeadline.NewBoard:
                avatar.SetFromSeed(Avatar.GetSeedForBoard(myClub));
                break;
            case NewsPaperHeadline.Managersacked1:
            case NewsPaperHeadline.Managersacked3:
            case NewsPaperHeadline.Managerleaves:
            case NewsPaperHeadline.TopTierManagerSacked:
            case NewsPaperHeadline.ManagerResigns:
            case NewsPaperHeadline.MajorRenewalStaff:
                // Param1 must be a staff ID for every headline in this group, and the text
                // builders read it the same way for these headlines.
                Staff managerStaff = GetStaffFromIntParam();

                if (managerStaff != null)
                {
                    avatar.SetFromSeed(managerStaff._avatarID);
                }

                break;
            case NewsPaperHeadline.NewSigningFans1:
            case NewsPaperHeadline.NewSigningFans3:
            case NewsPaperHeadline.PlayerSold:
            case NewsPaperHeadline.YouthPlayerPromoted:
            case NewsPaperHeadline.BigSigning:
            case NewsPaperHeadline.MajorRenewalPlayer:
                Player player = GetPlayerFromIntParam();
                if (player != null)
                {
                    avatar.SetFromSeed(player._avatarID);
                    // Called after SetFromSeed, so the kit colours are applied to the new face
                    // rather than replaced by it.
                    avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
                }

                break;
            case NewsPaperHeadline.ExceptionalResult:
            case NewsPaperHeadline.ManagerSackingRumour:
            case NewsPaperHeadline.FansUnrest:
            case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
            case NewsPaperHeadline.ManagerAdmitsRelegationFears:
            case NewsPaperHeadline.PoorResult1:
            case NewsPaperHeadline.FansBooManager:
            case NewsPaperHeadline.NewManagerAppointment1:
            case NewsPaperHeadline.NewManagerAppointment3:
            case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
            case NewsPaperHeadline.TeamPromoted:
            case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
            case NewsPaperHeadline.ManagerBemonasInjuries:
            case NewsPaperHeadline.Squadnotgoodenough:
            case NewsPaperHeadline.ManagerofMonth:
            case NewsPaperHeadline.CupFinalLoss:
            case NewsPaperHeadline.AvoidRelegation:
            case NewsPaperHeadline.BoringFootball:
            case NewsPaperHeadline.PoorStyleNotPassing:
            case NewsPaperHeadline.PoorStyleNotLongBallDirect:
            case NewsPaperHeadline.WinlessRun:
            case NewsPaperHeadline.UnbeatenRun:
            case NewsPaperHeadline.WinStreak:
                Staff managerStaff2 = myClub.GetStaffMember(StaffType.Manager);

                if (managerStaff2 != null)
                {
                    avatar.SetFromSeed(managerStaff2._avatarID);
                }
                break;
            case NewsPaperHeadline.MajorSponorshipDeal:
                var commercialManagerStaff = myClub.GetStaffMember(StaffType.CommercialManager);
                if(commercialManagerStaff != null)
                {
                    avatar.SetFromSeed(commercialManagerStaff._avatarID);
                }
                break;
            case NewsPaperHeadline.TeamWinsCups:
            case NewsPaperHeadline.TeamwinsLeague:
                Club clubToGetManager = GetClubFromIntParam();

                if(clubToGetManager != null)
                {
                    // Uses the Param1 club's manager, matching the quote for these two headlines,
                    // so winners other than the user's club show their own manager.
                    Staff managerStaff3 = clubToGetManager.GetStaffMember(StaffType.Manager);

                    if(managerStaff3 != null)
                    {
                        avatar.SetFromSeed(managerStaff3._avatarID);
                    }
                }

                break;
            default:
                break;
        };
    }

    public void OnTweet()
    {
        // The callback receives whether the share succeeded. Only success hides the buttons, so
        // after a failure the player can try again.
        SocialManager.Instance.ShareTwitterScreenshot(result => {
            if (result)
            {
                DisableShareButtons();
            }
        });
    }

    public void OnPostToFB()
    {
        // Same pattern as OnTweet, using the Facebook screenshot share.
        SocialManager.Instance.FacebookShareScreenshot(result => {
            if (result)
            {
                DisableShareButtons();
            }
        });
    }

    private void DisableShareButtons()
    {
        fbShareButton.SetActive(false);
        twShareButton.SetActive(false);
        shareText.text = "Shared!";
    }

    /// <summary>
    /// Run from BringIn, so each new headline offers sharing again even if the previous one was
    /// shared.
    /// </summary>
    private void EnableShareButtons()
    {
        fbShareButton.SetActive(true);
        twShareButton.SetActive(true);
        shareText.text = ScriptLocalization.SHARE_HEADLINE_WITH_FRIENDS;
    }

    public void OnDismiss()
    {
        // Runs the follow-up effects first, while currentHeadline still describes the page being
        // dismissed, then starts the panel's dismissal.
        OnDismissHeadline();
        Dismiss();
    }

    /// <summary>
    /// Calls a method to re-enable our nav back buttons so we can display a headline again
    /// </summary>
    public override void DismissCompleteEvent()
    {
        // Unlocks the navigation that BringIn disabled, before the base completion runs.
        PanelManager.Instance.EnableNavButtons(true);
        base.DismissCompleteEvent();
        // The flag is lowered before the ticker tape is asked for its next message, so that call
        // sees no headline on screen.
        showingHeadline = false;

        // See if there are any more headlines to show
        TickerTapeList.ShowNextMessage();
    }

    private void OnDisable()
    {
        // Covers a panel that is disabled or destroyed without a completed dismissal, so the
        // static flag does not stay true.
        showingHeadline = false;
    }

    private void OnDestroy()
    {
        showingHeadline = false;
    }

    /// <summary>
    /// Applies the after-effects of a headline once the player closes it. It may queue another
    /// headline through SetPendingNewspaper, which replaces anything already pending.
    /// </summary>
    public void OnDismissHeadline()
    {
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return;
        }

        switch (currentHeadline)
        {
            case NewsPaperHeadline.NewManagerAppointment1:
                Staff managerStaff = myClub.GetStaffMember(StaffType.Manager);

                if(managerStaff != null)
                {
                    // A manager rated more than 3 above the club queues the squad headline two
                    // days later. For example, rating 80 against club 76 qualifies because 80 >
                    // 79, while 79 does not.
                    if(managerStaff.Rating > myClub.GetClubRating() + 3)
                    {
                        // With a delay of 2, two AdvanceDay calls are needed before
                        // IsPendingNewsPaperHeadline reports it.
                        SetPendingNewspaper(NewsPaperHeadline.Squadnotgoodenough, -1, null, -1, 2);
                    }
                }

                break;
            case NewsPaperHeadline.FansWantYouSacked:
                // Lowers the board's confidence by 1 each time this headline is dismissed.
                // Dismissing through OnDismiss is what triggers it, not merely showing the
                // headline.
                DataManager.Instance.CurrentUser.AdjustBoardConfidenceInYou(-1f);
                break;
            default:
                break;
        }
    }
}
