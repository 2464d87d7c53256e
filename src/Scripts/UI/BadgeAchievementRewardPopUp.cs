/*
 * Shows a pop-up for a single reward: either a coaching badge or an achievement reward of coins or
 * tactical points. ShowReward stores the reward and raises the static showingReward flag before
 * bringing the panel in. The manager-driven BringIn then turns off the navigation buttons and
 * switches the visible award objects and texts by reward type. OnClaimReward dismisses the pop-up,
 * turns the navigation buttons back on, clears the flag and asks TickerTapeList for its next
 * message.
 */
using UnityEngine;

public class BadgeAchievementRewardPopUp : BasePanel {

	public GameObject achievementAward;
	public UnityEngine.UI.Image achievementIcon;
	public UnityEngine.UI.Text title;

	public GameObject coinAward;
	public GameObject tacticalAward;
	public GameObject badgeAward;

	public UnityEngine.UI.Text coinAwardAmount;
	public UnityEngine.UI.Text tacticalAwardAmount;
	public UnityEngine.UI.Text badgeName;

	//----------------------------------------------

	private Reward showReward;

	/// <summary>
	/// Static, so it is shared by every instance and read through IsShowingMsg. OnClaimReward and
	/// OnDestroy both reset it to false.
	/// </summary>
	public static bool showingReward;

	//----------------------------------------------

	public void ShowReward (Reward reward) {

		// The reward is stored before BringIn is called so that the setup in BringIn(bool) has it
		// to read.
		showReward = reward;
		showingReward = true;
		BringIn();
	}

	public void OnDestroy() {
		
		showingReward = false;
	}

    //----------------------------------------------

	public override void BringIn(bool calledByManager) {
		
		base.BringIn (calledByManager);

		if (calledByManager) {

			PanelManager.Instance.EnableNavButtons(false);

			// For a badge, extraRewardInfo is passed on as a coaching level. For an achievement,
			// it is cast to AchievementManager.Achievement and used for the title, the reward type
			// and the reward amount.
			switch (showReward.rewardtype) {

			case Reward.RewardType.Badge:

				achievementAward.SetActive(false);
				badgeAward.SetActive(true);

				title.text = string.Empty;

				badgeName.text = Staff.GetCoachingStringForLevel(showReward.extraRewardInfo);
				break;

			case Reward.RewardType.Achievement:

                float rewardAmount = AchievementManager.Instance.GetAchievementRewardAmount((AchievementManager.Achievement)showReward.extraRewardInfo);

				achievementAward.SetActive(true);
				badgeAward.SetActive(false);

				title.text =  AchievementManager.Instance.GetAchievementWonString((AchievementManager.Achievement)showReward.extraRewardInfo);  

				switch (AchievementManager.Instance.GetAchievementRewardType((AchievementManager.Achievement)showReward.extraRewardInfo)) {

				case AchievementManager.AchievementRewardType.Coins:
						
					coinAward.SetActive(true);
					tacticalAward.SetActive(false);
				
					// Coins are shown as a truncated integer, so 150.7 gives "150". The tactical
					// amount below keeps the float text, for example "Tactical +2.5".
					coinAwardAmount.text = ((int)rewardAmount).ToString();
					break;

                    case AchievementManager.AchievementRewardType.Tactical:

                        coinAward.SetActive(false);
                        tacticalAward.SetActive(true);

                        tacticalAwardAmount.text = "Tactical +" + rewardAmount.ToString();
                        break;
                    }
                break;
			}
		}
	}

	public bool IsShowingMsg () {
		return showingReward;
	}
	
	//----------------------------------------------

	public void OnClaimReward () {

		Dismiss();
        // Turns back on the navigation buttons that the manager-driven BringIn turned off.
        PanelManager.Instance.EnableNavButtons(true);

        // we are showing the next message
        showingReward = false;
		// The flag is already false when the next message is requested.
		TickerTapeList.ShowNextMessage ();
	}
}
