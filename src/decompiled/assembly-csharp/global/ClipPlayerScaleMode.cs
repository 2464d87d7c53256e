/*
 * Scale modes for a clip player: none, auto height or auto width.
 */
namespace EasyMobile
{
	public enum ClipPlayerScaleMode
	{
		None,
		AutoHeight,
		AutoWidth
	}
}
