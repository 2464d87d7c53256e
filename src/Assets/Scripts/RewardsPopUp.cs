/*
 * A pop-up that shows a coin reward and pays it out when the player claims it. ShowReward stores
 * the reward, raises the static showingReward flag and brings the panel in. The manager-driven
 * BringIn disables the navigation buttons and fills the title and amount from the reward type.
 * OnClaimReward adds the coins, dismisses the pop-up, re-enables navigation, clears the flag and
 * asks TickerTapeList for the next queued message.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class RewardsPopUp : BasePanel
{
    
    public Text titleText;
    public Text rewardAmountText;
    Reward showReward;

    /// <summary>
    /// Static, so one flag is shared by every instance. It is set in ShowReward, read by
    /// IsShowingMsg, and cleared on claim or when the object is destroyed.
    /// </summary>
    public static bool showingReward;

    public void ShowReward(Reward reward)
    {

        showReward = reward;
        showingReward = true;
        BringIn();
    }

    public void OnDestroy()
    {
        showingReward = false;
    }

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            PanelManager.Instance.EnableNavButtons(false);

            if (titleText != null)
            {
                titleText.text = GetRewardTitle();
            }

            if (rewardAmountText != null)
            {
                // The amount comes from the reward type through Reward.GetRewardAmount;
                // OnClaimReward computes it again in the same way when paying out.
                rewardAmountText.text = GetRewardAmount().ToString();
            }
        }
    }

    string GetRewardTitle()
    {
        switch(showReward.rewardtype)
        {
            case Reward.RewardType.Daily:
                return ScriptLocalization.RewardDaily;
            case Reward.RewardType.MatchWin:
                return ScriptLocalization.RewardWinBonus;
            case Reward.RewardType.ManagerOfTheMonth:
                return ScriptLocalization.RewardManagerOfTheMonth;
            case Reward.RewardType.HitSeasonTarget:
                return ScriptLocalization.RewardHitSeasonTarget;
            case Reward.RewardType.Promotion:
                return ScriptLocalization.RewardPromotion;
            case Reward.RewardType.WinLeague:
                return ScriptLocalization.RewardWinLeague;
            case Reward.RewardType.WinMinorCup:
                // Minor and major cup wins share the same title.
                return ScriptLocalization.RewardCupWin;
            case Reward.RewardType.WinMajorCup:
                return ScriptLocalization.RewardCupWin;
            case Reward.RewardType.WinChampionsLeague:
                return ScriptLocalization.RewardChampionsLeagueWin;
            case Reward.RewardType.ReturnBonus:
                return ScriptLocalization.RewardReturnBonus;
            case Reward.RewardType.MatchDraw:
                return ScriptLocalization.RewardDrawBonus;
            case Reward.RewardType.MonthlyWage:
                return ScriptLocalization.MonthlySalary;
        }
        // Reward types without a case get an empty title.
        return "";
    }

    int GetRewardAmount()
    {
        return Reward.GetRewardAmount(showReward.rewardtype);
    }

    public void OnClaimReward()
    {
        // The coins are recomputed from the type at claim time rather than read from the displayed
        // label.
        DataManager.Instance.CurrentUser.AddCoins(GetRewardAmount(), true);

        Dismiss();

        PanelManager.Instance.EnableNavButtons(true);

        // The flag is cleared before the next ticker message is requested, so that message does
        // not see a reward still showing.
        showingReward = false;
        TickerTapeList.ShowNextMessage();
    }

    public bool IsShowingMsg()
    {
        return showingReward;
    }
}
