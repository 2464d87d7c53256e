/// <summary>
/// Where a bid for a player stands: none, fee accepted, or wages proposed.
/// </summary>
public enum PlayerBidState
{
    none,
    feeAccepted,
    wagesProposed
}
