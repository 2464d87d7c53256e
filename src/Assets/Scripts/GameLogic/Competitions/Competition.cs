/// <summary>
/// Base of every competition a fixture can belong to (League, CupData, ChampionsLeague, EuropaLeague, Friendlies).
/// Holds the identity of the competition and the hooks CompetitionManager calls when a fixture is played.
/// </summary>
public abstract class Competition
{
    public string _compID;
    public string _displayName;
    public string _displayNameShort;
    public Country _country;
    public int _tier;

    /// <summary>
    /// The name shown for this competition: the name the user set in the editor, otherwise its own name
    /// </summary>
    public string Name()
    {
        string userSet = CompetitionManager.GetUserSetCompetitionName(_compID);
        if (!string.IsNullOrEmpty(userSet))
        {
            return userSet;
        }
        return _displayName;
    }

    /// <summary>
    /// The short name shown in lists: the name the user set in the editor, otherwise its own short name
    /// </summary>
    public string ShortName()
    {
        string userSet = CompetitionManager.GetUserSetCompetitionName(_compID);
        if (!string.IsNullOrEmpty(userSet))
        {
            return userSet;
        }
        return _displayNameShort;
    }

    /// <summary>
    /// Records a played fixture in the competition's standings and moves the competition on
    /// </summary>
    public abstract void ReportMatchResult(Fixture fixture);

    /// <summary>
    /// Knock-out news for the user's club: a final won or lost, a semi-final exit, or going out to a much lower ranked club
    /// </summary>
    public virtual void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
        Club ourClub = GameController.Instance.GetMyClub();
        if (ourClub == null || opponent == null)
        {
            return;
        }

        int roundCount = CompetitionManager.GetRoundCount(fixture.CompetitionID);

        if (fixture.Round == roundCount)
        {
            if (result == 1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, ourClub.ClubID, fixture.CompetitionID, -1, 1);
            }
            else if (result == -1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
            }
            return;
        }

        if (fixture.Replay < 0)
        {
            return;
        }

        // second leg: work out who went out over both legs
        Fixture firstLeg = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);
        if (firstLeg == null)
        {
            return;
        }

        int homeAgg = fixture._homeScore + firstLeg._awayScore;
        int awayAgg = fixture._awayScore + firstLeg._homeScore;
        Club loser = null;
        if (homeAgg > awayAgg)
        {
            loser = fixture._awayTeam;
        }
        else if (awayAgg > homeAgg)
        {
            loser = fixture._homeTeam;
        }

        if (loser != ourClub)
        {
            return;
        }

        if (fixture.Round == roundCount - 1)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup, -1, fixture.CompetitionID, -1, 1);
        }
        else if (ourRank < opponentRank - 10)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam, -1, fixture.CompetitionID, -1, 1);
        }
    }

    /// <summary>
    /// Knock-out rule: a second leg whose aggregate is level, or a drawn final, goes to extra time
    /// </summary>
    public virtual bool GoToExtraTime(Fixture fixture)
    {
        if (fixture.Replay >= 0)
        {
            Fixture firstLeg = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);
            if (firstLeg == null)
            {
                return false;
            }
            return fixture._homeScore + firstLeg._awayScore == fixture._awayScore + firstLeg._homeScore;
        }

        if (fixture.Round == CompetitionManager.GetRoundCount(fixture.CompetitionID))
        {
            return fixture._homeScore == fixture._awayScore;
        }

        return false;
    }

    /// <summary>
    /// How the gate is shared: 0 home league gate, 1 cup gate shared with the visitors, 2 final at a neutral ground
    /// </summary>
    public virtual int GetRevenueType(Fixture fixture)
    {
        if (fixture.Round == CompetitionManager.GetRoundCount(fixture.CompetitionID))
        {
            return 2;
        }
        return 1;
    }
}
