/// <summary>
/// Per-player match tallies of shots, passes, goals, cards and fouls; the constructor sets start
/// and end times to -1, other counters default to zero or false.
/// </summary>
public class PlayerMatchStats
{
    public ushort _shots;
    public ushort _assists;
    public ushort _successfulPasses;
    public ushort _failedPasses;
    public bool _tookPenalty;
    public byte _goals;
    public byte _yellowCards;
    public byte _redCards;
    public ushort _fouls;
    public short _startTime;
    public short _endTime;

    public PlayerMatchStats()
    {
        _startTime = _endTime = -1;
    }
}
