/*
 * Represents one scheduled match between two clubs, kept in two forms: opt-in JSON fields and a
 * hand-packed byte record, which Serialize and Deserialize must read and write in the same field
 * order. After loading, Initialise turns Team1ID and Team2ID into Club references and parses
 * GameDate. GetWinner, GetLoser and GetAttendance read those references, so Initialise has to run
 * before them. GetAttendance estimates the crowd by revenue type, and when called on match
 * completion it also unlocks achievements and tracks fan discontent over ticket supply. LeagueInfo
 * is a plain tally of one club's table figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using I2.Loc;
using static DataManager;
using Newtonsoft.Json;

/// <summary>
/// Only members marked JsonProperty reach JSON; the resolved clubs, parsed date and match stats are
/// rebuilt or set at runtime.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
    public class Fixture : IListData
    {
        [JsonProperty] public string CompetitionID { get; set; }
        [JsonProperty] public int GameID { get; set; }
        [JsonProperty] public string GameDate { get; set; }
        
        /// <summary>
        /// Defaults to 1; GetAttendance treats Round 1 of a competition with a five-character ID as
        /// the season opener.
        /// </summary>
        [JsonProperty] public byte Round = 1;
        [JsonProperty]
        public int Replay = -1;
        
        [JsonProperty]
        public bool _played;
        [JsonProperty]public byte _homeScore;
        [JsonProperty]public byte _awayScore;
        [JsonProperty]public byte _homePenalties;
        [JsonProperty]public byte _awayPenalties;
        [JsonProperty]public FixtureType _fixtureType;
        [JsonProperty] public int Team1ID { get; set; }
        [JsonProperty] public int Team2ID { get; set; }

        /// <summary>
        /// Set by Initialise from Team1ID and stays null when no club has that ID.
        /// </summary>
        public Club _homeTeam;
        public Club _awayTeam;
        /// <summary>
        /// Left at DateTime.MinValue when GameDate fails to parse, because TryParse writes that on
        /// failure.
        /// </summary>
        public DateTime _matchDate;

        public MatchStats homeTeamStats;
        public MatchStats awayTeamStats;


        public void Initialise()
        {

            // FirstOrDefault gives null rather than throwing when the ID is unknown; GetAttendance
            // dereferences both clubs without checking.
            _homeTeam = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == Team1ID);
            _awayTeam = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == Team2ID);

            // Parsed with DataManager.DateCulture so the stored text reads the same on every
            // device culture; a bad date is only logged.
            if (!DateTime.TryParse(GameDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _matchDate))
            {
                Debug.LogError("Fixture date not valid : " + GameDate);
            }
        }


        /// <summary>
        /// Record layout: Int16 length plus UTF-8 CompetitionID, Int32 GameID, Int16 length plus
        /// UTF-8 GameDate, Round byte, Int32 Replay, one _played byte, four score bytes, Int32
        /// Team1ID, Int32 Team2ID, one type byte. For example, a 5-byte ID and a 10-byte date give
        /// 2+5+4+2+10+1+4+1+4+4+4+1 = 42 bytes.
        /// </summary>
        public byte[] Serialize()
        {
            List<byte> allData = new List<byte>();
            byte[] data;
            if (string.IsNullOrEmpty(CompetitionID))
            {
                // Null and empty both become length 0, so a null ID reads back as string.Empty.
                allData.AddRange(BitConverter.GetBytes((Int16) 0));
            }
            else
            {
                // The prefix counts bytes, not chars, so multi-byte characters round-trip; the
                // Int16 cast limits the string to 32767 bytes.
                allData.AddRange(BitConverter.GetBytes((Int16) Encoding.UTF8.GetByteCount(CompetitionID)));
                data = Encoding.UTF8.GetBytes(CompetitionID);
                allData.AddRange(data);
            }

            data = BitConverter.GetBytes((Int32) GameID);
            allData.AddRange(data);


            if (string.IsNullOrEmpty(GameDate))
            {
                allData.AddRange(BitConverter.GetBytes((Int16) 0));
            }
            else
            {
                allData.AddRange(BitConverter.GetBytes((Int16) Encoding.UTF8.GetByteCount(GameDate)));
                data = Encoding.UTF8.GetBytes(GameDate);
                allData.AddRange(data);
            }

            allData.Add(Round);

            data = BitConverter.GetBytes((Int32) Replay);
            allData.AddRange(data);
            
            
            // GetBytes(bool) yields a single byte, matching the one-byte step in Deserialize.
            data = BitConverter.GetBytes(_played);
            allData.AddRange(data);
            allData.Add(_homeScore);
            allData.Add(_awayScore);
            allData.Add(_homePenalties);
            allData.Add(_awayPenalties);
            
            
            data = BitConverter.GetBytes((Int32) Team1ID);
            allData.AddRange(data);

            data = BitConverter.GetBytes((Int32) Team2ID);
            allData.AddRange(data);
            
            // The enum is narrowed to one byte, so its values must lie between 0 and 255 to
            // round-trip.
            allData.Add((byte)_fixtureType);
            
            return allData.ToArray();
        }


        /// <summary>
        /// Reads fields in Serialize's order from index and returns the offset just past the
        /// record, so packed fixtures can be read by chaining the return value; starting at 100 on
        /// a 42-byte record returns 142. It does not call Initialise, so clubs and _matchDate stay
        /// unset.
        /// </summary>
        public int Deserialize(byte[] data, int index)
        {
            Int16 size = 0;
            size = BitConverter.ToInt16(data, index);
            index += 2;
            // A zero or negative length consumes only the 2-byte prefix and yields an empty
            // string.
            if (size > 0)
            {
                CompetitionID = Encoding.UTF8.GetString(data, index, size);
                index += size;
            }
            else
            {
                CompetitionID = string.Empty;
            }

            GameID = BitConverter.ToInt32(data, index);
            index += 4;

            size = BitConverter.ToInt16(data, index);
            index += 2;
            if (size > 0)
            {
                GameDate = Encoding.UTF8.GetString(data, index, size);
                index += size;
            }
            else
            {
                GameDate = string.Empty;
            }

            Round = data[index];
            index++;

            Replay = BitConverter.ToInt32(data, index);
            index += 4;
            
            // Any nonzero byte reads as true.
            _played = BitConverter.ToBoolean(data, index);
            index += 1;

            _homeScore = data[index];
            index++;

            _awayScore = data[index];
            index++;
            
            _homePenalties = data[index];
            index++;

            _awayPenalties = data[index];
            index++;
            
            
            Team1ID = BitConverter.ToInt32(data, index);
            index += 4;

            Team2ID = BitConverter.ToInt32(data, index);
            index += 4;
            
            _fixtureType = (FixtureType) data[index];
            index++;

            return index;
        }


        public void LogFixtureStats()
        {
        }

        /// <summary>
        /// Returns null for unplayed or level scores, even when penalties decided the tie, because
        /// the penalty bytes are not consulted; 2-2 with a 4-3 shootout gives null.
        /// </summary>
        public Club GetWinner()
        {
            
            if (_played == true && _homeScore != _awayScore)
            {
                if (_homeScore > _awayScore)
                {
                    return _homeTeam;
                }
                else
                {
                    return _awayTeam;
                }
            }
            
            return null;


        }
        
        /// <summary>
        /// Mirrors GetWinner: null for unplayed or level games, otherwise the club with fewer
        /// goals.
        /// </summary>
        public Club GetLoser()
        {
            if (_played == true && _homeScore != _awayScore)
            {
                if (_homeScore < _awayScore)
                {
                    return _homeTeam;
                }
                else
                {
                    return _awayTeam;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Case 0/1 scales home fanbase by FanDesire, adjusted by the away/home fanbase ratio
        /// (weighted 0.15 over a 0.85 base), plus 0.0015 per tier of difference. With home 20000,
        /// away 10000, FanDesire 1 and equal tiers: 1 × (0.5 × 0.15 + 0.85) = 0.925, times 20000 =
        /// 18500.
        /// </summary>
        public int GetAttendance(bool onMatchCompletion = false)
        {
            int attendance = 0;

            // Revenue types other than 0, 1 and 2 fall through and return 0.
            switch (CompetitionManager.GetRevenueType(this))
            {
                case 0:
                case 1:
                    attendance = Mathf.CeilToInt(_homeTeam.Fanbase * (_homeTeam.FanDesire *
                                                                          ((_awayTeam.Fanbase / (float) _homeTeam.Fanbase) *
                                                                          0.15f + 0.85f) +
                                                                          ((_homeTeam.GetTier() - _awayTeam.GetTier()) *
                                                                           0.0015f)));
                    
                    
                    

                    // Capacity is read here but applied only at the end, so the opening-day boost,
                    // achievements and ticket checks all see uncapped demand.
                    int capacity = _homeTeam.GetCapacity();
                    
                    // Adds 175% on top, so 18500 becomes 18500 + 32375 = 50875 before capping.
                    if (CompetitionID.Length == 5 && Round == 1) //league - start of season attendance boost
                    {
                        attendance = attendance + (int)(attendance * 1.75f);
                    }

                    // The four attendance achievements require the user's club at home, but
                    // StadiumSellOut unlocks whenever any home club's demand reaches its capacity.
                    if (onMatchCompletion)
                    {
                        if (_homeTeam == GameController.Instance.GetMyClub())
                        {
                            if (attendance > 10000)
                            {
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.HomeAttendance10000);
                            }
                        
                            if (attendance > 20000)
                            {
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.HomeAttendance20000);
                            }
                        
                            if (attendance > 40000)
                            {
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.HomeAttendance40000);
                            }
                        
                            if (attendance > 80000)
                            {
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.HomeAttendance80000);
                            }
                        }
                    
                        if (attendance >= _homeTeam.GetCapacity())
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.StadiumSellOut);
                        }
                    }

                    // The counter rises on each user home game where demand reaches capacity and
                    // falls by one, never below 0, otherwise. Once it passes 3, the newspaper, the
                    // 10% cut to fan confidence and the ticker message fire, at most once every 5
                    // weeks: shown in week 10, the next chance is week 15. A stored 0 means never
                    // shown.
                    if (onMatchCompletion && _homeTeam == GameController.Instance.GetMyClub())
                    {
                        if (attendance >= capacity)
                        {
                            DataManager.Instance.CurrentUser.GamesTicketWhereDamandExceededAvailability +=1;
                            
                            if (DataManager.Instance.CurrentUser.GamesTicketWhereDamandExceededAvailability > 3)
                            {
                                int currentWeek = DateManager.GetWeek();

                                if (DataManager.Instance.CurrentUser.FansUnhappyWithTicketAvailabilityShown == 0 || DataManager.Instance.CurrentUser.FansUnhappyWithTicketAvailabilityShown + 5 <= currentWeek)
                                {
                                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansUnhappyWithTicketAvailability);
                                    MoraleManager.AdjustFansConfidenceInYouByPercentage(-10);
                                    PanelManager.Instance.ShowTickerTapeMessage(_homeTeam, TickerTapeEntry.TickerTapePanelType.TicketAvailability, null, ScriptLocalization.ButtonOkay);
                                    DataManager.Instance.CurrentUser.FansUnhappyWithTicketAvailabilityShown = currentWeek;
                                }
                            }
                        }
                        else
                        {
                            if (DataManager.Instance.CurrentUser.GamesTicketWhereDamandExceededAvailability >  0)
                            {
                                DataManager.Instance.CurrentUser.GamesTicketWhereDamandExceededAvailability -= 1;
                            }
                        }
                    }
                    

                    // Clamp last, so the returned crowd never exceeds the stadium.
                    if (attendance > capacity)
                    {
                        attendance = capacity;
                    }
                    break;

                // Case 2 pools both clubs and skips stadium capacity: fanbases 20000 + 10000 with
                // desires 1 + 1 give 30000 × 2 × 0.75 = 45000, plus 15000 for a five-character ID,
                // capped at 100000.
                case 2:
                    attendance = (int) ((_homeTeam.Fanbase + _awayTeam.Fanbase) *
                                        (_homeTeam.FanDesire + _awayTeam.FanDesire) * 0.75f);

                    if (CompetitionID.Length == 5)
                    {
                        attendance += 15000;
                    }
                    
                    if (attendance > 100000)
                    {
                        attendance = 100000;
                    }
                    break;
            }

            return attendance;
        }

        public void SetMatchStats(MatchStats homeTeamMatchStats, MatchStats awayTeamMatchStats)
        {
            homeTeamStats = homeTeamMatchStats;
            awayTeamStats = awayTeamMatchStats;
        }
        
        /// <summary>
        /// Returns null until SetMatchStats has run.
        /// </summary>
        public MatchStats GetTeamStats(bool homeTeam)
        {
            return homeTeam ? homeTeamStats : awayTeamStats;
        }

        /// <summary>
        /// Any nonzero penalty byte counts, so a shootout recorded as 0-0 reads as no shootout.
        /// </summary>
        public bool WentToPenalties()
        {
            return _homePenalties > 0 || _awayPenalties > 0;
        }
    }

    /// <summary>
    /// Plain counters filled by callers; nothing here derives goalDiff or points from the other
    /// fields.
    /// </summary>
    public class LeagueInfo
    {
        public int played;
        public int won;
        public int drawn;
        public int lost;
        public int goalsFor;
        public int goalsAgainst;
        public int goalDiff;
        public int points;
    }
