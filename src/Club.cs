/*
 * Holds one football club's identity, facilities, ratings and finances, plus its per-season
 * counters, and drives most of its periodic behaviour in the game. Save data goes through
 * Serialize as a fixed-order byte stream (BitConverter byte order). Deserialize must read it back
 * in exactly the same order, ending with the finance controller's own block. The game loop calls
 * Initialise once, then DailyUpdate, WeeklyUpdate, MonthlyUpdate and the end-of-season methods
 * (FinalWeeklyUpdate, Promote, Relegate, AwardFinalTvMoney); many branches act only for the club
 * returned by GameController.Instance.GetMyClub(). Expected-rank helpers turn ExpectedRank into
 * ExpectedFinish bands from the league's team, promotion and relegation counts, and the
 * Check*Messages methods turn current state into ticker-tape messages and newspaper headlines,
 * throttled by week numbers stored on the current user. Staff, squad and finance work goes to the
 * three controller fields, which receive this club in Initialise.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using System.Linq;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// With OptIn, Newtonsoft.Json writes only members marked [JsonProperty]. _leagueRank, _leagueInfo,
/// _seasonStats and the staff and squad controllers are therefore left out of JSON; the season
/// counters travel only through the binary Serialize/Deserialize pair.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Club
{
    /// <summary>
    /// Guard for Initialise. It is set only at the end of a successful Initialise, so a second call
    /// logs a warning and leaves the controllers as they are.
    /// </summary>
    private bool _initialised = false;
    /// <summary>
    /// Set through SetCurrentLeague and never saved. Relegate, GetTVRewardMoney, SendTVMoneyEmail,
    /// HasWonLeague, AddLeagueResult and the message checks dereference it directly. Only
    /// AwardFinalTvMoney and GetPointsEarnedInLastXGames test it for null, so a league must be
    /// assigned before the others run.
    /// </summary>
    private League _currentLeague = null;
    /// <summary>
    /// A static event shared by every Club instance. AddLeagueResult raises it after any club's
    /// table row changes, so subscribers are not told which club changed. HardReset drops every
    /// subscriber at once.
    /// </summary>
    public static Action LeagueInfoUpdated = null;
    /// <summary>
    /// UpdateSeasonStats and CheckForPostMatchMessages test the raw ints 1, 0 and -1 directly
    /// rather than this enum.
    /// </summary>
    public enum ClubResult { Drew = 0, Won = 1 } // the ints MatchEngine passes to User.AddResultToRecords (-1 lost)
    /// <summary>
    /// Per-season record used for fan desire, games-played checks and attendance extremes. The
    /// counters are sbytes, so each holds at most 127 games. ResetSeasonStats zeroes them, and
    /// Serialize saves them so a reload mid-season keeps them.
    /// </summary>
    public class SeasonStats
    {
        public sbyte played;
        public sbyte won;
        public sbyte drawn;
        public sbyte lost;
        /// <summary>
        /// Both attendance values stay 0 until the first home game. UpdateSeasonStats treats a
        /// lowest of 0 as "not yet set", not as a real crowd.
        /// </summary>
        public int highestAttendance = 0;
        public int lowestAttendance = 0;
    };
    /// <summary>
    /// Created with the club, so GetGamesPlayed's null test only matters if something replaces this
    /// reference.
    /// </summary>
    private SeasonStats _seasonStats = new SeasonStats();

    [JsonProperty]
    public int ClubID { get; set; }
    [JsonProperty]
    public string ClubName { get; set; }
    [JsonProperty]
    public Country Country { get; set; }
    /// <summary>
    /// 1 is the top division. A value above CompetitionManager.GetLeagueCountForCountry marks a
    /// club outside the modelled leagues (see IsDummy and Relegate). Read outside the class through
    /// GetTier.
    /// </summary>
    [JsonProperty]
    private sbyte Tier { get; set; }
    /// <summary>
    /// Copied from Tier in Initialise for a new game and as the last step of FinalWeeklyUpdate.
    /// </summary>
    [JsonProperty]
    public sbyte LastTier { get; private set; }
    [JsonProperty]
    public string Ground { get; set; }
    /// <summary>
    /// Values 1 to 5 map to the Loyal, Supportive, Expectant, Impatient and Erratic labels in
    /// GetBoardStyleString. The value picks which months get staff checks in MonthlyUpdate and the
    /// dismissal odds in EndOfSeasonReview, and SetupNewBoard reshuffles it.
    /// </summary>
    [JsonProperty]
    public sbyte BoardStyle { get; set; }
    [JsonProperty]
    public sbyte PlayingStyle { get; set; } // 1 = Possession, 2 = Keep, 3 = Long Ball, 4 = Counter, 5 = Direct
    /// <summary>
    /// Packs stadium tier and seating tier into one value from 1 to 30 as (stadiumTier - 1) * 5 +
    /// seatingTier. For example, level 13 reads back as stadium tier 3, seating tier 3. Several
    /// accessors clamp it to 30 because the capacity table stops there.
    /// </summary>
    [JsonProperty]
    private sbyte StadiumLevel { get; set; } // Main Stadium level
    [JsonProperty]
    public sbyte FacilitiesLevel { get; set; }   // Club facilities
    [JsonProperty]
    public sbyte TrainingLevel { get; set; } // Training facilities
    [JsonProperty]
    public sbyte YouthLevel { get; set; } // Youth Facilities
    [JsonProperty]
    public sbyte KitStyle { get; set; } // kit style 1 - 3
    [JsonProperty]
    public string Color1 { get; set; }   // Main kit colour
    [JsonProperty]
    public string Color2 { get; set; } // Secondary colour

    /// <summary>
    /// AdjustFanbase clamps it to 50,000..maxFanbase. Assignments made straight through this setter
    /// or through Deserialize skip that clamp.
    /// </summary>
    [JsonProperty]
    public int Fanbase { get; set; } // how many fans are there
    /// <summary>
    /// The 1-based table position, written by SetCurrentRank. It is neither JSON-serialised nor
    /// part of Serialize, so it must be set again after a load.
    /// </summary>
    public sbyte _leagueRank = 1;
    /// <summary>
    /// This club's row in the league table. AddLeagueResult adds to it and ClearLeagueInfo zeroes
    /// it; it is not saved by Serialize.
    /// </summary>
    private LeagueInfo _leagueInfo = new LeagueInfo();
    /// <summary>
    /// Compared with the current rank in end-of-season updates and board messages.
    /// GetExpectedFinish maps it to a band whose lower bound is the rank the board accepts.
    /// </summary>
    [JsonProperty]
    public sbyte ExpectedRank { get; set; } // where we are expected to end up in the league
    /// <summary>
    /// A copy of _leagueRank taken on Mondays and Thursdays in DailyUpdate. It is saved in the
    /// binary stream.
    /// </summary>
    [JsonProperty]
    public sbyte _oldRank { get; private set; }
    /// <summary>
    /// Copied from _leagueRank by SetLastSeasonRank. Promote overwrites it with 50 and Relegate
    /// with 0.
    /// </summary>
    [JsonProperty]
    public sbyte _lastSeasonRank { get; set; }

	// Overall rating of the team.. used for evaluation in the games
    private int _clubRating = -1;

    /// <summary>
    /// Like _clubRating above, -1 means "not computed yet". GetStaffRating fills it on first use,
    /// and only UpdateStaffRating refreshes it afterwards.
    /// </summary>
    private int _staffRating = -1;

    /// <summary>
    /// The only controller marked for JSON. Serialize also appends its binary block last, so
    /// Deserialize hands it the index after all club fields.
    /// </summary>
    [JsonProperty]
    public FinanceController _financeController = new FinanceController();
    /// <summary>
    /// The staff and squad controllers are not serialised here. They are bound to this club only
    /// when Initialise runs.
    /// </summary>
    public StaffController _staffController = new StaffController();
    public SquadController _squadController = new SquadController();

    /// <summary>
    /// With one set to true the tier is capped at 6, so tier 8 returns 6; otherwise the raw Tier is
    /// returned. The capped form is used where deeper tiers should compare as equal, as in the
    /// giant-killer and overseas-scout checks.
    /// </summary>
    public sbyte GetTier(bool one = false)
    {
        if (one)
        {
            return (sbyte)Mathf.Min((int)Tier, 6);
        }
        else
        {
            return Tier;
        }
    }

    #region save & load
    /// <summary>
    /// Writes an int32 ClubID, then each string as an int16 UTF-8 byte count followed by the bytes
    /// (count 0 for null or empty). Enum and sbyte fields become single bytes, Fanbase and the two
    /// attendances int32s, and the finance controller's bytes come last. Deserialize reads the same
    /// sequence, so adding, removing or reordering a field means changing both methods. Data
    /// written before such a change would then be read out of step.
    /// </summary>
    public byte[] Serialize()
    {
        List<byte> bytes = new List<byte>();
        // first a copy of the club data
        byte[] clubID = System.BitConverter.GetBytes(this.ClubID);
        bytes.AddRange(clubID);

        // big text fields to save 
        if (!string.IsNullOrEmpty(this.ClubName))
        {
            // The prefix is the UTF-8 byte count, not the character count, cast to short. A string
            // has to stay below 32,768 bytes for the prefix to read back as the right positive
            // length.
            bytes.AddRange(System.BitConverter.GetBytes((short)System.Text.Encoding.UTF8.GetByteCount(this.ClubName)));
            clubID = System.Text.Encoding.UTF8.GetBytes(this.ClubName);
            bytes.AddRange(clubID);
        }
        else
        {
            // Null and empty both write a zero length, so Deserialize returns string.Empty for
            // either.
            bytes.AddRange(System.BitConverter.GetBytes((short)0));
        }
        // Country and every sbyte field take one byte each. A negative sbyte goes in as its
        // two's-complement byte and comes back through the (sbyte) cast, but Country values must
        // fit in 0..255.
        bytes.Add((byte)this.Country);
        bytes.Add((byte)this.Tier);
        bytes.Add((byte)this.LastTier);
        if (!string.IsNullOrEmpty(this.Ground))
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)System.Text.Encoding.UTF8.GetByteCount(this.Ground)));
            clubID = System.Text.Encoding.UTF8.GetBytes(this.Ground);
            bytes.AddRange(clubID);
        }
        else
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)0));
        }
        bytes.Add((byte)this.BoardStyle);
        bytes.Add((byte)this.PlayingStyle);
        bytes.Add((byte)this.StadiumLevel);
        bytes.Add((byte)this.FacilitiesLevel);
        bytes.Add((byte)this.TrainingLevel);
        bytes.Add((byte)this.YouthLevel);
        bytes.Add((byte)this.KitStyle);
        if (!string.IsNullOrEmpty(this.Color1))
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)System.Text.Encoding.UTF8.GetByteCount(this.Color1)));
            clubID = System.Text.Encoding.UTF8.GetBytes(this.Color1);
            bytes.AddRange(clubID);
        }
        else
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)0));
        }
        if (!string.IsNullOrEmpty(this.Color2))
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)System.Text.Encoding.UTF8.GetByteCount(this.Color2)));
            clubID = System.Text.Encoding.UTF8.GetBytes(this.Color2);
            bytes.AddRange(clubID);
        }
        else
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)0));
        }
        clubID = System.BitConverter.GetBytes(this.Fanbase);
        bytes.AddRange(clubID);
        bytes.Add((byte)this.ExpectedRank);
        bytes.Add((byte)this._oldRank);
        bytes.Add((byte)this._lastSeasonRank);
        // The four season counters and the two attendance extremes are saved, so
        // played/won/drawn/lost survive a reload in the middle of a season.
        bytes.Add((byte)this._seasonStats.played);
        bytes.Add((byte)this._seasonStats.won);
        bytes.Add((byte)this._seasonStats.drawn);
        bytes.Add((byte)this._seasonStats.lost);
        clubID = System.BitConverter.GetBytes(this._seasonStats.highestAttendance);
        bytes.AddRange(clubID);
        clubID = System.BitConverter.GetBytes(this._seasonStats.lowestAttendance);
        bytes.AddRange(clubID);
        // The finance controller decides its own layout. Only its Deserialize knows where its
        // block ends.
        bytes.AddRange(this._financeController.Serialize());

        return bytes.ToArray();
    }
    /// <summary>
    /// Mirrors Serialize field by field from the given start index and returns the index just past
    /// this club's data, finance block included, so a caller can read the next record from the same
    /// buffer. For example, with a 6-byte name at index 0: ID at 0..3, length at 4..5, name at
    /// 6..11, Country at 12, Tier at 13.
    /// </summary>
    public int Deserialize(byte[] data, int index)
    {
        short size = 0;

        this.ClubID = System.BitConverter.ToInt32(data, index);
        index += 4;

        // A length of 0 means the string was null or empty when written, so nothing follows and
        // the field becomes string.Empty.
        size = System.BitConverter.ToInt16(data, index);
        index += 2;
        if (size > 0)
        {
            this.ClubName = System.Text.Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            this.ClubName = string.Empty;
        }

        // Each enum and sbyte field is read from one byte, in the same order Serialize appended
        // them.
        this.Country = (Country)data[index];
        index++;
        this.Tier = (sbyte)data[index];
        index++;
        this.LastTier = (sbyte)data[index];
        index++;

        size = System.BitConverter.ToInt16(data, index);
        index+=2;
        if (size > 0)
        {
            this.Ground = System.Text.Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            this.Ground = string.Empty;
        }

        this.BoardStyle = (sbyte)data[index];
        index++;
        this.PlayingStyle = (sbyte)data[index];
        index++;
        this.StadiumLevel = (sbyte)data[index];
        index++;
        this.FacilitiesLevel = (sbyte)data[index];
        index++;
        this.TrainingLevel = (sbyte)data[index];
        index++;
        this.YouthLevel = (sbyte)data[index];
        index++;
        this.KitStyle = (sbyte)data[index];
        index++;

        size = System.BitConverter.ToInt16(data, index);
        index+=2;
        if (size > 0)
        {
            this.Color1 = System.Text.Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            this.Color1 = string.Empty;
        }

        size = System.BitConverter.ToInt16(data, index);
        index+=2;
        if (size > 0)
        {
            this.Color2 = System.Text.Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            this.Color2 = string.Empty;
        }

        this.Fanbase = System.BitConverter.ToInt32(data, index);
        index+=4;
        this.ExpectedRank = (sbyte)data[index];
        index++;
        this._oldRank = (sbyte)data[index];
        index++;
        this._lastSeasonRank = (sbyte)data[index];
        index++;
        this._seasonStats.played = (sbyte)data[index];
        index++;
        this._seasonStats.won = (sbyte)data[index];
        index++;
        this._seasonStats.drawn = (sbyte)data[index];
        index++;
        this._seasonStats.lost = (sbyte)data[index];
        index++;
        this._seasonStats.highestAttendance = System.BitConverter.ToInt32(data, index);
        index+=4;
        this._seasonStats.lowestAttendance = System.BitConverter.ToInt32(data, index);
        index += 4;

        // The finance controller reads its own bytes and returns the index after them. That index
        // becomes the return value of this method.
        index = this._financeController.Deserialize(data, index);
        return index;
    }
    /// <summary>
    /// Writes only the ID and name, in the same prefix format Serialize uses for its first two
    /// fields, so DeserializeName can read either stream's opening.
    /// </summary>
    public static byte[] SerializeName(Club club)
    {
        List<byte> bytes = new List<byte>();
        // first a copy of the club data
        byte[] clubID = System.BitConverter.GetBytes(club.ClubID);
        bytes.AddRange(clubID);

        // big text fields to save 
        if (!string.IsNullOrEmpty(club.ClubName))
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)System.Text.Encoding.UTF8.GetByteCount(club.ClubName)));
            clubID = System.Text.Encoding.UTF8.GetBytes(club.ClubName);
            bytes.AddRange(clubID);
        }
        else
        {
            bytes.AddRange(System.BitConverter.GetBytes((short)0));
        }

        return bytes.ToArray();
    }
    /// <summary>
    /// Reads an ID and name pair in SerializeName's layout without touching any Club instance. It
    /// returns the index after the name so several pairs can be read in sequence.
    /// </summary>
    public static int DeserializeName(byte[] data, int index, out int clubID, out string name)
    {
        short size = 0;

        clubID = System.BitConverter.ToInt32(data, index);
        index += 4;
        size = System.BitConverter.ToInt16(data, index);
        index += 2;
        if (size > 0)
        {
            name = System.Text.Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            name = string.Empty;
        }
        return index;
    }
    #endregion
    #region Club stats etc..
    /// <summary>
    /// The share of the fanbase expected to buy tickets, used by GetTicketDemand. Other clubs use
    /// 0.0225 scaled by season form, clamped to 0.85..1.05. For example, 10 wins, 5 draws and 3
    /// losses give 1 + 0.005 + 0.04 - 0.015 = 1.03, so the result is 0.023175.
    /// </summary>
    public float FanDesire
    {
        get
        {
            // The user's club is recognised by comparing ClubID with CurrentUser.club, not through
            // GameController, so this works before GameController exists.
            if (this.ClubID == DataManager.Instance.CurrentUser.club)
            {
                return GetFanDesireForPlayerClub((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice);
            }
            else
            {
                // Each loss costs more than a win gains. Thirty losses with nothing else would
                // give 0.85, the floor, and the factor can never go above 1.05.
                return 0.0225f * Mathf.Clamp(1 + (this._seasonStats.drawn * 0.001f) + (this._seasonStats.won * 0.004f) + (this._seasonStats.lost * -0.005f), 0.85f, 1.05f);
            }
        }
    }
    /// <summary>
    /// Cheaper gate prices give a higher base rate, from 0.028 at VeryLow down to 0.017 at
    /// VeryHigh; any other enum value keeps 0.0225. The base is then scaled by 0.8 +
    /// FansConfidenceInManager * 0.005. Confidence 40 gives a factor of 1.0, and Medium with
    /// confidence 60 gives 0.0225 * 1.1 = 0.02475.
    /// </summary>
    public float GetFanDesireForPlayerClub(User.GatePriceEnum withGatePrice)
    {
        float inf = 0.0225f;
        switch (withGatePrice)
        {
            case User.GatePriceEnum.VeryLow:
                inf = 0.028f;
                break;
            case User.GatePriceEnum.Low:
                inf = 0.025f;
                break;
            case User.GatePriceEnum.Medium:
                inf = 0.0225f;
                break;
            case User.GatePriceEnum.High:
                inf = 0.02f;
                break;
            case User.GatePriceEnum.VeryHigh:
                inf = 0.017f;
                break;
        }

        return inf * ((DataManager.Instance.CurrentUser.FansConfidenceInManager * 0.005f) + 0.8f);
    }

    /// <summary>
    /// Because LeagueInfoUpdated is static, handlers attached in an earlier session would otherwise
    /// keep firing on every club's results.
    /// </summary>
    public static void HardReset()
    {
        Club.LeagueInfoUpdated = null;
    }
    /// <summary>
    /// Zeroing lowestAttendance puts it back into its "unset" state for UpdateSeasonStats.
    /// </summary>
    public void ResetSeasonStats()
    {
        this._seasonStats.played = 0;
        this._seasonStats.won = 0;
        this._seasonStats.drawn = 0;
        this._seasonStats.lost = 0;
        this._seasonStats.highestAttendance = 0;
        this._seasonStats.lowestAttendance = 0;
    }
    /// <summary>
    /// Copies whatever _leagueRank holds at the moment of the call, so the result depends on when
    /// the table ranks are assigned.
    /// </summary>
    public void SetLastSeasonRank()
    {
        this._lastSeasonRank = this._leagueRank;
    }
    /// <summary>
    /// result 1 counts a win, 0 a draw and -1 a loss. Any other value still counts as played but
    /// adds to none of the three. Attendance is recorded only when hosting is true, so away crowds
    /// never affect the extremes.
    /// </summary>
    public void UpdateSeasonStats(int result, int attendance, bool hosting = false)
    {
        this._seasonStats.played++;
        if (hosting)
        {
            if (attendance > this._seasonStats.highestAttendance)
            {
                this._seasonStats.highestAttendance = attendance;
            }
            // The zero test lets the first home game set the lowest value. For example, a first
            // home crowd of 12,000 sets both highest and lowest to 12,000.
            if (attendance < this._seasonStats.lowestAttendance || this._seasonStats.lowestAttendance == 0)
            {
                this._seasonStats.lowestAttendance = attendance;
            }
        }
        if (result == 1)
        {
            this._seasonStats.won++;
        }
        else if (result == 0)
        {
            this._seasonStats.drawn++;
        }
        else if (result == -1)
        {
            this._seasonStats.lost++;
        }
    }
    #endregion
    #region game setup
    public void SetCurrentLeague(League league)
    {
        this._currentLeague = league;
    }
    /// <summary>
    /// Ranks are 1-based table positions. Other clubs' relative ranks are compared with these
    /// values directly.
    /// </summary>
    public void SetCurrentRank(sbyte rank)
    {
        this._leagueRank = rank;
    }
    public sbyte GetCurrentRank()
    {
        return this._leagueRank;
    }

    public Country GetCountry()
    {
        return this.Country;
    }
    public League GetCurrentLeague()
    {
        return _currentLeague;
    }
    #endregion
    #region staffing
    public Staff GetStaffMember(StaffType type)
    {
        return this._staffController.GetStaffMember(type);
    }
    /// <summary>
    /// Maps the physio's rating to a recovery multiplier of 1 + (rating - 60) / 200. Rating 80
    /// gives 1.1 and rating 40 gives 0.9. Having no physio gives 0.7, lower than any physio rated 0
    /// or above would produce.
    /// </summary>
    public float GetHealingModifier()
    {
        Staff physio = this._staffController.GetStaffMember(StaffType.Physiotherapist);
        if (physio != null)
        {
            return 1 + ((physio.Rating-60)/200f);
        }
        else
        {
            return 0.7f;
        }
    }
    #endregion
    #region history
    /// <summary>
    /// Builds a string of localised short win/draw/loss labels for up to count recent fixtures, in
    /// the order FixtureManager returns them. A fixture with no winner counts as a draw, and
    /// anything other than this club winning counts as a loss.
    /// </summary>
    public string GetMatchHistory(int count)
    {
        List<Fixture> nextMatches = FixtureManager.GetLastXFixturesForClub(this.ClubID, count);
        string history = string.Empty;
        for (int i = 0; i < nextMatches.Count; i++)
        {
            Club winner = nextMatches[i].GetWinner();
            if (winner == null)
            {
                history += I2.Loc.ScriptLocalization.DrawnShort;
            }
            else if (winner == this)
            {
                history += I2.Loc.ScriptLocalization.WonShort;
            }
            else
            {
                history += I2.Loc.ScriptLocalization.LostShort;
            }
            // The three-space gap goes only between entries, so the string has no trailing
            // separator.
            if (i < nextMatches.Count - 1)
            {
                history += "   ";
            }
        }
        return history;
    }
    /// <summary>
    /// Totals league-style points over the last numGames fixtures: 3 for a win and 1 for a fixture
    /// with no winner. It returns -1 when fewer than numGames fixtures exist, so callers can tell
    /// "not enough games" from 0 points. For example, with 5 requested, 3 wins, 1 draw and 1 loss
    /// give 10, and only 4 fixtures found gives -1.
    /// </summary>
    public int GetPointsEarnedInLastXGames(int numGames, bool leagueOnly = false)
    {
        List<Fixture> nextMatches;
        // With leagueOnly set but no current league, it falls back to fixtures from every
        // competition instead of failing.
        if (leagueOnly && GetCurrentLeague() != null)
        {
            nextMatches = FixtureManager.GetLastXFixturesForClubAndCompetition(this.ClubID, this.GetCurrentLeague()._compID, numGames);
        }
        else
        {
            nextMatches = FixtureManager.GetLastXFixturesForClub(this.ClubID, numGames);
        }
        if (nextMatches.Count >= numGames)
        {
            int pointsEarned = 0;
            for (int i = 0; i < nextMatches.Count; i++)
            {
                Club winner = nextMatches[i].GetWinner();
                if (winner == this)
                {
                    pointsEarned += 3;
                }
                else if (winner == null)
                {
                    pointsEarned += 1;
                }
            }

            return pointsEarned;
        }
        return -1;
    }
    #endregion
    #region Daily/weekly/yearly updates
    /// <summary>
    /// Caps the tier at 5 so every deeper division shares the lowest financial settings; tier 7
    /// returns 5.
    /// </summary>
    public int GetFinancialTier()
    {
        // clean up beyond level 5
        return Mathf.Min((int)this.Tier, 5);
    }

    /// <summary>
    /// Binds the staff, finance and squad controllers to this club. For a new game it then sets up
    /// budgets, the starting LastTier, every player's wage from a club-specific estimate, staff
    /// wages and the retirement list. A repeat call returns early and logs a warning.
    /// </summary>
    public void Initialise(bool newGame)
    {
        if (this._initialised == true)
        {
            Debug.LogWarning("Squad already initialised");
            return;
        }
        this._staffController.Initialise(this);
        this._financeController.Initialise(this);
        this._squadController.Initialise(this);
        // The newGame setup below calls into all three controllers, so each must already hold this
        // club.
        if (newGame == true)
        {

            // Budgets are calculated before player wages are assigned.
            this._financeController.CalculateBudgets();
            this.LastTier = this.Tier;

            var players = this._squadController.GetPlayers();
            for (int i = 0; i < players.Count; i++)
            {
                // GetWageEstimateForClub receives this club, so a player's starting wage depends
                // on the club he is at.
                players[i].Wage = players[i].GetWageEstimateForClub(this);
            }

            this._staffController.InitialiseWages();

            this._squadController.DetermineRetirees();
        }
        this._initialised = true;
        // This clamp also runs on loaded games, so a stored level above 30 is corrected before any
        // capacity lookup reaches the table's error branch.
        if (this.StadiumLevel > 30)
        {
            this.StadiumLevel = 30;
        }
    }

    public void PostInitialisation()
    {
        this._squadController.ReregisterLoans();
    }

    #endregion
    #region League info and related
    public LeagueInfo GetLeagueInfo()
    {
        return this._leagueInfo;
    }
    /// <summary>
    /// Adds one match to the table row: 3 points for a win, 1 for a draw, and the goal difference
    /// recomputed from the running totals. For example, a 2-1 win adds 1 played, 1 won, 3 points, 2
    /// goals for and 1 against. Listeners are then told through the static event.
    /// </summary>
    public void AddLeagueResult(int goalsFor, int goalsAgainst)
    {
        this._leagueInfo.played++;
        this._leagueInfo.goalsFor += goalsFor;
        this._leagueInfo.goalsAgainst += goalsAgainst;
        if (goalsFor > goalsAgainst)
        {
            this._leagueInfo.won++;
            this._leagueInfo.points += 3;
        }
        else if (goalsFor == goalsAgainst)
        {
            this._leagueInfo.drawn++;
            this._leagueInfo.points += 1;
        }
        else
        {
            this._leagueInfo.lost++;
        }
        this._leagueInfo.goalDiff = this._leagueInfo.goalsFor - this._leagueInfo.goalsAgainst;
        // The null check lets this run with no subscribers, such as straight after HardReset.
        if (LeagueInfoUpdated != null)
        {
            Club.LeagueInfoUpdated();
        }
        // For the user's club only. GameController.Instance is null-checked here, unlike in most
        // other methods.
        if (GameController.Instance != null && this == GameController.Instance.GetMyClub())
        {
            League l = this.GetCurrentLeague();
            // The halfway point counts as played equal to team count / 2. In a 20-team league this
            // fires after the 10th league game; with an odd team count the division rounds down.
            if (this._leagueInfo.played == l.GetTeamCount() / 2)
            {
                var manager = this.GetStaffMember(StaffType.Manager);
                // Needs a Manager, since manager.Rating is read directly. The warning fires when
                // club rating is more than 2 below the manager's rating and the rank is more than
                // 3 places below the expected band's lower bound.
                if (this.GetClubRating() < manager.Rating - 2 && GetCurrentRank() > GetExpectedFinishLowerBound() + 3)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerTargetsToHard, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewExpectations, 1, -1);
                }
            }
        }
    }

    /// <summary>
    /// Zeroes every table counter without raising LeagueInfoUpdated.
    /// </summary>
    public void ClearLeagueInfo()
    {
        this._leagueInfo.played = 0;
        this._leagueInfo.won = 0;
        this._leagueInfo.drawn = 0;
        this._leagueInfo.lost = 0;
        this._leagueInfo.goalsFor = 0;
        this._leagueInfo.goalsAgainst = 0;
        this._leagueInfo.goalDiff = 0;
        this._leagueInfo.points = 0;
    }
    #endregion
    #region ratings and stats
    /// <summary>
    /// Returns a cached squad rating, computed on first use when the cache holds -1. Between
    /// UpdateClubRating calls, squad changes are not reflected.
    /// </summary>
    public int GetClubRating()
    {
        if (this._clubRating < 0)
        {
            this.UpdateClubRating();
        }
        return this._clubRating;
    }
    /// <summary>
    /// Called every month by MonthlyUpdate, so most ratings are at most one month out of date
    /// unless something else refreshes them.
    /// </summary>
    public void UpdateClubRating()
    {
        this._clubRating = this._squadController.GetClubRating();
    }
    /// <summary>
    /// Same lazy pattern as GetClubRating, backed by _staffRating.
    /// </summary>
    public int GetStaffRating()
    {
        if (this._staffRating < 0)
        {
            this.UpdateStaffRating();
        }
        return this._staffRating;
    }
    public void UpdateStaffRating()
    {
        this._staffRating = this._staffController.GetStaffRating();
    }
    /// <summary>
    /// A positive value means the club sits below the worst rank its expected band allows. For
    /// example, rank 12 against a bound of 10 gives 2.
    /// </summary>
    public int GetRankDifference()
    {
        return this.GetCurrentRank() - this.GetExpectedFinishLowerBound();
    }
    /// <summary>
    /// Weighted average of the user's rating (weight 1), club rating (1.6) and manager rating (2),
    /// divided by the total weight 4.6, plus facilities reputation minus 1.5. With user 60, club 70
    /// and manager 65 the average is 302 / 4.6 ≈ 65.7. With no manager it returns 0.
    /// </summary>
    public float GetClubAttractiveness()
    {
        Staff manager = this.GetStaffMember(StaffType.Manager);
        if (manager != null)
        {
            return ((DataManager.Instance.CurrentUser.GetRating() + (this.GetClubRating() * 1.6f) + (manager.Rating * 2)) / 4.6f) + (this.GetFacilitiesReputation()-1.5f);
        }
        return 0;
    }
    /// <summary>
    /// Only the user's club swaps in a naming-rights sponsor's name. A sponsor ID of -1 means no
    /// such sponsor and falls back to Ground.
    /// </summary>
    public string GetGroundName()
    {
        if (this == GameController.Instance.GetMyClub())
        {
            int sponsorID = this._financeController.GetSponsor(SponsorshipType.NamingRights);
            if (sponsorID != -1)
            {
                return string.Format(I2.Loc.ScriptLocalization.SponsorStadiumName, SponsorshipManager.GetSponsorName(sponsorID));
            }
        }
        return this.Ground;
    }
    #endregion
    #region daily weekly yearly
    /// <summary>
    /// Runs staff actions for every club, with the user flag passed through. It snapshots the rank
    /// on Mondays and Thursdays. For the user's club only, it tracks days over the wage budget and
    /// handles injury retirements and long-injured loanees.
    /// </summary>
    public void DailyUpdate(DayOfWeek day)
    {
        bool playerClub = this == GameController.Instance.GetMyClub();
        this._staffController.ProcessStaffActions(playerClub);
        // These two weekdays are the only points where _oldRank is refreshed.
        if (day == DayOfWeek.Monday || day == DayOfWeek.Thursday)
        {
            this._oldRank = this.GetCurrentRank();
        }

        if (playerClub)
        {
            // Counts consecutive days over budget and resets to 0 on the first day back within it.
            // CheckDailyMessage reads the count against its 1-day and 30-day thresholds.
            if (this._financeController.GetRemainingWeeklyWageBudgetWithMargin() < 0)
            {
                DataManager.Instance.CurrentUser.DaysOverBudget++;
            }
            else if (DataManager.Instance.CurrentUser.DaysOverBudget > 0)
            {
                DataManager.Instance.CurrentUser.DaysOverBudget = 0;
            }

			var players = this._squadController.GetPlayers();
			// Walking from the last index keeps the indices of players not yet visited valid if
			// releasing a player removes him from this list.
			for (int i = players.Count - 1; i >= 0; i--)
			{
				if (players[i].CheckForInjuryRetirement() == true)
				{
					// The player's details are copied into a staff record before he is marked as
					// retiring and released.
					Staff staff = this.CreateStaffMemberFromPlayer(players[i]);
					players[i].SetRetiring(true);
					this._squadController.ReleasePlayer(players[i], false);
                    if (staff != null)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.PlayerRetiresDueToInjury, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                    }
				}
			}
            this._squadController.CheckLoanedPlayersForLongInjuries();
        }
    }
    /// <summary>
    /// Turns a retiring player into an unattached staff member. It reuses the first staff record
    /// with ClubID &lt;= 0; otherwise it appends a new record whose ID is one above the highest
    /// existing StaffID. Nationality, birth date, morale, name, playstyle and avatar come from the
    /// player, and the rest is random.
    /// </summary>
    private Staff CreateStaffMemberFromPlayer(Player player)
    {
        int staffID = 0;
        var unemployedStaff = DataManager.Instance.Staff.FindAll((s) => { return s.ClubID <= 0; });
        Staff staffMember;
        // For a reused record, staffID is its ID minus one, and the +1 below restores the same ID.
        if (unemployedStaff != null && unemployedStaff.Count > 0)
        {
            staffMember = unemployedStaff[0];
            staffID = unemployedStaff[0].StaffID - 1;
        }
        else
        {
            // A fresh record starts at 0 and takes the highest non-null StaffID found. For
            // example, with a highest ID of 412 the new member gets 413.
            staffMember = new Staff();
            // find highest staff ID so we can lump ours in
            for (int i = 0; i < DataManager.Instance.Staff.Count; i++)
            {
                if (DataManager.Instance.Staff[i] != null)
                {
                    if (DataManager.Instance.Staff[i].StaffID > staffID)
                    {
                        staffID = DataManager.Instance.Staff[i].StaffID;
                    }
                }
            }
            DataManager.Instance.Staff.Add(staffMember);
        }
        int avgRating = player.GetRoundedOverallRating();

        staffMember.Name = player.PlayerName;
        staffMember.PreferredPlaystyle = player.PreferredPlaystyle;
        staffMember.DateOfBirth = player.DateOfBirth;
        // Unity's integer Random.Range excludes its upper bound: formation 0..15, mentality and
        // tactic 0..2, personality 1..5, and Position below 0..9.
        staffMember.PreferredFormation = (FormationID)UnityEngine.Random.Range(0, 16);
        staffMember.Mentality = (sbyte)UnityEngine.Random.Range(0, 3);
        staffMember.Tactic = (sbyte)UnityEngine.Random.Range(0, 3);
        staffMember.Personality = (sbyte)UnityEngine.Random.Range(1, 6);
        staffMember.Nationality = player.Nationality;
        staffMember.StaffID = (short)(staffID + 1);
        staffMember.Morale = player.Morale;
        // The rating range comes from the player's overall rating, with the floor at 50 and the
        // ceiling at 85 (exclusive). A player rated 70 gives 50..84; one rated 90 gives 65..84.
        staffMember.Rating = (sbyte)UnityEngine.Random.Range(Mathf.Max(avgRating - 25, 50), Mathf.Min(avgRating + 15, 85));
        staffMember.Wage = 0;
        staffMember.Position = (StaffType)UnityEngine.Random.Range(0, 10);
        staffMember.SetClub(null);
        staffMember._avatarID = player._avatarID;

        return staffMember;
    }
    public void WeeklyUpdate()
    {
        this._financeController.UpdateWeeklyFinances();
    }
    #endregion
    #region End of Season
    /// <summary>
    /// Splits the per-club TV amount linearly by finishing position: (teamCount + 1 - rank) *
    /// tvMoney / teamCount. For 20 teams and 1,000,000, first place gets 1,000,000 and 20th gets
    /// 50,000.
    /// </summary>
    private int GetTVRewardMoney(int forRank)
    {
        return (int)(((this._currentLeague.GetTeamCount()+1f - forRank) * this._financeController._tvMoney) / this._currentLeague.GetTeamCount());
    }
    /// <summary>
    /// The mail carries the whole pool (tvMoney times team count), the per-club figure, and the
    /// first-place and last-place shares computed by GetTVRewardMoney.
    /// </summary>
    public void SendTVMoneyEmail()
    {
        var firstPlace = GetTVRewardMoney(1);
        var lastPlace = GetTVRewardMoney(this._currentLeague.GetTeamCount());
        MailManager.AddMail(Mail.MailType.TVMoney, I2.Loc.ScriptLocalization.The_Board, 3, 0, -1, null, null, null, (int)(this._financeController._tvMoney * this._currentLeague.GetTeamCount()), null, (int)this._financeController._tvMoney, firstPlace, lastPlace);
    }
    /// <summary>
    /// Pays the position-scaled TV share into the club's funds. Only the user's club gets a mail
    /// about it.
    /// </summary>
    public void AwardFinalTvMoney()
    {
        if (this._currentLeague != null)
        {
            int tvMoney = GetTVRewardMoney(this.GetCurrentRank());
            this._financeController.ReceiveFunds(tvMoney);
            if (this == GameController.Instance.GetMyClub())
            {
                MailManager.AddMail(Mail.MailType.TVMoneyAwarded, I2.Loc.ScriptLocalization.The_Board, 3, 0, -1, null, null, this, tvMoney, null, this.GetCurrentRank());
            }
        }
        else
        {
            // A club with no current league receives the flat tvMoney amount.
            this._financeController.ReceiveFunds((int)this._financeController._tvMoney);
        }
    }

    // This is basically a master update for the financial state of the Club which
    // includes stuff such as financial consequences based on the promo/releg state, new
    // season sponsorship, etc.
    public void FinalWeeklyUpdate()
    {
        // AI should take some of the transfer budget and inject it back.
        if (this != GameController.Instance.GetMyClub())
        {
            // For clubs other than the user's: achievements are checked against this club's
            // transfer profit, and a fifth of any positive remaining transfer budget goes to
            // SpendDevFunds. For example, 5,000,000 remaining spends 1,000,000.
            int profit = this._financeController.GetTransferProfitLoss();
            if (profit >= 10000000)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Generate10MillTransferProfit);
            }
            if (profit >= 50000000)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Generate50MillTransferProfit);
            }
            if (this._financeController.GetRemainingTransferBudget(false) > 0)
            {
                this._financeController.SpendDevFunds(this._financeController.GetRemainingTransferBudget(false) / 5);
            }
        }
        // End-of-season costs, a normal weekly finance pass and then tax run in that order, so
        // ProcessTax sees the books after both earlier steps.
        this._financeController.ProcessEndOfSeasonCosts();
        this.WeeklyUpdate();
        this._financeController.ProcessTax();

        // Pending staff search requests are cleared for every club at this point.
        this._staffController.ClearSearchRequests(false);

        // The user's club gets the season-end evaluation after more than 90 days in the job, or at
        // any tenure when it is in the bottom league and CheckForRelegation is true.
        if (this == GameController.Instance.GetMyClub())
        {
            // End of season review for my club
            if (DataManager.Instance.CurrentUser.GetTimeInCurrentJob() > 90 ||
               this._currentLeague.IsBottomLeague() && CheckForRelegation())
            {
                EndOfSeasonReview();
            }
        }

		// Runs after EndOfSeasonReview, which compares the stored FinancialHealth with a freshly
		// computed one. Moving this call earlier would change that comparison.
		this._financeController.AdjustFinancialHealth ();

		// When FinancialHealth is above 3, any U23 manager is fired; the user's club sees a ticker
		// message first.
		if (this._financeController.FinancialHealth > 3)
		{
			var u23 = this.GetStaffMember(StaffType.U23Manager);
			if (u23 != null)
			{
                if (this == GameController.Instance.GetMyClub())
                {
                    PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.CantAffordU23Squad, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                }
				this._staffController.Fire(u23, true, false, true);
			}
		}
        
        if (this == GameController.Instance.GetMyClub())
        {
            // now update the reputation based on how we ended up
            float inf = (this.ExpectedRank + 1 - this.GetCurrentRank()) * 0.15f;
            // The reputation change is (ExpectedRank + 1 - rank) * 0.15, clamped to ±2. Expected 5
            // and finishing 2 gives +0.6. Finishing exactly 5 still gives +0.15. Finishing 20th
            // gives -2.1, clamped to -2.
            inf = Mathf.Clamp(inf, -2, 2);
            DataManager.Instance.CurrentUser.AdjustReputation(inf, true);
            // Expectation plays into the financial status of the Club.
            // If we overperfrom we will look to adjust our expectations to keep our budgets consistent.
            // If we perform along expectation no change is made(i.e. 1 expected 1 finish does not adjust )

            // If we overperformed then we look to adjust what is expected of us
            if (this.GetCurrentRank() < this.ExpectedRank)
            {
                // After finishing above expectation, the target moves up one band, or to the
                // actual finish if that is better still. For a 20-team top tier, expected 10 and
                // finishing 3: the next band up gives 7, and 3 < 7, so ExpectedRank becomes 3.
                sbyte expectedFinish = this.GetNextHighestExpectedRank();
                if (this.GetCurrentRank() < expectedFinish)
                {
                    this.ExpectedRank = this.GetCurrentRank();
                }
                else
                {
                    this.ExpectedRank = expectedFinish;
                }
            }
            else if(this.GetCurrentRank() == this.ExpectedRank)
            {
                this.ExpectedRank = this.GetNextHighestExpectedRank();
            }
        }
        else
        {
            // Other clubs move their expectation halfway towards the actual finish, rounding the
            // step up. Expected 10 and finishing 4 gives 10 - 3 = 7. Expected 4 and finishing 9
            // gives a step of ceil(-2.5) = -2, so 6.
            this.ExpectedRank -= (sbyte)Mathf.CeilToInt((this.ExpectedRank - this.GetCurrentRank()) / 2.0f);
        }
        // Runs last, so everything above still sees the LastTier from before this call.
        this.LastTier = this.Tier;
    }

	/// <summary>
	/// Looks up the league by country and tier rather than using _currentLeague. True for a rank
	/// within the promotion count, or for the promotion playoff winner; false when no league
	/// exists.
	/// </summary>
	public bool CheckForPromotion()
	{
		League league = CompetitionManager.GetLeague(this.Country, this.Tier);

		if (league != null)
		{
			if (this._leagueRank <= league.GetPromotionCount(true))
			{
				return true;
			}
			else if (this == league.PromotionPlayoffWinner())
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True for the bottom relegation places or the relegation playoff loser. For 20 teams with 3
	/// relegated, ranks above 17 (18th to 20th) qualify.
	/// </summary>
	private bool CheckForRelegation()
	{
		League league = CompetitionManager.GetLeague(this.Country, this.Tier);

		if (league != null)
		{
			if (this._leagueRank > league.GetTeamCount() - league.GetRelegationCount(true))
			{
				return true;
			}
			else if (this == league.RelegationPlayoffLoser())
			{
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// Works out whether the target was hit, whether finances improved and whether the club was
    /// promoted, then queues finance, target and contract-outcome messages, each delayed to 7 June.
    /// Only the user's club computes the flags. For any other club the user's HitTargets and
    /// FinanceSuitableForJobOffers are overwritten with false at the end.
    /// </summary>
    private void EndOfSeasonReview()
    {
        bool hitTarget = false;
        bool bankBalanceBetter = false;
        bool bankBalancePositive = false;
        bool promoted = false;

        if (this == GameController.Instance.GetMyClub())
        {
            var date = DateManager.GetDate();
            // Days from today to 7 June of the current year, negative once that date has passed.
            // For example, 20 May gives 18.
            int daysTOJuneLock = (new DateTime(date.Year, 6, 7) - date).Days;
            int expectedLowerBound = this.GetExpectedFinishLowerBound();
            // FinancialHealth still holds the value from before this season, because
            // FinalWeeklyUpdate calls AdjustFinancialHealth only after this method.
            // GetCurrentFinancialHealth computes the present one.
            if (this._financeController.FinancialHealth < this._financeController.GetCurrentFinancialHealth())
            {
                bankBalanceBetter = true;
            }
            if (this.GetCurrentRank() <= expectedLowerBound)
            {
                hitTarget = true;
            }
            // Promotion counts as hitting the target whatever the rank was.
            promoted = CheckForPromotion();
            if (promoted && hitTarget == false)
            {
                hitTarget = true;
            }

            // In Germany's top tier, a 16th-place finish that CheckForRelegation reports as
            // relegation cancels hitTarget.
            if (this.Country == Country.Germany && this.Tier == 1 && this.GetCurrentRank() == 16 && CheckForRelegation())
            {
                hitTarget = false;
            }
            
            // Review of board confidence and sponsorship
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewIntro, null,  I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
            // Annual net above the finance threshold gives the best message, and any positive net
            // the next one; both set bankBalancePositive. Otherwise the message depends on
            // bankBalanceBetter.
            if (this._financeController.GetAnnualNet() > this._financeController.GetThreshold())
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance1, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                bankBalancePositive = true;
            }
            else if (this._financeController.GetAnnualNet() > 0)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance2, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                bankBalancePositive = true;
            }
            else if(!bankBalanceBetter)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance3, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                bankBalancePositive = false;
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance4, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                bankBalancePositive = false;
            }
            // Hitting the target gets one message, finishing within 4 places of the lower bound a
            // second, and anything worse a third.
            if (hitTarget)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget1, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
            }
            else if (this.GetCurrentRank() <= expectedLowerBound + 4)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget2, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget3, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
            }
            // Relegation from the bottom league always leads to dismissal. Custom clubs never
            // reach the contract outcomes below.
            if (this._currentLeague.IsBottomLeague() && CheckForRelegation())
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
            }
            else if (this.IsCustomClub() == false)
            {
                // they only expire if the board is not happy..
                int contractRemainingYears = DataManager.Instance.CurrentUser.GetRemainingContractYears();
                // Contract years remaining: the club may dismiss the manager, offer a new deal, or
                // make no change.
                if (contractRemainingYears > 0)
                {
                    // On relegation, board styles 4 and 5 always dismiss, style 2 does so 25% of
                    // the time and style 3 50%; style 1 never does. Range(0, 100) < 25 covers 25
                    // of the 100 values.
                    if (CheckForRelegation() && (this.BoardStyle == 4 || this.BoardStyle == 5 || (this.BoardStyle == 2 && UnityEngine.Random.Range(0, 100) < 25) || (this.BoardStyle == 3 && UnityEngine.Random.Range(0, 100) < 50)))
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractDismiss, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                    }
                    else if(this.GetCurrentRank() == 1)
                    {
                        // new deal worst case is 2 years
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal2Year, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept, daysTOJuneLock, contractRemainingYears, 2);
                    }
                    else if (hitTarget == true && bankBalanceBetter == false || promoted == true)
                    {
                        // Because && binds tighter than ||, this branch is (hitTarget &&
                        // !bankBalanceBetter) || promoted.
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept, daysTOJuneLock);
                    }
                    else if (hitTarget == true && bankBalanceBetter == true || (hitTarget == false && bankBalanceBetter == false))
                    {
                        // Reached when hitTarget equals bankBalanceBetter (both true or both
                        // false).
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractNoDeal, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock, contractRemainingYears);
                    }
                    else if (hitTarget == false && (bankBalanceBetter == true || this._financeController.GetAnnualNet() < 0))
                    {
                        // Every case reaching this test has hitTarget false and bankBalanceBetter
                        // true, so the condition holds.
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractDismiss, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                    }
                }
                else
                {
                    if (CheckForRelegation() && (this.BoardStyle == 4 || this.BoardStyle == 5 || (this.BoardStyle == 2 && UnityEngine.Random.Range(0, 100) < 25) || (this.BoardStyle == 3 && UnityEngine.Random.Range(0, 100) < 50)))
                    {
                        // A contract that has run out uses the same relegation dismissal odds as
                        // above.
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                    }
                    else if (this.GetCurrentRank() == 1 || hitTarget == true && bankBalanceBetter == false)
                    {
                        // new deal worst case is 2 years
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept, daysTOJuneLock, contractRemainingYears);
                    }
                    else if (hitTarget == true && bankBalanceBetter == true || (this.GetCurrentRank() < this.ExpectedRank + 3 && this._financeController.GetAnnualNet() > 0 && this.BoardStyle != 5 && DataManager.Instance.CurrentUser.GetRating() > this.GetClubRating() - 12))
                    {
                        // Before this, first place or (hitTarget && !bankBalanceBetter) gets the
                        // two-year deal. This one-year deal needs hitTarget && bankBalanceBetter,
                        // or a finish within ExpectedRank + 2, positive annual net, a board style
                        // other than 5, and a user rating above club rating minus 12. Anything
                        // else falls to the goodbye message.
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept, daysTOJuneLock);
                    }
                    else
                    {
                        //goodbye
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss, null, I2.Loc.ScriptLocalization.ButtonOkay, daysTOJuneLock);
                    }
                }
            }
            // Season-start messages are queued for the day after the 7 June delay used above.
            this.ShowNewSeasonMessages(daysTOJuneLock + 1);
        }
        // Written whether or not this is the user's club, so calling this method for another club
        // clears both flags.
        DataManager.Instance.CurrentUser.HitTargets = hitTarget;
        DataManager.Instance.CurrentUser.FinanceSuitableForJobOffers = bankBalancePositive;
    }
    #endregion

    public void MonthlyUpdate()
    {
        // Acts on the current month: January, February, November and December each have their own
        // squad or staff action, and the club rating is refreshed every month.
        var d = DateManager.GetDate();
        switch (d.Month)
        {
            case 1:
                // January staff check for every board style above 1; the argument differs by month
                // and board style.
                if (this.BoardStyle > 1)
                {
                    this._staffController.StaffReview(3);
                }
                break;
            case 2:
                // February is the only month player contracts are renegotiated here.
                this._squadController.RenegotiateContracts();
                break;
            case 11:
                if (this.BoardStyle == 5)
                {
                    this._staffController.StaffReview(1);
                }
                break;
            case 12:
                if (this.BoardStyle > 2)
                {
                    this._staffController.StaffReview(2);
                }
                // December also forces surplus players out, for every board style.
                this._squadController.ForceReleaseSurplus();
                break;
        }
        // This monthly call is what keeps the cached GetClubRating value current.
        this.UpdateClubRating();
    }

    public void EndOfYearUpdate()
    {
        // Recalls players loaned out by this club.
        this._squadController.RetrieveLoans();
    }

    public void StartOfSeasonUpdate()
    {
        // Staff contracts, player contracts and retirements are settled for every club before
        // youth promotion.
        this._staffController.RenegotiateContracts();
        this._squadController.ResolveContracts();
        this._squadController.DetermineRetirees();
        if (this != GameController.Instance.GetMyClub())
        {
            // For clubs other than the user's: below rating 65 there is a 65% chance of one youth
            // promotion. Otherwise one is certain, with a 50% chance of a second.
            if (this.GetClubRating() < 65f)
            {
                if (UnityEngine.Random.Range(0, 100) < 65)
                {
                    this._squadController.PromoteYouthPlayer();
                }
            }
            else
            {
                this._squadController.PromoteYouthPlayer();
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    this._squadController.PromoteYouthPlayer();
                }
            }
        }
    }
    #region fanbase and promotion/relegation
    public bool IsDummy()
    {
        // True when Tier is deeper than the country's modelled leagues. Relegation from the bottom
        // league produces exactly that tier.
        return this.Tier > CompetitionManager.GetLeagueCountForCountry(this.Country);
    }
    /// <summary>
    /// 5,000,000 - 500,000 = 4,500,000 fans, the ceiling AdjustFanbase enforces.
    /// </summary>
    private const int maxFanbase = 5000000 - 500000;
    public bool CanIncreaseFanbase()
    {
        // Growth counts as blocked from 90% of the cap, 4,050,000 fans, before the hard limit is
        // reached.
        if (this.Fanbase >= maxFanbase * 0.9f)
        {
            return false;
        }
        return true;
    }
    public void AdjustFanbase(int amount)
    {
        this.Fanbase += amount;
        // Clamped to 50,000..4,500,000. For example, 4,400,000 + 200,000 becomes 4,500,000, and
        // 60,000 - 30,000 becomes 50,000.
        this.Fanbase = (int)Mathf.Clamp(this.Fanbase, 50000, maxFanbase);
    }
    public void Promote(sbyte newTier)
    {
        // Only logs. The promotion still goes ahead with the same tier.
        if (newTier == this.Tier)
        {
            Debug.LogError("Promoting club to its current tier " + this.ClubName);
        }
		// Set before the top-tier check, so even the rejected promotion below changes
		// _lastSeasonRank.
		_lastSeasonRank = 50;
        if (this.Tier == 1)
        {
            Debug.LogError("cannot promote already in top tier");
            return;
        }
        // The tier is replaced rather than decremented, so a multi-tier jump is possible if a
        // caller passes it.
        this.Tier = newTier;
        if (GameController.Instance.GetMyClub() == this)
        {
            DataManager.Instance.CurrentUser._promotions++;
            // Back-to-back means the previous promotion was recorded in the calendar year before
            // the current date's year.
            if (DataManager.Instance.CurrentUser.LastPromotionYear == DateManager.GetDate().Year - 1)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.BackToBackPromotions);
            }
            DataManager.Instance.CurrentUser.LastPromotionYear = DateManager.GetDate().Year;
            if (DataManager.Instance.CurrentUser._promotions >= 3)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Achieve3Promotions);
            }
            DataManager.Instance.CurrentUser.AdjustReputation(2.5f, true);

            // The user's club gains fans by destination tier, using integer tenths: tier 2 +60%,
            // tiers 3-5 +40%. For example, 123,456 / 10 * 6 = 74,070 for tier 2. Tier 1 instead
            // moves towards the top league's average fanbase.
            switch (this.Tier)
            {
                case 1:
                    List<Club> localLeagueTable = CompetitionManager.GetLeague(GameController.Instance.GetMyClub().Country, 1).GetLeagueTable();
                    int averageFanbase = 0;
                    int i;
                    for (i = 0; i < localLeagueTable.Count; i++)
                    {
                        averageFanbase += localLeagueTable[i].Fanbase;
                    }
                    // Averages the top league table's fanbases, so that table must not be empty.
                    averageFanbase /= localLeagueTable.Count;
                    if (this.Fanbase >= averageFanbase)
                    {
                        this.AdjustFanbase(this.Fanbase / 10);
                    }
                    else
                    {
                        // Below the average, the club gains 80% but stops at the average. With
                        // 1,000,000 fans and an average of 1,500,000, the 800,000 gain is cut to
                        // 500,000. Above the average the gain is a flat 10%.
                        int amt = this.Fanbase / 10 * 8;
                        if (amt + this.Fanbase > averageFanbase)
                        {
                            amt = averageFanbase - this.Fanbase;
                        }
                        this.AdjustFanbase(amt);
                    }
                    break;
                case 2:
                    this.AdjustFanbase(this.Fanbase / 10 * 6);
                    break;
                case 3:
                    this.AdjustFanbase(this.Fanbase / 10 * 4);
                    break;
                case 4:
                    this.AdjustFanbase(this.Fanbase / 10 * 4);
                    break;
                case 5:
                    this.AdjustFanbase(this.Fanbase / 10 * 4);
                    break;
            }
        }
        else
        {
            // Clubs other than the user's gain 5%.
            this.AdjustFanbase(this.Fanbase / 20);
        }
        // adjust ExpectedRank
        League newLeague = CompetitionManager.GetLeague(this.Country, this.Tier);
        // Any supplementary payment set on an earlier relegation stops on promotion.
        this._financeController.SetSupplementaryPayment(0);
        // The new expectation is teamCount + 1 - relegationCount. With 20 teams and 3 relegated
        // that gives 18, which GetExpectedFinish maps to AvoidRelegation.
        this.ExpectedRank = (sbyte)(CompetitionManager.GetLeague(this.Country, this.Tier).GetTeamCount() + 1 - newLeague.GetRelegationCount(true));
        this.AdjustStaffRatingsAfterPromotion();
	}

    private void AdjustStaffRatingsAfterPromotion()
    {
        // Manager, assistant manager and coach each gain 2 rating, capped at 95; missing roles are
        // skipped.
        Staff staff = this.GetStaffMember(StaffType.Manager);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Min(staff.Rating + 2, 95);
        }
        staff = this.GetStaffMember(StaffType.AssistantManager);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Min(staff.Rating + 2, 95);
        }
        staff = this.GetStaffMember(StaffType.Coach);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Min(staff.Rating + 2, 95);
        }
    }
    public void Relegate(bool twoLeagueRelegation = false)
    {
        // Logs the move for clubs in Country.World only.
        if (this.Country == Country.World)
        {
            Debug.Log(this.ClubName + " relegated to tier " + (this.Tier + 1));
        }
        // need 2 kinds of relegation here. That FROM the bottom tier and that from a 3 - 5
        // bottom league tiers.
        if (this._currentLeague.IsBottomLeague())
        {
            // Dropping out of the bottom league sets Tier to leagueCount + 1, which IsDummy then
            // reports as true.
            this.Tier = (sbyte)(CompetitionManager.GetLeagueCountForCountry(this.Country) + 1);
        }
        else if(twoLeagueRelegation)
        {
            // A two-league drop skips a tier. Tier can go beyond the modelled leagues this way
            // too, since it is not clamped.
            this.Tier += 2;
        }
        else
        {
            this.Tier += 1;
        }
        // supplement payment
        if (this.Tier == 2)
        {
            // A club landing in tier 2 gets a supplementary payment of 60% of its TV money,
            // rounded through RoundToSignificantFigure.
            int amount = (int)Utils.RoundToSignificantFigure(this._financeController._tvMoney * 0.6f);
            this._financeController.SetSupplementaryPayment(amount);
        }
        // Relegation writes 0 here, where Promote writes 50.
        this._lastSeasonRank = 0;
        if (GameController.Instance.GetMyClub() == this)
        {
            DataManager.Instance.CurrentUser.RelegatedLastSeason = true;
            DataManager.Instance.CurrentUser._relegations++;
            DataManager.Instance.CurrentUser.AdjustReputation(-2.5f, true);
            // The user's club loses fans by destination tier, using integer tenths: tier 2 -40%,
            // tiers 3-5 -30%. For example, 500,000 going to tier 3 loses 150,000. Clubs landing
            // deeper than tier 5 lose none here.
            switch (this.Tier)
            {
                case 1:
                    this.AdjustFanbase(-(this.Fanbase / 10) * 6);
                    break;
                case 2:
                    this.AdjustFanbase(-(this.Fanbase / 10) * 4);
                    break;
                case 3:
                    this.AdjustFanbase(-(this.Fanbase / 10) * 3);
                    break;
                case 4:
                    this.AdjustFanbase(-(this.Fanbase / 10) * 3);
                    break;
                case 5:
                    this.AdjustFanbase(-(this.Fanbase / 10) * 3);
                    break;
            }
        }
        else
        {
            // Clubs other than the user's lose 10%, still floored at 50,000 by AdjustFanbase.
            this.AdjustFanbase(-(this.Fanbase / 10));
        }
        // reset Expected Rank until end of season update
        this.ExpectedRank = 1;

        this.AdjustStaffRatingsAfterRelegation();
    }

    private void AdjustStaffRatingsAfterRelegation()
    {
        // Manager, assistant manager and coach each lose 2 rating, floored at 45.
        Staff staff = this.GetStaffMember(StaffType.Manager);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Max(staff.Rating - 2, 45);
        }
        staff = this.GetStaffMember(StaffType.AssistantManager);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Max(staff.Rating - 2, 45);
        }
        staff = this.GetStaffMember(StaffType.Coach);
        if (staff != null)
        {
            staff.Rating = (sbyte)Mathf.Max(staff.Rating - 2, 45);
        }
    }
    #endregion
    public void SetUpNewJobWithFunding()
    {
        // A new job with outside funding sets the expectation to the league's promotion-place
        // count, then applies the Billionaire investment. If no league is found, only the
        // investment applies.
        League l = CompetitionManager.GetLeague(this.Country, this.Tier);
        if(l != null)
        {
            sbyte newExpectedRank = (sbyte)l.GetPromotionCount(true);
            this.ExpectedRank = newExpectedRank;
        }
        this._financeController.ClubInvestment(FinanceController.InvestmentType.Billionaire);
    }
    public void SetStadiumTier(int newTier, int seatingLevel = 1)
    {
        // Packs both tiers into StadiumLevel. Stadium tier 3 with seating tier 2 gives (3 - 1) * 5
        // + 2 = 12, a capacity of 15,500.
        this.StadiumLevel = (sbyte)((newTier-1) * 5 + seatingLevel);
        if (this.StadiumLevel > 30)
        {
            this.StadiumLevel = 30;
        }
      
    }

    public int GetStadiumTier()
    {
        // The clamp writes back to StadiumLevel, so reading the tier can change stored data.
        if (StadiumLevel > 30)
        {
            StadiumLevel = 30;
        }

        // Levels 1-5 give stadium tier 1, 6-10 give 2, and so on, up to 26-30 giving 6.
        return (((StadiumLevel - 1) / 5) + 1);
    }

    public void SetSeatingTier(int seatingLevel = 0)
    {
        // Replaces only the seating part. Level 13 (stadium 3, seating 3) set to seating 5 becomes
        // 13 - 3 + 5 = 15. Seating values outside 1..5 land in a neighbouring stadium tier: the
        // default 0 on level 13 gives 10, which reads back as stadium 2, seating 5.
        this.StadiumLevel = (sbyte)(this.StadiumLevel - this.GetSeatingTier() + seatingLevel);
        if (this.StadiumLevel > 30)
        {
            this.StadiumLevel = 30;
        }

    }

    public int GetSeatingTier()
    {
        if (StadiumLevel > 30)
        {
            StadiumLevel = 30;
        }

        // The remainder gives the position within the five-level block. Level 12 gives (11 % 5) +
        // 1 = 2.
        return (((StadiumLevel - 1) % 5) + 1);
    }

    public int GetMaxSeatingTier()
    {
		return 5;
    }

    public int GetMaxStadiumTier ()
	{
		return 5;
	}
    #region Capacity
    public int GetCapacity(bool excludeConstructionReductions = true)
    {
        // While a seating construction job exists, usable capacity drops to four fifths, divided
        // before multiplying. Level 12 gives 15,500 / 5 * 4 = 12,400. Passing false always returns
        // the full table value.
        if (excludeConstructionReductions && ConstructionController.JobExists(this.ClubID, ConstructionType.seating))
        {
            return 4 * (GetCapacity(this.StadiumLevel) / 5);
        }
        return GetCapacity(this.StadiumLevel);
    }
    public static int GetCapacity(int stadiumTier, int seatingTier)
    {
        // Combines the two tiers into a level and looks it up. Stadium 4, seating 1 gives level
        // 16, 24,000 seats.
        return GetCapacity((stadiumTier - 1) * 5 + seatingTier);
    }

    public float GetFacilitiesReputation()
    {
        // Average of stadium tier and the three facility levels over 6, times Tier, plus (5 -
        // Tier). Tier 2 with all four at 3 gives 12 / 6 * 2 + 3 = 7, and tier 1 with the same
        // levels gives 2 + 4 = 6.
        return (((this.GetStadiumTier() + this.FacilitiesLevel + this.YouthLevel + this.TrainingLevel) / 6.0f)*this.Tier + (5 - this.Tier) );
    }
    
    public static int GetCapacity(int level)
    {
        // Capacity per packed stadium level. Within each block of five, the jump between seating
        // steps grows with the stadium tier.
        switch (level)
        {
            case 1:
                return 1000;
            case 2:
                return 2000;
            case 3:
                return 3000;
            case 4:
                return 4000;
            case 5:
                return 5000;
            case 6:
                return 6000;
            case 7:
                return 7500;
            case 8:
                return 9000;
            case 9:
                return 10500;
            case 10:
                return 12000;
            case 11:
                return 13000;
            case 12:
                return 15500;
            case 13:
                return 18000;
            case 14:
                return 20500;
            case 15:
                return 23000;
            case 16:
                return 24000;
            case 17:
                return 27500;
            case 18:
                return 31000;
            case 19:
                return 34500;
            case 20:
                return 38000;
            case 21:
                return 39000;
            case 22:
                return 43500;
            case 23:
                return 48000;
            case 24:
                return 52500;
            case 25:
                return 57000;
            case 26:
                return 58000;
            case 27:
                return 68000;
            case 28:
                return 78000;
            case 29:
                return 88000;
            case 30:
                return 98000;
            default:
                // Any level outside 1..30 logs an error and yields 0 seats, so callers dividing by
                // capacity must keep StadiumLevel in range.
                Debug.LogError("Invalid stadium level");
                return 0;
        }
    }
    #endregion
    #region CanUpgrade etc
    public bool CanUpgradeSeating(out int extraSeats, out int cost)
    {
        // Offers the next seating step if one is left. extraSeats compares against full capacity,
        // ignoring any construction reduction. Cost is Fanbase times stadium tier: level 12 with
        // 200,000 fans gives 18,000 - 15,500 = 2,500 seats for 600,000 before rounding.
        int seatingTier = this.GetSeatingTier();
        if (seatingTier < this.GetMaxSeatingTier())
        {
            int maxCapacity = Club.GetCapacity(this.GetStadiumTier(), seatingTier + 1);
            extraSeats = maxCapacity - this.GetCapacity(false);
            cost = this.Fanbase * this.GetStadiumTier();
            cost = (int)Utils.RoundToSignificantFigure(cost);
            return true;
        }
        extraSeats = 0;
        cost = 0;
        return false;
    }

    public void GetSeatingUpgradeDetails(int upgradeToSeatingTier,out int extraSeats, out int cost)
    {
        // Same sums for any target seating tier. Cost scales with the number of steps in either
        // direction, so a downgrade also costs money and yields negative extraSeats.
        int seatingTier = this.GetSeatingTier();
        if (seatingTier == upgradeToSeatingTier)
        {
            extraSeats = 0;
            cost = 0;
            return;
        }
        int maxCapacity = Club.GetCapacity(this.GetStadiumTier(), upgradeToSeatingTier);
        extraSeats = maxCapacity - this.GetCapacity(false);
        // For example, stadium tier 3 moving from seating 1 to 4 with 100,000 fans costs 100,000 *
        // 3 * 3 = 900,000 before rounding.
        cost = this.Fanbase * this.GetStadiumTier() * (Mathf.Abs(upgradeToSeatingTier - seatingTier));
        cost = (int)Utils.RoundToSignificantFigure(cost);
        
    }

    public int GetSeatingUpgradeCost(int upgradeToSeatingTier)
    {
        // Returns only the cost, using the same formula as GetSeatingUpgradeDetails; the same tier
        // costs 0.
        int seatingTier = this.GetSeatingTier();
        if (seatingTier == upgradeToSeatingTier)
        {
            return 0;
        }
        int maxCapacity = Club.GetCapacity(this.GetStadiumTier(), upgradeToSeatingTier);
        return (int)Utils.RoundToSignificantFigure((this.Fanbase * this.GetStadiumTier() * (Mathf.Abs(upgradeToSeatingTier - seatingTier))));

    }

    public bool CanUpgradeStadium()
    {
        // Compares the unpacked stadium tier with the maximum of 5.
        if (this.GetStadiumTier() < this.GetMaxStadiumTier())
        {
            return true;
        }
        return false;
    }

    public bool CanAffordUpgrade()
    {
        return false;
    }
    public int GetTicketDemand()
    {
        // Fans times FanDesire, truncated. For example, 200,000 fans at 0.0225 gives 4,500
        // tickets.
        return (int)((float)this.Fanbase * (this.FanDesire));
    }
	public int GetTicketDemand(User.GatePriceEnum withGatePrice)
	{
		// The same demand with a chosen gate price, always using the player-club formula whichever
		// club this is.
		return (int)((float)this.Fanbase * (this.GetFanDesireForPlayerClub(withGatePrice)));
	}
    public User.GatePriceEnum GetOptimalTicketPrice()
    {
        // Tries prices from VeryLow to VeryHigh in steps of a quarter of their numeric distance
        // and keeps the one with the highest demand. The comparison is strict, so on a tie the
        // earlier (cheaper) price wins.
        int minValue = (int)User.GatePriceEnum.VeryLow;
        int maxValue = (int)User.GatePriceEnum.VeryHigh;
        int increment = (maxValue - minValue) / 4;
        int maxAttendance = 0;
        User.GatePriceEnum price = User.GatePriceEnum.VeryLow;
        for (int i = minValue; i <= maxValue; i+= increment)
        {
            int potentialSales = this.GetTicketDemand((User.GatePriceEnum)i);
            if (potentialSales > maxAttendance)
            {
                maxAttendance = potentialSales;
                price = (User.GatePriceEnum)i;
            }
        }
        return price;
    }
    public string GetStadiumRatingString(bool includePrefix = true)
    {
        string rating;
        // Demand over full capacity. More than 1.0 is Inadequate, below 0.9 Adequate, and 0.9 to
        // 1.0 Excellent. For example, 4,500 demand for 5,000 seats gives exactly 0.9, so
        // Excellent.
        float ratio = ((float)this.GetTicketDemand() / this.GetCapacity(false));
        if (ratio > 1.0f)
        {
            rating = I2.Loc.ScriptLocalization.Inadequate;
        }
        else if (ratio < 0.9f)
        {
            rating = I2.Loc.ScriptLocalization.Adequate;

        }
        else
        {
            rating = I2.Loc.ScriptLocalization.Excellent;
        }
        if (includePrefix)
        {
            return string.Format(I2.Loc.ScriptLocalization.ClubsStadiumRatedAs, rating);
        }
        else
        {
            return rating;
        }
    }
    public string GetStadiumFacilitiesRatingString(bool includePrefix = true)
    {
        string rating;
        // A facility rated below the stadium tier is Inadequate. The same rule holds for the
        // training ground and academy below.
        if (this.FacilitiesLevel < this.GetStadiumTier())
        {
            rating = I2.Loc.ScriptLocalization.Inadequate;
        }
        else
        {
            rating = I2.Loc.ScriptLocalization.Adequate;
        }
        if (includePrefix)
        {
            return string.Format(I2.Loc.ScriptLocalization.FacilitiesAtStadiumRatedAs, rating);
        }
        else
        {
            return rating;
        }
    }
    public string GetTrainingGroundRatingString(bool includePrefix = true)
    {
        string rating;
        if (this.TrainingLevel < this.GetStadiumTier())
        {
            rating = I2.Loc.ScriptLocalization.Inadequate;
        }
        else
        {
            rating = I2.Loc.ScriptLocalization.Adequate;
        }
        if (includePrefix)
        {
            return string.Format(I2.Loc.ScriptLocalization.ClubsTrainingGroundRatedAs, rating);
        }
        else
        {
            return rating;
        }
    }
    public string GetAcademyRatingString(bool includePrefix = true)
    {
        string rating;
        if (this.YouthLevel < this.GetStadiumTier())
        {
            rating = I2.Loc.ScriptLocalization.Inadequate;
        }
        else
        {
            rating = I2.Loc.ScriptLocalization.Adequate;
        }
        if (includePrefix)
        {
            return string.Format(I2.Loc.ScriptLocalization.ClubsAcademyFacilitiesRatedAs, rating);
        }
        else
        {
            return rating;
        }
    }

    public float GetMatchdayRevenuePerHead(int facilitiesLevel)
    {
        // Needs a CommercialManager, since its rating is read without a null check.
        float rating = this._staffController.GetStaffMember(StaffType.CommercialManager).Rating;
        rating = (float)rating / 100;
        // 2.5 times the facilities level times the commercial rating as a fraction. Level 4 with a
        // rating of 70 gives 2.5 * 4 * 0.7 = 7.
        return 2.5f * facilitiesLevel * rating;
    }

    public float GetMatchdayRevenuePerHead()
    {
        return this.GetMatchdayRevenuePerHead((int)this.FacilitiesLevel);
    }
    #endregion
    #region Upgrade cost
    public int GetFacilitiesUpgradeCost()
    {
        // Facilities level times 50 times full capacity. Level 3 with 15,500 seats gives 2,325,000
        // before rounding.
        return (int)Utils.RoundToSignificantFigure(this.FacilitiesLevel * 50 * this.GetCapacity(false));// each upgrade is 50 x bigger
    }

    public int GetTrainingGroundUpgradeCost()
    {
        // Training level times 0.8 times fans. Level 2 with 200,000 fans gives 320,000 before
        // rounding.
        return (int)Utils.RoundToSignificantFigure(this.TrainingLevel * 0.8f * this.Fanbase);

    }

    public int GetAcademyUpgradeCost()
    {
        // Same shape as the training cost with a 0.9 factor; level 2 with 200,000 fans gives
        // 360,000.
        return (int)Utils.RoundToSignificantFigure(this.YouthLevel * 0.9f * this.Fanbase);
    }
    #endregion
    public void SetSponsorsForNewManager()
    {
        this._financeController.SetSponsorsForNewManager();
    }
    public static ExpectedFinish GetExpectedFinish(int expectedRank, int tier, Country country)
    {
        // Maps an expected rank to a band by testing each band's lower bound from best to worst.
        // Clubs outside the modelled tiers are always UpperMid.
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
        {
            // We don't have a dummy club hack so join someone
            return ExpectedFinish.UpperMid;
        }
        
        // Top-tier example for 20 teams with 3 relegated: 1 is Win, 2-4 TopFour, 5-6
        // QualifyEuropa, 7-12 MidTable, 13-16 LowerMid, and 17 or worse AvoidRelegation.
        if (tier == 1)
        {
            if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.Win, tier, country))
            {
                return ExpectedFinish.Win;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.TopFour, tier, country))
            {
                return ExpectedFinish.TopFour;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.QualifyEuropa, tier, country))
            {
                return ExpectedFinish.QualifyEuropa;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.MidTable, tier, country))
            {
                return ExpectedFinish.MidTable;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.LowerMid, tier, country))
            {
                return ExpectedFinish.LowerMid;
            }
            else
            {
                return ExpectedFinish.AvoidRelegation;
            }
        }
        else
        {
            // Lower tiers use Promotion, Playoffs and UpperMid in place of the top-tier European
            // bands, then the same three lowest bands.
            if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.Promotion, tier, country))
            {
                return ExpectedFinish.Promotion;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.Playoffs, tier, country))
            {
                return ExpectedFinish.Playoffs;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.UpperMid, tier, country))
            {
                return ExpectedFinish.UpperMid;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.MidTable, tier, country))
            {
                return ExpectedFinish.MidTable;
            }
            else if (expectedRank <= Club.GetExpectedFinishLowerBound(ExpectedFinish.LowerMid, tier, country))
            {
                return ExpectedFinish.LowerMid;
            }
            else
            {
                return ExpectedFinish.AvoidRelegation;
            }
        }
    }

    public static int GetExpectedFinishLowerBound(ExpectedFinish expectedFinish, int tier, Country country)
    {
        // Returns the worst rank that still meets the given band. Dummy tiers get 9, and a lower
        // tier with no league found gets 1.
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
        {
            // We don't have a dummy club hack so join someone
            return 9;
        }

        // The top tier assumes its league exists, since l is used without a null check.
        if (tier == 1)
        {
            League l = CompetitionManager.GetLeague(country, tier);
            int teamCount = l.GetTeamCount();
            int relegationCount = l.GetRelegationCount(true);
            switch (expectedFinish)
            {
                case ExpectedFinish.Win:
                    return 1;
                case ExpectedFinish.TopFour:
                    return 4;
                case ExpectedFinish.QualifyEuropa:
                    return 6;
                case ExpectedFinish.MidTable:
                    // Half the teams plus 2, so 12 for 20 teams. An odd count rounds down first:
                    // 19 teams gives 11.
                    return (teamCount / 2) + 2;
                case ExpectedFinish.LowerMid:
                    return teamCount - relegationCount - 1;
                case ExpectedFinish.AvoidRelegation:
                default:
                    return teamCount - relegationCount;
            }
        }
        else
        {
            // Example for 24 teams, promotion count 2 and 3 relegated: Promotion 2, Playoffs 6,
            // UpperMid 10, MidTable 14, LowerMid 20, AvoidRelegation 21.
            League l = CompetitionManager.GetLeague(country, tier);
            if (l != null)
            {

                int teamCount = l.GetTeamCount();
                int promotionCount = l.GetPromotionCount(true);
                int relegationCount = l.GetRelegationCount(true);

                switch (expectedFinish)
                {
                    // Band values with no case here, such as the top-tier ones, fall to the
                    // AvoidRelegation bound.
                    case ExpectedFinish.Promotion:
                        return promotionCount;
                    case ExpectedFinish.Playoffs:
                        return promotionCount + 4;
                    case ExpectedFinish.UpperMid:
                        return (teamCount / 2) - 2;
                    case ExpectedFinish.MidTable:
                        return (teamCount / 2) + 2;
                    case ExpectedFinish.LowerMid:
                        return teamCount - relegationCount - 1;
                    case ExpectedFinish.AvoidRelegation:
                    default:
                        return teamCount - relegationCount;
                }
            }
        }
        // a l might have been null
        return 1;
    }

    public int GetExpectedFinishLowerBound()
    {
        // Band lookup and bound lookup chained for this club's own ExpectedRank, tier and country.
        return Club.GetExpectedFinishLowerBound(Club.GetExpectedFinish(this.ExpectedRank, this.Tier, this.Country), this.Tier, this.Country);
    }
    public ExpectedFinish GetExpectedFinish()
    {
        return Club.GetExpectedFinish(this.ExpectedRank, this.Tier, this.Country);
    }
    public sbyte GetNextHighestExpectedRank()
    {
        // Returns the expected rank one band better than the current ExpectedRank's band, used to
        // raise the target after a good season. Dummy tiers return 1.
        if (this.Tier > CompetitionManager.GetLeagueCountForCountry(this.Country))
        {
            // We don't have a dummy club hack so join someone
            return 1;
        }
        
        League l = CompetitionManager.GetLeague(this.Country, this.Tier);
        // Top tier with 20 teams and 3 relegated: expected 1-4 gives 1, 5-7 gives 4, 8-12 gives 7,
        // 13-16 gives 12, and 17 or worse gives 16.
        if (this.Tier == 1)
        {
            if (this.ExpectedRank == 1)
            {
                return 1;
            }
            else if (this.ExpectedRank <= 4)
            {
                return 1;
            }
            else if (this.ExpectedRank <= 7)
            {
                return 4;
            }
            else if (this.ExpectedRank <= (l.GetTeamCount() / 2) + 2)
            {
                return 7;
            }
            else if (this.ExpectedRank < l.GetTeamCount() - l.GetRelegationCount(false))
            {
                return (sbyte)((l.GetTeamCount() / 2) + 2);
            }
            else
            {
                return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
            }
        }
        else
        {
            // Lower tier with 24 teams, promotion count 2 and 3 relegated: 1-2 gives 1, 3-6 gives
            // 2, 7-10 gives 6, 11-14 gives 10, 15-20 gives 14, and 21 or worse gives 20.
            if (this.ExpectedRank <= l.GetPromotionCount(true))
            {
                return 1;
            }
            else if(this.ExpectedRank <= l.GetPromotionCount(true)+4)
            {
                return (sbyte)l.GetPromotionCount(true);
            }
            else if (this.ExpectedRank <= (l.GetTeamCount() / 2) - 2)
            {
                return (sbyte)(l.GetPromotionCount(true)+4);
            }
            else if (this.ExpectedRank <= (l.GetTeamCount() / 2) + 2)
            {
                return (sbyte)((l.GetTeamCount() / 2) - 2);
            }
            else if (this.ExpectedRank < l.GetTeamCount() - l.GetRelegationCount(false))
            {
                return (sbyte)((l.GetTeamCount() / 2) + 2);
            }
            else
            {
                return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
            }

        }
    }
    public sbyte GetNextLowestExpectedRank()
    {
        if (this.Tier > CompetitionManager.GetLeagueCountForCountry(this.Country))
        {
            // We don't have a dummy club hack so join someone
            return 1;
        }

        League l = CompetitionManager.GetLeague(this.Country, this.Tier);
        // The opposite step, one band worse. For a 20-team top tier with 3 relegated: 1 gives 4,
        // 2-4 gives 7, 5-7 gives 12, and everything from 8 down gives 16, the lowest value
        // returned.
        if (this.Tier == 1)
        {
            if (this.ExpectedRank == 1)
            {
                return 4;
            }

            if (this.ExpectedRank <= 4)
            {
                return 7;
            }

            if (this.ExpectedRank <= 7)
            {
                return (sbyte)((l.GetTeamCount() / 2) + 2);
            }

            if (this.ExpectedRank <= (l.GetTeamCount() / 2) + 2)
            {
                return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
            }
            else
            {
                if (this.ExpectedRank >= l.GetTeamCount() - l.GetRelegationCount(false))
                {
                    // lower mid to avoid rel. 
                    return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
                }
                else
                {
                    // Mid table to lower mid.
                    return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
                }
            }
        }
        else
        {
            // Lower tier with 24 teams, promotion count 2 and 3 relegated: 1-2 gives 6, 3-6 gives
            // 10, 7-10 gives 14, and 11 or worse gives 20.
            if (this.ExpectedRank <= l.GetPromotionCount(true))
            {
                return (sbyte)(l.GetPromotionCount(true) + 4);
            }
            else if (this.ExpectedRank <= l.GetPromotionCount(true) + 4)
            {
                return (sbyte)((l.GetTeamCount() / 2) - 2);
            }

            if (this.ExpectedRank <= (l.GetTeamCount() / 2) - 2)
            {
                return (sbyte)((l.GetTeamCount() / 2) + 2);
            }

            if (this.ExpectedRank <= (l.GetTeamCount() / 2) + 2)
            {
                return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
            }
            else
            {
                if (this.ExpectedRank >= l.GetTeamCount() - l.GetRelegationCount(false))
                {
                    // lower mid to avoid rel. 
                    return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
                }
                else
                {
                    // Mid table to lower mid.
                    return (sbyte)((l.GetTeamCount() - l.GetRelegationCount(false)) - 1);
                }
            }
        }
    }
    public ExpectedFinish GetNextHighestExpectedFinish()
    {
        return Club.GetExpectedFinish(this.GetNextHighestExpectedRank(), this.Tier, this.Country);
    }
    public string GetExpectedRankString()
    {
        return Club.GetPositionString((int)this.ExpectedRank);
    }

    public static string GetPositionString(int pos)
    {
        // 10 through 19 all take the "th" suffix, which covers 11, 12 and 13. Otherwise the last
        // digit decides: 21 gives "st", 22 "nd", 23 "rd".
        if (pos > 9 && pos < 20)
        {
            return pos + I2.Loc.ScriptLocalization.OridnalIndicatorTh;
        }
        switch (pos % 10)
        {
            case 1:
                return pos + I2.Loc.ScriptLocalization.OridnalIndicatorSt;
            case 2:
                return pos + I2.Loc.ScriptLocalization.OridnalIndicatorNd;
            case 3:
                return pos + I2.Loc.ScriptLocalization.OridnalIndicatorRd;
            default:
                return pos + I2.Loc.ScriptLocalization.OridnalIndicatorTh;
        }
    }

    public string GetCurrentPositionString()
    {
        return Club.GetPositionString(this._leagueRank);
    }
    public string GetExpectedFinishAsString()
    {
        return Utils.GetExpectedFinishAsString(this.GetExpectedFinish(), this.GetCountry());
    }

    public string GetBoardStyleString()
    {
        switch (this.BoardStyle)
        {
            case 1:
                return I2.Loc.ScriptLocalization.Loyal;
            case 2:
                return I2.Loc.ScriptLocalization.Supportive;
            case 3:
                return I2.Loc.ScriptLocalization.Expectant;
            case 4:
                return I2.Loc.ScriptLocalization.Impatient;
            case 5:
                return I2.Loc.ScriptLocalization.Erratic;
        }
        // Any BoardStyle outside 1..5 has no label and returns null.
        return null;
    }
    #region Messages
	public void CheckDailyMessage()
    {
        // 1. League related dates
        League l = CompetitionManager.GetLeague(this.Country, this.Tier);
		// Date-driven board, staff and press messages. Fixed calendar days come first. The method
		// returns out of season, then runs over-budget, coin, badge, transfer, ticket-price and
		// fitness checks. Repeated reminders are throttled by storing the week shown on
		// CurrentUser and waiting until that week plus a gap.
		System.DateTime d = DateManager.GetDate();
        int week = DateManager.GetWeek();

        // On 25 July the manager raises a bonus request tied to the expected finish, and the
        // commercial manager prompts for ticket pricing.
        if (d.Month == 7 && d.Day == 25)
        {
            var manager = this.GetStaffMember(StaffType.Manager);
            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)this.GetExpectedFinish());
            PanelManager.Instance.ShowTickerTapeMessage(this.GetStaffMember(StaffType.CommercialManager), TickerTapeEntry.TickerTapePanelType.Setticketpriceing, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.TicketPrice, 0);
        }

        // A Tuesday from 24 to 31 August, with no construction running: board advice if any
        // facility, or the stadium tier, is below 6.
        if (d.Month == 8 && d.DayOfWeek == DayOfWeek.Tuesday && d.Day > 23 && !ConstructionController.AnyJobExists(this.ClubID))
		{
			if (this.YouthLevel < 6 || this.TrainingLevel < 6 || this.GetStadiumTier() < 6 || this.FacilitiesLevel < 6)
			{
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardUpgradeAdvice, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.SeeFacilities);
			}
		}

        if (d.Month == 6 && d.Day == 14)
        {
            // We need to check if our manager is covering the role of any other member of staff.
            var manager = GetStaffMember(StaffType.Manager);
            // A StaffID of -1 is treated the same as having no manager.
            if (manager != null && manager.StaffID != -1)
            {
                this._staffController.CheckManagerWantsStaff(manager, false);
            }
        }
        // 2 December board verdict. Concern if more than 3 places below ExpectedRank, or below
        // teamCount - (relegations + 2), which is 16th or worse for 20 teams with 3 relegated.
        // Satisfied if at or below ExpectedRank but not top; pleased otherwise.
        if (d.Month == 12 && d.Day == 2)
        {
            // we do the league manager check
            if (this.GetCurrentRank() > this.ExpectedRank + 3 ||
               this.GetCurrentRank() > this.GetCurrentLeague().GetTeamCount() - (l.GetRelegationCount(true) + 2))
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsDec, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
            else if (this.GetCurrentRank() >= this.ExpectedRank && this.GetCurrentRank() > 1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedDec, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedDec, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
        }
        // The same verdict on the single Monday between 8 and 14 January.
        if (d.Month == 1 && d.DayOfWeek == DayOfWeek.Monday && d.Day > 7 && d.Day < 15)
        {
            // we do the league manager check
            if (this.GetCurrentRank() > this.ExpectedRank + 3 ||
               this.GetCurrentRank() > this.GetCurrentLeague().GetTeamCount() - (l.GetRelegationCount(true) + 2))
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsJan, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
            else if (this.GetCurrentRank() >= this.ExpectedRank && this.GetCurrentRank() > 1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedJan, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedJan, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
        }
        // Rank 20 or worse is checked on January's second Sunday and February's first, each
        // queuing its own headline.
        if (d.Month == 1 && d.DayOfWeek == DayOfWeek.Sunday && d.Day > 7 && d.Day < 15 && this.GetCurrentRank() > 19)
        {
            // Manager admits if not good
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerAdmitsWeInDogFight, -1, null, -1, 1);
        }
        if (d.Month == 2 && d.DayOfWeek == DayOfWeek.Sunday && d.Day <= 7 && this.GetCurrentRank() > 19)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerAdmitsRelegationFears, -1, null, -1, 1);
        }
        // JULY INDUCTION
        if (d.Month == 7 && d.Day == 31)
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.Hints, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewHints);
        }
        // 2. Most digging of staff / player relationships is carried out on a monday, it is infrequent and makes the day more "unique"  
        if (d.DayOfWeek == DayOfWeek.Monday && (d.Month == 7 || d.Month == 1))
        {
            // Morale checks run on the first Monday of July and of January.
            if (d.Day < 8)
            {
                MoraleManager.SeasonPlayerMoraleChecks();

            }
        }
        // annual staff evaluation
        if (d.Month == 8 || d.Month == 1)
        {
            // One Monday between 12 and 18 August or January: the scout is flagged when the
            // manager's rating is more than 4 above his.
            if (d.DayOfWeek == DayOfWeek.Monday && (d.Day > 11 && d.Day < 19))
            {
                var manager = this.GetStaffMember(StaffType.Manager);
                var scout = this.GetStaffMember(StaffType.Scout);
                if (manager != null && scout != null)
                {
                    if (manager.Rating > scout.Rating + 4)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ScoutNotGoodEnough, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, scout.StaffID);
                    }
                }
            }
        }

        if (d.DayOfWeek == DayOfWeek.Monday)
        {
            // One Monday from 19 to 25 July or from 12 to 18 March: the same 4-point comparison,
            // against the commercial manager.
            if ((d.Month == 7 && (d.Day > 18 && d.Day < 26)) || (d.Month == 3 && (d.Day > 11 && d.Day < 19)))
            {
                var manager = this.GetStaffMember(StaffType.Manager);
                var comManager = this.GetStaffMember(StaffType.CommercialManager);
                if (manager != null && comManager != null)
                {
                    if (manager.Rating > comManager.Rating + 4)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.CommercialManNotGoodEnough, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, comManager.StaffID);
                    }
                }
            }
        }
		if (d.Day == 2)
		{
			// On 2 January and 2 July, the squad count including players loaned out is compared
			// with the target size. The message differs by whether a U23 manager exists.
			if (d.Month == 1 || d.Month == 7)
			{
				int playerCount = this._squadController.GetPlayerCount() + this._squadController.GetLoanedPlayers().Count;
				int squadSize = this._squadController.GetTargetSquadSize();
				if (playerCount > squadSize)
				{
					if (this.GetStaffMember(StaffType.U23Manager) != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.TooManyPlayersU23ManagerHired, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, playerCount, squadSize, -1);
					}
					else
					{
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.TooManyPlayersNoU23Manager, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, playerCount, squadSize, -1);
					}
				}
			}
		}

        // out of season
        if (d.Month == 6 || d.Month == 7 || (FixtureManager.AnyRemainingSeasonFixturesForClub(this.ClubID) == false && FixtureManager.MatchPlayedInLastXDaysForClub(7, this.ClubID) == false))
        {
            // Stops in June and July, or when no season fixtures remain and no match was played in
            // the last 7 days. Everything below only runs in season.
            return;
        }
        // 3.
        // over budget
        // FIRST MESSAGE
        if ((d.Month > 1 && d.Month < 6) || d.Month > 8)
        {
            // From February to May and September to December: after more than 30 days over budget,
            // and only if the budget was never changed before, the wage budget is forced up once
            // and BudgetChangedPreviously is set to 1.
            if (DataManager.Instance.CurrentUser.DaysOverBudget > 30 && DataManager.Instance.CurrentUser.BudgetChangedPreviously == 0)
            {
                this._financeController.ForceWageBudgetIncreaseWhenOverBudget();
                DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
                DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.OverBudget2, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
            else if (DataManager.Instance.CurrentUser.DaysOverBudget > 1)
            {
                // Otherwise, more than 1 day over budget shows a warning, at most once every 4
                // weeks.
                if (DataManager.Instance.CurrentUser.OverBudgetMessageShown == 0 || DataManager.Instance.CurrentUser.OverBudgetMessageShown + 4 <= week)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.OverBudget1, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Finances);
                    DataManager.Instance.CurrentUser.OverBudgetMessageShown = week;
                }
            }
        }
        // academy manager reminder
		if (d.Month == 5 && d.Day == System.DateTime.DaysInMonth(d.Year, d.Month))
		{
			Staff academyManager = this.GetStaffMember(StaffType.AcademyManager);
			PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyManagerRemind, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewPlayers, 0, -1);
		}

        // low on coins
        if (DataManager.Instance.CurrentUser.GetCoinBalance() < 1000)
        {
            // Coin balance below 1000 triggers a reminder, at most every 9 weeks.
            if (DataManager.Instance.CurrentUser.LowCoinsMessageShown == 0 || DataManager.Instance.CurrentUser.LowCoinsMessageShown + 9 <= week)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardBuyCoins, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.View_Coin_Deals);
                DataManager.Instance.CurrentUser.LowCoinsMessageShown = week;
            }
        }
        // increase coaching badge
        if (DataManager.Instance.CurrentUser.managerialRating + 7 < DataManager.Instance.CurrentUser.reputation)
        {
            // Suggested when the user's managerial rating is more than 7 below reputation, at most
            // every 9 weeks.
            if (DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown == 0 || DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown + 9 <= week)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.ShowBadges);
                DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown = week;
            }
        }

        if (d.DayOfWeek == DayOfWeek.Tuesday)
        {
            // check if we can afford to buy a player in tranfer window
            if ((d.Month == 8 && d.Day > 7 && d.Day < 15) || 
                (d.Month == 1 && d.Day > 21 && d.Day < 29))
            {
                int minBidValue;
                // The minimum bid that counts as affordable is 10 times the fanbase in tier 1,
                // otherwise 5 times. For example, 80,000 fans in tier 3 gives 400,000.
                if (this.Tier == 1)
                {
                    minBidValue = this.Fanbase * 10;
                }
                else
                {
                    minBidValue = this.Fanbase * 5;
                }
                if (this._financeController.Balance < minBidValue)
                {
					// Reads as (wage budget negative and either a change already requested or no
					// increase affordable) or (transfer budget negative with wage headroom under
					// two average wages) or (current financial health above 3).
					if (this._financeController.GetRemainingWageBudget(true) < 0 &&
						(DataManager.Instance.CurrentUser.BudgetChangedRequested > 0 || !this._financeController.CanAffordWageBudgetIncrease()) ||
						((this._financeController.GetRemainingTransferBudget(true) < 0 && this._financeController.GetRemainingWageBudget(true) < this._financeController.GetAveragePlayerWageBill() * 2) || this._financeController.GetCurrentFinancialHealth() > 3))
					{
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardInvestmentReq, null, I2.Loc.ScriptLocalization.ButtonOkay);
					}
                }
            }
        }
        // 4.
        // Ask about facility upgrades
        if (d.Month == 9 && d.DayOfWeek == DayOfWeek.Tuesday && d.Day > 11 && d.Day < 19)
        {
            if (this.CanAffordUpgrade())
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.Boardurgesimprovements, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.SeeFacilities, 0, this._financeController.GetRemainingTransferBudget(true));
            }
        }
        // lower ticket price if demand is low
        if (d.Month == 10 && d.DayOfWeek == DayOfWeek.Tuesday && d.Day > 24)
        {
            // A Tuesday after 24 October: below 70% of capacity with the price above VeryLow, the
            // commercial manager proposes GetOptimalTicketPrice when it differs from the current
            // price.
            if ((float)this.GetTicketDemand() / (float)this.GetCapacity(false) < 0.7f && DataManager.Instance.CurrentUser.GatePrice > (int)User.GatePriceEnum.VeryLow)
            {
                var commMan = this.GetStaffMember(StaffType.CommercialManager);
                if (commMan != null)
                {
                    User.GatePriceEnum optimalPrice = this.GetOptimalTicketPrice();
                    if (optimalPrice != (User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(commMan, TickerTapeEntry.TickerTapePanelType.LowerPricesRequest, I2.Loc.ScriptLocalization.NotNow, I2.Loc.ScriptLocalization.BtnYes, 0, (int)optimalPrice);
                    }
                }
            }
        }



        // From 15 August through May: fitness and sports scientist checks before the next match.
        if ((d.Month == 8 && d.Day >= 15) || (d.Month > 8 || d.Month < 6))
        {
            // mid week - 2 pre match, mid season
            Fixture nextMatch = FixtureManager.GetNextFixtureForClub(this);
            var firstTeamPlayer = this._squadController.GetFirstStringPlayers();
            var manager = this.GetStaffMember(StaffType.Manager);
            Staff s = this.GetStaffMember(StaffType.SportsScientist);

            // Averages fitness over uninjured first-team players only.
            float averageFitness = 0;
            int firstTeamCount = 0;
            var oldReliables = this._squadController.GetTopPlayers();
            for (int i = 0; i < firstTeamPlayer.Count; i++)
            {
                if (firstTeamPlayer[i].IsInjured() == false)
                {
                    averageFitness += firstTeamPlayer[i].Fitness;
                    firstTeamCount++;
                    // if fitness is low, remind the user that he can buy boost
                    if (s != null && s.StaffID != -1)
                    {
                        // Three days before the next match, any uninjured first-teamer under 15
                        // fitness is flagged. Players in GetTopPlayers get a boost offer; others a
                        // plain warning.
                        if (firstTeamPlayer[i].Fitness < 15 && nextMatch != null)
                        {
                            if ((nextMatch._matchDate - d).Days == 3)
                            {
                                if (oldReliables.Contains(firstTeamPlayer[i]))
                                {
                                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.SportsScientistPlayerFitnessboostrequest, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)firstTeamPlayer[i]._pID);
                                }
                                else
                                {
                                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.SportsScientistPlayerFitnessLow, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)firstTeamPlayer[i]._pID);
                                }
                            }
                        }
                    }
                }
            }
            // With every first-team player injured this is 0 / 0, giving NaN, and both the < 60
            // and < 65 tests below are then false.
            averageFitness /= firstTeamCount;
            // Two days before a match with average fitness under 60, the manager asks for a
            // fitness camp, at most every 3 weeks. It returns so the sports scientist concern
            // below does not stack on the same day.
            if (DataManager.Instance.CurrentUser.TrainingCampMessageShown == 0 ||
                DataManager.Instance.CurrentUser.TrainingCampMessageShown + 3 <= week)
            {
                if (nextMatch != null)
                {
                    if ((nextMatch._matchDate - d).Days == 2 && averageFitness < 60)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestFitnessCamp, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 0, StoreManager.GetBasePrice(StoreManager.PurchaseID.FitnessCamp));
                        DataManager.Instance.CurrentUser.TrainingCampMessageShown = week;
                        return;
                    }
                }
            }
            // manager upset about scientist message
            if (DataManager.Instance.CurrentUser.SportsScientistMsgShown == 0 ||
                DataManager.Instance.CurrentUser.SportsScientistMsgShown + 3 <= week)
            {
                // manager raises issue if we are pre match and sports scientist is slacking
                if (nextMatch != null)
                {
                    // Two days before a match with average fitness under 65, the manager complains
                    // when the sports scientist's rating is more than 4 below the club rating.
                    // Throttled to every 3 weeks.
                    if ((nextMatch._matchDate - d).Days == 2 && averageFitness < 65)
                    {
                        if (s != null && s.StaffID != -1)
                        {
                            if (s.Rating < this.GetClubRating() - 4)
                            {
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerConcernsSportsS, null, I2.Loc.ScriptLocalization.ButtonOkay);
                                DataManager.Instance.CurrentUser.SportsScientistMsgShown = week;
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    public void CheckTrainingFocus(Fixture nextFixture)
    {
        if (nextFixture != null)
        {
            // Chooses a recommended training focus within 7 days of the next fixture and tells the
            // user only when it changes the stored focus.
            if ((nextFixture._matchDate - DateManager.GetDate()).Days <= 7)
            {
                Staff manager = this.GetStaffMember(StaffType.Manager);
                if (manager != null)
                {
                    StaffDataCardTrainingFocus.TrainingFocus focus = (StaffDataCardTrainingFocus.TrainingFocus)DataManager.Instance.CurrentUser.TrainingFocus;
                    Club opponent;
                    if (nextFixture._homeTeam == this)
                    {
                        opponent = nextFixture._awayTeam;
                    }
                    else
                    {
                        opponent = nextFixture._homeTeam;
                    }
                    // Defending is picked against a side rated more than 2 above when away, or
                    // more than 3 above at home.
                    if (opponent.GetClubRating() > this.GetClubRating() + 2 && nextFixture._awayTeam == this)
                    {
                        focus = StaffDataCardTrainingFocus.TrainingFocus.Defending;
                    }
                    else if (opponent.GetClubRating() > this.GetClubRating() + 3 && nextFixture._homeTeam == this)
                    {
                        focus = StaffDataCardTrainingFocus.TrainingFocus.Defending;
                    }
                    else if (opponent.PlayingStyle == 1)
                    {
                        // An opponent with PlayingStyle 1 draws Possession. A clearly weaker
                        // opponent, more than 2 below, draws Finishing.
                        focus = StaffDataCardTrainingFocus.TrainingFocus.Possession;
                    }
                    else if (opponent.GetClubRating() < this.GetClubRating() - 2)
                    {
                        focus = StaffDataCardTrainingFocus.TrainingFocus.Finishing;
                    }
                    else
                    {
                        // For even opponents, once 4 season games are played, the average goals
                        // scored in the last 4 fixtures decides. Goals of 0, 1, 2 and 0 give 0.75,
                        // which picks Finishing.
                        float averageScore = 0;
                        if (this.GetGamesPlayed() >= 4)
                        {
                            var recentGames = FixtureManager.GetLastXFixturesForClub(this.ClubID, 4);
                            if (recentGames.Count >= 4)
                            {
                                for (int i = 0; i < recentGames.Count; i++)
                                {
                                    if (recentGames[i]._homeTeam == this)
                                    {
                                        averageScore += recentGames[i]._homeScore;
                                    }
                                    else if (recentGames[i]._awayTeam == this)
                                    {
                                        averageScore += recentGames[i]._awayScore;
                                    }
                                }
                                averageScore /= 4;
                            }
                        }

                        // Scoring under 1 a game picks Finishing. Otherwise home games pick
                        // Attacking and away games Possession. With fewer than 4 games played the
                        // average is ignored.
                        if (this.GetGamesPlayed() >= 4 && averageScore < 1f)
                        {
                            focus = StaffDataCardTrainingFocus.TrainingFocus.Finishing;
                        }
                        else if (nextFixture._homeTeam == this)
                        {
                            focus = StaffDataCardTrainingFocus.TrainingFocus.Attacking;
                        }
                        else
                        {
                            focus = StaffDataCardTrainingFocus.TrainingFocus.Possession;
                        }
                    }
                    // Storing the new focus first means the next call finds it unchanged and shows
                    // nothing.
                    if ((int)focus != DataManager.Instance.CurrentUser.TrainingFocus)
                    {
                        DataManager.Instance.CurrentUser.TrainingFocus = (int)focus;
                        switch (focus)
                        {
                            case StaffDataCardTrainingFocus.TrainingFocus.Defending:
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusDefending, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                                break;
                            case StaffDataCardTrainingFocus.TrainingFocus.Possession:
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusPossession, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                                break;
                            case StaffDataCardTrainingFocus.TrainingFocus.Attacking:
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusAttacking, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                                break;
                            case StaffDataCardTrainingFocus.TrainingFocus.Finishing:
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerWantsFocusFinishing, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, -1);
                                break;
                        }
                    }
                }
            }
        }
    }

	// these messages are freqeunt, about 1 every 2 weeks
	public void CheckForBiWeeklyFeedbackMessages(bool inTransferWindow)
	{
		// Runs only on odd weeks outside June. Checks are ordered by priority: most return right
		// after showing a message, so at most one of those appears per call. The U23 and
		// manager-unhappy checks at the end do not return.
		int week = DateManager.GetWeek();
		System.DateTime d = DateManager.GetDate();
		if (week % 2 == 0 || d.Month == 6)
		{
			return;
		}

		int rand;
		Staff manager = this.GetStaffMember(StaffType.Manager);
		Staff AsstManager = this.GetStaffMember(StaffType.AssistantManager);
		Staff coach = this.GetStaffMember(StaffType.Coach);
		var squad = this._squadController.GetPlayers();
		var firstTeamPlayer = this._squadController.GetFirstStringPlayers();
		// With no manager or squad lists there is nothing to report on.
		if (manager == null || squad == null || firstTeamPlayer == null)
		{
			return;
		}
		// Early July, first half: a random first-teamer praises a manager rated more than 4 above
		// the club, or asks for changes when he is more than 4 below.
		if (d.Month == 7 && d.Day < 15)
		{
			// summer - First team has been training for a while
			if (manager.Rating > this.GetClubRating() + 4 && firstTeamPlayer != null && firstTeamPlayer.Count > 0)
			{
				rand = UnityEngine.Random.Range(0, firstTeamPlayer.Count);
				PanelManager.Instance.ShowTickerTapeMessage(firstTeamPlayer[rand], TickerTapeEntry.TickerTapePanelType.ImpressedWithManager, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)manager.StaffID);
				return;
			}
			else if (manager.Rating < this.GetClubRating() - 4 && firstTeamPlayer != null && firstTeamPlayer.Count > 0)
			{
				rand = UnityEngine.Random.Range(0, firstTeamPlayer.Count);
				PanelManager.Instance.ShowTickerTapeMessage(firstTeamPlayer[rand], TickerTapeEntry.TickerTapePanelType.ManagementChangesNeeded, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Staff, 0, (int)manager.StaffID);
				return;
			}
		}
		// scout reports
		// outside summer
		if (d.Month > 6 || d.Month < 5)
		{
            // Outside May and June, the scout report reminder repeats at most every 13 weeks.
            if (DataManager.Instance.CurrentUser.ScoutReportMessageShown == 0 || DataManager.Instance.CurrentUser.ScoutReportMessageShown + 13 <= week)
			{
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ScoutPotentialReport, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Squad);
                DataManager.Instance.CurrentUser.ScoutReportMessageShown = week;
				return;
			}
		}
		// The same off-season cut as CheckDailyMessage, except early July is excluded only up to
		// day 7.
		if (d.Month == 6 || (d.Month == 7 && d.Day < 8) || (FixtureManager.AnyRemainingSeasonFixturesForClub(this.ClubID) == false && FixtureManager.MatchPlayedInLastXDaysForClub(7, this.ClubID) == false))
		{
			return;
		}
		// stagnant pros
		if ((d.Month == 11 && d.Day > 15) || (d.Month > 11 || d.Month < 6))
		{
			// From 16 November through May: finds uninjured first-string or reserve players who
			// played under half their available matches and picks one at random, at most every 3
			// weeks.
			if (DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown == 0 || DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown + 3 <= week)
			{
				int playersNotPlayed = 0;
				if (squad.Count > 0)
				{
					// create list of players who are not playing enough
					for (int i = 0; i < squad.Count; i++)
					{
						// only reserves or firstString hold any interest for this message
						if (squad[i]._squadStatus == SquadStatus.FirstString || squad[i]._squadStatus == SquadStatus.Reserves)
						{
							if (squad[i].IsInjured() == false)
							{
								// A player with no available matches gives 0 / 0 (NaN) or n / 0
								// (infinity), and neither is below 0.5, so he is not counted.
								if (((float)squad[i].GetSeasonStats()._matchesPlayed / (float)squad[i].GetSeasonStats()._matchesAvailableForSelection) < 0.5f)
								{
									playersNotPlayed++;
								}
							}
						}
					}
				}
				if (playersNotPlayed > 0)
				{
					// pick one to send to player
					rand = UnityEngine.Random.Range(0, playersNotPlayed);
					// Second pass of a two-pass random pick: the first pass counted matches, rand
					// chose an index in [0, count), and this pass stops at the rand-th match. Each
					// matching player has an equal chance.
					playersNotPlayed = 0;
					for (int i = 0; i < squad.Count; i++)
					{
						if (squad[i]._squadStatus == SquadStatus.FirstString || squad[i]._squadStatus == SquadStatus.Reserves)
						{
							if (squad[i].IsInjured() == false)
							{
								if (((float)squad[i].GetSeasonStats()._matchesPlayed / (float)squad[i].GetSeasonStats()._matchesAvailableForSelection) < 0.5f)
								{
									if (rand == playersNotPlayed)
									{
                                        PanelManager.Instance.ShowTickerTapeMessage(squad[i], TickerTapeEntry.TickerTapePanelType.PlayerINeedToPlayMore, null, I2.Loc.ScriptLocalization.ButtonOkay);
										DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown = week;
										break;
									}
									playersNotPlayed++;
								}
							}
						}
					}
				}
			}
		}
		if (inTransferWindow == false)
		{
			// Facilities poor
			rand = UnityEngine.Random.Range(0, 100);
			// Outside the transfer window with no academy construction: youth level below stadium
			// tier gives a 50% chance of the academy manager's complaint, at most every 13 weeks,
			// if one is employed.
			if (!ConstructionController.JobExists(this.ClubID, ConstructionType.academy))
			{
				if (this.YouthLevel < this.GetStadiumTier() && (DataManager.Instance.CurrentUser.FacilitiesMessageShown == 0 || DataManager.Instance.CurrentUser.FacilitiesMessageShown + 13 <= week))
				{
					if (rand >= 50)
					{
						Staff academyManager = this.GetStaffMember(StaffType.AcademyManager);
						if (academyManager != null)
						{
							PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyFacilitiesPoor, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Academy_Facilities);
							DataManager.Instance.CurrentUser.FacilitiesMessageShown = week;
							return;
						}
					}
				}

			}
		}
		// NOt enough players that suit assistant style
		rand = UnityEngine.Random.Range(0, 100);
		// Needs an assistant, a month other than July and more than 15 season games. Each run has
		// a 50% chance, at most every 13 weeks.
		if (AsstManager != null && d.Month != 7 && this._seasonStats.played > 15)
		{
			if (DataManager.Instance.CurrentUser.PlayerStyleMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerStyleMessageShown + 13 <= week)
			{
				if (rand >= 50)
				{
					for (int i = 0; i < 5; i++)
					{
						int count = 0;
						// Playstyles 0 to 4 are scanned, skipping the manager's own. The first
						// style preferred by at least half the squad (integer half, so 12 of 25)
						// triggers the assistant's message.
						if (manager.PreferredPlaystyle != i)
						{
							for (int j = 0; j < squad.Count; j++)
							{
								if (squad[j].PreferredPlaystyle == i)
								{
									count++;
								}
							}

						}
						if (count >= squad.Count / 2)
						{
                            PanelManager.Instance.ShowTickerTapeMessage(AsstManager, TickerTapeEntry.TickerTapePanelType.PlayersWantStyleChange, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, i);
							DataManager.Instance.CurrentUser.PlayerStyleMessageShown = week;
							return;
						}
					}
				}
			}
		}
		// coach does not suit manager
		if (coach != null)
		{
			if (AsstManager != null && inTransferWindow == false && this.GetCurrentRank() > 4)
			{
				rand = UnityEngine.Random.Range(0, 100);
				// && binds tighter than ||, so the first-ever showing needs no coin flip; repeats
				// need 9 weeks and rand >= 50.
				if (DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown == 0 ||
					DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown + 9 <= week && rand >= 50)
				{
					if (manager.PreferredPlaystyle != coach.PreferredPlaystyle)
					{
                        PanelManager.Instance.ShowTickerTapeMessage(AsstManager, TickerTapeEntry.TickerTapePanelType.CoachDoesntSuitManager, null, I2.Loc.ScriptLocalization.ButtonOkay);
						DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown = week;
						return;
					}
				}
			}
		}
		// Manager suits playing style
		if (AsstManager != null)
		{
			if (DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown + 7 <= week)
			{
				// Outside the top four, a manager rated at least 2 below the club with the
				// Controlling personality gets a dislike message from a random first-teamer.
				// Otherwise a manager rated above the club whose style matches the squad's
				// preferred style gets praise.
				if (this.GetCurrentRank() > 4 && manager.Rating <= this.GetClubRating() - 2 && Utils.GetPersonalityString(manager.Personality).Equals(I2.Loc.ScriptLocalization.Controlling))
				{
					if (firstTeamPlayer.Count > 0)
					{
						rand = UnityEngine.Random.Range(0, firstTeamPlayer.Count);
                        PanelManager.Instance.ShowTickerTapeMessage(AsstManager, TickerTapeEntry.TickerTapePanelType.PlayerDislikesManager, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ManagerProfile, 0, (int)firstTeamPlayer[rand]._pID);
						DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = week;
						return;
					}
				}
				else if (manager.Rating > this.GetClubRating() && (int)this._squadController.GetSquadsPrefferedPlayStyle() == manager.PreferredPlaystyle)
				{
                    PanelManager.Instance.ShowTickerTapeMessage(AsstManager, TickerTapeEntry.TickerTapePanelType.PlayerLikesManager, null, I2.Loc.ScriptLocalization.ButtonOkay);
					DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = week;
					return;
				}
			}
		}
		// Player not comfortable with coach
		if (AsstManager != null && coach != null)
		{
			// not comfortable with coach
			if (DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown + 7 <= week)
			{
				if (this.GetCurrentRank() > 4)
				{
					// create list of player to rand pick from

					int numPlayers = 0;
					// Two-pass random pick among squad players whose style differs from the
					// coach's, at most every 7 weeks, only outside the top four.
					for (int i = 0; i < squad.Count; i++)
					{
						if (squad[i].PreferredPlaystyle != coach.PreferredPlaystyle)
						{
							numPlayers++;
						}
					}
					if (numPlayers > 0)
					{
						rand = UnityEngine.Random.Range(0, numPlayers);
						numPlayers = 0;
						for (int i = 0; i < squad.Count; i++)
						{
							if (squad[i].PreferredPlaystyle != coach.PreferredPlaystyle)
							{
								if (numPlayers == rand)
								{
                                    PanelManager.Instance.ShowTickerTapeMessage(AsstManager, TickerTapeEntry.TickerTapePanelType.PlayerDislikesCoach, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.CoachesProfile, 0, (int)squad[i]._pID, (int)coach.StaffID);
									DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown = week;
									return;
								}
								numPlayers++;
							}
						}
					}
				}
			}
		}
		// Coach Matches Playing style
		if (coach != null)
		{
			if (DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown + 7 <= week)
			{
				// A coach rated at least the club rating prompts a random squad player sharing his
				// style to praise him, at most every 7 weeks.
				if (coach.Rating >= this.GetClubRating())
				{
					// create list of player to rand pick from

					int numPlayers = 0;
					for (int i = 0; i < squad.Count; i++)
					{
						if (squad[i].PreferredPlaystyle == coach.PreferredPlaystyle)
						{
							numPlayers++;
						}
					}
					if (numPlayers > 0)
					{
						rand = UnityEngine.Random.Range(0, numPlayers);
						numPlayers = 0;
						for (int i = 0; i < squad.Count; i++)
						{
							if (squad[i].PreferredPlaystyle == coach.PreferredPlaystyle)
							{
								if (numPlayers == rand)
								{
                                    PanelManager.Instance.ShowTickerTapeMessage(squad[i], TickerTapeEntry.TickerTapePanelType.PlayerLikesCoach, null, I2.Loc.ScriptLocalization.ButtonOkay);
									DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown = week;
									return;
								}
								numPlayers++;
							}
						}
					}
				}
			}
		}

		// poor training ground
		if (d.Month != 7 && !inTransferWindow && !ConstructionController.JobExists(this.ClubID, ConstructionType.trainingGround))
		{
			rand = UnityEngine.Random.Range(0, 100);
			// Outside July and the window, with no training-ground job: training level below
			// stadium tier gives a 50% chance of a first-teamer complaining, at most every 4
			// weeks.
			if (this.TrainingLevel < this.GetStadiumTier())
			{
				if (DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown + 4 <= week)
				{
					if (rand >= 50 && firstTeamPlayer.Count > 0)
					{
						rand = UnityEngine.Random.Range(0, firstTeamPlayer.Count);
                        PanelManager.Instance.ShowTickerTapeMessage(firstTeamPlayer[rand], TickerTapeEntry.TickerTapePanelType.PlayerDoesntLikeTrainingGround, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Training_Ground);
						DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown = week;
						return;
					}
				}
			}
		}
		// Player likes manager
		if (!inTransferWindow)
		{
			if (DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown + 9 <= week)
			{
				if (firstTeamPlayer.Count > 0)
				{
					// Counts squad players sharing the manager's style and how many of them are
					// first-teamers. More than 40% of the squad sharing it lets one of those
					// first-teamers praise the manager, at most every 9 weeks.
					int inf = 0;
					int numFirstTeam = 0;
					for (int i = 0; i < squad.Count; i++)
					{
						if (squad[i].PreferredPlaystyle == manager.PreferredPlaystyle)
						{
							inf++;
							if (firstTeamPlayer.Contains(squad[i]))
							{
								numFirstTeam++;
							}
						}
					}
					if ((float)inf / (float)squad.Count > 0.4f && numFirstTeam > 0)
					{
						rand = UnityEngine.Random.Range(0, numFirstTeam);
						inf = 0;
						for (int i = 0; i < firstTeamPlayer.Count; i++)
						{
							if (firstTeamPlayer[i].PreferredPlaystyle == manager.PreferredPlaystyle)
							{
								if (inf == rand)
								{
                                    PanelManager.Instance.ShowTickerTapeMessage(firstTeamPlayer[i], TickerTapeEntry.TickerTapePanelType.PlayerLikesManagerStyle, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)manager.StaffID);
									DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown = week;
									return;
								}
								inf++;
							}
						}
					}
				}
			}
		}
		// ManagerFacilitiesCheck
		if (!ConstructionController.AnyJobExists(this.ClubID))
		{
			// August to April with no construction at all: facilities reputation under 3 prompts
			// the manager's upgrade request, at most every 13 weeks.
			if (d.Month > 7 || d.Month < 5)
			{
				if (DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown == 0 || DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown + 13 <= week)
				{
					if (this.GetFacilitiesReputation() < 3)
					{
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUpgradeRequest, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Training_Ground);
						DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown = week;
						return;
					}
				}
			}
		}
		// Fanbase too small
		if (this.CanIncreaseFanbase())
		{
			// October to May, while the fanbase is under 90% of the cap: demand below 70% of
			// capacity brings a fanbase boost offer, at most every 13 weeks.
			if (d.Month <= 5 || d.Month > 9)
			{
				if (DataManager.Instance.CurrentUser.FanbaseBoostRequestShown == 0 || DataManager.Instance.CurrentUser.FanbaseBoostRequestShown + 13 <= week)
				{
					// Only ask if we are badly lacking fans
					Staff commMan = this.GetStaffMember(StaffType.CommercialManager);
					if (commMan != null && (float)this.GetTicketDemand() / (float)this.GetCapacity(false) < 0.7f)
					{
						PanelManager.Instance.ShowTickerTapeMessage(commMan, TickerTapeEntry.TickerTapePanelType.FanBoostRequest, I2.Loc.ScriptLocalization.NotNow, I2.Loc.ScriptLocalization.BtnYes, 0, StoreManager.GetBasePrice(StoreManager.PurchaseID.FanbaseIncrease));
						DataManager.Instance.CurrentUser.FanbaseBoostRequestShown = week;
						return;
					}
				}
			}
		}
		if (!ConstructionController.JobExists(this.ClubID, ConstructionType.facilities) && this.FacilitiesLevel < this.GetStadiumTier())
		{
			// September to April, with no facilities job and facilities below stadium tier: the
			// commercial manager asks for an upgrade, at most every 13 weeks.
			if (d.Month > 8 || d.Month < 5)
			{
				if (DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown == 0 || DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown + 13 <= week)
				{
					Staff comMan = this.GetStaffMember(StaffType.CommercialManager);
					if (comMan != null)
					{
                        PanelManager.Instance.ShowTickerTapeMessage(comMan, TickerTapeEntry.TickerTapePanelType.UpgradeFacReq, I2.Loc.ScriptLocalization.NotNow, I2.Loc.ScriptLocalization.ViewFacilities);
						DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown = week;
						return;
					}
				}
			}
		}
		rand =  UnityEngine.Random.Range(0, 100);
		// Training ground poor
		if (d.Month != 7 && !ConstructionController.JobExists(this.ClubID, ConstructionType.trainingGround))
		{
			// A 10% chance, only on weeks divisible by 3. Since this method runs on odd weeks
			// only, that means weeks 3, 9, 15 and so on.
			if (this.TrainingLevel < this.GetStadiumTier() && (week % 3 == 0) && rand < 10)
			{
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerTrainingGroundPoor, null, I2.Loc.ScriptLocalization.ButtonOkay);
				return;
			}
		}
		// Youth Level poor
		rand = UnityEngine.Random.Range(0, 100);
		if (!ConstructionController.JobExists(this.ClubID, ConstructionType.academy))
		{
			// Offset by one week from the training check, so weeks 5, 11, 17 and so on. The two
			// reminders never fall on the same call.
			if (this.YouthLevel < this.GetStadiumTier() && ((week + 1) % 3 == 0) && rand < 10)
			{
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerYouthFacToPoor, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Training_Ground);
				return;
			}
		}
		// Squad way below
		if (manager.Rating > this.GetClubRating() + 3)
		{
            // Has no week throttle: it appears on any call that reaches it while the manager is
            // rated more than 3 above the club.
            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerSquadBelow, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Squad);
			return;
		}
		// Player says you are squad below
		if (DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown + 9 <= week)
		{
			// Two-pass random pick among players rated more than 5 above the club, at most every 9
			// weeks.
			int numPlayers = 0;
			for (int i = 0; i < squad.Count; i++)
			{
				// Running over players rating to clubs rating
				if (squad[i].GetRoundedOverallRating() > this.GetClubRating() + 5)
				{
					numPlayers++;
				}
			}
			if (numPlayers > 0)
			{
				rand = UnityEngine.Random.Range(0, numPlayers);
				numPlayers = 0;
				for (int i = 0; i < squad.Count; i++)
				{
					if (squad[i].GetRoundedOverallRating() > this.GetClubRating() + 5)
					{
						if (numPlayers == rand)
						{
                            PanelManager.Instance.ShowTickerTapeMessage(squad[i], TickerTapeEntry.TickerTapePanelType.PlayerSquadNotStrongEnough, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Squad);
							DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown = week;
							return;
						}
						numPlayers++;
					}
				}
			}
		}
		// In September, December and March, staff types 0 to 9 except NONE are scanned. One staff
		// member rated more than 5 below the manager, whose remaining contract days are at least
		// the days to the contract deadline, is picked at random for a paid training offer.
		if (d.Month == 9 || d.Month == 12 || d.Month == 3)
		{
			// scan through staff and try and find 1 staff who is lower rated than manager and has the 
			// contract expiring
			int numStaffLower = 0;
			// i = 0 is the user
			for (int i = 0; i < 10; i++)
			{
				if (i != (int)StaffType.NONE)
				{
					Staff staff = this.GetStaffMember((StaffType)i);
					if (staff != null && staff.Rating < manager.Rating - 5)
					{
						if (staff.GetRemainingContractDays() >= staff.GetDaysToContractDeadline())
						{
							numStaffLower++;
						}
					}
				}
			}
			if (numStaffLower > 0)
			{
				rand = UnityEngine.Random.Range(0, numStaffLower);
				numStaffLower = 0;
				for (int i = 0; i < 10; i++)
				{
					if (i != (int)StaffType.NONE)
					{
						Staff staff = this.GetStaffMember((StaffType)i);
						if (staff != null && staff.Rating < manager.Rating - 5)
						{
							if (staff.GetRemainingContractDays() >= staff.GetDaysToContractDeadline())
							{
								if (rand == numStaffLower)
								{
                                    PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.StaffWantsTraining, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 0, StoreManager.GetStaffTrainingPrice(staff));
									return;
								}
								numStaffLower++;
							}
						}
					}
				}
			}
		}
		// Need Scouts to evaluate overseas talent
		if (this.GetTier(true) < 5)
		{
			// For tiers above 5 (GetTier(true) under 5): a scout without an overseas scout
			// requests a hire, at most every 9 weeks.
			if (DataManager.Instance.CurrentUser.ScoutReqHireMsgShown == 0 || DataManager.Instance.CurrentUser.ScoutReqHireMsgShown + 9 <= week)
			{
				Staff overseasScout = this.GetStaffMember(StaffType.OverseasScout);
				Staff scout = this.GetStaffMember(StaffType.Scout);
				if (overseasScout == null && scout != null)
				{
					PanelManager.Instance.ShowTickerTapeMessage(scout, TickerTapeEntry.TickerTapePanelType.ScoutReqHire, null, I2.Loc.ScriptLocalization.ButtonOkay);
					DataManager.Instance.CurrentUser.ScoutReqHireMsgShown = week;
					return;
				}
			}
		}
		//U23 Manager, but no players
		Staff U23Manager = this.GetStaffMember(StaffType.U23Manager);
		if (U23Manager != null)
		{
			var secondTeamPlayers = this._squadController.GetU23Squad();
			if (secondTeamPlayers != null)
			{
				// Fewer than 12 U23 players asks for more, and more than 14 suggests loaning a
				// random one; 12 to 14 says nothing. Both repeat at most every 4 weeks and do not
				// end the method.
				if (secondTeamPlayers.Count < 12)
				{
					if (DataManager.Instance.CurrentUser.U23NeedplayersMsgShown == 0 || DataManager.Instance.CurrentUser.U23NeedplayersMsgShown + 4 <= week)
					{
                        PanelManager.Instance.ShowTickerTapeMessage(U23Manager, TickerTapeEntry.TickerTapePanelType.U23Needplayers, null, I2.Loc.ScriptLocalization.ButtonOkay);
						DataManager.Instance.CurrentUser.U23NeedplayersMsgShown = week;
					}
				}
				else if (secondTeamPlayers.Count > 14)
				{
                    if (DataManager.Instance.CurrentUser.U23Loanplayers == 0 || DataManager.Instance.CurrentUser.U23Loanplayers + 4 <= week)
                    {
                        Player loanPlayer = secondTeamPlayers[UnityEngine.Random.Range(0, secondTeamPlayers.Count)];
                        PanelManager.Instance.ShowTickerTapeMessage(U23Manager, TickerTapeEntry.TickerTapePanelType.U23Loanplayers, null, I2.Loc.ScriptLocalization.ButtonOkay, (int)loanPlayer._pID);
                        DataManager.Instance.CurrentUser.U23Loanplayers = week;
                    }
                }
			}
		}
		// January to April: board confidence under 40, rank more than 4 below the expected bound
		// and manager morale under 50 bring the manager's complaint, gated only on 4 weeks since
		// the stored week.
		if (d.Month >= 1 && d.Month < 5 && DataManager.Instance.CurrentUser.BoardConfidenceInManager < 40 && this.GetCurrentRank() > this.GetExpectedFinishLowerBound() + 4 && manager.Morale < 50)
		{
			if (DataManager.Instance.CurrentUser.ManagerUnhappyAtYouMsgShown + 4 <= week)
			{
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyAtYou, null, I2.Loc.ScriptLocalization.ButtonOkay);
			}


		}
	}

    public void CheckForMonthlyMessages()
    {
        // Draws 0..249 and uses rand / 10 as a bucket from 0 to 24. Only buckets 0 to 6 show a
        // message, so 7 of 25 draws (28%) produce one; for example, 37 falls in bucket 3.
        Staff m = GetStaffMember(StaffType.Manager);
        if (m == null)
        {
            return;
        }
        // We should change the base number of possible messages here if we add more. Max is 250 currently.
        int rand = UnityEngine.Random.Range(0, 250);
        switch (rand / 10)
        {
            case 0:
                // show messages with player changing a meeting
                List<Player> p = this._squadController.GetPlayers();
                // Buckets 0, 1, 2 and 4 index p[rand] without a count check, so they need a
                // non-empty player list.
                rand = UnityEngine.Random.Range(0, p.Count);
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -30);
                break;
            case 1:
                p = this._squadController.GetPlayers();
                rand = UnityEngine.Random.Range(0, p.Count);
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -40);
                break;
            case 2:
                p = this._squadController.GetFirstStringPlayers();
                rand = UnityEngine.Random.Range(0, p.Count);
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -40);
                break;
            case 3:
                // Surplus-and-reserve buckets return early on an empty list. A picked player who
                // isn't injured also loses fitness before the message shows.
                p = this._squadController.GetSurplusAndReservePlayers();
                if (p.Count == 0)
                {
                    break;
                }
                rand = UnityEngine.Random.Range(0, p.Count);
                if (p[rand].IsInjured() == false)
                {
                    p[rand].DropFitnessAfterBadBehaviour();
                }
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour4, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -30);
                break;
            case 4:
                p = this._squadController.GetFirstStringPlayers();
                rand = UnityEngine.Random.Range(0, p.Count);
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -30);
                break;
            case 5:
                p = this._squadController.GetSurplusAndReservePlayers();
                if (p.Count == 0)
                {
                    break;
                }
                rand = UnityEngine.Random.Range(0, p.Count);
                if (p[rand].IsInjured() == false)
                {
                    p[rand].DropFitnessAfterBadBehaviour();
                }
                PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour6, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, 0, (int)p[rand]._pID, -30);
                break;
            case 6:
                List<Player> players = this._squadController.GetFirstStringPlayers();
                List<Player> playersSuitedToStyle = new List<Player>();
                for (int i = 0; i < players.Count; i++)
                {
                    // Collects first-teamers whose style differs from the manager's, despite the
                    // list's name. An empty result shows nothing.
                    if (players[i].PreferredPlaystyle != m.PreferredPlaystyle)
                    {
                        playersSuitedToStyle.Add(players[i]);
                    }
                }
                if (playersSuitedToStyle.Count > 0)
                {
                    rand = UnityEngine.Random.Range(0, playersSuitedToStyle.Count);
                    PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.PlayerBehaviour7, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)playersSuitedToStyle[rand]._pID, -40);
                }
                break;
        }
    }

    public int GetGamesPlayed()
    {
        // Seasons counted here come from _seasonStats.played, so this returns 0 after
        // ResetSeasonStats.
        if(this._seasonStats != null)
        {
            return this._seasonStats.played;
        }
        return 0;
    }
    public void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
        // Fixtures with the hard-coded competition ID UEFA_1 are handled here; every other
        // competition goes to CompetitionManager.
        if (fixture == null || opponent == null)
        {
            return;
        }

        // first do the UEFA cup!
        string compID = fixture.CompetitionID;
        // A round with a single match is treated as the final: a win queues a headline naming this
        // club, a loss one naming the opponent.
        if (compID == "UEFA_1")
        {
            // for simplicity 
            if (CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1)
            {
                if (result == 1)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, this.ClubID, fixture.CompetitionID, -1, 1);
                }
                else if (result == -1)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
                }
            }
            else if (fixture.Replay >= 0)
            {
                // need to work out who went out by checking back the leg
                Club legLoser = null;
                var matches = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);
                // In a two-legged tie, Replay holds the GameID of the first leg. That leg is found
                // among all fixtures of the competition.
                Fixture firstMatch = matches.Find((Fixture f) => { return f.GameID == fixture.Replay; });
                if (firstMatch != null)
                {
                    // Home and away swap between legs, so each side's aggregate adds its score now
                    // to its score as the other side in the first leg. For example, first leg A
                    // 2-1 B and second leg B 1-0 A leave both on 2, and away goals then decide.
                    int score1 = fixture._homeScore + firstMatch._awayScore;
                    int score2 = fixture._awayScore + firstMatch._homeScore;
                    if (score1 > score2)
                    {
                        legLoser = fixture._awayTeam;
                    }
                    else if (score2 > score1)
                    {
                        legLoser = fixture._homeTeam;
                    }
                    else
                    {
                        // Tiebreak on away goals. In the example, B scored 1 away and A 0, so the
                        // current away team A is the loser. Equal away goals leave legLoser null,
                        // and no headline follows.
                        score1 = firstMatch._awayScore;
                        score2 = fixture._awayScore;
                        if (score1 > score2)
                        {
                            legLoser = fixture._awayTeam;
                        }
                        else if (score2 > score1)
                        {
                            legLoser = fixture._homeTeam;
                        }
                    }
                    // Headlines appear only when the user's club is knocked out, whichever club
                    // this method was called on.
                    if (legLoser == GameController.Instance.GetMyClub())
                    {
                        // we've gone out
                        if (CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 2)
                        {
                            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup, -1, fixture.CompetitionID, -1, 1);
                        }
                        else if (ourRank < opponentRank - 10)
                        {
                            // Ranks here are smaller-is-stronger, so this is a loss to a side more
                            // than 10 places weaker.
                            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam, -1, fixture.CompetitionID, -1, 1);
                        }
                    }
                }
            }
        }
        else
        {
            CompetitionManager.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
        }
    }

    public bool HasWonTreble()
    {
        // All three must hold: league title, a domestic cup and one of the two European
        // competitions.
        if (this.HasWonLeague() && this.HasWonDomesticCup() && this.HasWonEuropeanCup())
        {
            return true;
        }
        return false;
    }

    public bool HasWonLeague()
    {
        // The league counts as won only after a full double round robin, (teamCount - 1) * 2 games
        // (38 for 20 teams), while ranked first.
        if (this._leagueInfo.played == ((this._currentLeague.GetTeamCount() - 1) * 2) && this.GetCurrentRank() == 1)
        {
            return true;
        }
        return false;
    }

    public bool HasWonDomesticCup()
    {
        int numCups = CompetitionManager.GetCupCountForCountry(this.Country);
        // Cup numbers run from 1 to the country's cup count inclusive.
        for (int i = 1; i <= numCups; i++)
        {
            if (CompetitionManager.GetCompetitionWinner(CompetitionManager.GetCupID(this.Country, i)) == this)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasWonEuropeanCup()
    {
        // Checks the two hard-coded European competition IDs.
        if (CompetitionManager.GetCompetitionWinner("UEFA_1") == this || CompetitionManager.GetCompetitionWinner("UEFA_2") == this)
        {
            return true;
        }
        return false;
    }

    public bool HasWonCup()
    {
        if (this.HasWonDomesticCup())
        {
            return true;
        }
        if (this.HasWonEuropeanCup())
        {
            return true;
        }
        return false;
    }

    // MidWeek - 1 post match, mid season
    public void CheckForPostMatchMessages(int result, int matchDurationInMins, int meddlingCost)
    {
        // Processes the user's just-finished fixture in order: pay calculation, results, streaks
        // and achievements, competition headlines, injuries, form, performance reactions, then
        // meddling tolerance and next-fixture prompts. Several branches return early, which also
        // skips the meddling bookkeeping and CheckForNextFixtureMessages.
        Fixture fixture = GameController.Instance.GetTodaysFixture();
        MatchStats home = fixture.GetTeamStats(true);
        MatchStats away = fixture.GetTeamStats(false);
        Club opponent;
        Staff manager = this.GetStaffMember(StaffType.Manager);

        var trainer = this.GetStaffMember(StaffType.Physiotherapist);
        List<Fixture> lastFixtures = null;
        // A fixture involving neither side leaves the method before any state changes.
        if (fixture._homeTeam == this)
        {
            opponent = fixture._awayTeam;
        }
        else if (fixture._awayTeam == this)
        {
            opponent = fixture._homeTeam;
        }
        else
        {
            // not our match. Don't show any pre match conference
            return;
        }
        // Read once here because several later headlines only appear while season fixtures remain.
        bool seasonFixturesLeft = FixtureManager.AnyRemainingSeasonFixturesForClub(this.ClubID);

		if (result == 1)
		{
            // When no win bonus is set yet and not in any-club mode, the manager's monthly wage,
            // win bonus and target bonus are derived from this club's current state.
            if (DataManager.Instance.CurrentUser.GetWinBonus() == 0 && DataManager.Instance.CurrentUser.playingAnyClubMode == false)
            {
                DataManager.Instance.CurrentUser.monthlyWage = this.GetMonthlyWageCalc();
                DataManager.Instance.CurrentUser.winBonus = this.GetWinBonusCalc();
                DataManager.Instance.CurrentUser.hitTargetBonus = this.GetHitTargetBonusCalc();
            }
            if (DataManager.Instance.CurrentUser.GetWinBonus() > 0)
            {
                RewardsList.NewReward(Reward.RewardType.MatchWin);
            }

            // just a fun one really..
            if (opponent.GetTier(true) < this.GetTier(true))
            {
                // Beating a club in a higher tier (lower capped number) unlocks the achievement.
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.GiantKiller);
            }
            // only league rewards
            if (fixture.CompetitionID.Length == 3)
            {
                // League competition IDs have exactly 3 characters. The same test is used below to
                // choose real ranks over rating-based ones.
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinLeagueGame);
            }

            // count the current winning streak
            lastFixtures = FixtureManager.GetLastXFixturesForClub(this.ClubID, 20);
            // Counts wins from the start of the returned list until the first fixture this club
            // didn't win. At most 20 fixtures are fetched, so the streak tops out at 20.
            int winCount = 0;
            for (int i = 0; i < lastFixtures.Count; i++)
            {
                if (lastFixtures[i].GetWinner() != this)
                {
                    break;
                }
                winCount++;
            }
            if (winCount == 3)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Win3GamesInARow);
            }
            if (winCount == 10)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Win10GamesInARow);
            }
            // Win-streak headlines appear at 4, 6, 8 and every second win after that.
            if (winCount == 4 || (winCount > 4 && (winCount - 4) % 2 == 0))
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.WinStreak, winCount, null, -1, 1);
            }

            if (fixture._homePenalties > 0 || fixture._awayPenalties > 0)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinOnPenalties);
            }
            // The first win of the season gets its own ticker message.
            if (this._seasonStats.won == 1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.FirstWin, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
		}
		else if (result == 0)
		{
            if (DataManager.Instance.CurrentUser.GetWinBonus() == 0 && DataManager.Instance.CurrentUser.playingAnyClubMode == false)
            {
                DataManager.Instance.CurrentUser.monthlyWage = this.GetMonthlyWageCalc();
                DataManager.Instance.CurrentUser.winBonus = this.GetWinBonusCalc();
                DataManager.Instance.CurrentUser.hitTargetBonus = this.GetHitTargetBonusCalc();
            }
            // Draws reward only when a draw bonus is set; the pay values above are filled in for
            // draws as well.
            if (DataManager.Instance.CurrentUser.GetDrawBonus() > 0)
            {
                RewardsList.NewReward(Reward.RewardType.MatchDraw);
            }
		}
		if ((result == 1) == false)
		{
			// draw or lose - winless run
            lastFixtures = FixtureManager.GetLastXFixturesForClub(this.ClubID, 20);
            int runCount = 0;
            for (int i = 0; i < lastFixtures.Count; i++)
            {
                // The winless run stops at an unplayed fixture or a win. Headlines appear at 5, 8,
                // 11 and every third game after.
                if (lastFixtures[i]._played == false || lastFixtures[i].GetWinner() == this)
                {
                    break;
                }
                runCount++;
            }
            if (runCount == 5 || (runCount > 5 && (runCount - 5) % 3 == 0))
            {

                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.WinlessRun, runCount, null, -1, 1);
            }
		}
		if ((result == -1) == false)
		{
			// draw, win.. check to see if you have not lost in a while
            lastFixtures = FixtureManager.GetLastXFixturesForClub(this.ClubID, 20);
            int winCount = 0;
            for (int i = 0; i < lastFixtures.Count; i++)
            {
                // The unbeaten run stops at the first loss. The achievement needs exactly 10;
                // headlines appear at 6, 9, 12 and so on.
                if (lastFixtures[i].GetLoser() == this)
                {
                    break;
                }
                winCount++;
            }
            if (winCount == 10)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.TenGamesUnbeaten);
            }
            if (winCount == 6 || (winCount > 6 && (winCount - 6) % 3 == 0))
            {
                // you have not lost in your last x games
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.UnbeatenRun, winCount, null, -1, 1);
            }
		}



		// no goals for the opponent
		// in a home game ?
		if (fixture._homeTeam == this)
		{
			// Clean-sheet, passing and shot achievements read the stats for whichever side this
			// club played as.
			if (fixture._awayScore == 0)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.KeepCleanSheet);
			}
			if (home._successfulPasses >= 500)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Make500PassesInMatch);
			}
			if (home._shotsOnTarget >= 20)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Have20ShotsOnTargetInAMatch);
			}
		}
		else if (fixture._awayTeam == this)
		{
			if (fixture._homeScore == 0)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.KeepCleanSheet);
			}
			if (away._successfulPasses >= 500)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Make500PassesInMatch);
			}
			if (away._shotsOnTarget >= 20)
			{
				AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Have20ShotsOnTargetInAMatch);
			}

		}

		
        // Work out the relative strength of rank to opponent
        int ourRank;
        int theirRank;
        // League games use real table ranks. Other competitions use 100 minus club rating, so
        // rating 72 becomes 28. In both, a smaller number is stronger, and ourRank > theirRank
        // means this club was the weaker side.
        if (fixture.CompetitionID.Length == 3)
        {
            // not much good at knockouts.. so just if league
            ourRank = this.GetCurrentRank();
            theirRank = opponent.GetCurrentRank();
        }
        else
        {
            ourRank = 100 - this.GetClubRating();
            theirRank = 100 - opponent.GetClubRating();
        }
        // Fetched but not used further in this method.
        Competition comp = CompetitionManager.GetCompetition(fixture.CompetitionID);
        // first do the UEFA cup!
        this.CheckForCompetitionMessages(result, fixture, ourRank, opponent, theirRank);
        // The last starting eleven and substitutes are checked separately below.
        var lastEleven = this._squadController.GetLastStartingEleven();
        var subs = this._squadController.GetLastStartingSubs();
        // Quick check to see if our player is injured and the physiotherapists needs a warning

        for (int i = 0; i < lastEleven.Count; i++)
        {
            // An injured starter with more than 1 day to recover gets a physio warning. Loanees
            // out more than 42 days go back to their parent club if it confirms the loan;
            // first-stringers out more than 30 days get a rehab offer instead.
            if (lastEleven[i].IsInjured() && lastEleven[i].GetEstimatedDaysLeftUntilRecovery() > 1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(trainer, TickerTapeEntry.TickerTapePanelType.PlayerInjured1, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, (int)lastEleven[i]._pID);

				if (lastEleven[i].IsOnLoan() && lastEleven[i].GetEstimatedDaysLeftUntilRecovery() > 42)
				{
					// send him back to his parent club
					Club parentClub = DataManager.Instance.Clubs.Find((Club c) => { return c.ClubID == lastEleven[i].LastClubID; });
					// The parent club is found through the player's LastClubID, and the recall
					// runs on that club's squad controller.
					if ((parentClub != null) && (parentClub._squadController.IsLoanedOutFromThisClub(lastEleven[i])))
					{
						parentClub._squadController.RetrieveLoan(lastEleven[i], true);
					}
				}
                else if (lastEleven[i]._squadStatus == SquadStatus.FirstString && lastEleven[i].GetEstimatedDaysLeftUntilRecovery() > 30) // if it is going to take more than 30 days
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 3, (int)lastEleven[i]._pID, StoreManager.GetPlayerRehabPrice(lastEleven[i]));
                }
            }
        }
		// More than 4 injured squad players queue a headline, at most every 4 weeks.
		var squad = this._squadController.GetPlayers();
		int injuryCount = 0;
		for (int i = 0; i < squad.Count; i++)
		{
			if (squad[i].IsInjured())
			{
				injuryCount++;
			}
		}
		if (injuryCount > 4)
		{
			if (DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline == 0 || (DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline + 4) <= DateManager.GetWeek())
			{
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerBemonasInjuries, -1, null, -1, 1);
				DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline = DateManager.GetWeek();
			}
		}

		// Quick check to see if sub is injured and the physiotherapists needs a warning
		for (int i = 0; i < subs.Count; i++)
		{
			// For substitutes the loan test comes first and needs no injury check, so a loaned
			// substitute with more than 42 recovery days is sent back without the physio warning.
			if (subs[i].IsOnLoan() && subs[i].GetEstimatedDaysLeftUntilRecovery() > 42)
			{
				// send him back to his parent club
				Club parentClub = DataManager.Instance.Clubs.Find((Club c) => { return c.ClubID == subs[i].LastClubID; });
				if ((parentClub != null) && (parentClub._squadController.IsLoanedOutFromThisClub(subs[i])))
				{
					parentClub._squadController.RetrieveLoan(subs[i], true);
				}

			}
			else if (subs[i].IsInjured() && subs[i].GetEstimatedDaysLeftUntilRecovery() > 1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(trainer, TickerTapeEntry.TickerTapePanelType.PlayerInjured1, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, (int)subs[i]._pID);
                if (subs[i]._squadStatus == SquadStatus.FirstString && subs[i].GetEstimatedDaysLeftUntilRecovery() > 30) // if it is going to take more than 30 days
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 3, (int)subs[i]._pID, StoreManager.GetPlayerRehabPrice(subs[i]));
                }
            }
        }

        // check the form every 8 games
        if (this.GetGamesPlayed() > 0 && this.GetGamesPlayed() % 8 == 0 && DataManager.Instance.CurrentUser.GetTimeInCurrentJob() > 7)
        {
            // Every 8th season game, after more than 7 days in the job and with fixtures left:
            // points from the last 6 games. Under 6 worries the board, over 11 pleases it. Under 5
            // also queues the harder press question and a fan-unrest headline; 5 to 7 the milder
            // question. For example, 2 wins, 1 draw and 3 losses give 7.
            if (seasonFixturesLeft)
            {
                List<Fixture> fixtures = FixtureManager.GetLastXFixturesForClub(this.ClubID, 6);
                if (fixtures.Count >= 6)
                {
                    int pointsEarnedInLastXGames = 0;
                    for (int i = 0; i < fixtures.Count; i++)
                    {

                        if (fixtures[i].GetWinner() == this)
                        {
                            pointsEarnedInLastXGames += 3;
                        }
                        else if (fixtures[i].GetWinner() == null)
                        {
                            pointsEarnedInLastXGames += 1;
                        }
                    }
                    // less than a win every second match
                    if (pointsEarnedInLastXGames < 6)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardConcernedWithForm, null, I2.Loc.ScriptLocalization.ButtonOkay);
                    }
                    else if (pointsEarnedInLastXGames > 11)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardPleasedWithForm, null, I2.Loc.ScriptLocalization.ButtonOkay);
                    }

                    if (pointsEarnedInLastXGames < 5)
                    {
                        MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.Points2);
                    }
                    else if (pointsEarnedInLastXGames < 8)
                    {
                        MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.Points1);
                    }
                    if (pointsEarnedInLastXGames < 5)
                    {
                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansUnrest, -1, null, -1, 1);
                    }

                }
            }
        }
        // if our team is boring to watch, admit to it
        if (this.GetGamesPlayed() > 10 && this.GetCurrentRank() > this.ExpectedRank)
        {
            // After 10 games while below ExpectedRank, and at most every 9 weeks: reuses
            // lastFixtures from the streak checks if set, needs at least 10 fixtures, and queues
            // the headline when fewer than 8 goals were scored across them.
            if (DataManager.Instance.CurrentUser.BoringFootballHeadline == 0 || (DataManager.Instance.CurrentUser.BoringFootballHeadline + 9) <= DateManager.GetWeek())
            {
                if (lastFixtures == null)
                {
                    lastFixtures = FixtureManager.GetLastXFixturesForClub(this.ClubID, 10);
                }
                if (lastFixtures != null && lastFixtures.Count >= 10)
                {
                    int goalsInTenGames = 0;
                    for (int j = 0; j < lastFixtures.Count; j++)
                    {
                        if (lastFixtures[j]._homeTeam == this)
                        {
                            goalsInTenGames += lastFixtures[j]._homeScore;
                        }
                        else if (lastFixtures[j]._awayTeam == this)
                        {
                            goalsInTenGames += lastFixtures[j]._awayScore;
                        }
                    }
                    if (goalsInTenGames < 8)
                    {
                        // we've scored less than 8 goals in the last matches we've played so be boring
                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.BoringFootball, -1, null, -1, 1);
                        DataManager.Instance.CurrentUser.BoringFootballHeadline = DateManager.GetWeek();
                    }
                }
            }
        }



        // Set when the manager is sacked or resigns. It suppresses the rest of the loss reactions
        // and the injury complaint.
        bool nextTier = false;
        if (result == 1)
        {
            // good performance - lots over you
            if (ourRank > theirRank + 17)
            {
                // Beating a side more than 17 places stronger queues the exceptional-result
                // headline.
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ExceptionalResult, opponent.ClubID, null, -1, 1);
            }
            // very good performance, tell players they were good
            if (ourRank > theirRank + 10)
            {
                // Beating a side more than 10 places stronger brings the manager's praise and ends
                // the method.
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerLadsPerformedWell, null, I2.Loc.ScriptLocalization.ButtonOkay);
                return;
            }
        }
        else if (result == -1)
        {
            DateTime date = DateManager.GetDate();
            // After July, 20% of losses have a top-four starter by Overall (index Count - 1 -
            // rand) complain about the lowest-rated starter. This needs at least 4 starters.
            if (UnityEngine.Random.Range(0, 100) < 20 && date.Month > 7)
            {
                int rand = UnityEngine.Random.Range(0, 4);
                var orderedEleven = lastEleven.OrderBy((p) => { return p.Overall; }).ToList();
                PanelManager.Instance.ShowTickerTapeMessage(orderedEleven[(orderedEleven.Count - (rand + 1))], TickerTapeEntry.TickerTapePanelType.PlayerMoansAboutPlayer, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Squad, 0, (int)orderedEleven[0]._pID);
                return;
            }
            else
            {
                // Otherwise a manager with morale under 35 has his mood blamed by a random
                // starter, and the method ends.
                if (manager != null && manager.Morale < 35 && lastEleven != null && lastEleven.Count > 0)
                {
                    int rand = UnityEngine.Random.Range(0, lastEleven.Count);
                    PanelManager.Instance.ShowTickerTapeMessage(lastEleven[rand], TickerTapeEntry.TickerTapePanelType.ManagersMoodNotHelping, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ManagerProfile, 2);
                    return;
                }
                else
                {
                    if (date.Month == 12 || date.Month < 5)
                    {
                        // December to April: an erratic board (style 5) with confidence under 40,
                        // the club more than 5 below its bound and a defeat by 2 or more sacks the
                        // manager 30% of the time.
                        if (DataManager.Instance.CurrentUser.BoardConfidenceInManager < 40 && this.BoardStyle == 5 && this.GetCurrentRank() > this.GetExpectedFinishLowerBound() + 5 && Mathf.Abs(fixture._homeScore - fixture._awayScore) >= 2 && UnityEngine.Random.Range(0, 100) < 30)
                        {
							this._staffController.Fire(manager, true, false, true);
                            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardSacksManagerWithoutTelling, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)manager.StaffID);
                            nextTier = true;
                        }
                    }
                    // A home loss between November and May can end in resignation instead, when
                    // the manager's morale and board confidence are both under 30.
                    if (nextTier == false && fixture._homeTeam == this && manager != null && manager.StaffID != -1)
                    {
                        if (date.Month > 10 || date.Month < 6)
                        {
                            if (manager.Morale < 30 && DataManager.Instance.CurrentUser.BoardConfidenceInManager < 30)
                            {
                                // Resignation also needs the club more than 5 below ExpectedRank
                                // or in the bottom three, and a manager rated above both the club
                                // and the user.
                                if (this.GetCurrentRank() > this.ExpectedRank + 5 || this.GetCurrentRank() > this.GetCurrentLeague().GetTeamCount() - 3)
                                {
                                    if (manager.Rating > this.GetClubRating() && manager.Rating > DataManager.Instance.CurrentUser.GetRating())
                                    {
                                        // Manager resigns
                                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerResignsUnhappy, null, I2.Loc.ScriptLocalization.ButtonOkay);
                                        nextTier = true;
                                    }
                                }
                            }
                        }
                    }
                    if (nextTier == false)
                    {
                        // we lost - you should probably mention it
                        if (ourRank < theirRank - 7)
                        {
                            // Losing to a side more than 7 places weaker brings the manager's
                            // complaint and ends the method.
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithPerformance, null, I2.Loc.ScriptLocalization.ButtonOkay);
                            return;
                        }
                        else if (ourRank < theirRank - 10)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithAttitude, null, I2.Loc.ScriptLocalization.ButtonOkay);
                            return;
                        }
                    }
                    if (seasonFixturesLeft)
                    {
                        // quite a lot of messages based on the result of the game
                        if (ourRank < theirRank - 17)
                        {
                            // While fixtures remain, a loss to a side more than 17 places weaker
                            // queues PoorResult1. Otherwise style headlines are considered.
                            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PoorResult1, opponent.ClubID, null, -1, 1);
                        }
                        else
                        {
                            bool styleHeadlineSet = false;
                            // A possession side (style 1) whose manager prefers style 2 or 3, more
                            // than 4 below ExpectedRank, gets the not-passing headline, at most
                            // every 9 weeks.
                            if (this.PlayingStyle == 1 && (manager.GetPreferredPlaystyle(false) == 2 || manager.GetPreferredPlaystyle(false) == 3))
                            {
                                if (this.GetCurrentRank() > this.ExpectedRank + 4)
                                {
                                    if (DataManager.Instance.CurrentUser.PoorStyleNotPassingHeadline == 0 || (DataManager.Instance.CurrentUser.PoorStyleNotPassingHeadline + 9) <= DateManager.GetWeek())
                                    {
                                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PoorStyleNotPassing, -1, null, -1, 1);
                                        DataManager.Instance.CurrentUser.PoorStyleNotPassingHeadline = DateManager.GetWeek();
                                        styleHeadlineSet = true;
                                    }
                                }
                            }
                            // not enough long balls direct
                            else if (this.PlayingStyle == 2 || this.PlayingStyle == 3)
                            {
                                // The mirror case: style 2 or 3 with a manager preferring 1.
                                if (manager.GetPreferredPlaystyle(false) == 1 && this.GetCurrentRank() > this.ExpectedRank + 4)
                                {
                                    if (DataManager.Instance.CurrentUser.PoorStyleNotLongBallDirectHeadline == 0 || (DataManager.Instance.CurrentUser.PoorStyleNotLongBallDirectHeadline + 9) <= DateManager.GetWeek())
                                    {
                                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PoorStyleNotLongBallDirect, -1, null, -1, 1);
                                        DataManager.Instance.CurrentUser.PoorStyleNotLongBallDirectHeadline = DateManager.GetWeek();
                                        styleHeadlineSet = true;
                                    }
                                }
                            }


                            // fans against manager headline
                            if (styleHeadlineSet == false && (date.Month > 10 || date.Month < 5))
                            {
                                // Without a style headline, between November and April, a home
                                // loss with fan confidence under 25 queues the sacking-demand
                                // headline, at most every 5 weeks.
                                if (DataManager.Instance.CurrentUser.FansConfidenceInYou < 25 && fixture._homeTeam == this)
                                {
                                    if (DataManager.Instance.CurrentUser.FansWantYouSackedHeadline == 0 || (DataManager.Instance.CurrentUser.FansWantYouSackedHeadline + 5) <= DateManager.GetWeek())
                                    {
                                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansWantYouSacked, -1, null, -1, 1);
                                        DataManager.Instance.CurrentUser.FansWantYouSackedHeadline = DateManager.GetWeek();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (result == 0 || result == -1)
        {
            // Dropping points against a weaker side, with no sacking or resignation, lets the
            // manager blame more than 3 injuries and end the method.
            if (ourRank < theirRank)
            {
                // we were the better team
                if (!nextTier)
                {
                    int injuredCount = 0;
                    var players = this._squadController.GetPlayers();
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].IsInjured())
                        {
                            injuredCount++;
                        }
                    }
                    if (injuredCount > 3)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerMoanInjuries, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.InjuredList);
                        return;
                    }
                }
            }
        }
        // With no manager there is no meddling tolerance to track, so only next-fixture prompts
        // run.
        if (manager == null)
        {
            this.CheckForNextFixtureMessages();
            return;
        }
        // Lower personality values tolerate more meddling. Personality 5 gives a warning threshold
        // of 30 and a quit threshold of 60; personality 1 gives 70 and 140.
        int meddlingTolerance = (8 - manager.Personality) * 10;
        int desertionThreshold = (8 - manager.Personality) * 20;
        // we've meddled or not... make amendments
        if (meddlingCost > 0)
        {
            // Meddling cost accumulates across matches. The first threat fires once the total
            // passes the tolerance while ManagerQuitThreatInterferenceIssued is false; once that
            // flag is set, passing the quit threshold shows the quit message.
            DataManager.Instance.CurrentUser.TeamMeddlingCostToDate += meddlingCost;
            if (!DataManager.Instance.CurrentUser.ManagerQuitThreatInterferenceIssued)
            {
                // first warning
                if (DataManager.Instance.CurrentUser.TeamMeddlingCostToDate > meddlingTolerance)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerQuitThreatInterference, null, I2.Loc.ScriptLocalization.ButtonOkay);
                }
            }
            else if (DataManager.Instance.CurrentUser.TeamMeddlingCostToDate > desertionThreshold)
            {
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerQuitsInterference, null, I2.Loc.ScriptLocalization.ButtonOkay);
            }
        }
        else
        {
            // A match without meddling lowers the running total by 5, never below 0.
            DataManager.Instance.CurrentUser.TeamMeddlingCostToDate = Mathf.Max(0, DataManager.Instance.CurrentUser.TeamMeddlingCostToDate - 5);
        }
        this.CheckForNextFixtureMessages();
    }

    public void CheckForNextFixtureMessages()
    {
        // The rest-players flag is cleared before any new selection question can set it again.
        DataManager.Instance.CurrentUser.restPlayersForNextMatch = false;
        Staff manager = this._staffController.GetStaffMember(StaffType.Manager);
        if (manager == null)
        {
            return;
        }
        Fixture nextFixture = FixtureManager.GetNextFixtureForClub(this);
        if (nextFixture != null)
        {
            Club opponent;
            bool homeTeam;
            // Home or away decides which luxury-stay and selection prompts apply.
            if (nextFixture._homeTeam == this)
            {
                opponent = nextFixture._awayTeam;
                homeTeam = true;
            }
            else
            {
                opponent = nextFixture._homeTeam;
                homeTeam = false;
            }
            // playoffs final can lead to a luxury hotel stay
            if (nextFixture._fixtureType == FixtureType.Playoffs)
            {
                // && binds tighter: any away playoff game, or a round-2 playoff at home, brings
                // the hotel request.
                if (nextFixture.Round == 2 && nextFixture._homeTeam == this || !homeTeam)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsLuxuryStay, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.ButtonOkay, 1);
                }
            }
            else if (nextFixture._fixtureType == FixtureType.DomCup)
            {
                // cup request if away and last 2, final if we are here regardless
                bool finalOrLast2 = nextFixture.Round >= CompetitionManager.GetRoundCount(nextFixture.CompetitionID) - 2;
                // Away in the last rounds (round at least the round count minus 2), or the final
                // itself, home or away.
                if (!homeTeam && finalOrLast2 || nextFixture.Round == CompetitionManager.GetRoundCount(nextFixture.CompetitionID))
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsLuxuryStay, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.ButtonOkay, 1);
                }
            }
            else if (nextFixture._fixtureType == FixtureType.Euro || nextFixture._fixtureType == FixtureType.Champs)
            {
                // cup request if away, final if we are here regardless
                if (!homeTeam || nextFixture.Round == CompetitionManager.GetRoundCount(nextFixture.CompetitionID))
                {
                    // European competitions ask for any away game and for the final.
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsLuxuryStay, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.ButtonOkay, 1);
                }
            }
            if (manager != null)
            {
                // Against an opponent more than one tier lower or rated over 20 below: managers
                // with personality 4 or 5 state their selection, and the rest ask whether to rest
                // players. The message is shown the day before the match.
                if (opponent.Tier > this.Tier + 1 || opponent.GetClubRating() < this.GetClubRating() - 20)
                {
                    int days = (nextFixture._matchDate - DateManager.GetDate()).Days;
                    if (manager.Personality == 4 || manager.Personality == 5)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerSelectionChoice, null, I2.Loc.ScriptLocalization.ButtonOkay, days - 1);
                    }
                    else
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerSelectionQ, I2.Loc.ScriptLocalization.ManagerSelectionStrongestTeam, I2.Loc.ScriptLocalization.ManagerSelectionRestPlayers, days - 1);
                    }

                }
            }
        }
    }

    public void FindLoanTargetsForProspects()
    {
        // Only the user's club looks for loan destinations. Prospects that already have a loan
        // enquiry mail are skipped.
        if (this != GameController.Instance.GetMyClub())
        {
            return;
        }
		List<Player> p = this._squadController.GetProspectPlayers ();
		if (p.Count > 0)
		{
			for (int i = 0; i < p.Count; i++)
			{
				if (MailManager.DoesMailForPlayerExist (Mail.MailType.LoanEnquiryPlayer, p [i]) == false)
				{
					TransferMarket.FindLoanTargetsForPlayer (p [i], 3);
				}
			}
		}
    }

    public void TransferWindowOpenCheckSquad()
    {
        Staff manager = this.GetStaffMember(StaffType.Manager);
        List<Player> firstTeamPlayers = this._squadController.GetPlayers();
        List<Player> playersInFirstTeam = this._squadController.GetFirstStringPlayers();
        int surplusPlayerCount = 0;
        // Only squads of 20 or more are trimmed.
        if (firstTeamPlayers.Count >= 20)
        {
            for (int i = 0; i < firstTeamPlayers.Count; i++)
            {
				if (firstTeamPlayers[i].IsOnLoan() == false)
				{
	                if (firstTeamPlayers[i]._squadStatus == SquadStatus.Surplus)
	                {
	                    // A surplus, not-on-loan player with under 12 months left is flagged while
	                    // the squad minus those already flagged stays at least 20. With 22 players
	                    // and 4 eligible, 3 are flagged.
	                    if (firstTeamPlayers[i].GetRemainingContractMonths() < 12 && firstTeamPlayers.Count - surplusPlayerCount >= 20)
	                    {
	                        if (firstTeamPlayers[i].IsTransferListed() == false)
	                        {
	                            // A player not yet listed is put on the transfer list at his
	                            // minimum fee before the manager proposes terminating him at the
	                            // default severance.
	                            firstTeamPlayers[i].TransferListPlayer(firstTeamPlayers[i].GetMinTransferFee(true));
	                        }
	                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerTerminateRequest, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.PROCEED, 0, (int)firstTeamPlayers[i]._pID, this._squadController.GetDefaultSeverence(firstTeamPlayers[i]));
	                        surplusPlayerCount++;
	                    }
	                }
				}
            }
        }
    }

    #endregion
    #region NewManager
    public void SetupNewClubMessage(bool switchedFromAnotherClub, int term = -1)
    {
        // Queues the welcome sequence for a newly taken job: an appointment headline, staff
        // introductions, board messages, season targets, applicant lists for vacant roles and, for
        // late June arrivals, the season-start mails that would have been missed.
        Staff comMan = this.GetStaffMember(StaffType.CommercialManager);
        Staff manager = this.GetStaffMember(StaffType.Manager);
        var scout = this.GetStaffMember(StaffType.Scout);
        if (switchedFromAnotherClub)
        {
            // A switch from another club queues a headline about the last club in the user's
            // records and costs 1 reputation, but only if that record exists.
            if (DataManager.Instance.CurrentUser._playerClubRecords != null && DataManager.Instance.CurrentUser._playerClubRecords.Count > 0 && DataManager.Instance.CurrentUser._playerClubRecords[DataManager.Instance.CurrentUser._playerClubRecords.Count - 1] != null)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.LeaveClubToJoinClub, DataManager.Instance.CurrentUser._playerClubRecords[DataManager.Instance.CurrentUser._playerClubRecords.Count - 1].clubID, null, -1, 1);
                DataManager.Instance.CurrentUser.AdjustReputation(-1f, true);
            }
        }
		else if (this.GetClubRating () > DataManager.Instance.CurrentUser.GetRating () + 16)
		{
			// A club rated more than 16 above the user gets the sceptical appointment headline.
			Newspaper.SetPendingNewspaper (Newspaper.NewsPaperHeadline.YouAppointedNeg, term, null, -1, 0);
		}
		else
		{
			Newspaper.SetPendingNewspaper (Newspaper.NewsPaperHeadline.YouAppointed, term, null, -1, 0);
		}
        PanelManager.Instance.ShowTickerTapeMessage(comMan, TickerTapeEntry.TickerTapePanelType.ComManagerIntroduction, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.CommercialProfile, 14);
        // No manager, or one with StaffID -1, gets the board's no-manager note instead of an
        // introduction.
        if (manager == null || manager.StaffID == -1)
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NoManagerIntroduction, null, I2.Loc.ScriptLocalization.ButtonOkay, 3);
        }
        else
        {
            // A manager rated more than 14 above the user questions his ability.
            if (manager.Rating > DataManager.Instance.CurrentUser.GetRating() + 14)
            {
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerQuestionsYourAbility, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ManagerProfile, 3);
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerIntroduction, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ManagerProfile, 3);
            }
        }
        if (scout != null && scout.StaffID != -1)
        {
            PanelManager.Instance.ShowTickerTapeMessage(scout, TickerTapeEntry.TickerTapePanelType.ScoutIntroduction, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewProfile, 3);
        }
        // A club rated more than 14 above the user adds the assistant's warning about the players.
        if (this.GetClubRating() > DataManager.Instance.CurrentUser.GetRating() + 14)
        {
            Staff assistantManager = this.GetStaffMember(StaffType.AssistantManager);
            PanelManager.Instance.ShowTickerTapeMessage(assistantManager, TickerTapeEntry.TickerTapePanelType.AssistantManPlayerConcerns, null, I2.Loc.ScriptLocalization.ButtonOkay, 3);
        }
        if (IsCustomClub())
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.CustomClubIntro, null, I2.Loc.ScriptLocalization.ButtonOkay);
        }
        else
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardWelcome, null, I2.Loc.ScriptLocalization.ButtonOkay);
        }
        // Season targets and budgets are queued with no delay, ahead of the philosophy and welcome
        // messages.
        ShowNewSeasonMessages(0);
        if (IsCustomClub())
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom, null, I2.Loc.ScriptLocalization.ButtonOkay);
        }
        else
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, this.PlayingStyle);
        }

        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardWelcome1, null, I2.Loc.ScriptLocalization.ButtonOkay);
        if (DataManager.Instance.CurrentUser._playerClubRecords == null || DataManager.Instance.CurrentUser._playerClubRecords.Count == 0)
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardIntroductionadvice, null, I2.Loc.ScriptLocalization.ButtonOkay, 4);
        }

        // to save time, on new game or first load, lets set up the staff applicants too - but only for the vital roles
        for (int i = 0; i < 10; i++)
        {
            // Staff types 0 to 9, except Owner and FanRep, that are empty or have StaffID -1 get
            // applicants generated straight away.
            if (i != (int)StaffType.Owner && i != (int)StaffType.FanRep)
            {
                var s = this.GetStaffMember((StaffType)i);
                if (s == null || s.StaffID == -1)
                {
                    StaffTransferMarket.SetUpStaffApplicants((StaffType)i);
                }
            }
        }

        // season start emails if we join after they would normally have been sent
        if (DateManager.GetDate().Month == 6)
        {
            if (DateManager.GetDate().Day > 5)
            {
                // Joining in June after the 5th triggers fixture mails, the TV money mail,
                // sponsorship and season targets here.
                FixtureManager.SendFixtureEmails();
                this.SendTVMoneyEmail();
                this._financeController.StartSeasonSponsorship();
                DataManager.Instance.CurrentUser.targets.SetupSeasonTargets();
            }
        }
    }

    public void ShowNewSeasonMessages(int delay)
    {
        // All messages share the same delay, so they appear together.
        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardTargetsIntro, null, I2.Loc.ScriptLocalization.ButtonOkay, delay);
        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardTargetSet, null, I2.Loc.ScriptLocalization.ButtonOkay, delay);
        PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, delay);
        // An agent ID of -1 means the user has no agent, so a random agent's offer is added.
        if (DataManager.Instance.CurrentUser.GetAgent() == -1)
        {
            PanelManager.Instance.ShowTickerTapeMessage(Utils.GetRandomAgent(), TickerTapeEntry.TickerTapePanelType.AgentOffer, I2.Loc.ScriptLocalization.NotNow, I2.Loc.ScriptLocalization.ViewAgents, delay);
        }
    }

	public bool IsCustomClub()
	{
		// A club is custom when its ID equals the user's CustomClub value.
		return (ClubID == DataManager.Instance.CurrentUser.CustomClub);
	}

    #endregion
    #region New Board
    public void SetupNewBoard()
    {
        // A takeover happens once per user; BoardTakenOver is set at the end and checked here.
        if (DataManager.Instance.CurrentUser.BoardTakenOver)
        {
            return;
        }
        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewBoard, -1, null, -1, 1);
        // Styles 1 and 2 become 4 or 5, styles 4 and 5 become 1 or 2, and style 3 becomes any of 1
        // to 5. Other values are left alone.
        switch (this.BoardStyle)
        {
            case 1:
            case 2:
                // Range(1, 100) yields 1..99, so > 50 covers 49 of 99 values.
                if (Random.Range(1, 100) > 50)
                {
                    this.BoardStyle = 4;
                }
                else
                {
                    this.BoardStyle = 5;
                }
                break;
            case 3:
                this.BoardStyle = (sbyte)Random.Range(1, 6);
                break;
            case 4:
            case 5:
                if (Random.Range(1, 100) > 50)
                {
                    this.BoardStyle = 1;
                }
                else
                {
                    this.BoardStyle = 2;
                }
                break;
        }
        // The user keeps the job only with board confidence above style * 8 + 25, for example 57
        // for style 4. Confidence then resets to 75 - style * 5.
        if (DataManager.Instance.CurrentUser.BoardConfidenceInYou > this.BoardStyle * 8 + 25)
        {
            MailManager.AddMail(Mail.MailType.NewBoardInstalledAtClub, I2.Loc.ScriptLocalization.The_Board, 14);
            DataManager.Instance.CurrentUser.BoardConfidenceInYou = 75 - this.BoardStyle * 5;
            // Draws from 0 to style * 2 + 4. Under 5 is investment and 5 to 6 no change. Higher
            // draws, possible only from style 2, reduce funding. Style 1 gives 5/7 investment;
            // style 5 gives 5/15 investment and 8/15 reduction.
            int rand = Random.Range(0, this.BoardStyle * 2 + 5);
            if (rand < 5)
            {
                // new investment
                int investmentForTransfers = 0;
                switch (this.GetFinancialTier())
                {
                    case 1:
                        // Tier 1 adds half the initial transfer budget, tier 2 three, four or five
                        // quarters of it, and deeper tiers 2 to 4 times it.
                        investmentForTransfers = this._financeController.InitialTransferBudget / 4 * 2;
                        break;
                    case 2:
                        investmentForTransfers = this._financeController.InitialTransferBudget / 4 * Random.Range(3, 6);
                        break;
                    default:
                        investmentForTransfers = this._financeController.InitialTransferBudget * Random.Range(2, 5);
                        break;
                }
                investmentForTransfers = (int)Utils.RoundToSignificantFigure(investmentForTransfers);
                // Wage investment is 18% to 25% of the initial wage budget. It is divided by 52
                // with integer division, rounded, and multiplied back, so it splits evenly into
                // weekly amounts.
                int investmentForWages = (int)(this._financeController.GetInitialWageBudget() * Random.Range(0.18f, 0.25f));
                investmentForWages = (int)Utils.RoundToSignificantFigure(investmentForWages / 52) * 52;
                this._financeController.NewBoardInvestment(investmentForTransfers, investmentForWages);
                // The message carries the total, the weekly wage part and the transfer part.
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NewBoardInvestment, null, I2.Loc.ScriptLocalization.ButtonOkay, 3, investmentForTransfers + investmentForWages, investmentForWages / 52, investmentForTransfers);
            }
            else if (rand < 7)
            {
                // No investment msg
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NewBoardNoInvestment, null, I2.Loc.ScriptLocalization.ButtonOkay, 3);
            }
            else
            {
                // The reduction amount comes from the finance controller and is shown with the new
                // weekly wage budget and remaining transfer budget.
                int reduction = this._financeController.NewBoardInvestmentReduction();
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NewBoardReducedInvestment, null, I2.Loc.ScriptLocalization.ButtonOkay, 3, this._financeController.GetTotalWageBudget() / 52, this._financeController.GetRemainingTransferBudget(true), reduction);
            }
        }
        else
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NewBoardWantsNewDirector, null, I2.Loc.ScriptLocalization.ButtonOkay, 1);
        }

        DataManager.Instance.CurrentUser.BoardTakenOver = true;
    }
	#endregion
	#region Club finances and the like

    public int GetMonthlyWageCalc()
    {
        // The wage budget is scaled by the expected-finish modifier, then divided by 52.
        float inf = FinanceController.GetExpectationsModifier(this.GetExpectedFinish());
        int weeklyBudget = this._financeController.GetWageBudget(inf);
        weeklyBudget /= 52;

        // 200 plus 0.00025 of the weekly figure per tier, rounded to 100 and kept within 100..800.
        // A weekly figure of 1,000,000 in tier 2 gives 200 + 500 = 700.
        return (int)Mathf.Clamp(Utils.RoundToIncrement(200.0f + weeklyBudget * 0.00025f * this.GetTier(false), 100.0f), 100, 800);
    }

    public int GetWinBonusCalc()
    {
        // Grows with the expected band's lower bound: (bound + 1) / 2 * 25 + 50, then rounded to
        // 100 with a minimum of 100. A bound of 12 gives 212.5 before rounding.
        return (int)Mathf.Max(Utils.RoundToIncrement((this.GetExpectedFinishLowerBound() + 1.0f) / 2.0f * 25.0f + 50.0f, 100.0f), 100);
    }

    public int GetDrawBonusCalc()
    {
        // A quarter of the win bonus (integer division), rounded to 50 with a minimum of 50. A win
        // bonus of 200 gives 50.
        return (int)Mathf.Max(Utils.RoundToIncrement(this.GetWinBonusCalc() / 4, 50.0f), 50);
    }

    public int GetHitTargetBonusCalc()
    {
        // Integer division by 20 makes the difficulty count in steps. A difficulty of 50 gives 500
        // + 2 * 200 = 900.
        return (int)Mathf.Max(Utils.RoundToIncrement(500 + (this.GetJobDifficulty() / 20) * 200, 100.0f), 100);
    }

    public int GetJobDifficulty()
    {
        // Starts at 0 and adds weighted gaps, so 50 after the offset means an average job.
        float inf = 0;
        int leagueRating = this.GetCurrentLeague().GetAverageSquadRating();
        // Each point the squad trails the league's average squad rating adds 5.
        inf += ((leagueRating - this.GetClubRating()) * 5);
        // The ExpectedFinish value modulo 6 is compared with 2, and each step adds or removes 5.
        inf += ((2 - ((int)this.GetExpectedFinish() % 6)) * 5);
        // Each point the staff trail the league's average squad rating adds 2.
        inf += ((leagueRating - this.GetStaffRating()) * 2);
        // Each point of FinancialHealth above 3 adds 5; below 3 it subtracts.
        inf += ((this._financeController.FinancialHealth - 3) * 5);
        // The total is scaled by 1.25 before the 50 offset. Club 5 below a league of 70, staff at
        // 68, a band value of 2 and health 3 give (25 + 0 + 4 + 0) * 1.25 + 50 = 86.25, so 86.
        inf *= 1.25f;
        Debug.Log(this.ClubName + " difficulty: " + ((int)(Mathf.Clamp(inf + 50, 1, 100))).ToString());
        // Clamped to 1..100, so extreme gaps saturate rather than going out of range.
        return (int)(Mathf.Clamp(inf + 50, 1, 100));
    }

    #endregion
}
