/// <summary>
/// Finishing targets a season can be set, listed from Title down to AvoidRelegation.
/// </summary>
public enum ExpectedFinish
{
    Title,
    Win,
    TopFour,
    QualifyEuropa,
    Promotion,
    Playoffs,
    UpperMid,
    MidTable,
    LowerMid,
    AvoidRelegation
}
