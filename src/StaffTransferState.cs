/// <summary>
/// Stage a staff transfer deal has reached: fee accepted, or wages proposed.
/// </summary>
public enum StaffTransferState
{
    feeAccepted,
    wagesProposed
}
