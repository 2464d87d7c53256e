/*
 * Holds one inbox message: its type, sender, appearance date, action code, and the player, staff
 * member and club it concerns. It also carries a few numbers and a string whose meaning depends on
 * the type. Links are stored as ids that survive a JSON save; the getters look them up in
 * DataManager on first use and cache them. Serialization hooks save a caretaker, who has no staff
 * id, as a role at a club, and keep the static id counter above every loaded id. GetHeader,
 * GetBody and GetAvatar turn the stored data into the heading, text and sender face the mail box
 * shows.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using I2.Loc;
using Newtonsoft.Json;

/// <summary>
/// One mail of the mail box (kept and saved as JSON by MailManager). The player, staff member and club it is
/// about are kept as ids and looked up in DataManager; its texts come from the "EH_" (header) and "E_" (body) terms.
/// </summary>
public class Mail
{
    /// <summary>
    /// A member's name picks its header case in GetHeader. It also becomes its body term, "E_" plus
    /// the name, unless GetBodyTerm lists it, so renaming a member changes which body text it
    /// shows.
    /// </summary>
    public enum MailType
    {
        AdvertisingEmailBad,
        AdvertisingEmailGood,
        AdvertisingEmailGreat,
        AdvertisingOffer,
        AdvertisingOfferIncrease,
        AdvertisingOfferNotInterested,
        AdvertisingSpaceAvailable,
        AgentJobFind,
        AgentJobOffer,
        AgentOffersIllegalPlayer,
        AgentPlayerBoardSuprised,
        AgentPlayerOfferBung,
        AllBudgetsIncreaseRequest,
        AnnualTaxPaid,
        AnnualTaxRebate,
        BoardAcceptsResignation,
        BoardBlocksContractBudget,
        BoardConfInManager1,
        BoardConfInManager2,
        BoardDemandsResignation,
        BoardDismissesYou,
        BoardFinanceWelcome,
        BoardInternalInvestigation,
        BoardLikesSponsorDeal,
        BoardNewDealYou,
        BoardNoNewDealYou,
        BoardPhilosopyResponse1,
        BoardPhilosopyResponse2,
        BoardProgressConcernsDec,
        BoardProgressConcernsJan,
        BoardProgressPleasedDec,
        BoardProgressPleasedJan,
        BoardProgressSatisfiedDec,
        BoardProgressSatisfiedJan,
        BoardSacksManager,
        BoardSacksYou,
        BoardSetPhilosophy,
        BoardSponsorExpectations,
        BoardSupportsYou,
        BoardWantsToSackYou,
        BoardWelcome,
        BudgetIncreaseRequestRefused,
        ComManagerIntroduction,
        ContractExpired,
        ContractOfferAccepted,
        ContractOfferInterested,
        ContractOfferInviteBetterOffer,
        ContractRejectedOutBid,
        ContractRenewalAccepted,
        ContractRenewalNo,
        ContractRenewalNotInterested,
        ContractRenewalProposeOffer,
        ContractRenewalRejected,
        ContractRenewalTooLow,
        CupDraw,
        CupDrawFinal,
        EndOfYearFinance,
        ExBoardMemberAdvice,
        FansDelightedTicketPrices,
        FansDisgustedTicketPrices,
        FansHappyTicketPrices,
        FansNotHappyFacilities,
        FansNotHappyNoTickets,
        FansNotHappyStadium,
        FansNotHappyTicketPrices,
        FansNotHappyWithAmbition,
        FansSatisfiedTicketPrices,
        FansWantManagerSacked,
        FansWantYouSack,
        Fixtures,
        ForcePlayingStyleManager1,
        ForcePlayingStyleManager2,
        ForcePlayingStyleStaff1,
        ForcePlayingStyleStaff2,
        Friendlies,
        FundsIncreaseCapacity,
        FundsIncreaseCapacityNo,
        InjectedFunds,
        InjuredLoanBackToAIClub,
        InjuredLoanBackToOurClub,
        InvestigationOutcomeGuilty,
        InvestigationOutcomeNothing,
        JobEmail1,
        JobEmail2,
        JobEmail3,
        JobEmail4,
        JobEmail5,
        JobResponseFailure,
        JobResponseSuccess,
        LoanEnquiryPlayer,
        LoanEnquiryPlayerBlocked,
        LoanEnquiryPlayerRefused,
        LoanExpired,
        LoanOfferClub,
        LoanOfferClubAccept,
        LoanOfferPlayerAccepted,
        LoanOfferPlayerReject,
        LoanPlayerAgreed,
        LoanPlayerClubRecall,
        LoanPlayerUsRecall,
        ManagerBudgetToLowToTarget,
        ManagerDisapointedNoSigning,
        ManagerDontSellPlayer,
        ManagerDontSellPlayerRes,
        ManagerEnquiryPlayer,
        ManagerForceHire,
        ManagerHappyPlayerSigned,
        ManagerIntroduction,
        ManagerKeyPlayerDealRequest,
        ManagerNewPlayerDealRequest,
        ManagerNewStaffDealRequest,
        ManagerNoNewStaffDealRequest,
        ManagerNoNewStaffDealRequest_EmailB,
        ManagerNoPlayerDealRequest_EmailB,
        ManagerNotHappyNoBonus,
        ManagerOfTheMonth,
        ManagerPlayerLoanRequest,
        ManagerPlayerTerminateRequest,
        ManagerRequestUnhappy1,
        ManagerRequestUnhappy2,
        ManagerRequestsBonus,
        ManagerSigningReq1stString,
        ManagerSigningReq1stStringUpgrade,
        ManagerSigningReqReserve,
        ManagerSigningReqReserveUpgrade,
        ManagerSquadBelow,
        ManagerStaffMemberNoGood,
        ManagerStaffRecommend,
        ManagerTargetsToHard,
        ManagerThanksBonus,
        ManagerThanksYouBudgetRequest,
        ManagerTrainingGroundPoor,
        ManagerTransferBudgetRequest,
        ManagerUnhappyBudgetReqDenied,
        ManagerUnhappyNoSigning,
        ManagerUnhappyWithSale,
        ManagerUnhappyWithSaleRes,
        ManagerWageBudgetRequest,
        ManagerYouthFacToPoor,
        ManagersSquadReport,
        MediaReportsManagerInDemand,
        NamingRightsOffer,
        NewBoardAtClub,
        NewBoardInstalledAtClub,
        NewContractOfferConfirmed,
        NewContractOfferRejected,
        OverBudget1,
        OverBudget2,
        OverBudget3,
        PersonRetiring,
        PlayeDoesntWantDeal,
        PlayerBehaviour1,
        PlayerBehaviour2,
        PlayerBehaviour3,
        PlayerBehaviour4,
        PlayerBehaviour5,
        PlayerBehaviour6,
        PlayerBehaviour7,
        PlayerDislikesCoach,
        PlayerDislikesManager,
        PlayerInDemandWantsNewDeal,
        PlayerInjured1,
        PlayerInjured2,
        PlayerLikesCoach,
        PlayerLikesManagerStyle,
        PlayerNoNewDeal,
        PlayerReactionNegative,
        PlayerReactionPositive,
        PlayerRecoveryFast,
        PlayerRecoverySlow,
        PlayerReturnsTraining,
        PlayerSuspended,
        PlayerSuspendedManyYellows,
        PlayerTransferRequest,
        PlayerUnhappyListed,
        PlayerUnhappyNoDeal,
        PlayerUnwell,
        PlayerWantsDeal,
        PlayerWantsImprovedDeal,
        PlayerWantsToEndCareerWithClub,
        PotentialReport,
        PremiumAdvertisingOffer,
        ScoreboardOrDigitalPartner,
        ScoutIntroduction,
        ScoutPlayerRecommend,
        ScoutYouthPlayerRecommend2,
        SponsorNoRenewal,
        SponsorOfferAgreed,
        SponsorOfferFinal,
        SponsorOfferGood,
        SponsorOfferNotGood,
        SponsorOfferYesOrNo,
        SponsorRenewal,
        SponsorshipDealAgreed,
        SponsorshipExpired,
        SponsorshipIntroduction,
        SponsorshipRenewalAgreed,
        StadiumNamingRights,
        StaffApproachFailed,
        StaffApproachRequest,
        StaffApproachStaffRequest,
        StaffApproachStaffResigns,
        StaffApproachStaffWillLeave,
        StaffApproachSuccess,
        StaffJobApply,
        StaffJobApply2,
        StaffOfferAccepted,
        StaffOfferNo,
        StaffResignsJoinsClub,
        StaffTransferBlocked,
        StaffTransferComplete,
        StaffTransferFailed,
        StaffVacancyNotFilled1,
        StaffVacancyNotFilled2,
        StaffWantsBetterDeal,
        SupportersHappyPhilosophy,
        SupportersHappyPhilosophyDifferent,
        SupportersNotHappyPhilosophy,
        TVMoney,
        TVMoneyAwarded,
        TerminateContractAgreed,
        TerminateContractBoardRefusal1,
        TerminateContractBoardRefusal2,
        TerminateContractBoardRefusal3,
        TopScorers,
        TransferAgreePayement,
        TransferBlocked,
        TransferCancelled,
        TransferCompleted,
        TransferCompletedBoard,
        TransferListAccepted,
        TransferListBlocked,
        TransferListRemoval,
        TransferOfferAccepted,
        TransferOfferReceived1,
        TransferOfferReceived2,
        TransferOfferReceived3,
        TransferOfferWithdrawn,
        TransferWindowClosed,
        TransferWindowClosing,
        TransferWindowOpenSummer,
        TransferWindowOpenWinter,
        U23ManagerSigningReq,
        U23ManagerSigningReqSS,
        UnexpectedCosts,
        UpgradeAcademyCompleted,
        UpgradeAcademyConfirmed,
        UpgradeFacilitiesCompleted,
        UpgradeFacilitiesConfirmed,
        UpgradeSeatingCompleted,
        UpgradeSeatingConfirmed,
        UpgradeStadiumCompleted,
        UpgradeStadiumConfirmed,
        UpgradeTimescales,
        UpgradeTrainingGCompleted,
        UpgradeTrainingGConfirmed,
        WageBudgetIncreaseRequest,
        WeeklyFinance,
        YouJobOffer,
        YouJobOfferGranted,
        YouSackManagerBoardHappy,
        YouSackManagerBoardNotHappy,
        YourTransferBlocked,
        YourTransferCompleted,
        YourTransferFailed,
        YourTransferOfferAccepted,
        YourTransferOfferRejected1,
        YourTransferOfferRejected2,
        YourTransferOfferRejected3,
        YouthPlayerDoingWell,
        YouthPlayerPromoted,
        YouthPlayerReleased
    }

    // The requiresAction codes (see MailManager.AddMail): -2 none, -1 read before advancing, 0 action needed now.
    public static class RequiresAction
    {
        public const int ConfirmContract = -1; // as TransfersMakeOfferPopUp sends ContractOfferInterested
        public const int LoanOffer = 0;        // loan offers wait for accept/decline (UnlockType.Player)
    }

    // Passed by TransferMarket into AddMail's requiresAction slot.
    public static class UnlockType
    {
        public const int None = -1;      // news to read before advancing (signing requests, scout reports, contract answers)
        public const int Player = 0;     // offers for a player that wait for accept/decline, as TransferOfferReceived2/3
        public const int Transfers = -2; // YourTransferFailed, sent with -2 by TransfersMakeOfferPopUp too
    }

    /// <summary>
    /// Caretakers are saved with a staff id of CaretakerIDBase minus their role number. Role 3
    /// becomes -13, and GetStaff recovers 3 as -10 - (-13). As long as role numbers are not
    /// negative, encoded ids stay at -10 or below, apart from the -1 that means no staff.
    /// </summary>
    private const int CaretakerIDBase = -10;
    /// <summary>
    /// Shared across all mails: each new mail takes the next value, and OnDeserialized lifts it
    /// past loaded ids.
    /// </summary>
    private static int s_nextMailID = 0;

    /// <summary>
    /// Ids stay distinct only if new mails are made after the saved ones are loaded, because the
    /// counter learns of loaded ids only in OnDeserialized.
    /// </summary>
    public int _mailID;
    public MailType _mailType;
    public string _sender;
    /// <summary>
    /// The day the mail shows in the box, which can be later than the day it was made; _sendDate
    /// formats it.
    /// </summary>
    public DateTime _appearDate;
    public int _mailExpiry;
    /// <summary>
    /// The initializers match the DefaultValue attributes. So a mail built by the empty constructor
    /// starts with no action and no links, the same values the attributes declare as defaults.
    /// </summary>
    [DefaultValue(-2)] public int _requiresAction = -2;
    [DefaultValue(-1)] public int _playerID = -1;
    [DefaultValue(-1)] public int _staffID = -1;
    [DefaultValue(-1)] public int _clubID = -1;
    /// <summary>
    /// Set only for an encoded caretaker: the club whose role the encoded _staffID names.
    /// </summary>
    [DefaultValue(-1)] public int _caretakerClubID = -1;
    /// <summary>
    /// _fixedString1 and _value1 to _value5 mean different things per type. GetHeader reads
    /// _fixedString1 as a competition key for cup draws. It reads _value1 as a sponsorship type for
    /// final sponsor offers and as a league tier for top scorers.
    /// </summary>
    public string _fixedString1;
    public int _value1;
    public int _value2;
    public int _value3;
    public int _value4;
    public int _value5;
    public bool _read;

    /// <summary>
    /// These caches have no ids of their own to save. The getters refill them from the ids whenever
    /// they are null.
    /// </summary>
    private Player _player;
    private Staff _staff;
    private Club _club;

    [JsonIgnore]
    public string _sendDate
    {
        // Formatted on every read from _appearDate with the current culture's long date pattern.
        // JsonIgnore leaves it out of the save, so only the date itself is kept.
        get { return _appearDate.ToLongDateString(); }
    }

    /// <summary>
    /// The parameterless constructor lets the JSON loader build a mail. It takes no id from the
    /// counter; the saved fields fill it in.
    /// </summary>
    public Mail()
    {
    }

    /// <summary>
    /// Every link may be null. value1 comes before fixedString in the parameters, ahead of value2
    /// to value5, so callers must follow that order, not the field order.
    /// </summary>
    public Mail(MailType type, string sender, int mailExpiry, int requiresAction, int mailDelay, Player player, Staff staff, Club club, int value1, string fixedString, int value2, int value3, int value4, int value5)
    {
        // The mail takes the current counter value and the counter moves on, so ids run 0, 1, 2
        // and so on within a session.
        _mailID = s_nextMailID++;
        _mailType = type;
        _sender = sender;
        _mailExpiry = mailExpiry;
        _requiresAction = requiresAction;
        // A negative delay counts as 0, so a mail never appears before the current game date. A
        // delay of 3 shows it three days later.
        _appearDate = DateManager.GetDate().AddDays(Math.Max(0, mailDelay));

        // The objects are cached at once, so the getters need no lookup. Ids are set only for
        // links that exist, and the rest stay -1. A caretaker's own StaffID of -1 is copied too,
        // which is why OnSerializing has to encode him before saving.
        _player = player;
        _staff = staff;
        _club = club;
        if (player != null)
        {
            _playerID = player._pID;
        }
        if (staff != null)
        {
            _staffID = staff.StaffID;
        }
        if (club != null)
        {
            _clubID = club.ClubID;
        }

        _value1 = value1;
        _fixedString1 = fixedString;
        _value2 = value2;
        _value3 = value3;
        _value4 = value4;
        _value5 = value5;
    }

    #region links
    public Player GetPlayer()
    {
        // The player is looked up once. If none has the id, the cache stays null and every later
        // call searches the whole list again.
        if (_player == null && _playerID != -1)
        {
            _player = DataManager.Instance.Players.Find(p => p._pID == _playerID);
        }
        return _player;
    }

    public Staff GetStaff()
    {
        // Encoded caretaker ids are checked first. -1 is above CaretakerIDBase, so it never takes
        // this branch.
        if (_staff == null && _staffID <= CaretakerIDBase)
        {
            // a caretaker has no staff id: find whoever holds the role at his club now
            Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == _caretakerClubID);
            // If the club is gone, the staff stays null and the search repeats on the next call.
            if (club != null)
            {
                // Decodes the role, so -13 gives role 3, and takes whoever holds that role at the
                // club now. That may no longer be the original caretaker.
                _staff = club.GetStaffMember((StaffType)(CaretakerIDBase - _staffID));
            }
        }
        else if (_staff == null && _staffID != -1)
        {
            // Ordinary staff are matched by id. -1 skips the search and returns null when nothing
            // is cached.
            _staff = DataManager.Instance.Staff.Find(s => s.StaffID == _staffID);
        }
        return _staff;
    }

    public Club GetClub()
    {
        // The same cached lookup as GetPlayer, by ClubID.
        if (_club == null && _clubID != -1)
        {
            _club = DataManager.Instance.Clubs.Find(c => c.ClubID == _clubID);
        }
        return _club;
    }

    // A caretaker (StaffID -1) is saved as his role at his club, so the mail finds him again after a load.
    [OnSerializing]
    internal void OnSerializing(StreamingContext context)
    {
        // Runs before the serializer writes the mail. Only a cached staff member whose StaffID is
        // -1 is encoded. A mail whose staff was never loaded, or who has a real id, is written as
        // it is.
        if (_staff != null && _staff.StaffID == -1)
        {
            // A caretaker in role 2 at club 15 is written as staff id -12 with _caretakerClubID
            // 15.
            _staffID = CaretakerIDBase - (int)_staff.Position;
            _caretakerClubID = _staff.ClubID;
        }
    }

    // After saving, a caretaker mail that still holds its caretaker goes back to the id -1 every staff check reads.
    public void RevertCaretakerID()
    {
        // Reverts only while the cache still holds a caretaker. A mail read back from a save has
        // no cache until GetStaff resolves it, so until then it keeps the encoded id and finds the
        // staff member by role.
        if (_staffID <= CaretakerIDBase && _staff != null && _staff.StaffID == -1)
        {
            _staffID = -1;
        }
    }

    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context)
    {
        // Keeps the counter past every loaded id: loading mails 0 to 41 leaves it at 42. Max stops
        // it going backwards, whatever order the mails load in.
        s_nextMailID = Math.Max(s_nextMailID, _mailID + 1);
    }

    // The mail left the mail box: drop what it holds on to.
    public void OnDestroy()
    {
        // Only the caches are cleared. The ids stay, so a getter called afterwards would look the
        // objects up again.
        _player = null;
        _staff = null;
        _club = null;
    }
    #endregion

    #region read state
    public bool IsUnread()
    {
        return !_read;
    }

    public void SetRead()
    {
        // Marking an already read mail does nothing, so MailManager.ReadMail runs once per mail.
        if (_read)
        {
            return;
        }
        _read = true;
        MailManager.ReadMail();
    }
    #endregion

    #region texts
    public static string GetBody(MailType type, string[] values)
    {
        string text = LocalizationManager.GetTranslation(GetBodyTerm(type));
        // With no values, the text is returned without passing through string.Format, so any
        // braces in it are left as they are.
        if (values == null || values.Length == 0)
        {
            return text;
        }
        // The values fill {0}, {1} and so on in order. A placeholder number past the end of the
        // array makes string.Format throw a FormatException.
        return string.Format(text, values);
    }

    // the body terms that are not named "E_" + the mail type
    private static string GetBodyTerm(MailType type)
    {
        switch (type)
        {
            case MailType.AgentJobOffer: return "E_Agentjoboffer";
            case MailType.EndOfYearFinance: return "E_Endofyearfinance";
            case MailType.FundsIncreaseCapacity: return "E_IncreaseCapacity";
            case MailType.FundsIncreaseCapacityNo: return "E_IncreaseCapacityNo";
            case MailType.PlayerReactionNegative: return "E_Playerreactionnegative";
            case MailType.PlayerReactionPositive: return "E_Playerreactionpositive";
            case MailType.PlayerWantsToEndCareerWithClub: return "E_Playerwantstoendcareerwithclub";
            case MailType.StaffWantsBetterDeal: return "E_Staffwantsbetterdeal";
            case MailType.TVMoneyAwarded: return "E_TVMoneyAward";
            // Every other type uses its enum name, so MailType.Fixtures reads the term E_Fixtures.
            default: return "E_" + type;
        }
    }

    public static string GetManagerAtClubAddressLine(Club club)
    {
        // Gives the manager's name, the localized Manager word and the club name, or just the club
        // name when the club has no manager. GetAvatar compares senders against this same line.
        Staff manager = club.GetStaffMember(StaffType.Manager);
        if (manager == null)
        {
            return club.ClubName;
        }
        return string.Format("{0}, {1} - {2}", manager.Name, ScriptLocalization.Manager, club.ClubName);
    }

    // the name of whom or what the mail is about
    private string GetSubjectName()
    {
        // Takes the first link that exists, in the order player, staff, club, then the sender's
        // name. The getters cache, so the repeated calls search only once.
        if (GetPlayer() != null)
        {
            return GetPlayer().PlayerName;
        }
        if (GetStaff() != null)
        {
            return GetStaff().Name;
        }
        if (GetClub() != null)
        {
            return GetClub().ClubName;
        }
        return _sender;
    }

    /// <summary>
    /// Falls back to the user's club, then to an empty string when the user has none.
    /// </summary>
    private string GetClubName()
    {
        if (GetClub() != null)
        {
            return GetClub().ClubName;
        }
        Club myClub = GameController.Instance.GetMyClub();
        return myClub != null ? myClub.ClubName : string.Empty;
    }

    private static string GetUserName()
    {
        User user = DataManager.Instance.CurrentUser;
        return user.firstName + " " + user.lastName;
    }

    public string GetHeader()
    {
        // Groups of related types share one localized heading. Where the heading has a {0} slot,
        // it is usually filled with GetSubjectName.
        switch (_mailType)
        {
            case MailType.AgentJobFind:
                return ScriptLocalization.EH_AgentJobFind;
            case MailType.AnnualTaxPaid:
            case MailType.AnnualTaxRebate:
                return ScriptLocalization.EH_AnnualTax;
            case MailType.StaffApproachRequest:
            case MailType.StaffApproachStaffRequest:
                return string.Format(ScriptLocalization.EH_Approachfor_0_, GetSubjectName());
            case MailType.StaffApproachStaffWillLeave:
                return ScriptLocalization.EH_FormalApproach;
            case MailType.BoardConfInManager1:
            case MailType.BoardConfInManager2:
            case MailType.BoardSacksManager:
            case MailType.YouSackManagerBoardHappy:
            case MailType.YouSackManagerBoardNotHappy:
                // For these manager mails, the linked subject is the person whose confidence is in
                // question; the sacking cases reuse the same heading.
                return string.Format(ScriptLocalization.EH_BoardConfidencein_0_, GetSubjectName());
            case MailType.BoardSupportsYou:
            case MailType.BoardWantsToSackYou:
            case MailType.BoardSacksYou:
            case MailType.BoardDismissesYou:
                // These four are about the user, so the heading names the user rather than the
                // linked subject.
                return string.Format(ScriptLocalization.EH_BoardConfidencein_0_, GetUserName());
            case MailType.BoardSetPhilosophy:
            case MailType.BoardPhilosopyResponse1:
            case MailType.BoardPhilosopyResponse2:
            case MailType.SupportersHappyPhilosophy:
            case MailType.SupportersHappyPhilosophyDifferent:
            case MailType.SupportersNotHappyPhilosophy:
                return ScriptLocalization.EH_ClubPhilosophy;
            case MailType.NewBoardAtClub:
            case MailType.NewBoardInstalledAtClub:
            case MailType.ExBoardMemberAdvice:
                return ScriptLocalization.EH_ClubTakeover;
            case MailType.TerminateContractAgreed:
            case MailType.TerminateContractBoardRefusal1:
            case MailType.TerminateContractBoardRefusal2:
            case MailType.TerminateContractBoardRefusal3:
            case MailType.ManagerPlayerTerminateRequest:
                return string.Format(ScriptLocalization.EH_ContractTermination__0_, GetSubjectName());
            case MailType.BoardNewDealYou:
            case MailType.BoardNoNewDealYou:
                return ScriptLocalization.EH_ContractUpdate;
            case MailType.BoardProgressConcernsDec:
            case MailType.BoardProgressConcernsJan:
            case MailType.BoardProgressPleasedDec:
            case MailType.BoardProgressPleasedJan:
            case MailType.BoardProgressSatisfiedDec:
            case MailType.BoardProgressSatisfiedJan:
                return ScriptLocalization.EH_CurrentProgress;
            case MailType.UpgradeTimescales:
                return ScriptLocalization.EH_DevelopmentTimescles;
            case MailType.FansNotHappyFacilities:
            case MailType.FansNotHappyNoTickets:
            case MailType.FansNotHappyStadium:
            case MailType.FansNotHappyWithAmbition:
            case MailType.FansWantManagerSacked:
            case MailType.FansWantYouSack:
                return ScriptLocalization.EH_FansNotHappy;
            case MailType.ManagerStaffMemberNoGood:
                return string.Format(ScriptLocalization.EH_FeedbackRegarding_0_, GetSubjectName());
            case MailType.SponsorOfferFinal:
                // _value1 holds the sponsorship type, which is turned into its display name.
                return string.Format(ScriptLocalization.EH_FinalOffer__0_, SponsorshipManager.GetSponsorShipTypeString((SponsorshipType)_value1));
            case MailType.EndOfYearFinance:
            case MailType.WeeklyFinance:
            case MailType.OverBudget1:
            case MailType.OverBudget2:
            case MailType.OverBudget3:
            case MailType.UnexpectedCosts:
            case MailType.InjectedFunds:
                return ScriptLocalization.EH_Finances;
            case MailType.Fixtures:
                return ScriptLocalization.EH_Fixtures;
            case MailType.Friendlies:
                return ScriptLocalization.EH_Friendlies;
            case MailType.TransferOfferReceived2:
            case MailType.TransferOfferReceived3:
                // Second and third transfer offers use the improved-offer heading; the first uses
                // the plain transfer-offer heading further down.
                return string.Format(ScriptLocalization.EH_ImprovedTransferOffer__0_, GetSubjectName());
            case MailType.BoardInternalInvestigation:
            case MailType.InvestigationOutcomeGuilty:
            case MailType.InvestigationOutcomeNothing:
            case MailType.AgentOffersIllegalPlayer:
            case MailType.AgentPlayerOfferBung:
            case MailType.AgentPlayerBoardSuprised:
                return ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings;
            case MailType.StaffJobApply:
            case MailType.StaffJobApply2:
            case MailType.JobResponseFailure:
            case MailType.JobResponseSuccess:
                return ScriptLocalization.EH_JobApplication;
            case MailType.JobEmail1:
            case MailType.JobEmail2:
            case MailType.JobEmail3:
            case MailType.JobEmail4:
            case MailType.JobEmail5:
            case MailType.AgentJobOffer:
                // Job offers name the linked club, or the user's own club when none is linked.
                return string.Format(ScriptLocalization.EH_JobOffer__0_, GetClubName());
            case MailType.YouJobOffer:
            case MailType.YouJobOfferGranted:
                return ScriptLocalization.EH_JobOffer;
            case MailType.ManagerOfTheMonth:
                return ScriptLocalization.EH_ManagerofthemonthAwards;
            case MailType.MediaReportsManagerInDemand:
                return ScriptLocalization.EH_MediaReports;
            case MailType.PlayerWantsDeal:
            case MailType.PlayerWantsImprovedDeal:
            case MailType.PlayerInDemandWantsNewDeal:
            case MailType.ManagerNewPlayerDealRequest:
            case MailType.ManagerKeyPlayerDealRequest:
            case MailType.ManagerNoPlayerDealRequest_EmailB:
            case MailType.StaffWantsBetterDeal:
            case MailType.ManagerNewStaffDealRequest:
            case MailType.ManagerNoNewStaffDealRequest:
            case MailType.ManagerNoNewStaffDealRequest_EmailB:
                // Player and staff contract requests share one heading naming the person.
                return string.Format(ScriptLocalization.EH_NewContractRequest__0_, GetSubjectName());
            case MailType.ManagerRequestUnhappy1:
            case MailType.ManagerRequestUnhappy2:
            case MailType.ManagerUnhappyBudgetReqDenied:
            case MailType.ManagerUnhappyNoSigning:
            case MailType.ManagerDisapointedNoSigning:
            case MailType.ManagerUnhappyWithSale:
            case MailType.ManagerUnhappyWithSaleRes:
            case MailType.PlayerUnhappyListed:
            case MailType.PlayerUnhappyNoDeal:
                return ScriptLocalization.EH_NotHappy_1;
            case MailType.ManagerRequestsBonus:
            case MailType.ManagerThanksBonus:
            case MailType.ManagerNotHappyNoBonus:
                return ScriptLocalization.EH_PerformanceBonus;
            case MailType.PlayerDislikesCoach:
            case MailType.PlayerDislikesManager:
            case MailType.PlayerLikesCoach:
            case MailType.PlayerLikesManagerStyle:
            case MailType.PlayerReactionPositive:
            case MailType.PlayerReactionNegative:
                return ScriptLocalization.EH_PlayerFeedback;
            case MailType.ManagerSquadBelow:
            case MailType.ManagersSquadReport:
                return ScriptLocalization.EH_PlayingSquad;
            case MailType.ForcePlayingStyleManager1:
            case MailType.ForcePlayingStyleManager2:
            case MailType.ForcePlayingStyleStaff1:
            case MailType.ForcePlayingStyleStaff2:
                return ScriptLocalization.EH_PlayingStyle;
            case MailType.PotentialReport:
                return string.Format(ScriptLocalization.EH_PotentialReport__0_, GetSubjectName());
            case MailType.ManagerStaffRecommend:
                return string.Format(ScriptLocalization.EH_Recommended_0_, GetSubjectName());
            case MailType.BoardDemandsResignation:
            case MailType.BoardAcceptsResignation:
                // A resignation the board demands or accepts is the user's own, so the user's name
                // fills the heading.
                return string.Format(ScriptLocalization.EH_Resignationof_0_, GetUserName());
            case MailType.StaffApproachStaffResigns:
                return string.Format(ScriptLocalization.EH_Resignationof_0_, GetSubjectName());
            case MailType.ScoutPlayerRecommend:
                return string.Format(ScriptLocalization.EH_ScoutReport__0_, GetSubjectName());
            case MailType.InjuredLoanBackToAIClub:
            case MailType.InjuredLoanBackToOurClub:
                return string.Format(ScriptLocalization.EH_SpecialistRehab__0_, GetSubjectName());
            case MailType.SponsorshipIntroduction:
            case MailType.SponsorshipDealAgreed:
            case MailType.SponsorOfferAgreed:
            case MailType.BoardSponsorExpectations:
            case MailType.BoardLikesSponsorDeal:
                return ScriptLocalization.EH_SponsorshipDeals_;
            case MailType.SponsorRenewal:
            case MailType.SponsorNoRenewal:
            case MailType.SponsorshipRenewalAgreed:
            case MailType.SponsorshipExpired:
                return ScriptLocalization.EH_SponsorshipRenewal;
            case MailType.SponsorOfferGood:
            case MailType.SponsorOfferNotGood:
            case MailType.SponsorOfferYesOrNo:
                return ScriptLocalization.EH_Sponsorships;
            case MailType.AdvertisingEmailBad:
            case MailType.AdvertisingEmailGood:
            case MailType.AdvertisingEmailGreat:
            case MailType.AdvertisingOffer:
            case MailType.AdvertisingOfferIncrease:
            case MailType.AdvertisingOfferNotInterested:
            case MailType.AdvertisingSpaceAvailable:
            case MailType.PremiumAdvertisingOffer:
            case MailType.ScoreboardOrDigitalPartner:
            case MailType.NamingRightsOffer:
            case MailType.StadiumNamingRights:
                return ScriptLocalization.EH_StadiumAdvertising;
            case MailType.UpgradeStadiumCompleted:
            case MailType.UpgradeStadiumConfirmed:
            case MailType.UpgradeSeatingCompleted:
            case MailType.UpgradeSeatingConfirmed:
            case MailType.UpgradeFacilitiesCompleted:
            case MailType.UpgradeFacilitiesConfirmed:
            case MailType.FundsIncreaseCapacity:
            case MailType.FundsIncreaseCapacityNo:
                return ScriptLocalization.EH_StadiumDevelopment;
            case MailType.ManagerIntroduction:
            case MailType.ScoutIntroduction:
            case MailType.ComManagerIntroduction:
            case MailType.ManagerForceHire:
                return ScriptLocalization.EH_StaffSetUp;
            case MailType.TVMoney:
            case MailType.TVMoneyAwarded:
                return ScriptLocalization.EH_TV;
            case MailType.ManagerThanksYouBudgetRequest:
            case MailType.ManagerHappyPlayerSigned:
                return ScriptLocalization.EH_Thanks_1;
            case MailType.FansDelightedTicketPrices:
            case MailType.FansDisgustedTicketPrices:
            case MailType.FansHappyTicketPrices:
            case MailType.FansNotHappyTicketPrices:
            case MailType.FansSatisfiedTicketPrices:
                return ScriptLocalization.EH_TicketPrices;
            case MailType.TopScorers:
                // The league comes from the linked club's country, with _value1 as its tier.
                // Without a club or such a league, the slot is left empty.
                return string.Format(ScriptLocalization.EH_TopGoalscorers__0_, GetClub() != null && CompetitionManager.GetLeague(GetClub().Country, _value1) != null ? CompetitionManager.GetLeague(GetClub().Country, _value1).Name() : string.Empty);
            case MailType.ManagerTrainingGroundPoor:
                return ScriptLocalization.EH_TrainingGround;
            case MailType.UpgradeTrainingGCompleted:
            case MailType.UpgradeTrainingGConfirmed:
                return ScriptLocalization.EH_TrainingGroundDevelopment;
            case MailType.TransferBlocked:
            case MailType.YourTransferBlocked:
            case MailType.TransferListBlocked:
            case MailType.StaffTransferBlocked:
            case MailType.BoardBlocksContractBudget:
                return string.Format(ScriptLocalization.EH_TransferBlocked__0_, GetSubjectName());
            case MailType.TransferCompleted:
            case MailType.TransferCompletedBoard:
            case MailType.TransferAgreePayement:
            case MailType.YourTransferCompleted:
            case MailType.StaffTransferComplete:
                return string.Format(ScriptLocalization.EH_TransferCompleted__0_, GetSubjectName());
            case MailType.TransferCancelled:
            case MailType.TransferOfferWithdrawn:
            case MailType.YourTransferFailed:
            case MailType.StaffTransferFailed:
            case MailType.ContractRejectedOutBid:
                return string.Format(ScriptLocalization.EH_TransferOff__0_, GetSubjectName());
            case MailType.TransferOfferReceived1:
            case MailType.TransferOfferAccepted:
            case MailType.YourTransferOfferAccepted:
            case MailType.YourTransferOfferRejected1:
            case MailType.YourTransferOfferRejected2:
            case MailType.YourTransferOfferRejected3:
                return string.Format(ScriptLocalization.EH_TransferOffer__0_, GetSubjectName());
            case MailType.PlayerTransferRequest:
                return string.Format(ScriptLocalization.EH_TransferRequest__0_, GetSubjectName());
            case MailType.TransferListAccepted:
            case MailType.TransferListRemoval:
            case MailType.ManagerDontSellPlayer:
            case MailType.ManagerDontSellPlayerRes:
                return string.Format(ScriptLocalization.EH_TransferStatus__0_, GetSubjectName());
            case MailType.ManagerSigningReq1stString:
            case MailType.ManagerSigningReq1stStringUpgrade:
            case MailType.ManagerSigningReqReserve:
            case MailType.ManagerSigningReqReserveUpgrade:
            case MailType.U23ManagerSigningReq:
            case MailType.U23ManagerSigningReqSS:
            case MailType.ManagerEnquiryPlayer:
            case MailType.ManagerBudgetToLowToTarget:
            case MailType.ManagerTargetsToHard:
                return ScriptLocalization.EH_TransferTarget;
            case MailType.TransferWindowClosed:
                return ScriptLocalization.EH_TransferWindowClosed;
            case MailType.TransferWindowClosing:
                return ScriptLocalization.EH_TransferWindowClosing;
            case MailType.TransferWindowOpenSummer:
            case MailType.TransferWindowOpenWinter:
                return ScriptLocalization.EH_TransferWindowOpen;
            case MailType.PlayerBehaviour1:
            case MailType.PlayerBehaviour2:
            case MailType.PlayerBehaviour3:
            case MailType.PlayerBehaviour4:
            case MailType.PlayerBehaviour5:
            case MailType.PlayerBehaviour6:
            case MailType.PlayerBehaviour7:
                return ScriptLocalization.EH_UnacceptableBehaviour;
            case MailType.PlayerRecoveryFast:
            case MailType.PlayerRecoverySlow:
                return ScriptLocalization.EH_UpdatedPhysioReport;
            case MailType.AllBudgetsIncreaseRequest:
            case MailType.WageBudgetIncreaseRequest:
            case MailType.ManagerTransferBudgetRequest:
            case MailType.ManagerWageBudgetRequest:
            case MailType.BudgetIncreaseRequestRefused:
                return ScriptLocalization.EH_WageandTransferBudgets;
            case MailType.BoardWelcome:
            case MailType.BoardFinanceWelcome:
                return ScriptLocalization.EH_Welcome_1;
            case MailType.ManagerYouthFacToPoor:
            case MailType.UpgradeAcademyCompleted:
            case MailType.UpgradeAcademyConfirmed:
                return ScriptLocalization.EH_YouthAcademy;
            case MailType.YouthPlayerDoingWell:
            case MailType.YouthPlayerPromoted:
            case MailType.YouthPlayerReleased:
                return string.Format(ScriptLocalization.EH_YouthPlayer__0_, GetSubjectName());
            case MailType.ScoutYouthPlayerRecommend2:
                return string.Format(ScriptLocalization.EH_YouthPlayerRecommend__0_, GetSubjectName());
            case MailType.PlayerInjured1:
            case MailType.PlayerInjured2:
            case MailType.PlayerUnwell:
            case MailType.PlayerReturnsTraining:
            case MailType.LoanPlayerClubRecall:
            case MailType.LoanPlayerUsRecall:
            case MailType.LoanExpired:
                // Injury, illness, return-to-training and loan-end mails share an availability
                // heading naming the subject.
                return string.Format(ScriptLocalization.EH__0__Availability, GetSubjectName());
            case MailType.LoanEnquiryPlayerBlocked:
                // This heading has two slots: the blocking staff member, or the sender when none
                // is linked, and the player, left blank if missing. GetSubjectName is not used
                // here because it would give the player for both.
                return string.Format(ScriptLocalization.EH__0_Blocks_1_LoanMove, GetStaff() != null ? GetStaff().Name : _sender, GetPlayer() != null ? GetPlayer().PlayerName : string.Empty);
            case MailType.PlayeDoesntWantDeal:
            case MailType.PlayerNoNewDeal:
                return string.Format(ScriptLocalization.EH__0_ContractDealOff, GetSubjectName());
            case MailType.ContractExpired:
            case MailType.PersonRetiring:
                return string.Format(ScriptLocalization.EH__0_ContractExpiring, GetSubjectName());
            case MailType.ContractOfferAccepted:
            case MailType.ContractOfferInterested:
            case MailType.ContractOfferInviteBetterOffer:
            case MailType.NewContractOfferRejected:
            case MailType.StaffOfferAccepted:
            case MailType.StaffOfferNo:
                return string.Format(ScriptLocalization.EH__0_ContractOffer, GetSubjectName());
            case MailType.ContractRenewalAccepted:
                return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, GetSubjectName());
            case MailType.ContractRenewalRejected:
            case MailType.ContractRenewalTooLow:
                return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, GetSubjectName());
            case MailType.ContractRenewalProposeOffer:
            case MailType.ContractRenewalNotInterested:
            case MailType.ContractRenewalNo:
                return string.Format(ScriptLocalization.EH__0_ContractRenewal, GetSubjectName());
            case MailType.PlayerWantsToEndCareerWithClub:
                return string.Format(ScriptLocalization.EH__0_ContractRequest, GetSubjectName());
            case MailType.CupDraw:
            case MailType.CupDrawFinal:
                // _fixedString1 holds the key of the competition the draw belongs to.
                return string.Format(ScriptLocalization.EH__0_CupDraw, CompetitionManager.GetCompetitionName(_fixedString1));
            case MailType.StaffResignsJoinsClub:
            case MailType.StaffApproachSuccess:
                // This heading has two slots: the person who joined, and the club from
                // GetClubName, which falls back to the user's club.
                return string.Format(ScriptLocalization.EH__0_Hasjoined_1_, GetSubjectName(), GetClubName());
            case MailType.NewContractOfferConfirmed:
                return string.Format(ScriptLocalization.EH__0_Hired, GetSubjectName());
            case MailType.LoanEnquiryPlayer:
            case MailType.LoanEnquiryPlayerRefused:
            case MailType.LoanOfferClub:
            case MailType.LoanOfferClubAccept:
            case MailType.LoanOfferPlayerAccepted:
            case MailType.LoanOfferPlayerReject:
            case MailType.ManagerPlayerLoanRequest:
                return string.Format(ScriptLocalization.EH__0_LoanOffer, GetSubjectName());
            case MailType.LoanPlayerAgreed:
                // Names the loaned person and the club from GetClubName, with the same fallback to
                // the user's club.
                return string.Format(ScriptLocalization.EH__0_Loanto_1_finalised, GetSubjectName(), GetClubName());
            case MailType.StaffApproachFailed:
                return string.Format(ScriptLocalization.EH__0_Notinterestedinjoining_1_, GetSubjectName(), GetClubName());
            case MailType.PlayerSuspended:
            case MailType.PlayerSuspendedManyYellows:
                return string.Format(ScriptLocalization.EH__0_Suspended, GetSubjectName());
            case MailType.StaffVacancyNotFilled1:
            case MailType.StaffVacancyNotFilled2:
                // The vacancy is named by the linked staff member's role through
                // Utils.GetRoleString, or by the sender when no staff is linked.
                return string.Format(ScriptLocalization.EH__0_Vacancy, GetStaff() != null ? Utils.GetRoleString(GetStaff().Position) : _sender);
            default:
                // Any type without its own case gets the generic EH_Re__0_ heading with the
                // subject name.
                return string.Format(ScriptLocalization.EH_Re__0_, GetSubjectName());
        }
    }

    // The face beside the mail: whoever sent it (-1 when no face fits the sender).
    public int GetAvatar()
    {
        // Checks run in a fixed order and the first match wins, so a sender who matches several
        // people gets the face from the earliest check.
        Club myClub = GameController.Instance.GetMyClub();

        if (_sender == ScriptLocalization.The_Board)
        {
            // Board mail uses the board seed of the user's club, or of the linked club when the
            // user has none.
            return Avatar.GetSeedForBoard(myClub != null ? myClub : GetClub());
        }
        if (GetStaff() != null)
        {
            if (_sender == GetStaff().Name)
            {
                return GetStaff()._avatarID;
            }
            // Agent names are compared with the play-style agent, not the user's own agent. So a
            // mail signed by the person's agent finds that agent's face.
            if (_sender == Utils.GetAgentName(GetStaff(), false))
            {
                return Utils.GetAgentAvatar(GetStaff(), false);
            }
        }
        if (GetPlayer() != null && _sender == Utils.GetAgentName(GetPlayer(), false))
        {
            return Utils.GetAgentAvatar(GetPlayer(), false);
        }
        if (GetClub() != null)
        {
            // A club writing in its own name gets that club's board face.
            if (_sender == GetClub().ClubName)
            {
                return Avatar.GetSeedForBoard(GetClub());
            }
            Staff clubManager = GetClub().GetStaffMember(StaffType.Manager);
            // Matches the line built by GetManagerAtClubAddressLine, so a sender written in that
            // form gets the club manager's own avatar.
            if (clubManager != null && _sender == GetManagerAtClubAddressLine(GetClub()))
            {
                return clubManager._avatarID;
            }
        }
        if (myClub != null)
        {
            // Falls back to a name search over every role of the user's club below StaffType.Max,
            // skipping roles with no staff member.
            for (int i = 0; i < (int)StaffType.Max; i++)
            {
                Staff staff = myClub.GetStaffMember((StaffType)i);
                if (staff != null && staff.Name == _sender)
                {
                    return staff._avatarID;
                }
            }
        }
        User user = DataManager.Instance.CurrentUser;
        // Last comes the user's own hired agent. A GetAgent value of -1 clamps to agent 0, so with
        // no agent hired, a sender with agent 0's name still matches.
        if (user != null && _sender == Utils.GetAgentName(user.GetAgent()))
        {
            return Utils.GetAgentAvatar(user.GetAgent());
        }
        return -1;
    }
    #endregion
}
