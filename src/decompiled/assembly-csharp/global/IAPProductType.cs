/*
 * Kinds of in-app purchase product: consumable, non-consumable, subscription.
 */
namespace EasyMobile
{
	public enum IAPProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}
}
