/*
 * These tests start a new game as Sallormar Rovers and either read screens through HostGame's show
 * command or play fixtures directly. Play writes a score, marks the fixture played and reports it
 * to CompetitionManager, the way a finished match is reported. Round fetches one round of a
 * competition in date and then GameID order, so its indices are stable. PlayRound settles a whole
 * round: first games end 1-0 at home and linked second legs 0-0, so each first game's home side
 * goes through. The reported results drive tables, ranks, fanbases, cup draws and promotion, which
 * the assertions then read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// Competitions and matches: the day's other matches, fixtures and their mail, cup draws and replays, two-leg ties,
// the Champions League and Europa League, play-offs, promotion and relegation; the tables, brackets and hub screens.
// Results are reported as the match engine reports them (the fixture played, then CompetitionManager.ReportMatchResult).
public class CompetitionTests
{
    /// <summary>
    /// Scores are bytes, so the range is 0 to 255. The fixture is marked played before
    /// ReportMatchResult receives it.
    /// </summary>
    static void Play(Fixture fixture, byte home, byte away)
    {
        fixture._homeScore = home;
        fixture._awayScore = away;
        fixture._played = true;
        CompetitionManager.ReportMatchResult(fixture);
    }

    static List<Fixture> Round(string compID, int round)
    {
        // Runs a new query on each call, so fixtures added since the last call, such as replays or
        // newly drawn ties, are included.
        return FixtureManager.GetAllFixturesForCompetition(compID).FindAll(f => f.Round == round).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
    }

    // every first game won 1-0 at home and every second leg drawn 0-0
    static void PlayRound(string compID, int round)
    {
        // First games, those with Replay < 0, go first. The second loop queries again and plays
        // the linked fixtures, so a tie of 1-0 and then 0-0 goes 1-0 on aggregate to the club that
        // hosted the first game.
        foreach (Fixture f in Round(compID, round).Where(f => f.Replay < 0).ToList())
        {
            Play(f, 1, 0);
        }
        foreach (Fixture f in Round(compID, round).Where(f => f.Replay >= 0).ToList())
        {
            Play(f, 0, 0);
        }
    }

    static Club MyClub()
    {
        return GameController.Instance.GetMyClub();
    }

    #region the jobs

    [Fact]
    public void TheDaysOtherMatchesArePlayedAsTheDaysAdvance()
    {
        // After resigning, the user has no club, and 33 advanced days bring the Unemployment
        // screen. The matches played in that time can only be the other clubs' matches.
        string status = HostGame.Run("new Sallormar Rovers", "open ResignPopup", "press ResignPopup ResignPressed", "advance 33");

        Assert.Contains("Unemployment", status);
        // Fixtures whose teams are not yet drawn have null teams and are left out. All the rest
        // dated before today must be played, including European ones.
        List<Fixture> due = FixtureManager.GetAllFixtures().FindAll(f => f._matchDate.Date < DateManager.GetDate().Date && f._homeTeam != null && f._awayTeam != null);
        Assert.Contains(due, f => f.CompetitionID == "UEFA_1");
        Assert.All(due, f => Assert.True(f._played, f.CompetitionID + " " + f.GameDate + " not played"));
    }

    [Fact]
    public void ANewSeasonHasEveryLeaguesFixturesAndTheFirstOneIsMailed()
    {
        HostGame.Run("new Sallormar Rovers");
        Club club = MyClub();
        League league = club.GetCurrentLeague();

        List<Fixture> leagueGames = FixtureManager.GetAllFixturesForClub(club).FindAll(f => f.CompetitionID == league._compID);
        // A double round robin: with 20 clubs, each plays the 19 others twice, 38 games, 19 of
        // them at home.
        Assert.Equal((league.GetTeamCount() - 1) * 2, leagueGames.Count);
        Assert.Equal(leagueGames.Count / 2, leagueGames.Count(f => f._homeTeam == club));

        Fixture first = FixtureManager.GetNextFixtureForClubInCompetition(club, league._compID);
        // The opening-fixture mail points at its fixture through _value1.
        Assert.Contains(MailManager.GetMail(false), m => m._mailType == Mail.MailType.Fixtures && m._value1 == first.GameID);
    }

    [Fact]
    public void TheLeagueTableShowsTheClubsLeague()
    {
        HostGame.Run("new Sallormar Rovers", "open CompetitionDisplay_Panel");
        string shown = HostGame.Run("show CompetitionDisplay_Panel");

        // The table screen names the club's league and every club in that league's table.
        Assert.Contains(MyClub().GetCurrentLeague().Name(), shown);
        foreach (Club club in MyClub().GetCurrentLeague().GetLeagueTable())
        {
            Assert.Contains(club.ClubName, shown);
        }
    }

    [Fact]
    public void ACupsBracketShowsItsFirstRoundTies()
    {
        HostGame.Run("new Sallormar Rovers", "open CompetitionDisplay_Panel");
        CompetitionDisplay_Panel panel = (CompetitionDisplay_Panel)Host.Screens.GetScreen(typeof(CompetitionDisplay_Panel));
        // the country's leagues come first in the dropdown, then its cups: the FA Cup
        panel.transform.Find("_competitionDropdown").GetComponent<Dropdown>().value = CompetitionManager.GetLeagueCountForCountry(Country.England);
        HostGame.Run("press CompetitionDisplay_Panel CompetitionChanged");
        string shown = HostGame.Run("show CompetitionDisplay_Panel");

        // The bracket shows the first round's name and both clubs of the earliest tie,
        // Round(...)[0].
        Assert.Contains(CompetitionManager.GetRoundName("E_1C", 1), shown);
        Fixture tie = Round("E_1C", 1)[0];
        Assert.Contains(tie._homeTeam.ClubName, shown);
        Assert.Contains(tie._awayTeam.ClubName, shown);
    }

    [Fact]
    public void TheEuropaLeagueGroupsAreShownOnceDrawn()
    {
        HostGame.Run("new Sallormar Rovers");
        // Two qualifying rounds are played first. As the next test checks, this makes the Europa
        // League groups drawn.
        PlayRound("UEFA_1", 1);
        PlayRound("UEFA_1", 2);
        HostGame.Run("open CompetitionDisplay_Panel");
        CompetitionDisplay_Panel panel = (CompetitionDisplay_Panel)Host.Screens.GetScreen(typeof(CompetitionDisplay_Panel));
        // the countries, then the Champions League and the Europa League
        Dropdown countries = panel.transform.Find("_countryDropdown").GetComponent<Dropdown>();
        // The last option is the last European entry, the Europa League.
        countries.value = countries.options.Count - 1;
        HostGame.Run("press CompetitionDisplay_Panel OnCountryChanged");
        string shown = HostGame.Run("show CompetitionDisplay_Panel");

        // Every club in each of the 12 groups must appear on the screen.
        Assert.All(Enumerable.Range(0, 12).SelectMany(g => CompetitionManager.GetEuropaLeagueGroup(g)), e => Assert.Contains(e._club.ClubName, shown));
    }

    [Fact]
    public void TheHubShowsTheNextMatchAndThePosition()
    {
        HostGame.Run("new Sallormar Rovers", "open HomeScreen_Panel");
        string shown = HostGame.Run("show HomeScreen_Panel");

        // The hub shows both clubs of the next fixture and the name of the club's league.
        Fixture next = FixtureManager.GetNextFixtureForClub(MyClub());
        Assert.Contains(next._homeTeam.ClubName, shown);
        Assert.Contains(next._awayTeam.ClubName, shown);
        Assert.Contains(MyClub().GetCurrentLeague().Name(), shown);
    }


    [Fact]
    public void TheSquadListShowsTheClubsPlayers()
    {
        HostGame.Run("new Sallormar Rovers", "open SquadList_Panel");
        string shown = HostGame.Run("show SquadList_Panel");

        // Every squad player's name appears in the list.
        Assert.All(MyClub()._squadController.GetPlayers(), p => Assert.Contains(p.PlayerName, shown));
    }

    [Fact]
    public void TheLeagueStatisticsListTheLeaguesPlayers()
    {
        HostGame.Run("new Sallormar Rovers", "open PlayerStatsPanel");
        string shown = HostGame.Run("show PlayerStatsPanel");

        // rows of the top league's players: name, then club
        List<Player> players = CompetitionManager.GetLeague(Country.England, 1).GetLeaguePlayers();
        Assert.Contains(players, p => shown.Contains(p.PlayerName + "\n" + p.GetClub().ClubName + "\n"));
    }

    [Fact]
    public void AFreeFriendlyIsAddedOnTheFirstSaturdayAndOneTheUserCannotPayForIsNot()
    {
        HostGame.Run("new Sallormar Rovers");
        FriendlyTeam row = new UnityEngine.GameObject("FriendlyTeam").AddComponent<FriendlyTeam>();
        Host.Screens.Fill(row);
        Club opponent = CompetitionManager.GetLeague(Country.England, 2).GetLeagueTable()[0];

        List<Fixture> before = FixtureManager.GetAllFixturesForClub(MyClub());

        // The fee is one coin above the balance, so the friendly must not be added. Assert.Equal
        // compares the two lists element by element.
        row.SetTeam(opponent, DataManager.Instance.CurrentUser.GetCoinBalance() + 1, null);
        row.OnSelectTeam();
        Assert.Equal(before, FixtureManager.GetAllFixturesForClub(MyClub()));

        // With no fee, exactly one new fixture appears: a home game against the chosen club in
        // competition "F".
        row.SetTeam(opponent, 0, null);
        row.OnSelectTeam();
        Fixture friendly = Assert.Single(FixtureManager.GetAllFixturesForClub(MyClub()).Except(before));
        Assert.Equal(opponent, friendly._awayTeam);
        Assert.Equal("F", friendly.CompetitionID);
        Assert.Equal(MyClub(), friendly._homeTeam);
        // The expected date comes from the same FixtureGenerator calculation the game uses, so the
        // test does not repeat the date rules.
        Assert.Equal(FixtureGenerator.GetGameDateFromTargetDate(new FixtureGenerator.TargetDate(1, DayOfWeek.Saturday, 1, 0)), friendly._matchDate);
    }

    [Fact]
    public void ForcedTacticsAreTakenByAnAgreeableManagerOnly()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff manager = MyClub().GetStaffMember(StaffType.Manager);
        ForceTacticsPopUp popUp = (ForceTacticsPopUp)Host.Screens.GetScreen(typeof(ForceTacticsPopUp));
        // SetStaff runs before the pop-up opens, so the pop-up shows and acts on the manager.
        popUp.SetStaff(manager, null);
        HostGame.Run("open ForceTacticsPopUp");
        // Both dropdowns are set to 2, so whichever maps to Mentality and whichever to Tactic,
        // each expects 2.
        popUp.inPosMentality.value = 2;
        popUp.outPosMentality.value = 2;

        // Personality 5 refuses the forced tactics and leaves Mentality as it was; personality 1,
        // below, accepts.
        manager.Personality = 5;
        sbyte mentality = manager.Mentality;
        HostGame.Run("press ForceTacticsPopUp OnAccept");
        Assert.Equal(mentality, manager.Mentality);

        manager.Personality = 1;
        HostGame.Run("open ForceTacticsPopUp", "press ForceTacticsPopUp OnAccept");
        Assert.Equal(2, manager.Mentality);
        Assert.Equal(2, manager.Tactic);
    }


    [Fact]
    public void ARenamedCompetitionKeepsItsOwnNameApartFromTheOthers()
    {
        HostGame.Run("new Sallormar Rovers");
        string cupName = CompetitionManager.GetCompetitionName("E_1C");

        // Renaming E_2 also renames its play-off E_2_P. UEFA_2 is renamed on its own, and E_1 and
        // the cup E_1C keep their names.
        CompetitionManager.SetCompetitionName("E_2", "Second Flight");
        CompetitionManager.SetCompetitionName("UEFA_2", "Euro Trophy");

        Assert.Equal("Second Flight", CompetitionManager.GetLeagueByID("E_2").Name());
        Assert.Equal("Second Flight", CompetitionManager.GetCompetitionName("E_2_P"));
        Assert.Equal("Euro Trophy", CompetitionManager.GetCompetitionName("UEFA_2"));
        Assert.Equal(cupName, CompetitionManager.GetCompetitionName("E_1C"));
        Assert.NotEqual("Second Flight", CompetitionManager.GetCompetitionName("E_1"));
        // Empty names are set back at the end; a failed assertion above stops these lines from
        // running.
        CompetitionManager.SetCompetitionName("E_2", string.Empty);
        CompetitionManager.SetCompetitionName("UEFA_2", string.Empty);
    }

    #endregion

    #region rules

    [Fact]
    public void LeaguePointsAndOrderFollowWinsDrawsAndGoalDifference()
    {
        HostGame.Run("new Sallormar Rovers");
        League league = MyClub().GetCurrentLeague();
        // The first three fixtures by date and GameID, that is, three games of the first matchday.
        List<Fixture> day = FixtureManager.GetAllFixturesForCompetition(league._compID).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).Take(3).ToList();

        // A win gives 3 points, a draw 1 and a loss 0. Goal difference separates the two winners:
        // +3 (3-0) ranks 1 and +2 (0-2 away) ranks 2.
        Play(day[0], 3, 0);
        Play(day[1], 1, 1);
        Play(day[2], 0, 2);

        Assert.Equal(3, day[0]._homeTeam.GetLeagueInfo().points);
        Assert.Equal(0, day[0]._awayTeam.GetLeagueInfo().points);
        Assert.Equal(1, day[1]._homeTeam.GetLeagueInfo().points);
        Assert.Equal(1, day[1]._awayTeam.GetLeagueInfo().drawn);
        Assert.Equal(3, day[2]._awayTeam.GetLeagueInfo().points);
        Assert.Equal(1, day[2]._homeTeam.GetLeagueInfo().lost);

        // 3 points and +3 before 3 points and +2, then the draws, the clubs yet to play, the losers
        Assert.Equal(1, day[0]._homeTeam.GetCurrentRank());
        Assert.Equal(2, day[2]._awayTeam.GetCurrentRank());
        // The two drawing clubs have 1 point each and take ranks 3 and 4. Clubs on 0 points with 0
        // difference come next.
        Assert.True(day[1]._homeTeam.GetCurrentRank() <= 4 && day[1]._awayTeam.GetCurrentRank() <= 4);
        // The losers come last: -3 is last of all and -2 is one place above it.
        Assert.Equal(league.GetTeamCount(), day[0]._awayTeam.GetCurrentRank());
        Assert.Equal(league.GetTeamCount() - 1, day[2]._homeTeam.GetCurrentRank());
    }

    [Fact]
    public void AnUpsetTakesFansFromTheBiggerClubAndAnExpectedWinTakesNone()
    {
        HostGame.Run("new Sallormar Rovers");
        List<Fixture> day = FixtureManager.GetAllFixturesForCompetition(MyClub().GetCurrentLeague()._compID).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).Take(2).ToList();
        day[0]._homeTeam.Fanbase = 60000;
        day[0]._awayTeam.Fanbase = 120000;
        day[1]._homeTeam.Fanbase = 120000;
        day[1]._awayTeam.Fanbase = 60000;

        // 60000 beating 120000 moves 400 fans from the bigger club to the winner. 120000 beating
        // 60000 is expected and moves none.
        Play(day[0], 1, 0);
        Play(day[1], 1, 0);

        Assert.Equal(60000 + 400, day[0]._homeTeam.Fanbase);
        Assert.Equal(120000 - 400, day[0]._awayTeam.Fanbase);
        Assert.Equal(120000, day[1]._homeTeam.Fanbase);
        Assert.Equal(60000, day[1]._awayTeam.Fanbase);
    }

    [Fact]
    public void ADrawnCupTieIsReplayedAtTheOtherGroundAndTheWinnersAreDrawnWithAMail()
    {
        HostGame.Run("new Sallormar Rovers");
        List<Fixture> first = Round("E_1C", 1);

        // A 1-1 draw adds a replay linked by Replay to the first game's GameID. The replay has
        // home and away swapped and is played three days later.
        Play(first[0], 1, 1);
        Fixture replay = Round("E_1C", 1).Single(f => f.Replay == first[0].GameID);
        Assert.Equal(first[0]._awayTeam, replay._homeTeam);
        Assert.Equal(first[0]._homeTeam, replay._awayTeam);
        Assert.Equal(first[0]._matchDate.AddDays(3), replay._matchDate);

        // The other ties are won 2-0. Round 2 stays undrawn, with null home teams, while the
        // replay is unplayed.
        for (int i = 1; i < first.Count; i++)
        {
            Play(first[i], 2, 0);
        }
        Assert.All(Round("E_1C", 2), f => Assert.Null(f._homeTeam));

        // Winning the replay 0-1 away sends the first game's home club through, and the
        // second-round draw then fills.
        Play(replay, 0, 1);
        List<Fixture> second = Round("E_1C", 2);
        List<Club> drawn = second.SelectMany(f => new[] { f._homeTeam, f._awayTeam }).ToList();
        // Twice the tie count in distinct clubs means no club is drawn twice.
        Assert.Equal(second.Count * 2, drawn.Distinct().Count());
        Assert.Contains(first[0]._homeTeam, drawn);
        Assert.DoesNotContain(first[0]._awayTeam, drawn);
        Assert.Contains(first[1]._homeTeam, drawn);

        // the club comes into the cup in round 2 (National North's top sixteen)
        Fixture ours = second.Single(f => f._homeTeam == MyClub() || f._awayTeam == MyClub());
        // The draw mail waits in _pendingMail, with _value2 holding the club's second-round
        // fixture.
        Assert.Contains(MailManager._pendingMail, m => m._mailType == Mail.MailType.CupDraw && m._value2 == ours.GameID);
    }

    [Fact]
    public void ATwoLegTieGoesToTheAggregateWinnerAndALevelAggregateToExtraTime()
    {
        HostGame.Run("new Sallormar Rovers");
        List<Fixture> legs = Round("UEFA_1", 1);
        Fixture firstLeg = legs.First(f => f.Replay < 0);
        Fixture secondLeg = legs.Single(f => f.Replay == firstLeg.GameID);
        Club a = firstLeg._homeTeam;
        Club b = firstLeg._awayTeam;

        // a wins nothing in the first leg: a 0, b 1. The second leg is hosted by b, with a away.
        Play(firstLeg, 0, 1);
        secondLeg._homeScore = 0;
        secondLeg._awayScore = 1;
        // b 0, a 1 in the second leg makes the aggregate 1-1, so extra time is needed. At a 2, the
        // aggregate is 2-1 to a and no extra time is played.
        Assert.True(CompetitionManager.GoToExtraTime(secondLeg));
        secondLeg._awayScore = 2;
        Assert.False(CompetitionManager.GoToExtraTime(secondLeg));

        foreach (Fixture f in legs.Where(f => f.Replay < 0 && f != firstLeg))
        {
            Play(f, 1, 0);
        }
        Play(secondLeg, 0, 2);
        foreach (Fixture f in legs.Where(f => f.Replay >= 0 && f != secondLeg))
        {
            Play(f, 0, 0);
        }

        List<Club> next = Round("UEFA_1", 2).SelectMany(f => new[] { f._homeTeam, f._awayTeam }).ToList();
        Assert.Contains(a, next);
        Assert.DoesNotContain(b, next);
        // Once every first-round tie is settled, the Champions League moves to round 2.
        Assert.Equal(2, CompetitionManager.ChampsLeague.GetCurrentRound());
    }

    [Fact]
    public void TheEuropaLeagueGroupsFillOnceTheChampionsLeagueQualifyingIsOver()
    {
        HostGame.Run("new Sallormar Rovers");
        PlayRound("UEFA_1", 1);
        PlayRound("UEFA_1", 2);

        // The Europa League starts at round 1 once the qualifying is over.
        Assert.Equal(1, CompetitionManager.EuroLeague.GetCurrentRound());
        List<Club> inCL = Enumerable.Range(0, 8).SelectMany(g => CompetitionManager.GetChampionsLeagueGroup(g)).Select(e => e._club).ToList();
        List<Club> inEL = Enumerable.Range(0, 12).SelectMany(g => CompetitionManager.GetEuropaLeagueGroup(g)).Select(e => e._club).ToList();
        // Forty-eight distinct clubs fill 12 groups of four, and none of them is also in the eight
        // Champions League groups.
        Assert.Equal(48, inEL.Distinct().Count());
        Assert.Empty(inEL.Intersect(inCL));

        List<Fixture> groupGames = Round("UEFA_2", 1);
        for (int g = 0; g < 12; g++)
        {
            foreach (CupEntry entry in CompetitionManager.GetEuropaLeagueGroup(g))
            {
                List<Fixture> games = groupGames.FindAll(f => f._homeTeam == entry._club || f._awayTeam == entry._club);
                // Four clubs playing each other home and away gives each club 6 games, 3 at home,
                // and every opponent is from its own group.
                Assert.Equal(6, games.Count);
                Assert.Equal(3, games.Count(f => f._homeTeam == entry._club));
                Assert.All(games, f => Assert.Contains(CompetitionManager.GetEuropaLeagueGroup(g), e => e._club == (f._homeTeam == entry._club ? f._awayTeam : f._homeTeam)));
            }
        }
    }

    [Fact]
    public void TheEuropaLeagueGoesFromItsGroupsThroughTheKnockOutsToAWinner()
    {
        HostGame.Run("new Sallormar Rovers");
        PlayRound("UEFA_1", 1);
        PlayRound("UEFA_1", 2);
        PlayRound("UEFA_1", 3);
        // Taken after the third round, index 2 of each Champions League group is its third-placed
        // club. These thirds drop into the Europa League.
        List<Club> clThirds = Enumerable.Range(0, 8).Select(g => CompetitionManager.GetChampionsLeagueGroup(g)[2]._club).ToList();

        PlayRound("UEFA_2", 1);
        Assert.Equal(2, CompetitionManager.EuroLeague.GetCurrentRound());
        List<Fixture> last32 = Round("UEFA_2", 2);
        List<Club> drawn = last32.SelectMany(f => new[] { f._homeTeam, f._awayTeam }).Distinct().ToList();
        // The last 32 include all 12 group winners and all 8 Champions League thirds.
        Assert.Equal(32, drawn.Count);
        Assert.All(Enumerable.Range(0, 12), g => Assert.Contains(CompetitionManager.GetEuropaLeagueGroup(g)[0]._club, drawn));
        Assert.All(clThirds, c => Assert.Contains(c, drawn));
        // Each first leg has exactly one second leg, linked by Replay, with the clubs swapped.
        Assert.All(last32.Where(f => f.Replay < 0), f => Assert.Single(last32, s => s.Replay == f.GameID && s._homeTeam == f._awayTeam));

        for (int round = 2; round <= 6; round++)
        {
            PlayRound("UEFA_2", round);
        }
        // Round 6 is a single final. PlayRound wins it 1-0 for the home side, which becomes
        // uefaWinner.
        Fixture final = Round("UEFA_2", 6).Single();
        Assert.Equal(final._homeTeam.ClubID, DataManager.Instance.CurrentUser.uefaWinner);
    }

    [Fact]
    public void ThePlayOffWinnerGoesUpWithTheAutomaticPlacesAndTheBottomThreeGoDown()
    {
        HostGame.Run("new Sallormar Rovers");
        League league = CompetitionManager.GetLeagueByID("E_2");
        foreach (Fixture f in FixtureManager.GetAllFixturesForCompetition("E_2").ToList())
        {
            // Scores come from the club IDs, so results are fixed but varied. For example, a home
            // club with ID 7 scores 7 % 3 = 1, and an away club with ID 7 scores 7 % 2 = 1.
            Play(f, (byte)(f._homeTeam.ClubID % 3), (byte)(f._awayTeam.ClubID % 2));
        }
        List<Club> table = league.GetLeagueTable();

        // the semi-finals: sixth v third and fifth v fourth, the second legs at the better placed club
        List<Fixture> playoffs = FixtureManager.GetAllFixturesForCompetition("E_2_P").OrderBy(f => f._matchDate).ToList();
        // The play-offs in date order: [0] is 6th v 3rd, [1] is 5th v 4th, and [2] is the second
        // leg of [0].
        Assert.Equal(new[] { table[5], table[2] }, new[] { playoffs[0]._homeTeam, playoffs[0]._awayTeam });
        Assert.Equal(new[] { table[4], table[3] }, new[] { playoffs[1]._homeTeam, playoffs[1]._awayTeam });
        Assert.Equal(playoffs[0].GameID, playoffs[2].Replay);

        // 6th beats 3rd 2-1 on aggregate (2-0, then 0-1 away). 5th beats 4th 2-1 (0-1 at 4th's
        // ground, then 2-0 away).
        Play(playoffs[0], 2, 0);
        Play(playoffs[1], 0, 1);
        Play(playoffs[2], 1, 0);
        Play(playoffs[3], 0, 2);
        Assert.Equal(table[5], playoffs[4]._homeTeam);
        Assert.Equal(table[4], playoffs[4]._awayTeam);
        // In the final 5th wins 0-1 away, so table[4] goes up.
        Play(playoffs[4], 0, 1);

        league.HandlePromotionRelegation();

        Assert.Equal(3, league.GetPromotionCount(false));
        // Sequence equality is in table order: 1st, 2nd and the play-off winner rise, and the
        // bottom three below the 21st place drop.
        Assert.Equal(new[] { table[0], table[1], table[4] }, table.Where(c => c.GetTier(false) == 1));
        Assert.Equal(table.Skip(21), table.Where(c => c.GetTier(false) == 3));
    }

    [Fact]
    public void ARelegationPlayOffSendsTheLowerLeaguesWinnerUpAndTheTopLeaguesClubDown()
    {
        HostGame.Run("new Sallormar Rovers");
        League top = CompetitionManager.GetLeagueByID("G_1");
        League second = CompetitionManager.GetLeagueByID("G_2");
        foreach (string id in new[] { "G_1", "G_2" })
        {
            foreach (Fixture f in FixtureManager.GetAllFixturesForCompetition(id).ToList())
            {
                // The same ID-based scores as the previous test, for both German tiers.
                Play(f, (byte)(f._homeTeam.ClubID % 3), (byte)(f._awayTeam.ClubID % 2));
            }
        }
        List<Club> topTable = top.GetLeagueTable();
        List<Club> secondTable = second.GetLeagueTable();

        // third of the second tier against sixteenth of the top tier, over two legs
        List<Fixture> playoff = FixtureManager.GetAllFixturesForCompetition("G_1_P").OrderBy(f => f._matchDate).ToList();
        Assert.Equal(secondTable[2], playoff[0]._homeTeam);
        Assert.Equal(topTable[15], playoff[0]._awayTeam);
        Assert.Equal(playoff[0].GameID, playoff[1].Replay);
        // The second tier's 3rd wins the first leg 2-1 at home.
        Play(playoff[0], 2, 1);
        // With the second leg's home side on 1, the aggregate stands level, so extra time is
        // required. Playing the leg 0-0 then leaves the second tier's club through 2-1.
        playoff[1]._homeScore = 1;
        Assert.True(CompetitionManager.GoToExtraTime(playoff[1]));
        Play(playoff[1], 0, 0);
        Assert.Equal(topTable[15], top.RelegationPlayoffLoser());

        top.HandlePromotionRelegation();

        Assert.Equal(3, top.GetRelegationCount(false));
        Assert.Equal(1, secondTable[2].GetTier(false));
        // Relegation counts three: the play-off loser, at 16th, and the two clubs below it. The
        // winner of the second tier's play-off rises to tier 1.
        Assert.Equal(new[] { topTable[15], topTable[16], topTable[17] }, topTable.Where(c => c.GetTier(false) == 2));
    }

    #endregion

    [Fact]
    public void TheFixturesListShowsACupsTiesUnderTheirRound()
    {
        HostGame.Run("new Sallormar Rovers", "open FixturesResultsDisplay_Panel");
        // The list opens on the club's own fixtures, so its earliest opponent appears.
        Fixture mine = FixtureManager.GetAllFixturesForClub(GameController.Instance.GetMyClub()).OrderBy(f => f._matchDate).First();
        Assert.Contains(mine._awayTeam.ClubName, HostGame.Run("show FixturesResultsDisplay_Panel"));

        // a country's cup: a divider with the round's name, then its ties
        HostGame.Run("set FixturesResultsDisplay_Panel countryDropdown 1", "press FixturesResultsDisplay_Panel CountryChanged");
        FixturesResultsDisplay_Panel panel = UnityEngine.Object.FindObjectOfType<FixturesResultsDisplay_Panel>();
        Country country = panel.GetSelectedCountry();
        // Setting the competition to the country's league count picks the first cup, as on the
        // table screen. Its name must be the dropdown's current text.
        HostGame.Run("set FixturesResultsDisplay_Panel competitionDropdown " + CompetitionManager.GetLeagueCountForCountry(country), "press FixturesResultsDisplay_Panel CompetitionChanged");
        Assert.Equal(CompetitionManager.GetCompetitionName(CompetitionManager.GetCupID(country, 1)), panel.competitionDropdown.options[panel.competitionDropdown.value].text);
        Fixture tie = FixtureManager.GetAllFixturesForCompetition(CompetitionManager.GetCupID(country, 1)).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).First();
        // Removing \r makes the line breaks a single \n, so the round divider, home club and away
        // club can be matched as one block.
        string shown = HostGame.Run("show FixturesResultsDisplay_Panel").Replace("\r", "");
        Assert.Contains(CompetitionManager.GetRoundName(tie.CompetitionID, tie.Round) + "\n" + tie._homeTeam.ClubName + "\n" + tie._awayTeam.ClubName, shown);
    }
}
