/*
 * Builds a season's fixtures for friendlies, the two UEFA competitions, domestic cups and leagues,
 * and keeps a per-week record of which competition IDs already hold a midweek or weekend slot.
 * GenerateFixtures drives it: Reset recomputes the anchor dates and clears the record. Friendlies,
 * UEFA matches and cups then create fixtures and mark their dates through AddOccupiedDate. The
 * league pass runs last and steps its round dates past any slot IsDateOccupied reports for the
 * league. Dates are found by week number counted from weekOne, a Tuesday after Reset. European
 * ties, playoffs and cup rounds after the first get no teams (IDs of -1).
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class FixtureGenerator
{

    /// <summary>
    /// One match day: a week number (1-based, counted from weekOne), a weekday, a match count and a
    /// round number. GetGameDateFromTargetDate turns it into a calendar date. Arrays of it are
    /// filled with SetData called on each element. This works because indexing an array of structs
    /// gives the element itself, not a copy, so the call changes the stored value.
    /// </summary>
    public struct TargetDate
    {
        public int targetWeek;
        public DayOfWeek targetDay;
        public int matchCount;
        /// <summary>
        /// Round number copied onto the fixtures made for this date; being a byte it holds 0 to
        /// 255, and the constructor leaves it 0 when no round is given.
        /// </summary>
        public byte round;

        public TargetDate(int tgtWk, DayOfWeek tgtDay, int matches, byte rnd = 0)
        {
            this.targetWeek = tgtWk;
            this.targetDay = tgtDay;
            this.matchCount = matches;
            this.round = rnd;
        }

        public void SetData(int tgtWk, DayOfWeek tgtDay, int matches, byte rnd)
        {
            this.targetWeek = tgtWk;
            this.targetDay = tgtDay;
            this.matchCount = matches;
            this.round = rnd;
        }
    }

    /// <summary>
    /// Set by the first instance constructed; later constructions leave it pointing at that first
    /// one.
    /// </summary>
    public static FixtureGenerator Instance;

    /// <summary>
    /// Season start: July 1 of the current game year, taken when the class is first used and again
    /// on every Reset. The league pass places its first round relative to this date.
    /// </summary>
    public static DateTime dayOne = new DateTime(DateManager.GetDate().Year, 7, 1);
    /// <summary>
    /// Anchor for every week number and occupancy slot in this class. Until Reset runs it equals
    /// dayOne. Reset moves it to the first Tuesday on or after July 1. With that Tuesday, each week
    /// slot runs Tuesday to Monday and targetWeek n always falls in slot n - 1.
    /// </summary>
    public static DateTime weekOne = new DateTime(DateManager.GetDate().Year, 7, 1);

    /// <summary>
    /// Occupancy record for Friday to Monday. Slot k holds the competition IDs that play in that
    /// part of week k after weekOne. The 49 slots cover 343 days, and both AddOccupiedDate and
    /// IsDateOccupied index the arrays directly, so every date they get must fall inside that span.
    /// </summary>
    List<string>[] _weekends = new List<string>[49];
    /// <summary>
    /// Same layout as _weekends, for Tuesday, Wednesday and Thursday.
    /// </summary>
    List<string>[] _midWeek = new List<string>[49];

    public FixtureGenerator()
    {
        // Only the first instance registers itself and creates the 49 lists in each array; a later
        // instance returns here with its array slots still null.
        if (Instance == null)
            Instance = this;
        else
            return;

        for (int x = 0; x < 49; x++)
        {
            _midWeek[x] = new List<string>();
            _weekends[x] = new List<string>();
        }
    }

    /// <summary>
    /// Prepares a new season: recomputes both anchors from the current game date and empties every
    /// occupancy list. It has to run before any generation method. The slot arithmetic needs
    /// weekOne on a Tuesday, and marks left over from an earlier season would block the new league
    /// schedule.
    /// </summary>
    public void Reset()
    {
        dayOne = new DateTime(DateManager.GetDate().Year, 7, 1);
        weekOne = new DateTime(DateManager.GetDate().Year, 7, 1);

        // Walks forward at most six days. Example: if July 1 is a Saturday, weekOne moves three
        // days to July 4.
        while (weekOne.DayOfWeek != DayOfWeek.Tuesday)
            weekOne = weekOne.AddDays(1);

        for (int x = 0; x < 49; x++)
        {
            _midWeek[x].Clear();
            _weekends[x].Clear();
        }

    }

    /// <summary>
    /// Week 1 starts at weekOne, so the first step lands on the Tuesday of the target week. The
    /// loop then walks forward at most six days to the requested weekday. Example with weekOne on a
    /// Tuesday: targetWeek 2, Saturday gives weekOne + 7, then four more days, weekOne + 11, which
    /// is occupancy slot 1 (11 / 7).
    /// </summary>
    public static DateTime GetGameDateFromTargetDate(TargetDate date)
    {
        DateTime gameDate = weekOne.AddDays((date.targetWeek - 1) * 7);
        while (gameDate.DayOfWeek != date.targetDay)
            gameDate = gameDate.AddDays(1);

        return gameDate;
    }

    /// <summary>
    /// Pairs two pots into friendlies for one round. Both lists go through Utils.Shuffle and are
    /// then matched index by index over pot1. pot2 therefore needs at least as many clubs as pot1,
    /// and any extra pot2 clubs get no match that round. Every entry must be a club, not null,
    /// because ClubID is read from it. gameDate returns the base date of the round so the caller
    /// can mark its slot.
    /// </summary>
    List<Fixture> GenerateFixturesForFriendlyPots(TargetDate date, List<Club> pot1, List<Club> pot2, out DateTime gameDate)
    {
        gameDate = GetGameDateFromTargetDate(date);
        List<Fixture> output = new List<Fixture>();
        Utils.Shuffle(pot1);
        Utils.Shuffle(pot2);
        for (int i = 0; i < pot1.Count; i++)
        {
            Club home, away;
            // Random.Range with int bounds excludes 100, so values 51 to 99 (49 of the 100
            // outcomes) make the pot1 club the host; otherwise the pot2 club hosts.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                home = pot1[i];
                away = pot2[i];
            }
            else
            {
                home = pot2[i];
                away = pot1[i];
            }

            Fixture fixture = new Fixture();
            fixture.CompetitionID = "F";
            // Spreads a draw over four days by index. From a Saturday base, indexes 0, 4, 8 play
            // Saturday, 1, 5 play Sunday, 2, 6 play Monday, and 3, 7 play the following Tuesday,
            // which falls in the next week slot.
            fixture._matchDate = gameDate.AddDays(i % 4);
            fixture.GameDate = fixture._matchDate.ToString("M/d/yyyy");
            fixture.Team1ID = home.ClubID;
            fixture._homeTeam = home;
            fixture.Team2ID = away.ClubID;
            fixture._awayTeam = away;
            fixture.Replay = -1;
            // The round comes from the target date; _fixtureType is not set for friendlies.
            fixture.Round = date.round;
            fixture._played = false;
            output.Add(fixture);
        }

        return output;
    }

    /// <summary>
    /// Creates three friendly rounds on the Saturdays of weeks 2, 3 and 4. Each round is made of
    /// four draws, each pairing a pot of league tables and listed club IDs against a second pot.
    /// The first two rounds group British clubs, continental European clubs, clubs from the
    /// Americas, and Turkish and Russian clubs. After a round's four draws, its Saturday slot is
    /// marked for every ID in friendlyLeagues, so league weekend rounds avoid those weeks.
    /// </summary>
    public List<Fixture> GenerateFriendlies()
    {
        List<Fixture> output = new List<Fixture>();
        // Only the week, weekday and round of each entry are read here. The matchCount computed
        // for "F" is not used, because the number of matches per draw comes from the pot sizes.
        TargetDate[] dates = GetTargetDates("F");
        DateTime gameDate;
        // Competition IDs that get each friendly Saturday marked as occupied.
        string[] friendlyLeagues = { "E_1", "E_2", "E_3", "E_4", "E_5", "E_6", "E_7", "F_1", "F_2", "F_3", "G_1", "G_2", "G_3", "I_1", "I_2", "I_3", "N_1", "N_2", "R_1", "R_2", "S_1", "S_2", "S_3", "T_1", "T_2", "P_1", "P_2", "SC1", "SC2", "SC3", "A_1", "A_2", "B_1", "B_2", "M_1", "M_2", "U_1", "U_2" };
        if (dates != null)
        {
            List<Fixture> fixtures;

            // League tables are read once and reused for all three rounds. AddRange copies their
            // entries, so each pot is its own list and clearing a pot leaves the tables intact.
            List<Club> england1 = CompetitionManager.GetLeague(Country.England, 1).GetLeagueTable();
            List<Club> england2 = CompetitionManager.GetLeague(Country.England, 2).GetLeagueTable();
            List<Club> england3 = CompetitionManager.GetLeague(Country.England, 3).GetLeagueTable();
            List<Club> england4 = CompetitionManager.GetLeague(Country.England, 4).GetLeagueTable();
            List<Club> england5 = CompetitionManager.GetLeague(Country.England, 5).GetLeagueTable();
            List<Club> england6 = CompetitionManager.GetLeague(Country.England, 6).GetLeagueTable();
            List<Club> england7 = CompetitionManager.GetLeague(Country.England, 7).GetLeagueTable();
            List<Club> france1 = CompetitionManager.GetLeague(Country.France, 1).GetLeagueTable();
            List<Club> france2 = CompetitionManager.GetLeague(Country.France, 2).GetLeagueTable();
            List<Club> france3 = CompetitionManager.GetLeague(Country.France, 3).GetLeagueTable();
            List<Club> italy1 = CompetitionManager.GetLeague(Country.Italy, 1).GetLeagueTable();
            List<Club> italy2 = CompetitionManager.GetLeague(Country.Italy, 2).GetLeagueTable();
            List<Club> italy3 = CompetitionManager.GetLeague(Country.Italy, 3).GetLeagueTable();
            List<Club> germany1 = CompetitionManager.GetLeague(Country.Germany, 1).GetLeagueTable();
            List<Club> germany2 = CompetitionManager.GetLeague(Country.Germany, 2).GetLeagueTable();
            List<Club> germany3 = CompetitionManager.GetLeague(Country.Germany, 3).GetLeagueTable();
            List<Club> spain1 = CompetitionManager.GetLeague(Country.Spain, 1).GetLeagueTable();
            List<Club> spain2 = CompetitionManager.GetLeague(Country.Spain, 2).GetLeagueTable();
            List<Club> spain3 = CompetitionManager.GetLeague(Country.Spain, 3).GetLeagueTable();
            List<Club> portugal1 = CompetitionManager.GetLeague(Country.Portugal, 1).GetLeagueTable();
            List<Club> portugal2 = CompetitionManager.GetLeague(Country.Portugal, 2).GetLeagueTable();
            List<Club> scotland1 = CompetitionManager.GetLeague(Country.Scotland, 1).GetLeagueTable();
            List<Club> scotland2 = CompetitionManager.GetLeague(Country.Scotland, 2).GetLeagueTable();
            List<Club> scotland3 = CompetitionManager.GetLeague(Country.Scotland, 3).GetLeagueTable();
            List<Club> turkey1 = CompetitionManager.GetLeague(Country.Turkey, 1).GetLeagueTable();
            List<Club> turkey2 = CompetitionManager.GetLeague(Country.Turkey, 2).GetLeagueTable();
            List<Club> russia1 = CompetitionManager.GetLeague(Country.Russia, 1).GetLeagueTable();
            List<Club> russia2 = CompetitionManager.GetLeague(Country.Russia, 2).GetLeagueTable();
            List<Club> netherlands1 = CompetitionManager.GetLeague(Country.Netherlands, 1).GetLeagueTable();
            List<Club> netherlands2 = CompetitionManager.GetLeague(Country.Netherlands, 2).GetLeagueTable();
            List<Club> argentina1 = CompetitionManager.GetLeague(Country.Argentina, 1).GetLeagueTable();
            List<Club> argentina2 = CompetitionManager.GetLeague(Country.Argentina, 2).GetLeagueTable();
            List<Club> brazil1 = CompetitionManager.GetLeague(Country.Brazil, 1).GetLeagueTable();
            List<Club> brazil2 = CompetitionManager.GetLeague(Country.Brazil, 2).GetLeagueTable();
            List<Club> mexico1 = CompetitionManager.GetLeague(Country.Mexico, 1).GetLeagueTable();
            List<Club> mexico2 = CompetitionManager.GetLeague(Country.Mexico, 2).GetLeagueTable();
            List<Club> us1 = CompetitionManager.GetLeague(Country.US, 1).GetLeagueTable();
            List<Club> us2 = CompetitionManager.GetLeague(Country.US, 2).GetLeagueTable();

            List<Club> pot1 = new List<Club>();
            List<Club> pot2 = new List<Club>();

            pot1.AddRange(england1);
            pot1.AddRange(england3);
            pot1.AddRange(england5);
            pot1.AddRange(england7);
            pot1.AddRange(scotland2);

            pot2.AddRange(england2);
            pot2.AddRange(england4);
            pot2.AddRange(england6);
            pot2.AddRange(scotland1);
            pot2.AddRange(scotland3);
            // Extra clubs are looked up by ID. Find returns null when no club has that ID, and the
            // entry is added either way.
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2454));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2519));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 768));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 10600));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 326));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 445));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 444));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 374));

            // Round 1, British draw. All four draws of a round use the same target date, so
            // gameDate ends up holding that round's Saturday for the AddOccupiedDate call after
            // them.
            fixtures = GenerateFixturesForFriendlyPots(dates[0], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            // The two pot lists are emptied and refilled for every draw instead of being
            // recreated.
            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(germany1);
            pot1.AddRange(germany2);
            pot1.AddRange(france3);
            pot1.AddRange(netherlands1);
            pot1.AddRange(portugal1);
            pot1.AddRange(italy1);
            pot1.AddRange(italy3);
            pot1.AddRange(spain2);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 385));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 88));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 373));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 10291));

            pot2.AddRange(france1);
            pot2.AddRange(france2);
            pot2.AddRange(germany3);
            pot2.AddRange(netherlands2);
            pot2.AddRange(portugal2);
            pot2.AddRange(italy2);
            pot2.AddRange(spain1);
            pot2.AddRange(spain3);

            fixtures = GenerateFixturesForFriendlyPots(dates[0], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(us2);
            pot1.AddRange(argentina2);
            pot1.AddRange(mexico1);
            pot1.AddRange(brazil1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 5379));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 606));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 263));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 495));

            pot2.AddRange(mexico2);
            pot2.AddRange(brazil2);
            pot2.AddRange(argentina1);
            pot2.AddRange(us1);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 338));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 785));

            fixtures = GenerateFixturesForFriendlyPots(dates[0], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(turkey1);
            pot1.AddRange(russia1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 230));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 309));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 362));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 134));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 75));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 346));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 460));

            pot2.AddRange(turkey2);
            pot2.AddRange(russia2);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 423));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 296));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 138));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 56));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 188));

            fixtures = GenerateFixturesForFriendlyPots(dates[0], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            // Marks the weekend bucket of round 1's Saturday, slot 1, for every listed ID. Matches
            // that spill to the Tuesday (index 3 of each draw) are not marked.
            AddOccupiedDate(gameDate, friendlyLeagues);

            // Round 2 repeats the round 1 groupings, with a few listed IDs moved between the
            // Americas and Turkish-Russian draws.
            pot1.AddRange(england1);
            pot1.AddRange(england3);
            pot1.AddRange(england5);
            pot1.AddRange(england7);
            pot1.AddRange(scotland2);

            pot2.AddRange(england2);
            pot2.AddRange(england4);
            pot2.AddRange(england6);
            pot2.AddRange(scotland1);
            pot2.AddRange(scotland3);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2454));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2519));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 768));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 10600));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 326));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 445));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 444));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 374));

            fixtures = GenerateFixturesForFriendlyPots(dates[1], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(germany1);
            pot1.AddRange(germany2);
            pot1.AddRange(france3);
            pot1.AddRange(netherlands1);
            pot1.AddRange(portugal1);
            pot1.AddRange(italy1);
            pot1.AddRange(italy3);
            pot1.AddRange(spain2);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 385));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 88));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 373));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 10291));

            pot2.AddRange(france1);
            pot2.AddRange(france2);
            pot2.AddRange(germany3);
            pot2.AddRange(netherlands2);
            pot2.AddRange(portugal2);
            pot2.AddRange(italy2);
            pot2.AddRange(spain1);
            pot2.AddRange(spain3);

            fixtures = GenerateFixturesForFriendlyPots(dates[1], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(us2);
            pot1.AddRange(argentina2);
            pot1.AddRange(mexico1);
            pot1.AddRange(brazil1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 5379));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 606));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 785));

            pot2.AddRange(mexico2);
            pot2.AddRange(brazil2);
            pot2.AddRange(argentina1);
            pot2.AddRange(us1);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 338));

            // Round 2, Americas draw, on the week 3 Saturday from dates[1].
            fixtures = GenerateFixturesForFriendlyPots(dates[1], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(turkey1);
            pot1.AddRange(russia1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 230));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 309));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 362));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 134));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 75));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 346));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 263));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 495));

            pot2.AddRange(turkey2);
            pot2.AddRange(russia2);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 423));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 296));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 138));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 56));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 188));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 460));

            fixtures = GenerateFixturesForFriendlyPots(dates[1], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            // Marks round 2's Saturday, week 3, which is slot 2.
            AddOccupiedDate(gameDate, friendlyLeagues);

            // Round 3 regroups across countries. It pairs top divisions, then second and third
            // tiers, then the Americas again, and finally English and Scottish lower divisions
            // against each other.
            pot1.AddRange(england1);
            pot1.AddRange(germany1);
            pot1.AddRange(spain1);
            pot1.AddRange(portugal1);
            pot1.AddRange(scotland1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 385));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 88));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 373));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 374));

            pot2.AddRange(france1);
            pot2.AddRange(italy1);
            pot2.AddRange(turkey1);
            pot2.AddRange(russia1);
            pot2.AddRange(netherlands1);

            fixtures = GenerateFixturesForFriendlyPots(dates[2], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(germany2);
            pot1.AddRange(spain2);
            pot1.AddRange(netherlands2);
            pot1.AddRange(italy3);
            pot1.AddRange(spain3);
            pot1.AddRange(germany3);

            pot2.AddRange(italy2);
            pot2.AddRange(france2);
            pot2.AddRange(turkey2);
            pot2.AddRange(russia2);
            pot2.AddRange(france3);
            pot2.AddRange(portugal2);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 362));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 134));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 230));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 309));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 263));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 495));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 75));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 346));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 409));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 303));

            fixtures = GenerateFixturesForFriendlyPots(dates[2], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(us2);
            pot1.AddRange(argentina2);
            pot1.AddRange(mexico1);
            pot1.AddRange(brazil1);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 5379));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 606));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 785));

            pot2.AddRange(mexico2);
            pot2.AddRange(brazil2);
            pot2.AddRange(argentina1);
            pot2.AddRange(us1);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 338));

            fixtures = GenerateFixturesForFriendlyPots(dates[2], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            pot1.AddRange(england6);
            pot1.AddRange(england5);
            pot1.AddRange(england3);
            pot1.AddRange(scotland3);
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2454));
            pot1.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 2519));

            pot2.AddRange(england7);
            pot2.AddRange(england4);
            pot2.AddRange(england2);
            pot2.AddRange(scotland2);
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 768));
            pot2.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == 10600));

            fixtures = GenerateFixturesForFriendlyPots(dates[2], pot1, pot2, out gameDate);
            output.AddRange(fixtures);

            pot1.Clear();
            pot2.Clear();

            // Marks round 3's Saturday, week 4, which is slot 3.
            AddOccupiedDate(gameDate, friendlyLeagues);
        }

        // Empty when GetTargetDates returned null.
        return output;
    }


    /// <summary>
    /// Creates every round of one cup and reserves its dates. Each round's first target date is
    /// resolved the same way as in GetGameDateFromTargetDate, then marked for the round's
    /// participating leagues according to the round type. Round 1 draws real clubs from the
    /// configured participant groups. Later rounds get fixtures with both team IDs at -1. A two-leg
    /// round adds a reversed second-leg fixture on its second target date for each first leg.
    /// </summary>
    public List<Fixture> GenerateFixturesForCup(CupData cup)
    {
        DateTime targetDate;
        // Only read inside two-leg branches, after the switch in the same iteration has set it
        // from the second target date, so this starting value never reaches a fixture.
        DateTime replayDate = DateTime.Now;
        List<Fixture> fixtures = new List<Fixture>();

        for (int x = 1; x <= cup.GetRoundCount(); x++)
        {
            CupData.Round round = cup.GetRound(x);
            targetDate = weekOne.AddDays((round._targetDates[0].targetWeek - 1) * 7);
            while (targetDate.DayOfWeek != round._targetDates[0].targetDay)
                targetDate = targetDate.AddDays(1);

            switch (round._roundType)
            {
                // A draw replay is reserved three days later; from a Saturday that is the next
                // Tuesday, in the midweek bucket of the following slot. No replay fixture is
                // created here.
                case CupData.RoundType.ReplayOnDraw:
                    AddOccupiedDate(targetDate, round._participatingLeagues);
                    AddOccupiedDate(targetDate.AddDays(3), round._participatingLeagues);
                    break;
                // Both legs are reserved. The second leg's date comes from _targetDates[1], so a
                // two-leg round needs at least two target dates.
                case CupData.RoundType.TwoLeg:
                    AddOccupiedDate(targetDate, round._participatingLeagues);
                    replayDate = weekOne.AddDays((round._targetDates[1].targetWeek - 1) * 7);
                    while (replayDate.DayOfWeek != round._targetDates[1].targetDay)
                        replayDate = replayDate.AddDays(1);
                    AddOccupiedDate(replayDate, round._participatingLeagues);
                    break;
                case CupData.RoundType.OneLeg:
                    AddOccupiedDate(targetDate, round._participatingLeagues);
                    break;
            }

            List<Club> teams = new List<Club>();
            List<Club> sortable;

            // Only the round with index 1 gets clubs; every other round is created empty.
            if (round._roundIndex == 1)
            {
                if (round._addParticipants.Length > 0)
                {
                    for (int i = 0; i < round._addParticipants.Length; i++)
                    {
                        // Each participant entry selects the clubs of one country and tier and
                        // takes the first _count after ordering. GetRange throws if fewer clubs
                        // match than _count.
                        switch (round._addParticipants[i]._rankPref)
                        {
                            // Bottom sorts by _lastSeasonRank descending, so the highest rank
                            // numbers come first. Top sorts ascending, and Random shuffles instead
                            // of sorting.
                            case CupData.RankPref.Bottom:
                                teams.AddRange(DataManager.Instance.Clubs.FindAll(c => c.Country == round._addParticipants[i]._country && c.GetTier(false) == round._addParticipants[i]._tier).OrderByDescending(c => c._lastSeasonRank).ToList().GetRange(0, round._addParticipants[i]._count));
                                break;
                            case CupData.RankPref.Top:
                                teams.AddRange(DataManager.Instance.Clubs.FindAll(c => c.Country == round._addParticipants[i]._country && c.GetTier(false) == round._addParticipants[i]._tier).OrderBy(c => c._lastSeasonRank).ToList().GetRange(0, round._addParticipants[i]._count));
                                break;
                            case CupData.RankPref.Random:
                                sortable = DataManager.Instance.Clubs.FindAll(c => c.Country == round._addParticipants[i]._country && c.GetTier(false) == round._addParticipants[i]._tier);
                                Utils.Shuffle(sortable);
                                teams.AddRange(sortable.GetRange(0, round._addParticipants[i]._count));
                                break;
                        }
                    }
                }

                // Shuffling the combined list is the draw, because neighbouring entries become
                // ties.
                Utils.Shuffle(teams);

                Fixture fixture = new Fixture();
                Fixture replay = new Fixture();
                // Match y pairs teams[2y] at home with teams[2y + 1]. teams must hold at least
                // twice matchCount clubs. Example: 20 clubs and a matchCount of 10 give every club
                // one tie, and any surplus clubs stay out.
                for (int y = 0; y < round._targetDates[0].matchCount; y++)
                {
                    fixture = new Fixture();
                    fixture._fixtureType = FixtureType.DomCup;
                    fixture.CompetitionID = cup._compID;
                    fixture._matchDate = targetDate;
                    fixture.GameDate = fixture._matchDate.ToString("M/d/yyyy");
                    fixture._homeTeam = teams[y * 2];
                    fixture._awayTeam = teams[(y * 2) + 1];
                    fixture.Team1ID = fixture._homeTeam.ClubID;
                    fixture.Team2ID = fixture._awayTeam.ClubID;
                    fixture.Replay = -1;
                    fixture.Round = round._targetDates[0].round;
                    fixture._played = false;
                    fixtures.Add(fixture);

                    if (round._roundType == CupData.RoundType.TwoLeg)
                    {
                        replay = new Fixture();
                        replay._fixtureType = FixtureType.DomCup;
                        replay.CompetitionID = cup._compID;
                        replay._matchDate = replayDate;
                        replay.GameDate = replay._matchDate.ToString("M/d/yyyy");
                        // The second leg swaps hosts and keeps the first leg's round number.
                        replay._homeTeam = fixture._awayTeam;
                        replay._awayTeam = fixture._homeTeam;
                        replay.Team1ID = replay._homeTeam.ClubID;
                        replay.Team2ID = replay._awayTeam.ClubID;
                        replay.Replay = -1;
                        replay.Round = fixture.Round;
                        replay._played = false;
                        fixtures.Add(replay);
                    }
                }
            }
            else
            {
                Fixture fixture = new Fixture();
                Fixture replay = new Fixture();
                for (int y = 0; y < round._targetDates[0].matchCount; y++)
                {
                    fixture = new Fixture();
                    fixture._fixtureType = FixtureType.DomCup;
                    fixture.CompetitionID = cup._compID;
                    fixture._matchDate = targetDate;
                    fixture.GameDate = fixture._matchDate.ToString("M/d/yyyy");
                    fixture.Team1ID = -1;
                    fixture.Team2ID = -1;
                    fixture.Replay = -1;
                    // Later rounds take their round number from the round index, not from the
                    // target date's round byte.
                    fixture.Round = (byte)round._roundIndex;
                    fixture._played = false;

                    fixtures.Add(fixture);

                    if (round._roundType == CupData.RoundType.TwoLeg)
                    {
                        replay = new Fixture();
                        replay._fixtureType = FixtureType.DomCup;
                        replay.CompetitionID = cup._compID;
                        replay._matchDate = replayDate;
                        replay.GameDate = replay._matchDate.ToString("M/d/yyyy");
                        replay.Team1ID = -1;
                        replay.Team2ID = -1;
                        replay.Replay = -1;
                        replay.Round = fixture.Round;
                        replay._played = false;
                        fixtures.Add(replay);
                    }
                }
            }
        }

        return fixtures;
    }

    /// <summary>
    /// Reset must run first so that weekOne and the occupancy lists belong to the current season.
    /// Order matters: friendlies, European competitions and cups mark their slots before the league
    /// pass, which is the only step here that reads them.
    /// </summary>
    public List<Fixture> GenerateFixtures(bool firstSeason)
    {
        Reset();

        List<Fixture> fixtures = new List<Fixture>();

        fixtures.AddRange(GenerateFriendlies());
        fixtures.AddRange(GenerateChampionsLeagueFixtures());
        fixtures.AddRange(GenerateEuropaFixtures());

        fixtures.AddRange(GenerateCupFixtures());

        fixtures.AddRange(GenerateLeagueFixtures());

        return fixtures;
    }

    /// <summary>
    /// Week slot at or beyond which a league round may not fall: 45 for tier 1, 44 for tiers 2 to
    /// 4, and 43 for tier 5 and any other value.
    /// </summary>
    int GetLeagueDuration(int tier)
    {
        switch (tier)
        {
            case 1:
                return 45;
            case 2:
                return 44;
            case 3:
                return 44;
            case 4:
                return 44;
            case 5:
                return 43;
            default:
                return 43;
        }
    }

    /// <summary>
    /// Creates team-less Champions League fixtures, matchCount of them per target date, and marks
    /// each date for the IDs in clubsWhoPlayToday. Tuesday and Wednesday dates go to the midweek
    /// bucket, and the week 47 Saturday goes to slot 46's weekend bucket. AddOccupiedDate runs once
    /// per fixture, but its Contains check keeps each ID once per bucket.
    /// </summary>
    private List<Fixture> GenerateChampionsLeagueFixtures()
    {
        List<Fixture> fixtures = new List<Fixture>();
        // Read without a null check; "UEFA_1" always yields 17 dates.
        TargetDate[] dates = GetTargetDates("UEFA_1");
        DateTime targetDate;
        string[] clubsWhoPlayToday = { "E_1", "F_1", "G_1", "I_1", "N_1", "P_1", "R_1", "SC1", "S_1", "T_1" };

        for (int d = 0; d < dates.Length; d++)
        {
            targetDate = weekOne.AddDays((dates[d].targetWeek - 1) * 7);
            while (targetDate.DayOfWeek != dates[d].targetDay)
                targetDate = targetDate.AddDays(1);
            for (int i = 0; i < dates[d].matchCount; i++)
            {
                Fixture fixture = new Fixture();
                fixture.CompetitionID = "UEFA_1";
                fixture._fixtureType = FixtureType.Champs;
                fixture._matchDate = targetDate;
                fixture.GameDate = targetDate.ToString("M/d/yyyy");
                fixture.Team1ID = -1;
                fixture.Team2ID = -1;
                fixture.Round = dates[d].round;
                fixture._played = false;
                fixture.Replay = -1;
                fixtures.Add(fixture);

                AddOccupiedDate(targetDate, clubsWhoPlayToday);
            }
        }


        return fixtures;
    }

    /// <summary>
    /// Same as the Champions League pass, for "UEFA_2" on Thursdays. Thursdays share the midweek
    /// bucket with Tuesday and Wednesday. Weeks 11, 13, 16, 18, 21, 23, 33, 36, 40, 41, 43 and 44
    /// are therefore marked by both passes, for the same IDs.
    /// </summary>
    private List<Fixture> GenerateEuropaFixtures()
    {
        List<Fixture> fixtures = new List<Fixture>();
        TargetDate[] dates = GetTargetDates("UEFA_2");
        DateTime targetDate;
        string[] clubsWhoPlayToday = { "E_1", "F_1", "G_1", "I_1", "N_1", "P_1", "R_1", "SC1", "S_1", "T_1" };

        for (int d = 0; d < dates.Length; d++)
        {
            targetDate = weekOne.AddDays((dates[d].targetWeek - 1) * 7);
            while (targetDate.DayOfWeek != dates[d].targetDay)
                targetDate = targetDate.AddDays(1);
            for (int i = 0; i < dates[d].matchCount; i++)
            {
                Fixture fixture = new Fixture();
                fixture.CompetitionID = "UEFA_2";
                fixture._fixtureType = FixtureType.Euro;
                fixture._matchDate = targetDate;
                fixture.GameDate = targetDate.ToString("M/d/yyyy");
                fixture.Team1ID = -1;
                fixture.Team2ID = -1;
                fixture.Round = dates[d].round;
                fixture._played = false;
                fixture.Replay = -1;
                fixtures.Add(fixture);

                AddOccupiedDate(targetDate, clubsWhoPlayToday);
            }
        }

        return fixtures;
    }

    /// <summary>
    /// Calls CompetitionManager.ResetCups before reading CompetitionManager.Cups, then builds each
    /// cup in list order, with each cup adding its own occupancy marks.
    /// </summary>
    private List<Fixture> GenerateCupFixtures()
    {
        CompetitionManager.ResetCups();
        List<Fixture> fixtures = new List<Fixture>();

        for (int x = 0; x < CompetitionManager.Cups.Count; x++)
        {
            fixtures.AddRange(GenerateFixturesForCup(CompetitionManager.Cups[x]));
        }

        return fixtures;
    }

    /// <summary>
    /// Builds each league's round-robin schedule and any playoff fixtures. GenerateMatchSeeds
    /// supplies the pairings, and the date loop collects one date per seed round. Dates start from
    /// an early-August Saturday and step weekly through Saturdays up to the tier's week limit, then
    /// through Tuesdays in two-week steps, skipping slots already taken by the league's ID. A fixed
    /// list of Thursdays is added when needed. Dates are sorted and given to rounds in order.
    /// </summary>
    private List<Fixture> GenerateLeagueFixtures()
    {
        List<Fixture> fixtures = new List<Fixture>();

        for (int z = 0; z < CompetitionManager.Leagues.Count; z++)
        {
            League league = CompetitionManager.Leagues[z];
            List<Club> teams = league.GetLeagueTable();

            // The table is shuffled before seeding, so seed index k refers to whichever club ends
            // up at position k.
            Utils.Shuffle(teams);

            int[][][] seeds;

            // Scottish leagues meet each opponent four times and all others twice. A 20-club
            // league gets (20 - 1) * 2 = 38 seed rounds, and a 12-club Scottish league gets 11 * 4
            // = 44.
            if (league._country == Country.Scotland)
                seeds = GenerateMatchSeeds(teams.Count, 4);
            else
                seeds = GenerateMatchSeeds(teams.Count, 2);

            // The first league round is on the first Saturday on or after dayOne + 32 days.
            // Example: if July 1 is a Tuesday, weekOne is July 1 and week4 is August 2, slot 4 (32
            // / 7).
            DateTime week4 = dayOne.AddDays(32);
            while (week4.DayOfWeek != DayOfWeek.Saturday)
                week4 = week4.AddDays(1);

            // The Tuesday after week4 (slot 5 in that example); the midweek passes restart from
            // here.
            DateTime save4weekDate = week4.AddDays(3);

            List<DateTime> rounds = new List<DateTime>();

            // Set once the fixed Thursday list below has been reached; it turns on the single-day
            // rules when fixtures are dated.
            bool thereIsChristmasBreak = false;
            // Counts how often a step ran past the tier's week limit and restarted; a third
            // restart brings in the fixed date list.
            int saveModdedDates = 0;

            rounds.Add(week4);
            DateTime round = week4;
            // Each pass yields one date. From a Saturday the step is one week, and past the limit
            // it jumps to the Tuesday three weeks after save4weekDate. From a Tuesday the step is
            // two weeks, and past the limit it jumps back to save4weekDate. The two Tuesday passes
            // cover weeks 3, 5, 7 and so on, and weeks 0, 2, 4 and so on, after save4weekDate.
            while (rounds.Count < seeds.Length)
            {
                if (round.DayOfWeek == DayOfWeek.Saturday)
                {
                    round = round.AddDays(7);

                    // Week slot of the new date. In the example above, the August 9 Saturday is
                    // slot 5, and a tier 1 league stops stepping weekly once a Saturday reaches
                    // slot 45.
                    int targetRound = round.Subtract(weekOne).Days / 7;
                    if (targetRound >= GetLeagueDuration(league._tier))
                    {
                        round = save4weekDate.AddDays(21);
                        saveModdedDates++;
                    }
                }
                else
                {
                    round = round.AddDays(14);

                    int targetRound = round.Subtract(weekOne).Days / 7;

                    if (targetRound >= GetLeagueDuration(league._tier))
                    {
                        round = save4weekDate;
                        saveModdedDates++;
                    }
                }


                //make sure we aren't overlapping another competition
                while (IsDateOccupied(round, league._compID))
                {
                    // Applies the same step and restart rules again until IsDateOccupied finds the
                    // slot's bucket free for this league's ID, so a restart date is checked too.
                    if (round.DayOfWeek == DayOfWeek.Saturday)
                    {
                        round = round.AddDays(7);

                        int targetRound = round.Subtract(weekOne).Days / 7;
                        if (targetRound >= GetLeagueDuration(league._tier))
                        {
                            round = save4weekDate.AddDays(21);
                            saveModdedDates++;
                        }
                    }
                    else
                    {
                        round = round.AddDays(14);

                        int targetRound = round.Subtract(weekOne).Days / 7;
                        if (targetRound >= GetLeagueDuration(league._tier))
                        {
                            round = save4weekDate;
                            saveModdedDates++;
                        }
                    }
                }

                // This check runs on every pass. Once the counter exceeds two, each pass appends
                // the dates below until the list reaches seeds.Length. break then leaves the outer
                // loop before that pass's own date is added. None of these dates go through the
                // occupancy check.
                if (saveModdedDates > 2)
                {
                    // save4weekDate + 7 is the one Tuesday that neither two-week pass reaches.
                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(save4weekDate.AddDays(7));

                    // Each offset is whole weeks plus two days after a Tuesday weekOne, so each of
                    // these dates is a Thursday. The slots are 79 to 11, 128 to 18, 191 to 27, 254
                    // to 36, 93 to 13, 163 to 23, 226 to 32, 107 to 15 and 289 to 41. These are
                    // the same slots as the switch further down.
                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(79));
                    thereIsChristmasBreak = true;

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(128));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(191));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(254));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(93));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(163));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(226));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(107));

                    if (rounds.Count >= seeds.Length)
                        break;
                    else
                        rounds.Add(weekOne.AddDays(289));

                }

                rounds.Add(round);
            }

            //make sure the rounds are ordered properly
            rounds.Sort(new Comparison<DateTime>((a, b) => { return a.CompareTo(b); }));

            // After sorting, seed round x is played on the x-th earliest date.
            for (int x = 0; x < seeds.Length; x++)
            {
                for (int y = 0; y < seeds[x].Length; y++)
                {
                    // Skips pairings that use the padding index from an odd-sized league, which
                    // gives the other club a bye. Example: with 5 clubs the seeds use indexes 0 to
                    // 5, and every pairing with 5 is dropped.
                    if (seeds[x][y][0] < teams.Count && seeds[x][y][1] < teams.Count)
                    {
                        Fixture fixture = new Fixture();
                        fixture._fixtureType = FixtureType.League;
                        fixture.CompetitionID = league._compID;

                        // The final round is played entirely on one date.
                        if (x == seeds.Length - 1)
                        {
                            fixture._matchDate = rounds[x];
                        }
                        else
                        {
                            // When set, the whole round stays on rounds[x] instead of being split
                            // over two days.
                            bool override23Rd = false;
                            //override stuff for christmas edge cases
                            if (round.DayOfWeek == DayOfWeek.Tuesday)
                            {
                                // The day checks read round, the last date the date loop produced,
                                // so they give the same answer for every x; only the week slot
                                // comes from rounds[x]. With a Tuesday there, rounds falling in
                                // the fixed Thursday slots stay on a single day.
                                if (thereIsChristmasBreak)
                                {
                                    int targetRound = rounds[x].Subtract(weekOne).Days / 7;
                                    switch (targetRound)
                                    {
                                        case 11:
                                        case 13:
                                        case 15:
                                        case 18:
                                        case 23:
                                        case 27:
                                        case 32:
                                        case 36:
                                        case 41:
                                        fixture._matchDate = rounds[x];
                                        override23Rd = true;
                                        break;
                                    }
                                }
                            }
                            // With a Thursday as the last loop date, every round except the final
                            // stays on its single date.
                            if (thereIsChristmasBreak && !override23Rd && round.DayOfWeek == DayOfWeek.Thursday)
                            {
                                fixture._matchDate = rounds[x];
                                override23Rd = true;
                            }

                            if (!override23Rd)
                            {
                                // Default split: odd-indexed matches play on the round date and
                                // even-indexed ones a day later. A Saturday round therefore plays
                                // Saturday and Sunday, and a Tuesday round plays Tuesday and
                                // Wednesday.
                                if (y % 2 == 1)
                                    fixture._matchDate = rounds[x];
                                else
                                    fixture._matchDate = rounds[x].AddDays(1);
                            }
                        }


                        fixture.GameDate = fixture._matchDate.ToString("M/d/yyyy");
                        fixture._homeTeam = teams[seeds[x][y][0]];
                        fixture.Team1ID = fixture._homeTeam.ClubID;
                        fixture._awayTeam = teams[seeds[x][y][1]];
                        fixture.Team2ID = fixture._awayTeam.ClubID;
                        // Round numbers are 1-based and stored as a byte.
                        fixture.Round = (byte)(x + 1);
                        fixture.Replay = -1;
                        fixture._played = false;

                        fixtures.Add(fixture);
                    }
                }
            }

            // Playoff dates come from the league, and null means the league has none. Each date
            // becomes one team-less fixture under _playoffID, and these dates are not marked in
            // the occupancy lists.
            TargetDate[] playoffs = league.GetPlayoffDates();
            if (playoffs != null)
            {
                for (int i = 0; i < playoffs.Length; i++)
                {
                    Fixture fixture = new Fixture();
                    fixture._fixtureType = FixtureType.Playoffs;
                    fixture.CompetitionID = league._playoffID;
                    DateTime targetDate = weekOne.AddDays((playoffs[i].targetWeek - 1) * 7);
                    while (targetDate.DayOfWeek != playoffs[i].targetDay)
                        targetDate = targetDate.AddDays(1);

                    fixture._matchDate = targetDate;
                    fixture.GameDate = fixture._matchDate.ToString("M/d/yyyy");
                    fixture.Team1ID = -1;
                    fixture.Team2ID = -1;
                    fixture.Replay = -1;

                    // The first four playoff dates are round 1 and any later ones round 2.
                    if (i < 4)
                        fixture.Round = 1;
                    else
                        fixture.Round = 2;

                    fixture._played = false;
                    fixtures.Add(fixture);
                }
            }
        }

        return fixtures;
    }


    /// <summary>
    /// Uses 'Polygon' method to generate seeds, good for duel eliminations.
    /// NOTE: Using even numbers for total seeds is much more reliable!
    /// 0 = home team, 1 = away team
    /// </summary>
    /// <param name="teams">number of teams to pair up</param>
    /// <param name="timesToPlayEachother">how many times each pair meets</param>
    /// <returns></returns>
    int[][][] GenerateMatchSeeds(int teams, int timesToPlayEachother = 2)
    {
        // An odd count gets one extra index (the original count) that no real club has;
        // GenerateLeagueFixtures drops pairings that use it.
        if (teams % 2 == 1)
            teams++;

        // A full round robin of n entries takes n - 1 rounds of n / 2 matches, and output holds
        // timesToPlayEachother such cycles.
        int totalRounds = teams - 1;
        int matchesPerRound = teams / 2;
        int[][][] output = new int[totalRounds * timesToPlayEachother][][];

        //rounds
        for (int round = 0; round < totalRounds * timesToPlayEachother; round++)
        {
            output[round] = new int[matchesPerRound][];

            // Match pairings in round
            for (int fixture = 0; fixture < matchesPerRound; fixture++)
                output[round][fixture] = new int[2];
        }

        // Generate pairings for first half of season, using the 'polygon' method:
        for (int round = 0; round < totalRounds; round++)
        {
            // Pair last player/s with 'changing' player
            for (int fixture = 0; fixture < matchesPerRound; fixture++)
            {
                // Index n - 1 stays fixed while the others rotate by one each round. Example with
                // n = 4: round 0 gives (0,3) and (1,2), round 1 gives (1,3) and (2,0), and round 2
                // gives (2,3) and (0,1). Every pair meets exactly once.
                int No1 = (round + fixture) % (teams - 1);
                int No2 = (teams - 1 - fixture + round) % (teams - 1);

                // Last player (x) stays the same all the time:
                if (fixture == 0) No2 = teams - 1;

                output[round][fixture][0] = No1;
                output[round][fixture][1] = No2;
            }
        }


        //create new copy
        int[][][] fixtures = new int[totalRounds * timesToPlayEachother][][];
        for (int round = 0; round < totalRounds * timesToPlayEachother; round++)
        {
            fixtures[round] = new int[matchesPerRound][];

            // Match pairings in round
            for (int fixture = 0; fixture < matchesPerRound; fixture++)
                fixtures[round][fixture] = new int[2];
        }

        // Reorders the first cycle by alternating between its first and second halves. With n = 6
        // the rounds are taken as 0, 3, 1, 4, 2. pointerA covers rounds 0 to n/2 - 1 and pointerB
        // covers n/2 to n - 2, so each round is used once. Rows are assigned by reference, and the
        // rows after the first cycle are the empty ones just allocated.
        int pointerA = 0;
        int pointerB = teams / 2;

        for (int x = 0; x < totalRounds; x++)
        {
            if (x % 2 == 0)
                fixtures[x] = output[pointerA++];
            else
                fixtures[x] = output[pointerB++];
        }

        output = fixtures;

        //give first & last round alternating sides
        int saveThisInt = 0;
        for (int round = 0; round < totalRounds; round++)
        {
            // In odd rounds the fixed index's match has its sides swapped, so that entry
            // alternates between home and away from round to round.
            if (round % 2 == 1)
            {
                saveThisInt = output[round][0][0];
                output[round][0][0] = output[round][0][1];
                output[round][0][1] = saveThisInt;
            }
        }

        //flips them for home & away

        for (int round = totalRounds; round < totalRounds * timesToPlayEachother; round++)
        {
            // Each later round mirrors the round one cycle earlier. With four cycles the third
            // mirrors the second, so it matches the first, and the fourth matches the second.
            for (int fixture = 0; fixture < matchesPerRound; fixture++)
            {
                output[round][fixture][0] = output[round - totalRounds][fixture][1];
                output[round][fixture][1] = output[round - totalRounds][fixture][0];
            }
        }




        return output;
    }

    /// <summary>
    /// Returns the fixed match-day calendar for a competition ID, or null for any ID not listed.
    /// Week numbers are 1-based from weekOne, and several entries may share a round number.
    /// </summary>
    TargetDate[] GetTargetDates(string competitionID)
    {

        switch (competitionID)
        {
            case "F":
                int teamCount = 0;
                teamCount = CompetitionManager.GetLeague(Country.England, 1).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.England, 2).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.England, 3).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.England, 4).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.England, 5).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.France, 1).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.France, 2).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Italy, 1).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Italy, 2).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Italy, 3).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Germany, 1).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Germany, 2).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Germany, 3).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Spain, 1).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Spain, 2).GetTeamCount();
                teamCount += CompetitionManager.GetLeague(Country.Spain, 3).GetTeamCount();


                // Friendly match count is half of the summed team counts plus 12. Example: tables
                // summing to 300 clubs give (300 + 12) / 2 = 156.
                int count = (teamCount + 12) / 2;
                TargetDate[] output = new TargetDate[3];
                // Saturdays of weeks 2, 3 and 4, rounds 1 to 3, which GenerateFriendlies reads as
                // dates[0] to dates[2].
                output[0].SetData(2, DayOfWeek.Saturday, count, 1);
                output[1].SetData(3, DayOfWeek.Saturday, count, 2);
                output[2].SetData(4, DayOfWeek.Saturday, count, 3);
                return output;
            case "UEFA_1":
                // Mostly Tuesdays, with Wednesdays in weeks 43 and 44 and a single match on the
                // week 47 Saturday as round 7.
                TargetDate[] output2 = new TargetDate[17];
                output2[0].SetData(2, DayOfWeek.Tuesday, 4, 1);
                output2[1].SetData(3, DayOfWeek.Tuesday, 4, 1);
                output2[2].SetData(4, DayOfWeek.Tuesday, 6, 2);
                output2[3].SetData(5, DayOfWeek.Tuesday, 6, 2);
                output2[4].SetData(11, DayOfWeek.Tuesday, 16, 3);
                output2[5].SetData(13, DayOfWeek.Tuesday, 16, 3);
                output2[6].SetData(16, DayOfWeek.Tuesday, 16, 3);
                output2[7].SetData(18, DayOfWeek.Tuesday, 16, 3);
                output2[8].SetData(21, DayOfWeek.Tuesday, 16, 3);
                output2[9].SetData(23, DayOfWeek.Tuesday, 16, 3);
                output2[10].SetData(33, DayOfWeek.Tuesday, 8, 4);
                output2[11].SetData(36, DayOfWeek.Tuesday, 8, 4);
                output2[12].SetData(40, DayOfWeek.Tuesday, 4, 5);
                output2[13].SetData(41, DayOfWeek.Tuesday, 4, 5);
                output2[14].SetData(43, DayOfWeek.Wednesday, 2, 6);
                output2[15].SetData(44, DayOfWeek.Wednesday, 2, 6);
                output2[16].SetData(47, DayOfWeek.Saturday, 1, 7);
                return output2;
            case "UEFA_2":
                TargetDate[] output3 = new TargetDate[15];
                output3[0].SetData(11, DayOfWeek.Thursday, 24, 1);
                output3[1].SetData(13, DayOfWeek.Thursday, 24, 1);
                output3[2].SetData(16, DayOfWeek.Thursday, 24, 1);
                output3[3].SetData(18, DayOfWeek.Thursday, 24, 1);
                output3[4].SetData(21, DayOfWeek.Thursday, 24, 1);
                output3[5].SetData(23, DayOfWeek.Thursday, 24, 1);
                output3[6].SetData(33, DayOfWeek.Thursday, 16, 2);
                output3[7].SetData(34, DayOfWeek.Thursday, 16, 2);
                output3[8].SetData(36, DayOfWeek.Thursday, 8, 3);
                output3[9].SetData(37, DayOfWeek.Thursday, 8, 3);
                output3[10].SetData(40, DayOfWeek.Thursday, 4, 4);
                output3[11].SetData(41, DayOfWeek.Thursday, 4, 4);
                output3[12].SetData(43, DayOfWeek.Thursday, 2, 5);
                output3[13].SetData(44, DayOfWeek.Thursday, 2, 5);
                output3[14].SetData(47, DayOfWeek.Thursday, 1, 6);
                return output3;
            // Domestic cup calendars by ID; GenerateFixturesForCup takes its dates from CupData
            // rather than from this method.
            case "E_C1":
                TargetDate[] output4 = new TargetDate[8];
                output4[0].SetData(18, DayOfWeek.Saturday, 40, 1);
                output4[1].SetData(22, DayOfWeek.Saturday, 20, 2);
                output4[2].SetData(27, DayOfWeek.Saturday, 32, 3);
                output4[3].SetData(30, DayOfWeek.Saturday, 16, 4);
                output4[4].SetData(33, DayOfWeek.Saturday, 8, 5);
                output4[5].SetData(36, DayOfWeek.Saturday, 4, 6);
                output4[6].SetData(42, DayOfWeek.Saturday, 2, 7);
                output4[7].SetData(46, DayOfWeek.Saturday, 1, 8);
                return output4;
            case "E_C2":
                TargetDate[] output5 = new TargetDate[8];
                output5[0].SetData(6, DayOfWeek.Tuesday, 36, 1);
                output5[1].SetData(8, DayOfWeek.Tuesday, 24, 2);
                output5[2].SetData(12, DayOfWeek.Tuesday, 16, 3);
                output5[3].SetData(17, DayOfWeek.Tuesday, 8, 4);
                output5[4].SetData(22, DayOfWeek.Tuesday, 4, 5);
                output5[5].SetData(27, DayOfWeek.Tuesday, 2, 6);
                output5[6].SetData(30, DayOfWeek.Wednesday, 2, 6);
                output5[7].SetData(34, DayOfWeek.Sunday, 1, 7);
                return output5;
            case "E_C3":
                TargetDate[] output6 = new TargetDate[7];
                output6[0].SetData(9, DayOfWeek.Tuesday, 16, 1);
                output6[1].SetData(14, DayOfWeek.Tuesday, 16, 2);
                output6[2].SetData(20, DayOfWeek.Tuesday, 8, 3);
                output6[3].SetData(24, DayOfWeek.Tuesday, 4, 4);
                output6[4].SetData(29, DayOfWeek.Tuesday, 2, 5);
                output6[5].SetData(31, DayOfWeek.Thursday, 2, 5);
                output6[6].SetData(39, DayOfWeek.Sunday, 1, 6);
                return output6;
            case "E_C4":
                TargetDate[] output7 = new TargetDate[6];
                output7[0].SetData(16, DayOfWeek.Tuesday, 16, 1);
                output7[1].SetData(32, DayOfWeek.Tuesday, 8, 2);
                output7[2].SetData(35, DayOfWeek.Tuesday, 4, 3);
                output7[3].SetData(36, DayOfWeek.Tuesday, 2, 4);
                output7[4].SetData(40, DayOfWeek.Tuesday, 2, 4);
                output7[5].SetData(47, DayOfWeek.Sunday, 1, 5);
                return output7;
            case "F_C1":
                TargetDate[] output8 = new TargetDate[6];
                output8[0].SetData(27, DayOfWeek.Saturday, 12, 1);
                output8[1].SetData(30, DayOfWeek.Saturday, 16, 2);
                output8[2].SetData(33, DayOfWeek.Saturday, 8, 3);
                output8[3].SetData(36, DayOfWeek.Saturday, 4, 4);
                output8[4].SetData(42, DayOfWeek.Saturday, 2, 5);
                output8[5].SetData(46, DayOfWeek.Saturday, 1, 6);
                return output8;
            case "G_C1":
                TargetDate[] output9 = new TargetDate[6];
                output9[0].SetData(27, DayOfWeek.Saturday, 32, 1);
                output9[1].SetData(30, DayOfWeek.Saturday, 16, 2);
                output9[2].SetData(33, DayOfWeek.Saturday, 8, 3);
                output9[3].SetData(36, DayOfWeek.Saturday, 4, 4);
                output9[4].SetData(42, DayOfWeek.Saturday, 2, 5);
                output9[5].SetData(46, DayOfWeek.Saturday, 1, 6);
                return output9;
            case "I_C1":
                TargetDate[] output10 = new TargetDate[6];
                output10[0].SetData(27, DayOfWeek.Saturday, 32, 1);
                output10[1].SetData(30, DayOfWeek.Saturday, 16, 2);
                output10[2].SetData(33, DayOfWeek.Saturday, 8, 3);
                output10[3].SetData(36, DayOfWeek.Saturday, 4, 4);
                output10[4].SetData(42, DayOfWeek.Saturday, 2, 5);
                output10[5].SetData(46, DayOfWeek.Saturday, 1, 6);
                return output10;
            case "S_C1":
                TargetDate[] output11 = new TargetDate[6];
                output11[0].SetData(27, DayOfWeek.Saturday, 32, 1);
                output11[1].SetData(30, DayOfWeek.Saturday, 16, 2);
                output11[2].SetData(33, DayOfWeek.Saturday, 8, 3);
                output11[3].SetData(36, DayOfWeek.Saturday, 4, 4);
                output11[4].SetData(42, DayOfWeek.Saturday, 2, 5);
                output11[5].SetData(46, DayOfWeek.Saturday, 1, 6);
                return output11;
        }

        return null;
    }

    /// <summary>
    /// Records that the listed competition IDs play in the date's week slot. Tuesday to Thursday go
    /// to the midweek bucket, and every other day to the weekend bucket. Each ID is kept once per
    /// bucket. The slot is the whole weeks since weekOne, truncated toward zero, so a date up to
    /// six days before weekOne also maps to slot 0. A date must be under 343 days after weekOne to
    /// fit the 49 slots.
    /// </summary>
    public void AddOccupiedDate(DateTime date, string[] leaguesAffected)
    {
        TimeSpan startDate = date.Subtract(weekOne);
        // Example: a Saturday at weekOne + 11 gives 11 / 7 = slot 1, and the next Tuesday, weekOne
        // + 14, gives slot 2.
        int monthStart = (int)(startDate.Days / 7);
        if (date.DayOfWeek == DayOfWeek.Tuesday || date.DayOfWeek == DayOfWeek.Wednesday || date.DayOfWeek == DayOfWeek.Thursday)
        {
            for (int y = 0; y < leaguesAffected.Length; y++)
            {
                if (!_midWeek[monthStart].Contains(leaguesAffected[y]))
                    _midWeek[monthStart].Add(leaguesAffected[y]);
            }
        }
        else
        {
            for (int y = 0; y < leaguesAffected.Length; y++)
            {
                if (!_weekends[monthStart].Contains(leaguesAffected[y]))
                    _weekends[monthStart].Add(leaguesAffected[y]);
            }
        }
    }


    /// <summary>
    /// Answers for the whole bucket, not the exact day. A Tuesday mark also blocks Wednesday and
    /// Thursday of that slot, and a Saturday mark blocks the slot's Friday, Sunday and Monday. Uses
    /// the same slot rule and date range as AddOccupiedDate.
    /// </summary>
    bool IsDateOccupied(DateTime date, string league)
    {
        TimeSpan startDate = date.Subtract(weekOne);
        int monthStart = (int)(startDate.Days / 7);
        if (date.DayOfWeek == DayOfWeek.Tuesday || date.DayOfWeek == DayOfWeek.Wednesday || date.DayOfWeek == DayOfWeek.Thursday)
        {
            if (_midWeek[monthStart].Contains(league))
                return true;
        }
        else
        {
            if (_weekends[monthStart].Contains(league))
                return true;
        }

        return false;
    }
}
