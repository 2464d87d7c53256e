/*
 * Job pairs a club with an expiry count and keeps the club's ID alongside it.
 */
using Newtonsoft.Json;

public class Job
{
    public Club _club;
    public int _clubID = -1;
    public int _expiry = 56;
    public Job(Club club, int exp)
    {
        _clubID = club.ClubID;
        _club = club;
        _expiry = exp;
    }

}
