/*
 * Shows one achievement row and lets the player claim its reward once. SetAchievement must run
 * first: it caches the reward type and amount, resets the row to white with the claim button
 * disabled, and fills in the icon, instructions and reward text. SetCompleted then either enables
 * the claim button (reward still pending) or shows the completed label and turns the row green.
 * OnRewardClaimed grants coins or a tactical rating change, marks the award as given in the
 * current user's data, and re-runs SetCompleted so the row switches to its completed look.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementEntry : MonoBehaviour {
    public Image icon;
    public Text howToObtain;
    public Text standardRewardText;
    public Text coinRewardText;
    public Image coin;
    public Button rewardButton;

    public Sprite achievementSprite;

    Image btnImage;
    AchievementManager.Achievement achievement;
    AchievementManager.AchievementRewardType rewardType;
    float rewardAmount;
    bool completed;
    bool rewardClaimed;

    /// <summary>
    /// btnImage is looked up only here, so SetCompleted's green tint works only after this call.
    /// </summary>
    public void SetAchievement(AchievementManager.Achievement achievementType) {
        btnImage = GetComponent <Image>();
        if(btnImage != null) {
            btnImage.color = new Color(1, 1, 1);
        }

        achievement = achievementType;
        rewardType = AchievementManager.Instance.GetAchievementRewardType(achievementType);
        rewardAmount = AchievementManager.Instance.GetAchievementRewardAmount(achievementType);
        completed = false;
        rewardClaimed = false;
        rewardButton.interactable = false;

        icon.sprite = achievementSprite;
        howToObtain.text = AchievementManager.Instance.GetAchievementObtainString(achievementType);

        switch(rewardType) {
            case AchievementManager.AchievementRewardType.Coins:
                coin.gameObject.SetActive(true);
                standardRewardText.text = string.Empty;
                // Coin amounts are truncated to int for display, e.g. 12.7 shows as "12".
                coinRewardText.text = ((int)rewardAmount).ToString();
                break;
            case AchievementManager.AchievementRewardType.Tactical:
                coin.gameObject.SetActive(false);
                standardRewardText.text = "Tactical +"+rewardAmount.ToString();
                coinRewardText.text = string.Empty;
                break;
            case AchievementManager.AchievementRewardType.None:
            default:
                coin.gameObject.SetActive(false);
                standardRewardText.text = string.Empty;
                coinRewardText.text = string.Empty;
                break;
        }
    }

    public void OnRewardClaimed() {
        // The per-user achievementAwardGiven flag, indexed by the achievement's enum value, is
        // what prevents a second payout; the local rewardClaimed flag only records that this row
        // made the payout.
        if (completed && !DataManager.Instance.CurrentUser.achievementAwardGiven[(int)achievement]) {
            switch (rewardType) {
                case AchievementManager.AchievementRewardType.Coins:
                    DataManager.Instance.CurrentUser.AddCoins((int)rewardAmount, true);
                    RewardsList.NewReward(Reward.RewardType.Achievement, (int)achievement, -1);
                    break;
                case AchievementManager.AchievementRewardType.Tactical:
                    DataManager.Instance.CurrentUser.AdjustManagerialRating((int)rewardAmount);
                    RewardsList.NewReward(Reward.RewardType.Achievement, (int)achievement, -1);
                    break;
            }
            DataManager.Instance.CurrentUser.achievementAwardGiven[(int)achievement] = true;
            rewardClaimed = true;
            rewardButton.interactable = false;
            // Now that the flag is set, SetCompleted takes its else branch, replacing the reward
            // text with the completed label and tinting the row green.
            SetCompleted(completed);
        }
    }

    public string GetAchievementID() {
        return AchievementManager.Instance.GetAchievementID(this.achievement);
    }

    public void SetCompleted(bool isCompleted) {
        completed = isCompleted;
        if(completed) {
            // Achievements with no reward, or whose award was already given, go straight to the
            // completed look without enabling the button.
            if(rewardType != AchievementManager.AchievementRewardType.None && !DataManager.Instance.CurrentUser.achievementAwardGiven[(int)achievement]) {
                rewardButton.interactable = true;
                howToObtain.text = AchievementManager.Instance.GetAchievementWonString(achievement);
            } else {
                coin.gameObject.SetActive(false);
                standardRewardText.text = I2.Loc.ScriptLocalization.AchievementCompleted;
                coinRewardText.text = string.Empty;

                if(btnImage != null) {
                    btnImage.color = new Color(0, 1, 0);
                }
            }
        }
    }

    /// <summary>
    /// Reads the saved user data, so it stays true across sessions; RewardJustClaimed is true only
    /// if this entry paid out since its last SetAchievement.
    /// </summary>
    public bool RewardAlreadyClaimed() {
        return DataManager.Instance.CurrentUser.achievementAwardGiven[(int)achievement];
    }

    public bool RewardJustClaimed() {
        return rewardClaimed;
    }

    public bool AchievementCompleted() {
        return completed;
    }
}
