/*
 * Serves a fixed list of translated strings as static read-only properties. Each getter passes a
 * string literal key to LocalizationManager.GetTranslation and returns whatever that call gives
 * back, unchanged. The class holds no fields and caches nothing, so every read of a property
 * performs a fresh lookup, and no call order or setup step is needed within this class. The
 * literal, not the property name, decides which entry is fetched. Where a key holds a space or a
 * hyphen, the property name uses an underscore in its place so that it forms a legal C#
 * identifier.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{

		/// <summary>
		/// Every property below has the same shape: a getter whose body is a single GetTranslation
		/// call with a constant key. The getter stores nothing, so a caller that copies the
		/// returned string into a field keeps that one result, while reading the property again
		/// repeats the lookup. Adding a new string means adding one more line of this same form,
		/// with a key that exists in the translation data.
		/// </summary>
		public static string NewsSubTextFansUnrest { get { return LocalizationManager.GetTranslation("NewsSubTextFansUnrest"); } }
		public static string NewsSubTextLeaveClubToJoinClub { get { return LocalizationManager.GetTranslation("NewsSubTextLeaveClubToJoinClub"); } }
		public static string NewsSubTextManagerAdmitsRelegationFears { get { return LocalizationManager.GetTranslation("NewsSubTextManagerAdmitsRelegationFears"); } }
		public static string NewsSubTextManagerAdmitsWeInDogFight { get { return LocalizationManager.GetTranslation("NewsSubTextManagerAdmitsWeInDogFight"); } }
		/// <summary>
		/// The literal here matches the property name character for character, but the two are not
		/// linked. Renaming the property with a refactoring tool leaves the looked-up key as it
		/// was. Editing the literal instead changes which entry is fetched, so the translation data
		/// must hold that exact text as a key.
		/// </summary>
		public static string NewsSubTextManagerBemonasInjuries { get { return LocalizationManager.GetTranslation("NewsSubTextManagerBemonasInjuries"); } }
		public static string NewsSubTextManagerResigns { get { return LocalizationManager.GetTranslation("NewsSubTextManagerResigns"); } }
		public static string NewsSubTextManagerSackingRumour { get { return LocalizationManager.GetTranslation("NewsSubTextManagerSackingRumour"); } }
		public static string NewsSubTextManagerleaves { get { return LocalizationManager.GetTranslation("NewsSubTextManagerleaves"); } }
		public static string NewsSubTextManagerofMonth { get { return LocalizationManager.GetTranslation("NewsSubTextManagerofMonth"); } }
		/// <summary>
		/// NewsSubTextManagersacked1 and NewsSubTextManagersacked3 are independent properties with
		/// independent keys. Nothing in this class relates them by number or offers an indexer, so
		/// code that wants to choose between numbered variants has to name the property directly or
		/// keep its own mapping.
		/// </summary>
		public static string NewsSubTextManagersacked1 { get { return LocalizationManager.GetTranslation("NewsSubTextManagersacked1"); } }
		public static string NewsSubTextManagersacked3 { get { return LocalizationManager.GetTranslation("NewsSubTextManagersacked3"); } }
		public static string NewsSubTextNewAcademyFacilitiesOpen { get { return LocalizationManager.GetTranslation("NewsSubTextNewAcademyFacilitiesOpen"); } }
		public static string NewsSubTextNewManagerAppointment1 { get { return LocalizationManager.GetTranslation("NewsSubTextNewManagerAppointment1"); } }
		public static string NewsSubTextNewManagerAppointment3 { get { return LocalizationManager.GetTranslation("NewsSubTextNewManagerAppointment3"); } }
		/// <summary>
		/// The numbered suffix is part of the key string itself. GetTranslation receives
		/// "NewsSubTextNewSigningFans1" as one whole literal, and the getter does no formatting or
		/// concatenation to build it.
		/// </summary>
		public static string NewsSubTextNewSigningFans1 { get { return LocalizationManager.GetTranslation("NewsSubTextNewSigningFans1"); } }
		public static string NewsSubTextNewSigningFans3 { get { return LocalizationManager.GetTranslation("NewsSubTextNewSigningFans3"); } }
		public static string NewsSubTextNewTrainingGroundOpen { get { return LocalizationManager.GetTranslation("NewsSubTextNewTrainingGroundOpen"); } }
		public static string NewsSubTextOtherManagerSacked { get { return LocalizationManager.GetTranslation("NewsSubTextOtherManagerSacked"); } }
		public static string NewsSubTextPlayerSold { get { return LocalizationManager.GetTranslation("NewsSubTextPlayerSold"); } }
		public static string NewsSubTextPoorResult1 { get { return LocalizationManager.GetTranslation("NewsSubTextPoorResult1"); } }
		/// <summary>
		/// These two keys differ in the casing of their last words, NotDirectLong against
		/// Notpassing. The getter passes each literal exactly as written, so the key stored with
		/// the translation must be spelled and cased the same way for the lookup to find it.
		/// </summary>
		public static string NewsSubTextPoorStyleNotDirectLong { get { return LocalizationManager.GetTranslation("NewsSubTextPoorStyleNotDirectLong"); } }
		public static string NewsSubTextPoorStyleNotpassing { get { return LocalizationManager.GetTranslation("NewsSubTextPoorStyleNotpassing"); } }
		public static string NewsSubTextSquadnotgoodenough { get { return LocalizationManager.GetTranslation("NewsSubTextSquadnotgoodenough"); } }
		public static string NewsSubTextTeamLosesCupGameToLowRankedTeam { get { return LocalizationManager.GetTranslation("NewsSubTextTeamLosesCupGameToLowRankedTeam"); } }
		public static string NewsSubTextTeamLosesInSemiFinalOfAnyCup { get { return LocalizationManager.GetTranslation("NewsSubTextTeamLosesInSemiFinalOfAnyCup"); } }
		public static string NewsSubTextTeamPromoted { get { return LocalizationManager.GetTranslation("NewsSubTextTeamPromoted"); } }
		public static string NewsSubTextTeamWinsCups { get { return LocalizationManager.GetTranslation("NewsSubTextTeamWinsCups"); } }
		public static string NewsSubTextTeamwinsLeague { get { return LocalizationManager.GetTranslation("NewsSubTextTeamwinsLeague"); } }
		public static string NewsSubTextTicketPricesChange { get { return LocalizationManager.GetTranslation("NewsSubTextTicketPricesChange"); } }
		public static string NewsSubTextYouAppointed { get { return LocalizationManager.GetTranslation("NewsSubTextYouAppointed"); } }
		public static string NewsSubTextYouAppointedCreatedClub { get { return LocalizationManager.GetTranslation("NewsSubTextYouAppointedCreatedClub"); } }
		public static string NewsSubTextYouAppointednew { get { return LocalizationManager.GetTranslation("NewsSubTextYouAppointednew"); } }
		public static string NewsSubTextYouthPlayerPromoted { get { return LocalizationManager.GetTranslation("NewsSubTextYouthPlayerPromoted"); } }
		/// <summary>
		/// From here the prefix is NewsSub rather than NewsSubText, and the literal follows the
		/// property. The two prefixes name different keys, so swapping one for the other in a
		/// literal would point the lookup at a different entry.
		/// </summary>
		public static string NewsSubWinlessRun { get { return LocalizationManager.GetTranslation("NewsSubWinlessRun"); } }
		public static string NewsSubWinstreak { get { return LocalizationManager.GetTranslation("NewsSubWinstreak"); } }
		public static string NewsSubYouJobReject { get { return LocalizationManager.GetTranslation("NewsSubYouJobReject"); } }
		public static string NewsSubunbeatonrun { get { return LocalizationManager.GetTranslation("NewsSubunbeatonrun"); } }
		public static string NewsbarTopPlayer { get { return LocalizationManager.GetTranslation("NewsbarTopPlayer"); } }
		public static string NewspaperTitlePageAndDate { get { return LocalizationManager.GetTranslation("NewspaperTitlePageAndDate"); } }
		public static string Next { get { return LocalizationManager.GetTranslation("Next"); } }
		/// <summary>
		/// This is the first key in this class that contains a space. The literal is "Next Match"
		/// while the property is Next_Match, because a C# identifier cannot hold a space. From here
		/// on, the identifier is not always the key, so search for the quoted string when matching
		/// a property against translation data.
		/// </summary>
		public static string Next_Match { get { return LocalizationManager.GetTranslation("Next Match"); } }
		/// <summary>
		/// The key "Ni-Vanuatu" holds a hyphen, which an identifier also cannot contain, so it too
		/// becomes an underscore in the property name. Under this rule the keys "A B" and "A-B"
		/// would both map to the identifier A_B, so two such keys could not each get a property in
		/// this form.
		/// </summary>
		public static string Ni_Vanuatu { get { return LocalizationManager.GetTranslation("Ni-Vanuatu"); } }
		public static string Nicaraguan { get { return LocalizationManager.GetTranslation("Nicaraguan"); } }
		public static string Nigerian { get { return LocalizationManager.GetTranslation("Nigerian"); } }
		public static string Nigerien { get { return LocalizationManager.GetTranslation("Nigerien"); } }
		public static string No_Thanks { get { return LocalizationManager.GetTranslation("No Thanks"); } }
		public static string NoInterestInJoiningClubOfYourSize { get { return LocalizationManager.GetTranslation("NoInterestInJoiningClubOfYourSize"); } }
		public static string NoManagerIntroduction { get { return LocalizationManager.GetTranslation("NoManagerIntroduction"); } }
		/// <summary>
		/// NoMoreOffersCanBeMadeToday and NoMoreOffersToday are separate keys with separate
		/// getters, even though one name contains the other. No prefix matching takes place, and
		/// each literal is passed whole.
		/// </summary>
		public static string NoMoreOffersCanBeMadeToday { get { return LocalizationManager.GetTranslation("NoMoreOffersCanBeMadeToday"); } }
		public static string NoMoreOffersToday { get { return LocalizationManager.GetTranslation("NoMoreOffersToday"); } }
		public static string None { get { return LocalizationManager.GetTranslation("None"); } }
		public static string NormalSearch { get { return LocalizationManager.GetTranslation("NormalSearch"); } }
		public static string North_Korean { get { return LocalizationManager.GetTranslation("North Korean"); } }
		public static string Northern_Irish { get { return LocalizationManager.GetTranslation("Northern Irish"); } }
		public static string Norwegian { get { return LocalizationManager.GetTranslation("Norwegian"); } }
		/// <summary>
		/// Multi-word keys are converted one space at a time. "Not In Managers Plans Consider
		/// Selling" has five spaces, so the identifier has five underscores. Each word keeps its
		/// capitalisation from the key.
		/// </summary>
		public static string Not_In_Managers_Plans_Consider_Selling { get { return LocalizationManager.GetTranslation("Not In Managers Plans Consider Selling"); } }
		public static string Not_Sure { get { return LocalizationManager.GetTranslation("Not Sure"); } }
		public static string NotAcceptingOffersForPlayerNow { get { return LocalizationManager.GetTranslation("NotAcceptingOffersForPlayerNow"); } }
		public static string NotAcceptingOffersFromYouAtThisTime { get { return LocalizationManager.GetTranslation("NotAcceptingOffersFromYouAtThisTime"); } }
		public static string NotApplicable { get { return LocalizationManager.GetTranslation("NotApplicable"); } }
		public static string NotEnoughBudget { get { return LocalizationManager.GetTranslation("NotEnoughBudget"); } }
		public static string NotNow { get { return LocalizationManager.GetTranslation("NotNow"); } }
		public static string Nothing { get { return LocalizationManager.GetTranslation("Nothing"); } }
		public static string NumDays { get { return LocalizationManager.GetTranslation("NumDays"); } }
		public static string NumYears { get { return LocalizationManager.GetTranslation("NumYears"); } }
		/// <summary>
		/// OFF and ON are all-capital keys, and their property names repeat them exactly. No case
		/// folding happens in this class, so these fetch different entries from any mixed-case key
		/// with the same letters.
		/// </summary>
		public static string OFF { get { return LocalizationManager.GetTranslation("OFF"); } }
		public static string ON { get { return LocalizationManager.GetTranslation("ON"); } }
		/// <summary>
		/// Upper-case keys with spaces follow the same rule: "OTHER AREAS" becomes OTHER_AREAS.
		/// </summary>
		public static string OTHER_AREAS { get { return LocalizationManager.GetTranslation("OTHER AREAS"); } }
		public static string OUT { get { return LocalizationManager.GetTranslation("OUT"); } }
		public static string Off_Target { get { return LocalizationManager.GetTranslation("Off Target"); } }
		public static string Offer_Contract { get { return LocalizationManager.GetTranslation("Offer Contract"); } }
		public static string Offer_Pro_Contract { get { return LocalizationManager.GetTranslation("Offer Pro Contract"); } }
		public static string Offer_to_Clubs { get { return LocalizationManager.GetTranslation("Offer to Clubs"); } }
		public static string OfferForPlayerPending { get { return LocalizationManager.GetTranslation("OfferForPlayerPending"); } }
		public static string OfferForStaffMemberPending { get { return LocalizationManager.GetTranslation("OfferForStaffMemberPending"); } }
		public static string Offerreceived { get { return LocalizationManager.GetTranslation("Offerreceived"); } }
		public static string Okay { get { return LocalizationManager.GetTranslation("Okay"); } }
		public static string OldAge { get { return LocalizationManager.GetTranslation("OldAge"); } }
		public static string Omani { get { return LocalizationManager.GetTranslation("Omani"); } }
		public static string OnLoan { get { return LocalizationManager.GetTranslation("OnLoan"); } }
		public static string OnLoanFrom { get { return LocalizationManager.GetTranslation("OnLoanFrom"); } }
		public static string OnLoanTo { get { return LocalizationManager.GetTranslation("OnLoanTo"); } }
		public static string Opening_Balance { get { return LocalizationManager.GetTranslation("Opening Balance"); } }
		public static string Option_A { get { return LocalizationManager.GetTranslation("Option A"); } }
		public static string Options { get { return LocalizationManager.GetTranslation("Options"); } }
		/// <summary>
		/// The four OridnalIndicator properties (Nd, Rd, St, Th) each fetch one separate entry.
		/// This class has no method that takes a number and picks one of them, so that choice has
		/// to be made by the caller.
		/// </summary>
		public static string OridnalIndicatorNd { get { return LocalizationManager.GetTranslation("OridnalIndicatorNd"); } }
		public static string OridnalIndicatorRd { get { return LocalizationManager.GetTranslation("OridnalIndicatorRd"); } }
		public static string OridnalIndicatorSt { get { return LocalizationManager.GetTranslation("OridnalIndicatorSt"); } }
		public static string OridnalIndicatorTh { get { return LocalizationManager.GetTranslation("OridnalIndicatorTh"); } }
		public static string OrientationText { get { return LocalizationManager.GetTranslation("OrientationText"); } }
		public static string OrientationadviceLand { get { return LocalizationManager.GetTranslation("OrientationadviceLand"); } }
		public static string OrientationadvicePort { get { return LocalizationManager.GetTranslation("OrientationadvicePort"); } }
		public static string Other { get { return LocalizationManager.GetTranslation("Other"); } }
		public static string Other_Income { get { return LocalizationManager.GetTranslation("Other Income"); } }
		public static string Other_Operating_Costs { get { return LocalizationManager.GetTranslation("Other Operating Costs"); } }
		public static string Other_Wages { get { return LocalizationManager.GetTranslation("Other Wages"); } }
		public static string OurRecommendenationAmount { get { return LocalizationManager.GetTranslation("OurRecommendenationAmount"); } }
		public static string Out_Pos_Mentality { get { return LocalizationManager.GetTranslation("Out Pos Mentality"); } }
		public static string Out_of_Possession { get { return LocalizationManager.GetTranslation("Out of Possession"); } }
		/// <summary>
		/// OverBudget1 and OverBudget2 are two fixed keys. Each getter always requests the same
		/// literal, whatever game state exists when it is read.
		/// </summary>
		public static string OverBudget1 { get { return LocalizationManager.GetTranslation("OverBudget1"); } }
		public static string OverBudget2 { get { return LocalizationManager.GetTranslation("OverBudget2"); } }
		public static string OverTwenty { get { return LocalizationManager.GetTranslation("OverTwenty"); } }
		public static string Overall_Rating { get { return LocalizationManager.GetTranslation("Overall Rating"); } }
		public static string Overall_Staff_Rating { get { return LocalizationManager.GetTranslation("Overall Staff Rating"); } }
		public static string Overheads { get { return LocalizationManager.GetTranslation("Overheads"); } }
		public static string OverseasScout { get { return LocalizationManager.GetTranslation("OverseasScout"); } }
		public static string P { get { return LocalizationManager.GetTranslation("P"); } }
		public static string PASSES { get { return LocalizationManager.GetTranslation("PASSES"); } }
		/// <summary>
		/// PEN_1 and PE_1 already contain an underscore in the literal itself, so for these the
		/// property name and the key are identical. An underscore in a property name therefore does
		/// not always stand for a space in the key, as it does for Next_Match.
		/// </summary>
		public static string PEN_1 { get { return LocalizationManager.GetTranslation("PEN_1"); } }
		public static string PE_1 { get { return LocalizationManager.GetTranslation("PE_1"); } }
		public static string PE_2 { get { return LocalizationManager.GetTranslation("PE_2"); } }
		public static string PE_3 { get { return LocalizationManager.GetTranslation("PE_3"); } }
		/// <summary>
		/// PF_1 to PF_5 form a run of five separate properties. Adding PF_6 would need both a new
		/// line here and a matching key in the translation data. Without the key, the getter still
		/// compiles and calls GetTranslation with the new literal.
		/// </summary>
		public static string PF_1 { get { return LocalizationManager.GetTranslation("PF_1"); } }
		public static string PF_2 { get { return LocalizationManager.GetTranslation("PF_2"); } }
		public static string PF_3 { get { return LocalizationManager.GetTranslation("PF_3"); } }
		public static string PF_4 { get { return LocalizationManager.GetTranslation("PF_4"); } }
		public static string PF_5 { get { return LocalizationManager.GetTranslation("PF_5"); } }
		/// <summary>
		/// The literal "PHYSIO REPORT" has a space, which is why the identifier reads
		/// PHYSIO_REPORT. The same applies to "PLAYER POTENTIAL REPORT" on the next line.
		/// </summary>
		public static string PHYSIO_REPORT { get { return LocalizationManager.GetTranslation("PHYSIO REPORT"); } }
		public static string PLAYER_POTENTIAL_REPORT { get { return LocalizationManager.GetTranslation("PLAYER POTENTIAL REPORT"); } }
		/// <summary>
		/// PN_Return1 to PN_Return5 sit beside named variants such as PN_ReturnBonus and
		/// PN_ReturnLong1. Every one of these is an independent key resolved by its own call, so
		/// changing the text of one entry affects no other.
		/// </summary>
		public static string PN_Return1 { get { return LocalizationManager.GetTranslation("PN_Return1"); } }
		public static string PN_Return2 { get { return LocalizationManager.GetTranslation("PN_Return2"); } }
		public static string PN_Return3 { get { return LocalizationManager.GetTranslation("PN_Return3"); } }
		public static string PN_Return4 { get { return LocalizationManager.GetTranslation("PN_Return4"); } }
		public static string PN_Return5 { get { return LocalizationManager.GetTranslation("PN_Return5"); } }
		public static string PN_ReturnBonus { get { return LocalizationManager.GetTranslation("PN_ReturnBonus"); } }
		public static string PN_ReturnGame { get { return LocalizationManager.GetTranslation("PN_ReturnGame"); } }
		public static string PN_ReturnIncident { get { return LocalizationManager.GetTranslation("PN_ReturnIncident"); } }
		public static string PN_ReturnLong1 { get { return LocalizationManager.GetTranslation("PN_ReturnLong1"); } }
		public static string PN_ReturnLong2 { get { return LocalizationManager.GetTranslation("PN_ReturnLong2"); } }
		public static string PN_ReturnLong3 { get { return LocalizationManager.GetTranslation("PN_ReturnLong3"); } }
		/// <summary>
		/// POS, POSS and POS_1 are unrelated keys that only share a prefix. The getter passes each
		/// literal whole, so no lookup here falls back from a longer key to a shorter one.
		/// </summary>
		public static string POS { get { return LocalizationManager.GetTranslation("POS"); } }
		public static string POSDEF { get { return LocalizationManager.GetTranslation("POSDEF"); } }
		public static string POSFOR { get { return LocalizationManager.GetTranslation("POSFOR"); } }
		public static string POSGK { get { return LocalizationManager.GetTranslation("POSGK"); } }
		public static string POSMID { get { return LocalizationManager.GetTranslation("POSMID"); } }
		public static string POSS { get { return LocalizationManager.GetTranslation("POSS"); } }
		public static string POS_1 { get { return LocalizationManager.GetTranslation("POS_1"); } }
		public static string POS_2 { get { return LocalizationManager.GetTranslation("POS_2"); } }
		public static string POS_3 { get { return LocalizationManager.GetTranslation("POS_3"); } }
		public static string POS_4 { get { return LocalizationManager.GetTranslation("POS_4"); } }
		public static string PR_Campaign { get { return LocalizationManager.GetTranslation("PR Campaign"); } }
		public static string PRE_MATCH_PRESS_CONFERENCE { get { return LocalizationManager.GetTranslation("PRE MATCH PRESS CONFERENCE"); } }
		public static string PROCEED { get { return LocalizationManager.GetTranslation("PROCEED"); } }
		public static string PROPOSE_FEE { get { return LocalizationManager.GetTranslation("PROPOSE FEE"); } }
		/// <summary>
		/// The PS_ keys carry their underscores inside the literal, as with PEN_1. In this form,
		/// the property name is exactly the key passed to GetTranslation.
		/// </summary>
		public static string PS_CO_1 { get { return LocalizationManager.GetTranslation("PS_CO_1"); } }
		public static string PS_CO_2 { get { return LocalizationManager.GetTranslation("PS_CO_2"); } }
		public static string PS_DIR_1 { get { return LocalizationManager.GetTranslation("PS_DIR_1"); } }
		public static string PS_DIR_2 { get { return LocalizationManager.GetTranslation("PS_DIR_2"); } }
		public static string PS_LB_1 { get { return LocalizationManager.GetTranslation("PS_LB_1"); } }
		public static string PS_LB_2 { get { return LocalizationManager.GetTranslation("PS_LB_2"); } }
		public static string PS_POS_1 { get { return LocalizationManager.GetTranslation("PS_POS_1"); } }
		public static string PS_POS_2 { get { return LocalizationManager.GetTranslation("PS_POS_2"); } }
		public static string PURCHASECOINS { get { return LocalizationManager.GetTranslation("PURCHASECOINS"); } }
		public static string Pakistani { get { return LocalizationManager.GetTranslation("Pakistani"); } }
		public static string Palauan { get { return LocalizationManager.GetTranslation("Palauan"); } }
		public static string Panamanian { get { return LocalizationManager.GetTranslation("Panamanian"); } }
		public static string Papua_New_Guinean { get { return LocalizationManager.GetTranslation("Papua New Guinean"); } }
		public static string Paraguayan { get { return LocalizationManager.GetTranslation("Paraguayan"); } }
		public static string Pass { get { return LocalizationManager.GetTranslation("Pass"); } }
		public static string Passes_Comp { get { return LocalizationManager.GetTranslation("Passes Comp"); } }
		public static string Passes_Made { get { return LocalizationManager.GetTranslation("Passes Made"); } }
		public static string Passing { get { return LocalizationManager.GetTranslation("Passing"); } }
		/// <summary>
		/// This getter only returns the text that GetTranslation gives for the key "Password". It
		/// reads or holds no other value.
		/// </summary>
		public static string Password { get { return LocalizationManager.GetTranslation("Password"); } }
		public static string PastClubs { get { return LocalizationManager.GetTranslation("PastClubs"); } }
		public static string Penalty { get { return LocalizationManager.GetTranslation("Penalty"); } }
		public static string PenaltyShort { get { return LocalizationManager.GetTranslation("PenaltyShort"); } }
		public static string PerMonth { get { return LocalizationManager.GetTranslation("PerMonth"); } }
		public static string PersuadeAgent { get { return LocalizationManager.GetTranslation("PersuadeAgent"); } }
		public static string PersuadeAgentText { get { return LocalizationManager.GetTranslation("PersuadeAgentText"); } }
		public static string Peruvian { get { return LocalizationManager.GetTranslation("Peruvian"); } }
		public static string Philippine { get { return LocalizationManager.GetTranslation("Philippine"); } }
		public static string Physio { get { return LocalizationManager.GetTranslation("Physio"); } }
		public static string Physio_Level { get { return LocalizationManager.GetTranslation("Physio Level"); } }
		public static string PhysioPlayerReturn { get { return LocalizationManager.GetTranslation("PhysioPlayerReturn"); } }
		/// <summary>
		/// PhysioQualifications1 to PhysioQualifications6 are six fixed keys. Code that chooses one
		/// of them by a level value must map that value to a property itself, because the class
		/// exposes no lookup by number.
		/// </summary>
		public static string PhysioQualifications1 { get { return LocalizationManager.GetTranslation("PhysioQualifications1"); } }
		public static string PhysioQualifications2 { get { return LocalizationManager.GetTranslation("PhysioQualifications2"); } }
		public static string PhysioQualifications3 { get { return LocalizationManager.GetTranslation("PhysioQualifications3"); } }
		public static string PhysioQualifications4 { get { return LocalizationManager.GetTranslation("PhysioQualifications4"); } }
		public static string PhysioQualifications5 { get { return LocalizationManager.GetTranslation("PhysioQualifications5"); } }
		public static string PhysioQualifications6 { get { return LocalizationManager.GetTranslation("PhysioQualifications6"); } }
		/// <summary>
		/// Physiotherapist and Physio are different keys with different getters, so each one can be
		/// translated separately.
		/// </summary>
		public static string Physiotherapist { get { return LocalizationManager.GetTranslation("Physiotherapist"); } }
		public static string Pl { get { return LocalizationManager.GetTranslation("Pl"); } }
		public static string Play_Game { get { return LocalizationManager.GetTranslation("Play Game"); } }
		public static string Play_on_another_device { get { return LocalizationManager.GetTranslation("Play on another device"); } }
		/// <summary>
		/// The PlayN entries come in pairs, with and without the ACH suffix. Each member of a pair
		/// is a distinct key fetched by a separate call.
		/// </summary>
		public static string Play100ConsecutiveDays { get { return LocalizationManager.GetTranslation("Play100ConsecutiveDays"); } }
		public static string Play100ConsecutiveDaysACH { get { return LocalizationManager.GetTranslation("Play100ConsecutiveDaysACH"); } }
		public static string Play10Seasons { get { return LocalizationManager.GetTranslation("Play10Seasons"); } }
		public static string Play10SeasonsACH { get { return LocalizationManager.GetTranslation("Play10SeasonsACH"); } }
		public static string Play20Seasons { get { return LocalizationManager.GetTranslation("Play20Seasons"); } }
		public static string Play20SeasonsACH { get { return LocalizationManager.GetTranslation("Play20SeasonsACH"); } }
		public static string Played { get { return LocalizationManager.GetTranslation("Played"); } }
		public static string Player_Age { get { return LocalizationManager.GetTranslation("Player Age"); } }
		public static string Player_Overview { get { return LocalizationManager.GetTranslation("Player Overview"); } }
		/// <summary>
		/// The literal is "Player Positon", spelled exactly as in the property name. A lookup only
		/// finds an entry whose key has that same spelling.
		/// </summary>
		public static string Player_Positon { get { return LocalizationManager.GetTranslation("Player Positon"); } }
		public static string Player_Potential_Report_Cost { get { return LocalizationManager.GetTranslation("Player Potential Report Cost"); } }
		/// <summary>
		/// Lower-case words in a key keep their case in the identifier. "Player not Wanted Sell or
		/// Release" becomes Player_not_Wanted_Sell_or_Release, with only its spaces replaced.
		/// </summary>
		public static string Player_not_Wanted_Sell_or_Release { get { return LocalizationManager.GetTranslation("Player not Wanted Sell or Release"); } }
		/// <summary>
		/// PlayerBehaviour1 to PlayerBehaviour5 close the class with one more numbered family. As
		/// with the others, each getter makes one GetTranslation call per read and returns its
		/// result directly.
		/// </summary>
		public static string PlayerBehaviour1 { get { return LocalizationManager.GetTranslation("PlayerBehaviour1"); } }
		public static string PlayerBehaviour2 { get { return LocalizationManager.GetTranslation("PlayerBehaviour2"); } }
		public static string PlayerBehaviour3 { get { return LocalizationManager.GetTranslation("PlayerBehaviour3"); } }
		public static string PlayerBehaviour4 { get { return LocalizationManager.GetTranslation("PlayerBehaviour4"); } }
		public static string PlayerBehaviour5 { get { return LocalizationManager.GetTranslation("PlayerBehaviour5"); } }
	}
}
