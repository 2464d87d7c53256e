/// <summary>
/// Where a token on the team selection screen sits: eleven, bench or unpicked.
/// </summary>
public enum SelectionState
{
    StartingEleven,
    Substitute,
    Unpicked
}
