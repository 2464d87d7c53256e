/*
 * Banner ad networks, with explicit values 0, 2 and 4.
 */
namespace EasyMobile
{
	public enum BannerAdNetwork
	{
		None,
		AdMob = 2,
		Heyzap = 4
	}
}
