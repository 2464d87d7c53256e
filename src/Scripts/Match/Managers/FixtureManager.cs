/*
 * Keeps every match fixture in one shared static list and answers date, club and competition
 * queries against it. The list is filled by decoding a saved byte stream, by adopting a supplied
 * list, or by generating a new season through FixtureGenerator. The load and set paths initialise
 * each fixture and sort by match date, but fixtures appended through AddFixture or AddFixtures are
 * not re-sorted. Game IDs come from a shared counter that HardReset and GenerateFixtures set to
 * zero. Queries about what is next or recent compare against the current game date from
 * DateManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using I2.Loc;

public static class FixtureManager
{
    //master list of all fixtures
    static List<Fixture> AllFixtures = new List<Fixture>();

    /// <summary>
    /// Set true once a load or SetFixtures finishes, and false again by HardReset.
    /// </summary>
    static bool Initialised = false;

    /// <summary>
    /// Next GameID to hand out; each added fixture takes the current value and then increments it.
    /// </summary>
    static int FixtureCount = 0;

    public static void HardReset()
    {
        if (AllFixtures != null)
            AllFixtures.Clear();

        Initialised = false;
        FixtureCount = 0;

    }
    /// <summary>
    /// Writes each fixture's bytes back to back, with no count or separator. LoadFixtures relies on
    /// each Deserialize reporting where its record ended. FileMode.Create overwrites any existing
    /// file. The callback always receives true, and only if the write did not throw.
    /// </summary>
    public static void SaveFixtureListBinary(string filePath, Action<bool> callback)
    {
        List<byte> _bytes = new List<byte>();

        for (int i = 0; i < AllFixtures.Count; i++)
        {
            _bytes.AddRange(AllFixtures[i].Serialize());
        }

        using (FileStream _fileStream = new FileStream(filePath, FileMode.Create))
        {
            _fileStream.Write(_bytes.ToArray(), 0, _bytes.Count);
        }

        if (callback != null)
        {
            callback(true);
        }
    }

    /// <summary>
    /// Each Deserialize returns the offset just past its record, and the loop stops when that
    /// reaches the array length. An empty array leaves an empty list. FixtureCount is not restored
    /// here; AddFixture makes up for that by seeding from the list size.
    /// </summary>
    public static void LoadFixtures(byte[] fixtureData)
    {
        int pos = 0;

        AllFixtures.Clear();

        while (pos < fixtureData.Length)
        {
            Fixture _fixture = new Fixture();

            pos = _fixture.Deserialize(fixtureData, pos);

            AllFixtures.Add(_fixture);
        }
        DateManager.GetDate();
        for (int i = 0; i < AllFixtures.Count; i++)
        {
            AllFixtures[i].Initialise();
        }

        // List.Sort is not stable, so fixtures on the same date and time may change relative
        // order.
        AllFixtures.Sort((p1, p2) => p1._matchDate.CompareTo(p2._matchDate));

        Initialised = true;
    }

    public static void LoadFixtures(string path)
    {
        LoadFixtures(File.ReadAllBytes(path));
    }

    /// <summary>
    /// Stores the caller's list reference itself. If an exception is thrown partway through, the
    /// list is already replaced but left unsorted.
    /// </summary>
    public static void SetFixtures(List<Fixture> fixtures)
    {

        AllFixtures = fixtures;
        DateTime currentDate = DateManager.GetDate();

        for (int i = 0; i < AllFixtures.Count; i++)
        {
            AllFixtures[i].Initialise();

            if (!AllFixtures[i]._played)
            {
              
                // TimeSpan.Days truncates toward zero. A fixture 12 hours in the past gives 0 and
                // passes, while one 30 hours in the past gives -1 and throws.
                if (AllFixtures[i]._matchDate.Subtract(currentDate).Days < 0)
                {
                    throw new Exception("Loaded fixture is unplayed when match data is passed " + AllFixtures[i].CompetitionID + " Round " + AllFixtures[i].Round);
                }
            }

        }

        AllFixtures.Sort((p1, p2) => p1._matchDate.CompareTo(p2._matchDate));

        Initialised = true;
    }

    public static void GenerateFixtures(bool firstSeason)
    {
        // The counter is reset so the new season's IDs start again from 0.
        FixtureCount = 0;

        if (!firstSeason)
            CompetitionManager.HandlePromotionRelegation();

        AllFixtures.Clear();

        if (FixtureGenerator.Instance == null)
        {
            // Creates a FixtureGenerator when Instance is null, then reads Instance again on the
            // next line.
            new FixtureGenerator();
        }

        AddFixtures(FixtureGenerator.Instance.GenerateFixtures(firstSeason));

        if (!firstSeason)
            SendFixtureEmails();
    }

    public static void SendFixtureEmails()
    {
        //send friendlies and first game
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub != null && myClub.GetCurrentLeague() != null)
        {
            // Friendlies are recognised by the competition ID "F". The mail is sent only when
            // there are at least three, and it uses the first three in list order.
            List<Fixture> _friendlies = GetAllFixturesForClub(myClub).FindAll(f => f.CompetitionID.Equals("F"));

            if (_friendlies != null && _friendlies.Count >= 3)
            {
                MailManager.AddMail(Mail.MailType.Friendlies, ScriptLocalization.The_Board, 4, 0, -1, null, null, null, _friendlies[0].GameID, null, _friendlies[1].GameID, _friendlies[2].GameID);
            }

            Fixture _fixture = GetNextFixtureForClubInCompetition(myClub, myClub.GetCurrentLeague()._compID);

            if(_fixture != null)
            {
                MailManager.AddMail(Mail.MailType.Fixtures, ScriptLocalization.The_Board, 4, 0, -1, null, null, null, _fixture.GameID);
            }
        }
       
    }

    /// <summary>
    /// Example: with the counter at 0, a batch of 380 fixtures gets IDs 0 to 379 and leaves the
    /// counter at 380. The batch is appended without sorting.
    /// </summary>
    public static void AddFixtures(List<Fixture> newFixtures)
    {
        //Set the fixture ID and increment fixturecount
        for (int i = 0; i < newFixtures.Count; i++)
        {
            newFixtures[i].GameID = FixtureCount;
            FixtureCount++;
        }

        AllFixtures.AddRange(newFixtures);
    }

    public static void AddFixture(Fixture newFixture)
    {
        // After a load, the counter is still 0. With 100 loaded fixtures, the next added fixture
        // therefore gets ID 100.
        if (FixtureCount == 0)
            FixtureCount = AllFixtures.Count;

        newFixture.GameID = FixtureCount;
        FixtureCount++;
        AllFixtures.Add(newFixture);
    }

    /// <summary>
    /// Keeps unplayed fixtures for this club dated today or later, comparing dates only. It orders
    /// them by date and returns the earliest, or null if none.
    /// </summary>
    public static Fixture GetNextFixtureForClub(Club club)
    {
        if (club == null)
        {
            return null;
        }
        DateTime currentDate = DateManager.GetDate();
        List<Fixture> _fix = (from f in AllFixtures
                                    where ((f._homeTeam == club || f._awayTeam == club) && f._matchDate.Date >= currentDate.Date && !f._played)
                                    orderby f._matchDate
                                    select f).ToList();

        if (_fix != null && _fix.Count > 0)
        {

            return _fix[0];
        }

        return null;
    }

    public static Fixture GetNextFixtureForClubInCompetition(Club club, string competitionID)
    {
        if (club == null)
        {
            return null;
        }

        // Has no date filter and no ordering of its own, so it returns the first unplayed match by
        // list position.
        return (AllFixtures.FirstOrDefault(f => (f._homeTeam == club || f._awayTeam == club) && !f._played && f.CompetitionID.Equals(competitionID)));
    }

    public static Fixture GetNextFixtureForClub(int clubID)
    {
        return (AllFixtures.FirstOrDefault(f => (f.Team1ID == clubID || f.Team2ID == clubID) && !f._played));
    }

    public static List<Fixture> GetAllFixturesForClub(Club club)
    {
        if (club == null)
        {
            return null;
        }

        return AllFixtures.FindAll(f => f._homeTeam == club || f._awayTeam == club);
    }

    public static List<Fixture> GetAllFixturesForClub(int clubID)
    {
        return AllFixtures.FindAll(f => f.Team1ID == clubID || f.Team2ID == clubID);
    }

    public static List<Fixture> GetAllFixturesForClubInCompetition(int clubID, string compID)
    {
        return AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID) && f.CompetitionID == compID);
    }

    /// <summary>
    /// Compares the date part only, so an earlier match on the same day is included.
    /// </summary>
    public static List<Fixture> GetFixturesForClubFromDate(Club club, DateTime date, bool played = false)
    {
        if (club == null)
        {
            return null;
        }

        return AllFixtures.FindAll(f => (f._homeTeam == club || f._awayTeam == club) && f._matchDate.Date >= date.Date && f._played == played);
    }

    /// <summary>
    /// Checks the month only, not the year, so fixtures from any year in that month match.
    /// </summary>
    public static List<Fixture> GetFixturesForClubForMonth(Club club, int month)
    {
        if (club == null)
        {
            return null;
        }

        return AllFixtures.FindAll(f => (f._homeTeam == club || f._awayTeam == club) && f._matchDate.Date.Month == month);
    }

    /// <summary>
    /// Unlike the Club overload, this compares the full DateTime including time of day and has no
    /// default for played.
    /// </summary>
    public static List<Fixture> GetFixturesForClubFromDate(int clubID, DateTime date, bool played)
    {
        return AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID) && f._matchDate >= date && f._played == played);
    }

    public static Fixture GetFixture(int fixtureID)
    {
        return AllFixtures.FirstOrDefault(f => f.GameID == fixtureID);
    }

    /// <summary>
    /// Played matches come most recent first, capped at count. With 7 played and count 5, the 5
    /// latest are returned; a count of 7 or more returns all 7.
    /// </summary>
    public static List<Fixture> GetLastXFixturesForClub(int clubID, int count)
    {

        List<Fixture> temp2 = (from f in AllFixtures
                               where ((f.Team1ID == clubID || f.Team2ID == clubID) && f._played)
                               orderby f._matchDate descending
                               select f).ToList();

        if (temp2.Count > count)
        {
            return temp2.GetRange(0, count);
        }

        return temp2;
    }
    public static List<Fixture> GetLastXFixturesForClubAndCompetition(int clubID, string CompetitionID, int count)
    {

        List<Fixture> temp2 = (from f in AllFixtures
                               where ((f.Team1ID == clubID || f.Team2ID == clubID) && f._played && f.CompetitionID.Equals(CompetitionID))
                               orderby f._matchDate descending
                               select f).ToList();
        if (temp2.Count > count)
        {
            return temp2.GetRange(0, count);
        }

        return temp2;
    }
    /// <summary>
    /// Compares the full DateTime and includes both played and unplayed fixtures.
    /// </summary>
    public static List<Fixture> GetFixturesFromDate(DateTime date)
    {
        return AllFixtures.FindAll(f => f._matchDate >= date);
    }
    /// <summary>
    /// Can only return false in May or June, when no fixture falls at or after the current moment;
    /// in any other month it returns true without checking.
    /// </summary>
    public static bool AnyRemainingSeasonFixtures()
    {
        DateTime date = DateManager.GetDate();

        if (date.Month == 5 || date.Month == 6)
        {
            List<Fixture> fix = GetFixturesFromDate(DateManager.GetDate());

            if (fix == null || fix.Count == 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Looks only at the played flag, not the date.
    /// </summary>
    public static bool AnyRemainingSeasonFixturesInCompetition(string compID)
    {
        return (AllFixtures.FindAll(f => f.CompetitionID == compID && f._played == false).Count != 0);
    }

    public static bool AnyRemainingSeasonFixturesForClub(int clubID)
    {
        DateTime date = DateManager.GetDate();

        if (date.Month == 5 || date.Month == 6)
        {
            List<Fixture> fix = GetFixturesForClubFromDate(clubID, DateManager.GetDate(), false);

            if (fix == null || fix.Count == 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The window is inclusive at both ends and counts unplayed fixtures too. Example: days 3 on
    /// the 10th covers from the same time on the 7th up to now.
    /// </summary>
    public static bool MatchPlayedInLastXDaysForClub(int days, int clubID)
    {
        DateTime startDate = DateManager.GetDate().Subtract(new TimeSpan(days, 0, 0, 0));
        DateTime endDate = DateManager.GetDate();

        List<Fixture> fix = AllFixtures.FindAll(f => (f._matchDate >= startDate && f._matchDate <= endDate) && (f.Team1ID == clubID || f.Team2ID == clubID));

        if (fix != null && fix.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Matches by year and day of year, so the time of day is ignored.
    /// </summary>
    public static List<Fixture> GetFixturesForDate(DateTime date)
    {
        return AllFixtures.FindAll(f => f._matchDate.Year == date.Year && f._matchDate.DayOfYear == date.DayOfYear);
    }
    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public static List<Fixture> GetAllFixtures()
    {
        return AllFixtures;
    }
    public static List<Fixture> GetAllFixturesForCompetition(string compID)
    {
        return AllFixtures.FindAll(f => f.CompetitionID == compID);
    }

    public static List<Fixture> GetFixturesForCompetitionForDate(string compID, DateTime date)
    {
        return AllFixtures.FindAll(f => f.CompetitionID == compID && f._matchDate.Year == date.Year && f._matchDate.DayOfYear == date.DayOfYear);
    }
}
