/*
 * Exposes a fixed set of localized texts as static read-only properties, each of which passes its
 * own term key to LocalizationManager.GetTranslation and returns the result unchanged. The class
 * has no fields and caches nothing, so every property read performs a fresh lookup. Every getter
 * passes the same trailing arguments (true, 0, true, false, null, null), and only the key literal
 * differs. Members are ordered by ordinal comparison of their key strings, which is why numbered
 * keys run 1, 10, 11 … 19, 2, 20 rather than in numeric order.
 */
using UnityEngine;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Here the key literal matches the property name exactly, as it does for most members. The
		/// property is a typed entry point, so callers write ScriptLocalization.PlayerBehaviour6
		/// instead of repeating the string, and a misspelled member name becomes a compile error
		/// rather than a request for a wrong term.
		/// </summary>
		public static string PlayerBehaviour6
		{
			get
			{
				// Nothing is stored, because the value comes straight from GetTranslation. A
				// caller that copies the result into its own field keeps the text as it was at
				// copy time and must read the property again to get a newer result.
				return LocalizationManager.GetTranslation("PlayerBehaviour6", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Only the key literal separates this getter from PlayerBehaviour6. Changing the literal
		/// changes which term is fetched. Renaming the property leaves the lookup untouched but
		/// breaks every caller that uses the old name.
		/// </summary>
		public static string PlayerBehaviour7
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerBehaviour7", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The Dislikes and Likes texts for coach and manager are separate keys fetched
		/// independently. This class offers no way to choose between them by a flag or parameter,
		/// so each call site names the exact property it wants.
		/// </summary>
		public static string PlayerDislikesCoach
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerDislikesCoach", true, 0, true, false, null, null);
			}
		}

		public static string PlayerDislikesManager
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerDislikesManager", true, 0, true, false, null, null);
			}
		}

		public static string PlayerDoesntLikeTrainingGround
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerDoesntLikeTrainingGround", true, 0, true, false, null, null);
			}
		}

		public static string PlayerFineReaction
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerFineReaction", true, 0, true, false, null, null);
			}
		}

		public static string PlayerFormGood
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerFormGood", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Run-together lowercase words such as "Poorandmoralepoor" belong to the key itself. The
		/// literal is passed exactly as written, casing included, so re-casing it would request a
		/// different string. Ordinally, "Poora…" sorts before "Poorb…", which places this member
		/// ahead of PlayerFormPoorbutmoralegood.
		/// </summary>
		public static string PlayerFormPoorandmoralepoor
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerFormPoorandmoralepoor", true, 0, true, false, null, null);
			}
		}

		public static string PlayerFormPoorbutmoralegood
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerFormPoorbutmoralegood", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// PlayerINeedToPlayMore sorts ahead of PlayerInjured1 because ordinal comparison puts
		/// uppercase 'N' (0x4E) before lowercase 'n' (0x6E). A culture-aware sort would swap the
		/// two, so new members added by hand have to follow the ordinal rule to keep the sequence
		/// consistent.
		/// </summary>
		public static string PlayerINeedToPlayMore
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerINeedToPlayMore", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The trailing digit is part of the key, and GetTranslation receives "PlayerInjured1"
		/// verbatim. No getter here builds a key from a number, so any further numbered variant
		/// needs its own property with its own literal.
		/// </summary>
		public static string PlayerInjured1
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerInjured1", true, 0, true, false, null, null);
			}
		}

		public static string PlayerInjuredTraining
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerInjuredTraining", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Both the key and the name read "PlayerLike…", while the coach and manager members use
		/// "PlayerLikes…". The literal is sent exactly as spelled, so aligning its spelling with
		/// the others would ask GetTranslation for a different term.
		/// </summary>
		public static string PlayerLikeTrainingGround
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerLikeTrainingGround", true, 0, true, false, null, null);
			}
		}

		public static string PlayerLikesCoach
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerLikesCoach", true, 0, true, false, null, null);
			}
		}

		public static string PlayerLikesManager
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerLikesManager", true, 0, true, false, null, null);
			}
		}

		public static string PlayerLikesManagerStyle
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerLikesManagerStyle", true, 0, true, false, null, null);
			}
		}

		public static string PlayerMoansAboutPlayer
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerMoansAboutPlayer", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This member and PlayersMoansAboutTrainingToRelaxed form a pair, but they are not
		/// adjacent. The other key starts with "Players", so ordinal order puts it further down,
		/// after the "Playerretires…" and "Players Low…" keys.
		/// </summary>
		public static string PlayerMoansAboutTrainingToHard
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerMoansAboutTrainingToHard", true, 0, true, false, null, null);
			}
		}

		public static string PlayerNameTransferListed
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerNameTransferListed", true, 0, true, false, null, null);
			}
		}

		public static string PlayerProfile
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerProfile", true, 0, true, false, null, null);
			}
		}

		public static string PlayerReturnsRehab
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerReturnsRehab", true, 0, true, false, null, null);
			}
		}

		public static string PlayerSearch
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerSearch", true, 0, true, false, null, null);
			}
		}

		public static string PlayerShortlists
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerShortlists", true, 0, true, false, null, null);
			}
		}

		public static string PlayerSquadNotStrongEnough
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerSquadNotStrongEnough", true, 0, true, false, null, null);
			}
		}

		public static string PlayerTransferRequest
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerTransferRequest", true, 0, true, false, null, null);
			}
		}

		public static string PlayerUnhappy
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerUnhappy", true, 0, true, false, null, null);
			}
		}

		public static string PlayerUrgesClubToAcceptOffer
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerUrgesClubToAcceptOffer", true, 0, true, false, null, null);
			}
		}

		public static string PlayerValuation
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerValuation", true, 0, true, false, null, null);
			}
		}

		public static string PlayerVeryUnhappy
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerVeryUnhappy", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWantsToJoinClub
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWantsToJoinClub", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The PlayerWillDevelopInto… members and PlayerWillStruggle are independent terms. No
		/// ranking or selection among them happens in this class, and each getter returns the
		/// single term named in its literal.
		/// </summary>
		public static string PlayerWillDevelopIntoCertainlyFourthTier
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillDevelopIntoCertainlyFourthTier", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWillDevelopIntoCouldFourthTier
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillDevelopIntoCouldFourthTier", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWillDevelopIntoGoodPlayer
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillDevelopIntoGoodPlayer", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWillDevelopIntoPlayerCapableHighestLevel
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillDevelopIntoPlayerCapableHighestLevel", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWillDevelopIntoPlayerSecondTier
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillDevelopIntoPlayerSecondTier", true, 0, true, false, null, null);
			}
		}

		public static string PlayerWillStruggle
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayerWillStruggle", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This key follows PlayerWillStruggle because lowercase 'r' (0x72) sorts after uppercase
		/// 'W' (0x57) in ordinal order. Its all-lowercase tail belongs to the key and is passed
		/// unchanged.
		/// </summary>
		public static string Playerretiresduetoinjury
		{
			get
			{
				return LocalizationManager.GetTranslation("Playerretiresduetoinjury", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The property name replaces each space in the key with an underscore, because a C#
		/// identifier cannot contain spaces. The key keeps its spaces, so Players_Low_on_Fitness
		/// looks up "Players Low on Fitness".
		/// </summary>
		public static string Players_Low_on_Fitness
		{
			get
			{
				// The lookup depends only on this string and never on the property name. Rewriting
				// the literal with underscores to match the name would request a different term.
				return LocalizationManager.GetTranslation("Players Low on Fitness", true, 0, true, false, null, null);
			}
		}

		public static string Players_Low_on_Match_Sharpness
		{
			get
			{
				return LocalizationManager.GetTranslation("Players Low on Match Sharpness", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Order follows the keys, not the names. "Players Low…" sorts before "PlayersMoans…"
		/// because a space (0x20) precedes 'M' (0x4D). Sorted by name, the underscore (0x5F) would
		/// place Players_Low_on_Fitness after this member instead.
		/// </summary>
		public static string PlayersMoansAboutTrainingToRelaxed
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayersMoansAboutTrainingToRelaxed", true, 0, true, false, null, null);
			}
		}

		public static string PlayersWantStyleChange
		{
			get
			{
				return LocalizationManager.GetTranslation("PlayersWantStyleChange", true, 0, true, false, null, null);
			}
		}

		public static string Playing_Style
		{
			get
			{
				return LocalizationManager.GetTranslation("Playing Style", true, 0, true, false, null, null);
			}
		}

		public static string Playoffs
		{
			get
			{
				return LocalizationManager.GetTranslation("Playoffs", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// A short key such as "Pld" is looked up the same way as a long phrase. The getter adds no
		/// length check, null check or fallback, so whatever GetTranslation returns for it reaches
		/// the caller as is.
		/// </summary>
		public static string Pld
		{
			get
			{
				return LocalizationManager.GetTranslation("Pld", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This member precedes the other "Please …" keys because uppercase 'W' (0x57) sorts before
		/// the lowercase 'a', 'n' and 's' (0x61 and above) that begin the next words in those keys.
		/// </summary>
		public static string Please_Wait_Processing
		{
			get
			{
				return LocalizationManager.GetTranslation("Please Wait Processing", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Long keys produce names cut to 50 characters. The key "Please advise what transfer
		/// offer…" becomes Please_advise_what_transfer_offer_you_would_like_t, which is exactly 50
		/// characters with underscores in place of spaces. The full sentence exists only in the
		/// literal below.
		/// </summary>
		public static string Please_advise_what_transfer_offer_you_would_like_t
		{
			get
			{
				// Because the name is truncated, two keys that share their first 50 characters
				// would map to the same identifier and could not both exist as properties. This
				// full literal is the only thing that identifies the term.
				return LocalizationManager.GetTranslation("Please advise what transfer offer you would like to make and we will send it to them immediately", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The same 50-character cut applies here. The name ends at "older" and drops " devices"
		/// from the key, so searching the code for the full sentence will find the literal but not
		/// the property name.
		/// </summary>
		public static string Please_note_Loading_times_can_take_longer_on_older
		{
			get
			{
				return LocalizationManager.GetTranslation("Please note Loading times can take longer on older devices", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The cut at 50 characters falls mid-word, so the name ends in "belie" while the key goes
		/// on with "believe the manager should use".
		/// </summary>
		public static string Please_select_what_formation_and_tactics_you_belie
		{
			get
			{
				return LocalizationManager.GetTranslation("Please select what formation and tactics you believe the manager should use", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This key is 35 characters long, under the 50-character cut, so its name is the whole key
		/// with underscores in place of spaces and nothing is dropped.
		/// </summary>
		public static string Please_set_the_ticket_pricing_below
		{
			get
			{
				return LocalizationManager.GetTranslation("Please set the ticket pricing below", true, 0, true, false, null, null);
			}
		}

		public static string Plus_Agents_Fee
		{
			get
			{
				return LocalizationManager.GetTranslation("Plus Agents Fee", true, 0, true, false, null, null);
			}
		}

		public static string PointsPerGameShort
		{
			get
			{
				return LocalizationManager.GetTranslation("PointsPerGameShort", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Language and country names are ordinary terms here. The getter returns their translated
		/// text like any other key and does not read or change which language GetTranslation uses.
		/// </summary>
		public static string Polish
		{
			get
			{
				return LocalizationManager.GetTranslation("Polish", true, 0, true, false, null, null);
			}
		}

		public static string Portugal
		{
			get
			{
				return LocalizationManager.GetTranslation("Portugal", true, 0, true, false, null, null);
			}
		}

		public static string Portuguese
		{
			get
			{
				return LocalizationManager.GetTranslation("Portuguese", true, 0, true, false, null, null);
			}
		}

		public static string Position
		{
			get
			{
				return LocalizationManager.GetTranslation("Position", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Position, Position Needs Filling and Position Needs Upgrading appear with the bare key
		/// first, because in ordinal order a string always sorts before any longer string that it
		/// prefixes.
		/// </summary>
		public static string Position_Needs_Filling
		{
			get
			{
				return LocalizationManager.GetTranslation("Position Needs Filling", true, 0, true, false, null, null);
			}
		}

		public static string Position_Needs_Upgrading
		{
			get
			{
				return LocalizationManager.GetTranslation("Position Needs Upgrading", true, 0, true, false, null, null);
			}
		}

		public static string Possession
		{
			get
			{
				return LocalizationManager.GetTranslation("Possession", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This key sorts before every "PostMatch…" key because its fifth character is a space
		/// (0x20), which is lower than 'M'. At 46 characters it is under the cut, so the name keeps
		/// the full text.
		/// </summary>
		public static string Post_about_the_game_on_facebook_and_earn_coins
		{
			get
			{
				return LocalizationManager.GetTranslation("Post about the game on facebook and earn coins", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// PostMatchDrawText runs from 1 to 36 with no gaps. In ordinal order 1 comes first, then
		/// 10 through 19, 2, 20 through 29, 3, 30 through 36, and finally 4 through 9.
		/// </summary>
		public static string PostMatchDrawText1
		{
			get
			{
				// Each numbered text has its own literal. The getter does no formatting or
				// substitution of its own, so the caller receives exactly the string that
				// GetTranslation returns.
				return LocalizationManager.GetTranslation("PostMatchDrawText1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText10
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText10", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText11
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText11", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText12
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText12", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText13
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText13", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText14
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText14", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText15
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText15", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText16
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText16", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText17
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText17", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText18
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText18", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText19
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText19", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Text2 appears only after Text19. Comparing "PostMatchDrawText19" with
		/// "PostMatchDrawText2" at the character after "Text", '1' (0x31) is less than '2' (0x32),
		/// so 19 sorts first.
		/// </summary>
		public static string PostMatchDrawText2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText2", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText20
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText20", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText21
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText21", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText22
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText22", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText23
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText23", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText24
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText24", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText25
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText25", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText26
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText26", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText27
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText27", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText28
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText28", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText29
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText29", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText3
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText3", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText30
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText30", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText31
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText31", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText32
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText32", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText33
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText33", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText34
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText34", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText35
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText35", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Text36 is the highest draw variant, and the next member, Text4, continues the sequence
		/// because '3' is less than '4' at the same position. A Text37 would sort directly after
		/// this member.
		/// </summary>
		public static string PostMatchDrawText36
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText36", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText4
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText4", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText5
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText5", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText6
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText6", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText7
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText7", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText8
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText8", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchDrawText9
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchDrawText9", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The loss texts fall into three families by the word after "PostMatchLose": ManUnhappy
		/// (1–3), Pens (1–2) and Text (1–40). Ordinal order places these families as M, then P,
		/// then T.
		/// </summary>
		public static string PostMatchLoseManUnhappy1
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseManUnhappy1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseManUnhappy2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseManUnhappy2", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseManUnhappy3
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseManUnhappy3", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This family has only variants 1 and 2, the same count as the PostMatchWinPens members
		/// further down.
		/// </summary>
		public static string PostMatchLosePens1
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLosePens1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLosePens2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLosePens2", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// PostMatchLoseText runs from 1 to 40, four more than the draw family. The same ordinal
		/// interleaving applies, with 40 placed between 4 and 5.
		/// </summary>
		public static string PostMatchLoseText1
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText10
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText10", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText11
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText11", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText12
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText12", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText13
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText13", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText14
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText14", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText15
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText15", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText16
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText16", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText17
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText17", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText18
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText18", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText19
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText19", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText2", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText20
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText20", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText21
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText21", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText22
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText22", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText23
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText23", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText24
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText24", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText25
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText25", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText26
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText26", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText27
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText27", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText28
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText28", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText29
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText29", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText3
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText3", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText30
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText30", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText31
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText31", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText32
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText32", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText33
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText33", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText34
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText34", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText35
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText35", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText36
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText36", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText37
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText37", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText38
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText38", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText39
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText39", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText4
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText4", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Text40 follows Text4 because "PostMatchLoseText4" is a prefix of "PostMatchLoseText40",
		/// and a prefix sorts first. Text5 comes next because '4' is less than '5' at the position
		/// after "Text".
		/// </summary>
		public static string PostMatchLoseText40
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText40", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText5
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText5", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText6
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText6", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText7
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText7", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText8
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText8", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchLoseText9
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchLoseText9", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// PostMatchWinPens precedes PostMatchWinText for the same reason as in the loss families:
		/// 'P' sorts before 'T'.
		/// </summary>
		public static string PostMatchWinPens1
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinPens1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinPens2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinPens2", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// The win texts also run from 1 to 40, so the win and loss text families are the same
		/// size. The draw family is the only one that stops at 36.
		/// </summary>
		public static string PostMatchWinText1
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText1", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText10
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText10", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText11
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText11", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText12
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText12", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText13
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText13", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText14
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText14", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText15
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText15", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText16
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText16", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText17
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText17", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText18
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText18", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText19
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText19", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText2
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText2", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText20
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText20", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText21
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText21", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText22
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText22", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText23
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText23", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText24
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText24", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText25
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText25", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText26
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText26", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText27
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText27", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText28
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText28", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText29
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText29", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText3
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText3", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText30
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText30", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText31
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText31", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText32
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText32", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText33
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText33", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText34
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText34", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText35
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText35", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText36
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText36", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText37
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText37", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText38
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText38", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText39
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText39", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText4
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText4", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This is the last two-digit win text. After it the sequence continues with 5 through 9,
		/// and then the Potential… members begin.
		/// </summary>
		public static string PostMatchWinText40
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText40", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText5
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText5", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText6
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText6", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText7
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText7", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText8
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText8", true, 0, true, false, null, null);
			}
		}

		public static string PostMatchWinText9
		{
			get
			{
				return LocalizationManager.GetTranslation("PostMatchWinText9", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// Potential Capacity and Potential Player come before PotentialIncome because the space
		/// after "Potential" (0x20) is lower than 'I' (0x49). Sorted by name, the underscore (0x5F)
		/// would give the opposite order.
		/// </summary>
		public static string Potential_Capacity
		{
			get
			{
				return LocalizationManager.GetTranslation("Potential Capacity", true, 0, true, false, null, null);
			}
		}

		public static string Potential_Player
		{
			get
			{
				return LocalizationManager.GetTranslation("Potential Player", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This key extends "Potential Player" with " One to watch", so it sorts directly after
		/// that member. The two are separate terms, and reading one never fetches the other.
		/// </summary>
		public static string Potential_Player_One_to_watch
		{
			get
			{
				return LocalizationManager.GetTranslation("Potential Player One to watch", true, 0, true, false, null, null);
			}
		}

		public static string PotentialIncome
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialIncome", true, 0, true, false, null, null);
			}
		}

		public static string PotentialPlayers
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialPlayers", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// PotentialReport and its three suffixed variants, FourthTier, HighestLevel and NonLeague,
		/// are separate terms. The base key is a prefix of the others and therefore sorts first.
		/// </summary>
		public static string PotentialReport
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialReport", true, 0, true, false, null, null);
			}
		}

		public static string PotentialReportFourthTier
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialReportFourthTier", true, 0, true, false, null, null);
			}
		}

		public static string PotentialReportHighestLevel
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialReportHighestLevel", true, 0, true, false, null, null);
			}
		}

		/// <summary>
		/// This is the final member. No shared helper exists, so a change to the trailing arguments
		/// has to be repeated in every getter to keep all lookups consistent.
		/// </summary>
		public static string PotentialReportNonLeague
		{
			get
			{
				return LocalizationManager.GetTranslation("PotentialReportNonLeague", true, 0, true, false, null, null);
			}
		}
	}
}
