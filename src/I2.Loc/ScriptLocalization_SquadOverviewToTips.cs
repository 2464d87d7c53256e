/*
 * Maps fixed translation keys to localized text for squad, stadium, staff, negotiation, tactics,
 * nationality, injury and tip messages. Every static property of ScriptLocalization passes one
 * literal key to LocalizationManager.GetTranslation and returns the result unchanged. Nothing is
 * stored here, so each read performs a fresh lookup and gets whatever the manager returns at that
 * moment. Property names come from the keys: spaces become underscores and long keys are
 * shortened. Because of that, a property name cannot always be turned back into its key, and the
 * key to use is always the string literal inside the getter.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization  {
		
		/// <summary>
		/// The underscore in Squad_Overview stands for the space in the key "Squad Overview". The
		/// getter keeps no copy of the text. A caller that saves the returned string in a field
		/// keeps whatever that one lookup produced, so it should read the property again when the
		/// text has to follow later changes in LocalizationManager.
		/// </summary>
		public static string Squad_Overview { get { return LocalizationManager.GetTranslation ("Squad Overview"); } }
		public static string Squad_Rating { get { return LocalizationManager.GetTranslation ("Squad Rating"); } }
		/// <summary>
		/// Squad_Recovery_Resort ("Squad Recovery Resort") and SquadRecovery further down are
		/// unrelated keys. They return independent strings, and swapping one for the other changes
		/// which entry is shown even though the names look alike.
		/// </summary>
		public static string Squad_Recovery_Resort { get { return LocalizationManager.GetTranslation ("Squad Recovery Resort"); } }
		public static string Squad_Rehabilitation_Centre { get { return LocalizationManager.GetTranslation ("Squad Rehabilitation Centre"); } }
		public static string Squad_Report { get { return LocalizationManager.GetTranslation ("Squad Report"); } }
		public static string Squad_Status { get { return LocalizationManager.GetTranslation ("Squad Status"); } }
		/// <summary>
		/// The lower-case "and" is kept in both the key and the property name. The literal goes to
		/// GetTranslation exactly as written: this class does no trimming, case folding or space
		/// handling. Every character of the key therefore matters.
		/// </summary>
		public static string Squad_and_Staff_Luxury_Break { get { return LocalizationManager.GetTranslation ("Squad and Staff Luxury Break"); } }
		/// <summary>
		/// This key has no spaces, so the property name is identical to the key. Both naming forms
		/// sit side by side, for example Squad_Rating (key "Squad Rating") and SquadMoraleHigh (key
		/// "SquadMoraleHigh"). Check the literal rather than infer the key from the name.
		/// </summary>
		public static string SquadDevelopment { get { return LocalizationManager.GetTranslation ("SquadDevelopment"); } }
		public static string SquadMoraleCamp { get { return LocalizationManager.GetTranslation ("SquadMoraleCamp"); } }
		public static string SquadMoraleHigh { get { return LocalizationManager.GetTranslation ("SquadMoraleHigh"); } }
		public static string SquadMoraleLow { get { return LocalizationManager.GetTranslation ("SquadMoraleLow"); } }
		public static string SquadRecovery { get { return LocalizationManager.GetTranslation ("SquadRecovery"); } }
		public static string SquadRehab { get { return LocalizationManager.GetTranslation ("SquadRehab"); } }
		public static string Sri_Lankan { get { return LocalizationManager.GetTranslation ("Sri Lankan"); } }
		/// <summary>
		/// Stadium and the Stadium_ getters below each do their own lookup. No getter builds its
		/// text from another one, so changing the entry for "Stadium" leaves "Stadium Costs" or
		/// "Stadium Facilities" as they are.
		/// </summary>
		public static string Stadium { get { return LocalizationManager.GetTranslation ("Stadium"); } }
		public static string Stadium_Advertising { get { return LocalizationManager.GetTranslation ("Stadium Advertising"); } }
		public static string Stadium_Costs { get { return LocalizationManager.GetTranslation ("Stadium Costs"); } }
		public static string Stadium_Facilities { get { return LocalizationManager.GetTranslation ("Stadium Facilities"); } }
		public static string Stadium_Facilities_Level { get { return LocalizationManager.GetTranslation ("Stadium Facilities Level"); } }
		/// <summary>
		/// The 3 is part of the literal key "Stadium Level 3", not a value supplied at run time.
		/// Showing another level with this getter is impossible; that would need a different key.
		/// </summary>
		public static string Stadium_Level_3 { get { return LocalizationManager.GetTranslation ("Stadium Level 3"); } }
		/// <summary>
		/// Stadium_Naming_Rights looks up "Stadium Naming Rights", while StadiumNamingRights three
		/// lines below looks up "StadiumNamingRights". The two keys differ only by spaces but are
		/// separate entries, so editing one entry's text does not change the other.
		/// </summary>
		public static string Stadium_Naming_Rights { get { return LocalizationManager.GetTranslation ("Stadium Naming Rights"); } }
		public static string StadiumAttendanceShort { get { return LocalizationManager.GetTranslation ("StadiumAttendanceShort"); } }
		/// <summary>
		/// The getter takes no arguments and returns the looked-up string untouched. Any level
		/// value that should appear with this text has to be inserted by the calling code, because
		/// nothing here formats or substitutes.
		/// </summary>
		public static string StadiumLevelWithLevel { get { return LocalizationManager.GetTranslation ("StadiumLevelWithLevel"); } }
		public static string StadiumNamingRights { get { return LocalizationManager.GetTranslation ("StadiumNamingRights"); } }
		public static string StadiumSellOut { get { return LocalizationManager.GetTranslation ("StadiumSellOut"); } }
		/// <summary>
		/// StadiumSellOutACH is its own key and is not derived from StadiumSellOut. The two getters
		/// return whatever their separate entries hold.
		/// </summary>
		public static string StadiumSellOutACH { get { return LocalizationManager.GetTranslation ("StadiumSellOutACH"); } }
		public static string StadiumUpgradeRequired { get { return LocalizationManager.GetTranslation ("StadiumUpgradeRequired"); } }
		public static string Staff { get { return LocalizationManager.GetTranslation ("Staff"); } }
		public static string Staff_Compensation_Offer { get { return LocalizationManager.GetTranslation ("Staff Compensation Offer"); } }
		public static string Staff_List { get { return LocalizationManager.GetTranslation ("Staff List"); } }
		public static string Staff_Main { get { return LocalizationManager.GetTranslation ("Staff Main"); } }
		public static string Staff_Rating { get { return LocalizationManager.GetTranslation ("Staff Rating"); } }
		/// <summary>
		/// StaffRatedHigherThanAverage, StaffRatedLowerThanAverage and StaffRatedSameAverage are
		/// three independent getters. The comparison that picks one of them happens in the caller;
		/// this class only supplies the matching text.
		/// </summary>
		public static string StaffRatedHigherThanAverage { get { return LocalizationManager.GetTranslation ("StaffRatedHigherThanAverage"); } }
		public static string StaffRatedLowerThanAverage { get { return LocalizationManager.GetTranslation ("StaffRatedLowerThanAverage"); } }
		public static string StaffRatedSameAverage { get { return LocalizationManager.GetTranslation ("StaffRatedSameAverage"); } }
		public static string StaffSquadLuxuryBreak { get { return LocalizationManager.GetTranslation ("StaffSquadLuxuryBreak"); } }
		public static string StaffTrainingComplete { get { return LocalizationManager.GetTranslation ("StaffTrainingComplete"); } }
		public static string StaffTrainingConfirm { get { return LocalizationManager.GetTranslation ("StaffTrainingConfirm"); } }
		/// <summary>
		/// Long keys written without spaces are used in full as property names. This one stays
		/// whole, unlike the spaced sentence keys further down, which get shortened.
		/// </summary>
		public static string StaffUnderContractDiscussedCompensation { get { return LocalizationManager.GetTranslation ("StaffUnderContractDiscussedCompensation"); } }
		public static string StaffWantsTraining { get { return LocalizationManager.GetTranslation ("StaffWantsTraining"); } }
		public static string Start_Game { get { return LocalizationManager.GetTranslation ("Start Game"); } }
		public static string Start_New_Game { get { return LocalizationManager.GetTranslation ("Start New Game"); } }
		/// <summary>
		/// StartGameWarning and Startgamewarning (two lines below) differ only in letter case. C#
		/// treats them as distinct properties, and each passes its own literal unchanged, so they
		/// are two separate lookups. Using the wrong one returns the other entry's text.
		/// </summary>
		public static string StartGameWarning { get { return LocalizationManager.GetTranslation ("StartGameWarning"); } }
		public static string Starter_Pack { get { return LocalizationManager.GetTranslation ("Starter Pack"); } }
		public static string Startgamewarning { get { return LocalizationManager.GetTranslation ("Startgamewarning"); } }
		public static string Starting_Capacity { get { return LocalizationManager.GetTranslation ("Starting Capacity"); } }
		public static string Statistics { get { return LocalizationManager.GetTranslation ("Statistics"); } }
		public static string Status { get { return LocalizationManager.GetTranslation ("Status"); } }
		public static string StiffBack { get { return LocalizationManager.GetTranslation ("StiffBack"); } }
		public static string StiffGroin { get { return LocalizationManager.GetTranslation ("StiffGroin"); } }
		public static string Sub { get { return LocalizationManager.GetTranslation ("Sub"); } }
		/// <summary>
		/// SubTaskComplete and SubTaskNotComplete are separate keys with no shared logic. Choosing
		/// between them by task state is left to the caller.
		/// </summary>
		public static string SubTaskComplete { get { return LocalizationManager.GetTranslation ("SubTaskComplete"); } }
		public static string SubTaskNotComplete { get { return LocalizationManager.GetTranslation ("SubTaskNotComplete"); } }
		public static string Submit { get { return LocalizationManager.GetTranslation ("Submit"); } }
		public static string Submit_Player_Search_Details { get { return LocalizationManager.GetTranslation ("Submit Player Search Details"); } }
		public static string Submit_Team { get { return LocalizationManager.GetTranslation ("Submit Team"); } }
		public static string SubmitOffer { get { return LocalizationManager.GetTranslation ("SubmitOffer"); } }
		public static string Substitutes { get { return LocalizationManager.GetTranslation ("Substitutes"); } }
		public static string Sudanese { get { return LocalizationManager.GetTranslation ("Sudanese"); } }
		public static string Suggest_Tactics { get { return LocalizationManager.GetTranslation ("Suggest Tactics"); } }
		public static string SupportManager { get { return LocalizationManager.GetTranslation ("SupportManager"); } }
		public static string Supporters_Investment { get { return LocalizationManager.GetTranslation ("Supporters Investment"); } }
		public static string SupportersCelebInvestment { get { return LocalizationManager.GetTranslation ("SupportersCelebInvestment"); } }
		public static string Supportive { get { return LocalizationManager.GetTranslation ("Supportive"); } }
		public static string Surinamer { get { return LocalizationManager.GetTranslation ("Surinamer"); } }
		public static string Surplus { get { return LocalizationManager.GetTranslation ("Surplus"); } }
		public static string Surplus_Shortage { get { return LocalizationManager.GetTranslation ("Surplus Shortage"); } }
		public static string Suspended { get { return LocalizationManager.GetTranslation ("Suspended"); } }
		public static string Suspension { get { return LocalizationManager.GetTranslation ("Suspension"); } }
		public static string Swazi { get { return LocalizationManager.GetTranslation ("Swazi"); } }
		public static string Swedish { get { return LocalizationManager.GetTranslation ("Swedish"); } }
		/// <summary>
		/// This sentence key is short enough to appear whole in the property name, with every space
		/// turned into an underscore. Compare the much longer sentence keys further down, whose
		/// names are cut off.
		/// </summary>
		public static string Swipe_Left_or_Right_to_view_players { get { return LocalizationManager.GetTranslation ("Swipe Left or Right to view players"); } }
		public static string Swiss { get { return LocalizationManager.GetTranslation ("Swiss"); } }
		public static string Swollen_Heel { get { return LocalizationManager.GetTranslation ("Swollen Heel"); } }
		public static string Syrian { get { return LocalizationManager.GetTranslation ("Syrian"); } }
		public static string T_Connor { get { return LocalizationManager.GetTranslation ("T Connor"); } }
		public static string TAP_HERE { get { return LocalizationManager.GetTranslation ("TAP HERE"); } }
		/// <summary>
		/// Here the underscore belongs to the key itself: the literal is "TB_ContractResponse".
		/// Turning underscores back into spaces, which gives the right key for Squad_Overview,
		/// would give the wrong key "TB ContractResponse" in this case. The same holds for the
		/// other TB_ and TM_ getters.
		/// </summary>
		public static string TB_ContractResponse { get { return LocalizationManager.GetTranslation ("TB_ContractResponse"); } }
		public static string TB_FundsEnd { get { return LocalizationManager.GetTranslation ("TB_FundsEnd"); } }
		public static string TB_FundsEndAlreadyAsked { get { return LocalizationManager.GetTranslation ("TB_FundsEndAlreadyAsked"); } }
		public static string TB_FundsQ1 { get { return LocalizationManager.GetTranslation ("TB_FundsQ1"); } }
		public static string TB_Fundsintro { get { return LocalizationManager.GetTranslation ("TB_Fundsintro"); } }
		public static string TB_Intro { get { return LocalizationManager.GetTranslation ("TB_Intro"); } }
		/// <summary>
		/// The all-capitals key is passed exactly as written. Nothing here changes case, so the
		/// case of the displayed text depends only on the stored entry that GetTranslation returns.
		/// </summary>
		public static string THIS_PLAYER_IS_UNLIKELY_TO_JOIN_YOUR_CLUB { get { return LocalizationManager.GetTranslation ("THIS PLAYER IS UNLIKELY TO JOIN YOUR CLUB"); } }
		public static string TM_DemandImprovements { get { return LocalizationManager.GetTranslation ("TM_DemandImprovements"); } }
		public static string TM_ForcePlaystyle { get { return LocalizationManager.GetTranslation ("TM_ForcePlaystyle"); } }
		public static string TM_Intro { get { return LocalizationManager.GetTranslation ("TM_Intro"); } }
		public static string TM_PerformIntro { get { return LocalizationManager.GetTranslation ("TM_PerformIntro"); } }
		public static string TM_Performance { get { return LocalizationManager.GetTranslation ("TM_Performance"); } }
		public static string TM_Playstylematch { get { return LocalizationManager.GetTranslation ("TM_Playstylematch"); } }
		public static string TM_PoorDiscipline { get { return LocalizationManager.GetTranslation ("TM_PoorDiscipline"); } }
		/// <summary>
		/// The trailing 1 is part of this key ("TM_PoorDiscipline1"), so it is a separate entry
		/// from TM_PoorDiscipline. Compare the two academy getters further down, where the digits
		/// appear only in the property names and not in the keys.
		/// </summary>
		public static string TM_PoorDiscipline1 { get { return LocalizationManager.GetTranslation ("TM_PoorDiscipline1"); } }
		/// <summary>
		/// TM_PraisePerf1 to TM_PraisePerf5 are five separate getters with no indexed accessor.
		/// Code that picks one by number, say 3, must either map 3 to TM_PraisePerf3 itself or
		/// build the key "TM_PraisePerf3" and call GetTranslation directly.
		/// </summary>
		public static string TM_PraisePerf1 { get { return LocalizationManager.GetTranslation ("TM_PraisePerf1"); } }
		public static string TM_PraisePerf2 { get { return LocalizationManager.GetTranslation ("TM_PraisePerf2"); } }
		public static string TM_PraisePerf3 { get { return LocalizationManager.GetTranslation ("TM_PraisePerf3"); } }
		public static string TM_PraisePerf4 { get { return LocalizationManager.GetTranslation ("TM_PraisePerf4"); } }
		public static string TM_PraisePerf5 { get { return LocalizationManager.GetTranslation ("TM_PraisePerf5"); } }
		public static string TM_PraisePerformance { get { return LocalizationManager.GetTranslation ("TM_PraisePerformance"); } }
		public static string TOTAL { get { return LocalizationManager.GetTranslation ("TOTAL"); } }
		/// <summary>
		/// TRAINING_FOCUS ("TRAINING FOCUS") and the two "Tap to … training focus" getters below
		/// are separate keys. Changing the wording of one entry does not carry over to the others.
		/// </summary>
		public static string TRAINING_FOCUS { get { return LocalizationManager.GetTranslation ("TRAINING FOCUS"); } }
		public static string TV_Money { get { return LocalizationManager.GetTranslation ("TV Money"); } }
		public static string TWEET_GAME { get { return LocalizationManager.GetTranslation ("TWEET GAME"); } }
		public static string Tactical_Knowledge { get { return LocalizationManager.GetTranslation ("Tactical Knowledge"); } }
		public static string Tactical_Preferences { get { return LocalizationManager.GetTranslation ("Tactical Preferences"); } }
		/// <summary>
		/// TacticalString1 and TacticalString2 keep their digits in the key. Each returns only its
		/// own entry, and nothing here picks between them.
		/// </summary>
		public static string TacticalString1 { get { return LocalizationManager.GetTranslation ("TacticalString1"); } }
		public static string TacticalString2 { get { return LocalizationManager.GetTranslation ("TacticalString2"); } }
		public static string Taiwanese { get { return LocalizationManager.GetTranslation ("Taiwanese"); } }
		public static string Tajik { get { return LocalizationManager.GetTranslation ("Tajik"); } }
		/// <summary>
		/// This key is a full sentence, but the property name keeps only its opening words, up to
		/// "and_". Editing the sentence changes the key while the name stays the same, so the
		/// literal, not the name, shows what is being looked up.
		/// </summary>
		public static string Take_on_the_role_as_a_Director_at_a_real_club_and_ { get { return LocalizationManager.GetTranslation ("Take on the role as a Director at a real club and work your way up to better clubs"); } }
		public static string Tanzanian { get { return LocalizationManager.GetTranslation ("Tanzanian"); } }
		public static string Tap_below_to_view_investment_options { get { return LocalizationManager.GetTranslation ("Tap below to view investment options"); } }
		/// <summary>
		/// The name is cut off right after "to_improve", while the key goes on with the rest of the
		/// sentence. Two long keys that begin with the same words would produce the same shortened
		/// name, which is why the academy getters below carry numeric suffixes.
		/// </summary>
		public static string Tap_here_to_upgrade_your_coaching_badge_to_improve { get { return LocalizationManager.GetTranslation ("Tap here to upgrade your coaching badge to improve your rating and your clubs attractiveness"); } }
		public static string Tap_on_a_coin_pack_below_to_purchase_coins { get { return LocalizationManager.GetTranslation ("Tap on a coin pack below to purchase coins"); } }
		public static string Tap_on_a_job_for_more_details { get { return LocalizationManager.GetTranslation ("Tap on a job for more details"); } }
		public static string Tap_on_an_injured_player_for_more_details { get { return LocalizationManager.GetTranslation ("Tap on an injured player for more details"); } }
		/// <summary>
		/// Tap_to_Select_Training_Focus and Tap_to_select_training_focus (three lines below) differ
		/// only in letter case, in both their names and their keys. They are distinct properties
		/// and distinct lookups, so each can return different text.
		/// </summary>
		public static string Tap_to_Select_Training_Focus { get { return LocalizationManager.GetTranslation ("Tap to Select Training Focus"); } }
		public static string Tap_to_View_Academy_Training_Ground { get { return LocalizationManager.GetTranslation ("Tap to View Academy Training Ground"); } }
		public static string Tap_to_View_Stadium_and_Facilities { get { return LocalizationManager.GetTranslation ("Tap to View Stadium and Facilities"); } }
		public static string Tap_to_select_training_focus { get { return LocalizationManager.GetTranslation ("Tap to select training focus"); } }
		public static string Tap_to_start_new_search { get { return LocalizationManager.GetTranslation ("Tap to start new search"); } }
		public static string Target_Age { get { return LocalizationManager.GetTranslation ("Target Age"); } }
		public static string Target_Role { get { return LocalizationManager.GetTranslation ("Target Role"); } }
		public static string Targets { get { return LocalizationManager.GetTranslation ("Targets"); } }
		public static string Targets_And_Expectations { get { return LocalizationManager.GetTranslation ("Targets And Expectations"); } }
		public static string Targets_Found { get { return LocalizationManager.GetTranslation ("Targets Found"); } }
		public static string TargetsNotAchieveable { get { return LocalizationManager.GetTranslation ("TargetsNotAchieveable"); } }
		public static string TargetsUnrealistic { get { return LocalizationManager.GetTranslation ("TargetsUnrealistic"); } }
		public static string Team_Selection { get { return LocalizationManager.GetTranslation ("Team Selection"); } }
		public static string TenGamesUnbeaten { get { return LocalizationManager.GetTranslation ("TenGamesUnbeaten"); } }
		public static string TenGamesUnbeatenACH { get { return LocalizationManager.GetTranslation ("TenGamesUnbeatenACH"); } }
		public static string Terminate_Contract { get { return LocalizationManager.GetTranslation ("Terminate Contract"); } }
		public static string TerminateClientContract { get { return LocalizationManager.GetTranslation ("TerminateClientContract"); } }
		public static string Thai { get { return LocalizationManager.GetTranslation ("Thai"); } }
		public static string ThankYouClientNotInterestedNewChallenge { get { return LocalizationManager.GetTranslation ("ThankYouClientNotInterestedNewChallenge"); } }
		public static string ThankYouClientNotInterestedWillLeave { get { return LocalizationManager.GetTranslation ("ThankYouClientNotInterestedWillLeave"); } }
		public static string ThankYouClientNotInterestedYearsLeft { get { return LocalizationManager.GetTranslation ("ThankYouClientNotInterestedYearsLeft"); } }
		/// <summary>
		/// The property name is cut off partway through a word of the key. The literal must stay
		/// exactly as written, because any edit, even one letter, makes it a different key and
		/// breaks the link to the stored entry. ThanksForInvestingInUpgrading below is a separate,
		/// unrelated key.
		/// </summary>
		public static string Thanks_for_investing_in_upgrading_the_infastructur { get { return LocalizationManager.GetTranslation ("Thanks for investing in upgrading the infastructure of the football club which will improve revenues and the reputation of the club The developers have been briefed and are ready to commence work on your conformation"); } }
		public static string ThanksForInterestClientLeaveEndOfDeal { get { return LocalizationManager.GetTranslation ("ThanksForInterestClientLeaveEndOfDeal"); } }
		public static string ThanksForInterestClientNotInterested { get { return LocalizationManager.GetTranslation ("ThanksForInterestClientNotInterested"); } }
		public static string ThanksForInterestFewYearsLeft { get { return LocalizationManager.GetTranslation ("ThanksForInterestFewYearsLeft"); } }
		public static string ThanksForInvestingInUpgrading { get { return LocalizationManager.GetTranslation ("ThanksForInvestingInUpgrading"); } }
		public static string ThanksForOfferOneYearProContract { get { return LocalizationManager.GetTranslation ("ThanksForOfferOneYearProContract"); } }
		public static string ThanksForOfferReview { get { return LocalizationManager.GetTranslation ("ThanksForOfferReview"); } }
		public static string ThanksOfferRejected { get { return LocalizationManager.GetTranslation ("ThanksOfferRejected"); } }
		public static string ThanksWontBeRejoiningClub { get { return LocalizationManager.GetTranslation ("ThanksWontBeRejoiningClub"); } }
		public static string The_Board { get { return LocalizationManager.GetTranslation ("The Board"); } }
		public static string The_Boards_Opinion { get { return LocalizationManager.GetTranslation ("The Boards Opinion"); } }
		public static string The_Championship { get { return LocalizationManager.GetTranslation ("The Championship"); } }
		/// <summary>
		/// Long advisory sentences like this one are stored whole as keys. The name ends in an
		/// underscore because it is cut straight after a word, here "Injuries".
		/// </summary>
		public static string The_depth_of_the_squad_is_not_good_enough_Injuries { get { return LocalizationManager.GetTranslation ("The depth of the squad is not good enough Injuries and suspensions will impact results Consider strengthening the depth of the squad"); } }
		public static string These_are_the_current_Director_jobs_available_Tap_ { get { return LocalizationManager.GetTranslation ("These are the current Director jobs available Tap on a job to view details and apply"); } }
		public static string These_players_are_deemed_not_part_of_the_managers_ { get { return LocalizationManager.GetTranslation ("These players are deemed not part of the managers plans Consider selling these players as they have a few years left on their contract These players can have their contracts terminated but it may be costly"); } }
		/// <summary>
		/// The "12 months" period is fixed text inside the key, not a value filled in at run time.
		/// Showing a different period would need a different key and getter.
		/// </summary>
		public static string These_players_are_not_wanted_by_the_manager_and_ha { get { return LocalizationManager.GetTranslation ("These players are not wanted by the manager and have less than 12 months on their contract If you can sell these players then great if not they probably need their contracts terminated to free up funds"); } }
		public static string These_reports_will_take_a_number_of_days_to_comple { get { return LocalizationManager.GetTranslation ("These reports will take a number of days to complete as I am very busy Do you want to get them within a day by using an external scouting company"); } }
		public static string ThirdRound { get { return LocalizationManager.GetTranslation ("ThirdRound"); } }
		public static string This_Player_Will_Return_To_Training_In { get { return LocalizationManager.GetTranslation ("This Player Will Return To Training In"); } }
		public static string This_Season { get { return LocalizationManager.GetTranslation ("This Season"); } }
		public static string This_Week { get { return LocalizationManager.GetTranslation ("This Week"); } }
		public static string This_Years_Profit_Loss { get { return LocalizationManager.GetTranslation ("This Years Profit Loss"); } }
		/// <summary>
		/// The key is the full advisory sentence, so any rewording of the message means a new key,
		/// while the shortened property name can stay the same.
		/// </summary>
		public static string This_indicates_a_young_player_who_you_need_to_keep { get { return LocalizationManager.GetTranslation ("This indicates a young player who you need to keep an eye on as they may develop into a very good player These players may need to be loaned out to get experience"); } }
		public static string This_indicates_that_a_player_is_required_in_this_p { get { return LocalizationManager.GetTranslation ("This indicates that a player is required in this position urgently This should be your first priority"); } }
		public static string This_is_the_average_amount_of_revenue_per_person_y { get { return LocalizationManager.GetTranslation ("This is the average amount of revenue per person you generate on matchdays with your current facilities Better facilities and a better commercial manager will generate greater revenue per head"); } }
		public static string This_is_the_country_that_you_prefer_to_manage_in { get { return LocalizationManager.GetTranslation ("This is the country that you prefer to manage in"); } }
		public static string This_is_the_country_that_you_prefer_to_work_in { get { return LocalizationManager.GetTranslation ("This is the country that you prefer to work in"); } }
		public static string This_new_purpose_built_stadium_will_improve_your_c { get { return LocalizationManager.GetTranslation ("This new purpose built stadium will improve your clubs reputation amongst staff players and fans and generate greater potential revenues into the club"); } }
		public static string This_new_stadium_will_improve_your_clubs_reputatio { get { return LocalizationManager.GetTranslation ("This new stadium will improve your clubs reputation and generate greater potential revenues into the club"); } }
		/// <summary>
		/// These two keys begin with the same words, so shortening them would give the same
		/// property name. The names are told apart by the suffixes 1 and 2, which do not appear in
		/// the keys. The keys differ only near the end: "understand his likely potential" versus
		/// "understand the likely potential of the player".
		/// </summary>
		public static string This_player_has_been_with_our_academy_from_a_young_1 { get { return LocalizationManager.GetTranslation ("This player has been with our academy from a young age and is one of our stronger players in the youth team We would advise getting a potential report on this player to further understand his likely potential"); } }
		public static string This_player_has_been_with_our_academy_from_a_young_2 { get { return LocalizationManager.GetTranslation ("This player has been with our academy from a young age and is one of our stronger players in the youth team We would advise getting a potential report on this player to further understand the likely potential of the player"); } }
		public static string This_player_your_manager_believes_is_a_star_player { get { return LocalizationManager.GetTranslation ("This player your manager believes is a star player who should be kept happy and be tied to the club on a longer contract when possible"); } }
		/// <summary>
		/// The getter returns the whole message as one lookup with no inserted values. Any club or
		/// staff details shown beside it have to come from the caller.
		/// </summary>
		public static string This_staff_member_is_currently_under_contract_and_ { get { return LocalizationManager.GetTranslation ("This staff member is currently under contract and therefore we need to agree compensation with the club before we are able to talk directly to the member of staff Please advise what compensation you would like to offer and we will submit it to them immediately"); } }
		public static string Thursday { get { return LocalizationManager.GetTranslation ("Thursday"); } }
		public static string Ticket_Information { get { return LocalizationManager.GetTranslation ("Ticket Information"); } }
		public static string Ticket_Prices { get { return LocalizationManager.GetTranslation ("Ticket Prices"); } }
		public static string TicketAvailability { get { return LocalizationManager.GetTranslation ("TicketAvailability"); } }
		public static string TicketPrice { get { return LocalizationManager.GetTranslation ("TicketPrice"); } }
		public static string TicketPriceMessage { get { return LocalizationManager.GetTranslation ("TicketPriceMessage"); } }
		public static string TightCalf { get { return LocalizationManager.GetTranslation ("TightCalf"); } }
		public static string TightGroin { get { return LocalizationManager.GetTranslation ("TightGroin"); } }
		public static string TightHamstring { get { return LocalizationManager.GetTranslation ("TightHamstring"); } }
		public static string TightThigh { get { return LocalizationManager.GetTranslation ("TightThigh"); } }
		/// <summary>
		/// The Tips getters come in Good, Okay and Poor groups for each topic, and each is a
		/// separate key. Choosing the grade happens in the caller. The property name equals the
		/// key, so renaming the property does not change the lookup, but editing the literal does.
		/// </summary>
		public static string TipsAtrractivenessGood { get { return LocalizationManager.GetTranslation ("TipsAtrractivenessGood"); } }
		public static string TipsAtrractivenessOkay { get { return LocalizationManager.GetTranslation ("TipsAtrractivenessOkay"); } }
		public static string TipsAtrractivenessPoor { get { return LocalizationManager.GetTranslation ("TipsAtrractivenessPoor"); } }
		public static string TipsAverageAgeGood { get { return LocalizationManager.GetTranslation ("TipsAverageAgeGood"); } }
		public static string TipsAverageAgeOkay { get { return LocalizationManager.GetTranslation ("TipsAverageAgeOkay"); } }
		public static string TipsAverageAgePoor { get { return LocalizationManager.GetTranslation ("TipsAverageAgePoor"); } }
		public static string TipsInjuriesGood { get { return LocalizationManager.GetTranslation ("TipsInjuriesGood"); } }
		public static string TipsInjuriesOkay { get { return LocalizationManager.GetTranslation ("TipsInjuriesOkay"); } }
		public static string TipsInjuriesPoor { get { return LocalizationManager.GetTranslation ("TipsInjuriesPoor"); } }
		/// <summary>
		/// TipsManagerMoraleGood works the same way as every other getter here and performs a fresh
		/// GetTranslation call on each read. Code that uses it repeatedly in one pass can store the
		/// result in a local variable to avoid repeating the lookup.
		/// </summary>
		public static string TipsManagerMoraleGood { get { return LocalizationManager.GetTranslation ("TipsManagerMoraleGood"); } }
	}
}
