/*
 * Rewarded ad networks, with None as the zero default.
 */
namespace EasyMobile
{
	public enum RewardedAdNetwork
	{
		None,
		AdColony,
		AdMob,
		Chartboost,
		Heyzap,
		UnityAds
	}
}
