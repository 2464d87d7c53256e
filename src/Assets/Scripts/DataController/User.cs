/*
 * Holds the player's manager profile and save state: name, coin balance, coaching badge and
 * rating, reputation, the confidence and morale meters, many message-shown and pending-event
 * markers, stadium jobs, result records and cup winners. Game code reaches it through
 * DataManager.Instance.CurrentUser and changes it through the Adjust, Add, Spend, Upgrade and Set
 * methods, which clamp values and raise BalanceChanged, BadgeChanged or ReputationChanged for
 * listeners. There are two ways to persist it: SaveClassObject and LoadUser use opt-in Newtonsoft
 * JSON in User.txt, while Serialize and Deserialize write and read a positional byte layout whose
 * field order must match exactly, with later fields gated by save version. PlayerPrefs keeps the
 * badge level and a running tally of coins added since the last JSON save. Purchases queued on the
 * static list are granted when Initialise runs.
 */
using System;
using System.Collections.Generic;
using SampleClassLibrary;
using UnityEngine;
using System.Text;
using Newtonsoft.Json;
using System.Globalization;
using I2.Loc;
using UnityEngine.SceneManagement;

/// <summary>
/// With OptIn, only members tagged JsonProperty reach the JSON save. Private state such as
/// gatePrice and the confidence fields gets there through its public wrapper properties.
/// contractExpiry is left out and rebuilt by LoadUser from contractExpiryDate.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class User
{
    //use these when loading in from JSON to save time when starting game. Users variables will then be serialized
    [JsonProperty] public Country prefCountry = Country.England;

    //saved variables for app  
    [JsonProperty] public int CustomClub = -1000;
    /// <summary>
    /// Private, so changes go through AddCoins, SpendCoins or OverrideCoinBalance. Only the first
    /// two raise BalanceChanged.
    /// </summary>
    [JsonProperty] private int _coins;
    [JsonProperty] public int _leagueTitles;
    /// <summary>
    /// Of these career counters, only _cupWins has a shown writer, IncreaseCupWins, which unlocks
    /// an achievement from the third win on. The others are only stored and serialized here.
    /// </summary>
    [JsonProperty] public int _cupWins;
    [JsonProperty] public int _promotions;
    [JsonProperty] public int _relegations;
    [JsonProperty] public int playerSales;
    [JsonProperty] public int playerPurchases;
    /// <summary>
    /// Counts calls to BoostReputation, not the reputation those calls actually added.
    /// </summary>
    [JsonProperty] public int repBoosts;
    //Saved variables for customisation
    [JsonProperty] public List<ConstructionJob> constructionJobs = new List<ConstructionJob>(); // stadium work
    /// <summary>
    /// Serialized in the binary layout through its own Serialize and Deserialize, placed between
    /// the archived club records and the two winner ids.
    /// </summary>
    [JsonProperty] public TargetsController targets = new TargetsController();
    /// <summary>
    /// Three running tallies fed together by AddResultToRecords: results under the current manager,
    /// at the current club, and across the whole career. Each one is created and Reset on first use
    /// if it is null.
    /// </summary>
    [JsonProperty] public ClubRecord _currentManagerRecords;
    [JsonProperty] public ClubRecord _currentClubRecords;
    [JsonProperty] public ClubRecord _allTimeRecords;
    /// <summary>
    /// Archive of finished club spells. ClearCurrentClubRecords appends a dated copy of the current
    /// club record, and HasManagedInAnotherCountry scans this list newest first.
    /// </summary>
    [JsonProperty] public List<ClubRecord> _playerClubRecords;
    /// <summary>
    /// Winner club ids with starting values. Serialize writes champsWinner before uefaWinner, and
    /// Deserialize reads them back in that order.
    /// </summary>
    [JsonProperty] public int uefaWinner = 201;
    [JsonProperty] public int champsWinner = 28;
    /// <summary>
    /// Maps a competition key to the winning club id. Initialise seeds five keys, SetDomCupWinner
    /// replaces or adds an entry, and GetDomCupWinner returns -1 for an unknown key.
    /// </summary>
    [JsonProperty] public Dictionary<string, int> domCupWinners = new Dictionary<string, int>();
    /// <summary>
    /// -1 means no agent, which SetAgent and GetReputation check for. Any other value is passed to
    /// Utils.GetAgentRepBoost.
    /// </summary>
    [JsonProperty] public int currentAgent;
    /// <summary>
    /// Not serialized itself; the GatePrice property carries it into both save forms and turns a
    /// stored 0 into Medium.
    /// </summary>
    private int gatePrice;

    //Achievments
    [JsonProperty] public bool[] achievementAwardGiven = new bool[99];
    /// <summary>
    /// Fixed at 100 slots, each written with its own two-byte length prefix. Null and empty slots
    /// are both stored as length zero and come back as empty strings.
    /// </summary>
    [JsonProperty] public string[] competitionNames = new string[100];

    //Board and fans confidence and morale, morale ranges from 75 = neautral to 0 = matters not very much to 100 = matter a lot, confidence scale 0 to 100 where 50 is neutral
    private float fansConfidenceInYou;
    private float fansConfidenceInManager;
    private float boardConfidenceInYou;
    private float boardConfidenceInFinances;
    private float boardConfidenceInManager;
    private float boardMorale;
    public System.Action ReputationChanged;

    /// <summary>
    /// Coins added with storeBackup since the last JSON save. AddCoins mirrors it to the
    /// AdditionalCoins PlayerPrefs key and SaveClassObject zeroes it.
    /// </summary>
    int _additionalCoins;
    /// <summary>
    /// Holds a player or staff id. ResetPaidToApproachPlayerStaff sets -1, while a new User holds 0
    /// until a set or reset happens.
    /// </summary>
    [JsonIgnore] int paidToApproachPlayerStaff; //red this when going sign to see who tried to appraoch us - stops us doing double tappping magic

    /// <summary>
    /// Each event is invoked only after a null check, so having no subscriber simply skips it.
    /// JsonIgnore keeps the handlers out of the save.
    /// </summary>
    [JsonIgnore] public Action BalanceChanged;
    [JsonIgnore] public Action BadgeChanged;

    /// <summary>
    /// Both names start as empty strings, which lets GetFormalName read firstName.Length on a fresh
    /// User.
    /// </summary>
    [JsonProperty] public string firstName { get; set; } = string.Empty;
    [JsonProperty] public string lastName { get; set; } = string.Empty;
    [JsonProperty] public string nationality { get; set; }
    [JsonProperty] public string gameDate { get; set; }
    [JsonProperty] public int avatar { get; set; }
    [JsonProperty] public int club { get; set; }
    [JsonProperty] public int clubBadge { get; set; }
    [JsonProperty] public int wage { get; set; }
    /// <summary>
    /// Holds a year number, not a full date. SignContract sets it from the current game year,
    /// LoadUser rebuilds it from contractExpiryDate, and GetRemainingContractYears subtracts the
    /// current year from it.
    /// </summary>
    public int contractExpiry { get; set; }
    [JsonProperty] public int coachingLevel { get; set; }
    [JsonProperty] public int experience { get; set; }
    [JsonProperty] public int managerialRating { get; set; }
    [JsonProperty] public float reputation { get; set; }

    /// <summary>
    /// These wrappers are what JSON saves and loads. Their setters do not clamp, so a loaded value
    /// outside 0..100 stays as loaded until the next Adjust call.
    /// </summary>
    [JsonProperty] public float FansConfidenceInYou { get { return fansConfidenceInYou; } set { fansConfidenceInYou = value; } }
    [JsonProperty] public float FansConfidenceInManager { get { return fansConfidenceInManager; } set { fansConfidenceInManager = value; } }
    [JsonProperty] public float BoardConfidenceInYou { get { return boardConfidenceInYou; } set { boardConfidenceInYou = value; } }
    [JsonProperty] public float BoardConfidenceInFinances { get { return boardConfidenceInFinances; } set { boardConfidenceInFinances = value; } }
    [JsonProperty] public float BoardConfidenceInManager { get { return boardConfidenceInManager; } set { boardConfidenceInManager = value; } }
    /// <summary>
    /// Unlike the float meters around it, this one is an int, and the binary layout writes it as a
    /// four-byte int between the floats.
    /// </summary>
    [JsonProperty] public int BoardConfidenceInStaff { get; set; }
    [JsonProperty] public float BoardMorale { get { return boardMorale; } set { boardMorale = value; } }
    /// <summary>
    /// Holds the last amount passed to AdjustBoardMorale, recorded as requested and not clamped.
    /// </summary>
    [JsonProperty] public float BoardMoraleChange { get; set; }
    [JsonProperty] public int ManagerConfidenceInYou { get; set; }
    [JsonProperty] public int ManagerConfidenceInSquad { get; set; }
    [JsonProperty] public int ManagerConfidenceInStaff { get; set; }
    [JsonProperty] public int ManagerConfidenceInTransfers { get; set; }
    [JsonProperty] public int ManagerConfidenceInTrainingFacilities { get; set; }

    [JsonProperty] public int GatePrice
    {
        // Zero is read as unset: the getter replaces it with Medium (100) and stores that, so the
        // property never reports 0. Setting 0 is accepted, but the next read turns it into 100.
        get
        {
            if (gatePrice == 0)
            {
                gatePrice = (int)GatePriceEnum.Medium;
            }
            return gatePrice;
        }
        set
        {
            gatePrice = value;
        }
    }

    /// <summary>
    /// Flags and counters for board actions, shown messages, pre-match questions and newspaper
    /// headlines. This class only stores and serializes them, and each has a fixed slot in the
    /// binary layout.
    /// </summary>
    [JsonProperty] public int ConfidenceInManagerQuestioned { get; set; }
    [JsonProperty] public int LastBoardActionOnManager { get; set; }
    [JsonProperty] public bool ManagerHiredMidSeason { get; set; }
    [JsonProperty] public bool ManagerRequestedSupport { get; set; }
    [JsonProperty] public int LastSquadMoraleMessage { get; set; }
    [JsonProperty] public int LastManagerMoraleMessage { get; set; }
    [JsonProperty] public int BudgetChangedRequested { get; set; }
    [JsonProperty] public int BudgetChangedPreviously { get; set; }
    [JsonProperty] public int NumberWageBudgetRequests { get; set; }
    [JsonProperty] public int FacilitiesMessageShown { get; set; }
    [JsonProperty] public int PlayerStyleMessageShown { get; set; }
    [JsonProperty] public int SquadMoraleMessageShown { get; set; }
    [JsonProperty] public int CoachDoesntSuitManagerMessageShown { get; set; }
    [JsonProperty] public int PlayerLikesManagerMessageShown { get; set; }
    [JsonProperty] public int PlayerDoesntLikeCoachMessageShown { get; set; }
    [JsonProperty] public int PlayerLikesCoachMessageShown { get; set; }
    [JsonProperty] public int PlayerDoesntLikeTrainingGroundMessageShown { get; set; }
    [JsonProperty] public int PlayerLikesManagerStyleMessageShown { get; set; }
    [JsonProperty] public int PlayerSquadNotGoodEnoughMessageShown { get; set; }
    [JsonProperty] public int PlayerSpecialistTrainingMessageShown { get; set; }
    /// <summary>
    /// Stored as one signed byte in the binary layout rather than four.
    /// </summary>
    [JsonProperty] public sbyte PreferredPlaystyle { get; set; }
    [JsonProperty] public float hittingTargetBonus { get; set; }
    [JsonProperty] public int DaysOverBudget { get; set; }
    [JsonProperty] public int OverBudgetMessageShown { get; set; }
    [JsonProperty] public int TrainingCampMessageShown { get; set; }
    [JsonProperty] public int NeedToPlayMoreMessageShown { get; set; }
    [JsonProperty] public int ManagerFacilitiesMessageShown { get; set; }
    [JsonProperty] public int ScoutReportMessageShown { get; set; }
    [JsonProperty] public int LastManagerStaffCheck { get; set; }
    [JsonProperty] public int ForceManagerToMatchYourPlayStyle { get; set; }
    [JsonProperty] public int ForceCoachToMatchYourPlayStyle { get; set; }
    [JsonProperty] public int PendingPreMatchQuestion { get; set; }
    [JsonProperty] public int PendingPreMatchParam { get; set; }
    [JsonProperty] public int PreMatchGeneral2Asked { get; set; }
    [JsonProperty] public int PreMatchGeneral3Asked { get; set; }
    [JsonProperty] public int PreMatchLowPlayerMorale1Asked { get; set; }
    [JsonProperty] public int PreMatchLowPlayerMorale2Asked { get; set; }
    [JsonProperty] public int PreMatchBoardConfInManager2Asked { get; set; }
    [JsonProperty] public int PreMatchBoardConfInManager1Asked { get; set; }
    [JsonProperty] public int PreMatchFansConfInYouAsked { get; set; }
    [JsonProperty] public int PreMatchBoardConfAsked { get; set; }
    [JsonProperty] public int PreMatchFansConfInManager1Asked { get; set; }
    [JsonProperty] public int PreMatchFansConfInManager2Asked { get; set; }
    /// <summary>
    /// A queued headline with two int parameters, one string parameter and a day index. Each has
    /// its own slot in the binary layout, and the string is length-prefixed.
    /// </summary>
    [JsonProperty] public int PendingNewsPaperHeadline { get; set; }
    [JsonProperty] public int PendingNewsIntPaperParam1 { get; set; }
    [JsonProperty] public int PendingNewsIntPaperParam2 { get; set; }
    [JsonProperty] public string PendingNewsStringPaperParam1 { get; set; }
    [JsonProperty] public int PendingNewsDayIdx { get; set; }
    [JsonProperty] public int UpgradeCoachingBadgeMsgShown { get; set; }
    [JsonProperty] public int ManagerBemoansInjuriesHeadline { get; set; }
    [JsonProperty] public int FansBooManagerHeadline { get; set; }
    [JsonProperty] public int LowCoinsMessageShown { get; set; }
    [JsonProperty] public bool HitTargets { get; set; }
    [JsonProperty] public bool FinanceSuitableForJobOffers { get; set; }
    [JsonProperty] public int FanbaseBoostRequestShown { get; set; }
    [JsonProperty] public int UpgradeStadiumFacilitiesRequestShown { get; set; }
    [JsonProperty] public bool DailyBonusStarted { get; set; }
    /// <summary>
    /// Kept as a string and written with a length prefix like the other strings. Nothing in this
    /// class assigns it.
    /// </summary>
    [JsonProperty] public string lastSaveDate { get; set; }
    [JsonProperty] public int TrainingFocus { get; set; }
    [JsonProperty] public int PreMatchManagerMoraleQuestioned { get; set; }
    [JsonProperty] public bool RelegationFearsAdmitted { get; set; }
    [JsonProperty] public int FansUnhappyWithTicketAvailabilityShown { get; set; }
    [JsonProperty] public int GamesTicketWhereDamandExceededAvailability { get; set; }
    [JsonProperty] public int BoringFootballHeadline { get; set; }
    [JsonProperty] public int PoorStyleNotPassingHeadline { get; set; }
    [JsonProperty] public int PoorStyleNotLongBallDirectHeadline { get; set; }
    [JsonProperty] public bool ManagerPerfomancePraised { get; set; }
    [JsonProperty] public bool ManagerImprovementDemanded { get; set; }
    [JsonProperty] public int BillionaireInvestmentsThisSeason { get; set; }
    [JsonProperty] public bool RelegatedLastSeason { get; set; }
    /// <summary>
    /// Like the other counters here, it is only stored; the binary layout places it last before the
    /// construction jobs.
    /// </summary>
    [JsonProperty] public int ConsecutiveDaysPlayed { get; set; }
    [JsonProperty] public int SportsScientistMsgShown { get; set; }
    [JsonProperty] public int ScoutReqHireMsgShown { get; set; }
    [JsonProperty] public int U23NeedplayersMsgShown { get; set; }
    [JsonProperty] public int U23Loanplayers { get; set; }
    [JsonProperty] public int LastPromotionYear { get; set; }
    [JsonProperty] public int PlayersSigned { get; set; }
    [JsonProperty] public int ManagerUnhappyAtYouMsgShown { get; set; }
    [JsonProperty] public bool ManagerQuitThreatInterferenceIssued { get; set; }
    [JsonProperty] public int TeamMeddlingCostToDate { get; set; }
    [JsonProperty] public int SquadRatingAtStartOfTransferWindow { get; set; }
    [JsonProperty] public int FansWantYouSackedHeadline { get; set; }
    [JsonProperty] public bool BoardTakenOver { get; set; }
    /// <summary>
    /// The JSON-side form of the contract end. LoadUser parses it with DataManager.DateCulture and
    /// copies only the year into contractExpiry.
    /// </summary>
    [JsonProperty] public string contractExpiryDate { get; set; }

    /// <summary>
    /// Static, so purchases can be queued before any User exists. Initialise grants each queued id
    /// and then empties the list.
    /// </summary>
    public static void AddUnawardedPurchase(string id)
    {
        _unawardedPurchases.Add(id);
    }
    static List<string> _unawardedPurchases = new List<string>();

    /// <summary>
    /// This only ever raises the balance. With a balance of 500, an amount of 300 leaves 500 and an
    /// amount of 900 sets 900. It neither raises BalanceChanged nor touches the AdditionalCoins
    /// backup.
    /// </summary>
    public void OverrideCoinBalance(int amount)
    {
        if (amount > _coins)
        {
            _coins = amount;    
        }
    }

    public void Initialise()
    {
        // The Badge key defaults to 0, which asks UpgradeToLevel for rating 35. That call raises
        // only a lower rating and otherwise logs an error, leaving the rating as it was.
        int currentLevel = PlayerPrefs.GetInt("Badge", 0);
        UpgradeToLevel(currentLevel);
        
        Debug.Log("Initialising: "+ _unawardedPurchases.Count);
        // AwardPurchase credits DataManager.Instance.CurrentUser rather than this instance, so the
        // queue goes to whichever User the DataManager holds.
        for (int i = 0; i < _unawardedPurchases.Count; i++)
        {
            AwardPurchase(_unawardedPurchases[i]);
        }
        
        // Clearing after the loop means each queued id is granted once per Initialise call.
        _unawardedPurchases.Clear();
        // Dictionary.Add throws when the key already exists, so these five keys must be absent
        // from domCupWinners when Initialise runs.
        domCupWinners.Add("E_1",38);
        domCupWinners.Add("F_1", 3);
        domCupWinners.Add("I_1", 14); // juve 14
        domCupWinners.Add("G_1", 86);
        domCupWinners.Add("S_1", 45); //Benefica 45
        // Caps a rating that came in above 100 from a save or from the badge upgrade above.
        if ( managerialRating > 100)
            managerialRating = 100;
    }

    // what a paid product gives the user
    public void AwardPurchase(string id)
    {
        switch (id)
        {

            case "CoinPack1":
                 // AddCoins runs with its default backup, so purchased coins also grow the
                 // AdditionalCoins tally until the next JSON save.
                 DataManager.Instance.CurrentUser.AddCoins(5000);
                break;

            case "CoinPack2":
                DataManager.Instance.CurrentUser.AddCoins(8000);
                break;

            case "CoinPack3":
                DataManager.Instance.CurrentUser.AddCoins(15000);
                 break;


            case "CoinPack4":
                DataManager.Instance.CurrentUser.AddCoins(40000);
                break;

            case "CoinPack5":
                DataManager.Instance.CurrentUser.AddCoins(100000);
                break;

            case "Uefa2":
                DataManager.Instance.CurrentUser.UpgradeToLevel(2);
                break;

            // String matching is case-sensitive, so only the exact id written here grants level 3.
            case "UEfaB":
                DataManager.Instance.CurrentUser.UpgradeToLevel(3);
                break;

            case "UefaA":
            case "UefaAD":
                DataManager.Instance.CurrentUser.UpgradeToLevel(4);
                break;

            case "UefaPro":
            case "UefaProD":
                DataManager.Instance.CurrentUser.UpgradeToLevel(5);
                break;

            case "UefaProCon":
            case "UefaProConD":
                DataManager.Instance.CurrentUser.UpgradeToLevel(6);
                break;
        }
    }

    /// <summary>
    /// Averages the agent-boosted reputation with the managerial rating, rounds down and caps at
    /// 100. For example, reputation 70 and rating 65 give floor(135 / 2) = 67. As a side effect it
    /// clamps managerialRating to 100 before computing.
    /// </summary>
    public float GetRating()
    {
        if (managerialRating > 100)
            managerialRating = 100;
        return Mathf.Min(Mathf.Floor((GetReputation() + managerialRating)/2), 100);
    }
   
    // Customisation
    public List<ConstructionJob> GetConstructionJobs()
    {
        return constructionJobs;
    }

    /// <summary>
    /// If a load left the list null it is re-created first. Jobs are appended without any duplicate
    /// check.
    /// </summary>
    public void RegisterConstructionJob(ConstructionJob newJob)
    {
        if (constructionJobs == null)
            constructionJobs = new List<ConstructionJob>();
        constructionJobs.Add(newJob);
    }

    /// <summary>
    /// Feeds one match result into all three running records so they stay in step. A record missing
    /// after a load is created and Reset first, which stamps today's date and the current club on
    /// it. ClubRecord.AddResult compares result with Club.ClubResult values, and leagueGame decides
    /// whether league games and points count.
    /// </summary>
    public void AddResultToRecords(int result, bool leagueGame = true)
    {
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
            _currentManagerRecords.Reset();
        }

        if (_currentClubRecords == null)
        {
            _currentClubRecords = new ClubRecord();
            _currentClubRecords.Reset();
        }

        if (_allTimeRecords == null)
        {
            _allTimeRecords = new ClubRecord();
            _allTimeRecords.Reset();
        }

        _currentManagerRecords.AddResult(result, leagueGame);
        _currentClubRecords.AddResult(result, leagueGame);
        _allTimeRecords.AddResult(result, leagueGame);
    }

    /// <summary>
    /// Starts the manager tally afresh. Reset takes the start date and club id from the game state
    /// at the moment this runs.
    /// </summary>
    public void ClearCurrentManagerRecords()
    {
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
        }
        _currentManagerRecords.Reset();
    }

    /// <summary>
    /// Closes the current club spell and opens a new one. A record holding a real club id, not -1,
    /// is copied into the archive with today's date as its endDate. The live record is then Reset,
    /// so it takes whatever club GameController reports when this runs.
    /// </summary>
    public void ClearCurrentClubRecords()
    {
        if (_playerClubRecords == null)
        {
            _playerClubRecords = new List<ClubRecord>();
        }

        if (_currentClubRecords != null && _currentClubRecords.clubID != -1)
        {
            ClubRecord newRecord = new ClubRecord();
            // SetFromRecord copies everything except endDate, which is set next from the current
            // game date in M/d/yyyy form.
            newRecord.SetFromRecord(_currentClubRecords);
            newRecord.endDate = DateManager.GetDate().ToString("M/d/yyyy");
            _playerClubRecords.Add(newRecord);
        }
        
        if (_currentClubRecords != null)
        {
            _currentClubRecords.Reset();
        }
        else
        {
            _currentClubRecords = new ClubRecord();
            _currentClubRecords.Reset();
        }
    }

    /// <summary>
    /// Returns whole days between the current club record's startDate and today's game date, so a
    /// start 30 days back returns 30. It reads DataManager.Instance.CurrentUser's record, not this
    /// instance's, and returns 0 when there is no record or the date does not parse with
    /// DataManager.DateCulture.
    /// </summary>
    public int GetTimeInCurrentJob()
    {
        DateTime startDate;
        if (DataManager.Instance.CurrentUser._currentClubRecords != null && DateTime.TryParse(DataManager.Instance.CurrentUser._currentClubRecords.startDate, DataManager.DateCulture, DateTimeStyles.None, out startDate))
        {
            return (DateManager.GetDate() - startDate).Days;
        }
        return 0;
    }

    /// <summary>
    /// True when the current club or any archived club resolves, through
    /// DataManager.Instance.Clubs, to a country other than country. Records with no club are
    /// skipped: -1 in the current record and negative ids in the archive. So are ids that match no
    /// club, and the scan stops at the first hit.
    /// </summary>
    public bool HasManagedInAnotherCountry(Country country)
    {
        if (_currentClubRecords != null && _currentClubRecords.clubID != -1)
        {
            Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == _currentClubRecords.clubID);
            if (club != null && club.Country != country)
            {
                return true;
            }
        }
        
        if (_playerClubRecords != null)
        {
            for (int idx = _playerClubRecords.Count - 1; idx >= 0; idx--)
            {
                if (_playerClubRecords[idx] != null && _playerClubRecords[idx].clubID >= 0)
                {
                    Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == _playerClubRecords[idx].clubID);
                    if (club != null && club.Country != country)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    
    //Reputation and rating
    public void BoostReputation()
    {
        AdjustReputation(5.0f);
        repBoosts++;
    }

    /// <summary>
    /// Adds the change and then clamps to 0..100, so 90 + 15 ends at 100 and 10 - 25 ends at 0.
    /// </summary>
    public void AdjustFansConfidenceInYou(float confidenceChange)
    {
        fansConfidenceInYou += confidenceChange;
        if (fansConfidenceInYou < 0)
        {
            fansConfidenceInYou = 0;
        }

        if (fansConfidenceInYou > 100)
        {
            fansConfidenceInYou = 100;
        }
    }

    /// <summary>
    /// Same add-then-clamp rule as the fans' confidence in you, applied to their confidence in the
    /// manager.
    /// </summary>
    public void AdjustFansConfidenceInManager(float confidenceChange)
    {
        fansConfidenceInManager += confidenceChange;
        if (fansConfidenceInManager < 0)
        {
            fansConfidenceInManager = 0;
        }

        if (fansConfidenceInManager > 100)
        {
            fansConfidenceInManager = 100;
        }
    }

    /// <summary>
    /// Add-then-clamp to 0..100 for the board's confidence in you. For example, 60 - 70 ends at 0.
    /// </summary>
    public void AdjustBoardConfidenceInYou(float confidenceChange)
    {
        boardConfidenceInYou += confidenceChange;
        if (boardConfidenceInYou < 0)
        {
            boardConfidenceInYou = 0;
        }

        if (boardConfidenceInYou > 100)
        {
            boardConfidenceInYou = 100;
        }
    }

    /// <summary>
    /// Add-then-clamp to 0..100 for the board's view of finances, following the same pattern as the
    /// other meters.
    /// </summary>
    public void AdjustBoardConfidenceInFinances(float confidenceChange)
    {
        boardConfidenceInFinances += confidenceChange;
        if (boardConfidenceInFinances < 0)
        {
            boardConfidenceInFinances = 0;
        }

        if (boardConfidenceInFinances > 100)
        {
            boardConfidenceInFinances = 100;
        }
    }

    /// <summary>
    /// Add-then-clamp to 0..100 for the board's confidence in the manager.
    /// </summary>
    public void AdjustBoardConfidenceInManager(float confidenceChange)
    {
        boardConfidenceInManager += confidenceChange;
        if (boardConfidenceInManager < 0)
        {
            boardConfidenceInManager = 0;
        }

        if (boardConfidenceInManager > 100)
        {
            boardConfidenceInManager = 100;
        }
    }

    /// <summary>
    /// Clamped like the confidence meters, but it also records the requested change before
    /// clamping. Morale 95 with +10 ends at 100, while BoardMoraleChange reads 10.
    /// </summary>
    public void AdjustBoardMorale(float moraleChange)
    {
        boardMorale += moraleChange;
        if (boardMorale < 0)
        {
            boardMorale = 0;
        }

        if (boardMorale > 100)
        {
            boardMorale = 100;
        }

        BoardMoraleChange = moraleChange;
    }
    
    /// <summary>
    /// Returns the reputation at which AdjustReputation grants badge levels 2, 3 and 4 for free:
    /// 55, 75 and 95. Any other level returns -1.
    /// </summary>
    public int GetRepNeededForFreeBadgeUpgrade(int level)
    {
        switch (level)
        {
            case 2:
                return 55;
            case 3:
                return 75;
            case 4:
                return 95;
        }
        return -1;
    }
    
    /// <summary>
    /// Changes reputation, scaled by how you compare with your club, capped by the club's rating,
    /// floored at 50 and capped at 100. It then grants free badges and notifies listeners. With no
    /// club, or with useModifiers false, the amount is applied unscaled.
    /// </summary>
    public void AdjustReputation(float amount, bool useModifiers = true)
    {
        var myClub = GameController.Instance.GetMyClub();

        if (useModifiers && myClub != null)
        {
            //Reps lose less important when we are at same or close to same level as the club we are at, otherwise more significant
            float modifier = 1.0f;

            // Gains are multiplied by club rating over your rating, and losses by your rating over
            // club rating. At club 60 and rating 75, +5 becomes 4 and -5 becomes -6.25. A zero
            // amount keeps the multiplier at 1.
            if (amount > 0)
            {
                modifier = myClub.GetClubRating() / (float)GetRating();
            }
            else if (amount < 0)
            {
                modifier = GetRating() / (float)myClub.GetClubRating();
            }
            amount = amount * modifier;
        }

        if (amount > 0)
        {
            // Positive gains are capped at club rating + 10, after refreshing the club rating. At
            // club 60, reputation 72 ignores any gain, while reputation 68 with +5 is set to 70.
            // Both cap paths return early and skip the floor, the badge grants, ReputationChanged
            // and the leaderboard post.
            if (myClub != null)
            {
                myClub.UpdateClubRating();
                if (reputation > myClub.GetClubRating() + 10)
                {
                    return;
                }
                if ((reputation + amount) > myClub.GetClubRating() + 10)
                {
                    reputation = myClub.GetClubRating() + 10;
                    return;
                }
            }
        }

        reputation += amount;

        // The floor of 50 applies to losses and to a low starting value alike, so reputation never
        // reads below 50 after a call that reaches this point.
        if (reputation < 50)
        {
            reputation = 50;
        }

        // Badge grants run in rising order before the 100 cap, so one large gain can grant levels
        // 2, 3 and 4 in a single call. Each grant needs the current coaching level to be below it.
        // The reward entry needs GameController to have a club, and the ticker message uses the
        // club found at the top.
        if (reputation >= GetRepNeededForFreeBadgeUpgrade(2) && GetCoachingLevel() < 2)
        {
            UpgradeToLevel(2);
            if (GameController.Instance != null && GameController.Instance.GetMyClub() != null)
            {
                RewardsList.NewReward(Reward.RewardType.Badge, 2, -1);
            }
            if (myClub != null)
            {
                PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.AwardCoachingBadge, null, ScriptLocalization.ButtonOkay, 0, 2);
            }
        }
        // Level 3 check; it sees the rating already raised by a level 2 grant above in the same
        // call.
        if (reputation >= GetRepNeededForFreeBadgeUpgrade(3) && GetCoachingLevel() < 3)
        {
            UpgradeToLevel(3);
            if (GameController.Instance != null && GameController.Instance.GetMyClub() != null)
            {
                RewardsList.NewReward(Reward.RewardType.Badge, 3, -1);
            }
            if (myClub != null)
            {
                PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.AwardCoachingBadgeType, null, ScriptLocalization.ButtonOkay, 0, 3);
            }
        }
        // Level 4 check at reputation 95, the last free badge; higher levels come only through
        // purchases.
        if (reputation >= GetRepNeededForFreeBadgeUpgrade(4) && GetCoachingLevel() < 4)
        {
            UpgradeToLevel(4);
            if (GameController.Instance != null && GameController.Instance.GetMyClub() != null)
            {
                RewardsList.NewReward(Reward.RewardType.Badge, 4, -1);
            }
            if (myClub != null)
            {
                PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.AwardCoachingBadgeType, null, ScriptLocalization.ButtonOkay, 0, 4);
            }
        }

        // This cap comes after the badge checks. GetReputation adds the agent boost on top and
        // caps again.
        if (reputation > 100)
        {
            reputation = 100;
        }

        // Listeners hear only changes that got past the club cap. The leaderboard receives the
        // whole-number part of reputation, without the agent boost.
        if (ReputationChanged != null)
            ReputationChanged();
        
        AchievementManager.PostToLeaderboard((int)reputation);
    }

    /// <summary>
    /// A club is out of reach when its rating is both above the limit and at least 59, or when it
    /// has no current league. Clubs rated below 59 are open whenever they have a league. During the
    /// User Creation scene, a rating of 50 or less adds 8 to the limit, so rating 50 there allows
    /// clubs up to 64.
    /// </summary>
    public bool CanApplyForJob(Club club)
    {
        float maxJob = MaxRatedJobYouCanApplyFor();

        if (GetRating() <= 50)
        {
            if (SceneManager.GetActiveScene().name == "User Creation")
            {
                maxJob += 8;
            }
        }
       
        if (((club.GetClubRating() > maxJob) && club.GetClubRating() >= 59) || (club.GetCurrentLeague() == null))
            return false;
        return true;
    }

    /// <summary>
    /// Six points above GetRating, so rating 67 allows clubs up to 73.
    /// </summary>
    public float MaxRatedJobYouCanApplyFor()
    {
        return GetRating() + 6;
    }

    /// <summary>
    /// Adds amount, capped at 100 with no lower bound, and notifies BadgeChanged. It then stores
    /// the derived coaching level under the Badge key, so Initialise can restore it on the next
    /// start.
    /// </summary>
    public void AdjustManagerialRating(int amount)
    {
        managerialRating = Mathf.Min((managerialRating + amount), 100);
                    
        if (BadgeChanged != null)
            BadgeChanged();
        
        PlayerPrefs.SetInt("Badge", GetCoachingLevel());
        PlayerPrefs.Save();
        
    }

    /// <summary>
    /// Sets managerialRating to the rating tied to a badge level, level × 10 + 35: level 2 gives
    /// 55, level 4 gives 75 and level 6 gives 95. It only raises; a rating already at or above that
    /// value stays and an error is logged. Level 6 also lifts reputation to at least 75. The
    /// requested level, capped at 6, is written to the Badge key whether or not the rating changed.
    /// </summary>
    public void UpgradeToLevel(int toLevel)
    {
        if (toLevel > 6)
        {
            // quick bug fix
            toLevel = 6;
        }
        int ratingForBadgeLevel = (toLevel * 10) + 35;
       
        if (ratingForBadgeLevel > managerialRating)
            managerialRating = ratingForBadgeLevel;
        else
        {
            Debug.LogError("Purchasing lower or equality quality license to already owned");
        }

        if (6 == toLevel)
        {
            // award 75 rep
            if (reputation < 75)
            {
                reputation = 75;    
            }
        }

        if (managerialRating > 100)
        {
            managerialRating = 100;
        }

        if (BadgeChanged != null)
            BadgeChanged();
        
        PlayerPrefs.SetInt("Badge", toLevel);
        PlayerPrefs.Save();

    }


    /// <summary>
    /// One more than what Staff.GetCoachingLevelFromRating returns for managerialRating. The
    /// free-badge checks in AdjustReputation compare against this value.
    /// </summary>
    public int GetCoachingLevel()
    {
        return (Staff.GetCoachingLevelFromRating(managerialRating) + 1);
    }

    public string GetCoachingLevelString()
    {
        return Staff.GetCoachingQualification(managerialRating);
    }

    /// <summary>
    /// Stores an expiry year: signing for 3 years in game year Y gives Y + 3.
    /// </summary>
    public void SignContract(int numYears)
    {
        contractExpiry = DateManager.GetDate().Year + numYears;
    }

    /// <summary>
    /// Adds years to the stored expiry year and unlocks the new-contract achievement on every call.
    /// </summary>
    public void ExtendContract(int numYears)
    {
        contractExpiry += numYears;
        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.EarnNewContract);
    }

    /// <summary>
    /// Only the manager investment type does anything. It extends by one year when your rating is
    /// above club rating - 12: at club 70, rating 59 qualifies and 58 does not. The new-deal
    /// headline is queued even when no extension is given or no club is found.
    /// </summary>
    public void ExtendContractAfterInvestment(FinanceController.InvestmentType type)
    {
        if (type == FinanceController.InvestmentType.manager)
        {
            Club club = GameController.Instance.GetMyClub();
            if (club != null)
            {
                if (DataManager.Instance.CurrentUser.GetRating() > club.GetClubRating() - 12)
                {
                    ExtendContract(1);
                }
            }
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractNewDealYou, 1);
        }
    }

    /// <summary>
    /// Can be zero or negative once the expiry year has been reached or passed.
    /// </summary>
    public int GetRemainingContractYears()
    {
        return (contractExpiry - DateManager.GetDate().Year);
    }
    
    public void SetAvatarID(int id)
    {
        avatar = id;
    }

    public int GetCoinBalance()
    {
        return _coins;
    }

    /// <summary>
    /// Stamps gameDate first so the JSON carries the current game date, then writes the opt-in form
    /// to User.txt. TypeNameHandling.All embeds type names, and members holding a default or null
    /// value are left out, so on load they take whatever a freshly constructed User holds.
    /// </summary>
    public void SaveClassObject(Action<bool> callback)
    {
        gameDate = DateManager.GetDate().ToString("M/d/yyyy");
        try
        {
            var serializationSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
            };
                
            string json = JsonConvert.SerializeObject(this, Formatting.None, serializationSettings);
            DataManager.Instance.WriteDataFile("User.txt", json, callback);
            
            // clear additional coins
            _additionalCoins = 0;
            PlayerPrefs.SetInt("AdditionalCoins",0);
            PlayerPrefs.Save();
        }
        catch (Exception ex)
        {
            // An exception from serializing or from the write call is logged and reported as
            // callback(false).
            Debug.LogError(("An error occurred saving the user : " + ex.Message));
            callback(false);
        }
    }

    /// <summary>
    /// Reads User.txt and deserializes it. contractExpiry has no JsonProperty, so it is rebuilt
    /// from the year of contractExpiryDate when that string is present and parses with
    /// DataManager.DateCulture. The callback runs synchronously with the result, which may be null.
    /// </summary>
    public static void LoadUser(Action<User> callback)
    {
        User user = JsonConvert.DeserializeObject<User>(DataManager.Instance.ReadTextFile("User.txt"));
        if (user != null && !string.IsNullOrEmpty(user.contractExpiryDate))
        {
            DateTime tempDate;
            if (DateTime.TryParse(user.contractExpiryDate, DataManager.DateCulture, DateTimeStyles.None, out tempDate))
            {
                user.contractExpiry = tempDate.Year;
            }
        }
        callback(user);
    }
    
    
    /// <summary>
    /// An amount equal to the balance counts as affordable.
    /// </summary>
    public bool CanAfford(int amount)
    {
        return _coins >= amount;
    }

    /// <summary>
    /// Adds to the live balance and, unless storeBackup is false, to the AdditionalCoins
    /// PlayerPrefs tally that SaveClassObject clears. PlayerPrefs.Save is not called here.
    /// </summary>
    public void AddCoins(int amount, bool storeBackup = true)
    {
        _coins += amount;
        if (storeBackup)
        {
            _additionalCoins += amount;
            PlayerPrefs.SetInt("AdditionalCoins", _additionalCoins); 
        }

        if (BalanceChanged != null)
            BalanceChanged();
    }

    /// <summary>
    /// Deducts only when the balance covers the amount and reports whether it did. A refused spend
    /// changes nothing and raises no event. Spending does not lower the AdditionalCoins tally.
    /// </summary>
    public bool SpendCoins(int amount)
    {
        if (CanAfford(amount))
        {
            _coins -= amount;

            if (BalanceChanged != null)
                BalanceChanged();
            return true;
        }

        return false;
    }
    

    public int GetAgent()
    {
        return currentAgent;
    }
    
    /// <summary>
    /// A year number set by SetAgent. The binary layout reads it only from saves at
    /// AddNewUnemploymentRules or later.
    /// </summary>
    [JsonProperty] public int agentContractExpireYear { get; set; }

    public int GetAgentContractExpire()
    {
        return agentContractExpireYear;
    }

    /// <summary>
    /// Records the agent. For a real agent (not -1), the contract ends this year when signed in
    /// January or February and next year from March on. Passing -1 leaves the old expiry year in
    /// place. Job vacancies are cleared and regenerated on every call.
    /// </summary>
    public void SetAgent(int agent)
    {
        currentAgent = agent;
        if (agent != -1)
        {
            if (DateManager.GetDate().Month < 3) // if before March sign a one season agent deal
            {
                agentContractExpireYear = DateManager.GetDate().Year;
            }
            else
            {
                agentContractExpireYear = DateManager.GetDate().Year + 1;
            }
        }

        JobManager.ClearJobs();
        JobManager.GenerateVacancies(false);
    }

    /// <summary>
    /// Adds the agent boost from Utils.GetAgentRepBoost and caps at 100, without changing stored
    /// reputation. The agent is read from DataManager.Instance.CurrentUser rather than this
    /// instance's field.
    /// </summary>
    public float GetReputation()
    {
        float agentBoost = 0;
        int agent = DataManager.Instance.CurrentUser.GetAgent();
        if (agent != -1)
        {
            agentBoost = Utils.GetAgentRepBoost(agent);
        }
     
        return Mathf.Min(reputation + agentBoost, 100.0f);
    }

    /// <summary>
    /// UnlockAchievement is called on every cup win from the third onward, not only once.
    /// </summary>
    public void IncreaseCupWins()
    {
        _cupWins++;
        if (_cupWins >= 3)
        {
            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Achieve3CupWins);
        }
    }

    /// <summary>
    /// Replaces an existing key or adds a new one, so repeated calls for one competition keep only
    /// the latest winner.
    /// </summary>
    public void SetDomCupWinner(string comp, int clubID)
    {
        if (domCupWinners.ContainsKey(comp))
        {
            domCupWinners[comp] = clubID;
        }
        else
        {
            domCupWinners.Add(comp, clubID);
        }
    }

    /// <summary>
    /// -1 means no winner has been recorded for that key.
    /// </summary>
    public int GetDomCupWinner(string cupID)
    {
        if (domCupWinners.ContainsKey(cupID))
        {
            return domCupWinners[cupID];
        }
        return -1;
    }
    
    public int GetMonthlyWage()
    {
        return monthlyWage;
    }
    
    /// <summary>
    /// Declared after their getters. The binary layout carries these three only for saves at
    /// AddNewUnemploymentRules or later.
    /// </summary>
    [JsonProperty] public int monthlyWage { get; set; }
    [JsonProperty] public int winBonus { get; set; }
    [JsonProperty] public int hitTargetBonus { get; set; }

    public int GetWinBonus()
    {
        return winBonus;
    }

    /// <summary>
    /// A quarter of the win bonus using integer division, so 1,000 gives 250 and 3 gives 0.
    /// </summary>
    public int GetDrawBonus()
    {
        return GetWinBonus()/4;
    }

    public int GetHitTargetBonus()
    {
        return hitTargetBonus;
    }

    public int GetPaidToApproachPlayerStaff()
    {
        return paidToApproachPlayerStaff;
    }

    /// <summary>
    /// Holds the id until ResetPaidToApproachPlayerStaff sets it back to -1. It is never saved,
    /// being JsonIgnore and absent from the binary layout.
    /// </summary>
    public void SetPaidToApproachPlayerStaff(int playerStaffID)
    {
        paidToApproachPlayerStaff = playerStaffID;
    }

    public void ResetPaidToApproachPlayerStaff()
    {
        paidToApproachPlayerStaff = -1;
    }

    /// <summary>
    /// Late additions to the binary layout, each read only from saves new enough for its version
    /// gate in Deserialize.
    /// </summary>
    [JsonProperty] public bool restPlayersForNextMatch { get; set; }
    [JsonProperty] public bool playingAnyClubMode { get; set; }
    [JsonProperty] public int trainingIntensity { get; set; }

    /// <summary>
    /// Gives a new job fixed starting meters. Board and fan confidence, board morale, and the
    /// manager's confidence in you and in transfers start at 75. The manager's confidence in squad,
    /// staff and training facilities starts at 0, and gate price at Medium. These are direct
    /// property sets, so nothing is clamped and BoardMoraleChange keeps its old value.
    /// </summary>
    public void ResetConfidenceForNewJob()
    {
        FansConfidenceInYou = 75.0f;
        FansConfidenceInManager = 75.0f;
        BoardConfidenceInYou = 75.0f;
        BoardConfidenceInFinances = 75.0f;
        BoardConfidenceInManager = 75.0f;
        BoardConfidenceInStaff = 75;
        BoardMorale = 75.0f;
        ManagerConfidenceInYou = 75;
        ManagerConfidenceInSquad = 0;
        ManagerConfidenceInStaff = 0;
        ManagerConfidenceInTransfers = 75;
        ManagerConfidenceInTrainingFacilities = 0;
        GatePrice = (int)GatePriceEnum.Medium;
    }

    /// <summary>
    /// False unless club holds the same id as CustomClub, which starts at -1000.
    /// </summary>
    public bool RunningCustomClub()
    {
        return (club == CustomClub);
    }

    /// <summary>
    /// Returns the first initial, a dot and the last name with no space, so first name A plus last
    /// name B gives A.B. With an empty first name, only the last name is returned.
    /// </summary>
    public string GetFormalName()
    {
        if (firstName.Length > 0)
            return firstName[0] + "." + lastName;
        else
            return lastName;
    }
    
    // Serialize/Deserialize

    public byte[] Serialize()
    {
        // Serialize builds the binary save as one byte array in a fixed order that Deserialize
        // reads back field by field. A string is written as a two-byte length of its UTF-8 bytes
        // followed by those bytes, with null and empty both written as length 0. Ints and floats
        // take four bytes, bools one, and prefCountry and PreferredPlaystyle one byte each, in the
        // machine's byte order. A new field must go in the same position in both methods.
        List<byte> serializedData = new List<byte>();

        if (String.IsNullOrEmpty(firstName))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            // The prefix is a short counting bytes, not characters, so a name with a two-byte
            // UTF-8 character adds 2 to it.
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(firstName))));
            var firstNameChars = Encoding.UTF8.GetBytes(firstName);
            serializedData.AddRange(firstNameChars);
        }
        
        if (String.IsNullOrEmpty(lastName))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(lastName))));
            var lastNameChars = Encoding.UTF8.GetBytes(lastName);
            serializedData.AddRange(lastNameChars);
        }

        if (String.IsNullOrEmpty(nationality))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(nationality))));
            var nationalityChars = Encoding.UTF8.GetBytes(nationality);
            serializedData.AddRange(nationalityChars);
        }
        
        // gameDate is refreshed from DateManager before writing, so the binary form also carries
        // the current game date.
        gameDate = DateManager.GetDate().ToString("M/d/yyyy");
        if (String.IsNullOrEmpty(gameDate))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(gameDate))));
            var gameDateChars = Encoding.UTF8.GetBytes(gameDate);
            serializedData.AddRange(gameDateChars);
        }
        
        serializedData.Add((byte)prefCountry);

        var intByte = BitConverter.GetBytes(avatar);
        serializedData.AddRange(intByte);

        // The raw balance is written; the AdditionalCoins backup is not part of this layout.
        intByte = BitConverter.GetBytes(_coins);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(club);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(clubBadge);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(wage);
        serializedData.AddRange(intByte);

        // The binary path keeps the expiry year directly, unlike JSON, which relies on
        // contractExpiryDate.
        intByte = BitConverter.GetBytes(contractExpiry);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(coachingLevel);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(experience);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(managerialRating);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(_leagueTitles);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(_cupWins);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(_promotions);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(_relegations);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(playerSales);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(playerPurchases);
        serializedData.AddRange(intByte);

        // reputation is a float, so four IEEE bytes are written here and Deserialize reads them
        // back with ToSingle.
        intByte = BitConverter.GetBytes(reputation);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(repBoosts);
        serializedData.AddRange(intByte);

        // The meters mix types: five floats, then BoardConfidenceInStaff as an int, then two more
        // floats. Each must be read back with the matching converter.
        intByte = BitConverter.GetBytes(FansConfidenceInYou);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FansConfidenceInManager);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardConfidenceInYou);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardConfidenceInFinances);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardConfidenceInManager);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardConfidenceInStaff);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardMorale);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardMoraleChange);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(ManagerConfidenceInYou);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerConfidenceInSquad);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerConfidenceInStaff);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerConfidenceInTransfers);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerConfidenceInTrainingFacilities);
        serializedData.AddRange(intByte);
        // Written through the property, so a stored 0 goes out as 100.
        intByte = BitConverter.GetBytes(GatePrice);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(ConfidenceInManagerQuestioned);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(LastBoardActionOnManager);
        serializedData.AddRange(intByte);
        // Bools take a single byte each, so the fields after them are not on four-byte boundaries.
        intByte = BitConverter.GetBytes(ManagerHiredMidSeason);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerRequestedSupport);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(LastSquadMoraleMessage);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(LastManagerMoraleMessage);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BudgetChangedRequested);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BudgetChangedPreviously);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(NumberWageBudgetRequests);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FacilitiesMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PlayerStyleMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(SquadMoraleMessageShown);
        serializedData.AddRange(intByte);
        
        intByte = BitConverter.GetBytes(CoachDoesntSuitManagerMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PlayerLikesManagerMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PlayerDoesntLikeCoachMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PlayerLikesCoachMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PlayerDoesntLikeTrainingGroundMessageShown);
        serializedData.AddRange(intByte);
        
        intByte = BitConverter.GetBytes(PlayerLikesManagerStyleMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PlayerSquadNotGoodEnoughMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PlayerSpecialistTrainingMessageShown);
        serializedData.AddRange(intByte);

        // The cast keeps the sbyte's bits in one byte, so negative values survive the cast back on
        // read.
        serializedData.Add((byte)PreferredPlaystyle);

        intByte = BitConverter.GetBytes(hittingTargetBonus);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(DaysOverBudget);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(OverBudgetMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(TrainingCampMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(NeedToPlayMoreMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerFacilitiesMessageShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ScoutReportMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(LastManagerStaffCheck);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ForceManagerToMatchYourPlayStyle);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ForceCoachToMatchYourPlayStyle);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PendingPreMatchQuestion);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PendingPreMatchParam);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchGeneral2Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchGeneral3Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchLowPlayerMorale1Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchLowPlayerMorale2Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchBoardConfInManager2Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchBoardConfInManager1Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchFansConfInYouAsked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchBoardConfAsked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchFansConfInManager1Asked);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchFansConfInManager2Asked);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PendingNewsPaperHeadline);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PendingNewsIntPaperParam1);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PendingNewsIntPaperParam2);
        serializedData.AddRange(intByte);

        // Same length-prefixed form as the name strings; an unset parameter costs two zero bytes.
        if (String.IsNullOrEmpty(PendingNewsStringPaperParam1))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(PendingNewsStringPaperParam1))));
            var pendingNewsStringPaperParamChars = Encoding.UTF8.GetBytes(PendingNewsStringPaperParam1);
            serializedData.AddRange(pendingNewsStringPaperParamChars);
        }
        
        intByte = BitConverter.GetBytes(PendingNewsDayIdx);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(UpgradeCoachingBadgeMsgShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerBemoansInjuriesHeadline);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FansBooManagerHeadline);
        serializedData.AddRange(intByte);
        // CustomClub is placed here among the message markers and must be read back at the same
        // position.
        intByte = BitConverter.GetBytes(CustomClub);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(LowCoinsMessageShown);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(HitTargets);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FinanceSuitableForJobOffers);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FanbaseBoostRequestShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(UpgradeStadiumFacilitiesRequestShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(DailyBonusStarted);
        serializedData.AddRange(intByte);

        // Length-prefixed like the other strings, with an empty value written as length 0.
        if (String.IsNullOrEmpty(lastSaveDate))
        {
            serializedData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(lastSaveDate))));
            var lastSaveDateChars = Encoding.UTF8.GetBytes(lastSaveDate);
            serializedData.AddRange(lastSaveDateChars);
        }
        
        intByte = BitConverter.GetBytes(TrainingFocus);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PreMatchManagerMoraleQuestioned);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(RelegationFearsAdmitted);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FansUnhappyWithTicketAvailabilityShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(GamesTicketWhereDamandExceededAvailability);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(BoringFootballHeadline);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PoorStyleNotPassingHeadline);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(PoorStyleNotLongBallDirectHeadline);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(ManagerPerfomancePraised);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerImprovementDemanded);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BillionaireInvestmentsThisSeason);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(RelegatedLastSeason);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ConsecutiveDaysPlayed);
        serializedData.AddRange(intByte);

        // Construction Jobs.
        serializedData.Add((byte)constructionJobs.Count);
        for ( int idx = 0; idx < constructionJobs.Count; idx++ )
        {
            serializedData.AddRange(constructionJobs[idx].Serialize());
        }

        // Null records are created before writing, so the reader always finds three records here.
        // A record made this way is not Reset, so it writes zero tallies, clubID -1 and empty
        // dates.
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
        }
        serializedData.AddRange(_currentManagerRecords.Serialize());
        if (_currentClubRecords == null)
        {
            _currentClubRecords = new ClubRecord();
        }
        serializedData.AddRange(_currentClubRecords.Serialize());
        if (_allTimeRecords == null)
        {
            _allTimeRecords = new ClubRecord();
        }
        serializedData.AddRange(_allTimeRecords.Serialize());

        if (_playerClubRecords == null)
        {
            _playerClubRecords = new List<ClubRecord>();
        }
        // The archive count is a two-byte short, unlike the one-byte job count.
        serializedData.AddRange(BitConverter.GetBytes((short)_playerClubRecords.Count));
        for (int idx = 0; idx < _playerClubRecords.Count; idx++)
        {
            serializedData.AddRange(_playerClubRecords[idx].Serialize());
        }
        // The targets' bytes come from TargetsController itself, and their length is whatever its
        // Deserialize consumes.
        serializedData.AddRange(targets.Serialize());

        intByte = BitConverter.GetBytes(champsWinner);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(uefaWinner);
        serializedData.AddRange(intByte);

        // The dictionary count is one byte. Each entry is a length-prefixed key followed by a
        // four-byte club id, in dictionary enumeration order.
        serializedData.Add((byte)domCupWinners.Count);
        if (domCupWinners.Count > 0)
        {
            foreach (KeyValuePair<string, int> pair in domCupWinners)
            {
                if (String.IsNullOrEmpty(pair.Key))
                {
                    serializedData.AddRange(BitConverter.GetBytes((short)0));
                }
                else
                {
                    serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(pair.Key))));
                    var compChars = Encoding.UTF8.GetBytes(pair.Key);
                    serializedData.AddRange(compChars);
                }
                intByte = BitConverter.GetBytes(pair.Value);
                serializedData.AddRange(intByte);
            }
        }

        intByte = BitConverter.GetBytes(currentAgent);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(SportsScientistMsgShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ScoutReqHireMsgShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(U23NeedplayersMsgShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(U23Loanplayers);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(LastPromotionYear);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(PlayersSigned);
        serializedData.AddRange(intByte);
        // One byte per achievement flag, always all 99, whatever their values.
        for (int idx = 0; idx < achievementAwardGiven.Length; idx++)
        {
            intByte = BitConverter.GetBytes(achievementAwardGiven[idx]);
            serializedData.AddRange(intByte);
        }

        // All 100 name slots are written, so an unused slot still costs two bytes.
        for (int idx = 0; idx < competitionNames.Length; idx++)
        {
            if (String.IsNullOrEmpty(competitionNames[idx]))
            {
                serializedData.AddRange(BitConverter.GetBytes((short)0));
            }
            else
            {
                serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(competitionNames[idx]))));
                var competitionNameChars = Encoding.UTF8.GetBytes(competitionNames[idx]);
                serializedData.AddRange(competitionNameChars);
            }
        }

        // Every field from here on falls under the AddNewUnemploymentRules gate or a later gate in
        // Deserialize.
        intByte = BitConverter.GetBytes(ManagerUnhappyAtYouMsgShown);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(ManagerQuitThreatInterferenceIssued);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(TeamMeddlingCostToDate);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(SquadRatingAtStartOfTransferWindow);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(FansWantYouSackedHeadline);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(BoardTakenOver);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(agentContractExpireYear);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(monthlyWage);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(winBonus);
        serializedData.AddRange(intByte);
        intByte = BitConverter.GetBytes(hitTargetBonus);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(restPlayersForNextMatch);
        serializedData.AddRange(intByte);

        intByte = BitConverter.GetBytes(playingAnyClubMode);
        serializedData.AddRange(intByte);

        // Last field in the layout, read only from saves at AddTrainingIntensity or later.
        intByte = BitConverter.GetBytes(trainingIntensity);
        serializedData.AddRange(intByte);

        return serializedData.ToArray();
    }

    /// <summary>
    /// Reads the layout written by Serialize, moving index forward by each field's size; reading
    /// out of order misreads every later field. saveVersion cuts the read short for older saves,
    /// leaving later fields at their current values. A string of length 0 becomes an empty string,
    /// not null.
    /// </summary>
    public void Deserialize(byte[] data, int saveVersion)
    {
        short strSize = 0;
        int index = 0;

        // First name: read the two-byte length, then that many UTF-8 bytes when the length is
        // positive.
        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if ( strSize > 0 )
        {
            firstName = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            firstName = string.Empty;
        }

        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if ( strSize > 0 )
        {
            lastName = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            lastName = string.Empty;
        }   
        
        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if ( strSize > 0 )
        {
            nationality = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            nationality = string.Empty;
        }   

        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if ( strSize > 0 )
        {
            gameDate = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            gameDate = string.Empty;
        }   
        
        // One byte cast back to the enum.
        prefCountry = (Country)data[index];
        index += 1;
        
        avatar = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Sets the balance directly, with no BalanceChanged event and no change to the
        // AdditionalCoins tally.
        _coins = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        club = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        clubBadge = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        wage = System.BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Restores the expiry year directly, so binary loads do not need contractExpiryDate.
        contractExpiry = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        coachingLevel = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        experience = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        // Not capped here; Initialise and GetRating clamp it to 100 later.
        managerialRating = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        _leagueTitles = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        _cupWins = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        _promotions = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        _relegations = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        playerSales = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        playerPurchases = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Reads the four float bytes written from reputation.
        reputation = BitConverter.ToSingle(data, index);
        index += sizeof(Single);

        repBoosts = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        
        // These floats advance by sizeof(Int32), which is also four bytes, so the cursor stays in
        // step with Serialize.
        fansConfidenceInYou = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        fansConfidenceInManager = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        // The board meters are assigned through their properties, which store without clamping.
        BoardConfidenceInYou = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        BoardConfidenceInFinances = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        BoardConfidenceInManager = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        BoardConfidenceInStaff = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        BoardMorale = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        BoardMoraleChange = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);

        ManagerConfidenceInYou = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerConfidenceInSquad = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerConfidenceInStaff = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerConfidenceInTransfers = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerConfidenceInTrainingFacilities = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        // A zero read here is stored as is and becomes Medium on the next get.
        GatePrice = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        ConfidenceInManagerQuestioned = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        LastBoardActionOnManager = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        // One byte per bool, matching BitConverter.GetBytes(bool) in Serialize.
        ManagerHiredMidSeason = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        ManagerRequestedSupport = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        LastSquadMoraleMessage = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        LastManagerMoraleMessage = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        BudgetChangedRequested = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        BudgetChangedPreviously = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        NumberWageBudgetRequests = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        FacilitiesMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerStyleMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        SquadMoraleMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        CoachDoesntSuitManagerMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerLikesManagerMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerDoesntLikeCoachMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerLikesCoachMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerDoesntLikeTrainingGroundMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerLikesManagerStyleMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerSquadNotGoodEnoughMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayerSpecialistTrainingMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // The cast back to sbyte restores negative values. A stored 0 is treated as unset and
        // becomes PlayStyleEnum.Balanced.
        PreferredPlaystyle = (sbyte)data[index];
        index += 1;
        if ( PreferredPlaystyle == 0 )
        {
            PreferredPlaystyle = (int)DataController.PlayStyleEnum.Balanced;
        }

        hittingTargetBonus = BitConverter.ToSingle(data, index);
        index += sizeof(Int32);
        DaysOverBudget = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        OverBudgetMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        TrainingCampMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        NeedToPlayMoreMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerFacilitiesMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ScoutReportMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        LastManagerStaffCheck = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ForceManagerToMatchYourPlayStyle = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ForceCoachToMatchYourPlayStyle = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PendingPreMatchQuestion = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PendingPreMatchParam = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchGeneral2Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchGeneral3Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchLowPlayerMorale1Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchLowPlayerMorale2Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchBoardConfInManager2Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchBoardConfInManager1Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchFansConfInYouAsked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchBoardConfAsked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchFansConfInManager1Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchFansConfInManager2Asked = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        PendingNewsPaperHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PendingNewsIntPaperParam1 = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PendingNewsIntPaperParam2 = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Same length-then-bytes read as the name strings, for the pending newspaper parameter.
        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if (strSize > 0)
        {
            PendingNewsStringPaperParam1 = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            PendingNewsStringPaperParam1 = string.Empty;
        }

        PendingNewsDayIdx = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        UpgradeCoachingBadgeMsgShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerBemoansInjuriesHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        FansBooManagerHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        CustomClub = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        LowCoinsMessageShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        HitTargets = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        FinanceSuitableForJobOffers = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        FanbaseBoostRequestShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        UpgradeStadiumFacilitiesRequestShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        DailyBonusStarted = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);

        // lastSaveDate comes back as an empty string when its stored length is zero.
        strSize = BitConverter.ToInt16(data, index);
        index += sizeof(short);
        if (strSize > 0)
        {
            lastSaveDate = System.Text.Encoding.UTF8.GetString(data, index, strSize);
            index += strSize;
        }
        else
        {
            lastSaveDate = string.Empty;
        }

        TrainingFocus = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PreMatchManagerMoraleQuestioned = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        RelegationFearsAdmitted = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        FansUnhappyWithTicketAvailabilityShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        GamesTicketWhereDamandExceededAvailability = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        BoringFootballHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PoorStyleNotPassingHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PoorStyleNotLongBallDirectHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        ManagerPerfomancePraised = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        ManagerImprovementDemanded = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);

        BillionaireInvestmentsThisSeason = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        RelegatedLastSeason = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        ConsecutiveDaysPlayed = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        
        // Construction Jobs.
        byte numConstructionJobs = data[index++];
        // Jobs are appended after any the list already holds. Each ConstructionJob.Deserialize
        // returns the index just past its own bytes.
        for ( int idx = 0; idx < numConstructionJobs; idx++ )
        {
            ConstructionJob newJob = new ConstructionJob();
            index = newJob.Deserialize(data, index);
            constructionJobs.Add(newJob);
        }
        
        // Existing record objects are reused and overwritten in place; only missing ones are
        // created.
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
        }
        index = _currentManagerRecords.Deserialize(data, index);
        if (_currentClubRecords == null)
        {
            _currentClubRecords = new ClubRecord();
        }
        index = _currentClubRecords.Deserialize(data, index);
        if (_allTimeRecords == null)
        {
            _allTimeRecords = new ClubRecord();
        }
        index = _allTimeRecords.Deserialize(data, index);
        // strSize is reused here as the archive count. The archive list is replaced rather than
        // appended to.
        strSize = BitConverter.ToInt16(data, index);
        index += 2;
        _playerClubRecords = new List<ClubRecord>();
        for (int idx = 0; idx < strSize; idx++)
        {
            ClubRecord newRecord = new ClubRecord();
            index = newRecord.Deserialize(data, index);
            _playerClubRecords.Add(newRecord);
        }

        // Targets read their own bytes from index and hand back the next position.
        index = targets.Deserialize(data, index);

        // Read in the order Serialize wrote them: champsWinner first, then uefaWinner.
        champsWinner = BitConverter.ToInt32(data, index);
        index += sizeof(int);
        
        uefaWinner = BitConverter.ToInt32(data, index);
        index += sizeof(int);

        byte domCupWinCount = data[index++];
        string cntry = string.Empty;
        int clubID = 0;
        // Entries merge into domCupWinners: a loaded key overwrites the same key, keys absent from
        // the save stay, and an entry with an empty key is read past but not stored.
        for (int idx = 0; idx < domCupWinCount; idx++)
        {
            strSize = BitConverter.ToInt16(data, index);
            index += sizeof(short);
            if (strSize > 0)
            {
                cntry = System.Text.Encoding.UTF8.GetString(data, index, strSize);
                index += strSize;
            }
            else
            {
                cntry = string.Empty;
            }
            
            clubID = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);
            if (!string.IsNullOrEmpty(cntry))
            {
                if (domCupWinners.ContainsKey(cntry))
                {
                    domCupWinners[cntry] = clubID;
                }
                else
                {
                    domCupWinners.Add(cntry, clubID);
                }
            }
            
        }
        
        // Older saves end their common block with these five ints, just before the first version
        // gate.
        currentAgent = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        SportsScientistMsgShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ScoutReqHireMsgShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        U23NeedplayersMsgShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        U23Loanplayers = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Saves older than SupportMultipleAchievments stop here, so LastPromotionYear,
        // PlayersSigned, the achievement flags and all later fields keep the values this User
        // already had.
        if (saveVersion < (int)DataManager.SaveVersion.SupportMultipleAchievments)
        {
            return;
        }

        LastPromotionYear = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        PlayersSigned = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

        // Reads exactly as many flags as the array holds, so the array length must match what the
        // save wrote.
        for (int idx = 0; idx < achievementAwardGiven.Length; idx++)
        {
            achievementAwardGiven[idx] = BitConverter.ToBoolean(data, index);
            index += sizeof(Boolean);
        }

        // Saves older than SupportMultipleSeasonCompetitions carry no competition names or
        // anything after them.
        if (saveVersion < (int)DataManager.SaveVersion.SupportMultipleSeasonCompetitions )
        {
            return;
        }

        for (int idx = 0; idx < competitionNames.Length; idx++)
        {
            strSize = BitConverter.ToInt16(data, index);
            index += sizeof(short);
            if (strSize > 0)
            {
                competitionNames[idx] = System.Text.Encoding.UTF8.GetString(data, index, strSize);
                index += strSize;
            }
            else
            {
                competitionNames[idx] = string.Empty;
            }   
        }
        
        // Saves older than AddNewUnemploymentRules stop before the manager-unhappiness fields,
        // agent contract, wage, bonuses and rest flag.
        if (saveVersion < (int)DataManager.SaveVersion.AddNewUnemploymentRules)
        {
            return;
        }
        ManagerUnhappyAtYouMsgShown = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        ManagerQuitThreatInterferenceIssued = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);
        TeamMeddlingCostToDate = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        SquadRatingAtStartOfTransferWindow = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        FansWantYouSackedHeadline = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        BoardTakenOver = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);

        agentContractExpireYear = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        
        monthlyWage = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        winBonus = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        hitTargetBonus= BitConverter.ToInt32(data, index);
        index += sizeof(Int32);
        
        restPlayersForNextMatch = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);

        // Saves older than AddMultipleClubMode leave playingAnyClubMode as it was.
        if (saveVersion < (int) DataManager.SaveVersion.AddMultipleClubMode )
        {
            return;
        }
        playingAnyClubMode = BitConverter.ToBoolean(data, index);
        index += sizeof(Boolean);

        // Only this gate sets a fallback value: saves without the field get trainingIntensity 1.
        if (saveVersion < (int) DataManager.SaveVersion.AddTrainingIntensity )
        {
            trainingIntensity = 1;
            return;
        }
        trainingIntensity = BitConverter.ToInt32(data, index);
        index += sizeof(Int32);

    }

    /// <summary>
    /// Gate price settings from 80 to 120 in steps of 10. GatePrice stores the int value, and
    /// Medium (100) is used both for an unset price and for a new job.
    /// </summary>
    public enum GatePriceEnum
    {
        VeryLow = 80,
        Low = 90,
        Medium = 100,
        High = 110,
        VeryHigh = 120
    }

    /// <summary>
    /// A win-draw-loss tally for one span of matches, keeping league games and points apart, tagged
    /// with a club id and start and end dates. It writes itself into the User's binary layout
    /// through Serialize, and Deserialize reads it back and returns the cursor so the caller can
    /// carry on.
    /// </summary>
    public class ClubRecord : IListData
    {
        public int _played;
        public int _won;
        public int _drawn;
        public int _lost;
        public int _leaguePlayed;
        public int _points;
        /// <summary>
        /// -1 means no club; Reset sets it when GameController has no club, and
        /// ClearCurrentClubRecords will not archive such a record.
        /// </summary>
        public int clubID = -1;

        /// <summary>
        /// Kept as strings in M/d/yyyy form. GetTimeInCurrentJob parses startDate back with
        /// DataManager.DateCulture.
        /// </summary>
        public string startDate;
        public string endDate;

        public ClubRecord()
        {
        }

        /// <summary>
        /// Writes seven four-byte ints in declaration order, then startDate and endDate as
        /// length-prefixed UTF-8. An empty endDate writes only a zero length.
        /// </summary>
        public byte[] Serialize()
        {
            List<byte> serializedData = new List<byte>();
            byte[] intByte = BitConverter.GetBytes(_played);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(_won);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(_drawn);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(_lost);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(_leaguePlayed);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(_points);
            serializedData.AddRange(intByte);

            intByte = BitConverter.GetBytes(clubID);
            serializedData.AddRange(intByte);

            if (String.IsNullOrEmpty(startDate))
            {
                serializedData.AddRange(BitConverter.GetBytes((short)0));
            }
            else
            {
                serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(startDate))));
                var dateChars = Encoding.UTF8.GetBytes(startDate);
                serializedData.AddRange(dateChars);
            }

            if (String.IsNullOrEmpty(endDate))
            {
                serializedData.AddRange(BitConverter.GetBytes((short)0));
            }
            else
            {
                serializedData.AddRange(BitConverter.GetBytes((short)(Encoding.UTF8.GetByteCount(endDate))));
                var dateChars = Encoding.UTF8.GetBytes(endDate);
                serializedData.AddRange(dateChars);
            }

            return serializedData.ToArray();
        }

        /// <summary>
        /// Reads the same layout starting at index and returns the index just past endDate, which
        /// User.Deserialize uses to read the next item.
        /// </summary>
        public int Deserialize(byte[] data, int index)
        {
            short strSize = 0;
            _played = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            _won = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            _drawn = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            _lost = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            _leaguePlayed = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            _points = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            clubID = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);

            strSize = BitConverter.ToInt16(data, index);
            index += sizeof(short);
            if (strSize > 0)
            {
                startDate = System.Text.Encoding.UTF8.GetString(data, index, strSize);
                index += strSize;
            }
            else
            {
                startDate = string.Empty;
            }

            strSize = BitConverter.ToInt16(data, index);
            index += sizeof(short);
            if (strSize > 0)
            {
                endDate = System.Text.Encoding.UTF8.GetString(data, index, strSize);
                index += strSize;
            }
            else
            {
                endDate = string.Empty;
            }

            return index;
        }

        /// <summary>
        /// Every call counts as played. A win adds 3 points and a draw 1, but only in league games.
        /// Anything that is neither Won nor Drew counts as a loss, so a cup win adds played and won
        /// but no league game and no points.
        /// </summary>
        public void AddResult(int result, bool leagueGame)
        {
            _played++;
            if (leagueGame)
            {
                _leaguePlayed++;
            }
            if (result == (int)Club.ClubResult.Won)
            {
                _won++;
                if (leagueGame)
                {
                    _points += 3;
                }
            }
            else if (result == (int)Club.ClubResult.Drew)
            {
                _drawn++;
                if (leagueGame)
                {
                    _points += 1;
                }
            }
            else
            {
                _lost++;
            }
        }

        /// <summary>
        /// Zeroes the tallies, starts the span today with an empty endDate, and takes clubID from
        /// the club GameController reports now, or -1 without one. It calls into
        /// GameController.Instance, so that instance must exist when this runs.
        /// </summary>
        public void Reset()
        {
            _played = 0;
            _won = 0;
            _drawn = 0;
            _lost = 0;
            _leaguePlayed = 0;
            _points = 0;
            startDate = DateManager.GetDate().ToString("M/d/yyyy");
            endDate = "";
            if ( GameController.Instance.GetMyClub() != null )
            {
                clubID = GameController.Instance.GetMyClub().ClubID;
            }
            else
            {
                clubID = -1;
            }
        }

        /// <summary>
        /// Copies the tallies, start date and club id. endDate is left as it was, so
        /// ClearCurrentClubRecords sets it after the copy.
        /// </summary>
        public void SetFromRecord(ClubRecord oldRecord)
        {
            _played = oldRecord._played;
            _won = oldRecord._won;
            _drawn = oldRecord._drawn;
            _lost = oldRecord._lost;
            _leaguePlayed = oldRecord._leaguePlayed;
            _points = oldRecord._points;
            startDate = oldRecord.startDate;
            clubID = oldRecord.clubID;
        }
    }
}
