/*
 * Turns a stored ticker-tape entry into the localized sentence shown for it. Each entry keeps a
 * panel type, some loosely typed integers (ids, amounts, enum values) and optional direct Staff
 * and Club references. GetMessage switches on the panel type, resolves any ids through the static
 * lookups against DataManager's collections, and passes the results to an I2 Localization template
 * with string.Format. Some cases also read live game state, such as the user's club, its finances,
 * recent fixtures, store prices or the current user, so the text reflects the state when
 * GetMessage runs rather than when the entry was created. When a required lookup or condition
 * fails, the case breaks out and GetMessage returns null instead of a sentence.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System;
using Newtonsoft.Json;
using System.Linq;

/// <summary>
/// Plain data record for one queued message. The JSON-marked fields are what Newtonsoft writes and
/// reads. The meaning of param1 to param3 depends entirely on panelType, as each case in GetMessage
/// shows.
/// </summary>
public class TickerTapeEntry
{
	/// <summary>
	/// Selects both the localization template and how GetMessage reads the param fields. Members
	/// have implicit sequential values starting at 0, so inserting, removing or reordering a member
	/// changes the number of every later member. Any stored number, such as a panelType written as
	/// an integer by Newtonsoft's default enum handling, would then name a different panel. Adding
	/// new members at the end leaves existing numbers unchanged. Each new member needs its own case
	/// in GetMessage, or the entry yields null.
	/// </summary>
	public enum TickerTapePanelType
	{
		AcademyFacilitiesPoor,
		CoachDoesntSuitManager,
		PlayerINeedToPlayMore,
		ImpressedWithManager,
		ManagementChangesNeeded,
		ManagerTrainingGroundPoor,
		ManagerYouthFacToPoor,
		ManagerSquadBelow,
		ManagersMoodNotHelping,
		PlayerBehaviour7,
		PlayerDislikesCoach,
		PlayerDislikesManager,
		PlayerLikesManagerStyle,
		PlayerLikesCoach,
		PlayerDoesntLikeTrainingGround,
		PlayerLikesManager,
		PlayersWantStyleChange,
		ManagersSquadReport,
		SquadMoraleHigh,
		SquadMoraleLow,
		PlayerSquadNotStrongEnough,
		BoardIntroductionadvice,
		ComManagerIntroduction,
		ManagerIntroduction,
		NoManagerIntroduction,
		ScoutIntroduction,
		BoardWelcome,
		BoardWelcome1,
		CustomClubIntro,
		ScoutRequestInfo,
		ManagerMoraleLow,
		ManagerDontSellPlayer,
		ManagerDontSellPlayerRes,
		ManagerUnhappyWithSale,
		ManagerUnhappyWithSaleRes,
		ManagerDisapointedNoSigning,
		ManagerUnhappyNoSigning,
		ManagerHappyPlayerSigned,
		ManagerThanks,
		ManagerStaffNotWanted,
		ManagerStaffNotWanted2,
		PlayerLikeTrainingGround,
		ManagerLadsPerformedWell,
		ManagerNotHappyWithPerformance,
		ManagerNotHappyWithAttitude,
		ManagerMoanInjuries,
		BoardSetPhilosophy,
		BoardSetPhilosophyForCustom,
		ManagerTargetsToHard,
		ManagerRequestFitnessCamp,
		ManagerRequestPlayerRehab,
		ManagerRequestSpecialistTraining,
		ManagerPlayerTerminateRequest,
		ManagerPlayerNotInPlans,
		ManagerRequestMoraleCamp,
		ManagerRequestsBonus,
		PlayerBehaviour2,
		PlayerBehaviour3,
		PlayerBehaviour6,
		PlayerBehaviour1,
		PlayerBehaviour4,
		PlayerBehaviour5,
		BoardWageIncreaseOffer,
		ManagerNotHappyNoBonus,
		PlayerTransferRequest,
		BoardTargetSet,
		BoardBudgetsSet,
		StaffWantsTraining,
		BoardPhilosopyResponse1,
		BoardPhilosopyResponse2,
		ChampLeagueKnockOutQual,
		ChampLeagueKnockoutFail,
		ChampLeagueKnockoutFailUEFAQual,
		BoardDisapointedCupExit,
		BoardDelightedCupWin,
		BoardConcernedWithForm,
		BoardPleasedWithForm,
		BoardProgressConcernsDec,
		BoardProgressConcernsJan,
		BoardProgressSatisfiedDec,
		BoardProgressSatisfiedJan,
		BoardProgressPleasedDec,
		BoardProgressPleasedJan,
		OverBudget1,
		OverBudget2,
		ManagerStaffTerminationRejected,
		PlayerInjured1,
		Setticketpriceing,
		BoardUpgradeAdvice,
		ManagerUpgradeRequest,
		ScoutPotentialReport,
		PlayerWantsToJoinClub,
		PlayerMoansAboutPlayer,
		Boardurgesimprovements,
		ManagerLikesNewSigning,
		ManagerContractUp,
		ScoutSearchStart,
		ScoutSearchTooBusy,
		ScoutSearchResults,
		ScoutSearchNoResults,
		ManagerAdoptPlaystyle,
		ManagerAdoptPlaystyleYes,
		ManagerAdoptPlaystyleNo,
		ManagerWontAdoptPlaystyle,
		CoachAdoptPlaystyle,
		CoachAdoptPlaystyleYes,
		CoachAdoptPlaystyleNo,
		CoachWontAdoptPlaystyle,
		CoachAgreesWithPlaystyle,
		ManagerForceTacticsAgree,
		ManagerForceTacticsDisagree,
		EndSeasonReviewIntro,
		EndSeasonReviewFinance1,
		EndSeasonReviewFinance2,
		EndSeasonReviewFinance3,
		EndSeasonReviewFinance4,
		EndSeasonReviewTarget1,
		EndSeasonReviewTarget2,
		EndSeasonReviewTarget3,
		EndSeasonContractNewDeal,
		EndSeasonContractNewDeal2Year,
		EndSeasonContractNoDeal,
		EndSeasonContractDismiss,
		EndSeasonExpireNewDeal2Year,
		EndSeasonExpireNewDeal1Year,
		EndSeasonExpireDismiss,
		UpgradeCoachingBadge,
		BillionaireInvestment,
		GlobalLocalInvestment,
		SupportersCelebInvestment,
		SquadRecovery,
		ManagerAwayTrip,
		PlayerReturnsRehab,
		SquadRehab,
		StaffSquadLuxuryBreak,
		SquadMoraleCamp,
		UpgradeCoachingBadge1,
		StaffTrainingConfirm,
		StaffTrainingComplete,
		ManagerThanksSupport,
		ScoutSearchExternal,
		AcademyManagerRecommend,
		AcademyManagerRemind,
		BoardBuyCoins,
		Hints,
		BoardInvestmentReq,
		FanBoostRequest,
		LowerPricesRequest,
		UpgradeFacReq,
		PhysioPlayerReturn,
		PlayerUnhappy,
		PlayerVeryUnhappy,
		PlayerUrgesClubToAcceptOffer,
		DailyBonus,
		RateApp,
		AwardCoachingBadge,
		AwardCoachingBadgeType,
		WarnManagerForceHire,
		RetrieveLoan,
		TicketAvailability,
		ManagerRequestsSupport,
		ScoutNotGoodEnough,
		CommercialManNotGoodEnough,
		PlayerFineReaction,
		TalkToBoardIntro,
		TalkToBoardIncreaseFunds,
		TalkToBoardIncreaseFundsReply,
		TalkToBoardIncreaseFundsAlreadyAsked,
		TalkToBoardAvailableFundsQ1,
		TalkToBoardNewContract,
		TalkToManagerIntro,
		TalkToManagerPerformance,
		TalkToManagerPraisePerformanceAbove,
		TalkToManagerPraisePerformanceBelow,
		TalkToManagerPraiseDemandImprovementsAbove,
		TalkToManagerPraiseDemandImprovementsBelowWageLower,
		TalkToManagerPraiseDemandImprovementsBelowWageHigher,
		TalkToManagerDiscipline,
		TalkToManagerMatchPlaystyle,
		BoardSacksYou,
		ManagerWantsFocusDefending,
		ManagerWantsFocusPossession,
		ManagerWantsFocusAttacking,
		ManagerWantsFocusFinishing,
		ManagerWantsImprovedDeal,
		BoardTargetsIntro,
		BoardTargetNotHappy,
		BoardTargetNotHappyBudget1,
		BoardTargetNotHappyBudget2,
		BoardTargetNotHappyBudget3,
		BoardTargetNotHappyBudget4,
		BoardTargetNotHappyTargets1,
		BoardTargetNotHappyTargets2,
		BoardTargetsAgreed,
		BoardTargetsResign,
		U23ManagerHired,
		CantAffordU23Squad,
		AgentOffer,
		AgentNo,
		AgentYes,
		AgentRenewal,
		AgentJobSearch,
		SportsScientistPlayerFitnessLow,
		ManagerConcernsSportsS,
		ScoutReqHire,
		U23Needplayers,
		U23Loanplayers,
		ManagersThoughtsIntro,
		ManagersThoughts1,
		ManagersThoughts2,
		FriendlyGameSelect,
		ManagerUnhappyAtYou,
		ManagerQuitThreatInterference,
		ManagerQuitsInterference,
		ManagerNotImpressedWithSquadInvestment,
		ManagerQuitsNoInvestmentAndBehindTarget,
		ManagerImpressedWithRecruitment,
		ManagerRequestsLuxuryStay,
		SportsScientistPlayerFitnessboostrequest,
		BoardSacksManagerWithoutTelling,
		ManagerQuestionsYourAbility,
		TooManyPlayersNoU23Manager,
		TooManyPlayersU23ManagerHired,
		PlayerRetiresDueToInjury,
		AssistantManPlayerConcerns,
		BillionaireInvestmentNoDeal,
		AgentCountryRequest,
		AgentJobSearchIntro,
		AgentNoJobs,
		AgentConfirm,
		NewBoardWantsNewDirector,
		NewBoardInvestment,
		NewBoardNoInvestment,
		NewBoardReducedInvestment,
		ManagerResignsUnhappy,
		ManagerSelectionChoice,
		ManagerSelectionQ,
		FirstWin,
		AgentBribe
	}

	/// <summary>
	/// Entity ids marked for serialization. GetMessage never reads these three; it takes ids from
	/// param1 and param2, or uses the staff and club references below.
	/// </summary>
	[JsonProperty]
	public int staffID;
	[JsonProperty]
	public int playerID;
	[JsonProperty]
	public int clubID;
	/// <summary>
	/// Read only by the AgentRenewal case, which passes it to Utils.GetAgentCost; the result fills
	/// that template's first placeholder.
	/// </summary>
	[JsonProperty]
	public int agent;
	/// <summary>
	/// Chooses the switch branch in GetMessage, and with it the meaning of every param field.
	/// </summary>
	[JsonProperty]
	public TickerTapePanelType panelType;
	/// <summary>
	/// Button captions stored with the entry; GetMessage does not use them.
	/// </summary>
	[JsonProperty]
	public string backBtnText;
	[JsonProperty]
	public string advanceBtnText;
	[JsonProperty]
	public int delay;
	/// <summary>
	/// Per-panel arguments with no fixed meaning. Depending on panelType they hold a player, staff
	/// or club id to look up, an amount for Utils.GetFormattedCurrency, a raw number printed as is,
	/// or an integer cast to PlayingPosition, ExpectedFinish or User.GatePriceEnum. For example,
	/// ManagerUnhappyWithSale reads param1 as a player id and param2 as a club id, while
	/// BillionaireInvestment reads all three as amounts. If a producer changes what it stores here,
	/// the matching case must change too.
	/// </summary>
	[JsonProperty]
	public int param1, param2, param3;
	[JsonProperty]
	public bool showInstQuit;
	/// <summary>
	/// Direct object references, read by the cases that test entry.staff or entry.club instead of
	/// looking an id up. Unlike the fields above, they carry no [JsonProperty] attribute.
	/// GetMessage never reads player.
	/// </summary>
	public Staff staff;
	public Player player;
	public Club club;

	/// <summary>
	/// Finds a player by _pID with a linear FirstOrDefault over DataManager.Instance.Players,
	/// returning the first match or null when none matches. A negative id short-circuits to null
	/// without scanning, so -1 works as a "no player" value. For example, GetPlayer(-1) returns
	/// null and the calling case breaks out.
	/// </summary>
	public static Player GetPlayer(int playerID)
	{
		if (playerID >= 0)
		{
			return DataManager.Instance.Players.FirstOrDefault(p => p._pID == playerID);
		}
		return null;
	}
	/// <summary>
	/// Same pattern as GetPlayer, over DataManager.Instance.Staff keyed on StaffID. A negative id
	/// gives null at once; otherwise the result is the first staff member with that id, or null if
	/// none exists.
	/// </summary>
	public static Staff GetStaff(int staffID)
	{
		if (staffID >= 0)
		{
			return DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == staffID);
		}
		return null;
	}
	/// <summary>
	/// Same pattern over DataManager.Instance.Clubs keyed on ClubID. A negative id or a missing
	/// club yields null, which the club-based cases treat as nothing to show.
	/// </summary>
	public static Club GetClub(int clubID)
	{
		if (clubID >= 0)
		{
			return DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == clubID);
		}
		return null;
	}

	/// <summary>
	/// Builds the display text for one entry, or returns null; the entry itself is never changed.
	/// Each case either formats a template immediately, or first resolves ids, checks references
	/// and reads game state, formatting only when every needed value is present. A failed check
	/// uses break and falls through to the final return null. Templates and live values are read on
	/// each call, so two calls can give different text if the language or game state changed in
	/// between.
	/// </summary>
	public static string GetMessage(TickerTapeEntry entry)
	{
		// C# allows each case label only once, so each panel type maps to at most one branch.
		// Branch order here does not follow the enum's order, so search by name when editing.
		switch (entry.panelType)
		{
			// Cases of this form pass the localized template with no arguments. string.Format
			// still parses it, so doubled braces collapse to single ones. A template containing
			// {0} or any other placeholder would throw FormatException here, so a template that
			// needs values must have its arguments added in its case.
			case TickerTapeEntry.TickerTapePanelType.AcademyFacilitiesPoor:
				return string.Format(ScriptLocalization.AcademyFacilitiesPoor);
			case TickerTapeEntry.TickerTapePanelType.CoachDoesntSuitManager:
				return string.Format(ScriptLocalization.CoachDoesntSuitManager);
			case TickerTapeEntry.TickerTapePanelType.PlayerINeedToPlayMore:
				return string.Format(ScriptLocalization.PlayerINeedToPlayMore);
			// param1 is a staff id here. The text appears only when that staff member's club is
			// the user's club. The final non-null test stops a staff member with no club from
			// matching when GetMyClub also returns null, since null == null is true.
			case TickerTapeEntry.TickerTapePanelType.ImpressedWithManager:
				{
					Staff st = GetStaff(entry.param1);
					if (st != null && st.GetClub() == GameController.Instance.GetMyClub() && st.GetClub() != null)
					{
						return string.Format(ScriptLocalization.ImpressedWithManager);
					}
				}
				// Reaching break means the condition failed; control leaves the switch and
				// GetMessage returns null.
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagementChangesNeeded:
				return string.Format(ScriptLocalization.ManagementChangesNeeded);
			case TickerTapeEntry.TickerTapePanelType.ManagerTrainingGroundPoor:
				return string.Format(ScriptLocalization.ManagerTrainingGroundPoor);
			case TickerTapeEntry.TickerTapePanelType.ManagerYouthFacToPoor:
				return string.Format(ScriptLocalization.ManagerYouthFacToPoor);
			case TickerTapeEntry.TickerTapePanelType.ManagerSquadBelow:
				return string.Format(ScriptLocalization.ManagerSquadBelow);
			case TickerTapeEntry.TickerTapePanelType.ManagersMoodNotHelping:
				return string.Format(ScriptLocalization.ManagersMoodNotHelping);
			// param1 is a player id. A missing or negative id gives null; otherwise the player's
			// name fills {0}.
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour7:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour7, player.PlayerName);
					}
				}
				break;
			// Needs two lookups: param1 as a player id and param2 as a staff id. If either misses,
			// no text is produced; otherwise the player's name fills {0} and the staff member's
			// name fills {1}.
			case TickerTapeEntry.TickerTapePanelType.PlayerDislikesCoach:
				{
					Player player = GetPlayer(entry.param1);
					Staff staffMember = GetStaff(entry.param2);
					if (player != null && staffMember != null)
					{
						return string.Format(ScriptLocalization.PlayerDislikesCoach, player.PlayerName, staffMember.Name);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerDislikesManager:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.PlayerDislikesManager, player.PlayerName);
					}
				}
				break;
			// Despite the player wording, param1 is looked up as a staff id, and the staff
			// member's name fills {0}.
			case TickerTapeEntry.TickerTapePanelType.PlayerLikesManagerStyle:
				{
					Staff s = GetStaff(entry.param1);
					if (s != null)
					{
						return string.Format(ScriptLocalization.PlayerLikesManagerStyle, s.Name);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerLikesCoach:
				return string.Format(ScriptLocalization.PlayerLikesCoach);
			case TickerTapeEntry.TickerTapePanelType.PlayerDoesntLikeTrainingGround:
				return string.Format(ScriptLocalization.PlayerDoesntLikeTrainingGround);
			case TickerTapeEntry.TickerTapePanelType.PlayerLikesManager:
				return string.Format(ScriptLocalization.PlayerLikesManager);
			// param1 goes straight to Utils.GetPlayingStyleString as a style number, with no
			// lookup, so this case has no path to null.
			case TickerTapeEntry.TickerTapePanelType.PlayersWantStyleChange:
				return string.Format(ScriptLocalization.PlayersWantStyleChange, Utils.GetPlayingStyleString(entry.param1));
			case TickerTapeEntry.TickerTapePanelType.ManagersSquadReport:
				return string.Format(ScriptLocalization.ManagersSquadReport);
			case TickerTapeEntry.TickerTapePanelType.SquadMoraleHigh:
				return string.Format(ScriptLocalization.SquadMoraleHigh);
			case TickerTapeEntry.TickerTapePanelType.SquadMoraleLow:
				return string.Format(ScriptLocalization.SquadMoraleLow);
			case TickerTapeEntry.TickerTapePanelType.PlayerSquadNotStrongEnough:
				return string.Format(ScriptLocalization.PlayerSquadNotStrongEnough);
			case TickerTapeEntry.TickerTapePanelType.BoardIntroductionadvice:
				return string.Format(ScriptLocalization.BoardIntroductionadvice);
			// Uses the entry's own staff reference instead of a param id. Text is produced only
			// when that staff member exists, belongs to the user's club, and the user's club is
			// not null. The same three-part test guards ManagerIntroduction, ManagerRequestsBonus,
			// ManagerContractUp and ManagerRequestsSupport.
			case TickerTapeEntry.TickerTapePanelType.ComManagerIntroduction:
				if (entry.staff != null && entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
				{
					return string.Format(ScriptLocalization.ComManagerIntroduction);
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerIntroduction:
				if (entry.staff != null && entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
				{
					return string.Format(ScriptLocalization.ManagerIntroduction);
				}
				break;
			// Shown only for a club without a manager: GetStaffMember(StaffType.Manager) either
			// returns null or returns a staff object whose StaffID is -1. || stops evaluating once
			// its first operand is true, so StaffID is read only when the first call returned an
			// object. A null entry.club also gives null.
			case TickerTapeEntry.TickerTapePanelType.NoManagerIntroduction:
				if (entry.club != null)
				{
					if (entry.club.GetStaffMember(StaffType.Manager) == null || entry.club.GetStaffMember(StaffType.Manager).StaffID == -1)
					{
						return string.Format(ScriptLocalization.NoManagerIntroduction);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ScoutIntroduction:
				if ((entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null))
				{
					return string.Format(ScriptLocalization.ScoutIntroduction);
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.BoardWelcome:
				return string.Format(ScriptLocalization.BoardWelcome);
			case TickerTapeEntry.TickerTapePanelType.BoardWelcome1:
				return string.Format(ScriptLocalization.BoardWelcome1);
			case TickerTapeEntry.TickerTapePanelType.CustomClubIntro:
				return string.Format(ScriptLocalization.CustomClubIntro);
			case TickerTapeEntry.TickerTapePanelType.ScoutRequestInfo:
				return string.Format(ScriptLocalization.ScoutRequestInfo);
			// param1 is printed as a raw integer in {0}, with no formatting or lookup.
			case TickerTapeEntry.TickerTapePanelType.ManagerMoraleLow:
				return string.Format(ScriptLocalization.ManagerMoraleLow, entry.param1);
			case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayer:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.ManagerDontSellPlayer, player.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayerRes:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.ManagerDontSellPlayerRes, player.PlayerName);
					}
				}
				break;
			// param1 is a player id and param2 a club id; both must resolve. The player's name
			// fills {0} and the club's name fills {1}. ManagerUnhappyWithSaleRes below uses the
			// same arguments with its own template.
			case TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSale:
				{
					Player player = GetPlayer(entry.param1);
					Club club = GetClub(entry.param2);
					if (player != null && club != null)
					{
						return string.Format(ScriptLocalization.ManagerUnhappyWithSale, player.PlayerName, club.ClubName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSaleRes:
				{
					Player player = GetPlayer(entry.param1);
					Club club = GetClub(entry.param2);
					if (player != null && club != null)
					{
						return string.Format(ScriptLocalization.ManagerUnhappyWithSaleRes, player.PlayerName, club.ClubName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.ManagerDisapointedNoSigning, player.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.ManagerUnhappyNoSigning, player.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerHappyPlayerSigned:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						return string.Format(ScriptLocalization.ManagerHappyPlayerSigned, player.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerThanks:
				return string.Format(ScriptLocalization.ManagerThanks);
			// param1 is a staff id that must belong to the user's non-null club. Three values fill
			// the template: the role string for the staff member's Position, their name, and
			// GetDefaultSeverence formatted as currency. ManagerStaffNotWanted2 differs only in
			// its template.
			case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted:
				{
					Staff s = GetStaff(entry.param1);
					if (s != null && s.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
					{
						return string.Format(ScriptLocalization.ManagerStaffNotWanted, Utils.GetRoleString(s.Position), s.Name, Utils.GetFormattedCurrency(s.GetDefaultSeverence()));
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2:
				{
					Staff s = GetStaff(entry.param1);
					if (s != null && s.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
					{
						return string.Format(ScriptLocalization.ManagerStaffNotWanted2, Utils.GetRoleString(s.Position), s.Name, Utils.GetFormattedCurrency(s.GetDefaultSeverence()));
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerLikeTrainingGround:
				return string.Format(ScriptLocalization.PlayerLikeTrainingGround);
			case TickerTapeEntry.TickerTapePanelType.ManagerLadsPerformedWell:
				return string.Format(ScriptLocalization.ManagerLadsPerformedWell);
			case TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithPerformance:
				return string.Format(ScriptLocalization.ManagerNotHappyWithPerformance);
			case TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithAttitude:
				return string.Format(ScriptLocalization.ManagerNotHappyWithAttitude);
			case TickerTapeEntry.TickerTapePanelType.ManagerMoanInjuries:
				return string.Format(ScriptLocalization.ManagerMoanInjuries);
			// Ignores the param fields and reads the user's club PlayingStyle at call time. The
			// text therefore follows the current style, not the one in effect when the entry was
			// queued.
			case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy:
				// Variables declared directly in a case section share one scope across the whole
				// switch block. This applies to r1 here and to myClub, myClub2 and gd further
				// down, so each name must differ from every other such declaration in the switch.
				// The braced blocks used by other cases avoid this.
				int r1 = GameController.Instance.GetMyClub().PlayingStyle;
				return string.Format(ScriptLocalization.BoardSetPhilosophy, Utils.GetPlayingStyleString(r1));
			case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom:
				return string.Format(ScriptLocalization.BoardSetPhilosophyForCustom);
			case TickerTapeEntry.TickerTapePanelType.ManagerTargetsToHard:
				return string.Format(ScriptLocalization.ManagerTargetsToHard);
			// param1 is printed raw as {0}; ManagerRequestMoraleCamp below does the same.
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestFitnessCamp:
				return string.Format(ScriptLocalization.ManagerRequestFitnessCamp, entry.param1);
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab:
				{
					Player player = GetPlayer(entry.param1);
					if (player != null)
					{
						// param1 is a player id whose name fills {0}; param2 is printed raw as
						// {1}, without formatting.
						return string.Format(ScriptLocalization.ManagerRequestPlayerRehab, player.PlayerName, entry.param2);
					}
				}
				break;
			// param1 is a player id, and param2 is an amount shown through
			// Utils.GetFormattedCurrency as {1}.
			case TickerTapeEntry.TickerTapePanelType.ManagerPlayerTerminateRequest:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.ManagerPlayerTerminateRequest, p.PlayerName, Utils.GetFormattedCurrency(entry.param2));
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.ManagerPlayerNotInPlans, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestMoraleCamp:
				return string.Format(ScriptLocalization.ManagerRequestMoraleCamp, entry.param1);
			// param1 is cast to ExpectedFinish and rendered for the country of the staff member's
			// club. The ownership test before it ensures GetClub() is the user's non-null club, so
			// GetCountry is called on a club that exists.
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus:
				if (entry.staff != null && entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
				{
					return string.Format(ScriptLocalization.ManagerRequestsBonus, Utils.GetExpectedFinishAsString((ExpectedFinish)entry.param1, entry.staff.GetClub().GetCountry()));
				}
				break;
			// PlayerBehaviour1 to PlayerBehaviour6 share one shape. param1 is a player id, the
			// name fills {0} of each behaviour's own template, and a missing player yields null.
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour2, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour3, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour6:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour6, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour1, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour4:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour4, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerBehaviour5, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.BoardWageIncreaseOffer:
				return string.Format(ScriptLocalization.BoardWageIncreaseOffer);
			case TickerTapeEntry.TickerTapePanelType.ManagerNotHappyNoBonus:
				return string.Format(ScriptLocalization.ManagerNotHappyNoBonus);
			case TickerTapeEntry.TickerTapePanelType.PlayerTransferRequest:
				return string.Format(ScriptLocalization.PlayerTransferRequest);
			// Reads the user's club at call time. The template gets the finance controller's
			// health string as {0} and the club's expected-finish string as {1}. With no club,
			// null is returned.
			case TickerTapeEntry.TickerTapePanelType.BoardTargetSet:
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					int totalWageBudget = myClub._financeController.GetTotalWageBudget();
					int totalTransferBudget = myClub._financeController.GetRemainingTransferBudget(true);
					return string.Format(ScriptLocalization.BoardTargetSet, myClub._financeController.GetFinancialHealthString(), myClub.GetExpectedFinishAsString());
				}
				break;
			// The wage budget becomes a weekly figure through integer division by 52, which
			// truncates: 1,000,000 becomes 19,230 rather than 19,230.77. The transfer figure is
			// GetRemainingTransferBudget(true), shown unchanged.
			case TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet:
				Club myClub2 = GameController.Instance.GetMyClub();
				if (myClub2 != null)
				{
					int totalWageBudget = myClub2._financeController.GetTotalWageBudget();
					int totalTransferBudget = myClub2._financeController.GetRemainingTransferBudget(true);
					return string.Format(ScriptLocalization.BoardBudgetsSet, Utils.GetFormattedCurrency(totalWageBudget / 52), Utils.GetFormattedCurrency(totalTransferBudget));
				}
				break;
			// Needs the entry's staff reference. The qualification string from
			// Staff.GetNextQualification fills {0}, and param1 is printed raw as {1}.
			case TickerTapeEntry.TickerTapePanelType.StaffWantsTraining:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.StaffWantsTraining, Staff.GetNextQualification(entry.staff), entry.param1);
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse1:
				return string.Format(ScriptLocalization.BoardPhilosopyResponse1);
			case TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse2:
				return string.Format(ScriptLocalization.BoardPhilosopyResponse2);
			case TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockOutQual:
				return string.Format(ScriptLocalization.ChampLeagueKnockOutQual);
			case TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFail:
				return string.Format(ScriptLocalization.ChampLeagueKnockoutFail);
			case TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFailUEFAQual:
				return string.Format(ScriptLocalization.ChampLeagueKnockoutFailUEFAQual);
			// Takes the single most recent fixture of the user's club and names its competition.
			// The name comes from whatever that fixture is when GetMessage runs, so a later
			// fixture played before display would change it. A null or empty fixture list yields
			// null.
			case TickerTapeEntry.TickerTapePanelType.BoardDisapointedCupExit:
				{
					List<Fixture> fixs = FixtureManager.GetLastXFixturesForClub(GameController.Instance.GetMyClub().ClubID, 1);
					if (fixs != null && fixs.Count > 0)
					{
						return string.Format(ScriptLocalization.BoardDisapointedCupExit, CompetitionManager.GetCompetitionName(fixs[0].CompetitionID));
					}
				}
				break;
			// Same one-fixture lookup as the cup exit case, used with the win template.
			case TickerTapeEntry.TickerTapePanelType.BoardDelightedCupWin:
				{
					List<Fixture> fixs = FixtureManager.GetLastXFixturesForClub(GameController.Instance.GetMyClub().ClubID, 1);
					if (fixs != null && fixs.Count > 0)
					{
						return string.Format(ScriptLocalization.BoardDelightedCupWin, CompetitionManager.GetCompetitionName(fixs[0].CompetitionID));
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.BoardConcernedWithForm:
				return string.Format(ScriptLocalization.BoardConcernedWithForm);
			case TickerTapeEntry.TickerTapePanelType.BoardPleasedWithForm:
				return string.Format(ScriptLocalization.BoardPleasedWithForm);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsDec:
				return string.Format(ScriptLocalization.BoardProgressConcernsDec);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsJan:
				return string.Format(ScriptLocalization.BoardProgressConcernsJan);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedDec:
				return string.Format(ScriptLocalization.BoardProgressSatisfiedDec);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedJan:
				return string.Format(ScriptLocalization.BoardProgressSatisfiedJan);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedDec:
				return string.Format(ScriptLocalization.BoardProgressPleasedDec);
			case TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedJan:
				return string.Format(ScriptLocalization.BoardProgressPleasedJan);
			case TickerTapeEntry.TickerTapePanelType.OverBudget1:
				return string.Format(ScriptLocalization.OverBudget1);
			case TickerTapeEntry.TickerTapePanelType.OverBudget2:
				return string.Format(ScriptLocalization.OverBudget2);
			case TickerTapeEntry.TickerTapePanelType.ManagerStaffTerminationRejected:
				return string.Format(ScriptLocalization.ManagerStaffTerminationRejected);
			// param1 is a player id. A negative _injuryIndex yields null, so the text appears only
			// while the player has an injury index to pass to InjuryData.GetInjuryName. The
			// recovery estimate string fills {2}.
			case TickerTapeEntry.TickerTapePanelType.PlayerInjured1:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null && p._injuryIndex >= 0)
					{
						return string.Format(ScriptLocalization.PlayerInjured1, p.PlayerName, InjuryData.GetInjuryName(p._injuryIndex), p.GetEstimatedDaysLeftUntilRecoveryString());
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.Setticketpriceing:
				return string.Format(ScriptLocalization.Setticketpriceing);
			case TickerTapeEntry.TickerTapePanelType.BoardUpgradeAdvice:
				return string.Format(ScriptLocalization.BoardUpgradeAdvice);
			case TickerTapeEntry.TickerTapePanelType.ManagerUpgradeRequest:
				return string.Format(ScriptLocalization.ManagerUpgradeRequest);
			case TickerTapeEntry.TickerTapePanelType.ScoutPotentialReport:
				return string.Format(ScriptLocalization.ScoutPotentialReport);
			// param1 is a club id here, not a player id; the club's name fills {0}.
			case TickerTapeEntry.TickerTapePanelType.PlayerWantsToJoinClub:
				{
					Club clu = GetClub(entry.param1);
					if (clu != null)
					{
						return string.Format(ScriptLocalization.PlayerWantsToJoinClub, clu.ClubName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerMoansAboutPlayer:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PlayerMoansAboutPlayer, p.PlayerName);
					}
				}
				break;
			// param1 is an amount, formatted as currency into {0}.
			case TickerTapeEntry.TickerTapePanelType.Boardurgesimprovements:
				return string.Format(ScriptLocalization.Boardurgesimprovements, Utils.GetFormattedCurrency(entry.param1));
			case TickerTapeEntry.TickerTapePanelType.ManagerLikesNewSigning:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.ManagerLikesNewSigning, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerContractUp:
				if (entry.staff != null && entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
				{
					return string.Format(ScriptLocalization.ManagerContractUp);
				}
				break;
			// These two cases read param2 and print it raw; param1 is not used.
			case TickerTapeEntry.TickerTapePanelType.ScoutSearchStart:
				return string.Format(ScriptLocalization.ScoutSearchStart, entry.param2);
			case TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy:
				return string.Format(ScriptLocalization.ScoutSearchTooBusy, entry.param2);
			// param1 is cast to PlayingPosition and turned into text by Player.GetExactRoleString.
			// There is no lookup, so this case and the next have no null path.
			case TickerTapeEntry.TickerTapePanelType.ScoutSearchResults:
				return string.Format(ScriptLocalization.ScoutSearchResults, Player.GetExactRoleString((PlayingPosition)entry.param1));
			case TickerTapeEntry.TickerTapePanelType.ScoutSearchNoResults:
				return string.Format(ScriptLocalization.ScoutSearchNoResults, Player.GetExactRoleString((PlayingPosition)entry.param1));
			// The four ManagerAdopt and ManagerWont cases require the entry's staff, a StaffID
			// other than -1, and that staff member's club matching the user's club. Here the
			// user's preferred playstyle fills both {0} and {2}, and the staff member's preferred
			// playstyle fills {1}.
			case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle:
				if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameController.Instance.GetMyClub())
				{
					return string.Format(ScriptLocalization.ManagerAdoptPlaystyle, Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString((int)entry.staff.PreferredPlaystyle), Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle));
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleNo:
				if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameController.Instance.GetMyClub())
				{
					return string.Format(ScriptLocalization.ManagerAdoptPlaystyleNo);
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleYes:
				if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameController.Instance.GetMyClub())
				{
					return string.Format(ScriptLocalization.ManagerAdoptPlaystyleYes);
				}
				break;
			// Two arguments only: the user's preferred playstyle as {0} and the staff member's as
			// {1}.
			case TickerTapeEntry.TickerTapePanelType.ManagerWontAdoptPlaystyle:
				if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameController.Instance.GetMyClub())
				{
					return string.Format(ScriptLocalization.ManagerWontAdoptPlaystyle, Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString((int)entry.staff.PreferredPlaystyle));
				}
				break;
			// The coach cases check only that the entry has a staff reference. Unlike the manager
			// cases, they test neither club membership nor StaffID.
			case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.CoachAdoptPlaystyle, Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString((int)entry.staff.PreferredPlaystyle));
				}
				break;
			// Unconditional: the coach yes and no replies need no staff reference.
			case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleYes:
				return string.Format(ScriptLocalization.CoachAdoptPlaystyleYes);
			case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleNo:
				return string.Format(ScriptLocalization.CoachAdoptPlaystyleNo);
			case TickerTapeEntry.TickerTapePanelType.CoachWontAdoptPlaystyle:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.CoachWontAdoptPlaystyle, Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString((int)entry.staff.PreferredPlaystyle));
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.CoachAgreesWithPlaystyle:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.CoachAgreesWithPlaystyle, Utils.GetPlayingStyleString((int)entry.staff.PreferredPlaystyle));
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsAgree:
				return string.Format(ScriptLocalization.ManagerForceTacticsAgree);
			case TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsDisagree:
				return string.Format(ScriptLocalization.ManagerForceTacticsDisagree);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewIntro:
				return string.Format(ScriptLocalization.EndSeasonReviewIntro);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance1:
				return string.Format(ScriptLocalization.EndSeasonReviewFinance1);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance2:
				return string.Format(ScriptLocalization.EndSeasonReviewFinance2);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance3:
				return string.Format(ScriptLocalization.EndSeasonReviewFinance3);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance4:
				return string.Format(ScriptLocalization.EndSeasonReviewFinance4);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget1:
				return string.Format(ScriptLocalization.EndSeasonReviewTarget1);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget2:
				return string.Format(ScriptLocalization.EndSeasonReviewTarget2);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget3:
				return string.Format(ScriptLocalization.EndSeasonReviewTarget3);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal:
				return string.Format(ScriptLocalization.EndSeasonContractNewDeal);
			// Only the two-year variant takes an argument: param2, printed raw.
			case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal2Year:
				return string.Format(ScriptLocalization.EndSeasonContractNewDeal2Year, entry.param2);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNoDeal:
				return string.Format(ScriptLocalization.EndSeasonContractNoDeal);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonContractDismiss:
				return string.Format(ScriptLocalization.EndSeasonContractDismiss);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year:
				return string.Format(ScriptLocalization.EndSeasonExpireNewDeal2Year);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year:
				return string.Format(ScriptLocalization.EndSeasonExpireNewDeal1Year);
			case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss:
				return string.Format(ScriptLocalization.EndSeasonExpireDismiss);
			case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge:
				return string.Format(ScriptLocalization.UpgradeCoachingBadge);
			// All three params are amounts, each formatted as currency into {0}, {1} and {2}. The
			// NoDeal case below takes the same three amounts with a separately named localization
			// term.
			case TickerTapeEntry.TickerTapePanelType.BillionaireInvestment:
				return string.Format(ScriptLocalization.BillionaireInvestment, Utils.GetFormattedCurrency(entry.param1), Utils.GetFormattedCurrency(entry.param2), Utils.GetFormattedCurrency(entry.param3));
			case TickerTapeEntry.TickerTapePanelType.BillionaireInvestmentNoDeal:
				return string.Format(ScriptLocalization.BillionaireInvestmentnonewdeal, Utils.GetFormattedCurrency(entry.param1), Utils.GetFormattedCurrency(entry.param2), Utils.GetFormattedCurrency(entry.param3));
			case TickerTapeEntry.TickerTapePanelType.GlobalLocalInvestment:
				return string.Format(ScriptLocalization.GlobalLocalInvestment, Utils.GetFormattedCurrency(entry.param1));
			// param1 and param2 are formatted as currency; param3 is not read.
			case TickerTapeEntry.TickerTapePanelType.SupportersCelebInvestment:
				return string.Format(ScriptLocalization.SupportersCelebInvestment, Utils.GetFormattedCurrency(entry.param1), Utils.GetFormattedCurrency(entry.param2));
			case TickerTapeEntry.TickerTapePanelType.SquadRecovery:
				return string.Format(ScriptLocalization.SquadRecovery);
			case TickerTapeEntry.TickerTapePanelType.ManagerAwayTrip:
				return string.Format(ScriptLocalization.ManagerAwayTrip);
			// param1 is a player id. Text is produced only while IsInjured() holds, and the
			// estimated days left fill {1}.
			case TickerTapeEntry.TickerTapePanelType.PlayerReturnsRehab:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null && p.IsInjured())
					{
						return string.Format(ScriptLocalization.PlayerReturnsRehab, p.PlayerName, p.GetEstimatedDaysLeftUntilRecoveryString());
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.SquadRehab:
				return string.Format(ScriptLocalization.SquadRehab);
			case TickerTapeEntry.TickerTapePanelType.StaffSquadLuxuryBreak:
				return string.Format(ScriptLocalization.StaffSquadLuxuryBreak);
			case TickerTapeEntry.TickerTapePanelType.SquadMoraleCamp:
				return string.Format(ScriptLocalization.SquadMoraleCamp);
			case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge1:
				// Reads the current user's coaching level string, not the entry's fields.
				return string.Format(ScriptLocalization.UpgradeCoachingBadge1, DataManager.Instance.CurrentUser.GetCoachingLevelString());
			// StaffTrainingConfirm and StaffTrainingComplete both insert
			// Staff.GetNextQualification(entry.staff), and each needs the staff reference to be
			// non-null.
			case TickerTapeEntry.TickerTapePanelType.StaffTrainingConfirm:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.StaffTrainingConfirm, Staff.GetNextQualification(entry.staff));
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete:
				if (entry.staff != null)
				{
					return string.Format(ScriptLocalization.StaffTrainingComplete, Staff.GetNextQualification(entry.staff));
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport:
				return string.Format(ScriptLocalization.ManagerThanksSupport);
			case TickerTapeEntry.TickerTapePanelType.ScoutSearchExternal:
				return string.Format(ScriptLocalization.ScoutSearchExternal);
			case TickerTapeEntry.TickerTapePanelType.AcademyManagerRecommend:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.AcademyManagerRecommend, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.AcademyManagerRemind:
				return string.Format(ScriptLocalization.AcademyManagerRemind);
			case TickerTapeEntry.TickerTapePanelType.BoardBuyCoins:
				return string.Format(ScriptLocalization.BoardBuyCoins);
			case TickerTapeEntry.TickerTapePanelType.Hints:
				return string.Format(ScriptLocalization.Hints);
			case TickerTapeEntry.TickerTapePanelType.BoardInvestmentReq:
				return string.Format(ScriptLocalization.BoardInvestmentReq);
			case TickerTapeEntry.TickerTapePanelType.FanBoostRequest:
				return string.Format(ScriptLocalization.FanBoostRequest, entry.param1);
			// Compares two ticket prices. {0} is the price for the current user's GatePrice
			// setting, and {1} the price for param1; both values are cast to User.GatePriceEnum.
			// Each price is cast to int before currency formatting, which drops any fractional
			// part: 12.75 becomes 12.
			case TickerTapeEntry.TickerTapePanelType.LowerPricesRequest:
				return string.Format(ScriptLocalization.LowerPricesRequest, Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice)), Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)entry.param1)));
			case TickerTapeEntry.TickerTapePanelType.UpgradeFacReq:
				return string.Format(ScriptLocalization.UpgradeFacReq);
			case TickerTapeEntry.TickerTapePanelType.PhysioPlayerReturn:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.PhysioPlayerReturn, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerUnhappy:
				return string.Format(ScriptLocalization.PlayerUnhappy);
			case TickerTapeEntry.TickerTapePanelType.PlayerVeryUnhappy:
				return string.Format(ScriptLocalization.PlayerVeryUnhappy);
			case TickerTapeEntry.TickerTapePanelType.PlayerUrgesClubToAcceptOffer:
				{
					Club clu = GetClub(entry.param1);
					if (clu != null)
					{
						return string.Format(ScriptLocalization.PlayerUrgesClubToAcceptOffer, clu.ClubName);
					}
				}
				break;
			// param1 is printed raw in {0}.
			case TickerTapeEntry.TickerTapePanelType.DailyBonus:
				return string.Format(ScriptLocalization.DailyBonus, entry.param1);
			case TickerTapeEntry.TickerTapePanelType.RateApp:
				return string.Format(ScriptLocalization.RateApp);
			case TickerTapeEntry.TickerTapePanelType.AwardCoachingBadge:
				return string.Format(ScriptLocalization.AwardCoachingBadge);
			// param1 is a coaching level passed to Staff.GetCoachingStringForLevel.
			case TickerTapeEntry.TickerTapePanelType.AwardCoachingBadgeType:
				return string.Format(ScriptLocalization.AwardCoachingBadgeType, Staff.GetCoachingStringForLevel(entry.param1));
			// This panel type uses the InterviewCurrentManagerNone term rather than a term of its
			// own name.
			case TickerTapeEntry.TickerTapePanelType.WarnManagerForceHire:
				return string.Format(ScriptLocalization.InterviewCurrentManagerNone);
			// param1 is a player id and param2 the club id held in loanClub; both must resolve.
			case TickerTapeEntry.TickerTapePanelType.RetrieveLoan:
				{
					Player p = GetPlayer(entry.param1);
					Club loanClub = GetClub(entry.param2);
					if (p != null && loanClub != null)
					{
						return string.Format(ScriptLocalization.RetrieveLoan, p.PlayerName, loanClub.ClubName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.TicketAvailability:
				return string.Format(ScriptLocalization.TicketAvailability);
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestsSupport:
				if (entry.staff != null && entry.staff.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
				{
					return string.Format(ScriptLocalization.ManagerRequestsSupport);
				}
				break;
			// param1 is a staff id that must belong to the user's non-null club, and the staff
			// member's name fills {0}. CommercialManNotGoodEnough follows the same rule.
			case TickerTapeEntry.TickerTapePanelType.ScoutNotGoodEnough:
				{
					Staff st = GetStaff(entry.param1);
					if (st != null && st.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
					{
						return string.Format(ScriptLocalization.ScoutNotGoodEnough, st.Name);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.CommercialManNotGoodEnough:
				{
					Staff st = GetStaff(entry.param1);
					if (st != null && st.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
					{
						return string.Format(ScriptLocalization.CommercialManNotGoodEnough, st.Name);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.PlayerFineReaction:
				return string.Format(ScriptLocalization.PlayerFineReaction);
			// The talk-to-board and talk-to-manager cases map panel types onto TB_ and TM_
			// prefixed terms whose names differ from the enum names. Renaming a term therefore
			// means editing it here.
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardIntro:
				return string.Format(ScriptLocalization.TB_Intro);
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFunds:
				return string.Format(ScriptLocalization.TB_Fundsintro);
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsReply:
				return string.Format(ScriptLocalization.TB_FundsEnd);
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardAvailableFundsQ1:
				return string.Format(ScriptLocalization.TB_FundsQ1);
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardNewContract:
				return string.Format(ScriptLocalization.TB_ContractResponse);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerIntro:
				return string.Format(ScriptLocalization.TM_Intro);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPerformance:
				return string.Format(ScriptLocalization.TM_PerformIntro);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPraisePerformanceAbove:
				return string.Format(ScriptLocalization.TM_PraisePerf1);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPraisePerformanceBelow:
				return string.Format(ScriptLocalization.TM_PraisePerf2);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsAbove:
				return string.Format(ScriptLocalization.TM_PraisePerf3);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsBelowWageLower:
				return string.Format(ScriptLocalization.TM_PraisePerf4);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsBelowWageHigher:
				return string.Format(ScriptLocalization.TM_PraisePerf5);
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerDiscipline:
				return string.Format(ScriptLocalization.TM_PoorDiscipline1);
			// The user's preferred playstyle fills {0}.
			case TickerTapeEntry.TickerTapePanelType.TalkToManagerMatchPlaystyle:
				return string.Format(ScriptLocalization.TM_Playstylematch, Utils.GetPlayingStyleString((int)DataManager.Instance.CurrentUser.PreferredPlaystyle));
			case TickerTapeEntry.TickerTapePanelType.BoardSacksYou:
				return string.Format(ScriptLocalization.E_BoardSacksYou);
			case TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusDefending:
				return string.Format(ScriptLocalization.ManagerWantsFocusDefending);
			case TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusPossession:
				return string.Format(ScriptLocalization.ManagerWantsFocusPossession);
			case TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusAttacking:
				return string.Format(ScriptLocalization.ManagerWantsFocusAttacking);
			case TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusFinishing:
				return string.Format(ScriptLocalization.ManagerWantsFocusFinishing);
			// param1 is formatted as currency.
			case TickerTapeEntry.TickerTapePanelType.ManagerWantsImprovedDeal:
				return string.Format(ScriptLocalization.ManagerWantsImprovedDeal, Utils.GetFormattedCurrency(entry.param1));
			case TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsAlreadyAsked:
				return string.Format(ScriptLocalization.TB_FundsEndAlreadyAsked);
			// The current user's first name fills {0}; AgentOffer uses the same value.
			case TickerTapeEntry.TickerTapePanelType.BoardTargetsIntro:
				return string.Format(ScriptLocalization.BoardTargetsIntro, DataManager.Instance.CurrentUser.firstName);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappy:
				return string.Format(ScriptLocalization.BoardTargetNotHappy);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget1:
				return string.Format(ScriptLocalization.BoardTargetNotHappyBudget1);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget2:
				return string.Format(ScriptLocalization.BoardTargetNotHappyBudget2);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget3:
				return string.Format(ScriptLocalization.BoardTargetNotHappyBudget3);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget4:
				return string.Format(ScriptLocalization.BoardTargetNotHappyBudget4);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets1:
				return string.Format(ScriptLocalization.BoardTargetNotHappyTargets1);
			// Builds the figures shown when the targets are lowered. Club.GetExpectedFinish
			// derives the expected finish from the club's next lowest expected rank, its tier and
			// its country. GetNewBudgetsIfTargetsLowered writes both budgets through out
			// parameters. Only normalbudget is divided by 52, as in BoardBudgetsSet, while
			// bigbudget is shown unchanged: 2,600,000 becomes 50,000, and 10,000,000 stays
			// 10,000,000.
			case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets2:
				{
					Club c = GameController.Instance.GetMyClub();
					if (c != null)
					{
						int normalbudget = 0;
						int bigbudget = 0;
						ExpectedFinish ef = Club.GetExpectedFinish((int)c.GetNextLowestExpectedRank(), (int)c.GetTier(false), c.Country);

						c._financeController.GetNewBudgetsIfTargetsLowered(out normalbudget, out bigbudget);
						normalbudget /= 52;
						return string.Format(ScriptLocalization.BoardTargetNotHappyTargets2, Utils.GetExpectedFinishAsString(ef, c.GetCountry()), Utils.GetFormattedCurrency(normalbudget), Utils.GetFormattedCurrency(bigbudget));
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed:
				return string.Format(ScriptLocalization.BoardTargetsAgreed);
			case TickerTapeEntry.TickerTapePanelType.BoardTargetsResign:
				return string.Format(ScriptLocalization.BoardTargetsResign);
			case TickerTapeEntry.TickerTapePanelType.U23ManagerHired:
				return string.Format(ScriptLocalization.u23ManagerHired);
			case TickerTapeEntry.TickerTapePanelType.CantAffordU23Squad:
				return string.Format(ScriptLocalization.CantAffordU23Squad);
			case TickerTapeEntry.TickerTapePanelType.AgentOffer:
				return string.Format(ScriptLocalization.AgentOffer, DataManager.Instance.CurrentUser.firstName);
			case TickerTapeEntry.TickerTapePanelType.AgentNo:
				return string.Format(ScriptLocalization.AgentNo);
			case TickerTapeEntry.TickerTapePanelType.AgentYes:
				return string.Format(ScriptLocalization.AgentYes);
			// Uses the agent field, not a param, as the input to Utils.GetAgentCost.
			case TickerTapeEntry.TickerTapePanelType.AgentRenewal:
				return string.Format(ScriptLocalization.AgentRenewal, Utils.GetAgentCost(entry.agent));
			case TickerTapeEntry.TickerTapePanelType.AgentJobSearch:
				return string.Format(ScriptLocalization.AgentJobSearch);
			case TickerTapeEntry.TickerTapePanelType.SportsScientistPlayerFitnessLow:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.SportsScientistPlayerFitnessLow, p.PlayerName);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerConcernsSportsS:
				return string.Format(ScriptLocalization.ManagerConcernsSportsS);
			case TickerTapeEntry.TickerTapePanelType.ScoutReqHire:
				return string.Format(ScriptLocalization.ScoutReqHire);
			case TickerTapeEntry.TickerTapePanelType.U23Needplayers:
				return string.Format(ScriptLocalization.U23Needplayers);
			case TickerTapeEntry.TickerTapePanelType.U23Loanplayers:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.U23Loanplayers, p.PlayerName);
					}
				}
				break;
			// Localized under a term named after its English sentence, with no arguments.
			case TickerTapeEntry.TickerTapePanelType.ManagersThoughtsIntro:
				return string.Format(ScriptLocalization.Above_is_my_strongest_11_in_my_preferred_formation);
			// These two return the panel class's string directly, skipping string.Format, so any
			// braces in that text are not processed.
			case TickerTapeEntry.TickerTapePanelType.ManagersThoughts1:
				return ManagerAdvice_Panel.GetManagersThoughts1();
			case TickerTapeEntry.TickerTapePanelType.ManagersThoughts2:
				return ManagerAdvice_Panel.GetManagersThoughts2();
			// Builds a fixed FixtureGenerator.TargetDate and converts it to a calendar date.
			// ToLongDateString formats it with the current culture, which need not match the I2
			// language.
			case TickerTapeEntry.TickerTapePanelType.FriendlyGameSelect:
				DateTime gd = FixtureGenerator.GetGameDateFromTargetDate(new FixtureGenerator.TargetDate(1, DayOfWeek.Saturday, 1, 0));
				return string.Format(ScriptLocalization.FriendlyGameSelect, gd.ToLongDateString());
			case TickerTapeEntry.TickerTapePanelType.ManagerUnhappyAtYou:
				return string.Format(ScriptLocalization.ManagerUnhappyatyou);
			case TickerTapeEntry.TickerTapePanelType.ManagerQuitThreatInterference:
				return string.Format(ScriptLocalization.ManagerQuitThreatInterference);
			case TickerTapeEntry.TickerTapePanelType.ManagerQuitsInterference:
				return string.Format(ScriptLocalization.ManagerQuitsInterference);
			case TickerTapeEntry.TickerTapePanelType.ManagerNotImpressedWithSquadInvestment:
				return string.Format(ScriptLocalization.ManagerNotimpressedwithsquadinvestment);
			case TickerTapeEntry.TickerTapePanelType.ManagerQuitsNoInvestmentAndBehindTarget:
				return string.Format(ScriptLocalization.ManagerQuitsnoinvestmentandbehindtarget);
			case TickerTapeEntry.TickerTapePanelType.ManagerImpressedWithRecruitment:
				return string.Format(ScriptLocalization.ManagerImpressedwithrecruitment);
			// Inserts the store's base price for the LuxuryStay purchase into {0}, without
			// currency formatting.
			case TickerTapeEntry.TickerTapePanelType.ManagerRequestsLuxuryStay:
				return string.Format(ScriptLocalization.ManagerRequestsLuxuryStay, StoreManager.GetBasePrice(StoreManager.PurchaseID.LuxuryStay));
			// param1 is a player id. {0} is the player's name and {1} the base price of the
			// PlayerFitnessProgram purchase.
			case TickerTapeEntry.TickerTapePanelType.SportsScientistPlayerFitnessboostrequest:
				{
					Player p = GetPlayer(entry.param1);
					if (p != null)
					{
						return string.Format(ScriptLocalization.SportsScientistPlayerFitnessboostrequest, p.PlayerName, StoreManager.GetBasePrice(StoreManager.PurchaseID.PlayerFitnessProgram));
					}
				}
				break;
			// param1 is a staff id; only existence is checked, not club membership.
			case TickerTapeEntry.TickerTapePanelType.BoardSacksManagerWithoutTelling:
				{
					Staff st = GetStaff(entry.param1);
					if (st != null)
					{
						return string.Format(ScriptLocalization.Boardsacksmanagerwithouttelling, st.Name);
					}
				}
				break;
			case TickerTapeEntry.TickerTapePanelType.ManagerQuestionsYourAbility:
				return string.Format(ScriptLocalization.ManagerQuestionsYourAbility);
			// param1 fills {0}, and param2 is passed twice to fill {1} and {2}. The
			// U23-manager-hired variant below takes the same arguments.
			case TickerTapeEntry.TickerTapePanelType.TooManyPlayersNoU23Manager:
				return string.Format(ScriptLocalization.Tomanyplayersnou23manager, entry.param1, entry.param2, entry.param2);
			case TickerTapeEntry.TickerTapePanelType.TooManyPlayersU23ManagerHired:
				return string.Format(ScriptLocalization.Tomanyplayers23managerhired, entry.param1, entry.param2, entry.param2);
			// Reads Position from the entry's staff reference and passes it to
			// Utils.GetRoleString.
			case TickerTapeEntry.TickerTapePanelType.PlayerRetiresDueToInjury:
				return string.Format(ScriptLocalization.Playerretiresduetoinjury, Utils.GetRoleString(entry.staff.Position));
			case TickerTapeEntry.TickerTapePanelType.AssistantManPlayerConcerns:
				return string.Format(ScriptLocalization.AssistantManPlayerConcerns);
			case TickerTapeEntry.TickerTapePanelType.AgentCountryRequest:
				return string.Format(ScriptLocalization.AgentCountryRequest);
			// The current user's formal name from GetFormalName fills {0}; FirstWin does the same.
			case TickerTapeEntry.TickerTapePanelType.AgentJobSearchIntro:
				return string.Format(ScriptLocalization.AgentJobText, DataManager.Instance.CurrentUser.GetFormalName());
			case TickerTapeEntry.TickerTapePanelType.AgentNoJobs:
				return string.Format(ScriptLocalization.AgentNoJobs);
			case TickerTapeEntry.TickerTapePanelType.AgentConfirm:
				return string.Format(ScriptLocalization.AgentConfirm);
			case TickerTapeEntry.TickerTapePanelType.NewBoardWantsNewDirector:
				return string.Format(ScriptLocalization.NewBoardWantsNewDirector);
			// Three currency amounts, as in BillionaireInvestment; NewBoardReducedInvestment uses
			// the same three.
			case TickerTapeEntry.TickerTapePanelType.NewBoardInvestment:
				return string.Format(ScriptLocalization.NewBoardInvestment, Utils.GetFormattedCurrency(entry.param1), Utils.GetFormattedCurrency(entry.param2), Utils.GetFormattedCurrency(entry.param3));
			case TickerTapeEntry.TickerTapePanelType.NewBoardNoInvestment:
				return string.Format(ScriptLocalization.NewBoardNoInvestment);
			case TickerTapeEntry.TickerTapePanelType.NewBoardReducedInvestment:
				return string.Format(ScriptLocalization.NewBoardReducedInvestment, Utils.GetFormattedCurrency(entry.param1), Utils.GetFormattedCurrency(entry.param2), Utils.GetFormattedCurrency(entry.param3));
			case TickerTapeEntry.TickerTapePanelType.ManagerResignsUnhappy:
				return string.Format(ScriptLocalization.ManagerResignsUnhappy);
			case TickerTapeEntry.TickerTapePanelType.ManagerSelectionChoice:
				return string.Format(ScriptLocalization.ManagerSelectionChoice);
			case TickerTapeEntry.TickerTapePanelType.ManagerSelectionQ:
				return string.Format(ScriptLocalization.ManagerSelectionQ);
			case TickerTapeEntry.TickerTapePanelType.FirstWin:
				return string.Format(ScriptLocalization.FirstWin, DataManager.Instance.CurrentUser.GetFormalName());
			// Uses the PersuadeAgentText term with the base price of the AgentBribe purchase.
			case TickerTapeEntry.TickerTapePanelType.AgentBribe:
				return string.Format(ScriptLocalization.PersuadeAgentText, StoreManager.GetBasePrice(StoreManager.PurchaseID.AgentBribe));
		}
		// Shared exit for failed checks and for any panel type with no case. Callers get null
		// rather than an empty string and must handle it.
		return null;
	}
}
