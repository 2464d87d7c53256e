/*
 * Exposes a fixed set of localization terms as static string properties, and each one hands a
 * single literal term key to LocalizationManager.GetTranslation and returns whatever that call
 * yields. The class stores no value. Every read performs a fresh lookup, so a read made after the
 * manager switches language reflects the new setting, while a string a caller kept from an earlier
 * read stays as it was. The properties share no state and need no call order. Because the class is
 * partial, these members combine with any others declared for ScriptLocalization in the same
 * namespace.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The key text contains the literal characters {0} as part of the term name. A C#
        /// identifier cannot contain braces, so the property name and the key differ. Lookup
        /// depends only on the string literal: renaming the property leaves the term unchanged,
        /// while editing the literal selects a different term.
        /// </summary>
        public static string EH__0_ContractProposalAccepted 
        { 
            // Get-only with no backing field: nothing is assigned or cached, so the class holds no
            // state that could fall out of step with the localization manager.
            get 
            { 
                // No language argument is passed, so the manager's own default language selection
                // decides which translation comes back at the moment of the read.
                return LocalizationManager.GetTranslation ("EH_{0}ContractProposalAccepted"); 
            } 
        }
    
        /// <summary>
        /// Accepted and Rejected are two separate terms. Nothing here derives one from the other,
        /// so each needs its own entry in the localization data.
        /// </summary>
        public static string EH__0_ContractProposalRejected 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}ContractProposalRejected"); 
            } 
        }
    
        /// <summary>
        /// This key and the next, EH_{0}ContractRequest, differ only in the word after the brace
        /// group. Since each getter passes its own complete literal, an edit to one literal affects
        /// only that property.
        /// </summary>
        public static string EH__0_ContractRenewal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}ContractRenewal"); 
            } 
        }
    
        /// <summary>
        /// Reading this property does not read the renewal term above, or the reverse. The two
        /// getters never call each other.
        /// </summary>
        public static string EH__0_ContractRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}ContractRequest"); 
            } 
        }
    
        /// <summary>
        /// EH_{0}CupDraw is a different key from E_CupDraw further down. The two prefixes name
        /// separate terms, and this class never reads one term's text through the other's property.
        /// </summary>
        public static string EH__0_CupDraw 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}CupDraw"); 
            } 
        }
    
        /// <summary>
        /// This key holds two brace groups, {0} and {1}, inside the term name. The braces are part
        /// of the key text passed to GetTranslation, and the getter itself substitutes nothing into
        /// them.
        /// </summary>
        public static string EH__0_Hasjoined_1_ 
        { 
            get 
            { 
                // The getter performs no string.Format or other substitution on either side of the
                // call: the key goes in verbatim and the result comes out verbatim.
                return LocalizationManager.GetTranslation ("EH_{0}Hasjoined{1}"); 
            } 
        }
    
        /// <summary>
        /// A one-group key like this goes through the same call as the two-group key just above.
        /// The getter does not count or inspect the brace groups.
        /// </summary>
        public static string EH__0_Hired 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Hired"); 
            } 
        }
    
        /// <summary>
        /// This is the second two-group key in this run. As with the others, {0} and {1} stay
        /// inside the key text, and the getter hands back the call's result without changing it.
        /// </summary>
        public static string EH__0_Joinsas_1_ 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Joinsas{1}"); 
            } 
        }
    
        /// <summary>
        /// EH_{0}LoanOffer and the later E_LoanOfferClub are unrelated as far as this class goes.
        /// Neither getter builds its key from the other's.
        /// </summary>
        public static string EH__0_LoanOffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}LoanOffer"); 
            } 
        }
    
        /// <summary>
        /// Here {1} sits in the middle of the key, between Loanto and finalised. This shows that
        /// brace groups are ordinary characters of the term name and need not come at its end.
        /// </summary>
        public static string EH__0_Loanto_1_finalised 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Loanto{1}finalised"); 
            } 
        }
    
        /// <summary>
        /// EH_{0}NewContract and E_NewContractOfferConfirmed below are independent literals, so
        /// changing one leaves the other's lookup as it was.
        /// </summary>
        public static string EH__0_NewContract 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}NewContract"); 
            } 
        }
    
        /// <summary>
        /// Last of the four keys in this class that carry two brace groups. Its getter has the same
        /// shape as the one-group getters.
        /// </summary>
        public static string EH__0_Notinterestedinjoining_1_ 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Notinterestedinjoining{1}"); 
            } 
        }
    
        /// <summary>
        /// EH_{0}Suspended, E_PlayerSuspended and E_PlayerSuspendedManyYellows are three distinct
        /// keys. Changing the text of one in the localization data leaves the others untouched.
        /// </summary>
        public static string EH__0_Suspended 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Suspended"); 
            } 
        }
    
        /// <summary>
        /// Final key with the EH_ prefix. Every one of the fourteen EH_ keys in this class carries
        /// a {0} group.
        /// </summary>
        public static string EH__0_Vacancy 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("EH_{0}Vacancy"); 
            } 
        }
    
        /// <summary>
        /// From here to the end, each key matches its property name character for character. A
        /// search for either the name or the literal therefore finds the same member.
        /// </summary>
        public static string E_AdvertisingEmailBad 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingEmailBad"); 
            } 
        }
    
        /// <summary>
        /// The Bad, Good and Great advertising replies are three independent terms. Choosing among
        /// them is not done here; each property returns only its own term.
        /// </summary>
        public static string E_AdvertisingEmailGood 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingEmailGood"); 
            } 
        }
    
        public static string E_AdvertisingEmailGreat 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingEmailGreat"); 
            } 
        }
    
        /// <summary>
        /// The literal passed is exactly E_AdvertisingOffer, not a pattern. The longer keys
        /// E_AdvertisingOfferIncrease and E_AdvertisingOfferNotInterested have their own getters
        /// below.
        /// </summary>
        public static string E_AdvertisingOffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingOffer"); 
            } 
        }
    
        public static string E_AdvertisingOfferIncrease 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingOfferIncrease"); 
            } 
        }
    
        public static string E_AdvertisingOfferNotInterested 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingOfferNotInterested"); 
            } 
        }
    
        /// <summary>
        /// Static access means no instance or setup is needed. Any code that sees the I2.Loc
        /// namespace can read ScriptLocalization.E_AdvertisingSpaceAvailable directly.
        /// </summary>
        public static string E_AdvertisingSpaceAvailable 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AdvertisingSpaceAvailable"); 
            } 
        }
    
        /// <summary>
        /// The agent-related keys mix capitalisation, for example E_AgentJobFind beside
        /// E_Agentjoboffer. Each literal is passed exactly as written, and the getter applies no
        /// case folding.
        /// </summary>
        public static string E_AgentJobFind 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AgentJobFind"); 
            } 
        }
    
        public static string E_AgentOffersIllegalPlayer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AgentOffersIllegalPlayer"); 
            } 
        }
    
        public static string E_AgentPlayerBoardSuprised 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AgentPlayerBoardSuprised"); 
            } 
        }
    
        /// <summary>
        /// E_AgentPlayerOffer and E_AgentPlayerOfferBung are separate keys. The shorter literal is
        /// not a stem that the longer term falls back to inside this getter.
        /// </summary>
        public static string E_AgentPlayerOffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AgentPlayerOffer"); 
            } 
        }
    
        public static string E_AgentPlayerOfferBung 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AgentPlayerOfferBung"); 
            } 
        }
    
        public static string E_Agentjoboffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Agentjoboffer"); 
            } 
        }
    
        /// <summary>
        /// E_AllBudgetsIncreaseRequest and E_BudgetIncreaseRequestRefused are looked up
        /// independently. A request and its refusal come from two separate reads.
        /// </summary>
        public static string E_AllBudgetsIncreaseRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AllBudgetsIncreaseRequest"); 
            } 
        }
    
        /// <summary>
        /// The annual tax paid and rebate texts are two reads of two keys. Which one applies to a
        /// given year is not decided in this class.
        /// </summary>
        public static string E_AnnualTaxPaid 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AnnualTaxPaid"); 
            } 
        }
    
        public static string E_AnnualTaxRebate 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_AnnualTaxRebate"); 
            } 
        }
    
        /// <summary>
        /// Board messages run from here through E_BoardWantsToSackYou. Adding another board message
        /// means adding one more property of the same shape with its own literal; no table or list
        /// here needs updating.
        /// </summary>
        public static string E_BoardAcceptsResignation 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardAcceptsResignation"); 
            } 
        }
    
        public static string E_BoardBlocksContractBudget 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardBlocksContractBudget"); 
            } 
        }
    
        public static string E_BoardBlocksContractSquadToBig 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardBlocksContractSquadToBig"); 
            } 
        }
    
        /// <summary>
        /// The numbered variants 1 and 2 are separate properties. The class has no indexer or
        /// method that picks a variant by number, so each must be read by its own name.
        /// </summary>
        public static string E_BoardConfInManager1 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardConfInManager1"); 
            } 
        }
    
        public static string E_BoardConfInManager2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardConfInManager2"); 
            } 
        }
    
        public static string E_BoardDemandsResignation 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardDemandsResignation"); 
            } 
        }
    
        /// <summary>
        /// E_BoardDismissesYou, E_BoardSacksManager and E_BoardSacksYou are three distinct terms,
        /// each read on its own.
        /// </summary>
        public static string E_BoardDismissesYou 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardDismissesYou"); 
            } 
        }
    
        /// <summary>
        /// The investigation notice and its two outcome texts further down,
        /// E_InvestigationOutcomeGuilty and E_InvestigationOutcomeNothing, use independent keys. No
        /// getter links them.
        /// </summary>
        public static string E_BoardInternalInvestigation 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardInternalInvestigation"); 
            } 
        }
    
        public static string E_BoardLikesSponsorDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardLikesSponsorDeal"); 
            } 
        }
    
        public static string E_BoardSacksManager 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardSacksManager"); 
            } 
        }
    
        public static string E_BoardSacksYou 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardSacksYou"); 
            } 
        }
    
        /// <summary>
        /// Sponsor expectations here and E_BoardLikesSponsorDeal above share the board prefix but
        /// not a key. Each is resolved on its own.
        /// </summary>
        public static string E_BoardSponsorExpectations 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardSponsorExpectations"); 
            } 
        }
    
        public static string E_BoardSupportsYou 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardSupportsYou"); 
            } 
        }
    
        public static string E_BoardWantsToSackYou 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BoardWantsToSackYou"); 
            } 
        }
    
        /// <summary>
        /// The refusal text is fetched fresh on each read, like every other member. A caller that
        /// stores the string in a local saves repeated lookups but will not see a later language
        /// change.
        /// </summary>
        public static string E_BudgetIncreaseRequestRefused 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_BudgetIncreaseRequestRefused"); 
            } 
        }
    
        /// <summary>
        /// The contract messages from here to E_ContractRenewalRejected each map one property to
        /// one literal. Offer, renewal and rejection texts never share a lookup.
        /// </summary>
        public static string E_ContractExpired 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractExpired"); 
            } 
        }
    
        public static string E_ContractOfferAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractOfferAccepted"); 
            } 
        }
    
        public static string E_ContractOfferConsider 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractOfferConsider"); 
            } 
        }
    
        /// <summary>
        /// This key is the full literal E_ContractOfferConsiderButOtherBids. It is not formed by
        /// appending to E_ContractOfferConsider, and both getters pass complete strings.
        /// </summary>
        public static string E_ContractOfferConsiderButOtherBids 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractOfferConsiderButOtherBids"); 
            } 
        }
    
        public static string E_ContractOfferInterested 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractOfferInterested"); 
            } 
        }
    
        public static string E_ContractRejectedOutBid 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractRejectedOutBid"); 
            } 
        }
    
        /// <summary>
        /// Renewal accepted, not interested and rejected are three reads of three keys. Selecting
        /// the right one for an outcome is left to the caller.
        /// </summary>
        public static string E_ContractRenewalAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractRenewalAccepted"); 
            } 
        }
    
        public static string E_ContractRenewalNotInterested 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractRenewalNotInterested"); 
            } 
        }
    
        public static string E_ContractRenewalRejected 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ContractRenewalRejected"); 
            } 
        }
    
        /// <summary>
        /// E_CupDraw and E_CupDrawFinal are separate terms. Asking for the final draw text requires
        /// reading E_CupDrawFinal specifically.
        /// </summary>
        public static string E_CupDraw 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_CupDraw"); 
            } 
        }
    
        public static string E_CupDrawFinal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_CupDrawFinal"); 
            } 
        }
    
        /// <summary>
        /// E_EmergencyFunds, E_Endofyearfinance and E_InjectedFunds are separate finance terms with
        /// unrelated keys.
        /// </summary>
        public static string E_EmergencyFunds 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_EmergencyFunds"); 
            } 
        }
    
        public static string E_Endofyearfinance 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Endofyearfinance"); 
            } 
        }
    
        public static string E_ExBoardMemberAdvice 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ExBoardMemberAdvice"); 
            } 
        }
    
        /// <summary>
        /// The four fan complaint texts, about facilities, tickets, stadium and ambition, are
        /// independent properties. Reading one never touches another.
        /// </summary>
        public static string E_FansNotHappyFacilities 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_FansNotHappyFacilities"); 
            } 
        }
    
        public static string E_FansNotHappyNoTickets 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_FansNotHappyNoTickets"); 
            } 
        }
    
        public static string E_FansNotHappyStadium 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_FansNotHappyStadium"); 
            } 
        }
    
        public static string E_FansNotHappyWithAmbition 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_FansNotHappyWithAmbition"); 
            } 
        }
    
        /// <summary>
        /// E_Fixtures is a single key with no suffix or number. Its getter looks up exactly that
        /// literal.
        /// </summary>
        public static string E_Fixtures 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Fixtures"); 
            } 
        }
    
        /// <summary>
        /// E_IncreaseCapacity and E_IncreaseCapacityNo form a pair of separate keys. The negative
        /// form has its own getter just below.
        /// </summary>
        public static string E_IncreaseCapacity 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_IncreaseCapacity"); 
            } 
        }
    
        public static string E_IncreaseCapacityNo 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_IncreaseCapacityNo"); 
            } 
        }
    
        public static string E_InjectedFunds 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_InjectedFunds"); 
            } 
        }
    
        /// <summary>
        /// The guilty and nothing outcomes are distinct terms. This class does not decide which one
        /// a given investigation result maps to.
        /// </summary>
        public static string E_InvestigationOutcomeGuilty 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_InvestigationOutcomeGuilty"); 
            } 
        }
    
        public static string E_InvestigationOutcomeNothing 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_InvestigationOutcomeNothing"); 
            } 
        }
    
        /// <summary>
        /// Five numbered terms, E_JobEmail1 through E_JobEmail5, are exposed as separate
        /// properties. A caller that picks one by number has to map the number to a property,
        /// because the class offers no indexed lookup.
        /// </summary>
        public static string E_JobEmail1 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_JobEmail1"); 
            } 
        }
    
        public static string E_JobEmail2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_JobEmail2"); 
            } 
        }
    
        public static string E_JobEmail3 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_JobEmail3"); 
            } 
        }
    
        public static string E_JobEmail4 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_JobEmail4"); 
            } 
        }
    
        public static string E_JobEmail5 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_JobEmail5"); 
            } 
        }
    
        /// <summary>
        /// E_LoanAccepted and E_LoanAcceptedRepeat are distinct keys. The getter for the plain form
        /// does not read the Repeat term.
        /// </summary>
        public static string E_LoanAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanAccepted"); 
            } 
        }
    
        public static string E_LoanAcceptedRepeat 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanAcceptedRepeat"); 
            } 
        }
    
        /// <summary>
        /// The enquiry, blocked and refused loan texts come from three literals in a row. Each
        /// getter resolves only its own.
        /// </summary>
        public static string E_LoanEnquiryPlayer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanEnquiryPlayer"); 
            } 
        }
    
        public static string E_LoanEnquiryPlayerBlocked 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanEnquiryPlayerBlocked"); 
            } 
        }
    
        public static string E_LoanEnquiryPlayerRefused 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanEnquiryPlayerRefused"); 
            } 
        }
    
        public static string E_LoanExpired 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanExpired"); 
            } 
        }
    
        /// <summary>
        /// E_LoanOfferClub and E_LoanOfferClubAccept are two keys. The Accept text is not derived
        /// from the offer text in this class.
        /// </summary>
        public static string E_LoanOfferClub 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanOfferClub"); 
            } 
        }
    
        public static string E_LoanOfferClubAccept 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanOfferClubAccept"); 
            } 
        }
    
        public static string E_LoanOfferPlayerAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanOfferPlayerAccepted"); 
            } 
        }
    
        public static string E_LoanOfferPlayerReject 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanOfferPlayerReject"); 
            } 
        }
    
        public static string E_LoanPlayerAgreed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanPlayerAgreed"); 
            } 
        }
    
        /// <summary>
        /// Club recall, our recall and recalled are three separate terms. Which recall text to show
        /// is not chosen here.
        /// </summary>
        public static string E_LoanPlayerClubRecall 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanPlayerClubRecall"); 
            } 
        }
    
        public static string E_LoanPlayerUsRecall 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanPlayerUsRecall"); 
            } 
        }
    
        public static string E_LoanRecalled 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_LoanRecalled"); 
            } 
        }
    
        /// <summary>
        /// This is the first of the manager messages, which run through E_ManagerWageBudgetRequest.
        /// Each holds one literal key, and none reads another property.
        /// </summary>
        public static string E_ManagerBudgetToLowToTarget 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerBudgetToLowToTarget"); 
            } 
        }
    
        public static string E_ManagerEnquiryPlayer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerEnquiryPlayer"); 
            } 
        }
    
        public static string E_ManagerForceHire 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerForceHire"); 
            } 
        }
    
        public static string E_ManagerKeyPlayerDealRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerKeyPlayerDealRequest"); 
            } 
        }
    
        public static string E_ManagerNewPlayerDealRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerNewPlayerDealRequest"); 
            } 
        }
    
        public static string E_ManagerNewStaffDealRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerNewStaffDealRequest"); 
            } 
        }
    
        public static string E_ManagerNoNewStaffDealRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerNoNewStaffDealRequest"); 
            } 
        }
    
        /// <summary>
        /// The _EmailB suffix makes this a different key from E_ManagerNoNewStaffDealRequest above.
        /// This getter does not consult the unsuffixed term.
        /// </summary>
        public static string E_ManagerNoNewStaffDealRequest_EmailB 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerNoNewStaffDealRequest_EmailB"); 
            } 
        }
    
        /// <summary>
        /// There is an E_ManagerNoPlayerDealRequest_EmailB key here. This class has no counterpart
        /// property without the suffix.
        /// </summary>
        public static string E_ManagerNoPlayerDealRequest_EmailB 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerNoPlayerDealRequest_EmailB"); 
            } 
        }
    
        /// <summary>
        /// 1stString and Reserve each have an Upgrade counterpart, giving four keys in a two-by-two
        /// pattern. The class exposes them as four flat properties with no parameter to select the
        /// combination.
        /// </summary>
        public static string E_ManagerSigningReq1stString 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerSigningReq1stString"); 
            } 
        }
    
        public static string E_ManagerSigningReq1stStringUpgrade 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerSigningReq1stStringUpgrade"); 
            } 
        }
    
        public static string E_ManagerSigningReqReserve 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerSigningReqReserve"); 
            } 
        }
    
        public static string E_ManagerSigningReqReserveUpgrade 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerSigningReqReserveUpgrade"); 
            } 
        }
    
        public static string E_ManagerStaffMemberNoGood 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerStaffMemberNoGood"); 
            } 
        }
    
        public static string E_ManagerStaffRecommend 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerStaffRecommend"); 
            } 
        }
    
        /// <summary>
        /// The thanks, transfer-budget, unhappy-denied and wage-budget requests are independent
        /// reads. No order among them is required.
        /// </summary>
        public static string E_ManagerThanksYouBudgetRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerThanksYouBudgetRequest"); 
            } 
        }
    
        public static string E_ManagerTransferBudgetRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerTransferBudgetRequest"); 
            } 
        }
    
        public static string E_ManagerUnhappyBudgetReqDenied 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerUnhappyBudgetReqDenied"); 
            } 
        }
    
        public static string E_ManagerWageBudgetRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ManagerWageBudgetRequest"); 
            } 
        }
    
        /// <summary>
        /// E_MediaReportsManagerInDemand and E_PlayerInDemandWantsNewDeal below both contain
        /// InDemand but are unrelated keys.
        /// </summary>
        public static string E_MediaReportsManagerInDemand 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_MediaReportsManagerInDemand"); 
            } 
        }
    
        /// <summary>
        /// E_NamingRightsOffer and E_StadiumNamingRights further down are separate terms. Each is
        /// read through its own property.
        /// </summary>
        public static string E_NamingRightsOffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_NamingRightsOffer"); 
            } 
        }
    
        /// <summary>
        /// E_NewBoardAtClub and E_NewBoardInstalledAtClub are two literals, and reading one does
        /// not read the other.
        /// </summary>
        public static string E_NewBoardAtClub 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_NewBoardAtClub"); 
            } 
        }
    
        public static string E_NewBoardInstalledAtClub 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_NewBoardInstalledAtClub"); 
            } 
        }
    
        /// <summary>
        /// Confirmed and rejected new-contract texts are separate keys, distinct from the
        /// EH_{0}NewContract term earlier in the class.
        /// </summary>
        public static string E_NewContractOfferConfirmed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_NewContractOfferConfirmed"); 
            } 
        }
    
        public static string E_NewContractOfferRejected 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_NewContractOfferRejected"); 
            } 
        }
    
        /// <summary>
        /// E_PersonRetiring has no player or staff qualifier in its key. Its getter reads that
        /// single term.
        /// </summary>
        public static string E_PersonRetiring 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PersonRetiring"); 
            } 
        }
    
        /// <summary>
        /// The player messages from here to E_Playerwantstoendcareerwithclub each pass a literal
        /// verbatim. The stored term must be named with the same characters for the lookup to
        /// match.
        /// </summary>
        public static string E_PlayeDoesntWantDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayeDoesntWantDeal"); 
            } 
        }
    
        public static string E_PlayerInDemandWantsNewDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerInDemandWantsNewDeal"); 
            } 
        }
    
        public static string E_PlayerNoNewDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerNoNewDeal"); 
            } 
        }
    
        public static string E_PlayerReturnsTraining 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerReturnsTraining"); 
            } 
        }
    
        /// <summary>
        /// E_PlayerSuspended and E_PlayerSuspendedManyYellows are separate keys. The longer one is
        /// not reached through the shorter getter.
        /// </summary>
        public static string E_PlayerSuspended 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerSuspended"); 
            } 
        }
    
        public static string E_PlayerSuspendedManyYellows 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerSuspendedManyYellows"); 
            } 
        }
    
        /// <summary>
        /// A transfer request from a player, here, and an unhappy-listed player,
        /// E_PlayerUnhappyListed, are independent terms.
        /// </summary>
        public static string E_PlayerTransferRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerTransferRequest"); 
            } 
        }
    
        public static string E_PlayerUnhappyListed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerUnhappyListed"); 
            } 
        }
    
        public static string E_PlayerUnhappyNoDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerUnhappyNoDeal"); 
            } 
        }
    
        /// <summary>
        /// E_PlayerWantsDeal and E_PlayerWantsImprovedDeal are two keys. An improved-deal text
        /// comes only from reading the second property.
        /// </summary>
        public static string E_PlayerWantsDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerWantsDeal"); 
            } 
        }
    
        public static string E_PlayerWantsImprovedDeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PlayerWantsImprovedDeal"); 
            } 
        }
    
        /// <summary>
        /// The negative and positive reaction texts are a pair of separate terms. The getter does
        /// not pick between them.
        /// </summary>
        public static string E_Playerreactionnegative 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Playerreactionnegative"); 
            } 
        }
    
        public static string E_Playerreactionpositive 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Playerreactionpositive"); 
            } 
        }
    
        public static string E_Playerwantstoendcareerwithclub 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Playerwantstoendcareerwithclub"); 
            } 
        }
    
        /// <summary>
        /// E_PotentialReport is resolved on each read like every other member. Repeated reads in
        /// one frame repeat the manager call.
        /// </summary>
        public static string E_PotentialReport 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PotentialReport"); 
            } 
        }
    
        /// <summary>
        /// E_PremiumAdvertisingOffer is distinct from E_AdvertisingOffer near the top. Each getter
        /// passes its own full literal.
        /// </summary>
        public static string E_PremiumAdvertisingOffer 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_PremiumAdvertisingOffer"); 
            } 
        }
    
        public static string E_ScoreboardOrDigitalPartner 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ScoreboardOrDigitalPartner"); 
            } 
        }
    
        /// <summary>
        /// E_ScoutPlayerRecommend and E_ScoutYouthPlayerRecommend2 are unrelated keys to this
        /// class. The 2 is simply part of the second literal.
        /// </summary>
        public static string E_ScoutPlayerRecommend 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ScoutPlayerRecommend"); 
            } 
        }
    
        public static string E_ScoutYouthPlayerRecommend2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_ScoutYouthPlayerRecommend2"); 
            } 
        }
    
        /// <summary>
        /// The sponsor texts from here to E_SponsorshipRenewalAgreed cover offers, renewals and
        /// expiry with separate keys. E_SponsorOfferAgreed and E_SponsorshipDealAgreed, for
        /// instance, are two different terms.
        /// </summary>
        public static string E_SponsorNoRenewal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorNoRenewal"); 
            } 
        }
    
        public static string E_SponsorOfferAgreed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorOfferAgreed"); 
            } 
        }
    
        public static string E_SponsorOfferFinal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorOfferFinal"); 
            } 
        }
    
        public static string E_SponsorOfferGood 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorOfferGood"); 
            } 
        }
    
        public static string E_SponsorOfferNotGood 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorOfferNotGood"); 
            } 
        }
    
        /// <summary>
        /// E_SponsorOfferYesOrNo is one key. The yes and no are part of its name, not two lookups.
        /// </summary>
        public static string E_SponsorOfferYesOrNo 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorOfferYesOrNo"); 
            } 
        }
    
        public static string E_SponsorRenewal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorRenewal"); 
            } 
        }
    
        public static string E_SponsorshipDealAgreed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorshipDealAgreed"); 
            } 
        }
    
        public static string E_SponsorshipExpired 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorshipExpired"); 
            } 
        }
    
        public static string E_SponsorshipRenewalAgreed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_SponsorshipRenewalAgreed"); 
            } 
        }
    
        public static string E_StadiumNamingRights 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StadiumNamingRights"); 
            } 
        }
    
        /// <summary>
        /// The staff approach messages, failed, request, staff request, resigns, will leave and
        /// success, are six independent properties with no shared state.
        /// </summary>
        public static string E_StaffApproachFailed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachFailed"); 
            } 
        }
    
        public static string E_StaffApproachRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachRequest"); 
            } 
        }
    
        public static string E_StaffApproachStaffRequest 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachStaffRequest"); 
            } 
        }
    
        public static string E_StaffApproachStaffResigns 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachStaffResigns"); 
            } 
        }
    
        public static string E_StaffApproachStaffWillLeave 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachStaffWillLeave"); 
            } 
        }
    
        public static string E_StaffApproachSuccess 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffApproachSuccess"); 
            } 
        }
    
        /// <summary>
        /// E_StaffJobApply and E_StaffJobApply2 are separate terms. A caller choosing between them
        /// reads the property it needs by name.
        /// </summary>
        public static string E_StaffJobApply 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffJobApply"); 
            } 
        }
    
        public static string E_StaffJobApply2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffJobApply2"); 
            } 
        }
    
        public static string E_StaffOfferAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffOfferAccepted"); 
            } 
        }
    
        public static string E_StaffOfferNo 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffOfferNo"); 
            } 
        }
    
        /// <summary>
        /// Resigns-and-joins, blocked, complete and failed staff transfer texts each come from
        /// their own literal, looked up on every read.
        /// </summary>
        public static string E_StaffResignsJoinsClub 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffResignsJoinsClub"); 
            } 
        }
    
        public static string E_StaffTransferBlocked 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffTransferBlocked"); 
            } 
        }
    
        public static string E_StaffTransferComplete 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffTransferComplete"); 
            } 
        }
    
        public static string E_StaffTransferFailed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffTransferFailed"); 
            } 
        }
    
        /// <summary>
        /// The two vacancy-not-filled variants are numbered keys with no shared accessor, like the
        /// other numbered series in this class.
        /// </summary>
        public static string E_StaffVacancyNotFilled1 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffVacancyNotFilled1"); 
            } 
        }
    
        public static string E_StaffVacancyNotFilled2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_StaffVacancyNotFilled2"); 
            } 
        }
    
        public static string E_Staffwantsbetterdeal 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Staffwantsbetterdeal"); 
            } 
        }
    
        /// <summary>
        /// E_TVMoney and E_TVMoneyAward are two keys. Reading the award text does not involve the
        /// plain TV money term.
        /// </summary>
        public static string E_TVMoney 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TVMoney"); 
            } 
        }
    
        public static string E_TVMoneyAward 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TVMoneyAward"); 
            } 
        }
    
        /// <summary>
        /// Agreed and three numbered board refusals make four contract termination terms. Each
        /// numbered refusal is reached only through its own property.
        /// </summary>
        public static string E_TerminateContractAgreed 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TerminateContractAgreed"); 
            } 
        }
    
        public static string E_TerminateContractBoardRefusal1 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TerminateContractBoardRefusal1"); 
            } 
        }
    
        public static string E_TerminateContractBoardRefusal2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TerminateContractBoardRefusal2"); 
            } 
        }
    
        public static string E_TerminateContractBoardRefusal3 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TerminateContractBoardRefusal3"); 
            } 
        }
    
        /// <summary>
        /// E_Topscores is a single key, read verbatim with no suffix or formatting.
        /// </summary>
        public static string E_Topscores 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_Topscores"); 
            } 
        }
    
        /// <summary>
        /// The transfer messages from here to the end each hold one literal. Completed and
        /// CompletedBoard, for example, are distinct terms resolved separately.
        /// </summary>
        public static string E_TransferAgreePayement 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferAgreePayement"); 
            } 
        }
    
        public static string E_TransferBlocked 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferBlocked"); 
            } 
        }
    
        public static string E_TransferCancelled 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferCancelled"); 
            } 
        }
    
        public static string E_TransferCompleted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferCompleted"); 
            } 
        }
    
        public static string E_TransferCompletedBoard 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferCompletedBoard"); 
            } 
        }
    
        /// <summary>
        /// The accepted, blocked and removal transfer-list texts are independent lookups. Which one
        /// applies is not decided in this class.
        /// </summary>
        public static string E_TransferListAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferListAccepted"); 
            } 
        }
    
        public static string E_TransferListBlocked 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferListBlocked"); 
            } 
        }
    
        public static string E_TransferListRemoval 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferListRemoval"); 
            } 
        }
    
        public static string E_TransferOfferAccepted 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferOfferAccepted"); 
            } 
        }
    
        /// <summary>
        /// Received1 and Received2 are the last numbered pair. As with the others, there is no
        /// indexed access, so each is read by name.
        /// </summary>
        public static string E_TransferOfferReceived1 
        { 
            get 
            { 
                // This getter, like every other in the class, returns the call's result directly,
                // with no null check or fallback of its own. Whatever GetTranslation yields for an
                // unresolved term reaches the caller as is.
                return LocalizationManager.GetTranslation ("E_TransferOfferReceived1"); 
            } 
        }
    
        /// <summary>
        /// This is the final member of this part of the partial class. A new term added here needs
        /// its own get-only property whose literal matches the term name.
        /// </summary>
        public static string E_TransferOfferReceived2 
        { 
            get 
            { 
                return LocalizationManager.GetTranslation ("E_TransferOfferReceived2"); 
            } 
        }

    }
}
