/*
 * Sells club services for the user's coins and hands real-money products to AppStore. A club-wide
 * service goes through GetPurchaseData and then MakeCurrencyPurchase, which checks CanApply,
 * charges through SpendCoins and only then calls Apply on the user's club from GameController.
 * Services for one player, staff member or job have their own Purchase* methods that check the
 * target, charge and apply in the same order. Prices come from GetBasePrice, with the stadium
 * expedite scaled by the active stadium job's remaining days. A store answer comes back to
 * OnPurchaseAnswered, which routes it to an open badge popup, the loaded user or the unawarded
 * queue.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

// Scene object of the Startup scene (kept across scenes): the coin store.
// In-game services are paid with the user's coins: a purchase spends the coins only when the user has enough, then applies its effect.
// Real-money products (coin packs "CoinPack1..5", coaching badges "Uefa2".."UefaProConD") are handed to the platform's app store;
// only a paid answer queues the product for the user (User.AddUnawardedPurchase, granted by User.Initialise).
public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// The one live store, set by Awake and cleared by OnDestroy; the static coin methods do not
    /// need it, only InitiatePurchase and RestorePurchases run on an instance.
    /// </summary>
    public static StoreManager Instance;

    /// <summary>
    /// Product ids starting with this are passed to AppStore.Purchase with its flag set to true,
    /// and OnPurchaseAnswered credits them at once when a user is loaded.
    /// </summary>
    const string CoinPackPrefix = "CoinPack";
    /// <summary>
    /// Floor for any expedite price: Mathf.Max in GetExpeditePrice lifts a short job's rounded
    /// price up to this, so an expedite never costs less than 250 coins.
    /// </summary>
    const float ExpediteMinimumPrice = 250f;

    /// <summary>
    /// Every value has a price in GetBasePrice and texts in GetPurchaseData, but only some can go
    /// through MakeCurrencyPurchase: CanApply refuses the ones that need a player, staff member or
    /// job.
    /// </summary>
    public enum PurchaseID
    {
        FanbaseIncrease,
        FitnessCamp,
        MoraleCamp,
        LuxuryRetreat,
        SquadRehabilitation,
        PRCampaign,
        BillionaireInvestment,
        GlobalInvestment,
        LocalInvestment,
        SupportersInvestment,
        CelebrityInvestment,
        ManagerAwayTrip,
        LuxuryStay,
        AgentBribe,
        SpeedUpScout,
        PotentialReport,
        PlayerTraining,
        PlayerFitnessProgram,
        StadiumAdvertisingPush,
        StadiumUpgrade,
        StadiumExpedite,
        ConstructionExpedite
    }

    /// <summary>
    /// Display data for one coin service; the price is not stored but looked up on each GetPrice
    /// call, so a stadium expedite always reflects the job's current remaining days.
    /// </summary>
    public class CurrencyPurchase
    {
        public PurchaseID _type;
        public string _name;
        public string _description;
        public string _info;

        /// <summary>
        /// MakeCurrencyPurchase charges this value, so a price shown earlier can differ from the
        /// one charged if the stadium job's remaining days changed in between.
        /// </summary>
        public int GetPrice()
        {
            return GetCurrentPrice(_type);
        }
    }

    /// <summary>
    /// The first store to wake wins: a later copy destroys its own game object and returns before
    /// touching Instance, and DontDestroyOnLoad keeps the winner across scene loads.
    /// </summary>
    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        // Only the live store clears Instance, so destroying a duplicate in Awake leaves the kept
        // one registered.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #region prices

    // Price in coins (for the expedites: per remaining day of the job).
    public static int GetBasePrice(PurchaseID purchase)
    {
        switch (purchase)
        {
            case PurchaseID.FanbaseIncrease:        return 2000;
            case PurchaseID.FitnessCamp:            return 1000;
            case PurchaseID.MoraleCamp:             return 1000;
            case PurchaseID.LuxuryRetreat:          return 2500;
            case PurchaseID.SquadRehabilitation:    return 2000;
            case PurchaseID.PRCampaign:             return 1500;
            case PurchaseID.BillionaireInvestment:  return 100000;
            case PurchaseID.GlobalInvestment:       return 50000;
            case PurchaseID.LocalInvestment:        return 15000;
            case PurchaseID.SupportersInvestment:   return 30000;
            case PurchaseID.CelebrityInvestment:    return 15000;
            case PurchaseID.ManagerAwayTrip:        return 750;
            case PurchaseID.LuxuryStay:             return 750;
            case PurchaseID.AgentBribe:             return 1000;
            case PurchaseID.SpeedUpScout:           return 500;
            case PurchaseID.PotentialReport:        return 500;
            case PurchaseID.PlayerTraining:         return 1000;
            case PurchaseID.PlayerFitnessProgram:   return 250;
            case PurchaseID.StadiumAdvertisingPush: return 1000;
            case PurchaseID.StadiumUpgrade:         return 20000;
            case PurchaseID.StadiumExpedite:        return 25;
            case PurchaseID.ConstructionExpedite:   return 20;
        }
        // Reached only for a value outside the declared PurchaseIDs, since each declared value has
        // its own case above.
        return 0;
    }

    // Sending an injured player away for specialist treatment: by the days he is still out.
    public static int GetPlayerRehabPrice(Player player)
    {
        // Days left times 25, rounded to a 250 step and never under 250: 40 days gives 1000 before
        // rounding, while 4 days gives 100 and the floor lifts it to 250. PurchasePlayerRehab
        // charges this before halving the days.
        return (int)Mathf.Max(250f, Utils.RoundToIncrement(player.GetEstimatedDaysLeftUntilRecovery() * 25f, 250f));
    }

    // Enrolling a staff member on the next qualification course: by his rating.
    public static int GetStaffTrainingPrice(Staff staff)
    {
        // Rating times 50, rounded to a 250 step, never under 1000: a rating of 30 gives 1500
        // before rounding, while a rating of 10 gives 500 and the floor lifts it to 1000.
        return (int)Mathf.Max(1000f, Utils.RoundToIncrement(staff.Rating * 50f, 250f));
    }

    /// <summary>
    /// Stadium jobs cost 25 a remaining day, other job types 20; e.g. a stadium job with 30 days
    /// left comes to 25 × 30 = 750 before rounding and the 250 floor. It sets the StadiumExpedite
    /// price and the minimum charge in PurchaseExpeditedConstruction.
    /// </summary>
    static int GetExpeditePrice(ConstructionJob job)
    {
        PurchaseID purchase = job._jobType == ConstructionType.stadium ? PurchaseID.StadiumExpedite : PurchaseID.ConstructionExpedite;
        return (int)Mathf.Max(ExpediteMinimumPrice, Utils.RoundToIncrement(GetBasePrice(purchase) * job.GetRemainingJobDuration(), 250f));
    }

    static int GetCurrentPrice(PurchaseID purchase)
    {
        // Only the stadium expedite depends on game state; with no active stadium job it falls
        // back to the flat base price of 25, and ConstructionExpedite always reports its base 20
        // here.
        if (purchase == PurchaseID.StadiumExpedite)
        {
            ConstructionJob job = GetActiveJob(ConstructionType.stadium);
            if (job != null)
            {
                return GetExpeditePrice(job);
            }
        }
        return GetBasePrice(purchase);
    }

    #endregion

    #region coin purchases

    /// <summary>
    /// Fills the localized name, description and info for one service, using I2 Localization terms
    /// looked up by key or ScriptLocalization properties.
    /// </summary>
    public static CurrencyPurchase GetPurchaseData(PurchaseID purchase)
    {
        CurrencyPurchase data = new CurrencyPurchase();
        data._type = purchase;

        switch (purchase)
        {
            case PurchaseID.FanbaseIncrease:
                data._name = Term("Store_FanbaseIncrease");
                data._description = Term("Store_FanbaseIncrease_Desc");
                data._info = data._description;
                break;
            case PurchaseID.FitnessCamp:
                data._name = Term("Store_FitnessCamp");
                data._description = Term("Store_FitnessCamp_Desc");
                data._info = data._description;
                break;
            case PurchaseID.MoraleCamp:
                data._name = ScriptLocalization.Squad_Morale_Camp;
                data._description = Term("Store_MoraleCamp_Desc");
                data._info = data._description;
                break;
            case PurchaseID.LuxuryRetreat:
                data._name = ScriptLocalization.Squad_and_Staff_Luxury_Break;
                data._description = Term("Store_LuxuryRetreat_Desc");
                data._info = data._description;
                break;
            case PurchaseID.SquadRehabilitation:
                data._name = ScriptLocalization.Squad_Rehabilitation_Centre;
                data._description = Term("Store_SquadRehabilitation_Desc");
                data._info = data._description;
                break;
            case PurchaseID.PRCampaign:
                data._name = ScriptLocalization.PR_Campaign;
                data._description = Term("Store_PRCampaign_Desc");
                data._info = data._description;
                break;
            // investments: _info is formatted by the caller with the amounts of FinanceController.GetInvestmentIncrease
            case PurchaseID.BillionaireInvestment:
                data._name = ScriptLocalization.Billionaire_Investment;
                data._description = ScriptLocalization.Significantly_Boosts_Available_Funds_and_Weekly_Wa;
                data._info = Term("Store_BillionaireInvestment_Info");     // {0} funds, {1} weekly wages
                break;
            case PurchaseID.GlobalInvestment:
                data._name = Term("Store_GlobalInvestment");
                data._description = Term("Store_GlobalInvestment_Desc");
                data._info = ScriptLocalization.TransferFundsAmount;       // {0} funds
                break;
            case PurchaseID.LocalInvestment:
                data._name = Term("Store_LocalInvestment");
                data._description = Term("Store_LocalInvestment_Desc");
                data._info = ScriptLocalization.TransferFundsAmount;       // {0} funds
                break;
            case PurchaseID.SupportersInvestment:
                data._name = ScriptLocalization.Supporters_Investment;
                data._description = Term("Store_SupportersInvestment_Desc");
                data._info = Term("Store_WageIncrease_Info");              // {0} weekly wages
                break;
            case PurchaseID.CelebrityInvestment:
                data._name = Term("Store_CelebrityInvestment");
                data._description = Term("Store_CelebrityInvestment_Desc");
                data._info = Term("Store_WageIncrease_Info");              // {0} weekly wages
                break;
            case PurchaseID.ManagerAwayTrip:
                data._name = ScriptLocalization.Manager_Away_Trip;
                data._description = Term("Store_ManagerAwayTrip_Desc");
                data._info = ScriptLocalization.Send_the_manager_away_for_a_few_days_all_expenses_;
                break;
            case PurchaseID.AgentBribe:
                data._name = ScriptLocalization.PersuadeAgent;
                break;
            case PurchaseID.SpeedUpScout:
                data._name = ScriptLocalization.QuickSearch;
                data._description = ScriptLocalization.Finish_all_existing_scout_searches_by_next_day;
                break;
            case PurchaseID.PotentialReport:
                data._name = ScriptLocalization.PotentialReport;
                data._description = ScriptLocalization.Do_you_want_to_get_a_detailed_external_report_on_t;
                break;
            case PurchaseID.PlayerTraining:
                data._name = ScriptLocalization.SpecialistTraining;
                break;
            case PurchaseID.StadiumAdvertisingPush:
                data._name = ScriptLocalization.Stadium_Advertising;
                break;
            case PurchaseID.StadiumExpedite:
            case PurchaseID.ConstructionExpedite:
                data._name = ScriptLocalization.Expedite;
                data._description = ScriptLocalization.ExpeditingDevelopmentSpeedUp;
                break;
            case PurchaseID.StadiumUpgrade:
                data._name = ScriptLocalization.Develop_New_Stadium;
                data._description = ScriptLocalization.This_new_purpose_built_stadium_will_improve_your_c;
                break;
            case PurchaseID.LuxuryStay:
                data._name = Term("Store_LuxuryStay");
                break;
            case PurchaseID.PlayerFitnessProgram:
                data._name = Term("Store_PlayerFitnessProgram");
                break;
        }

        // After these two checks _description and _info are never null: AgentBribe, for one, sets
        // only a name and comes back with both as empty strings. _name is left as the lookup gave
        // it.
        if (data._description == null)
        {
            data._description = string.Empty;
        }
        if (data._info == null)
        {
            data._info = data._description;
        }
        return data;
    }

    // Spends the coins of a club service and applies it to the user's club.
    public static bool MakeCurrencyPurchase(CurrencyPurchase purchase)
    {
        // The order matters: CanApply runs before any coins are taken, so nothing is charged for
        // an effect that cannot happen, and Apply runs only after SpendCoins succeeds. A null
        // purchase or no loaded club returns false without charging.
        Club club = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        if (purchase == null || club == null || !CanApply(purchase._type, club))
        {
            return false;
        }

        if (!SpendCoins(purchase.GetPrice()))
        {
            return false;
        }

        Apply(purchase._type, club);
        return true;
    }

    /// <summary>
    /// Gate for MakeCurrencyPurchase; any service without a case here is allowed.
    /// </summary>
    static bool CanApply(PurchaseID purchase, Club club)
    {
        switch (purchase)
        {
            case PurchaseID.FanbaseIncrease:
                return club.CanIncreaseFanbase();
            case PurchaseID.ManagerAwayTrip:
                // Needed because Apply reads the manager's morale and would fail without a
                // manager.
                return club.GetStaffMember(StaffType.Manager) != null;
            case PurchaseID.StadiumExpedite:
                ConstructionJob job = GetActiveJob(ConstructionType.stadium);
                return job != null && !job._expedited;
            case PurchaseID.StadiumUpgrade:
                // The next tier must stay below 7, so a tier 5 stadium can go to 6 but a tier 6
                // one is refused; a stadium job already in progress blocks a second one.
                return club.GetStadiumTier() + 1 < 7 && !ConstructionController.JobExists(club.ClubID, ConstructionType.stadium);
            // these need the player, staff member or job they are for: see the typed Purchase* calls
            case PurchaseID.ConstructionExpedite:
            case PurchaseID.PotentialReport:
            case PurchaseID.PlayerTraining:
            case PurchaseID.PlayerFitnessProgram:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Applies one paid service to the club; the services without a case here only charge.
    /// </summary>
    static void Apply(PurchaseID purchase, Club club)
    {
        switch (purchase)
        {
            case PurchaseID.FanbaseIncrease:
                // Adds a tenth of the current fanbase, e.g. 50,000 fans gain 5,000.
                club.AdjustFanbase(club.Fanbase / 10);
                break;
            case PurchaseID.FitnessCamp:
                club._squadController.SendPlayersToFitnessCamp();
                break;
            case PurchaseID.MoraleCamp:
                MoraleManager.SendStaffAndPlayersOnMoraleCamp();
                break;
            case PurchaseID.LuxuryRetreat:
                club._squadController.MaxSquadMorale();
                club._squadController.BoostSquadFitness();
                break;
            case PurchaseID.LuxuryStay:
                club._squadController.BoostSquadMorale();
                break;
            case PurchaseID.SquadRehabilitation:
                List<Player> injured = club._squadController.GetInjuredPlayers();
                // Every injured player's recovery is halved, whatever his injury.
                for (int i = 0; i < injured.Count; i++)
                {
                    injured[i].HalfDaysToRecovery();
                }
                break;
            case PurchaseID.PRCampaign:
                MoraleManager.AdjustFansConfidenceInYouByPercentage(20f);
                break;
            case PurchaseID.BillionaireInvestment:
                club._financeController.ClubInvestment(FinanceController.InvestmentType.Billionaire);
                break;
            case PurchaseID.GlobalInvestment:
                club._financeController.ClubInvestment(FinanceController.InvestmentType.Global);
                break;
            case PurchaseID.LocalInvestment:
                club._financeController.ClubInvestment(FinanceController.InvestmentType.Local);
                break;
            case PurchaseID.SupportersInvestment:
                club._financeController.ClubInvestment(FinanceController.InvestmentType.Supporters);
                break;
            case PurchaseID.CelebrityInvestment:
                club._financeController.ClubInvestment(FinanceController.InvestmentType.Celebrity);
                break;
            case PurchaseID.ManagerAwayTrip:
                Staff manager = club.GetStaffMember(StaffType.Manager);
                // Passes half of the manager's current morale, e.g. 60 gives 30.
                MoraleManager.AdjustSTaffMorale(manager, manager.Morale * 0.5f);
                break;
            case PurchaseID.StadiumExpedite:
                ConstructionController.ExpediteConstruction(club.ClubID, ConstructionType.stadium);
                break;
            case PurchaseID.StadiumUpgrade:
                // The new job is for the tier after the current one, the same tier + 1 that
                // CanApply checked against 7.
                ConstructionController.BeginNewConstructionJob(club, ConstructionType.stadium, (sbyte)(club.GetStadiumTier() + 1), 0, false, 1);
                break;
            // AgentBribe, SpeedUpScout, StadiumAdvertisingPush: the caller applies the effect once paid
        }
    }

    public static bool PurchaseAdvertisingPush()
    {
        return MakeCurrencyPurchase(GetPurchaseData(PurchaseID.StadiumAdvertisingPush));
    }

    /// <summary>
    /// Refused without charging when CanApply finds the stadium at its top tier or a stadium job
    /// running.
    /// </summary>
    public static bool PurchaseStadiumUpgrade()
    {
        return MakeCurrencyPurchase(GetPurchaseData(PurchaseID.StadiumUpgrade));
    }

    // The caller runs the quick search (TransferMarket.OptimizeScoutSearch) once paid.
    public static bool PurchaseExpeditedScoutSearch(PlayingPosition position)
    {
        return MakeCurrencyPurchase(GetPurchaseData(PurchaseID.SpeedUpScout));
    }

    // cost: the price the caller showed; never less than the job's own expedite price.
    public static bool PurchaseExpeditedConstruction(ConstructionJob job, int cost)
    {
        // An already expedited job is refused before any coins are taken.
        if (job == null || job._expedited)
        {
            return false;
        }

        // Charges the higher of the caller's price and the job's own: a caller showing 500 for a
        // job priced at 750 pays 750. The job is then expedited by its own club and type.
        if (!SpendCoins(Mathf.Max(cost, GetExpeditePrice(job))))
        {
            return false;
        }

        ConstructionController.ExpediteConstruction(job._clubID, job._jobType);
        return true;
    }

    public static bool PurchasePlayerFitnessProgram(Player player)
    {
        // Only an uninjured player can take it, for a flat 250 coins.
        if (player == null || player.IsInjured())
        {
            return false;
        }

        if (!SpendCoins(GetBasePrice(PurchaseID.PlayerFitnessProgram)))
        {
            return false;
        }

        // Adds the gap to full fitness, e.g. 72 becomes 100 by a change of 28.
        player.ApplyFitnessChange(100f - player.Fitness);
        return true;
    }

    public static bool PurchasePlayerRehab(Player player)
    {
        // Only an injured player qualifies, and the price is taken from his days left before they
        // are halved.
        if (player == null || !player.IsInjured())
        {
            return false;
        }

        if (!SpendCoins(GetPlayerRehabPrice(player)))
        {
            return false;
        }

        player.HalfDaysToRecovery();
        return true;
    }

    public static bool PurchasePotentialReport(Player player)
    {
        if (player == null)
        {
            return false;
        }

        // A flat 500 coins, after which the player's potential counts as scouted.
        if (!SpendCoins(GetBasePrice(PurchaseID.PotentialReport)))
        {
            return false;
        }

        player.PotentialScouted();
        return true;
    }

    // The caller enrols the staff member (tickers StaffTrainingConfirm / StaffTrainingComplete) once paid.
    public static bool PurchaseStaffTraining(Staff staff)
    {
        // Refused while the ticker tape shows this staff member's training in progress, so a
        // course cannot be paid twice at once.
        if (staff == null || TickerTapeList.IsStaffTrainingInProgress(staff))
        {
            return false;
        }

        return SpendCoins(GetStaffTrainingPrice(staff));
    }

    /// <summary>
    /// A negative agent index is refused; otherwise the price comes from Utils.GetAgentCost and the
    /// agent is set only once the coins are spent.
    /// </summary>
    public static bool HireAgent(int agent)
    {
        User user = DataManager.Instance.CurrentUser;
        if (user == null || agent < 0)
        {
            return false;
        }

        if (!SpendCoins(Utils.GetAgentCost(agent)))
        {
            return false;
        }

        user.SetAgent(agent);
        return true;
    }

    /// <summary>
    /// False when no data manager or user is loaded; otherwise the user's own SpendCoins decides
    /// and takes the coins.
    /// </summary>
    static bool SpendCoins(int price)
    {
        User user = DataManager.Instance != null ? DataManager.Instance.CurrentUser : null;
        return user != null && user.SpendCoins(price);
    }

    /// <summary>
    /// The first active job of the given type for the user's club, or null when no club is loaded
    /// or none matches.
    /// </summary>
    static ConstructionJob GetActiveJob(ConstructionType type)
    {
        Club club = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        if (club == null)
        {
            return null;
        }

        List<ConstructionJob> jobs = ConstructionController.GetActiveJobsForClub(club.ClubID);
        for (int i = 0; i < jobs.Count; i++)
        {
            if (jobs[i]._jobType == type)
            {
                return jobs[i];
            }
        }
        return null;
    }

    static string Term(string term)
    {
        return LocalizationManager.GetTranslation(term);
    }

    #endregion

    #region real-money purchases

    /// <summary>
    /// The answer arrives later in OnPurchaseAnswered; the flag is true only for coin packs.
    /// </summary>
    public void InitiatePurchase(string productId)
    {
        AppStore.Purchase(productId, productId.StartsWith(CoinPackPrefix), OnPurchaseAnswered);
    }

    public void RestorePurchases()
    {
        // Restored products go straight to the unawarded queue, without passing through
        // OnPurchaseAnswered or an open badge popup.
        AppStore.RestorePurchases(User.AddUnawardedPurchase);
    }

    /// <summary>
    /// Each paid product ends in exactly one place, checked in order: an open badge popup, then a
    /// loaded user for coin packs, otherwise the unawarded queue. For example "UefaA" with the
    /// popup open calls OnDoUpgrade(4), without it the product is queued; an unpaid answer is only
    /// logged.
    /// </summary>
    void OnPurchaseAnswered(string productId, bool paid)
    {
        if (paid)
        {
            // a badge bought on the coaching-badge popup's store buttons completes there
            UpgradeCoachingBadgePopUp badgePopUp = FindObjectOfType<UpgradeCoachingBadgePopUp>();
            if (badgePopUp != null && GetBadgeLevel(productId) > 0)
            {
                badgePopUp.OnDoUpgrade(GetBadgeLevel(productId));
                return;
            }
            // a coin pack bought in play is credited at once (one answered before a game is loaded waits for User.Initialise)
            if (productId.StartsWith(CoinPackPrefix) && DataManager.Instance.CurrentUser != null)
            {
                DataManager.Instance.CurrentUser.AwardPurchase(productId);
                return;
            }
            User.AddUnawardedPurchase(productId);
        }
        else
        {
            Debug.Log("Purchase not completed: " + productId);
        }
    }

    // the badge level of a coaching-badge product (as User.Initialise grants them), 0 for another product
    static int GetBadgeLevel(string productId)
    {
        // Ids must match exactly; paired ids share a level, and coin packs and unknown ids reach
        // the 0 below, so OnPurchaseAnswered never sends them to the badge popup.
        switch (productId)
        {
            case "Uefa2":
                return 2;
            case "UEfaB":
                return 3;
            case "UefaA":
            case "UefaAD":
                return 4;
            case "UefaPro":
            case "UefaProD":
                return 5;
            case "UefaProCon":
            case "UefaProConD":
                return 6;
        }
        return 0;
    }

    #endregion
}
