/*
 * Exposes translated UI text as static string properties, one per translation key. Each getter
 * passes its fixed key literal to LocalizationManager.GetTranslation and returns whatever that
 * call gives back. Nothing is stored here, so the lookup runs again on every read. A caller that
 * keeps the returned string keeps the text of that moment. The class holds no fields, so the order
 * in which properties are read does not matter.
 */
namespace I2.Loc {
	public static partial class ScriptLocalization {
		/// <summary>
		/// Property names start with an underscore when the key starts with a digit, because a C#
		/// identifier cannot begin with one. So key "1Year" becomes _1Year, and "2Year" further
		/// down becomes _2Year. The key string itself keeps no underscore.
		/// </summary>
		public static string _1Year { get { return LocalizationManager.GetTranslation("1Year"); } }
		/// <summary>
		/// Spaces in a key become underscores in the name. "1st Team Manager" gets the digit prefix
		/// plus three underscores, giving _1st_Team_Manager. The literal passed to GetTranslation
		/// keeps the original spaces, so the two forms must not be confused when searching for a
		/// key.
		/// </summary>
		public static string _1st_Team_Manager { get { return LocalizationManager.GetTranslation("1st Team Manager"); } }
		public static string _1st_Team_Squad { get { return LocalizationManager.GetTranslation("1st Team Squad"); } }
		/// <summary>
		/// This name differs from _1st_Team_Manager only in spacing and case, yet its literal
		/// "1stteammanager" is a separate key. The two properties look up different entries and
		/// need not return the same text.
		/// </summary>
		public static string _1stteammanager { get { return LocalizationManager.GetTranslation("1stteammanager"); } }
		public static string _2Year { get { return LocalizationManager.GetTranslation("2Year"); } }
		/// <summary>
		/// Digits inside a key are kept and only a leading one gets the underscore prefix. Here "8
		/// PAGES OF…" becomes _8_PAGES_OF_THE_LATEST_FOOTBALL_NEWS, with every space turned into an
		/// underscore.
		/// </summary>
		public static string _8_PAGES_OF_THE_LATEST_FOOTBALL_NEWS { get { return LocalizationManager.GetTranslation("8 PAGES OF THE LATEST FOOTBALL NEWS"); } }
		/// <summary>
		/// A one-character key works like any other: the getter forwards "A" unchanged. No length
		/// rule is applied to keys.
		/// </summary>
		public static string A { get { return LocalizationManager.GetTranslation("A"); } }
		public static string ACADEMY_MANAGERS_REPORT { get { return LocalizationManager.GetTranslation("ACADEMY MANAGERS REPORT"); } }
		/// <summary>
		/// ACCEPT_JOB uses key "ACCEPT JOB". Accept_Job further down uses "Accept Job". Because the
		/// literals differ in case, they are two separate lookups, and changing one does not affect
		/// the other.
		/// </summary>
		public static string ACCEPT_JOB { get { return LocalizationManager.GetTranslation("ACCEPT JOB"); } }
		public static string ACTION_AREAS { get { return LocalizationManager.GetTranslation("ACTION AREAS"); } }
		public static string AGREE { get { return LocalizationManager.GetTranslation("AGREE"); } }
		/// <summary>
		/// AOA1 to AOA5 are five independent properties with five literal keys, not an indexed
		/// series. No loop or array builds them, so a sixth entry needs its own property line.
		/// </summary>
		public static string AOA1 { get { return LocalizationManager.GetTranslation("AOA1"); } }
		public static string AOA2 { get { return LocalizationManager.GetTranslation("AOA2"); } }
		public static string AOA3 { get { return LocalizationManager.GetTranslation("AOA3"); } }
		public static string AOA4 { get { return LocalizationManager.GetTranslation("AOA4"); } }
		public static string AOA5 { get { return LocalizationManager.GetTranslation("AOA5"); } }
		/// <summary>
		/// The key "AREAS_1" already contains an underscore, so the property name and the literal
		/// match exactly. A name with underscores is therefore not proof that the key had spaces;
		/// only the literal shows the real key.
		/// </summary>
		public static string AREAS_1 { get { return LocalizationManager.GetTranslation("AREAS_1"); } }
		public static string AREAS_2 { get { return LocalizationManager.GetTranslation("AREAS_2"); } }
		public static string AREAS_3 { get { return LocalizationManager.GetTranslation("AREAS_3"); } }
		public static string AREAS_4 { get { return LocalizationManager.GetTranslation("AREAS_4"); } }
		public static string AT1 { get { return LocalizationManager.GetTranslation("AT1"); } }
		public static string AT2 { get { return LocalizationManager.GetTranslation("AT2"); } }
		public static string AT3 { get { return LocalizationManager.GetTranslation("AT3"); } }
		public static string AT4 { get { return LocalizationManager.GetTranslation("AT4"); } }
		public static string AT5 { get { return LocalizationManager.GetTranslation("AT5"); } }
		/// <summary>
		/// Long sentence-style keys are kept whole in the literal. Only spaces become underscores
		/// in the name, so this name is the full key with spaces replaced.
		/// </summary>
		public static string Above_is_my_strongest_11_in_my_preferred_formation { get { return LocalizationManager.GetTranslation("Above is my strongest 11 in my preferred formation"); } }
		public static string Academy { get { return LocalizationManager.GetTranslation("Academy"); } }
		public static string Academy_Costs { get { return LocalizationManager.GetTranslation("Academy Costs"); } }
		/// <summary>
		/// Academy_Facilites and Academy_Facilities on the next line carry two different literals.
		/// They look up two separate entries, and a caller gets whichever one it names.
		/// </summary>
		public static string Academy_Facilites { get { return LocalizationManager.GetTranslation("Academy Facilites"); } }
		public static string Academy_Facilities { get { return LocalizationManager.GetTranslation("Academy Facilities"); } }
		public static string Academy_Manager { get { return LocalizationManager.GetTranslation("Academy Manager"); } }
		public static string Academy_Player { get { return LocalizationManager.GetTranslation("Academy Player"); } }
		/// <summary>
		/// Keys written without spaces, such as "AcademyFacilitiesPoor", produce a property name
		/// identical to the literal. Names like this can be searched for directly in the
		/// translation data.
		/// </summary>
		public static string AcademyFacilitiesPoor { get { return LocalizationManager.GetTranslation("AcademyFacilitiesPoor"); } }
		public static string AcademyLevel { get { return LocalizationManager.GetTranslation("AcademyLevel"); } }
		public static string AcademyManager { get { return LocalizationManager.GetTranslation("AcademyManager"); } }
		public static string AcademyManagerRecommend { get { return LocalizationManager.GetTranslation("AcademyManagerRecommend"); } }
		public static string AcademyManagerRemind { get { return LocalizationManager.GetTranslation("AcademyManagerRemind"); } }
		public static string Accept { get { return LocalizationManager.GetTranslation("Accept"); } }
		public static string Accept_Job { get { return LocalizationManager.GetTranslation("Accept Job"); } }
		/// <summary>
		/// Each Achieve… key sits beside an …ACH key. The two are separate literals, and neither
		/// getter derives its key from the other. Both strings of a pair must exist as entries for
		/// both properties to resolve.
		/// </summary>
		public static string Achieve100MilRevenue { get { return LocalizationManager.GetTranslation("Achieve100MilRevenue"); } }
		public static string Achieve100MilRevenueACH { get { return LocalizationManager.GetTranslation("Achieve100MilRevenueACH"); } }
		public static string Achieve1BilRevenue { get { return LocalizationManager.GetTranslation("Achieve1BilRevenue"); } }
		public static string Achieve1BilRevenueACH { get { return LocalizationManager.GetTranslation("Achieve1BilRevenueACH"); } }
		public static string Achieve1MilRevenue { get { return LocalizationManager.GetTranslation("Achieve1MilRevenue"); } }
		public static string Achieve1MilRevenueACH { get { return LocalizationManager.GetTranslation("Achieve1MilRevenueACH"); } }
		public static string Achieve3CupWins { get { return LocalizationManager.GetTranslation("Achieve3CupWins"); } }
		public static string Achieve3CupWinsACH { get { return LocalizationManager.GetTranslation("Achieve3CupWinsACH"); } }
		public static string Achieve3Promotions { get { return LocalizationManager.GetTranslation("Achieve3Promotions"); } }
		public static string Achieve3PromotionsACH { get { return LocalizationManager.GetTranslation("Achieve3PromotionsACH"); } }
		public static string AchievementCompleted { get { return LocalizationManager.GetTranslation("AchievementCompleted"); } }
		public static string Achievements { get { return LocalizationManager.GetTranslation("Achievements"); } }
		public static string AchillesTendonitis { get { return LocalizationManager.GetTranslation("AchillesTendonitis"); } }
		public static string Acquire_coins_to_spend_on_upgrades { get { return LocalizationManager.GetTranslation("Acquire coins to spend on upgrades"); } }
		public static string Active_Searches { get { return LocalizationManager.GetTranslation("Active Searches"); } }
		public static string Ad_Board_Revenue { get { return LocalizationManager.GetTranslation("Ad Board Revenue"); } }
		public static string Ad_Boards { get { return LocalizationManager.GetTranslation("Ad Boards"); } }
		public static string Adequate { get { return LocalizationManager.GetTranslation("Adequate"); } }
		public static string Advance { get { return LocalizationManager.GetTranslation("Advance"); } }
		public static string Advancing { get { return LocalizationManager.GetTranslation("Advancing"); } }
		/// <summary>
		/// Nationality words such as "Afghan" are plain one-word keys, and the name equals the
		/// literal. Nothing in this class groups them, so they are read one by one like every other
		/// property.
		/// </summary>
		public static string Afghan { get { return LocalizationManager.GetTranslation("Afghan"); } }
		public static string Age { get { return LocalizationManager.GetTranslation("Age"); } }
		public static string Aged { get { return LocalizationManager.GetTranslation("Aged"); } }
		public static string Agent { get { return LocalizationManager.GetTranslation("Agent"); } }
		public static string AgentAdviceClubToGoodNoAgent { get { return LocalizationManager.GetTranslation("AgentAdviceClubToGoodNoAgent"); } }
		public static string AgentAdviceClubToGoodWithAgent { get { return LocalizationManager.GetTranslation("AgentAdviceClubToGoodWithAgent"); } }
		public static string AgentAdviceSackingWithAgent { get { return LocalizationManager.GetTranslation("AgentAdviceSackingWithAgent"); } }
		public static string AgentAdviceSackingWithoutAgent { get { return LocalizationManager.GetTranslation("AgentAdviceSackingWithoutAgent"); } }
		public static string AgentConfirm { get { return LocalizationManager.GetTranslation("AgentConfirm"); } }
		public static string AgentCountryRequest { get { return LocalizationManager.GetTranslation("AgentCountryRequest"); } }
		public static string AgentJobHighestRated { get { return LocalizationManager.GetTranslation("AgentJobHighestRated"); } }
		public static string AgentJobLowerLeagues { get { return LocalizationManager.GetTranslation("AgentJobLowerLeagues"); } }
		public static string AgentJobSearch { get { return LocalizationManager.GetTranslation("AgentJobSearch"); } }
		public static string AgentJobText { get { return LocalizationManager.GetTranslation("AgentJobText"); } }
		public static string AgentNo { get { return LocalizationManager.GetTranslation("AgentNo"); } }
		public static string AgentNoJobs { get { return LocalizationManager.GetTranslation("AgentNoJobs"); } }
		public static string AgentOffer { get { return LocalizationManager.GetTranslation("AgentOffer"); } }
		public static string AgentRejected { get { return LocalizationManager.GetTranslation("AgentRejected"); } }
		public static string AgentRenewal { get { return LocalizationManager.GetTranslation("AgentRenewal"); } }
		public static string AgentWageDemand { get { return LocalizationManager.GetTranslation("AgentWageDemand"); } }
		public static string AgentYes { get { return LocalizationManager.GetTranslation("AgentYes"); } }
		public static string Agents_Fee { get { return LocalizationManager.GetTranslation("Agents Fee"); } }
		/// <summary>
		/// The key "Agents Fee s" ends in a separate "s", which becomes the trailing _s in
		/// Agents_Fee_s. It is a separate key from "Agents Fee" on the previous line.
		/// </summary>
		public static string Agents_Fee_s { get { return LocalizationManager.GetTranslation("Agents Fee s"); } }
		public static string Aggressive { get { return LocalizationManager.GetTranslation("Aggressive"); } }
		public static string AgreeToNewTarget { get { return LocalizationManager.GetTranslation("AgreeToNewTarget"); } }
		public static string AgreeToOldTarget { get { return LocalizationManager.GetTranslation("AgreeToOldTarget"); } }
		public static string AgreeToProceed { get { return LocalizationManager.GetTranslation("AgreeToProceed"); } }
		public static string AgreeToTargets { get { return LocalizationManager.GetTranslation("AgreeToTargets"); } }
		public static string Albanian { get { return LocalizationManager.GetTranslation("Albanian"); } }
		public static string Algerian { get { return LocalizationManager.GetTranslation("Algerian"); } }
		/// <summary>
		/// "All", "Allcomps" and "Any" are short keys of their own. Each returns only the text for
		/// its exact literal, with no prefix matching between them.
		/// </summary>
		public static string All { get { return LocalizationManager.GetTranslation("All"); } }
		public static string Allcomps { get { return LocalizationManager.GetTranslation("Allcomps"); } }
		public static string AlreadySearchingForPlayersChangeCriteria { get { return LocalizationManager.GetTranslation("AlreadySearchingForPlayersChangeCriteria"); } }
		public static string American { get { return LocalizationManager.GetTranslation("American"); } }
		public static string Andorran { get { return LocalizationManager.GetTranslation("Andorran"); } }
		public static string Angolan { get { return LocalizationManager.GetTranslation("Angolan"); } }
		public static string Annual { get { return LocalizationManager.GetTranslation("Annual"); } }
		public static string Annual_Revenue { get { return LocalizationManager.GetTranslation("Annual Revenue"); } }
		public static string Annual_Sponsorship { get { return LocalizationManager.GetTranslation("Annual Sponsorship"); } }
		public static string Annual_Sponsorship_Revenue { get { return LocalizationManager.GetTranslation("Annual Sponsorship Revenue"); } }
		public static string Annual_TV_Money { get { return LocalizationManager.GetTranslation("Annual TV Money"); } }
		public static string AnnualIncome { get { return LocalizationManager.GetTranslation("AnnualIncome"); } }
		public static string AnteriorCruciateLigamentTear { get { return LocalizationManager.GetTranslation("AnteriorCruciateLigamentTear"); } }
		public static string Antiguan { get { return LocalizationManager.GetTranslation("Antiguan"); } }
		public static string Antiguans { get { return LocalizationManager.GetTranslation("Antiguans"); } }
		public static string Any { get { return LocalizationManager.GetTranslation("Any"); } }
		public static string Anycountry { get { return LocalizationManager.GetTranslation("Anycountry"); } }
		public static string Apply { get { return LocalizationManager.GetTranslation("Apply"); } }
		/// <summary>
		/// This key holds a {0} composite-format placeholder. The braces cannot appear in an
		/// identifier, so each brace and space becomes an underscore, giving Approx__0__months. The
		/// getter fills nothing in and returns the lookup result as it is. Inserting a number is
		/// left to the caller.
		/// </summary>
		public static string Approx__0__months { get { return LocalizationManager.GetTranslation("Approx {0} months"); } }
		/// <summary>
		/// This has the same shape as Approx__0__months but a separate key, "Approx {0} weeks". Its
		/// placeholder is likewise passed through untouched.
		/// </summary>
		public static string Approx__0__weeks { get { return LocalizationManager.GetTranslation("Approx {0} weeks"); } }
		public static string Argentina { get { return LocalizationManager.GetTranslation("Argentina"); } }
		public static string Argentinean { get { return LocalizationManager.GetTranslation("Argentinean"); } }
		public static string Armenian { get { return LocalizationManager.GetTranslation("Armenian"); } }
		/// <summary>
		/// The property name is cut short after "imp", but the literal carries the whole sentence.
		/// Name length therefore places no limit on the key. Two long keys that begin alike could
		/// end up with names that differ only in their cut-off tails.
		/// </summary>
		public static string Arrows_next_to_players_mean_you_should_look_to_imp { get { return LocalizationManager.GetTranslation("Arrows next to players mean you should look to improve this position The redder the arrow the more this position needs improving"); } }
		public static string Asking_Price { get { return LocalizationManager.GetTranslation("Asking Price"); } }
		public static string Assertive { get { return LocalizationManager.GetTranslation("Assertive"); } }
		public static string Assistant_Manager { get { return LocalizationManager.GetTranslation("Assistant Manager"); } }
		public static string AssistantManPlayerConcerns { get { return LocalizationManager.GetTranslation("AssistantManPlayerConcerns"); } }
		public static string Assists { get { return LocalizationManager.GetTranslation("Assists"); } }
		public static string Asst { get { return LocalizationManager.GetTranslation("Asst"); } }
		public static string Attack { get { return LocalizationManager.GetTranslation("Attack"); } }
		public static string Attackers { get { return LocalizationManager.GetTranslation("Attackers"); } }
		public static string Attacking { get { return LocalizationManager.GetTranslation("Attacking"); } }
		public static string Attendance { get { return LocalizationManager.GetTranslation("Attendance"); } }
		public static string Audio { get { return LocalizationManager.GetTranslation("Audio"); } }
		public static string Australian { get { return LocalizationManager.GetTranslation("Australian"); } }
		public static string Austrian { get { return LocalizationManager.GetTranslation("Austrian"); } }
		public static string Auto_Pick { get { return LocalizationManager.GetTranslation("Auto Pick"); } }
		public static string Available { get { return LocalizationManager.GetTranslation("Available"); } }
		public static string Available_Funds { get { return LocalizationManager.GetTranslation("Available Funds"); } }
		public static string Available_Jobs { get { return LocalizationManager.GetTranslation("Available Jobs"); } }
		public static string Available_players_for_selection_is_very_low { get { return LocalizationManager.GetTranslation("Available players for selection is very low"); } }
		public static string AvailableFundsAmount { get { return LocalizationManager.GetTranslation("AvailableFundsAmount"); } }
		public static string AvailableWages { get { return LocalizationManager.GetTranslation("AvailableWages"); } }
		public static string Average { get { return LocalizationManager.GetTranslation("Average"); } }
		public static string Average_Age { get { return LocalizationManager.GetTranslation("Average Age"); } }
		public static string Average_Gate_Receipts { get { return LocalizationManager.GetTranslation("Average Gate Receipts"); } }
		public static string Average_Gate_Receipts_Per_Game { get { return LocalizationManager.GetTranslation("Average Gate Receipts Per Game"); } }
		public static string Average_Matchday_Merchandise_Revenue { get { return LocalizationManager.GetTranslation("Average Matchday Merchandise Revenue"); } }
		public static string Average_Merchandise_Revenue_Per_Game { get { return LocalizationManager.GetTranslation("Average Merchandise Revenue Per Game"); } }
		public static string Average_Ticket_Price { get { return LocalizationManager.GetTranslation("Average Ticket Price"); } }
		public static string Average_Wage { get { return LocalizationManager.GetTranslation("Average Wage"); } }
		public static string Average_Weekly_Commercial_Revenue { get { return LocalizationManager.GetTranslation("Average Weekly Commercial Revenue"); } }
		public static string AveragePtsPerGame { get { return LocalizationManager.GetTranslation("AveragePtsPerGame"); } }
		public static string Avoidrelegation { get { return LocalizationManager.GetTranslation("Avoidrelegation"); } }
		public static string AwardCoachingBadge { get { return LocalizationManager.GetTranslation("AwardCoachingBadge"); } }
		public static string AwardCoachingBadgeType { get { return LocalizationManager.GetTranslation("AwardCoachingBadgeType"); } }
		/// <summary>
		/// "AwayShort" is its own key. Nothing here derives it from any other key.
		/// </summary>
		public static string AwayShort { get { return LocalizationManager.GetTranslation("AwayShort"); } }
		public static string Azerbaijani { get { return LocalizationManager.GetTranslation("Azerbaijani"); } }
		/// <summary>
		/// BACK and Back two lines below use literals that differ only in case. They are kept as
		/// separate properties with separate keys.
		/// </summary>
		public static string BACK { get { return LocalizationManager.GetTranslation("BACK"); } }
		public static string BUDGET_INCREASE_REQUEST { get { return LocalizationManager.GetTranslation("BUDGET INCREASE REQUEST"); } }
		public static string Back { get { return LocalizationManager.GetTranslation("Back"); } }
		public static string Back_To_List { get { return LocalizationManager.GetTranslation("Back To List"); } }
		/// <summary>
		/// BackToBackPromotions and BackToBackPromotionsACH follow the same pairing as the Achieve…
		/// keys. Each is looked up on its own.
		/// </summary>
		public static string BackToBackPromotions { get { return LocalizationManager.GetTranslation("BackToBackPromotions"); } }
		public static string BackToBackPromotionsACH { get { return LocalizationManager.GetTranslation("BackToBackPromotionsACH"); } }
		public static string BackToInbox { get { return LocalizationManager.GetTranslation("BackToInbox"); } }
		public static string Bahamian { get { return LocalizationManager.GetTranslation("Bahamian"); } }
		public static string Bahraini { get { return LocalizationManager.GetTranslation("Bahraini"); } }
		public static string Balanced { get { return LocalizationManager.GetTranslation("Balanced"); } }
		public static string BalancedInfo { get { return LocalizationManager.GetTranslation("BalancedInfo"); } }
		public static string Bangladeshi { get { return LocalizationManager.GetTranslation("Bangladeshi"); } }
		public static string Bank_Balance { get { return LocalizationManager.GetTranslation("Bank Balance"); } }
		public static string Barbadian { get { return LocalizationManager.GetTranslation("Barbadian"); } }
		public static string Barbudans { get { return LocalizationManager.GetTranslation("Barbudans"); } }
		public static string Batswana { get { return LocalizationManager.GetTranslation("Batswana"); } }
		public static string BeginMatch { get { return LocalizationManager.GetTranslation("BeginMatch"); } }
		public static string Belarusian { get { return LocalizationManager.GetTranslation("Belarusian"); } }
		public static string Belgian { get { return LocalizationManager.GetTranslation("Belgian"); } }
		public static string Belizean { get { return LocalizationManager.GetTranslation("Belizean"); } }
		/// <summary>
		/// This is another shortened name whose literal keeps the full sentence. When searching the
		/// translation data for this entry, use the literal rather than the property name.
		/// </summary>
		public static string Below_is_our_standard_weekly_training_schedule_and { get { return LocalizationManager.GetTranslation("Below is our standard weekly training schedule and our training focus for the current week"); } }
		public static string Beninese { get { return LocalizationManager.GetTranslation("Beninese"); } }
		public static string Bermudian { get { return LocalizationManager.GetTranslation("Bermudian"); } }
		public static string Best_11_Rating { get { return LocalizationManager.GetTranslation("Best 11 Rating"); } }
		public static string Best_Value { get { return LocalizationManager.GetTranslation("Best Value"); } }
		/// <summary>
		/// "Betatest" is a plain key like any other. Reading it performs the same lookup as every
		/// property here.
		/// </summary>
		public static string Betatest { get { return LocalizationManager.GetTranslation("Betatest"); } }
		public static string Better_scout_rating_needed_for_this_search { get { return LocalizationManager.GetTranslation("Better scout rating needed for this search"); } }
		public static string Bhutanese { get { return LocalizationManager.GetTranslation("Bhutanese"); } }
		public static string Billionaire_Investment { get { return LocalizationManager.GetTranslation("Billionaire Investment"); } }
		/// <summary>
		/// Billionaire_Investment on the line above uses "Billionaire Investment" with a space.
		/// BillionaireInvestment uses the key without a space. The next line,
		/// BillionaireInvestmentnonewdeal, is a third distinct key.
		/// </summary>
		public static string BillionaireInvestment { get { return LocalizationManager.GetTranslation("BillionaireInvestment"); } }
		public static string BillionaireInvestmentnonewdeal { get { return LocalizationManager.GetTranslation("BillionaireInvestmentnonewdeal"); } }
		public static string Board_Confidence { get { return LocalizationManager.GetTranslation("Board Confidence"); } }
		/// <summary>
		/// Board_Confidences differs from Board_Confidence by one letter and is a separate key.
		/// Choosing the wrong property silently yields the other entry's text.
		/// </summary>
		public static string Board_Confidences { get { return LocalizationManager.GetTranslation("Board Confidences"); } }
		public static string Board_Style { get { return LocalizationManager.GetTranslation("Board Style"); } }
		public static string Board_may_require_increased_targets { get { return LocalizationManager.GetTranslation("Board may require increased targets"); } }
		public static string Board_of_Directors { get { return LocalizationManager.GetTranslation("Board of Directors"); } }
		public static string BoardAllowPerOfTransferFee { get { return LocalizationManager.GetTranslation("BoardAllowPerOfTransferFee"); } }
		public static string BoardArea { get { return LocalizationManager.GetTranslation("BoardArea"); } }
		public static string BoardBlocksApprochSquadTooBig { get { return LocalizationManager.GetTranslation("BoardBlocksApprochSquadTooBig"); } }
		public static string BoardBudgetsSet { get { return LocalizationManager.GetTranslation("BoardBudgetsSet"); } }
		public static string BoardBuyCoins { get { return LocalizationManager.GetTranslation("BoardBuyCoins"); } }
		public static string BoardConcernedWithForm { get { return LocalizationManager.GetTranslation("BoardConcernedWithForm"); } }
		public static string BoardDelightedCupWin { get { return LocalizationManager.GetTranslation("BoardDelightedCupWin"); } }
		public static string BoardDisapointedCupExit { get { return LocalizationManager.GetTranslation("BoardDisapointedCupExit"); } }
		public static string BoardIntroductionadvice { get { return LocalizationManager.GetTranslation("BoardIntroductionadvice"); } }
		public static string BoardInvestmentReq { get { return LocalizationManager.GetTranslation("BoardInvestmentReq"); } }
		/// <summary>
		/// The property names here match their literals letter for letter. Any change to the
		/// spelling must be made in the literal and in the translation data together, or the lookup
		/// will ask for a key that no longer matches.
		/// </summary>
		public static string BoardPhilosopyResponse1 { get { return LocalizationManager.GetTranslation("BoardPhilosopyResponse1"); } }
		public static string BoardPhilosopyResponse2 { get { return LocalizationManager.GetTranslation("BoardPhilosopyResponse2"); } }
		public static string BoardPleasedWithForm { get { return LocalizationManager.GetTranslation("BoardPleasedWithForm"); } }
		/// <summary>
		/// The BoardProgress… keys come in Dec and Jan variants for Concerns, Pleased and
		/// Satisfied, six keys in all. Each is a separate literal. Nothing here picks between them;
		/// the caller reads the property it needs.
		/// </summary>
		public static string BoardProgressConcernsDec { get { return LocalizationManager.GetTranslation("BoardProgressConcernsDec"); } }
		public static string BoardProgressConcernsJan { get { return LocalizationManager.GetTranslation("BoardProgressConcernsJan"); } }
		public static string BoardProgressPleasedDec { get { return LocalizationManager.GetTranslation("BoardProgressPleasedDec"); } }
		public static string BoardProgressPleasedJan { get { return LocalizationManager.GetTranslation("BoardProgressPleasedJan"); } }
		public static string BoardProgressSatisfiedDec { get { return LocalizationManager.GetTranslation("BoardProgressSatisfiedDec"); } }
		public static string BoardProgressSatisfiedJan { get { return LocalizationManager.GetTranslation("BoardProgressSatisfiedJan"); } }
		public static string BoardRecommendedOffer { get { return LocalizationManager.GetTranslation("BoardRecommendedOffer"); } }
		public static string BoardSetPhilosophy { get { return LocalizationManager.GetTranslation("BoardSetPhilosophy"); } }
		/// <summary>
		/// BoardSetPhilosophyForCustom extends BoardSetPhilosophy into a longer but separate key.
		/// The lookup does not fall back from one to the other inside these getters.
		/// </summary>
		public static string BoardSetPhilosophyForCustom { get { return LocalizationManager.GetTranslation("BoardSetPhilosophyForCustom"); } }
		/// <summary>
		/// The last property follows the same rule as every line above. Its key literal goes to
		/// GetTranslation on each read, and the result is returned unchanged.
		/// </summary>
		public static string BoardTargetNotHappy { get { return LocalizationManager.GetTranslation("BoardTargetNotHappy"); } }
	}
}
