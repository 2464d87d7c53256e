/*
 * Exposes one static string property per translation key, so callers can write
 * ScriptLocalization.Finances in place of a raw key string. Each getter is expression-bodied and
 * passes its key to LocalizationManager.GetTranslation with the same fixed arguments. No state is
 * held here and no result is cached, so every read performs a fresh lookup. Because the class is
 * declared partial, its members may be spread over several declarations of ScriptLocalization in
 * the I2.Loc namespace.
 */
using UnityEngine;
using System;
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Each read of this getter calls GetTranslation again, because there is no backing field.
		/// If the manager's state changes between two reads, the second read can return different
		/// text. Nothing here checks the result, so whatever GetTranslation yields for this key,
		/// including for a term it cannot find, goes straight to the caller.
		/// </summary>
		public static string E_TransferOfferWithdrawn => LocalizationManager.GetTranslation("E_TransferOfferWithdrawn", true, 0, true, false, null, null);

		/// <summary>
		/// The trailing digit is part of the key text passed to GetTranslation. The lookup matches
		/// the whole string "E_TransferOfferReceived3", not a base key plus a number, so
		/// renumbering the property without editing the literal leaves the lookup unchanged.
		/// </summary>
		public static string E_TransferOfferReceived3 => LocalizationManager.GetTranslation("E_TransferOfferReceived3", true, 0, true, false, null, null);

		public static string E_TransferWindowClosed => LocalizationManager.GetTranslation("E_TransferWindowClosed", true, 0, true, false, null, null);

		public static string E_TransferWindowClosing => LocalizationManager.GetTranslation("E_TransferWindowClosing", true, 0, true, false, null, null);

		public static string E_TransferWindowOpenSummer => LocalizationManager.GetTranslation("E_TransferWindowOpenSummer", true, 0, true, false, null, null);

		public static string E_TransferWindowOpenWinter => LocalizationManager.GetTranslation("E_TransferWindowOpenWinter", true, 0, true, false, null, null);

		/// <summary>
		/// The property name matches its key, so the name can be used to find the matching term.
		/// Callers depend only on the identifier, while the lookup depends only on the literal; the
		/// two can be edited apart.
		/// </summary>
		public static string E_U23Game => LocalizationManager.GetTranslation("E_U23Game", true, 0, true, false, null, null);

		public static string E_U23ManagerSigningReq => LocalizationManager.GetTranslation("E_U23ManagerSigningReq", true, 0, true, false, null, null);

		/// <summary>
		/// This key differs from E_U23ManagerSigningReq only by its "SS" suffix. The two literals
		/// are separate keys, and each getter looks up its own key on its own.
		/// </summary>
		public static string E_U23ManagerSigningReqSS => LocalizationManager.GetTranslation("E_U23ManagerSigningReqSS", true, 0, true, false, null, null);

		public static string E_UnexpectedCosts => LocalizationManager.GetTranslation("E_UnexpectedCosts", true, 0, true, false, null, null);

		public static string E_UpgradeAcademyCompleted => LocalizationManager.GetTranslation("E_UpgradeAcademyCompleted", true, 0, true, false, null, null);

		public static string E_UpgradeAcademyConfirmed => LocalizationManager.GetTranslation("E_UpgradeAcademyConfirmed", true, 0, true, false, null, null);

		public static string E_UpgradeFacilitiesCompleted => LocalizationManager.GetTranslation("E_UpgradeFacilitiesCompleted", true, 0, true, false, null, null);

		public static string E_UpgradeFacilitiesConfirmed => LocalizationManager.GetTranslation("E_UpgradeFacilitiesConfirmed", true, 0, true, false, null, null);

		public static string E_UpgradeSeatingCompleted => LocalizationManager.GetTranslation("E_UpgradeSeatingCompleted", true, 0, true, false, null, null);

		public static string E_UpgradeSeatingConfirmed => LocalizationManager.GetTranslation("E_UpgradeSeatingConfirmed", true, 0, true, false, null, null);

		public static string E_UpgradeStadiumCompleted => LocalizationManager.GetTranslation("E_UpgradeStadiumCompleted", true, 0, true, false, null, null);

		public static string E_UpgradeStadiumConfirmed => LocalizationManager.GetTranslation("E_UpgradeStadiumConfirmed", true, 0, true, false, null, null);

		/// <summary>
		/// Every getter passes the same trailing arguments: true, 0, true, false, null, null. Only
		/// the key literal changes from line to line. Changing how one term is fetched means
		/// editing that line's arguments, and it affects only that property.
		/// </summary>
		public static string E_UpgradeTimescales => LocalizationManager.GetTranslation("E_UpgradeTimescales", true, 0, true, false, null, null);

		public static string E_UpgradeTrainingGCompleted => LocalizationManager.GetTranslation("E_UpgradeTrainingGCompleted", true, 0, true, false, null, null);

		public static string E_UpgradeTrainingGConfirmed => LocalizationManager.GetTranslation("E_UpgradeTrainingGConfirmed", true, 0, true, false, null, null);

		public static string E_WageBudgetIncreaseRequest => LocalizationManager.GetTranslation("E_WageBudgetIncreaseRequest", true, 0, true, false, null, null);

		/// <summary>
		/// Reading this property in a per-frame loop runs a full GetTranslation call each time. A
		/// caller that shows the same text repeatedly can store the returned string in a local and
		/// refresh it when it chooses.
		/// </summary>
		public static string E_WeeklyFinance => LocalizationManager.GetTranslation("E_WeeklyFinance", true, 0, true, false, null, null);

		public static string E_YouSackManagerBoardHappy => LocalizationManager.GetTranslation("E_YouSackManagerBoardHappy", true, 0, true, false, null, null);

		public static string E_YouSackManagerBoardNotHappy => LocalizationManager.GetTranslation("E_YouSackManagerBoardNotHappy", true, 0, true, false, null, null);

		public static string E_YourTransferBlocked => LocalizationManager.GetTranslation("E_YourTransferBlocked", true, 0, true, false, null, null);

		public static string E_YourTransferCompleted => LocalizationManager.GetTranslation("E_YourTransferCompleted", true, 0, true, false, null, null);

		public static string E_YourTransferFailed => LocalizationManager.GetTranslation("E_YourTransferFailed", true, 0, true, false, null, null);

		public static string E_YourTransferOfferAccepted => LocalizationManager.GetTranslation("E_YourTransferOfferAccepted", true, 0, true, false, null, null);

		public static string E_YouthPlayerPromoted => LocalizationManager.GetTranslation("E_YouthPlayerPromoted", true, 0, true, false, null, null);

		public static string E_YouthPlayerReleased => LocalizationManager.GetTranslation("E_YouthPlayerReleased", true, 0, true, false, null, null);

		/// <summary>
		/// Where a key contains spaces, the property name uses underscores in their place, because
		/// C# identifiers cannot hold spaces. For example, the key "Earn 500 coins by watching a
		/// short advert" becomes the property Earn_500_coins_by_watching_a_short_advert. The getter
		/// still passes the key with its spaces, so the key's text is what GetTranslation receives.
		/// </summary>
		public static string Earn_500_coins_by_watching_a_short_advert => LocalizationManager.GetTranslation("Earn 500 coins by watching a short advert", true, 0, true, false, null, null);

		public static string Earn_Coins => LocalizationManager.GetTranslation("Earn Coins", true, 0, true, false, null, null);

		/// <summary>
		/// EarnNewContract and EarnNewContractACH are two distinct keys. The "ACH" suffix is part
		/// of the second literal, and neither getter derives its result from the other.
		/// </summary>
		public static string EarnNewContract => LocalizationManager.GetTranslation("EarnNewContract", true, 0, true, false, null, null);

		public static string EarnNewContractACH => LocalizationManager.GetTranslation("EarnNewContractACH", true, 0, true, false, null, null);

		public static string EarnRevenue => LocalizationManager.GetTranslation("EarnRevenue", true, 0, true, false, null, null);

		/// <summary>
		/// The key "East Timorese" contains a space, so the identifier uses an underscore:
		/// East_Timorese. Searching the code for the key text will not find callers, which use the
		/// underscored name.
		/// </summary>
		public static string East_Timorese => LocalizationManager.GetTranslation("East Timorese", true, 0, true, false, null, null);

		public static string Easygoing => LocalizationManager.GetTranslation("Easygoing", true, 0, true, false, null, null);

		public static string Ecuadorean => LocalizationManager.GetTranslation("Ecuadorean", true, 0, true, false, null, null);

		public static string EditData => LocalizationManager.GetTranslation("EditData", true, 0, true, false, null, null);

		public static string EditSquad => LocalizationManager.GetTranslation("EditSquad", true, 0, true, false, null, null);

		public static string EditTeams => LocalizationManager.GetTranslation("EditTeams", true, 0, true, false, null, null);

		public static string EditTeamsBtn => LocalizationManager.GetTranslation("EditTeamsBtn", true, 0, true, false, null, null);

		public static string Editor => LocalizationManager.GetTranslation("Editor", true, 0, true, false, null, null);

		public static string EditorExplain1 => LocalizationManager.GetTranslation("EditorExplain1", true, 0, true, false, null, null);

		public static string Egyptian => LocalizationManager.GetTranslation("Egyptian", true, 0, true, false, null, null);

		public static string EmailAddress => LocalizationManager.GetTranslation("EmailAddress", true, 0, true, false, null, null);

		public static string Emirian => LocalizationManager.GetTranslation("Emirian", true, 0, true, false, null, null);

		/// <summary>
		/// The underscore here replaces the space in the key "End Call". Only the literal decides
		/// which term is fetched.
		/// </summary>
		public static string End_Call => LocalizationManager.GetTranslation("End Call", true, 0, true, false, null, null);

		/// <summary>
		/// The key "End Of Half" has a capital O, while "End of Season" two lines below has a
		/// lowercase o. The getters pass each literal exactly as written, so the capitalisation of
		/// each key must match its stored term.
		/// </summary>
		public static string End_Of_Half => LocalizationManager.GetTranslation("End Of Half", true, 0, true, false, null, null);

		public static string End_of_Season => LocalizationManager.GetTranslation("End of Season", true, 0, true, false, null, null);

		public static string EndSeasonContractDismiss => LocalizationManager.GetTranslation("EndSeasonContractDismiss", true, 0, true, false, null, null);

		public static string EndSeasonContractNewDeal => LocalizationManager.GetTranslation("EndSeasonContractNewDeal", true, 0, true, false, null, null);

		/// <summary>
		/// The "2Year" suffix makes this a separate key from EndSeasonContractNewDeal. Each of the
		/// EndSeason getters looks up its own literal, and none falls back to another.
		/// </summary>
		public static string EndSeasonContractNewDeal2Year => LocalizationManager.GetTranslation("EndSeasonContractNewDeal2Year", true, 0, true, false, null, null);

		public static string EndSeasonContractNoDeal => LocalizationManager.GetTranslation("EndSeasonContractNoDeal", true, 0, true, false, null, null);

		public static string EndSeasonExpireDismiss => LocalizationManager.GetTranslation("EndSeasonExpireDismiss", true, 0, true, false, null, null);

		public static string EndSeasonExpireNewDeal1Year => LocalizationManager.GetTranslation("EndSeasonExpireNewDeal1Year", true, 0, true, false, null, null);

		public static string EndSeasonExpireNewDeal2Year => LocalizationManager.GetTranslation("EndSeasonExpireNewDeal2Year", true, 0, true, false, null, null);

		/// <summary>
		/// EndSeasonReviewFinance1 through EndSeasonReviewFinance4 are four separate keys that
		/// share a prefix. The number sits inside each literal, so a caller picks one by property
		/// name, not by index.
		/// </summary>
		public static string EndSeasonReviewFinance1 => LocalizationManager.GetTranslation("EndSeasonReviewFinance1", true, 0, true, false, null, null);

		public static string EndSeasonReviewFinance2 => LocalizationManager.GetTranslation("EndSeasonReviewFinance2", true, 0, true, false, null, null);

		public static string EndSeasonReviewFinance3 => LocalizationManager.GetTranslation("EndSeasonReviewFinance3", true, 0, true, false, null, null);

		public static string EndSeasonReviewFinance4 => LocalizationManager.GetTranslation("EndSeasonReviewFinance4", true, 0, true, false, null, null);

		public static string EndSeasonReviewIntro => LocalizationManager.GetTranslation("EndSeasonReviewIntro", true, 0, true, false, null, null);

		public static string EndSeasonReviewTarget1 => LocalizationManager.GetTranslation("EndSeasonReviewTarget1", true, 0, true, false, null, null);

		public static string EndSeasonReviewTarget2 => LocalizationManager.GetTranslation("EndSeasonReviewTarget2", true, 0, true, false, null, null);

		public static string EndSeasonReviewTarget3 => LocalizationManager.GetTranslation("EndSeasonReviewTarget3", true, 0, true, false, null, null);

		/// <summary>
		/// This key has no spaces, so the property name and the key string are identical: England
		/// looks up "England".
		/// </summary>
		public static string England => LocalizationManager.GetTranslation("England", true, 0, true, false, null, null);

		public static string English => LocalizationManager.GetTranslation("English", true, 0, true, false, null, null);

		public static string EnrolCommercialManager => LocalizationManager.GetTranslation("EnrolCommercialManager", true, 0, true, false, null, null);

		public static string EnrolPhysio => LocalizationManager.GetTranslation("EnrolPhysio", true, 0, true, false, null, null);

		public static string EnrolStaff => LocalizationManager.GetTranslation("EnrolStaff", true, 0, true, false, null, null);

		/// <summary>
		/// The key "Enter Club Name" has two spaces, and the property Enter_Club_Name has two
		/// underscores, one for each. Multi-word keys keep their word order and letter case in the
		/// identifier.
		/// </summary>
		public static string Enter_Club_Name => LocalizationManager.GetTranslation("Enter Club Name", true, 0, true, false, null, null);

		public static string Enter_Details => LocalizationManager.GetTranslation("Enter Details", true, 0, true, false, null, null);

		public static string Enter_Ground_Name => LocalizationManager.GetTranslation("Enter Ground Name", true, 0, true, false, null, null);

		public static string Enter_Name => LocalizationManager.GetTranslation("Enter Name", true, 0, true, false, null, null);

		public static string Enter_Nationality => LocalizationManager.GetTranslation("Enter Nationality", true, 0, true, false, null, null);

		public static string Enter_Your_Name => LocalizationManager.GetTranslation("Enter Your Name", true, 0, true, false, null, null);

		public static string EnterEmailAndPassword => LocalizationManager.GetTranslation("EnterEmailAndPassword", true, 0, true, false, null, null);

		public static string EnterFileName => LocalizationManager.GetTranslation("EnterFileName", true, 0, true, false, null, null);

		/// <summary>
		/// Equatoguinean and Equatorial_Guinean look up two different keys, "Equatoguinean" and
		/// "Equatorial Guinean". Both getters exist side by side, and each returns only its own
		/// term.
		/// </summary>
		public static string Equatoguinean => LocalizationManager.GetTranslation("Equatoguinean", true, 0, true, false, null, null);

		public static string Equatorial_Guinean => LocalizationManager.GetTranslation("Equatorial Guinean", true, 0, true, false, null, null);

		public static string Eritrean => LocalizationManager.GetTranslation("Eritrean", true, 0, true, false, null, null);

		public static string Erratic => LocalizationManager.GetTranslation("Erratic", true, 0, true, false, null, null);

		public static string ErrorPasswordsDontMatch => LocalizationManager.GetTranslation("ErrorPasswordsDontMatch", true, 0, true, false, null, null);

		/// <summary>
		/// "Est Fan Base" and "Est Value" are separate keys that share the word "Est". Their
		/// identifiers differ only after the first underscore.
		/// </summary>
		public static string Est_Fan_Base => LocalizationManager.GetTranslation("Est Fan Base", true, 0, true, false, null, null);

		public static string Est_Value => LocalizationManager.GetTranslation("Est Value", true, 0, true, false, null, null);

		/// <summary>
		/// EstablishU23Side is fetched with exactly the literal "EstablishU23Side", including the
		/// digits.
		/// </summary>
		public static string EstablishU23Side => LocalizationManager.GetTranslation("EstablishU23Side", true, 0, true, false, null, null);

		public static string EstablishedPlayers => LocalizationManager.GetTranslation("EstablishedPlayers", true, 0, true, false, null, null);

		public static string EstablishedPlayersOlder => LocalizationManager.GetTranslation("EstablishedPlayersOlder", true, 0, true, false, null, null);

		/// <summary>
		/// A long key with several spaces, "Estimated Annual Commercial Revenue", is mapped the
		/// same way: each space becomes an underscore in Estimated_Annual_Commercial_Revenue.
		/// </summary>
		public static string Estimated_Annual_Commercial_Revenue => LocalizationManager.GetTranslation("Estimated Annual Commercial Revenue", true, 0, true, false, null, null);

		public static string EstimatedNewRevPerHeadAmount => LocalizationManager.GetTranslation("EstimatedNewRevPerHeadAmount", true, 0, true, false, null, null);

		public static string Estonian => LocalizationManager.GetTranslation("Estonian", true, 0, true, false, null, null);

		public static string Ethiopian => LocalizationManager.GetTranslation("Ethiopian", true, 0, true, false, null, null);

		public static string EuropaLeague => LocalizationManager.GetTranslation("EuropaLeague", true, 0, true, false, null, null);

		public static string Excellent => LocalizationManager.GetTranslation("Excellent", true, 0, true, false, null, null);

		public static string Exitwarning => LocalizationManager.GetTranslation("Exitwarning", true, 0, true, false, null, null);

		/// <summary>
		/// Exp passes the three-letter key "Exp". Short keys work like long ones here; the getter
		/// does no expansion or prefixing of the literal.
		/// </summary>
		public static string Exp => LocalizationManager.GetTranslation("Exp", true, 0, true, false, null, null);

		public static string Expectant => LocalizationManager.GetTranslation("Expectant", true, 0, true, false, null, null);

		public static string Expectations => LocalizationManager.GetTranslation("Expectations", true, 0, true, false, null, null);

		public static string Expected_Return => LocalizationManager.GetTranslation("Expected Return", true, 0, true, false, null, null);

		public static string Expedite => LocalizationManager.GetTranslation("Expedite", true, 0, true, false, null, null);

		public static string ExpediteRequest => LocalizationManager.GetTranslation("ExpediteRequest", true, 0, true, false, null, null);

		public static string ExpeditingDevelopmentSpeedUp => LocalizationManager.GetTranslation("ExpeditingDevelopmentSpeedUp", true, 0, true, false, null, null);

		public static string Experience => LocalizationManager.GetTranslation("Experience", true, 0, true, false, null, null);

		/// <summary>
		/// Expired and Expires are separate keys that differ in their last letter, and each getter
		/// fetches only its own.
		/// </summary>
		public static string Expired => LocalizationManager.GetTranslation("Expired", true, 0, true, false, null, null);

		public static string Expires => LocalizationManager.GetTranslation("Expires", true, 0, true, false, null, null);

		public static string ExpiryShort => LocalizationManager.GetTranslation("ExpiryShort", true, 0, true, false, null, null);

		public static string Export => LocalizationManager.GetTranslation("Export", true, 0, true, false, null, null);

		/// <summary>
		/// This getter passes the single-character key "F" to GetTranslation.
		/// </summary>
		public static string F => LocalizationManager.GetTranslation("F", true, 0, true, false, null, null);

		public static string FBFullBacks => LocalizationManager.GetTranslation("FBFullBacks", true, 0, true, false, null, null);

		/// <summary>
		/// The FKC_ getters each pass their own numbered literal. The number is part of the key
		/// string, and no code here builds a key from a prefix and a number at runtime.
		/// </summary>
		public static string FKC_1 => LocalizationManager.GetTranslation("FKC_1", true, 0, true, false, null, null);

		public static string FKC_2 => LocalizationManager.GetTranslation("FKC_2", true, 0, true, false, null, null);

		public static string FKC_3 => LocalizationManager.GetTranslation("FKC_3", true, 0, true, false, null, null);

		public static string FKC_4 => LocalizationManager.GetTranslation("FKC_4", true, 0, true, false, null, null);

		public static string FKC_5 => LocalizationManager.GetTranslation("FKC_5", true, 0, true, false, null, null);

		public static string FKC_6 => LocalizationManager.GetTranslation("FKC_6", true, 0, true, false, null, null);

		public static string FKC_7 => LocalizationManager.GetTranslation("FKC_7", true, 0, true, false, null, null);

		public static string FKR_1 => LocalizationManager.GetTranslation("FKR_1", true, 0, true, false, null, null);

		public static string FKR_2 => LocalizationManager.GetTranslation("FKR_2", true, 0, true, false, null, null);

		public static string FKR_3 => LocalizationManager.GetTranslation("FKR_3", true, 0, true, false, null, null);

		public static string FKR_4 => LocalizationManager.GetTranslation("FKR_4", true, 0, true, false, null, null);

		public static string FKR_5 => LocalizationManager.GetTranslation("FKR_5", true, 0, true, false, null, null);

		public static string FKS_1 => LocalizationManager.GetTranslation("FKS_1", true, 0, true, false, null, null);

		/// <summary>
		/// FKS_10 and FKS_11 sit between FKS_1 and FKS_2 because of where they are placed in the
		/// class. Position in the class has no effect on lookup; each getter depends only on its
		/// own literal.
		/// </summary>
		public static string FKS_10 => LocalizationManager.GetTranslation("FKS_10", true, 0, true, false, null, null);

		public static string FKS_11 => LocalizationManager.GetTranslation("FKS_11", true, 0, true, false, null, null);

		public static string FKS_2 => LocalizationManager.GetTranslation("FKS_2", true, 0, true, false, null, null);

		public static string FKS_3 => LocalizationManager.GetTranslation("FKS_3", true, 0, true, false, null, null);

		public static string FKS_4 => LocalizationManager.GetTranslation("FKS_4", true, 0, true, false, null, null);

		public static string FKS_5 => LocalizationManager.GetTranslation("FKS_5", true, 0, true, false, null, null);

		public static string FKS_6 => LocalizationManager.GetTranslation("FKS_6", true, 0, true, false, null, null);

		public static string FKS_7 => LocalizationManager.GetTranslation("FKS_7", true, 0, true, false, null, null);

		public static string FKS_8 => LocalizationManager.GetTranslation("FKS_8", true, 0, true, false, null, null);

		public static string FKS_9 => LocalizationManager.GetTranslation("FKS_9", true, 0, true, false, null, null);

		/// <summary>
		/// FKY_1 through FKY_5 follow the same pattern as the other FK families: one getter per
		/// literal, with the same fixed trailing arguments.
		/// </summary>
		public static string FKY_1 => LocalizationManager.GetTranslation("FKY_1", true, 0, true, false, null, null);

		public static string FKY_2 => LocalizationManager.GetTranslation("FKY_2", true, 0, true, false, null, null);

		public static string FKY_3 => LocalizationManager.GetTranslation("FKY_3", true, 0, true, false, null, null);

		public static string FKY_4 => LocalizationManager.GetTranslation("FKY_4", true, 0, true, false, null, null);

		public static string FKY_5 => LocalizationManager.GetTranslation("FKY_5", true, 0, true, false, null, null);

		/// <summary>
		/// FOR and For, declared further down, are separate members. C# identifiers are
		/// case-sensitive, and the keys "FOR" and "For" differ only in case, so each getter passes
		/// its own spelling.
		/// </summary>
		public static string FOR => LocalizationManager.GetTranslation("FOR", true, 0, true, false, null, null);

		/// <summary>
		/// The key "FREE COINS" is upper case with a space, so the property is FREE_COINS. The case
		/// of the identifier follows the key exactly.
		/// </summary>
		public static string FREE_COINS => LocalizationManager.GetTranslation("FREE COINS", true, 0, true, false, null, null);

		public static string FT => LocalizationManager.GetTranslation("FT", true, 0, true, false, null, null);

		public static string Facilities => LocalizationManager.GetTranslation("Facilities", true, 0, true, false, null, null);

		public static string FacilitiesAtStadiumRatedAs => LocalizationManager.GetTranslation("FacilitiesAtStadiumRatedAs", true, 0, true, false, null, null);

		/// <summary>
		/// Fan_Confidence looks up "Fan Confidence", and Fans_Confidence a few lines below looks up
		/// "Fans Confidence". These are two literals and two separate lookups.
		/// </summary>
		public static string Fan_Confidence => LocalizationManager.GetTranslation("Fan Confidence", true, 0, true, false, null, null);

		public static string FanBoostRequest => LocalizationManager.GetTranslation("FanBoostRequest", true, 0, true, false, null, null);

		public static string Fans_Confidence => LocalizationManager.GetTranslation("Fans Confidence", true, 0, true, false, null, null);

		public static string FeeAgreed => LocalizationManager.GetTranslation("FeeAgreed", true, 0, true, false, null, null);

		public static string Fijian => LocalizationManager.GetTranslation("Fijian", true, 0, true, false, null, null);

		public static string Filipino => LocalizationManager.GetTranslation("Filipino", true, 0, true, false, null, null);

		public static string Filter_List => LocalizationManager.GetTranslation("Filter List", true, 0, true, false, null, null);

		public static string Final => LocalizationManager.GetTranslation("Final", true, 0, true, false, null, null);

		/// <summary>
		/// FinalOffer looks up its own literal and is not built from Final plus another word. Each
		/// getter is a separate GetTranslation call.
		/// </summary>
		public static string FinalOffer => LocalizationManager.GetTranslation("FinalOffer", true, 0, true, false, null, null);

		public static string Finances => LocalizationManager.GetTranslation("Finances", true, 0, true, false, null, null);

		public static string Financial_Budgets => LocalizationManager.GetTranslation("Financial Budgets", true, 0, true, false, null, null);

		/// <summary>
		/// The key "Financial Fair Play" has two spaces, so Financial_Fair_Play has two
		/// underscores.
		/// </summary>
		public static string Financial_Fair_Play => LocalizationManager.GetTranslation("Financial Fair Play", true, 0, true, false, null, null);

		public static string Financial_Health => LocalizationManager.GetTranslation("Financial Health", true, 0, true, false, null, null);

		public static string Financial_Snapshot => LocalizationManager.GetTranslation("Financial Snapshot", true, 0, true, false, null, null);

		public static string FindOutMore => LocalizationManager.GetTranslation("FindOutMore", true, 0, true, false, null, null);

		public static string FinePlayer => LocalizationManager.GetTranslation("FinePlayer", true, 0, true, false, null, null);

		public static string Finish_Avatar => LocalizationManager.GetTranslation("Finish Avatar", true, 0, true, false, null, null);

		/// <summary>
		/// This key is a full sentence, "Finish all existing scout searches by next day". The
		/// identifier copies it word for word with underscores, so changing the term's key means
		/// renaming the property to keep the two in step.
		/// </summary>
		public static string Finish_all_existing_scout_searches_by_next_day => LocalizationManager.GetTranslation("Finish all existing scout searches by next day", true, 0, true, false, null, null);

		public static string Finishing => LocalizationManager.GetTranslation("Finishing", true, 0, true, false, null, null);

		public static string Finnish => LocalizationManager.GetTranslation("Finnish", true, 0, true, false, null, null);

		public static string FireBeforeHire => LocalizationManager.GetTranslation("FireBeforeHire", true, 0, true, false, null, null);

		public static string FireManagerAfterLosingStreak => LocalizationManager.GetTranslation("FireManagerAfterLosingStreak", true, 0, true, false, null, null);

		/// <summary>
		/// FireManagerAfterLosingStreakACH and the line above it are separate keys; the "ACH"
		/// suffix is part of this literal alone.
		/// </summary>
		public static string FireManagerAfterLosingStreakACH => LocalizationManager.GetTranslation("FireManagerAfterLosingStreakACH", true, 0, true, false, null, null);

		public static string First_Name => LocalizationManager.GetTranslation("First Name", true, 0, true, false, null, null);

		public static string First_String => LocalizationManager.GetTranslation("First String", true, 0, true, false, null, null);

		public static string FirstRound => LocalizationManager.GetTranslation("FirstRound", true, 0, true, false, null, null);

		public static string FirstWin => LocalizationManager.GetTranslation("FirstWin", true, 0, true, false, null, null);

		public static string Fitness => LocalizationManager.GetTranslation("Fitness", true, 0, true, false, null, null);

		/// <summary>
		/// "Fixtures And Results" and "Fixtures Results", two lines below, are separate keys. Each
		/// getter returns only the term for its own literal.
		/// </summary>
		public static string Fixtures_And_Results => LocalizationManager.GetTranslation("Fixtures And Results", true, 0, true, false, null, null);

		public static string Fixtures_Results => LocalizationManager.GetTranslation("Fixtures Results", true, 0, true, false, null, null);

		public static string Flexible => LocalizationManager.GetTranslation("Flexible", true, 0, true, false, null, null);

		public static string Follow_Club_Soccer_Director_on_Twitter => LocalizationManager.GetTranslation("Follow Club Soccer Director on Twitter", true, 0, true, false, null, null);

		public static string Follow_Us => LocalizationManager.GetTranslation("Follow Us", true, 0, true, false, null, null);

		public static string Football_Staff_Wages => LocalizationManager.GetTranslation("Football Staff Wages", true, 0, true, false, null, null);

		public static string For => LocalizationManager.GetTranslation("For", true, 0, true, false, null, null);

		/// <summary>
		/// ForHeader is its own key, not For with a modifier applied. Each of FOR, For and
		/// ForHeader makes a separate GetTranslation call.
		/// </summary>
		public static string ForHeader => LocalizationManager.GetTranslation("ForHeader", true, 0, true, false, null, null);

		public static string Form => LocalizationManager.GetTranslation("Form", true, 0, true, false, null, null);

		public static string Formation => LocalizationManager.GetTranslation("Formation", true, 0, true, false, null, null);

		public static string Fouls => LocalizationManager.GetTranslation("Fouls", true, 0, true, false, null, null);

		public static string FracturedAnkle => LocalizationManager.GetTranslation("FracturedAnkle", true, 0, true, false, null, null);

		public static string FracturedMetatarsal => LocalizationManager.GetTranslation("FracturedMetatarsal", true, 0, true, false, null, null);

		public static string France => LocalizationManager.GetTranslation("France", true, 0, true, false, null, null);

		/// <summary>
		/// The key "Free if Rep hits 75" holds digits and spaces, and the identifier keeps both the
		/// words and the number. The value 75 is plain text inside the key; no code here reads or
		/// compares it.
		/// </summary>
		public static string Free_if_Rep_hits_75 => LocalizationManager.GetTranslation("Free if Rep hits 75", true, 0, true, false, null, null);

		/// <summary>
		/// The identifier copies the key "Free is Rep hits 60" word for word. The getter passes
		/// this literal, so it is the exact string GetTranslation receives.
		/// </summary>
		public static string Free_is_Rep_hits_60 => LocalizationManager.GetTranslation("Free is Rep hits 60", true, 0, true, false, null, null);

		public static string FreeAgent => LocalizationManager.GetTranslation("FreeAgent", true, 0, true, false, null, null);

		public static string FreeAgents => LocalizationManager.GetTranslation("FreeAgents", true, 0, true, false, null, null);

		public static string FreeKickShort => LocalizationManager.GetTranslation("FreeKickShort", true, 0, true, false, null, null);

		public static string French => LocalizationManager.GetTranslation("French", true, 0, true, false, null, null);

		public static string Friday => LocalizationManager.GetTranslation("Friday", true, 0, true, false, null, null);

		public static string Friendly => LocalizationManager.GetTranslation("Friendly", true, 0, true, false, null, null);

		/// <summary>
		/// FriendlyGameSelect and FriendlyShort are separate keys from Friendly. Each getter passes
		/// its full literal.
		/// </summary>
		public static string FriendlyGameSelect => LocalizationManager.GetTranslation("FriendlyGameSelect", true, 0, true, false, null, null);

		public static string FriendlyShort => LocalizationManager.GetTranslation("FriendlyShort", true, 0, true, false, null, null);

		public static string From => LocalizationManager.GetTranslation("From", true, 0, true, false, null, null);

		public static string FullBackShort => LocalizationManager.GetTranslation("FullBackShort", true, 0, true, false, null, null);

		/// <summary>
		/// FullRestartSubText and FullRestartTitle are two keys with a shared prefix, and each is
		/// fetched separately on every read.
		/// </summary>
		public static string FullRestartSubText => LocalizationManager.GetTranslation("FullRestartSubText", true, 0, true, false, null, null);

		public static string FullRestartTitle => LocalizationManager.GetTranslation("FullRestartTitle", true, 0, true, false, null, null);

		public static string FullStrength => LocalizationManager.GetTranslation("FullStrength", true, 0, true, false, null, null);

		public static string FullyUpgraded => LocalizationManager.GetTranslation("FullyUpgraded", true, 0, true, false, null, null);

		/// <summary>
		/// Lower-case words inside a key stay lower case in the identifier: "Funds Spent transfers
		/// development" becomes Funds_Spent_transfers_development.
		/// </summary>
		public static string Funds_Spent_transfers_development => LocalizationManager.GetTranslation("Funds Spent transfers development", true, 0, true, false, null, null);

		public static string FundsAvailableAmount => LocalizationManager.GetTranslation("FundsAvailableAmount", true, 0, true, false, null, null);

		/// <summary>
		/// The key "G Sharp" has one space, so the property name is G_Sharp.
		/// </summary>
		public static string G_Sharp => LocalizationManager.GetTranslation("G Sharp", true, 0, true, false, null, null);

		/// <summary>
		/// This getter passes the two-letter key "GA" to GetTranslation.
		/// </summary>
		public static string GA => LocalizationManager.GetTranslation("GA", true, 0, true, false, null, null);

		/// <summary>
		/// This getter passes the two-letter key "GD" to GetTranslation.
		/// </summary>
		public static string GD => LocalizationManager.GetTranslation("GD", true, 0, true, false, null, null);
	}
}
