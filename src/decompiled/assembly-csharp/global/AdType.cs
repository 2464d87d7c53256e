/*
 * Names the three ad formats: banner, interstitial and rewarded.
 */
namespace EasyMobile
{
	public enum AdType
	{
		Banner,
		Interstitial,
		Rewarded
	}
}
