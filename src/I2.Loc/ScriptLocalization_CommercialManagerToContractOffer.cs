namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Commercial Manager
		/// </summary>
		public static string Commercial_Manager { get { return LocalizationManager.GetTranslation("Commercial Manager"); } }
		
		/// <summary>
		/// Commercial Revenues
		/// </summary>
		public static string Commercial_Revenues { get { return LocalizationManager.GetTranslation("Commercial Revenues"); } }
		
		/// <summary>
		/// Commercial Sales
		/// </summary>
		public static string Commercial_Sales { get { return LocalizationManager.GetTranslation("Commercial Sales"); } }
		
		/// <summary>
		/// CommercialMan
		/// </summary>
		public static string CommercialMan { get { return LocalizationManager.GetTranslation("CommercialMan"); } }
		
		/// <summary>
		/// CommercialManNotGoodEnough
		/// </summary>
		public static string CommercialManNotGoodEnough { get { return LocalizationManager.GetTranslation("CommercialManNotGoodEnough"); } }
		
		/// <summary>
		/// CommercialProfile
		/// </summary>
		public static string CommercialProfile { get { return LocalizationManager.GetTranslation("CommercialProfile"); } }
		
		/// <summary>
		/// Comoran
		/// </summary>
		public static string Comoran { get { return LocalizationManager.GetTranslation("Comoran"); } }
		
		/// <summary>
		/// Compare to Squad
		/// </summary>
		public static string Compare_to_Squad { get { return LocalizationManager.GetTranslation("Compare to Squad"); } }
		
		/// <summary>
		/// Compensation Offer
		/// </summary>
		public static string Compensation_Offer { get { return LocalizationManager.GetTranslation("Compensation Offer"); } }
		
		/// <summary>
		/// Competition Income
		/// </summary>
		public static string Competition_Income { get { return LocalizationManager.GetTranslation("Competition Income"); } }
		
		/// <summary>
		/// Competitions
		/// </summary>
		public static string Competitions { get { return LocalizationManager.GetTranslation("Competitions"); } }
		
		/// <summary>
		/// Condition
		/// </summary>
		public static string Condition { get { return LocalizationManager.GetTranslation("Condition"); } }
		
		/// <summary>
		/// ConfirmSquad
		/// </summary>
		public static string ConfirmSquad { get { return LocalizationManager.GetTranslation("ConfirmSquad"); } }
		
		/// <summary>
		/// Confirmed
		/// </summary>
		public static string Confirmed { get { return LocalizationManager.GetTranslation("Confirmed"); } }
		
		/// <summary>
		/// Congolese
		/// </summary>
		public static string Congolese { get { return LocalizationManager.GetTranslation("Congolese"); } }
		
		/// <summary>
		/// Congolese (DRC)
		/// </summary>
		public static string Congolese__DRC_ { get { return LocalizationManager.GetTranslation("Congolese (DRC)"); } }
		
		/// <summary>
		/// Construction Time
		/// </summary>
		public static string Construction_Time { get { return LocalizationManager.GetTranslation("Construction Time"); } }
		
		/// <summary>
		/// ConstructionDurationAmountWeeks
		/// </summary>
		public static string ConstructionDurationAmountWeeks { get { return LocalizationManager.GetTranslation("ConstructionDurationAmountWeeks"); } }
		
		/// <summary>
		/// Continue
		/// </summary>
		public static string Continue { get { return LocalizationManager.GetTranslation("Continue"); } }
		
		/// <summary>
		/// Contract Exp
		/// </summary>
		public static string Contract_Exp { get { return LocalizationManager.GetTranslation("Contract Exp"); } }
		
		/// <summary>
		/// Contract Expiry
		/// </summary>
		public static string Contract_Expiry { get { return LocalizationManager.GetTranslation("Contract Expiry"); } }
		
		/// <summary>
		/// Contract Offer
		/// </summary>
		public static string Contract_Offer { get { return LocalizationManager.GetTranslation("Contract Offer"); } }
		
		/// <summary>
		/// Contract Status
		/// </summary>
		public static string Contract_Status { get { return LocalizationManager.GetTranslation("Contract Status"); } }
		
		/// <summary>
		/// Contract Term
		/// </summary>
		public static string Contract_Term { get { return LocalizationManager.GetTranslation("Contract Term"); } }
		
		/// <summary>
		/// Contract Termination
		/// </summary>
		public static string Contract_Termination { get { return LocalizationManager.GetTranslation("Contract Termination"); } }
		
		/// <summary>
		/// ContractExp
		/// </summary>
		public static string ContractExp { get { return LocalizationManager.GetTranslation("ContractExp"); } }
		
		/// <summary>
		/// ContractExtensionOffer
		/// </summary>
		public static string ContractExtensionOffer { get { return LocalizationManager.GetTranslation("ContractExtensionOffer"); } }
		
		/// <summary>
		/// ContractWillExpire
		/// </summary>
		public static string ContractWillExpire { get { return LocalizationManager.GetTranslation("ContractWillExpire"); } }
		
		/// <summary>
		/// Controlling
		/// </summary>
		public static string Controlling { get { return LocalizationManager.GetTranslation("Controlling"); } }
		
		/// <summary>
		/// Copyright notice 2017
		/// </summary>
		public static string Copyright_2017_RennoBex_Ltd_Club_Soccer_Direc { get { return LocalizationManager.GetTranslation("Copyright 2017 RennoBex Ltd Club Soccer Director is a trade mark of RennoBex Ltd All Rights Reserved"); } }
		
		/// <summary>
		/// Copyright notice 2018
		/// </summary>
		public static string Copyright_2018_RennoBex_Ltd_Club_Soccer_Direc { get { return LocalizationManager.GetTranslation("Copyright 2018 RennoBex Ltd Club Soccer Director is a trade mark of RennoBex Ltd All Rights Reserved"); } }
		
		/// <summary>
		/// Corner
		/// </summary>
		public static string Corner { get { return LocalizationManager.GetTranslation("Corner"); } }
		
		/// <summary>
		/// CornerShort
		/// </summary>
		public static string CornerShort { get { return LocalizationManager.GetTranslation("CornerShort"); } }
		
		/// <summary>
		/// Cost
		/// </summary>
		public static string Cost { get { return LocalizationManager.GetTranslation("Cost"); } }
		
		/// <summary>
		/// CostUpgradeAcademy
		/// </summary>
		public static string CostUpgradeAcademy { get { return LocalizationManager.GetTranslation("CostUpgradeAcademy"); } }
		
		/// <summary>
		/// CostUpgradeFacilities
		/// </summary>
		public static string CostUpgradeFacilities { get { return LocalizationManager.GetTranslation("CostUpgradeFacilities"); } }
		
		/// <summary>
		/// CostUpgradeTrainingGround
		/// </summary>
		public static string CostUpgradeTrainingGround { get { return LocalizationManager.GetTranslation("CostUpgradeTrainingGround"); } }
		
		/// <summary>
		/// Costa Rican
		/// </summary>
		public static string Costa_Rican { get { return LocalizationManager.GetTranslation("Costa Rican"); } }
		
		/// <summary>
		/// Counter Attack
		/// </summary>
		public static string Counter_Attack { get { return LocalizationManager.GetTranslation("Counter Attack"); } }
		
		/// <summary>
		/// Country
		/// </summary>
		public static string Country { get { return LocalizationManager.GetTranslation("Country"); } }
		
		/// <summary>
		/// Create Player Search
		/// </summary>
		public static string Create_Player_Search { get { return LocalizationManager.GetTranslation("Create Player Search"); } }
		
		/// <summary>
		/// Create Player Search Via Scout
		/// </summary>
		public static string Create_Player_Search_Via_Scout { get { return LocalizationManager.GetTranslation("Create Player Search Via Scout"); } }
		
		/// <summary>
		/// Create Your Avatar
		/// </summary>
		public static string Create_Your_Avatar { get { return LocalizationManager.GetTranslation("Create Your Avatar"); } }
		
		/// <summary>
		/// Create Your Club
		/// </summary>
		public static string Create_Your_Club { get { return LocalizationManager.GetTranslation("Create Your Club"); } }
		
		/// <summary>
		/// Create a Club
		/// </summary>
		public static string Create_a_Club { get { return LocalizationManager.GetTranslation("Create a Club"); } }
		
		/// <summary>
		/// CreateAccount
		/// </summary>
		public static string CreateAccount { get { return LocalizationManager.GetTranslation("CreateAccount"); } }
		
		/// <summary>
		/// Createaccount
		/// </summary>
		public static string Createaccount { get { return LocalizationManager.GetTranslation("Createaccount"); } }
		
		/// <summary>
		/// CreateaccountCSD
		/// </summary>
		public static string CreateaccountCSD { get { return LocalizationManager.GetTranslation("CreateaccountCSD"); } }
		
		/// <summary>
		/// Croatian
		/// </summary>
		public static string Croatian { get { return LocalizationManager.GetTranslation("Croatian"); } }
		
		/// <summary>
		/// CrossShort
		/// </summary>
		public static string CrossShort { get { return LocalizationManager.GetTranslation("CrossShort"); } }
		
		/// <summary>
		/// Cuba
		/// </summary>
		public static string Cuba { get { return LocalizationManager.GetTranslation("Cuba"); } }
		
		/// <summary>
		/// Cuban
		/// </summary>
		public static string Cuban { get { return LocalizationManager.GetTranslation("Cuban"); } }
		
		/// <summary>
		/// Cup Wins
		/// </summary>
		public static string Cup_Wins { get { return LocalizationManager.GetTranslation("Cup Wins"); } }
		
		/// <summary>
		/// Curacaoan
		/// </summary>
		public static string Curacaoan { get { return LocalizationManager.GetTranslation("Curacaoan"); } }
		
		/// <summary>
		/// CurrencySymbol
		/// </summary>
		public static string CurrencySymbol { get { return LocalizationManager.GetTranslation("CurrencySymbol"); } }
		
		/// <summary>
		/// Current Club
		/// </summary>
		public static string Current_Club { get { return LocalizationManager.GetTranslation("Current Club"); } }
		
		/// <summary>
		/// Current Form
		/// </summary>
		public static string Current_Form { get { return LocalizationManager.GetTranslation("Current Form"); } }
		
		/// <summary>
		/// Current Jobs
		/// </summary>
		public static string Current_Jobs { get { return LocalizationManager.GetTranslation("Current Jobs"); } }
		
		/// <summary>
		/// Current Philosophy
		/// </summary>
		public static string Current_Philosophy { get { return LocalizationManager.GetTranslation("Current Philosophy"); } }
		
		/// <summary>
		/// Current Saved Game
		/// </summary>
		public static string Current_Saved_Game { get { return LocalizationManager.GetTranslation("Current Saved Game"); } }
		
		/// <summary>
		/// Current Wage Bill
		/// </summary>
		public static string Current_Wage_Bill { get { return LocalizationManager.GetTranslation("Current Wage Bill"); } }
		
		/// <summary>
		/// Current Wages
		/// </summary>
		public static string Current_Wages { get { return LocalizationManager.GetTranslation("Current Wages"); } }
		
		/// <summary>
		/// CurrentAverageRevPerHeadAmount
		/// </summary>
		public static string CurrentAverageRevPerHeadAmount { get { return LocalizationManager.GetTranslation("CurrentAverageRevPerHeadAmount"); } }
		
		/// <summary>
		/// CurrentCapacityAmount
		/// </summary>
		public static string CurrentCapacityAmount { get { return LocalizationManager.GetTranslation("CurrentCapacityAmount"); } }
		
		/// <summary>
		/// Currently
		/// </summary>
		public static string Currently { get { return LocalizationManager.GetTranslation("Currently"); } }
		
		/// <summary>
		/// Currently 15th in The Championship
		/// </summary>
		public static string Currently_15th_in_The_Championship { get { return LocalizationManager.GetTranslation("Currently 15th in The Championship"); } }
		
		/// <summary>
		/// Currently Weekly Wage
		/// </summary>
		public static string Currently_Weekly_Wage { get { return LocalizationManager.GetTranslation("Currently Weekly Wage"); } }
		
		/// <summary>
		/// CurrentlyPosInLeague
		/// </summary>
		public static string CurrentlyPosInLeague { get { return LocalizationManager.GetTranslation("CurrentlyPosInLeague"); } }
		
		/// <summary>
		/// CustomClubIntro
		/// </summary>
		public static string CustomClubIntro { get { return LocalizationManager.GetTranslation("CustomClubIntro"); } }
		
		/// <summary>
		/// Cypriot
		/// </summary>
		public static string Cypriot { get { return LocalizationManager.GetTranslation("Cypriot"); } }
		
		/// <summary>
		/// Czech
		/// </summary>
		public static string Czech { get { return LocalizationManager.GetTranslation("Czech"); } }
		
		/// <summary>
		/// D
		/// </summary>
		public static string D { get { return LocalizationManager.GetTranslation("D"); } }
		
		/// <summary>
		/// DECLINE
		/// </summary>
		public static string DECLINE { get { return LocalizationManager.GetTranslation("DECLINE"); } }
		
		/// <summary>
		/// DEF
		/// </summary>
		public static string DEF { get { return LocalizationManager.GetTranslation("DEF"); } }
		
		/// <summary>
		/// DailyBonus
		/// </summary>
		public static string DailyBonus { get { return LocalizationManager.GetTranslation("DailyBonus"); } }
		
		/// <summary>
		/// Danish
		/// </summary>
		public static string Danish { get { return LocalizationManager.GetTranslation("Danish"); } }
		
		/// <summary>
		/// Dateofsave
		/// </summary>
		public static string Dateofsave { get { return LocalizationManager.GetTranslation("Dateofsave"); } }
		
		/// <summary>
		/// Day off provided intensity levels were high on tuesday
		/// </summary>
		public static string Day_off_provided_intensity_levels_were_high_on_tue { get { return LocalizationManager.GetTranslation("Day off provided intensity levels were high on tuesday"); } }
		
		/// <summary>
		/// DeadLeg
		/// </summary>
		public static string DeadLeg { get { return LocalizationManager.GetTranslation("DeadLeg"); } }
		
		/// <summary>
		/// Dear
		/// </summary>
		public static string Dear { get { return LocalizationManager.GetTranslation("Dear"); } }
		
		/// <summary>
		/// Decline
		/// </summary>
		public static string Decline { get { return LocalizationManager.GetTranslation("Decline"); } }
		
		/// <summary>
		/// Decline Job
		/// </summary>
		public static string Decline_Job { get { return LocalizationManager.GetTranslation("Decline Job"); } }
		
		/// <summary>
		/// Decline Offer
		/// </summary>
		public static string Decline_Offer { get { return LocalizationManager.GetTranslation("Decline Offer"); } }
		
		/// <summary>
		/// DeclineRole
		/// </summary>
		public static string DeclineRole { get { return LocalizationManager.GetTranslation("DeclineRole"); } }
		
		/// <summary>
		/// Defence
		/// </summary>
		public static string Defence { get { return LocalizationManager.GetTranslation("Defence"); } }
		
		/// <summary>
		/// Defend Deep
		/// </summary>
		public static string Defend_Deep { get { return LocalizationManager.GetTranslation("Defend Deep"); } }
		
		/// <summary>
		/// Defender
		/// </summary>
		public static string Defender { get { return LocalizationManager.GetTranslation("Defender"); } }
		
		/// <summary>
		/// Defenders
		/// </summary>
		public static string Defenders { get { return LocalizationManager.GetTranslation("Defenders"); } }
		
		/// <summary>
		/// Defending
		/// </summary>
		public static string Defending { get { return LocalizationManager.GetTranslation("Defending"); } }
		
		/// <summary>
		/// Defensive Strategy
		/// </summary>
		public static string Defensive_Strategy { get { return LocalizationManager.GetTranslation("Defensive Strategy"); } }
		
		/// <summary>
		/// Delete
		/// </summary>
		public static string Delete { get { return LocalizationManager.GetTranslation("Delete"); } }
		
		/// <summary>
		/// Depth Rating
		/// </summary>
		public static string Depth_Rating { get { return LocalizationManager.GetTranslation("Depth Rating"); } }
		
		/// <summary>
		/// Determind
		/// </summary>
		public static string Determind { get { return LocalizationManager.GetTranslation("Determind"); } }
		
		/// <summary>
		/// Develop New Stadium
		/// </summary>
		public static string Develop_New_Stadium { get { return LocalizationManager.GetTranslation("Develop New Stadium"); } }
		
		/// <summary>
		/// DevelopNewLevelStadium
		/// </summary>
		public static string DevelopNewLevelStadium { get { return LocalizationManager.GetTranslation("DevelopNewLevelStadium"); } }
		
		/// <summary>
		/// Development Conformation
		/// </summary>
		public static string Development_Conformation { get { return LocalizationManager.GetTranslation("Development Conformation"); } }
		
		/// <summary>
		/// Development Costs
		/// </summary>
		public static string Development_Costs { get { return LocalizationManager.GetTranslation("Development Costs"); } }
		
		/// <summary>
		/// DevelopmentConfirmation
		/// </summary>
		public static string DevelopmentConfirmation { get { return LocalizationManager.GetTranslation("DevelopmentConfirmation"); } }
		
		/// <summary>
		/// DevelopmentWAvailableFunds
		/// </summary>
		public static string DevelopmentWAvailableFunds { get { return LocalizationManager.GetTranslation("DevelopmentWAvailableFunds"); } }
		
		/// <summary>
		/// Dif
		/// </summary>
		public static string Dif { get { return LocalizationManager.GetTranslation("Dif"); } }
		
		/// <summary>
		/// Difficulty Rating
		/// </summary>
		public static string Difficulty_Rating { get { return LocalizationManager.GetTranslation("Difficulty Rating"); } }
		
		/// <summary>
		/// Digital Sponsorship Partner
		/// </summary>
		public static string Digital_Sponsorship_Partner { get { return LocalizationManager.GetTranslation("Digital Sponsorship Partner"); } }
		
		/// <summary>
		/// Direct
		/// </summary>
		public static string Direct { get { return LocalizationManager.GetTranslation("Direct"); } }
		
		/// <summary>
		/// Director Of Football
		/// </summary>
		public static string Director_Of_Football { get { return LocalizationManager.GetTranslation("Director Of Football"); } }
		
		/// <summary>
		/// Director of Football
		/// </summary>
		public static string Director_of_Football { get { return LocalizationManager.GetTranslation("Director of Football"); } }
		
		/// <summary>
		/// DislocatedAnkle
		/// </summary>
		public static string DislocatedAnkle { get { return LocalizationManager.GetTranslation("DislocatedAnkle"); } }
		
		/// <summary>
		/// DislocatedShoulder
		/// </summary>
		public static string DislocatedShoulder { get { return LocalizationManager.GetTranslation("DislocatedShoulder"); } }
		
		/// <summary>
		/// Dismiss
		/// </summary>
		public static string Dismiss { get { return LocalizationManager.GetTranslation("Dismiss"); } }
		
		/// <summary>
		/// Djibouti
		/// </summary>
		public static string Djibouti { get { return LocalizationManager.GetTranslation("Djibouti"); } }
		
		/// <summary>
		/// Do not exit app whilst loading
		/// </summary>
		public static string Do_not_exit_app_whilst_loading { get { return LocalizationManager.GetTranslation("Do not exit app whilst loading"); } }
		
		/// <summary>
		/// Do you want to get a detailed external report on this player to predict his potential future rating
		/// </summary>
		public static string Do_you_want_to_get_a_detailed_external_report_on_t { get { return LocalizationManager.GetTranslation("Do you want to get a detailed external report on this player to predict his potential future rating"); } }
		
		/// <summary>
		/// Do you wish to enrol this person on the course below to improve their overall rating
		/// </summary>
		public static string Do_you_wish_to_enrol_this_person_on_the_course_bel { get { return LocalizationManager.GetTranslation("Do you wish to enrol this person on the course below to improve their overall rating"); } }
		
		/// <summary>
		/// DoTheTreble
		/// </summary>
		public static string DoTheTreble { get { return LocalizationManager.GetTranslation("DoTheTreble"); } }
		
		/// <summary>
		/// DoTheTrebleACH
		/// </summary>
		public static string DoTheTrebleACH { get { return LocalizationManager.GetTranslation("DoTheTrebleACH"); } }
		
		/// <summary>
		/// DoesntMatchManagersPreferredPlayingStyle
		/// </summary>
		public static string DoesntMatchManagersPreferredPlayingStyle { get { return LocalizationManager.GetTranslation("DoesntMatchManagersPreferredPlayingStyle"); } }
		
		/// <summary>
		/// Dominican
		/// </summary>
		public static string Dominican { get { return LocalizationManager.GetTranslation("Dominican"); } }
		
		/// <summary>
		/// DownloadData
		/// </summary>
		public static string DownloadData { get { return LocalizationManager.GetTranslation("DownloadData"); } }
		
		/// <summary>
		/// DrawBonus
		/// </summary>
		public static string DrawBonus { get { return LocalizationManager.GetTranslation("DrawBonus"); } }
		
		/// <summary>
		/// DrawnShort
		/// </summary>
		public static string DrawnShort { get { return LocalizationManager.GetTranslation("DrawnShort"); } }
		
		/// <summary>
		/// Duration
		/// </summary>
		public static string Duration { get { return LocalizationManager.GetTranslation("Duration"); } }
		
		/// <summary>
		/// Dutch
		/// </summary>
		public static string Dutch { get { return LocalizationManager.GetTranslation("Dutch"); } }
		
		/// <summary>
		/// EARN COINS
		/// </summary>
		public static string EARN_COINS { get { return LocalizationManager.GetTranslation("EARN COINS"); } }
		
		/// <summary>
		/// EH_AgentJobFind
		/// </summary>
		public static string EH_AgentJobFind { get { return LocalizationManager.GetTranslation("EH_AgentJobFind"); } }
		
		/// <summary>
		/// EH_AnnualTax
		/// </summary>
		public static string EH_AnnualTax { get { return LocalizationManager.GetTranslation("EH_AnnualTax"); } }
		
		/// <summary>
		/// EH_Approachfor_0_
		/// </summary>
		public static string EH_Approachfor_0_ { get { return LocalizationManager.GetTranslation("EH_Approachfor{0}"); } }
		
		/// <summary>
		/// EH_BoardConfidencein_0_
		/// </summary>
		public static string EH_BoardConfidencein_0_ { get { return LocalizationManager.GetTranslation("EH_BoardConfidencein{0}"); } }
		
		/// <summary>
		/// EH_ClubPhilosophy
		/// </summary>
		public static string EH_ClubPhilosophy { get { return LocalizationManager.GetTranslation("EH_ClubPhilosophy"); } }
		
		/// <summary>
		/// EH_ClubTakeover
		/// </summary>
		public static string EH_ClubTakeover { get { return LocalizationManager.GetTranslation("EH_ClubTakeover"); } }
		
		/// <summary>
		/// EH_ContractExpiring
		/// </summary>
		public static string EH_ContractExpiring { get { return LocalizationManager.GetTranslation("EH_ContractExpiring"); } }
		
		/// <summary>
		/// EH_ContractTermination-{0}
		/// </summary>
		public static string EH_ContractTermination__0_ { get { return LocalizationManager.GetTranslation("EH_ContractTermination-{0}"); } }
		
		/// <summary>
		/// EH_ContractUpdate
		/// </summary>
		public static string EH_ContractUpdate { get { return LocalizationManager.GetTranslation("EH_ContractUpdate"); } }
		
		/// <summary>
		/// EH_CurrentProgress
		/// </summary>
		public static string EH_CurrentProgress { get { return LocalizationManager.GetTranslation("EH_CurrentProgress"); } }
		
		/// <summary>
		/// EH_DevelopmentTimescles
		/// </summary>
		public static string EH_DevelopmentTimescles { get { return LocalizationManager.GetTranslation("EH_DevelopmentTimescles"); } }
		
		/// <summary>
		/// EH_FansNotHappy
		/// </summary>
		public static string EH_FansNotHappy { get { return LocalizationManager.GetTranslation("EH_FansNotHappy"); } }
		
		/// <summary>
		/// EH_FeedbackRegarding_0_
		/// </summary>
		public static string EH_FeedbackRegarding_0_ { get { return LocalizationManager.GetTranslation("EH_FeedbackRegarding{0}"); } }
		
		/// <summary>
		/// EH_FinalOffer-{0}
		/// </summary>
		public static string EH_FinalOffer__0_ { get { return LocalizationManager.GetTranslation("EH_FinalOffer-{0}"); } }
		
		/// <summary>
		/// EH_Finances
		/// </summary>
		public static string EH_Finances { get { return LocalizationManager.GetTranslation("EH_Finances"); } }
		
		/// <summary>
		/// EH_Fixtures
		/// </summary>
		public static string EH_Fixtures { get { return LocalizationManager.GetTranslation("EH_Fixtures"); } }
		
		/// <summary>
		/// EH_FormalApproach
		/// </summary>
		public static string EH_FormalApproach { get { return LocalizationManager.GetTranslation("EH_FormalApproach"); } }
		
		/// <summary>
		/// EH_Friendlies
		/// </summary>
		public static string EH_Friendlies { get { return LocalizationManager.GetTranslation("EH_Friendlies"); } }
		
		/// <summary>
		/// EH_ImprovedTransferOffer-{0}
		/// </summary>
		public static string EH_ImprovedTransferOffer__0_ { get { return LocalizationManager.GetTranslation("EH_ImprovedTransferOffer-{0}"); } }
		
		/// <summary>
		/// EH_InvestigationIntoIllegalsTransferDealings
		/// </summary>
		public static string EH_InvestigationIntoIllegalsTransferDealings { get { return LocalizationManager.GetTranslation("EH_InvestigationIntoIllegalsTransferDealings"); } }
		
		/// <summary>
		/// EH_JobApplication
		/// </summary>
		public static string EH_JobApplication { get { return LocalizationManager.GetTranslation("EH_JobApplication"); } }
		
		/// <summary>
		/// EH_JobOffer
		/// </summary>
		public static string EH_JobOffer { get { return LocalizationManager.GetTranslation("EH_JobOffer"); } }
		
		/// <summary>
		/// EH_JobOffer-{0}
		/// </summary>
		public static string EH_JobOffer__0_ { get { return LocalizationManager.GetTranslation("EH_JobOffer-{0}"); } }
		
		/// <summary>
		/// EH_ManagerofthemonthAwards
		/// </summary>
		public static string EH_ManagerofthemonthAwards { get { return LocalizationManager.GetTranslation("EH_ManagerofthemonthAwards"); } }
		
		/// <summary>
		/// EH_MediaCampaign
		/// </summary>
		public static string EH_MediaCampaign { get { return LocalizationManager.GetTranslation("EH_MediaCampaign"); } }
		
		/// <summary>
		/// EH_MediaReports
		/// </summary>
		public static string EH_MediaReports { get { return LocalizationManager.GetTranslation("EH_MediaReports"); } }
		
		/// <summary>
		/// EH_NewContractRequest-{0}
		/// </summary>
		public static string EH_NewContractRequest__0_ { get { return LocalizationManager.GetTranslation("EH_NewContractRequest-{0}"); } }
		
		/// <summary>
		/// EH_NotHappy
		/// </summary>
		public static string EH_NotHappy_1 { get { return LocalizationManager.GetTranslation("EH_NotHappy"); } }
		
		/// <summary>
		/// EH_NotHappy 
		/// </summary>
		public static string EH_NotHappy_2 { get { return LocalizationManager.GetTranslation("EH_NotHappy "); } }
		
		/// <summary>
		/// EH_PerformanceBonus
		/// </summary>
		public static string EH_PerformanceBonus { get { return LocalizationManager.GetTranslation("EH_PerformanceBonus"); } }
		
		/// <summary>
		/// EH_PlayerFeedback
		/// </summary>
		public static string EH_PlayerFeedback { get { return LocalizationManager.GetTranslation("EH_PlayerFeedback"); } }
		
		/// <summary>
		/// EH_PlayerSearch
		/// </summary>
		public static string EH_PlayerSearch { get { return LocalizationManager.GetTranslation("EH_PlayerSearch"); } }
		
		/// <summary>
		/// EH_PlayingSquad
		/// </summary>
		public static string EH_PlayingSquad { get { return LocalizationManager.GetTranslation("EH_PlayingSquad"); } }
		
		/// <summary>
		/// EH_PlayingStyle
		/// </summary>
		public static string EH_PlayingStyle { get { return LocalizationManager.GetTranslation("EH_PlayingStyle"); } }
		
		/// <summary>
		/// EH_PotentialReport-{0}
		/// </summary>
		public static string EH_PotentialReport__0_ { get { return LocalizationManager.GetTranslation("EH_PotentialReport-{0}"); } }
		
		/// <summary>
		/// EH_Re-{0}
		/// </summary>
		public static string EH_Re__0_ { get { return LocalizationManager.GetTranslation("EH_Re-{0}"); } }
		
		/// <summary>
		/// EH_Recommended{0}
		/// </summary>
		public static string EH_Recommended_0_ { get { return LocalizationManager.GetTranslation("EH_Recommended{0}"); } }
		
		/// <summary>
		/// EH_Resignationof_0_
		/// </summary>
		public static string EH_Resignationof_0_ { get { return LocalizationManager.GetTranslation("EH_Resignationof{0}"); } }
		
		/// <summary>
		/// EH_ScoutReport-{0}
		/// </summary>
		public static string EH_ScoutReport__0_ { get { return LocalizationManager.GetTranslation("EH_ScoutReport-{0}"); } }
		
		/// <summary>
		/// EH_SpecialistRehab-{0}
		/// </summary>
		public static string EH_SpecialistRehab__0_ { get { return LocalizationManager.GetTranslation("EH_SpecialistRehab-{0}"); } }
		
		/// <summary>
		/// EH_SponsorshipDeals.
		/// </summary>
		public static string EH_SponsorshipDeals_ { get { return LocalizationManager.GetTranslation("EH_SponsorshipDeals."); } }
		
		/// <summary>
		/// EH_SponsorshipRenewal
		/// </summary>
		public static string EH_SponsorshipRenewal { get { return LocalizationManager.GetTranslation("EH_SponsorshipRenewal"); } }
		
		/// <summary>
		/// EH_Sponsorships
		/// </summary>
		public static string EH_Sponsorships { get { return LocalizationManager.GetTranslation("EH_Sponsorships"); } }
		
		/// <summary>
		/// EH_StadiumAdvertising
		/// </summary>
		public static string EH_StadiumAdvertising { get { return LocalizationManager.GetTranslation("EH_StadiumAdvertising"); } }
		
		/// <summary>
		/// EH_StadiumDevelopment
		/// </summary>
		public static string EH_StadiumDevelopment { get { return LocalizationManager.GetTranslation("EH_StadiumDevelopment"); } }
		
		/// <summary>
		/// EH_StaffSetUp
		/// </summary>
		public static string EH_StaffSetUp { get { return LocalizationManager.GetTranslation("EH_StaffSetUp"); } }
		
		/// <summary>
		/// EH_TV
		/// </summary>
		public static string EH_TV { get { return LocalizationManager.GetTranslation("EH_TV"); } }
		
		/// <summary>
		/// EH_Thanks
		/// </summary>
		public static string EH_Thanks_1 { get { return LocalizationManager.GetTranslation("EH_Thanks"); } }
		
		/// <summary>
		/// EH_Thanks 
		/// </summary>
		public static string EH_Thanks_2 { get { return LocalizationManager.GetTranslation("EH_Thanks "); } }
		
		/// <summary>
		/// EH_TicketPrices
		/// </summary>
		public static string EH_TicketPrices { get { return LocalizationManager.GetTranslation("EH_TicketPrices"); } }
		
		/// <summary>
		/// EH_TopGoalscorers-{0}
		/// </summary>
		public static string EH_TopGoalscorers__0_ { get { return LocalizationManager.GetTranslation("EH_TopGoalscorers-{0}"); } }
		
		/// <summary>
		/// EH_TrainingGround
		/// </summary>
		public static string EH_TrainingGround { get { return LocalizationManager.GetTranslation("EH_TrainingGround"); } }
		
		/// <summary>
		/// EH_TrainingGroundDevelopment
		/// </summary>
		public static string EH_TrainingGroundDevelopment { get { return LocalizationManager.GetTranslation("EH_TrainingGroundDevelopment"); } }
		
		/// <summary>
		/// EH_TrainingRequest
		/// </summary>
		public static string EH_TrainingRequest { get { return LocalizationManager.GetTranslation("EH_TrainingRequest"); } }
		
		/// <summary>
		/// EH_TransferBlocked-{0}
		/// </summary>
		public static string EH_TransferBlocked__0_ { get { return LocalizationManager.GetTranslation("EH_TransferBlocked-{0}"); } }
		
		/// <summary>
		/// EH_TransferCompleted-{0}
		/// </summary>
		public static string EH_TransferCompleted__0_ { get { return LocalizationManager.GetTranslation("EH_TransferCompleted-{0}"); } }
		
		/// <summary>
		/// EH_TransferOff-{0}
		/// </summary>
		public static string EH_TransferOff__0_ { get { return LocalizationManager.GetTranslation("EH_TransferOff-{0}"); } }
		
		/// <summary>
		/// EH_TransferOffer-{0}
		/// </summary>
		public static string EH_TransferOffer__0_ { get { return LocalizationManager.GetTranslation("EH_TransferOffer-{0}"); } }
		
		/// <summary>
		/// EH_TransferRequest-{0}
		/// </summary>
		public static string EH_TransferRequest__0_ { get { return LocalizationManager.GetTranslation("EH_TransferRequest-{0}"); } }
		
		/// <summary>
		/// EH_TransferStatus-{0}
		/// </summary>
		public static string EH_TransferStatus__0_ { get { return LocalizationManager.GetTranslation("EH_TransferStatus-{0}"); } }
		
		/// <summary>
		/// EH_TransferTarget
		/// </summary>
		public static string EH_TransferTarget { get { return LocalizationManager.GetTranslation("EH_TransferTarget"); } }
		
		/// <summary>
		/// EH_TransferWindowClosed
		/// </summary>
		public static string EH_TransferWindowClosed { get { return LocalizationManager.GetTranslation("EH_TransferWindowClosed"); } }
		
		/// <summary>
		/// EH_TransferWindowClosing
		/// </summary>
		public static string EH_TransferWindowClosing { get { return LocalizationManager.GetTranslation("EH_TransferWindowClosing"); } }
		
		/// <summary>
		/// EH_TransferWindowOpen
		/// </summary>
		public static string EH_TransferWindowOpen { get { return LocalizationManager.GetTranslation("EH_TransferWindowOpen"); } }
		
		/// <summary>
		/// EH_UnacceptableBehaviour
		/// </summary>
		public static string EH_UnacceptableBehaviour { get { return LocalizationManager.GetTranslation("EH_UnacceptableBehaviour"); } }
		
		/// <summary>
		/// EH_UpdatedPhysioReport
		/// </summary>
		public static string EH_UpdatedPhysioReport { get { return LocalizationManager.GetTranslation("EH_UpdatedPhysioReport"); } }
		
		/// <summary>
		/// EH_WageandTransferBudgets
		/// </summary>
		public static string EH_WageandTransferBudgets { get { return LocalizationManager.GetTranslation("EH_WageandTransferBudgets"); } }
		
		/// <summary>
		/// EH_Welcome
		/// </summary>
		public static string EH_Welcome_1 { get { return LocalizationManager.GetTranslation("EH_Welcome"); } }
		
		/// <summary>
		/// EH_Welcome 
		/// </summary>
		public static string EH_Welcome_2 { get { return LocalizationManager.GetTranslation("EH_Welcome "); } }
		
		/// <summary>
		/// EH_YouthAcademy
		/// </summary>
		public static string EH_YouthAcademy { get { return LocalizationManager.GetTranslation("EH_YouthAcademy"); } }
		
		/// <summary>
		/// EH_YouthPlayer-{0}
		/// </summary>
		public static string EH_YouthPlayer__0_ { get { return LocalizationManager.GetTranslation("EH_YouthPlayer-{0}"); } }
		
		/// <summary>
		/// EH_YouthPlayerRecommend-{0}
		/// </summary>
		public static string EH_YouthPlayerRecommend__0_ { get { return LocalizationManager.GetTranslation("EH_YouthPlayerRecommend-{0}"); } }
		
		/// <summary>
		/// EH_{0}-Availability
		/// </summary>
		public static string EH__0__Availability { get { return LocalizationManager.GetTranslation("EH_{0}-Availability"); } }
		
		/// <summary>
		/// EH_{0}Blocks{1}LoanMove
		/// </summary>
		public static string EH__0_Blocks_1_LoanMove { get { return LocalizationManager.GetTranslation("EH_{0}Blocks{1}LoanMove"); } }
		
		/// <summary>
		/// EH_{0}ContractDealOff
		/// </summary>
		public static string EH__0_ContractDealOff { get { return LocalizationManager.GetTranslation("EH_{0}ContractDealOff"); } }
		
		/// <summary>
		/// EH_{0}ContractExpiring
		/// </summary>
		public static string EH__0_ContractExpiring { get { return LocalizationManager.GetTranslation("EH_{0}ContractExpiring"); } }
		
		/// <summary>
		/// EH_{0}ContractOffer
		/// </summary>
		public static string EH__0_ContractOffer { get { return LocalizationManager.GetTranslation("EH_{0}ContractOffer"); } }
	}
}
