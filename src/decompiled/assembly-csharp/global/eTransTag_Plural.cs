/*
 * Plural-form tags for translations: any, zero, one or many.
 */
namespace I2.Loc
{
	public enum eTransTag_Plural
	{
		Any,
		Zero,
		One,
		Many
	}
}
