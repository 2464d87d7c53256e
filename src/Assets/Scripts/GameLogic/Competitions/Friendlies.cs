/// <summary>
/// Pre-season and arranged friendlies (competition "F"): no standings, no extra time, the home club keeps the gate
/// </summary>
public class Friendlies : Competition
{
    public Friendlies()
    {
        _compID = "F";
    }

    /// <summary>
    /// A friendly counts towards no table or draw, so its result moves nothing on
    /// </summary>
    public override void ReportMatchResult(Fixture fixture)
    {
    }

    /// <summary>
    /// A friendly makes no competition news
    /// </summary>
    public override void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
    }

    public override bool GoToExtraTime(Fixture fixture)
    {
        return false;
    }

    public override int GetRevenueType(Fixture fixture)
    {
        return 0;
    }
}
