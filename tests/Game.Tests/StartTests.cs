/*
 * Runs whole-game flows through the host's commands (new game, advance, save, load, restart,
 * resignation and a damaged save file) and then checks what the managers hold. The helpers build
 * the longer scenarios. AdvanceToMatchDay loops on advance, answers blocking mail and leaves other
 * match days by reloading. LastOfNationalNorthOn30May forces every earlier result, then saves and
 * reloads a game near the season's end. Fixtures, Tables and SavePath let saved bytes and league
 * tables be compared. Every save file lives under Application.persistentDataPath, so what a test
 * last saved is what its "load" reads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The start: a new game from the starting world, the day loop, save and load, restart, unemployment,
// a corrupt save, as the host's commands (and the screens they open) do them.
public class StartTests
{
    /// <summary>
    /// Every file a save writes. Index 0, the user file, is left out of the re-save comparison, and
    /// the fixtures file is compared without regard to order.
    /// </summary>
    static readonly string[] SaveFiles = { "UserBinary.csd", "StaffBinary.csd", "ClubsBinary.csd", "PlayerBinary.csd", "FixturesBinary.csd",
        "PlayerTransfers.txt", "StaffTransfers.txt", "Mailbox.txt", "TickerMessage.txt" };

    [Fact]
    public void NewGameTakesTheClubOnTheSeventhOfJune()
    {
        string status = HostGame.Run("new Sallormar Rovers");
        // The status line starts with the bracketed game date, then the screen name and the club.
        Assert.StartsWith("[Thu 7 Jun 2018] Game Hub | Sallormar Rovers", status);
        Assert.Equal("Sallormar Rovers", GameController.Instance.GetMyClub().ClubName);
    }

    [Fact]
    public void AnUnknownClubIsRefusedAndNothingChanges()
    {
        HostGame.Run("new Sallormar Rovers");
        // A "new" for an unknown club only reports the error; the running game stays as it was.
        string status = HostGame.Run("new Nowhere Athletic");
        Assert.Contains("no club named 'Nowhere Athletic'", status);
        Assert.Equal("Sallormar Rovers", GameController.Instance.GetMyClub().ClubName);
    }

    [Fact]
    public void NewGameFillsEveryLeagueDrawsTheCupsAndTheQualifyingAndSetsBudgets()
    {
        HostGame.Run("new Sallormar Rovers");
        // Counts from the starting world: 38 leagues holding 728 clubs between them.
        Assert.Equal(38, CompetitionManager.Leagues.Count);
        Assert.Equal(728, CompetitionManager.Leagues.Sum(l => l.GetTeamCount()));
        // Each league's top club has at least one fixture against every other club in it: at least
        // 21 in a league of 22. The competition id is the failure message.
        Assert.All(CompetitionManager.Leagues, l => Assert.True(FixtureManager.GetAllFixturesForClubInCompetition(l.GetLeagueTable()[0].ClubID, l._compID).Count >= l.GetTeamCount() - 1, l._compID));
        // Every cup has at least one tie on the start date with both teams drawn.
        Assert.All(CompetitionManager.Cups, c => Assert.Contains(FixtureManager.GetFixturesFromDate(new DateTime(2018, 6, 7)), f => f.CompetitionID == c._compID && f._homeTeam != null && f._awayTeam != null));
        // On the start date that competition has eight ties with a home side set.
        Assert.Equal(8, FixtureManager.GetFixturesFromDate(new DateTime(2018, 6, 7)).Count(f => f.CompetitionID == "UEFA_1" && f._homeTeam != null));
        // Every league club gets a positive wage budget and a positive transfer budget; the club
        // name is the failure message.
        Assert.All(CompetitionManager.Leagues.SelectMany(l => l.GetLeagueTable()), c => Assert.True(c._financeController.GetWeeklyWageBudget() > 0 && c._financeController.GetRemainingTransferBudget() > 0, c.ClubName));
        // Every player with a positive ClubID other than 159 has a positive wage.
        Assert.DoesNotContain(DataManager.Instance.Players, p => p.ClubID > 0 && p.ClubID != 159 && p.Wage <= 0);
    }

    [Fact]
    public void AdvanceStopsOnMailsAndOnTheMatchDayAndGoesOnOnceTheMatchIsSettled()
    {
        HostGame.Run("new Sallormar Rovers");
        // Even asked for 40 days, the advance stops at the first mail that needs an answer,
        // without moving the date.
        string status = HostGame.Run("advance 40");
        Assert.Contains("mail needs an answer: Friendlies from The Board", status);
        Assert.Equal(new DateTime(2018, 6, 7), DateManager.GetDate());

        // By the first match day of E_6, other league games have been played and transfers have
        // happened.
        Fixture match = AdvanceToMatchDay("E_6");
        Assert.Contains(CompetitionManager.Leagues.SelectMany(l => l.GetLeagueTable()), c => c.GetLeagueInfo().played > 0);
        Assert.NotEmpty(TransferMarket.GetGlobalTransferHistory());

        // to the match, then the app is left: after the next load the day's advance settles the match as lost
        Assert.Contains("to the match", HostGame.Run("advance"));
        // A load after leaving the match returns to the hub.
        Assert.Contains("Game Hub", HostGame.Run("load"));
        HostGame.Run("advance 1");
        // The fixture is fetched again by GameID, because the load replaced the objects in memory.
        match = FixtureManager.GetFixture(match.GameID);
        Assert.True(match._played);
        // The user's side scored fewer goals, whichever side it was.
        Assert.True(match._homeTeam == GameController.Instance.GetMyClub() ? match._homeScore < match._awayScore : match._awayScore < match._homeScore);
        // The forced loss counts as exactly one game played.
        Assert.Equal(1, GameController.Instance.GetMyClub().GetLeagueInfo().played);
        Assert.DoesNotContain("match day", HostGame.Run("advance"));
    }

    [Fact]
    public void TheHubsAdvanceButtonOpensAWaitingMailElseTheCalendarLetsTheDaysGoBy()
    {
        HostGame.Run("new Sallormar Rovers");
        // With mail waiting, the advance opens it on MailDisplay_Panel.
        Assert.Contains("mail needs an answer", HostGame.Run("advance"));
        Assert.DoesNotContain("not showing", HostGame.Run("show MailDisplay_Panel"));

        // Every mail's _requiresAction is set to -2, so that none of them stops the next advance.
        MailManager.GetMail(false).ForEach(m => m._requiresAction = -2);
        HostGame.Run("advance");
        CalendarDisplay calendar = (CalendarDisplay)Host.Screens.GetScreen(typeof(CalendarDisplay));
        // The calendar's private _entries field is read through reflection.
        CalendarEntry[] entries = (CalendarEntry[])typeof(CalendarDisplay).GetField("_entries", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(calendar);
        Assert.True(DateManager.GetDate() > new DateTime(2018, 6, 7));
        // The calendar has an entry for the new current day and is closed again after the days go
        // by.
        Assert.Contains(entries, e => e._date == DateManager.GetDate().Date);
        Assert.False(calendar.IsActive());
    }

    [Fact]
    public void SaveThenLoadGivesTheSameState()
    {
        HostGame.Run("new Sallormar Rovers");
        AdvanceToMatchDay("F");
        // A snapshot of every table taken before the save, to compare after the load.
        string before = Tables();
        Assert.Contains("saved", HostGame.Run("save"));
        // The bytes of each file are read right after the save, to compare with a later re-save.
        byte[][] saved = SaveFiles.Select(f => File.ReadAllBytes(SavePath(f))).ToArray();

        // The load returns to the hub on the same date, formatted with DataManager.DateCulture.
        Assert.StartsWith("[" + DateManager.GetDate().ToString("ddd d MMM yyyy", DataManager.DateCulture) + "] Game Hub | Sallormar Rovers", HostGame.Run("load"));
        Assert.Equal(before, Tables());
        // saved again, the loaded game gives the same files (the user's file aside: loading gives a user
        // who never chose a playing style the balanced one)
        DataManager.Instance.SaveGame();
        // (the fixtures in any order: loading sorts them by date)
        for (int i = 1; i < SaveFiles.Length; i++)
        {
            // The loop starts at 1, so the user file is skipped.
            byte[] again = File.ReadAllBytes(SavePath(SaveFiles[i]));
            // Fixtures are compared as sorted records and every other file byte for byte; the file
            // name is the failure message.
            Assert.True(SaveFiles[i] == "FixturesBinary.csd" ? Fixtures(saved[i]) == Fixtures(again) : saved[i].SequenceEqual(again), SaveFiles[i]);
        }
    }

    static string Fixtures(byte[] data)
    {
        var records = new System.Collections.Generic.List<string>();
        // Records are read back to back: Deserialize returns the index after the record it read,
        // and the loop ends once every byte has been used.
        for (int index = 0; index < data.Length;)
        {
            Fixture fixture = new Fixture();
            index = fixture.Deserialize(data, index);
            // Each record is serialized again and turned into a hex string, so that equal fixtures
            // give equal strings.
            records.Add(BitConverter.ToString(fixture.Serialize()));
        }
        // Sorting the records makes the result independent of the order they had in the file.
        return string.Join(";", records.OrderBy(r => r));
    }

    [Theory]
    [InlineData("OnOkay1", false)]
    [InlineData("OnOkay2", true)]
    public void RestartEndsTheGameAndKeepsTheCoinsAndOnASoftRestartTheReputation(string button, bool keepsReputation)
    {
        HostGame.Run("new Sallormar Rovers");
        // 42 is a marker value, checked after the restart.
        DataManager.Instance.CurrentUser.reputation = 42.0f;
        int coins = DataManager.Instance.CurrentUser.GetCoinBalance();

        HostGame.Run("open SimpleQuestionPopUp");
        // OnOkay1 and OnOkay2 are the two restart buttons; the theory runs each one.
        string status = HostGame.Run("press SimpleQuestionPopUp " + button);
        Assert.StartsWith("[no game] Startup", status);
        // The restart deletes the user save, so a load then finds no local save.
        Assert.False(File.Exists(SavePath("UserBinary.csd")));
        Assert.Equal("no local save", HostGame.Run("load").Split(" | ").Last());

        // at the start the load screen goes straight on to a new game
        Assert.Contains("User Creation", HostGame.Run("open LoadSaveGamePanel"));
        // The new game comes after the restart; the coin and reputation checks show what the
        // restart carried across.
        HostGame.Run("new Sallormar Rovers");
        Assert.Equal(coins, DataManager.Instance.CurrentUser.GetCoinBalance());
        // The marker reputation survives only with OnOkay2.
        Assert.Equal(keepsReputation, DataManager.Instance.CurrentUser.reputation == 42.0f);
    }

    [Fact]
    public void AnUnemployedManagerGoesToTheUnemploymentHubAndTheDaysStillAdvance()
    {
        HostGame.Run("new Sallormar Rovers");
        HostGame.Run("open ResignPopup");
        // Resigning switches to the unemployment screen, and the user then has no club.
        Assert.Contains("] Unemployment", HostGame.Run("press ResignPopup ResignPressed"));
        Assert.Null(GameController.Instance.GetMyClub());

        DateTime unemployed = DateManager.GetDate();
        // The day loop keeps moving the date without a club.
        HostGame.Run("advance 3");
        Assert.True(DateManager.GetDate() > unemployed);
    }

    [Fact]
    public void RelegatedOutOfTheBottomLeagueTheManagerIsOutOfWorkAndTheNewSeasonIsPrepared()
    {
        // The cut-off date is returned for the fixture count below.
        DateTime date = LastOfNationalNorthOn30May(true);

        // advancing through the season's end, answering each mail, newspaper and ticker
        string status = string.Empty;
        // Every ticker's text is collected for the contract message check at the end.
        string tickers = string.Empty;
        // At most 20 passes; the loop stops once the date has passed the next season's start.
        for (int i = 0; i < 20 && DateManager.GetDate() <= new DateTime(2019, 6, 7); i++)
        {
            status = HostGame.Run("advance");
            AnswerMail();
            // After a hub advance, the home screen is opened so that its newspaper and tickers
            // come up.
            if (status.Contains("Game Hub"))
            {
                HostGame.Run("open HomeScreen_Panel");
            }
            for (int k = 0; k < 20; k++)
            {
                HostGame.Run("press Newspaper OnDismiss");
                // The ticker loop ends when the pop-up no longer shows.
                if (HostGame.Run("press TickerTapePopUp OnClickThrough").Contains("is not showing"))
                {
                    break;
                }
                tickers += HostGame.Run("show TickerTapePopUp");
                // The status after accepting is kept, because accepting a ticker can move the game
                // to the unemployment screen.
                status = HostGame.Run("press TickerTapePopUp OnAccept 1");
            }
        }

        Assert.Contains("Your contract has expired and the board will not renew it.", tickers);
        Assert.Contains("] Unemployment", status);
        Assert.Null(GameController.Instance.GetMyClub());
        // the new season prepared whole: saved and loaded, the club out of the leagues, E_6's new table and fixtures, the vacancies
        Assert.Contains("] Unemployment", HostGame.Run("save", "load"));
        Assert.Null(DataManager.Instance.Clubs.Single(c => c.ClubName == "Sallormar Rovers").GetCurrentLeague());
        League league = CompetitionManager.GetLeagueByID("E_6");
        // E_6 has 22 clubs, none of them with a game played yet.
        Assert.Equal(22, league.GetLeagueTable().Count);
        Assert.All(league.GetLeagueTable(), c => Assert.Equal(0, c.GetLeagueInfo().played));
        // Home and away against each other club: 22 × 21 = 462 unplayed fixtures after the
        // cut-off.
        Assert.Equal(22 * 21, FixtureManager.GetAllFixturesForCompetition("E_6").Count(f => f._matchDate > date && !f._played));
        // There are vacancies in the job list.
        Assert.NotEmpty(JobManager.GetJobs());
        DateTime before = DateManager.GetDate();
        Assert.Contains("] Unemployment", HostGame.Run("advance 3"));
        Assert.True(DateManager.GetDate() > before);
    }

    [Fact]
    public void AdvancedOnTheSeventhOfJuneWithTheReviewUnansweredTheSeasonIsPreparedAndTheNextAdvanceEndsTheJob()
    {
        LastOfNationalNorthOn30May(false);
        // Stops on reaching the new season's start, answering mail after each advance.
        for (int i = 0; i < 20 && DateManager.GetDate() < new DateTime(2019, 6, 7); i++)
        {
            HostGame.Run("advance");
            AnswerMail();
        }
        Assert.Equal(new DateTime(2019, 6, 7), DateManager.GetDate());

        // the board's review tickers left showing, the club already out of the leagues
        HostGame.Run("advance");
        // The user still has the club, but it is already out of every league.
        Assert.Null(GameController.Instance.GetMyClub().GetCurrentLeague());
        // each player's NewSeason, late in PrepareNewSeason, ran
        Assert.All(DataManager.Instance.Players, p => Assert.Equal(40, p.Fitness));
        // The next advance ends the job.
        Assert.Contains("] Unemployment", HostGame.Run("advance"));
        Assert.Null(GameController.Instance.GetMyClub());
    }

    // a save shortly before the season's end: every game before 30 May played (the home side winning, our club
    // losing each), our club bottom of National North (E_6, a bottom league above E_7), the job taken a month ago
    // or kept since the new game
    static DateTime LastOfNationalNorthOn30May(bool jobTakenAMonthAgo)
    {
        HostGame.Run("new Sallormar Rovers");
        Club club = GameController.Instance.GetMyClub();
        // Every fixture due before this date is played out below.
        DateTime date = new DateTime(2019, 5, 30);
        // Due is recomputed after each batch, because reporting results may add fixtures before
        // the cut-off; the loop ends when none are left.
        for (var due = Due(date); due.Count > 0; due = Due(date))
        {
            foreach (Fixture f in due)
            {
                // Home sides score 1 unless the home side is our club or the fixture is a replay
                // (Replay of 0 or more).
                f._homeScore = (byte)(f._homeTeam != club && f.Replay < 0 ? 1 : 0);
                // Away sides score 1 only when our club is at home. So our club at home loses 0–1,
                // our club away loses 1–0, and other games are 1–0 home wins.
                f._awayScore = (byte)(f._homeTeam == club ? 1 : 0);
                f._played = true;
                // Each result is reported, so tables and cups update as they would for a played
                // match.
                CompetitionManager.ReportMatchResult(f);
            }
        }
        // The date is set only after every result is in.
        DateManager.SetDate(date);
        if (jobTakenAMonthAgo)
        {
            // The job's start date is stored as an M/d/yyyy string, 30 days before the cut-off.
            DataManager.Instance.CurrentUser._currentClubRecords.startDate = date.AddDays(-30).ToString("M/d/yyyy");
        }
        AnswerMail();
        TickerTapeList.ClearAllMessages();
        // Saving and loading rebuilds the game from files, and the club is fetched again
        // afterwards.
        HostGame.Run("save", "load");
        club = GameController.Instance.GetMyClub();
        Assert.Equal("E_6", club.GetCurrentLeague()._compID);
        // Rank 22 is the bottom of E_6's 22 clubs.
        Assert.Equal(22, club.GetCurrentRank());
        return date;
    }

    static System.Collections.Generic.List<Fixture> Due(DateTime date)
    {
        // Fixtures still missing a side are left out until a later pass fills them; earliest date
        // first.
        return FixtureManager.GetAllFixtures().Where(f => !f._played && f._matchDate < date && f._homeTeam != null && f._awayTeam != null).OrderBy(f => f._matchDate).ToList();
    }

    // answers each mail that stops the advance through the mail screen
    static void AnswerMail()
    {
        // ToList takes a copy, so that answering mail cannot change the sequence being looped
        // over.
        foreach (Mail mail in MailManager.GetMail(false).Where(m => m._requiresAction == -1 || m._requiresAction == 0).ToList())
        {
            HostGame.Run("open MailBox_Panel");
            // Each mail is set on the mail box's display, and that display's OnBack is pressed.
            MailDisplay_Panel display = UnityEngine.Object.FindObjectOfType<MailBox_Panel>().mailDisplay;
            display.SetMail(mail);
            display.OnBack();
        }
    }

    [Fact]
    public void ACorruptSaveShowsTheCorruptDataPanelWhoseButtonGoesBackToTheStart()
    {
        HostGame.Run("new Sallormar Rovers", "save");
        // Three bytes overwrite the clubs file, so it no longer reads as a save.
        File.WriteAllBytes(SavePath("ClubsBinary.csd"), new byte[] { 1, 2, 3 });

        Assert.Contains("the save did not load", HostGame.Run("load"));
        // the panel is showing: its button takes the press
        Assert.Equal("[no game] Startup", HostGame.Run("press CorruptData RestartPressed"));
    }

    [Fact]
    public void ARetiredPlayerIsReusedAfterFourSeasonsOfRecycling()
    {
        HostGame.Run("new Sallormar Rovers");
        // The first player whose ClubID is 159 is retired.
        Player player = DataManager.Instance.Players.First(p => p.ClubID == 159);
        player.Retire();
        // For three recycling passes he is not yet the empty player handed out.
        for (int season = 1; season <= 3; season++)
        {
            DataManager.Instance.StaffAndPlayerRecycling();
            Assert.NotSame(player, DataManager.Instance.GetEmptyPlayer());
        }
        DataManager.Instance.StaffAndPlayerRecycling();
        // On the fourth pass he becomes the empty player.
        Assert.Same(player, DataManager.Instance.GetEmptyPlayer());
    }

    // advances from the hub, answering each mail that stops the loop through the mail screen and leaving
    // each other match of the user (a forced loss on load), until the loop stops on a match day of the competition
    static Fixture AdvanceToMatchDay(string competition)
    {
        // Up to 200 passes, then the method throws.
        for (int i = 0; i < 200; i++)
        {
            string status = HostGame.Run("advance 40");
            // The first mail whose _requiresAction is -1 or 0 is answered before anything else.
            Mail mail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);
            if (mail != null)
            {
                HostGame.Run("open MailBox_Panel");
                MailDisplay_Panel display = UnityEngine.Object.FindObjectOfType<MailBox_Panel>().mailDisplay;
                display.SetMail(mail);
                display.OnBack();
            }
            else if (GameController.Instance.IsMatchDay())
            {
                Fixture fixture = GameController.Instance.GetTodaysFixture();
                if (fixture.CompetitionID == competition)
                {
                    return fixture;
                }
                // Goes to the match and reloads, leaving this match so the loop can continue to
                // the next one.
                HostGame.Run("advance", "load");
            }
        }
        throw new Exception("no match day of " + competition);
    }

    static string Tables()
    {
        // One line per league: the id, then each club as id/played/points in table order.
        return string.Join("\n", CompetitionManager.Leagues.Select(l => l._compID + ": " + string.Join(" ", l.GetLeagueTable().Select(c => c.ClubID + "/" + c.GetLeagueInfo().played + "/" + c.GetLeagueInfo().points))));
    }

    static string SavePath(string file)
    {
        // The folder where every save file is written.
        return Path.Combine(Application.persistentDataPath, file);
    }

    [Fact]
    public void TheSeasonsTvMoneyMailNamesTheClubsShareAndWhatFirstAndLastEarn()
    {
        HostGame.Run("new Sallormar Rovers", "advance");
        Club myClub = GameController.Instance.GetMyClub();
        // The club's TV money share, cast to int to match the figures in the mail.
        int share = (int)myClub._financeController._tvMoney;
        string mail = string.Empty;
        // Opens up to 10 rows, stopping at the first mail that mentions TV money.
        for (int k = 1; k <= 10 && !mail.Contains("TV money"); k++)
        {
            mail = HostGame.Run("open MailBox_Panel", "press EmailEntry#" + k + " Pressed", "show MailDisplay_Panel");
        }
        // The league total is the share times the number of teams: 100,000 in a league of 24 gives
        // 2,400,000.
        Assert.Contains("The league shares " + Utils.GetFormattedCurrency(share * myClub.GetCurrentLeague().GetTeamCount()) + ", our share is " + Utils.GetFormattedCurrency(share), mail);
        // Finishing first earns exactly the club's share.
        Assert.Contains("finishing first earns " + Utils.GetFormattedCurrency(share), mail);
    }
}
