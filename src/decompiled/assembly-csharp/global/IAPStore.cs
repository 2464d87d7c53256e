/*
 * Stores an in-app purchase can target, across several platforms.
 */
namespace EasyMobile
{
	public enum IAPStore
	{
		AmazonApps,
		AppleAppStore,
		GooglePlay,
		MacAppStore,
		SamsungApps,
		WindowsStore
	}
}
