/*
 * Plays the user's own matches and simulated fixtures, and checks both the host's output and the
 * game objects behind it. Tests send text commands through HostGame.Run (advance, open, press,
 * set, show, wait) and read the returned text. They also read GameController, FixtureManager and
 * the clubs' squad controllers directly. The first and the league test walk a match from team
 * selection to the hub, and both rely on ToMatchDay to get past the mails that stop the day loop.
 * The other fixture tests create a MatchEngine component, call QuickSimFixture and destroy it.
 * Every test begins with a new game, because the host is started once and shared by the whole run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The user's match: match day, the live match, full time and back in the hub; then the rules they rest on.
public class MatchTests
{
    // advances to the first match day, answering each mail that stops the day loop (accepting every mail shown)
    internal static string ToMatchDay()
    {
        // Holds the last status line, so the caller sees what the host last reported even when 30
        // rounds pass without reaching a match day.
        string status = string.Empty;
        // At most 30 rounds, so a game that never reaches a match day ends the loop instead of
        // hanging the test.
        for (int i = 0; i < 30; i++)
        {
            status = HostGame.Run("advance 40");
            // A match day ends the search at once; the caller asserts on this same text.
            if (status.Contains("match day"))
            {
                return status;
            }
            // Any other stop is treated as a mail prompt only when the status says so; otherwise
            // the loop just advances again.
            if (status.Contains("mail needs an answer"))
            {
                HostGame.Run("open MailBox_Panel");
                // Rows are pressed from 12 down to 1. A press whose output contains "showing", as
                // the "not showing" reply checked at half-time does, is taken as no mail opened
                // and is skipped.
                for (int k = 12; k >= 1; k--)
                {
                    if (!HostGame.Run("press EmailEntry#" + k + " Pressed").Contains("showing"))
                    {
                        // The opened mail is accepted, then the box is dismissed and reopened so
                        // the next row number is pressed on a rebuilt list.
                        HostGame.Run("press MailDisplay_Panel OnAccept", "press MailBox_Panel Dismiss", "open MailBox_Panel");
                    }
                }
                // The box is closed before the next advance so the day loop can run again.
                HostGame.Run("press MailBox_Panel Dismiss");
            }
        }
        return status;
    }

    // the scene's rows of a half-time team (the host makes none: the scene sets how many)
    static HTPlayerDisplay[] Rows(Component parent, int count)
    {
        // Builds count rows under parent, each with a HTPlayerDisplay that Host.Screens.Fill has
        // filled.
        return Enumerable.Range(0, count).Select(i =>
        {
            // A RectTransform is given because the rows sit under a UI panel.
            GameObject row = new GameObject("HTPlayerDisplay", typeof(RectTransform));
            row.transform.SetParent(parent.transform, false);
            // Unity runs a component's Awake and OnEnable only once its object is active, so
            // keeping the row inactive lets Fill set the display's fields before they run.
            row.SetActive(false);
            HTPlayerDisplay display = row.AddComponent<HTPlayerDisplay>();
            Host.Screens.Fill(display);
            // Activating the row now runs the display's start-up code with its fields already
            // filled.
            row.SetActive(true);
            return display;
        }).ToArray();
    }

    // the changes panel's tokens of that selection state, as dragged onto one another
    static PlayerChangeMarker[] Markers(SelectionState state)
    {
        // Unity's FindObjectsOfType returns only active markers. Markers holding no player are
        // dropped, so the arrays index real starters or substitutes.
        return Object.FindObjectsOfType<PlayerChangeMarker>().Where(m => m.GetSelectionState() == state && m.GetPlayer() != null).ToArray();
    }

    [Fact]
    public void AMatchIsPlayedFromTeamSelectionToTheRoundUpAndRecorded()
    {
        HostGame.Run("new Sallormar Rovers");
        Assert.Contains("match day", ToMatchDay());

        // match day: the team selection with the opponent scouted; the formation steps forward and back one
        Assert.Contains("Match Day", HostGame.Run("advance"));
        // Read from the controller once the day is a match day, so the fixture and clubs are the
        // same objects the panels show.
        Fixture fixture = GameController.Instance.GetTodaysFixture();
        Club myClub = GameController.Instance.GetMyClub();
        // The opponent is whichever side of today's fixture is not the user's club.
        Club opponent = fixture._homeTeam == myClub ? fixture._awayTeam : fixture._homeTeam;
        // Carriage returns are removed so the "\n"-bounded checks below match on any line ending.
        string shown = HostGame.Run("show TeamSelection_Panel").Replace("\r", "");
        Assert.Contains("Next up is " + opponent.ClubName, shown);
        FormationID formation = myClub._squadController.GetMatchDaySquad().GetFormation(false);
        // The formation's name must stand on a line of its own in the shown panel.
        Assert.Contains("\n" + FormationManager.GetFormationString(formation) + "\n", shown);

        // the formation picked from the list is the one the eleven plays; the live match, fast, to half-time: the ratings of both teams' players
        FormationID picked = formation == FormationID._433 ? FormationID._541 : FormationID._433;
        // The dropdown is set to the enum's integer value, so the test relies on the list's order
        // matching FormationID.
        HostGame.Run("set TeamSelection_Panel _formationDropdown " + (int)picked, "press TeamSelection_Panel Confirm");
        Assert.Equal(picked, myClub._squadController.GetMatchDaySquad().GetFormation(true));
        HalfTime_Panel halfTime = (HalfTime_Panel)Host.Screens.GetScreen(typeof(HalfTime_Panel));
        // Fourteen rows per side leave room for every starter; the assertions below read index 0
        // of the home eleven and index 10 of the away eleven.
        halfTime._homePlayers = Rows(halfTime, 14);
        halfTime._awayPlayers = Rows(halfTime, 14);
        HostGame.Run("press ActiveMatch_Panel SpeedToggle_Pressed");
        // Polls at most 20 times, waiting 10 each time, until the half-time panel no longer
        // reports "not showing".
        for (int i = 0; i < 20 && HostGame.Run("show HalfTime_Panel").Contains("not showing"); i++)
        {
            HostGame.Run("wait 10");
        }
        string ratings = HostGame.Run("show HalfTime_Panel");
        Assert.Contains(fixture._homeTeam._squadController.GetLastStartingEleven()[0].PlayerName, ratings);
        Assert.Contains(fixture._awayTeam._squadController.GetLastStartingEleven()[10].PlayerName, ratings);
        // The live clock must stand at exactly 45:00 when half-time shows.
        Assert.Contains("45:00", HostGame.Run("show ActiveMatch_Panel"));

        // changes: a friendly allows 3 substitutions (less any made for an injury); one more is refused, one is made
        MatchSquad squad = myClub._squadController.GetMatchDaySquad();
        // Substitutions already made, for example for an injury, count against the 3 allowed.
        int made = squad._stats._subsMade;
        HostGame.Run("press ActiveMatch_Panel MakeChanges_Pressed");
        // With made = 1, the panel must read "Substitutions left: 2".
        Assert.Contains("Substitutions left: " + (3 - made), HostGame.Run("show MatchChangesPanel"));
        MatchChangesPanel changes = Object.FindObjectOfType<MatchChangesPanel>();
        int shownFormation = changes._formationDropdown.value;
        HostGame.Run("press MatchChangesPanel NextFormation", "press MatchChangesPanel NextFormation");
        // The list wraps after 16 entries: starting at 15, two steps forward land on 1.
        Assert.Equal((shownFormation + 2) % 16, changes._formationDropdown.value);
        HostGame.Run("press MatchChangesPanel PreviousFormation", "press MatchChangesPanel PreviousFormation");
        Assert.Equal(shownFormation, changes._formationDropdown.value);
        PlayerChangeMarker[] starters = Markers(SelectionState.StartingEleven);
        PlayerChangeMarker[] bench = Markers(SelectionState.Substitute);
        // Makes one swap more than the allowance. With made = 0 that is 4 swaps, taking the last
        // four starters off for the first four substitutes, so the count reads 3 - 4 = -1.
        for (int i = 0; i < 4 - made; i++)
        {
            changes.SwitchMarkers(starters[starters.Length - 1 - i], bench[i]);
        }
        // Confirm is refused, so the panel stays up and still shows -1.
        Assert.Contains("Substitutions left: -1", HostGame.Run("press MatchChangesPanel Confirm", "show MatchChangesPanel"));
        // Cancel drops the refused swaps; reopening the panel rebuilds the markers from the squad.
        HostGame.Run("press MatchChangesPanel Cancel", "press ActiveMatch_Panel MakeChanges_Pressed");
        // Captured before the swap, because the marker's selection state changes with it.
        Player on = Markers(SelectionState.Substitute)[0].GetPlayer();
        changes.SwitchMarkers(Markers(SelectionState.StartingEleven).Last(), Markers(SelectionState.Substitute)[0]);
        HostGame.Run("press MatchChangesPanel Confirm");
        // A single swap within the allowance is accepted, so the squad's count rises by exactly
        // one and the substitute joins the active players.
        Assert.Equal(made + 1, squad._stats._subsMade);
        Assert.Contains(on, squad._activePlayers);

        // resume, then skip to full time: the result is on the full-time screen and recorded
        HostGame.Run("press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed", "wait 2");
        // The fixture must already be marked played once full time is reached.
        Assert.True(fixture._played);
        string fullTime = HostGame.Run("show EndMatchPanel");
        // The full-time screen lists home name, home score, away name and away score on
        // consecutive lines, with the names in upper case.
        Assert.Contains(fixture._homeTeam.ClubName.ToUpper() + "\n" + fixture._homeScore + "\n" + fixture._awayTeam.ClubName.ToUpper() + "\n" + fixture._awayScore, fullTime.Replace("\r", ""));

        // the round-up, then back in the hub
        Assert.Contains("Post Match", HostGame.Run("press EndMatchPanel Continue", "wait 2"));
        Assert.Contains("Friendly", HostGame.Run("show PMResults_Panel"));
        Assert.Contains("Game Hub", HostGame.Run("press PMResults_Panel ContinuePressed"));
        // After the round-up the day is no longer a match day.
        Assert.False(GameController.Instance.IsMatchDay());
    }

    [Fact]
    public void TheQuickSimEngineAllowsEachFixtureItsOwnSubstitutions()
    {
        HostGame.Run("new Sallormar Rovers");
        Club myClub = GameController.Instance.GetMyClub();
        // A league fixture whose home club belongs to another country, so the user's club takes no
        // part.
        Fixture foreignLeague = FixtureManager.GetAllFixtures().First(f => f._fixtureType == FixtureType.League && f._homeTeam != null && f._homeTeam.Country != myClub.Country);
        // A domestic cup tie in the user's country with both sides already drawn.
        Fixture homeCup = FixtureManager.GetAllFixtures().First(f => f._fixtureType == FixtureType.DomCup && f._homeTeam != null && f._awayTeam != null && f._homeTeam.Country == myClub.Country);

        // Each test makes its own engine and destroys its object at the end, so no engine stays
        // behind in the shared scene.
        MatchEngine engine = new GameObject().AddComponent<MatchEngine>();
        engine.QuickSimFixture(foreignLeague);
        engine.QuickSimFixture(homeCup);
        // GetSubCount is read after the cup tie, the last fixture simulated, and must be 3.
        Assert.Equal(3, engine.GetSubCount());
        Assert.True(homeCup._homeTeam._squadController.GetMatchDaySquad()._stats._subsMade <= 3);
        Object.Destroy(engine.gameObject);
    }

    [Fact]
    public void AForeignLeagueMatchCreditsItsGoalsToItsPlayers()
    {
        HostGame.Run("new Sallormar Rovers");
        Club myClub = GameController.Instance.GetMyClub();
        MatchEngine engine = new GameObject().AddComponent<MatchEngine>();

        int credited = 0;
        // ToList takes the first 20 matching fixtures before any is simulated, so simulating them
        // cannot change which fixtures the loop visits.
        foreach (Fixture fixture in FixtureManager.GetAllFixtures().Where(f => f._fixtureType == FixtureType.League && f._homeTeam != null && f._homeTeam.Country != myClub.Country).Take(20).ToList())
        {
            engine.QuickSimFixture(fixture);
            int home = fixture._homeTeam._squadController.GetMatchDaySquad()._activePlayers.Sum(p => p._lastMatchStats._goals);
            int away = fixture._awayTeam._squadController.GetMatchDaySquad()._activePlayers.Sum(p => p._lastMatchStats._goals);
            // Goals credited to each side's active players may fall short of its score but never
            // exceed it.
            Assert.True(home <= fixture._homeScore && away <= fixture._awayScore);
            credited += home + away;
        }
        Object.Destroy(engine.gameObject);

        // Over 20 fixtures at least one goal must reach a player, so a simulation that credits
        // none fails the test.
        Assert.True(credited > 0);
    }

    [Fact]
    public void ADrawnCupTieGoesToExtraTimeAndPenaltiesAndHasAWinner()
    {
        HostGame.Run("new Sallormar Rovers");
        Club myClub = GameController.Instance.GetMyClub();
        MatchEngine engine = new GameObject().AddComponent<MatchEngine>();

        Fixture shootout = null;
        // Candidates are one-leg domestic cup ties in the user's country, with both sides drawn,
        // the user's club on neither side and Replay below 0.
        foreach (Fixture fixture in FixtureManager.GetAllFixtures().Where(f => f._fixtureType == FixtureType.DomCup && f._homeTeam != null && f._awayTeam != null
            && f._homeTeam.Country == myClub.Country && f._homeTeam != myClub && f._awayTeam != myClub && f.Replay < 0
            && CompetitionManager.Cups.First(c => c._compID == f.CompetitionID).GetRound(f.Round)._roundType == CupData.RoundType.OneLeg).ToList())
        {
            engine.QuickSimFixture(fixture);
            // Simulation stops at the first tie that went to penalties; if none does, the NotNull
            // check below fails.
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
        // The side with more penalties must be the fixture's winner.
        Assert.Equal(shootout._homePenalties > shootout._awayPenalties ? shootout._homeTeam : shootout._awayTeam, shootout.GetWinner());
    }

    [Fact]
    public void ALeagueMatchDayShowsTodaysFixturesHoldsThePressConferenceAndRecordsTheResult()
    {
        HostGame.Run("new Sallormar Rovers");
        // the pre-season friendlies, then the first league match day
        while (ToMatchDay().Contains("(F)"))
        {
            HostGame.Run("advance", "press TeamSelection_Panel Confirm", "press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed",
                "press ActiveMatch_Panel Skip_Pressed", "wait 2", "press EndMatchPanel Continue", "wait 2", "press PMResults_Panel ContinuePressed");
        }
        HostGame.Run("advance", "press TeamSelection_Panel Confirm");
        Fixture fixture = GameController.Instance.GetTodaysFixture();
        Club myClub = GameController.Instance.GetMyClub();
        User user = DataManager.Instance.CurrentUser;
        // Another fixture of the same competition on today's date, so the panel must list more
        // than the user's own match.
        Fixture other = FixtureManager.GetFixturesForCompetitionForDate(fixture.CompetitionID, DateManager.GetDate()).First(f => f != fixture);
        Assert.Contains(other._homeTeam.ClubName, HostGame.Run("show TodaysFixturesPanel"));

        // a question queued for the conference (as after a window with no signings); a negative answer costs the board's and fans' confidence
        MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.NoMajorAdditions);
        float board = user.BoardConfidenceInYou, fans = user.FansConfidenceInYou;
        HostGame.Run("press TodaysFixturesPanel Continue", "press SquadPreviewPanel OnBeginMatch", "wait 10");
        Assert.Contains(I2.Loc.ScriptLocalization.PressConfNoMajorAdditionsQtn, HostGame.Run("show MatchDayPrePressConference"));
        HostGame.Run("press MatchDayPrePressConference OnNegativeResponse", "wait 10");
        Assert.True(user.BoardConfidenceInYou < board && user.FansConfidenceInYou < fans);

        // the match, skipped to full time: the result in the table, the user's records and reputation, the players' stats
        float reputation = user.GetReputation();
        // The records may not exist before the first competitive match, so a null counts as 0
        // played.
        int played = user._currentClubRecords == null ? 0 : user._currentClubRecords._played;
        HostGame.Run("press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed", "wait 2");
        Assert.True(fixture._played);
        // Friendlies do not count in the table, so the first league match makes played 1.
        Assert.Equal(1, myClub.GetLeagueInfo().played);
        Assert.Equal(played + 1, user._currentClubRecords._played);
        Assert.NotEqual(reputation, user.GetReputation());
        // At least one player of the last starting eleven must have a match in his season stats.
        Assert.Contains(myClub._squadController.GetLastStartingEleven(), p => p.GetSeasonStats()._matchesPlayed > 0);

        // the round-up, each manager's comments, then the hub
        HostGame.Run("press EndMatchPanel Continue", "wait 2", "press PMResults_Panel ContinuePressed", "wait 3", "press PMPressConference_Panel OnAdvance", "wait 3");
        Assert.Contains("Game Hub", HostGame.Run("press PMPressConference_Panel OnAdvance", "wait 2"));
    }

    [Fact]
    public void TheManagerAdvisesOnTheSquad()
    {
        string shown = HostGame.Run("new Sallormar Rovers", "open ManagerAdvice_Panel", "wait 5", "show ManagerAdvice_Panel");
        // At least 11 of the squad's player names must appear in the advice text.
        Assert.True(GameController.Instance.GetMyClub()._squadController.GetPlayers().Count(p => shown.Contains(p.PlayerName)) >= 11);
        Assert.Contains(ManagerAdvice_Panel.GetManagersThoughts1(), shown);
    }
}
