/*
 * Holds SFX, an enum naming two sound effects: incommingMail and tweet.
 */
namespace MelriLio_Enums
{
    public enum SFX
    {
        incommingMail,
        tweet
    }
}
