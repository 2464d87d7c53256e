// PreferredPlaystyle 1..4 (SquadController: 1 Possession, 2 Direct, 3 LongBall, 4 Counter;
// MatchChangesPanel: dropdown value + 1); GetSquadsPrefferedPlayStyle starts from 5 = max.
public enum PlayStyle
{
    Possession = 1,
    Direct,
    LongBall,
    Counter,
    max
}
