/*
 * Exposes translated text as static string properties, one per key, so a caller can name a key
 * through a property rather than a raw string. Each getter passes a fixed key literal to
 * LocalizationManager.GetTranslation, always with the same six trailing arguments, and returns
 * whatever that call yields. No member stores state, so the properties can be read in any order
 * and any number of times, and every read is a fresh lookup. Property names follow their keys,
 * with an underscore wherever a key contains a space.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Every property below has the same shape: a read-only getter whose body is one call with
        /// a string literal key. Here the key and the name are the same text, "Maltese", so a
        /// search for either one finds this property.
        /// </summary>
        public static string Maltese
        {
            // The getter keeps nothing between reads. Two reads of Maltese make two GetTranslation
            // calls, so if the lookup's result changes between them, the second read returns the
            // new text.
            get
            {
                // The trailing arguments true, 0, true, false, null, null are identical in every
                // getter in this class, so all keys here are looked up with the same options.
                // Changing them in one getter only would make that property behave differently
                // from its neighbours.
                return LocalizationManager.GetTranslation("Maltese", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManageClubInDifferentCountry and ManageClubInDifferentCountryACH, the next property,
        /// pass two different literals, so they request two separate entries even though one name
        /// contains the other.
        /// </summary>
        public static string ManageClubInDifferentCountry
        {
            get
            {
                return LocalizationManager.GetTranslation("ManageClubInDifferentCountry", true, 0, true, false, null, null);
            }
        }     
        public static string ManageClubInDifferentCountryACH
        {
            get
            {
                // The ACH suffix is part of the literal, not an option passed to the call.
                // Removing it here would make this property request the same key as the property
                // above.
                return LocalizationManager.GetTranslation("ManageClubInDifferentCountryACH", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// When a key contains spaces, the name swaps each space for an underscore, because
        /// identifiers cannot hold spaces: key "Management Record" becomes Management_Record. To
        /// get the key back from such a name, replace each underscore with a space.
        /// </summary>
        public static string Management_Record
        {
            get
            {
                // Only the literal reaches GetTranslation; the property name is never passed.
                // Renaming Management_Record therefore leaves the requested key unchanged, while
                // editing this literal changes which key is requested and raises no compiler
                // error.
                return LocalizationManager.GetTranslation("Management Record", true, 0, true, false, null, null);
            }
        }     
        public static string Management_Style
        {
            get
            {
                return LocalizationManager.GetTranslation("Management Style", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagementChangesNeeded has no spaces in its key, so its name and literal match
        /// character for character, unlike Management_Style just above.
        /// </summary>
        public static string ManagementChangesNeeded
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagementChangesNeeded", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The key "Manager" is also the start of many keys that follow, such as "ManagerProfile".
        /// Each property passes its own complete literal, so these are distinct arguments, and
        /// reading Manager never asks for another property's key.
        /// </summary>
        public static string Manager
        {
            get
            {
                return LocalizationManager.GetTranslation("Manager", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Manager_Away_Trip and ManagerAwayTrip, further down, are separate properties with
        /// separate keys: "Manager Away Trip" with spaces here, "ManagerAwayTrip" without.
        /// Switching a caller from one to the other changes the key requested.
        /// </summary>
        public static string Manager_Away_Trip
        {
            get
            {
                return LocalizationManager.GetTranslation("Manager Away Trip", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The key is "Manager s Squad Report", with a lone s between spaces. The underscore
        /// mapping is mechanical, so the name Manager_s_Squad_Report simply mirrors that literal.
        /// </summary>
        public static string Manager_s_Squad_Report
        {
            get
            {
                return LocalizationManager.GetTranslation("Manager s Squad Report", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerAdoptPlaystyle, ManagerAdoptPlaystyleNo and ManagerAdoptPlaystyleYes are three
        /// keys sharing a stem. Each is looked up on its own, so a caller that needs all three
        /// texts reads all three properties.
        /// </summary>
        public static string ManagerAdoptPlaystyle
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerAdoptPlaystyle", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerAdoptPlaystyleNo
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerAdoptPlaystyleNo", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerAdoptPlaystyleYes
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerAdoptPlaystyleYes", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// This key, "ManagerAwayTrip", differs from "Manager Away Trip" only by its missing
        /// spaces. To GetTranslation they are different strings, so the two properties never share
        /// a lookup.
        /// </summary>
        public static string ManagerAwayTrip
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerAwayTrip", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerConcernsSportsS
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerConcernsSportsS", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerContractUp
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerContractUp", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerDisapointedNoSigning
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerDisapointedNoSigning", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerDontSellPlayer and ManagerDontSellPlayerRes, next, are a pair whose keys differ
        /// only by the Res suffix. ManagerUnhappyWithSale and ManagerUnhappyWithSaleRes, further
        /// down, are named the same way, and in each pair the suffix lives inside the literal.
        /// </summary>
        public static string ManagerDontSellPlayer
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerDontSellPlayer", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerDontSellPlayerRes
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerDontSellPlayerRes", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerForceTacticsAgree
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerForceTacticsAgree", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerForceTacticsDisagree
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerForceTacticsDisagree", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerHappyPlayerSigned, ManagerLikesNewSigning, ManagerDisapointedNoSigning above and
        /// ManagerUnhappyNoSigning below are four separate keys. Each read requests only its own
        /// literal, and none is derived from another.
        /// </summary>
        public static string ManagerHappyPlayerSigned
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerHappyPlayerSigned", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerImpressedwithrecruitment
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerImpressedwithrecruitment", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerIntroduction
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerIntroduction", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerLadsPerformedWell
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerLadsPerformedWell", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerLikesNewSigning
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerLikesNewSigning", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerMoanInjuries
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerMoanInjuries", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerMoraleLow
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerMoraleLow", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerNotHappyNoBonus
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerNotHappyNoBonus", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerNotHappyWithAttitude
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerNotHappyWithAttitude", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerNotHappyWithPerformance
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerNotHappyWithPerformance", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerNotimpressedwithsquadinvestment
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerNotimpressedwithsquadinvestment", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerOfTheMonth, ManagerOfTheMonthACH and ManagerOfTheMonthDesc share one stem. The
        /// suffixes are inside the literals, so each property requests its own entry.
        /// </summary>
        public static string ManagerOfTheMonth
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerOfTheMonth", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerOfTheMonthACH
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerOfTheMonthACH", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerOfTheMonthDesc
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerOfTheMonthDesc", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerPlayerNotInPlans
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerPlayerNotInPlans", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerPlayerTerminateRequest
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerPlayerTerminateRequest", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerProfile
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerProfile", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerQuestionsYourAbility
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerQuestionsYourAbility", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerQuitThreatInterference and ManagerQuitsInterference, next, differ by more than a
        /// suffix ("QuitThreat" against "Quits"). Copying one literal over the other while editing
        /// would point callers at the wrong entry without any error.
        /// </summary>
        public static string ManagerQuitThreatInterference
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerQuitThreatInterference", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerQuitsInterference
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerQuitsInterference", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerQuitsnoinvestmentandbehindtarget
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerQuitsnoinvestmentandbehindtarget", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The ManagerRequest keys (FitnessCamp, MoraleCamp, PlayerRehab, SpecialistTraining) and
        /// the ManagerRequests keys (Bonus, LuxuryStay, Support) differ by the s after Request.
        /// That s is part of each literal, so the two sets do not overlap.
        /// </summary>
        public static string ManagerRequestFitnessCamp
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestFitnessCamp", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestMoraleCamp
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestMoraleCamp", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestPlayerRehab
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestPlayerRehab", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestSpecialistTraining
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestSpecialistTraining", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestsBonus
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestsBonus", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestsLuxuryStay
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestsLuxuryStay", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerRequestsSupport
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerRequestsSupport", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerResignsUnhappy
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerResignsUnhappy", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The ManagerSelection group holds four keys: ManagerSelectionChoice, ManagerSelectionQ,
        /// ManagerSelectionRestPlayers and ManagerSelectionStrongestTeam. Each is a plain literal
        /// equal to its name.
        /// </summary>
        public static string ManagerSelectionChoice
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSelectionChoice", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerSelectionQ
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSelectionQ", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerSelectionRestPlayers
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSelectionRestPlayers", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerSelectionStrongestTeam
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSelectionStrongestTeam", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerSpeechText
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSpeechText", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerSquadBelow
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerSquadBelow", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagerStaffNotWanted has no number, while the next key is ManagerStaffNotWanted2, and
        /// no ManagerStaffNotWanted1 exists among these properties. Code that builds
        /// "ManagerStaffNotWanted" plus n starting from 1 would therefore request a key that none
        /// of these properties uses.
        /// </summary>
        public static string ManagerStaffNotWanted
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerStaffNotWanted", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerStaffNotWanted2
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerStaffNotWanted2", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerStaffTerminationRejected
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerStaffTerminationRejected", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerTargetsToHard
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerTargetsToHard", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThanks
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThanks", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThanksSupport
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThanksSupport", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The ManagerThoughts keys (CanAgree, ChangesAcceptable, NoChanges, NotHappy,
        /// TooMuchInterference) sit apart from the ManagersThoughts keys further down. The extra s
        /// after Manager is part of the literal, so "ManagerThoughts..." and "ManagersThoughts..."
        /// never collide.
        /// </summary>
        public static string ManagerThoughtsCanAgree
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThoughtsCanAgree", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThoughtsChangesAcceptable
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThoughtsChangesAcceptable", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThoughtsNoChanges
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThoughtsNoChanges", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThoughtsNotHappy
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThoughtsNotHappy", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerThoughtsTooMuchInterference
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerThoughtsTooMuchInterference", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerTrainingGroundPoor
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerTrainingGroundPoor", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerUnhappyNoSigning
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerUnhappyNoSigning", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerUnhappyWithSale
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerUnhappyWithSale", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerUnhappyWithSaleRes
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerUnhappyWithSaleRes", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// "ManagerUnhappyatyou" is passed exactly as written, lowercase run included. A caller
        /// that types the key as a raw string with different capitals passes a different string
        /// from the one this property passes.
        /// </summary>
        public static string ManagerUnhappyatyou
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerUnhappyatyou", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerUpgradeRequest
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerUpgradeRequest", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The four ManagerWantsFocus keys end in Attacking, Defending, Finishing and Possession.
        /// Each is a fixed literal, so a caller choosing among them by some value must map that
        /// value to the right property itself; nothing here does it.
        /// </summary>
        public static string ManagerWantsFocusAttacking
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWantsFocusAttacking", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerWantsFocusDefending
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWantsFocusDefending", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerWantsFocusFinishing
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWantsFocusFinishing", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerWantsFocusPossession
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWantsFocusPossession", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerWantsImprovedDeal
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWantsImprovedDeal", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerWontAdoptPlaystyle
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerWontAdoptPlaystyle", true, 0, true, false, null, null);
            }
        }     
        public static string ManagerYouthFacToPoor
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagerYouthFacToPoor", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Managers_Report maps to key "Managers Report". The next two names, Managers_Squad_Report
        /// and ManagersSquadReport, request "Managers Squad Report" and "ManagersSquadReport".
        /// Together with "Manager s Squad Report" above, that makes three different squad report
        /// keys.
        /// </summary>
        public static string Managers_Report
        {
            get
            {
                return LocalizationManager.GetTranslation("Managers Report", true, 0, true, false, null, null);
            }
        }     
        public static string Managers_Squad_Report
        {
            get
            {
                return LocalizationManager.GetTranslation("Managers Squad Report", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvFirstStringHoles
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvFirstStringHoles", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// In this group, ManagersAdvFirstStringUpgrades runs 1 and 2 and ManagersAdvProspects runs
        /// 1 to 3, each as a separate literal. A caller that builds such a key from a number must
        /// stay within those counts to match one of these properties.
        /// </summary>
        public static string ManagersAdvFirstStringUpgrades1
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvFirstStringUpgrades1", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvFirstStringUpgrades2
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvFirstStringUpgrades2", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvHappy
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvHappy", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvProspects1
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvProspects1", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvProspects2
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvProspects2", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvProspects3
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvProspects3", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagersAdvReserveHoles and ManagersAdvReserveUpgrades carry no number, unlike
        /// ManagersAdvFirstStringUpgrades, so the FirstString and Reserve sets cannot be picked
        /// with one numbered pattern.
        /// </summary>
        public static string ManagersAdvReserveHoles
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvReserveHoles", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersAdvReserveUpgrades
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersAdvReserveUpgrades", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersMoodNotHelping
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersMoodNotHelping", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersSquadReport
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersSquadReport", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersSquadSelection
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersSquadSelection", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagersThoughtsFirstString begins the ManagersThoughts group, which runs to
        /// ManagersThoughtsSurplus. All of its keys are unspaced and equal their names.
        /// </summary>
        public static string ManagersThoughtsFirstString
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsFirstString", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsLeaveAlone
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsLeaveAlone", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsManyPlayersOut
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsManyPlayersOut", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The players-out and players-suspended keys come in One and Many forms:
        /// ManagersThoughtsOnePlayerOut, ManagersThoughtsManyPlayersOut,
        /// ManagersThoughtsOnePlayerSuspended and ManagersThoughtsManyPlayersSuspended. Nothing
        /// here chooses between the singular and plural forms; the caller reads the property it
        /// needs.
        /// </summary>
        public static string ManagersThoughtsManyPlayersSuspended
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsManyPlayersSuspended", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsOnePlayerOut
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsOnePlayerOut", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsOnePlayerSuspended
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsOnePlayerSuspended", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsProspects
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsProspects", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsReserves
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsReserves", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsStarting
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsStarting", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// ManagersThoughtsStartingFormation extends ManagersThoughtsStarting, just above, by one
        /// word. The two keys are distinct literals and are looked up separately.
        /// </summary>
        public static string ManagersThoughtsStartingFormation
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsStartingFormation", true, 0, true, false, null, null);
            }
        }     
        public static string ManagersThoughtsSurplus
        {
            get
            {
                return LocalizationManager.GetTranslation("ManagersThoughtsSurplus", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Marshallese, and later one-word keys such as Martiniquais, Mauritanian and Micronesian,
        /// follow the plain pattern: the key equals the name and contains no spaces.
        /// </summary>
        public static string Marshallese
        {
            get
            {
                return LocalizationManager.GetTranslation("Marshallese", true, 0, true, false, null, null);
            }
        }     
        public static string Martiniquais
        {
            get
            {
                return LocalizationManager.GetTranslation("Martiniquais", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The key "Match Day Revenue Per Head" writes "Match Day" as two words, while
        /// Matchday_Revenue_Overview, Matchday_Revenues and Matchday_Ticket_Demand further down use
        /// "Matchday" as one. Both spellings appear among these literals, so a key must be copied
        /// exactly rather than rebuilt from its wording.
        /// </summary>
        public static string Match_Day_Revenue_Per_Head
        {
            get
            {
                return LocalizationManager.GetTranslation("Match Day Revenue Per Head", true, 0, true, false, null, null);
            }
        }     
        public static string Match_Fitness
        {
            get
            {
                return LocalizationManager.GetTranslation("Match Fitness", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Match_Stats and MatchStats, the next property, request "Match Stats" and "MatchStats":
        /// two keys that differ only by a space.
        /// </summary>
        public static string Match_Stats
        {
            get
            {
                return LocalizationManager.GetTranslation("Match Stats", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStats
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStats", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The MatchStatsText keys are numbered 1 to 59, each number once. They are laid out in
        /// character order of the name, not by value: 1, then 10 to 19, then 2, then 20 to 29, and
        /// so on, with 6, 7, 8 and 9 last. MatchStatsText5, for example, comes right after
        /// MatchStatsText49.
        /// </summary>
        public static string MatchStatsText1
        {
            get
            {
                // Each MatchStatsText getter passes "MatchStatsText" followed by its number in
                // decimal with no padding. For n = 7 the key is "MatchStatsText7", not
                // "MatchStatsText07", so a caller building the key by concatenation must not add a
                // leading zero.
                return LocalizationManager.GetTranslation("MatchStatsText1", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText10
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText10", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText11
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText11", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText12
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText12", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText13
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText13", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText14
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText14", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText15
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText15", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText16
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText16", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText17
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText17", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText18
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText18", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText19
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText19", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchStatsText2 follows MatchStatsText19 because of character order. "MatchStatsText19"
        /// and "MatchStatsText2" first differ at the character after "Text", and '1' comes before
        /// '2'.
        /// </summary>
        public static string MatchStatsText2
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText2", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText20
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText20", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText21
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText21", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText22
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText22", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText23
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText23", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText24
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText24", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText25
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText25", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText26
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText26", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText27
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText27", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText28
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText28", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText29
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText29", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchStatsText3 follows MatchStatsText29 for the same reason, and MatchStatsText30 comes
        /// straight after it.
        /// </summary>
        public static string MatchStatsText3
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText3", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText30
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText30", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText31
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText31", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText32
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText32", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText33
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText33", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText34
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText34", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText35
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText35", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText36
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText36", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText37
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText37", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText38
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText38", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText39
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText39", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText4
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText4", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText40
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText40", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText41
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText41", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText42
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText42", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText43
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText43", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText44
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText44", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText45
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText45", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText46
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText46", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText47
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText47", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText48
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText48", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText49
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText49", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchStatsText5 follows MatchStatsText49 and precedes MatchStatsText50. The ten numbers
        /// from 50 to 59 then come before 6.
        /// </summary>
        public static string MatchStatsText5
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText5", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText50
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText50", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText51
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText51", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText52
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText52", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText53
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText53", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText54
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText54", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText55
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText55", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText56
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText56", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText57
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText57", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText58
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText58", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchStatsText59 is the highest number in this run. A caller looping past 59 requests
        /// keys that none of these properties uses.
        /// </summary>
        public static string MatchStatsText59
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText59", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchStatsText6 to MatchStatsText9 close the run because no two-digit numbers starting
        /// with 6 to 9 appear among these keys.
        /// </summary>
        public static string MatchStatsText6
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText6", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText7
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText7", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText8
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText8", true, 0, true, false, null, null);
            }
        }     
        public static string MatchStatsText9
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchStatsText9", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Matchday_Revenue_Overview, Matchday_Revenues and Matchday_Ticket_Demand request keys
        /// that begin "Matchday " with a space after the one-word "Matchday". Each underscore maps
        /// back to exactly one space.
        /// </summary>
        public static string Matchday_Revenue_Overview
        {
            get
            {
                return LocalizationManager.GetTranslation("Matchday Revenue Overview", true, 0, true, false, null, null);
            }
        }     
        public static string Matchday_Revenues
        {
            get
            {
                return LocalizationManager.GetTranslation("Matchday Revenues", true, 0, true, false, null, null);
            }
        }     
        public static string Matchday_Ticket_Demand
        {
            get
            {
                return LocalizationManager.GetTranslation("Matchday Ticket Demand", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MatchesManagersPreferredPlayStyle is a single unspaced key, so its literal is the name
        /// unchanged.
        /// </summary>
        public static string MatchesManagersPreferredPlayStyle
        {
            get
            {
                return LocalizationManager.GetTranslation("MatchesManagersPreferredPlayStyle", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// The key "Matchsharpness low" keeps its lower-case l. The name Matchsharpness_low changes
        /// only the space to an underscore, never the case, so name and key can be mapped back and
        /// forth exactly.
        /// </summary>
        public static string Matchsharpness_low
        {
            get
            {
                return LocalizationManager.GetTranslation("Matchsharpness low", true, 0, true, false, null, null);
            }
        }     
        public static string Mauritanian
        {
            get
            {
                return LocalizationManager.GetTranslation("Mauritanian", true, 0, true, false, null, null);
            }
        }     
        public static string Mauritian
        {
            get
            {
                return LocalizationManager.GetTranslation("Mauritian", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MaxSquad and MaxThreeLoanPlayers, like every getter here, take no input. Two reads made
        /// while the lookup's state is unchanged return the same string, whichever caller reads
        /// them.
        /// </summary>
        public static string MaxSquad
        {
            get
            {
                return LocalizationManager.GetTranslation("MaxSquad", true, 0, true, false, null, null);
            }
        }     
        public static string MaxThreeLoanPlayers
        {
            get
            {
                return LocalizationManager.GetTranslation("MaxThreeLoanPlayers", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MedicalLigamentStrain is the only key in this class starting with "Medical", and it is a
        /// plain unspaced literal.
        /// </summary>
        public static string MedicalLigamentStrain
        {
            get
            {
                return LocalizationManager.GetTranslation("MedicalLigamentStrain", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MeetTarget and MeetTargetACH repeat the pairing seen with
        /// ManageClubInDifferentCountryACH and ManagerOfTheMonthACH: the ACH form is a separate
        /// key, so each is read through its own property.
        /// </summary>
        public static string MeetTarget
        {
            get
            {
                return LocalizationManager.GetTranslation("MeetTarget", true, 0, true, false, null, null);
            }
        }     
        public static string MeetTargetACH
        {
            get
            {
                return LocalizationManager.GetTranslation("MeetTargetACH", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// MeetTheBoard and MeetTheManager share the "MeetThe" stem and differ only in the last
        /// word. Both are plain literals equal to their names.
        /// </summary>
        public static string MeetTheBoard
        {
            get
            {
                return LocalizationManager.GetTranslation("MeetTheBoard", true, 0, true, false, null, null);
            }
        }     
        public static string MeetTheManager
        {
            get
            {
                return LocalizationManager.GetTranslation("MeetTheManager", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Mentality, Merchandise and Messages are one-word keys. Nothing in the getters changes
        /// the case or form of a literal before passing it.
        /// </summary>
        public static string Mentality
        {
            get
            {
                return LocalizationManager.GetTranslation("Mentality", true, 0, true, false, null, null);
            }
        }     
        public static string Merchandise
        {
            get
            {
                return LocalizationManager.GetTranslation("Merchandise", true, 0, true, false, null, null);
            }
        }     
        public static string Messages
        {
            get
            {
                return LocalizationManager.GetTranslation("Messages", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Mexican and Mexico, next, share a start but are separate literals, and each property
        /// requests only its own key.
        /// </summary>
        public static string Mexican
        {
            get
            {
                return LocalizationManager.GetTranslation("Mexican", true, 0, true, false, null, null);
            }
        }     
        public static string Mexico
        {
            get
            {
                return LocalizationManager.GetTranslation("Mexico", true, 0, true, false, null, null);
            }
        }     
        public static string Micronesian
        {
            get
            {
                return LocalizationManager.GetTranslation("Micronesian", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Midfield and Midfielders, next, are likewise separate keys. No code here derives the
        /// plural from the singular; each is looked up by its full literal.
        /// </summary>
        public static string Midfield
        {
            get
            {
                return LocalizationManager.GetTranslation("Midfield", true, 0, true, false, null, null);
            }
        }     
        /// <summary>
        /// Midfielders is the last property in this class. A new key is added by copying the same
        /// shape: a getter with one GetTranslation call, its literal key and the same six trailing
        /// arguments, so that it behaves like every other member.
        /// </summary>
        public static string Midfielders
        {
            get
            {
                return LocalizationManager.GetTranslation("Midfielders", true, 0, true, false, null, null);
            }
        }     
    }
}
