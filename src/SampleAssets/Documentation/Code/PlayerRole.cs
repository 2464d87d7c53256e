/// <summary>
/// Four playing roles from goalkeeper to forward, then None.
/// </summary>
public enum PlayerRole
{
    GoalKeeper,
    Defender,
    Midfielder,
    Forward,
    None
}
