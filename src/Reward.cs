/*
 * Keeps a static queue of earned rewards and passes them one at a time to one of two pop-ups. It
 * also maps each reward type to an amount. NewReward puts rewards with a delay of zero or less at
 * the front and later ones at the back. With a delay of -1 it shows the next reward at once if the
 * general pop-up is idle. ShowNextReward sends Badge and Achievement entries to the badge pop-up
 * and every other type to the general one, then drops the entry. Pop-up references are fetched
 * from PanelManager when first needed and then cached.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Contains a list of pending rewards the user has earned, but has not seen.  For rewards that should be instantly granted but give delayed feedback to the user.
/// </summary>
public static class RewardsList
{
    /// <summary>
    /// Pending rewards in display order; the entry at index 0 is shown next.
    /// </summary>
    private static List<Reward> rewards = new List<Reward>();
    private static RewardsPopUp popUp = null;
    /// <summary>
    /// Fetched on the first Badge or Achievement shown; HardReset leaves it set.
    /// </summary>
    private static BadgeAchievementRewardPopUp bapopUp = null;
    private static bool initialised = false;

    public static void HardReset()
    {
        if (rewards != null) rewards.Clear();
        popUp = null; initialised = false;
    }

    public static void Initialise()
    {
        if (initialised) return;
        popUp = PanelManager.Instance.GetRewardsPopUp();
        initialised = true;
    }

    public static void NewReward(Reward.RewardType rewardType, int arg1, int delay)
    {
        if (!initialised) Initialise();
        // A Promotion while the user was relegated last season also unlocks BounceBack, before the
        // reward is queued.
        if ((rewardType == Reward.RewardType.Promotion) && DataManager.Instance.CurrentUser.RelegatedLastSeason)
            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.BounceBack);
        Reward reward = new Reward();
        reward.rewardtype = rewardType;
        reward.extraRewardInfo = arg1;
        // For example, a delay of 0 or -1 jumps ahead of every queued entry, while a delay of 5
        // waits behind them; the size of a positive delay does not affect ordering.
        if (delay <= 0)
            rewards.Insert(0, reward);
        else
            rewards.Add(reward);
        if (popUp == null) popUp = PanelManager.Instance.GetRewardsPopUp();
        // Only -1 triggers an immediate showing, and only while the general pop-up is inactive,
        // even if the next entry is a Badge or Achievement.
        if ((delay == -1) && popUp && (!popUp.IsActive())) ShowNextReward(); // should be instant unless calendar
    }

    public static void NewReward(Reward.RewardType rewardType, int delay = 0)
    {
        NewReward(rewardType, 0, delay);
    }

    public static void RemoveEntriesOfType(Reward.RewardType rewardType)
    {
        // Walks backwards so a removal never shifts an index still to be visited.
        for (int i = rewards.Count - 1; i >= 0; i--)
        {
            if (rewards[i].rewardtype == rewardType)
                rewards.Remove(rewards[i]);
        }
    }

    public static void RemoveEntry(Reward reward)
    {
        rewards.Remove(reward);
    }

    public static bool IsPendingReward()
    {
        if (GetNextEntry() != null) return true;
        return false;
    }

    public static void ShowNextReward()
    {
        if (!initialised) Initialise();
        // While the calendar is active nothing is shown or removed, so the queue waits for a later
        // call.
        if (CalendarDisplay._isActive) return;
        Reward reward = GetNextEntry();
        if (reward != null)
        {
            switch (reward.rewardtype)
            {
                case Reward.RewardType.Badge:
                case Reward.RewardType.Achievement:
                    if (bapopUp == null) bapopUp = PanelManager.Instance.GetBadgeAchievementRewardsPopUp();
                    if (bapopUp && (!bapopUp.IsShowingMsg())) bapopUp.ShowReward(reward);
                    break;
                default:
                    if (popUp == null) popUp = PanelManager.Instance.GetRewardsPopUp();
                    if (popUp && (!popUp.IsShowingMsg())) popUp.ShowReward(reward);
                    break;

            }
            // Removal happens whether or not ShowReward ran, for example when the chosen pop-up
            // was already showing a message.
            RemoveEntry(reward);
        }
    }

    public static Reward GetNextEntry()
    {
        if ((rewards == null) || (rewards.Count == 0))
            return null;
        // Null entries are skipped, so the first non-null reward is returned.
        for (int i = 0; i < rewards.Count; i++)
        {
            if (rewards[i] != null) return rewards[i];
        }

        return null;
    }

    public static void Save()
    {

    }

    public static void Load()
    {

    }
}

/// <summary>
/// a reward earned by the manager
/// </summary>
public class Reward
{
    [JsonProperty]
    public RewardType rewardtype;
    [JsonProperty]
    public int extraRewardInfo;

    public enum RewardType
    {
        None, Daily, MatchWin, ManagerOfTheMonth, HitSeasonTarget, Promotion,
        WinLeague, WinMinorCup, WinMajorCup, WinChampionsLeague, ReturnBonus, MatchDraw, MonthlyWage, Badge, Achievement
    }

    /// <summary>
    /// Most types have fixed amounts. MatchWin, HitSeasonTarget, MatchDraw and MonthlyWage are read
    /// from the current user. None, Badge and Achievement fall through to 0.
    /// </summary>
    public static int GetRewardAmount(RewardType rewardType)
    {
        switch (rewardType)
        {
            case RewardType.Daily: return 400;
            case RewardType.MatchWin: return DataManager.Instance.CurrentUser.GetWinBonus();
            case RewardType.ManagerOfTheMonth: return 250;
            case RewardType.HitSeasonTarget: return DataManager.Instance.CurrentUser.GetHitTargetBonus();
            case RewardType.Promotion: return 750;
            case RewardType.WinLeague: return 1000;
            case RewardType.WinMinorCup: return 750;
            case RewardType.WinMajorCup: return 1000;
            case RewardType.WinChampionsLeague: return 2000;
            case RewardType.ReturnBonus: return 1000;
            case RewardType.MatchDraw: return DataManager.Instance.CurrentUser.GetDrawBonus();
            case RewardType.MonthlyWage: return DataManager.Instance.CurrentUser.GetMonthlyWage();
            default:
                return 0;
        }
    }
}
