/// <summary>
/// Kinds of shot: open-play range, crosses, set pieces and rebounds.
/// </summary>
public enum ShotType
{
    ShortShot,
    LongShot,
    Cross,
    Corner,
    Freekick,
    Penalty,
    Rebound
}
