/*
 * Interstitial ad networks, with None as the zero default.
 */
namespace EasyMobile
{
	public enum InterstitialAdNetwork
	{
		None,
		AdColony,
		AdMob,
		Chartboost,
		Heyzap,
		UnityAds
	}
}
