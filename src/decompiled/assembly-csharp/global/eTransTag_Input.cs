/*
 * Input-kind tags for translations: any, PC or touch.
 */
namespace I2.Loc
{
	public enum eTransTag_Input
	{
		Any,
		PC,
		Touch
	}
}
