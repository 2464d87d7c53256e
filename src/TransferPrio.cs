/// <summary>
/// Five transfer priorities, valued 0 for FirstString up to 4 for U23Squad.
/// </summary>
public enum TransferPrio
{
    FirstString,
    FirstStringUpgrade,
    Reserve,
    ReserveUpgrade,
    U23Squad
}
