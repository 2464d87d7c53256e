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
}
