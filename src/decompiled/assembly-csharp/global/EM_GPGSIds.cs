/// <summary>
/// Holds one string constant for the reputation leaderboard identifier.
/// </summary>
public static class EM_GPGSIds
{
	public const string leaderboard_reputation = "YOUR_LEADERBOARD_ID";
}
