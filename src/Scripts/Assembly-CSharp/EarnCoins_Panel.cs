/*
 * Shows the reward amount for each social action and hides the button of each reward already
 * received. When the manager brings the panel in, it subscribes UpdateActiveButtons to
 * SocialManager.RewardsUpdated. When the manager dismisses the panel, it unsubscribes, so these
 * two calls must stay paired. The remaining public methods forward button presses to SocialManager
 * or open a web page.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class EarnCoins_Panel : BasePanel
{


	public Text FBShareReward;
	public Text FBInviteReward;
	public Text TwitterFollowReward;
	public Text TwitterShareReward;
	
	public GameObject FBShareButton;
	public GameObject FBInviteButton;
	public GameObject TwitterFollowButton;
	public GameObject TwitterShareButton;
	
	
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			FBShareReward.text = SocialManager.Instance.FBShareReward.ToString();
			FBInviteReward.text = SocialManager.Instance.FBInviteReward.ToString();
			TwitterFollowReward.text = SocialManager.Instance.TwitterFollowReward.ToString();
			TwitterShareReward.text = SocialManager.Instance.TwitterShareReward.ToString();
			SocialManager.CheckDate();
			
			SocialManager.RewardsUpdated += new Action(UpdateActiveButtons);
			// Refreshes the buttons at once instead of waiting for the event to fire.
			UpdateActiveButtons();
		}
	}

	void UpdateActiveButtons()
	{
		FBShareButton.SetActive(!SocialManager.s_receivedFBShareReward);
		FBInviteButton.SetActive(!SocialManager.s_receivedFBInviteReward);
		TwitterFollowButton.SetActive(!SocialManager.s_receivedTwitterFollowReward);
		TwitterShareButton.SetActive(!SocialManager.s_receivedTwitterShareReward);
	}

	public override void Dismiss(bool calledByManager)
	{
		base.Dismiss(calledByManager);
		
		if(calledByManager)
		{
			// Removing a newly built delegate still works because delegate equality compares
			// target and method. Without this line the closed panel would keep receiving updates.
			SocialManager.RewardsUpdated -= new Action(UpdateActiveButtons);
		}
		
	}
	

	public void FBShare()
	{
		SocialManager.Instance.FacebookShareLink("http://www.example-game.example");
	}

	public void FBInvite()
	{
		SocialManager.Instance.FBInviteFriends();
	}

	public void TwitterFollow()
	{
		SocialManager.Instance.TwitterCheckFollowers();
	}

	public void TwitterShare()
	{
		SocialManager.Instance.Tweet();
	}

	public void FBLike()
	{
		Application.OpenURL("https://www.facebook.com/examplegame/");
	}	
}
