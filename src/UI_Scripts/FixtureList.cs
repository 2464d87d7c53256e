using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The scrolling list of fixtures behind the fixtures and results screen and the post-match results:
/// FixtureEntry rows, with a round divider (a Fixture with GameID -500) before each named cup round
/// </summary>
public class FixtureList : ManagedScrollList
{
    private const int DividerID = -500;

    /// <summary>
    /// Shows a competition's fixtures, or the user's club's fixtures (in one competition, or in all when compID is empty)
    /// </summary>
    public void OnChangeLeague(string compID, bool myClubOnly)
    {
        List<Fixture> fixtures;
        if (myClubOnly)
        {
            fixtures = FixtureManager.GetAllFixturesForClub(GameController.Instance.GetMyClub());
            if (fixtures == null)
            {
                fixtures = new List<Fixture>();
            }
            if (!string.IsNullOrEmpty(compID))
            {
                fixtures = fixtures.FindAll(f => f.CompetitionID == compID);
            }
        }
        else
        {
            fixtures = FixtureManager.GetAllFixturesForCompetition(compID);
        }

        fixtures = fixtures.OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();

        if (!myClubOnly)
        {
            fixtures = AddRoundDividers(fixtures);
        }

        SetListData(fixtures);
    }

    /// <summary>
    /// Shows today's fixtures of a competition (the day's results after the user's match)
    /// </summary>
    public void SetCompetitionID(string compID)
    {
        List<Fixture> fixtures = FixtureManager.GetFixturesForCompetitionForDate(compID, DateManager.GetDate()).OrderBy(f => f.GameID).ToList();
        SetListData(fixtures);
    }

    private List<Fixture> AddRoundDividers(List<Fixture> fixtures)
    {
        List<Fixture> withDividers = new List<Fixture>();
        int lastRound = -1;
        for (int i = 0; i < fixtures.Count; i++)
        {
            if (fixtures[i].Round != lastRound)
            {
                lastRound = fixtures[i].Round;
                if (!string.IsNullOrEmpty(CompetitionManager.GetRoundName(fixtures[i].CompetitionID, fixtures[i].Round)))
                {
                    Fixture divider = new Fixture();
                    divider.GameID = DividerID;
                    divider.CompetitionID = fixtures[i].CompetitionID;
                    divider.Round = fixtures[i].Round;
                    withDividers.Add(divider);
                }
            }
            withDividers.Add(fixtures[i]);
        }
        return withDividers;
    }
}
