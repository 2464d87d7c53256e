/*
 * Stores each unlock as a PlayerPrefs flag whose key is a prefix plus the achievement's enum name,
 * and reads those flags back for the unlock check and the list handed to the achievements screen.
 * The enum name is also the key for both localised texts. Two switches give each achievement its
 * reward: one chooses the kind and the other the amount, and the two tactical lists must stay in
 * step. A single instance survives scene loads, and extra copies destroy themselves on Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using I2.Loc;

// Scene object of the Startup scene (kept across scenes): records the achievements the user unlocks, as the
// device's game service does (kept on the device, not in a save), and tells each achievement's reward and texts.
// The reward itself is claimed from the achievements screen (AchievementEntry), once per save (User.achievementAwardGiven).
public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Set by the surviving instance's Awake and cleared only when that same instance is destroyed.
    /// </summary>
    public static AchievementManager Instance;

    /// <summary>
    /// Example key: "Achievement_GoldenBoot". Because keys use member names, renaming a member
    /// loses its stored unlock, while reordering the enum does not.
    /// </summary>
    const string AchievementPrefPrefix = "Achievement_";
    /// <summary>
    /// Joined with the leaderboard id to make the key that holds the best score posted.
    /// </summary>
    const string LeaderboardPrefPrefix = "Leaderboard_";

    /// <summary>
    /// Each member is looked up by name in pref keys and in localisation terms, under both its name
    /// and its name followed by "ACH".
    /// </summary>
    public enum Achievement
    {
        Achieve100MilRevenue,
        Achieve1BilRevenue,
        Achieve1MilRevenue,
        Achieve3CupWins,
        Achieve3Promotions,
        BackToBackPromotions,
        BounceBack,
        DoTheTreble,
        EarnNewContract,
        FireManagerAfterLosingStreak,
        Generate10MillTransferProfit,
        Generate50MillTransferProfit,
        GiantKiller,
        GoldenBoot,
        Have20ShotsOnTargetInAMatch,
        Have90PlusRatedSquad,
        HomeAttendance10000,
        HomeAttendance20000,
        HomeAttendance40000,
        HomeAttendance80000,
        KeepCleanSheet,
        Make500PassesInMatch,
        ManagerOfTheMonth,
        Play100ConsecutiveDays,
        PromoteYouthPlayer,
        ScoreLastMinuteWinner,
        SeasonUnbeaten,
        SellPlayerFor10Mil,
        SellPlayerFor20Mil,
        SellPlayerFor40Mil,
        Sign100MillSponsorshipDeal,
        Sign100Players,
        Sign10MillSponsorshipDeal,
        Sign50Players,
        SignPlayer10Mil,
        SignPlayer1Mil,
        SignPlayer30Mil,
        SignPlayer50Mil,
        StadiumSellOut,
        TenGamesUnbeaten,
        UpgradeFacilities,
        UpgradeSeating,
        UpgradeTraining,
        UpgradeYouth,
        Win10GamesInARow,
        Win10LeagueTitles,
        Win3GamesInARow,
        Win3LeagueTitles,
        Win5LeagueTitles,
        WinA1,
        WinAC1,
        WinB1,
        WinBC1,
        WinChampionsLeague,
        WinE1,
        WinE2,
        WinE3,
        WinE4,
        WinE5,
        WinEC1,
        WinEC2,
        WinEC3,
        WinEC4,
        WinF1,
        WinF2,
        WinFC1,
        WinG1,
        WinG2,
        WinGC1,
        WinI1,
        WinI2,
        WinIC1,
        WinLeagueAndCupDouble,
        WinLeagueGame,
        WinM1,
        WinMC1,
        WinN1,
        WinNC1,
        WinOnPenalties,
        WinP1,
        WinPC1,
        WinR1,
        WinRC1,
        WinS1,
        WinS2,
        WinSC1,
        WinSco1,
        WinSco2,
        WinScoC1,
        WinT1,
        WinTC1,
        WinUS1,
        WinUSC1
    }

    /// <summary>
    /// None is returned only for a value that is not a defined Achievement.
    /// </summary>
    public enum AchievementRewardType
    {
        None,
        Coins,
        Tactical
    }

    // An achievement as the game service reports it to the achievements screen.
    class AchievementDetails : IAchievement
    {
        /// <summary>
        /// Holds the enum member's name, the same text that follows the prefix in the pref key.
        /// </summary>
        public string id { get; set; }
        public bool completed { get; set; }
    }

    void Awake()
    {
        // A second copy, such as one created when the Startup scene loads again, destroys itself
        // so that only the first instance remains.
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
        // This check stops a destroyed duplicate from clearing the reference to the surviving
        // instance.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void UnlockAchievement(Achievement achievement)
    {
        // An achievement that is already unlocked returns early, so the write, save and log happen
        // only once.
        if (IsUnlocked(achievement))
        {
            return;
        }

        // IsUnlocked looks for exactly 1. Save writes the prefs to storage straight away instead
        // of waiting for them to be saved later.
        PlayerPrefs.SetInt(AchievementPrefPrefix + GetAchievementID(achievement), 1);
        PlayerPrefs.Save();
        Debug.Log("Achievement unlocked: " + GetAchievementWonString(achievement));
    }

    static bool IsUnlocked(Achievement achievement)
    {
        // The key is built with ToString, which is the same text GetAchievementID returns, so
        // unlock and check use the same key; a missing key reads 0, meaning locked.
        return PlayerPrefs.GetInt(AchievementPrefPrefix + achievement.ToString(), 0) == 1;
    }

    public string GetAchievementID(Achievement achievement)
    {
        // The id is the member name, and pref keys, detail ids and localisation terms all rest on
        // it.
        return achievement.ToString();
    }

    // Loads every achievement with its unlocked state and hands them to the callback.
    public static void GetAchievementDetails(Action<IAchievement[]> callback)
    {
        // GetValues returns the members sorted by underlying value, which here is their
        // declaration order.
        Array values = Enum.GetValues(typeof(Achievement));
        IAchievement[] achievements = new IAchievement[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            Achievement achievement = (Achievement)values.GetValue(i);
            // Example: GoldenBoot becomes id "GoldenBoot", and completed is true when
            // "Achievement_GoldenBoot" holds 1.
            achievements[i] = new AchievementDetails { id = achievement.ToString(), completed = IsUnlocked(achievement) };
        }

        // The callback runs synchronously before the method returns; with a null callback, the
        // built array is simply dropped.
        if (callback != null)
        {
            callback(achievements);
        }
    }

    // Posts the manager's reputation to the reputation leaderboard, which keeps the best score posted.
    public static void PostToLeaderboard(int score)
    {
        string key = LeaderboardPrefPrefix + EM_GPGSIds.leaderboard_reputation;
        // The first post is stored whatever its value, and later posts replace it only when
        // higher; with 120 stored, 100 is ignored and 150 replaces it.
        if (!PlayerPrefs.HasKey(key) || score > PlayerPrefs.GetInt(key, 0))
        {
            PlayerPrefs.SetInt(key, score);
        }
    }

    public AchievementRewardType GetAchievementRewardType(Achievement achievement)
    {
        // These nine are exactly the tactical cases in GetAchievementRewardAmount, which supplies
        // their rating points; adding a tactical achievement means changing both switches.
        switch (achievement)
        {
            case Achievement.ManagerOfTheMonth:
            case Achievement.EarnNewContract:
            case Achievement.Have20ShotsOnTargetInAMatch:
            case Achievement.Make500PassesInMatch:
            case Achievement.Win3GamesInARow:
            case Achievement.Win10GamesInARow:
            case Achievement.TenGamesUnbeaten:
            case Achievement.SeasonUnbeaten:
            case Achievement.GiantKiller:
                return AchievementRewardType.Tactical;
        }

        // Every other defined member is a coin reward; an integer cast to Achievement outside the
        // enum gets None.
        return Enum.IsDefined(typeof(Achievement), achievement) ? AchievementRewardType.Coins : AchievementRewardType.None;
    }

    // Coins for a coin reward, managerial rating points for a tactical one.
    public float GetAchievementRewardAmount(Achievement achievement)
    {
        // Every defined member has a case below. Tactical achievements give 1 to 3 points and the
        // rest give coins: for example WinLeagueGame gives 250, WinE2 gives 500 and WinEC1 gives
        // 750.
        switch (achievement)
        {
            // tactical
            case Achievement.Have20ShotsOnTargetInAMatch:
            case Achievement.Make500PassesInMatch:
            case Achievement.Win3GamesInARow:
            case Achievement.ManagerOfTheMonth:
            case Achievement.EarnNewContract:
            case Achievement.GiantKiller:
                return 1f;
            case Achievement.TenGamesUnbeaten:
            case Achievement.Win10GamesInARow:
                return 2f;
            case Achievement.SeasonUnbeaten:
                return 3f;

            // coins
            case Achievement.WinLeagueGame:
            case Achievement.KeepCleanSheet:
            case Achievement.ScoreLastMinuteWinner:
            case Achievement.WinOnPenalties:
            case Achievement.Achieve1MilRevenue:
            case Achievement.SignPlayer1Mil:
            case Achievement.HomeAttendance10000:
            case Achievement.PromoteYouthPlayer:
            case Achievement.UpgradeFacilities:
            case Achievement.UpgradeSeating:
            case Achievement.UpgradeTraining:
            case Achievement.UpgradeYouth:
                return 250f;
            case Achievement.HomeAttendance20000:
            case Achievement.StadiumSellOut:
            case Achievement.SellPlayerFor10Mil:
            case Achievement.SignPlayer10Mil:
            case Achievement.Sign10MillSponsorshipDeal:
            case Achievement.Generate10MillTransferProfit:
            case Achievement.FireManagerAfterLosingStreak:
            case Achievement.BounceBack:
            case Achievement.GoldenBoot:
            case Achievement.Have90PlusRatedSquad:
            case Achievement.Play100ConsecutiveDays:
            case Achievement.Sign50Players:
                return 500f;
            case Achievement.Achieve100MilRevenue:
            case Achievement.HomeAttendance40000:
            case Achievement.SellPlayerFor20Mil:
            case Achievement.SignPlayer30Mil:
            case Achievement.Achieve3Promotions:
            case Achievement.Achieve3CupWins:
            case Achievement.BackToBackPromotions:
            case Achievement.Sign100Players:
            case Achievement.WinLeagueAndCupDouble:
                return 1000f;
            case Achievement.Achieve1BilRevenue:
            case Achievement.HomeAttendance80000:
            case Achievement.SellPlayerFor40Mil:
            case Achievement.SignPlayer50Mil:
            case Achievement.Sign100MillSponsorshipDeal:
            case Achievement.Generate50MillTransferProfit:
            case Achievement.Win3LeagueTitles:
            case Achievement.WinChampionsLeague:
            case Achievement.DoTheTreble:
                return 2000f;
            case Achievement.Win5LeagueTitles:
                return 3000f;
            case Achievement.Win10LeagueTitles:
                return 5000f;

            // top league titles
            case Achievement.WinA1:
            case Achievement.WinB1:
            case Achievement.WinE1:
            case Achievement.WinF1:
            case Achievement.WinG1:
            case Achievement.WinI1:
            case Achievement.WinM1:
            case Achievement.WinN1:
            case Achievement.WinP1:
            case Achievement.WinR1:
            case Achievement.WinS1:
            case Achievement.WinSco1:
            case Achievement.WinT1:
            case Achievement.WinUS1:
                return 1000f;
            // lower league titles
            case Achievement.WinE2:
            case Achievement.WinE3:
            case Achievement.WinE4:
            case Achievement.WinE5:
            case Achievement.WinF2:
            case Achievement.WinG2:
            case Achievement.WinI2:
            case Achievement.WinS2:
            case Achievement.WinSco2:
                return 500f;
            // domestic cups
            case Achievement.WinAC1:
            case Achievement.WinBC1:
            case Achievement.WinEC1:
            case Achievement.WinEC2:
            case Achievement.WinEC3:
            case Achievement.WinEC4:
            case Achievement.WinFC1:
            case Achievement.WinGC1:
            case Achievement.WinIC1:
            case Achievement.WinMC1:
            case Achievement.WinNC1:
            case Achievement.WinPC1:
            case Achievement.WinRC1:
            case Achievement.WinSC1:
            case Achievement.WinScoC1:
            case Achievement.WinTC1:
            case Achievement.WinUSC1:
                return 750f;
        }

        // Only values outside the enum reach this point, giving 0, which matches their None reward
        // type.
        return 0f;
    }

    // How to obtain the achievement (the term named after it).
    public string GetAchievementObtainString(Achievement achievement)
    {
        // An undefined value has no term, so it gets an empty string.
        if (!Enum.IsDefined(typeof(Achievement), achievement))
        {
            return string.Empty;
        }
        // Example: GoldenBoot looks up the term "GoldenBoot".
        return LocalizationManager.GetTranslation(GetAchievementID(achievement));
    }

    // The achievement won (the term named after it with "ACH").
    public string GetAchievementWonString(Achievement achievement)
    {
        if (!Enum.IsDefined(typeof(Achievement), achievement))
        {
            // An undefined value falls back to the generic completed text.
            return ScriptLocalization.AchievementCompleted;
        }
        // Example: GoldenBoot looks up "GoldenBootACH"; UnlockAchievement logs this text.
        return LocalizationManager.GetTranslation(GetAchievementID(achievement) + "ACH");
    }
}
