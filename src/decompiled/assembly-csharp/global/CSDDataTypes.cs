/*
 * Lists the ad networks, with None as the zero default.
 */
namespace EasyMobile
{
	public enum AdNetwork
	{
		None,
		AdColony,
		AdMob,
		Chartboost,
		Heyzap,
		UnityAds
	}
}
