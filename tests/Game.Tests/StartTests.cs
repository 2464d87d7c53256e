using System.Linq;
using Xunit;

// The start: a new game from the starting world, as the host's "new" does it.
public class StartTests
{
    [Fact]
    public void NewGameTakesTheClubOnTheSeventhOfJune()
    {
        string status = HostGame.Run("new Sallormar Rovers");
        Assert.StartsWith("[Thu 7 Jun 2018] Game Hub | Sallormar Rovers", status);
        Assert.Equal("Sallormar Rovers", GameController.Instance.GetMyClub().ClubName);
    }

    [Fact]
    public void AnUnknownClubIsRefusedAndNothingChanges()
    {
        HostGame.Run("new Sallormar Rovers");
        string status = HostGame.Run("new Nowhere Athletic");
        Assert.Contains("no club named 'Nowhere Athletic'", status);
        Assert.Equal("Sallormar Rovers", GameController.Instance.GetMyClub().ClubName);
    }

    [Fact]
    public void ALeagueMatchLeftOnTheWayInIsLostAndTheGameLoads()
    {
        HostGame.Run("new Sallormar Rovers");
        Fixture first = FixtureManager.GetAllFixturesForClub(GameController.Instance.GetMyClub())
            .Where(f => f._fixtureType == FixtureType.League).OrderBy(f => f._matchDate).First();
        DateManager.SetDate(first._matchDate);
        Assert.Contains("match day", MatchTests.ToMatchDay());
        Assert.Contains("Match Day", HostGame.Run("advance"));

        // the app is closed on the way into the match and started again: the save loads, the day's advance settles the match as lost
        Assert.Contains("Game Hub", HostGame.Run("load"));
        HostGame.Run("advance 1");
        Club myClub = GameController.Instance.GetMyClub();
        Fixture lost = FixtureManager.GetAllFixturesForClub(myClub).Single(f => f._fixtureType == FixtureType.League && f._matchDate == first._matchDate);
        Assert.True(lost._played);
        Assert.NotEqual(myClub, lost.GetWinner());
        Assert.NotNull(lost.GetWinner());
    }

    [Fact]
    public void TheSeasonsTvMoneyMailNamesTheClubsShareAndWhatFirstAndLastEarn()
    {
        HostGame.Run("new Sallormar Rovers", "advance");
        Club myClub = GameController.Instance.GetMyClub();
        int share = (int)myClub._financeController._tvMoney;
        string mail = string.Empty;
        for (int k = 1; k <= 10 && !mail.Contains("TV money"); k++)
        {
            mail = HostGame.Run("open MailBox_Panel", "press EmailEntry#" + k + " Pressed", "show MailDisplay_Panel");
        }
        Assert.Contains("The league shares " + Utils.GetFormattedCurrency(share * myClub.GetCurrentLeague().GetTeamCount()) + ", our share is " + Utils.GetFormattedCurrency(share), mail);
        Assert.Contains("finishing first earns " + Utils.GetFormattedCurrency(share), mail);
    }
}
