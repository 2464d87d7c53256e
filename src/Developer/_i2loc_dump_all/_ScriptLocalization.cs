/*
 * Exposes a fixed set of localized interface strings as static read-only properties, each of which
 * passes one hard-coded term key to LocalizationManager.GetTranslation and returns whatever string
 * comes back. No value is cached or stored, so every property read does a fresh lookup and
 * reflects whichever language is current at that moment. Every getter passes the same argument
 * list and differs only in the key literal. The key is the term exactly as held in the
 * localization data. The property name comes from it by turning spaces into underscores and, for
 * long sentences, by cutting it to fifty characters.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The underscore in this name stands for a space in the key, so the term looked up is
		/// "SPORT DAILY", not "SPORT_DAILY". Renaming the property leaves the lookup unchanged, but
		/// editing the string literal changes which term is read.
		/// </summary>
		public static string SPORT_DAILY
		{
			get
			{
				// The arguments after the key are the same in every getter in this class. The
				// true, 0 and true control I2 Localization's right-to-left text fixing. The false
				// turns off parameter substitution, so any placeholder tokens in the translated
				// text come back as written and the caller must fill them in. The two nulls give
				// no parameter root object and no language override, so the current language is
				// used.
				return LocalizationManager.GetTranslation("SPORT DAILY", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This is a separate term from SPORT_DAILY even though the keys differ by only a few
		/// letters. Each getter reads its own entry, and nothing ties the two translations
		/// together.
		/// </summary>
		public static string SPORTS_NEWS
		{
			get
			{
				return LocalizationManager.GetTranslation("SPORTS NEWS", true, 0, true, false, null, null);
			}
		}

		public static string SR_1
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_1", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// SR_10 sits before SR_2 because members are in ordinal string order. Comparing "SR_10"
		/// with "SR_2", the first difference is '1' against '2', so SR_10 sorts first. The order
		/// has no effect at run time, so a new property can go anywhere in the class.
		/// </summary>
		public static string SR_10
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_10", true, 0, true, false, null, null);
			}
		}

		public static string SR_2
		{
			get
			{
				// No property here builds its key from a number. SR_2 through SR_9 each hard-code
				// their own literal, so a caller holding an index must pick the matching property,
				// or build the key string itself before calling GetTranslation.
				return LocalizationManager.GetTranslation("SR_2", true, 0, true, false, null, null);
			}
		}

		public static string SR_3
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_3", true, 0, true, false, null, null);
			}
		}

		public static string SR_4
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_4", true, 0, true, false, null, null);
			}
		}

		public static string SR_5
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_5", true, 0, true, false, null, null);
			}
		}

		public static string SR_6
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_6", true, 0, true, false, null, null);
			}
		}

		public static string SR_7
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_7", true, 0, true, false, null, null);
			}
		}

		public static string SR_8
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_8", true, 0, true, false, null, null);
			}
		}

		public static string SR_9
		{
			get
			{
				return LocalizationManager.GetTranslation("SR_9", true, 0, true, false, null, null);
			}
		}

		public static string SS_1
		{
			get
			{
				// The SS_ terms run from SS_1 to SS_32, and like the SR_ series each one is looked
				// up independently by its literal key. Adding SS_33 means adding both a term to
				// the localization data and a getter here with that exact key.
				return LocalizationManager.GetTranslation("SS_1", true, 0, true, false, null, null);
			}
		}

		public static string SS_10
		{
			get
			{
				// SS_10 through SS_19 follow SS_1 for the same ordinal reason as the SR_ series:
				// '0' through '9' compare below the end of the shorter string only after the
				// shared "SS_1" prefix, so "SS_1" comes first and "SS_10" next.
				return LocalizationManager.GetTranslation("SS_10", true, 0, true, false, null, null);
			}
		}

		public static string SS_11
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_11", true, 0, true, false, null, null);
			}
		}

		public static string SS_12
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_12", true, 0, true, false, null, null);
			}
		}

		public static string SS_13
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_13", true, 0, true, false, null, null);
			}
		}

		public static string SS_14
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_14", true, 0, true, false, null, null);
			}
		}

		public static string SS_15
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_15", true, 0, true, false, null, null);
			}
		}

		public static string SS_16
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_16", true, 0, true, false, null, null);
			}
		}

		public static string SS_17
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_17", true, 0, true, false, null, null);
			}
		}

		public static string SS_18
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_18", true, 0, true, false, null, null);
			}
		}

		public static string SS_19
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_19", true, 0, true, false, null, null);
			}
		}

		public static string SS_2
		{
			get
			{
				// These properties have no setter, so assigning to one is a compile-time error.
				// The text can change only through the localization data or a change of current
				// language, never through this class.
				return LocalizationManager.GetTranslation("SS_2", true, 0, true, false, null, null);
			}
		}

		public static string SS_20
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_20", true, 0, true, false, null, null);
			}
		}

		public static string SS_21
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_21", true, 0, true, false, null, null);
			}
		}

		public static string SS_22
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_22", true, 0, true, false, null, null);
			}
		}

		public static string SS_23
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_23", true, 0, true, false, null, null);
			}
		}

		public static string SS_24
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_24", true, 0, true, false, null, null);
			}
		}

		public static string SS_25
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_25", true, 0, true, false, null, null);
			}
		}

		public static string SS_26
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_26", true, 0, true, false, null, null);
			}
		}

		public static string SS_27
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_27", true, 0, true, false, null, null);
			}
		}

		public static string SS_28
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_28", true, 0, true, false, null, null);
			}
		}

		public static string SS_29
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_29", true, 0, true, false, null, null);
			}
		}

		public static string SS_3
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_3", true, 0, true, false, null, null);
			}
		}

		public static string SS_30
		{
			get
			{
				// SS_30 to SS_32 are the highest numbers in the series. Because nothing checks a
				// range, a key for a number not listed here simply has no property.
				return LocalizationManager.GetTranslation("SS_30", true, 0, true, false, null, null);
			}
		}

		public static string SS_31
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_31", true, 0, true, false, null, null);
			}
		}

		public static string SS_32
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_32", true, 0, true, false, null, null);
			}
		}

		public static string SS_4
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_4", true, 0, true, false, null, null);
			}
		}

		public static string SS_5
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_5", true, 0, true, false, null, null);
			}
		}

		public static string SS_6
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_6", true, 0, true, false, null, null);
			}
		}

		public static string SS_7
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_7", true, 0, true, false, null, null);
			}
		}

		public static string SS_8
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_8", true, 0, true, false, null, null);
			}
		}

		public static string SS_9
		{
			get
			{
				return LocalizationManager.GetTranslation("SS_9", true, 0, true, false, null, null);
			}
		}

		public static string SUBMIT
		{
			get
			{
				// SUBMIT and SUBMIT_OFFER are distinct terms. Reading SUBMIT_OFFER does not reuse
				// or append to the SUBMIT translation; its key is the full two-word string "SUBMIT
				// OFFER".
				return LocalizationManager.GetTranslation("SUBMIT", true, 0, true, false, null, null);
			}
		}

		public static string SUBMIT_OFFER
		{
			get
			{
				return LocalizationManager.GetTranslation("SUBMIT OFFER", true, 0, true, false, null, null);
			}
		}

		public static string SUBSTITUTION
		{
			get
			{
				return LocalizationManager.GetTranslation("SUBSTITUTION", true, 0, true, false, null, null);
			}
		}

		public static string SUGGEST_TACTICS
		{
			get
			{
				return LocalizationManager.GetTranslation("SUGGEST TACTICS", true, 0, true, false, null, null);
			}
		}

		public static string Sack_Manager
		{
			get
			{
				// Sack_Manager follows SUGGEST_TACTICS because ordinal order puts names whose
				// second character is upper case before those with a lower-case second character.
				// 'U' is 85 and 'a' is 97, so every all-caps name precedes the mixed-case ones.
				return LocalizationManager.GetTranslation("Sack Manager", true, 0, true, false, null, null);
			}
		}

		public static string Saint_Lucian
		{
			get
			{
				// The key keeps the space and capitals of "Saint Lucian". The lookup uses this
				// literal as is, so a caller must not rebuild the key from the property name with
				// different casing.
				return LocalizationManager.GetTranslation("Saint Lucian", true, 0, true, false, null, null);
			}
		}

		public static string Sale
		{
			get
			{
				return LocalizationManager.GetTranslation("Sale", true, 0, true, false, null, null);
			}
		}

		public static string Salvadoran
		{
			get
			{
				return LocalizationManager.GetTranslation("Salvadoran", true, 0, true, false, null, null);
			}
		}

		public static string Sammarinese
		{
			get
			{
				// Sammarinese and San_Marinese are two different terms with two different keys.
				// Each may hold its own text in each language, so the choice between them decides
				// which stored string is shown.
				return LocalizationManager.GetTranslation("Sammarinese", true, 0, true, false, null, null);
			}
		}

		public static string Samoan
		{
			get
			{
				return LocalizationManager.GetTranslation("Samoan", true, 0, true, false, null, null);
			}
		}

		public static string San_Marinese
		{
			get
			{
				return LocalizationManager.GetTranslation("San Marinese", true, 0, true, false, null, null);
			}
		}

		public static string Sao_Tomean
		{
			get
			{
				return LocalizationManager.GetTranslation("Sao Tomean", true, 0, true, false, null, null);
			}
		}

		public static string Saudi
		{
			get
			{
				return LocalizationManager.GetTranslation("Saudi", true, 0, true, false, null, null);
			}
		}

		public static string Saudi_Arabia
		{
			get
			{
				// Saudi and Saudi_Arabia are separate entries. The longer key is not built from
				// the shorter one, and a change to the "Saudi" translation does not affect "Saudi
				// Arabia".
				return LocalizationManager.GetTranslation("Saudi Arabia", true, 0, true, false, null, null);
			}
		}

		public static string Save_And_Exit_Game
		{
			get
			{
				return LocalizationManager.GetTranslation("Save And Exit Game", true, 0, true, false, null, null);
			}
		}

		public static string Save_File_Corrupt
		{
			get
			{
				return LocalizationManager.GetTranslation("Save File Corrupt", true, 0, true, false, null, null);
			}
		}

		public static string Save_Game
		{
			get
			{
				return LocalizationManager.GetTranslation("Save Game", true, 0, true, false, null, null);
			}
		}

		public static string Save_Games_to_Cloud
		{
			get
			{
				// The lower-case "to" survives in the property name because names keep the key's
				// casing exactly. The key "Save Games to Cloud" must match the stored term letter
				// for letter, including case.
				return LocalizationManager.GetTranslation("Save Games to Cloud", true, 0, true, false, null, null);
			}
		}

		public static string Save_over_15
		{
			get
			{
				// The 15 in this key is literal term text, not a value filled in at run time.
				// Parameter substitution is off, so no number is inserted, and Save_over_35 is a
				// wholly separate term.
				return LocalizationManager.GetTranslation("Save over 15", true, 0, true, false, null, null);
			}
		}

		public static string Save_over_35
		{
			get
			{
				return LocalizationManager.GetTranslation("Save over 35", true, 0, true, false, null, null);
			}
		}

		public static string SaveLocalSaveToCloud
		{
			get
			{
				// A key written without spaces, such as "SaveLocalSaveToCloud", gives a property
				// name identical to the key. Keys written with spaces, such as "Save Game", differ
				// from their property names.
				return LocalizationManager.GetTranslation("SaveLocalSaveToCloud", true, 0, true, false, null, null);
			}
		}

		public static string Saved
		{
			get
			{
				return LocalizationManager.GetTranslation("Saved", true, 0, true, false, null, null);
			}
		}

		public static string Savedatafound
		{
			get
			{
				// Savedatafound and Savedatanot are two independent terms. A caller showing one or
				// the other picks the property; nothing here decides which one applies.
				return LocalizationManager.GetTranslation("Savedatafound", true, 0, true, false, null, null);
			}
		}

		public static string Savedatanot
		{
			get
			{
				return LocalizationManager.GetTranslation("Savedatanot", true, 0, true, false, null, null);
			}
		}

		public static string SavingGame
		{
			get
			{
				// SavingGame and SavingGamePlain read different entries. If one is meant to carry
				// placeholders, note that the false argument means they are returned unreplaced.
				return LocalizationManager.GetTranslation("SavingGame", true, 0, true, false, null, null);
			}
		}

		public static string SavingGamePlain
		{
			get
			{
				return LocalizationManager.GetTranslation("SavingGamePlain", true, 0, true, false, null, null);
			}
		}

		public static string ScoreLastMinuteWinner
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoreLastMinuteWinner", true, 0, true, false, null, null);
			}
		}

		public static string ScoreLastMinuteWinnerACH
		{
			get
			{
				// Each name ending in ACH is its own key, paired here with the same name without
				// the suffix. Reading ScoreLastMinuteWinner does not look up
				// ScoreLastMinuteWinnerACH, and the two can be translated separately.
				return LocalizationManager.GetTranslation("ScoreLastMinuteWinnerACH", true, 0, true, false, null, null);
			}
		}

		public static string Scoreboard_Partner
		{
			get
			{
				return LocalizationManager.GetTranslation("Scoreboard Partner", true, 0, true, false, null, null);
			}
		}

		public static string Scotland
		{
			get
			{
				// Scotland and Scottish are two keys, like Spain and Spanish further down. A
				// country name and its adjective each need their own entry in every language.
				return LocalizationManager.GetTranslation("Scotland", true, 0, true, false, null, null);
			}
		}

		public static string Scottish
		{
			get
			{
				return LocalizationManager.GetTranslation("Scottish", true, 0, true, false, null, null);
			}
		}

		public static string Scout
		{
			get
			{
				// Scout is a single-word term whose key equals the property name. The later
				// Scout-prefixed properties are separate keys, and none of them is built by adding
				// to this one.
				return LocalizationManager.GetTranslation("Scout", true, 0, true, false, null, null);
			}
		}

		public static string ScoutIntroduction
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutIntroduction", true, 0, true, false, null, null);
			}
		}

		public static string ScoutNotGoodEnough
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutNotGoodEnough", true, 0, true, false, null, null);
			}
		}

		public static string ScoutPotentialReport
		{
			get
			{
				// The ScoutReport group is a set of separate sentences, each looked up by its own
				// key. Code that builds a report from several of them makes one GetTranslation
				// call per property read.
				return LocalizationManager.GetTranslation("ScoutPotentialReport", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportAddQuality
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportAddQuality", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportGoodPotential
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportGoodPotential", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportImportantFirstTeam
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportImportantFirstTeam", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportInterested
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportInterested", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportNotInterested
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportNotInterested", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportPlayStyleDifferent
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportPlayStyleDifferent", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportPlayStyleSame
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportPlayStyleSame", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportPlayerWithoutClub
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportPlayerWithoutClub", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportSquadPlayerDoesntFeature
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportSquadPlayerDoesntFeature", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportSquadPlayerFeatures
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportSquadPlayerFeatures", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportStrengthen
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportStrengthen", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReportWontImprove
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReportWontImprove", true, 0, true, false, null, null);
			}
		}

		public static string ScoutReqHire
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutReqHire", true, 0, true, false, null, null);
			}
		}

		public static string ScoutRequestInfo
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutRequestInfo", true, 0, true, false, null, null);
			}
		}

		public static string ScoutSearchExternal
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutSearchExternal", true, 0, true, false, null, null);
			}
		}

		public static string ScoutSearchNoResults
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutSearchNoResults", true, 0, true, false, null, null);
			}
		}

		public static string ScoutSearchResults
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutSearchResults", true, 0, true, false, null, null);
			}
		}

		public static string ScoutSearchStart
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutSearchStart", true, 0, true, false, null, null);
			}
		}

		public static string ScoutSearchTooBusy
		{
			get
			{
				return LocalizationManager.GetTranslation("ScoutSearchTooBusy", true, 0, true, false, null, null);
			}
		}

		public static string ScoutsReport
		{
			get
			{
				// ScoutsReport has an s after Scout, unlike the ScoutReport keys above it. The
				// extra letter is part of the key, so it points at a different term.
				return LocalizationManager.GetTranslation("ScoutsReport", true, 0, true, false, null, null);
			}
		}

		public static string Search_By_Name
		{
			get
			{
				// The key "Search By Name" has spaces, and each space becomes one underscore in
				// the name. For example, "Search By Name" gives Search_By_Name.
				return LocalizationManager.GetTranslation("Search By Name", true, 0, true, false, null, null);
			}
		}

		public static string SearchAlreadyActive
		{
			get
			{
				return LocalizationManager.GetTranslation("SearchAlreadyActive", true, 0, true, false, null, null);
			}
		}

		public static string SearchType
		{
			get
			{
				return LocalizationManager.GetTranslation("SearchType", true, 0, true, false, null, null);
			}
		}

		public static string SeasonUnbeaten
		{
			get
			{
				return LocalizationManager.GetTranslation("SeasonUnbeaten", true, 0, true, false, null, null);
			}
		}

		public static string SeasonUnbeatenACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SeasonUnbeatenACH", true, 0, true, false, null, null);
			}
		}

		public static string Seating
		{
			get
			{
				return LocalizationManager.GetTranslation("Seating", true, 0, true, false, null, null);
			}
		}

		public static string Seating_and_Facilities_upgrades_are_unavailable_du
		{
			get
			{
				// Long keys give property names cut at fifty characters.
				// "Seating_and_Facilities_upgrades_are_unavailable_du" is exactly fifty
				// characters, while the key holds the whole sentence, so the name shows only its
				// start.
				return LocalizationManager.GetTranslation("Seating and Facilities upgrades are unavailable during stadium construction", true, 0, true, false, null, null);
			}
		}

		public static string Secondary_Colour
		{
			get
			{
				return LocalizationManager.GetTranslation("Secondary Colour", true, 0, true, false, null, null);
			}
		}

		public static string Secondary_Sponsorship_Partner
		{
			get
			{
				return LocalizationManager.GetTranslation("Secondary Sponsorship Partner", true, 0, true, false, null, null);
			}
		}

		public static string SecondaryPartner
		{
			get
			{
				return LocalizationManager.GetTranslation("SecondaryPartner", true, 0, true, false, null, null);
			}
		}

		public static string See_More
		{
			get
			{
				// See_More, with a space in its key, and SeeFacilities, with none, show both
				// naming cases side by side in the same alphabetical run.
				return LocalizationManager.GetTranslation("See More", true, 0, true, false, null, null);
			}
		}

		public static string SeeFacilities
		{
			get
			{
				return LocalizationManager.GetTranslation("SeeFacilities", true, 0, true, false, null, null);
			}
		}

		public static string SelecPreferredOrientation
		{
			get
			{
				// The key is the term spelled exactly as it appears here, letter for letter.
				// Changing the spelling of the literal alone, without the stored term, makes the
				// lookup miss that entry.
				return LocalizationManager.GetTranslation("SelecPreferredOrientation", true, 0, true, false, null, null);
			}
		}

		public static string Select_Club
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Club", true, 0, true, false, null, null);
			}
		}

		public static string Select_Filters
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Filters", true, 0, true, false, null, null);
			}
		}

		public static string Select_Hair_Colour
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Hair Colour", true, 0, true, false, null, null);
			}
		}

		public static string Select_Head_Skin_Colour
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Head Skin Colour", true, 0, true, false, null, null);
			}
		}

		public static string Select_Language
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Language", true, 0, true, false, null, null);
			}
		}

		public static string Select_Preferred_Country
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Preferred Country", true, 0, true, false, null, null);
			}
		}

		public static string Select_Skin_Colour
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Skin Colour", true, 0, true, false, null, null);
			}
		}

		public static string Select_Staff_Search_Criteria
		{
			get
			{
				return LocalizationManager.GetTranslation("Select Staff Search Criteria", true, 0, true, false, null, null);
			}
		}

		public static string SelectFileToImport
		{
			get
			{
				return LocalizationManager.GetTranslation("SelectFileToImport", true, 0, true, false, null, null);
			}
		}

		public static string Sell_Player
		{
			get
			{
				return LocalizationManager.GetTranslation("Sell Player", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor10Mil
		{
			get
			{
				// SellPlayerFor10Mil, 20Mil and 40Mil are three separate terms, each with an ACH
				// companion. The amount is fixed text in the key, not a value passed in.
				return LocalizationManager.GetTranslation("SellPlayerFor10Mil", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor10MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SellPlayerFor10MilACH", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor20Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SellPlayerFor20Mil", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor20MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SellPlayerFor20MilACH", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor40Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SellPlayerFor40Mil", true, 0, true, false, null, null);
			}
		}

		public static string SellPlayerFor40MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SellPlayerFor40MilACH", true, 0, true, false, null, null);
			}
		}

		public static string Semifinals
		{
			get
			{
				return LocalizationManager.GetTranslation("Semifinals", true, 0, true, false, null, null);
			}
		}

		public static string Send_the_manager_away_for_a_few_days_all_expenses_
		{
			get
			{
				// This name ends in an underscore because its fiftieth character is the space
				// after "expenses". The cut applies only to the name, while the key keeps the full
				// sentence.
				return LocalizationManager.GetTranslation("Send the manager away for a few days all expenses paid by the club to boost their morale", true, 0, true, false, null, null);
			}
		}

		public static string Send_this_player_away_for_specialist_treatment_and
		{
			get
			{
				// This name also stops at fifty characters, ending at "and". The key's text ends
				// in "by 50", and that number is literal, since nothing is substituted.
				return LocalizationManager.GetTranslation("Send this player away for specialist treatment and rehabilitation which will speed up his recovery by 50", true, 0, true, false, null, null);
			}
		}

		public static string Senegalese
		{
			get
			{
				return LocalizationManager.GetTranslation("Senegalese", true, 0, true, false, null, null);
			}
		}

		public static string Serbian
		{
			get
			{
				return LocalizationManager.GetTranslation("Serbian", true, 0, true, false, null, null);
			}
		}

		public static string Set_Playing_Style
		{
			get
			{
				return LocalizationManager.GetTranslation("Set Playing Style", true, 0, true, false, null, null);
			}
		}

		public static string Setticketpriceing
		{
			get
			{
				// As with SelecPreferredOrientation, the key matches the term letter for letter.
				// Keep the literal and the stored term identical if either is edited.
				return LocalizationManager.GetTranslation("Setticketpriceing", true, 0, true, false, null, null);
			}
		}

		public static string Settings
		{
			get
			{
				return LocalizationManager.GetTranslation("Settings", true, 0, true, false, null, null);
			}
		}

		public static string Seychellois
		{
			get
			{
				return LocalizationManager.GetTranslation("Seychellois", true, 0, true, false, null, null);
			}
		}

		public static string Share
		{
			get
			{
				return LocalizationManager.GetTranslation("Share", true, 0, true, false, null, null);
			}
		}

		public static string Share_Game
		{
			get
			{
				// Share and Share_Game are distinct keys, as is the longer sharing phrase below
				// them. Each returns its own stored text.
				return LocalizationManager.GetTranslation("Share Game", true, 0, true, false, null, null);
			}
		}

		public static string Share_game_on_Facebook
		{
			get
			{
				return LocalizationManager.GetTranslation("Share game on Facebook", true, 0, true, false, null, null);
			}
		}

		public static string Sharpness
		{
			get
			{
				return LocalizationManager.GetTranslation("Sharpness", true, 0, true, false, null, null);
			}
		}

		public static string Shirt_Sponsor
		{
			get
			{
				return LocalizationManager.GetTranslation("Shirt Sponsor", true, 0, true, false, null, null);
			}
		}

		public static string ShirtSponsor
		{
			get
			{
				// Shirt_Sponsor and ShirtSponsor differ only by the space in the key, yet they are
				// two separate terms. The one chosen decides which stored translation is returned.
				return LocalizationManager.GetTranslation("ShirtSponsor", true, 0, true, false, null, null);
			}
		}

		public static string ShortShotShort
		{
			get
			{
				// ShortShotShort has no spaces, so its name and key match. Shot, below it, is an
				// unrelated single-word key.
				return LocalizationManager.GetTranslation("ShortShotShort", true, 0, true, false, null, null);
			}
		}

		public static string Shortlist_Player
		{
			get
			{
				return LocalizationManager.GetTranslation("Shortlist Player", true, 0, true, false, null, null);
			}
		}

		public static string Shortlisted_By
		{
			get
			{
				return LocalizationManager.GetTranslation("Shortlisted By", true, 0, true, false, null, null);
			}
		}

		public static string Shortlisted_Players
		{
			get
			{
				return LocalizationManager.GetTranslation("Shortlisted Players", true, 0, true, false, null, null);
			}
		}

		public static string Shot
		{
			get
			{
				return LocalizationManager.GetTranslation("Shot", true, 0, true, false, null, null);
			}
		}

		public static string ShowBadges
		{
			get
			{
				return LocalizationManager.GetTranslation("ShowBadges", true, 0, true, false, null, null);
			}
		}

		public static string Sierra_Leonean
		{
			get
			{
				return LocalizationManager.GetTranslation("Sierra Leonean", true, 0, true, false, null, null);
			}
		}

		public static string Sign100MillSponsorshipDeal
		{
			get
			{
				// The sponsorship keys spell the unit "Mill", for example
				// Sign10MillSponsorshipDeal, while the SignPlayer keys use "Mil". Each literal
				// must be used exactly as written, because the lookup does no normalizing.
				return LocalizationManager.GetTranslation("Sign100MillSponsorshipDeal", true, 0, true, false, null, null);
			}
		}

		public static string Sign100MillSponsorshipDealACH
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign100MillSponsorshipDealACH", true, 0, true, false, null, null);
			}
		}

		public static string Sign100Players
		{
			get
			{
				// Sign50Players and Sign100Players each have an ACH pair. Following ordinal order,
				// "Sign100" sorts before "Sign10M", which sorts before "Sign50", because '0' is
				// below 'M' and '1' is below '5'.
				return LocalizationManager.GetTranslation("Sign100Players", true, 0, true, false, null, null);
			}
		}

		public static string Sign100PlayersACH
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign100PlayersACH", true, 0, true, false, null, null);
			}
		}

		public static string Sign10MillSponsorshipDeal
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign10MillSponsorshipDeal", true, 0, true, false, null, null);
			}
		}

		public static string Sign10MillSponsorshipDealACH
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign10MillSponsorshipDealACH", true, 0, true, false, null, null);
			}
		}

		public static string Sign50Players
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign50Players", true, 0, true, false, null, null);
			}
		}

		public static string Sign50PlayersACH
		{
			get
			{
				return LocalizationManager.GetTranslation("Sign50PlayersACH", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer10Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer10Mil", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer10MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer10MilACH", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer1Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer1Mil", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer1MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer1MilACH", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer30Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer30Mil", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer30MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer30MilACH", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer50Mil
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer50Mil", true, 0, true, false, null, null);
			}
		}

		public static string SignPlayer50MilACH
		{
			get
			{
				return LocalizationManager.GetTranslation("SignPlayer50MilACH", true, 0, true, false, null, null);
			}
		}

		public static string Significantly_Boosts_Available_Funds_and_Weekly_Wa
		{
			get
			{
				// This name and the next differ only in the case of "Boosts" and "Weekly". C#
				// names are case-sensitive, so both compile. Past the fifty-character cut the keys
				// also differ ("Budgets" against "budget"), so mixing them up returns the other
				// sentence.
				return LocalizationManager.GetTranslation("Significantly Boosts Available Funds and Weekly Wage Budgets", true, 0, true, false, null, null);
			}
		}

		public static string Significantly_boosts_available_Funds_and_weekly_wa
		{
			get
			{
				// The lower-case variant reads its own key, which ends "wages budget". Renaming
				// either property to match the other would clash, because two members cannot share
				// one name.
				return LocalizationManager.GetTranslation("Significantly boosts available Funds and weekly wages budget", true, 0, true, false, null, null);
			}
		}

		public static string Signing_Fee
		{
			get
			{
				return LocalizationManager.GetTranslation("Signing Fee", true, 0, true, false, null, null);
			}
		}

		public static string Singaporean
		{
			get
			{
				return LocalizationManager.GetTranslation("Singaporean", true, 0, true, false, null, null);
			}
		}

		public static string Skip
		{
			get
			{
				// Skip, Skip_Intro and SkipMatch are three keys: the first is one word, the second
				// has a space, and the third is run together. Their names follow the same
				// space-to-underscore rule.
				return LocalizationManager.GetTranslation("Skip", true, 0, true, false, null, null);
			}
		}

		public static string Skip_Intro
		{
			get
			{
				return LocalizationManager.GetTranslation("Skip Intro", true, 0, true, false, null, null);
			}
		}

		public static string SkipMatch
		{
			get
			{
				return LocalizationManager.GetTranslation("SkipMatch", true, 0, true, false, null, null);
			}
		}

		public static string Slovak
		{
			get
			{
				// Slovak and Slovakian are separate entries, like Sammarinese and San_Marinese.
				// Each property gives exactly the text stored under its own key.
				return LocalizationManager.GetTranslation("Slovak", true, 0, true, false, null, null);
			}
		}

		public static string Slovakian
		{
			get
			{
				return LocalizationManager.GetTranslation("Slovakian", true, 0, true, false, null, null);
			}
		}

		public static string Slovenian
		{
			get
			{
				return LocalizationManager.GetTranslation("Slovenian", true, 0, true, false, null, null);
			}
		}

		public static string Socialshare
		{
			get
			{
				return LocalizationManager.GetTranslation("Socialshare", true, 0, true, false, null, null);
			}
		}

		public static string SoftRestartSubText
		{
			get
			{
				// SoftRestartSubText and SoftRestartTitle are fetched separately. Because nothing
				// is cached, reading one before and one after a language change can give a title
				// and subtext in different languages.
				return LocalizationManager.GetTranslation("SoftRestartSubText", true, 0, true, false, null, null);
			}
		}

		public static string SoftRestartTitle
		{
			get
			{
				return LocalizationManager.GetTranslation("SoftRestartTitle", true, 0, true, false, null, null);
			}
		}

		public static string Solomon_Islander
		{
			get
			{
				return LocalizationManager.GetTranslation("Solomon Islander", true, 0, true, false, null, null);
			}
		}

		public static string Somali
		{
			get
			{
				return LocalizationManager.GetTranslation("Somali", true, 0, true, false, null, null);
			}
		}

		public static string SoreHip
		{
			get
			{
				return LocalizationManager.GetTranslation("SoreHip", true, 0, true, false, null, null);
			}
		}

		public static string SorryOfferTooLow
		{
			get
			{
				// SorryOfferTooLow is a fixed sentence looked up by key. No offer amount can be
				// inserted, since substitution is turned off in the call.
				return LocalizationManager.GetTranslation("SorryOfferTooLow", true, 0, true, false, null, null);
			}
		}

		public static string Sort_By
		{
			get
			{
				return LocalizationManager.GetTranslation("Sort By", true, 0, true, false, null, null);
			}
		}

		public static string Sort_Values
		{
			get
			{
				return LocalizationManager.GetTranslation("Sort Values", true, 0, true, false, null, null);
			}
		}

		public static string South_African
		{
			get
			{
				return LocalizationManager.GetTranslation("South African", true, 0, true, false, null, null);
			}
		}

		public static string South_Korean
		{
			get
			{
				return LocalizationManager.GetTranslation("South Korean", true, 0, true, false, null, null);
			}
		}

		public static string Spain
		{
			get
			{
				// Spain is the country term and Spanish is the adjective. A caller needing both
				// makes two lookups and gets two independently translated strings.
				return LocalizationManager.GetTranslation("Spain", true, 0, true, false, null, null);
			}
		}

		public static string Spanish
		{
			get
			{
				return LocalizationManager.GetTranslation("Spanish", true, 0, true, false, null, null);
			}
		}

		public static string Specialist_Treatment_Costs
		{
			get
			{
				return LocalizationManager.GetTranslation("Specialist Treatment Costs", true, 0, true, false, null, null);
			}
		}

		public static string SpecialistTraining
		{
			get
			{
				return LocalizationManager.GetTranslation("SpecialistTraining", true, 0, true, false, null, null);
			}
		}

		public static string SponsorStadiumName
		{
			get
			{
				// SponsorStadiumName is a plain run-together key, and whatever it returns is
				// passed straight back to the caller unchanged.
				return LocalizationManager.GetTranslation("SponsorStadiumName", true, 0, true, false, null, null);
			}
		}

		public static string Sponsorship
		{
			get
			{
				return LocalizationManager.GetTranslation("Sponsorship", true, 0, true, false, null, null);
			}
		}

		public static string Sponsorship_Proposal_Offer
		{
			get
			{
				return LocalizationManager.GetTranslation("Sponsorship Proposal Offer", true, 0, true, false, null, null);
			}
		}

		public static string SponsorshipRevenue
		{
			get
			{
				return LocalizationManager.GetTranslation("SponsorshipRevenue", true, 0, true, false, null, null);
			}
		}

		public static string Sponsorships
		{
			get
			{
				return LocalizationManager.GetTranslation("Sponsorships", true, 0, true, false, null, null);
			}
		}

		public static string SportsPress
		{
			get
			{
				return LocalizationManager.GetTranslation("SportsPress", true, 0, true, false, null, null);
			}
		}

		public static string SportsScientist
		{
			get
			{
				return LocalizationManager.GetTranslation("SportsScientist", true, 0, true, false, null, null);
			}
		}

		public static string SportsScientistPlayerFitnessLow
		{
			get
			{
				// The SportsScientist keys keep their exact casing, including the lower-case
				// "boost" and "request" in SportsScientistPlayerFitnessboostrequest. The literal
				// has to match that casing for the term to be found.
				return LocalizationManager.GetTranslation("SportsScientistPlayerFitnessLow", true, 0, true, false, null, null);
			}
		}

		public static string SportsScientistPlayerFitnessboostrequest
		{
			get
			{
				return LocalizationManager.GetTranslation("SportsScientistPlayerFitnessboostrequest", true, 0, true, false, null, null);
			}
		}

		public static string SportsScientistTrainingAdvice
		{
			get
			{
				return LocalizationManager.GetTranslation("SportsScientistTrainingAdvice", true, 0, true, false, null, null);
			}
		}

		public static string SprainedWrist
		{
			get
			{
				return LocalizationManager.GetTranslation("SprainedWrist", true, 0, true, false, null, null);
			}
		}

		public static string Squad
		{
			get
			{
				// Squad, Squad_Fitness, Squad_Information and Squad_Morale are separate keys. The
				// longer ones are not formed by adding to "Squad".
				return LocalizationManager.GetTranslation("Squad", true, 0, true, false, null, null);
			}
		}

		public static string Squad_Fitness
		{
			get
			{
				return LocalizationManager.GetTranslation("Squad Fitness", true, 0, true, false, null, null);
			}
		}

		public static string Squad_Information
		{
			get
			{
				return LocalizationManager.GetTranslation("Squad Information", true, 0, true, false, null, null);
			}
		}

		public static string Squad_Morale
		{
			get
			{
				return LocalizationManager.GetTranslation("Squad Morale", true, 0, true, false, null, null);
			}
		}

		public static string Squad_Morale_Camp
		{
			get
			{
				// Squad_Morale_Camp reads the full three-word key "Squad Morale Camp". The lookup
				// uses the whole literal, so it never falls back to the Squad_Morale entry above
				// it.
				return LocalizationManager.GetTranslation("Squad Morale Camp", true, 0, true, false, null, null);
			}
		}
	}
}
