using System.Linq;
using UnityEngine;
using Xunit;

// The user's match: match day, the live match, full time and back in the hub; then the rules they rest on.
public class MatchTests
{
    // advances to the first match day, answering each mail that stops the day loop (accepting every mail shown)
    static string ToMatchDay()
    {
        string status = string.Empty;
        for (int i = 0; i < 30; i++)
        {
            status = HostGame.Run("advance 40");
            if (status.Contains("match day"))
            {
                return status;
            }
            if (status.Contains("mail needs an answer"))
            {
                HostGame.Run("open MailBox_Panel");
                for (int k = 12; k >= 1; k--)
                {
                    if (!HostGame.Run("press EmailEntry#" + k + " Pressed").Contains("showing"))
                    {
                        HostGame.Run("press MailDisplay_Panel OnAccept", "press MailBox_Panel Dismiss", "open MailBox_Panel");
                    }
                }
                HostGame.Run("press MailBox_Panel Dismiss");
            }
        }
        return status;
    }

    [Fact]
    public void AMatchIsPlayedFromTeamSelectionToTheRoundUpAndRecorded()
    {
        HostGame.Run("new Sallormar Rovers");
        Assert.Contains("match day", ToMatchDay());

        // match day: the team selection with the opponent scouted
        Assert.Contains("Match Day", HostGame.Run("advance"));
        Fixture fixture = GameController.Instance.GetTodaysFixture();
        Club opponent = fixture._homeTeam == GameController.Instance.GetMyClub() ? fixture._awayTeam : fixture._homeTeam;
        string selection = HostGame.Run("show TeamSelection_Panel");
        Assert.Contains("Next up is " + opponent.ClubName, selection);

        // the live match: the clock runs, changes are offered within the friendly's 3 substitutions
        HostGame.Run("press TeamSelection_Panel Confirm", "wait 5");
        Assert.DoesNotContain("0:00", HostGame.Run("show ActiveMatch_Panel"));
        HostGame.Run("press ActiveMatch_Panel MakeChanges_Pressed");
        Assert.Contains("Substitutions left: 3", HostGame.Run("show MatchChangesPanel"));
        HostGame.Run("press MatchChangesPanel Cancel");

        // skip to full time: the result is on the full-time screen and recorded
        HostGame.Run("press ActiveMatch_Panel Skip_Pressed", "wait 2");
        Assert.True(fixture._played);
        string fullTime = HostGame.Run("show EndMatchPanel");
        Assert.Contains(fixture._homeTeam.ClubName.ToUpper() + "\n" + fixture._homeScore + "\n" + fixture._awayTeam.ClubName.ToUpper() + "\n" + fixture._awayScore, fullTime.Replace("\r", ""));

        // the round-up, then back in the hub
        Assert.Contains("Post Match", HostGame.Run("press EndMatchPanel Continue", "wait 2"));
        Assert.Contains("Friendly", HostGame.Run("show PMResults_Panel"));
        Assert.Contains("Game Hub", HostGame.Run("press PMResults_Panel ContinuePressed"));
        Assert.False(GameController.Instance.IsMatchDay());
    }

    [Fact]
    public void TheQuickSimEngineAllowsEachFixtureItsOwnSubstitutions()
    {
        HostGame.Run("new Sallormar Rovers");
        Club myClub = GameController.Instance.GetMyClub();
        Fixture foreignLeague = FixtureManager.GetAllFixtures().First(f => f._fixtureType == FixtureType.League && f._homeTeam != null && f._homeTeam.Country != myClub.Country);
        Fixture homeCup = FixtureManager.GetAllFixtures().First(f => f._fixtureType == FixtureType.DomCup && f._homeTeam != null && f._awayTeam != null && f._homeTeam.Country == myClub.Country);

        MatchEngine engine = new GameObject().AddComponent<MatchEngine>();
        engine.QuickSimFixture(foreignLeague);
        engine.QuickSimFixture(homeCup);
        Assert.Equal(3, engine.GetSubCount());
        Assert.True(homeCup._homeTeam._squadController.GetMatchDaySquad()._stats._subsMade <= 3);
        Object.Destroy(engine.gameObject);
    }

    [Fact]
    public void ADrawnCupTieGoesToExtraTimeAndPenaltiesAndHasAWinner()
    {
        HostGame.Run("new Sallormar Rovers");
        Club myClub = GameController.Instance.GetMyClub();
        MatchEngine engine = new GameObject().AddComponent<MatchEngine>();

        Fixture shootout = null;
        foreach (Fixture fixture in FixtureManager.GetAllFixtures().Where(f => f._fixtureType == FixtureType.DomCup && f._homeTeam != null && f._awayTeam != null
            && f._homeTeam.Country == myClub.Country && f._homeTeam != myClub && f._awayTeam != myClub && f.Replay < 0
            && CompetitionManager.Cups.First(c => c._compID == f.CompetitionID).GetRound(f.Round)._roundType == CupData.RoundType.OneLeg).ToList())
        {
            engine.QuickSimFixture(fixture);
            if (fixture.WentToPenalties())
            {
                shootout = fixture;
                break;
            }
        }
        Object.Destroy(engine.gameObject);

        Assert.NotNull(shootout);
        Assert.NotEqual(shootout._homeScore, shootout._awayScore);
        Assert.NotEqual(shootout._homePenalties, shootout._awayPenalties);
        Assert.Equal(shootout._homePenalties > shootout._awayPenalties ? shootout._homeTeam : shootout._awayTeam, shootout.GetWinner());
    }
}
