/// <summary>
/// A club's place in a group of a European competition, with its group record
/// </summary>
public class CupEntry
{
    public Club _club;
    public LeagueInfo _info = new LeagueInfo();

    public CupEntry(Club club)
    {
        _club = club;
    }
}
