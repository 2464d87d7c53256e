namespace SampleClassLibrary
{
    public static class DataController
    {
        // User.Deserialize replaces an unset (0) PreferredPlaystyle with Balanced: no style of Possession..Counter,
        // which Utils.GetPlayingStyleString shows as "Balanced".
        public enum PlayStyleEnum
        {
            Balanced = (int)PlayStyle.max
        }
    }
}
