/*
 * Android store choices for in-app purchases, plus NotSpecified.
 */
namespace EasyMobile
{
	public enum IAPAndroidStore
	{
		GooglePlay,
		AmazonAppStore,
		SamsungApps,
		NotSpecified
	}
}
