/*
 * Keeps one tier of a country's league system: the clubs whose tier matches, their table order,
 * and the playoffs that send clubs up and down between tiers. The constructor calls
 * PopulateLeague, which loads the clubs and sets matchesRemaining, so this must happen before any
 * result is reported. ReportMatchResult updates club records and re-sorts the table after each
 * league fixture and counts down matchesRemaining. When the count reaches zero it places clubs
 * into the playoff competition's fixtures according to PlayoffType. For a Standard playoff it also
 * fills the final from the semi-final aggregates. At season end HandlePromotionRelegation reads
 * the final table order and playoff scores and calls Promote and Relegate on clubs; in the bottom
 * league it also refills the league from a dummy tier below the country's league count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class League : Competition
{
    public int _universalTier;

    /// <summary>
    /// Number of top table places promoted directly. This is also the index of the first
    /// playoff-eligible club, because _teams is kept in table order.
    /// </summary>
    private int _automaticPromotion;
    /// <summary>
    /// Number of bottom table places relegated directly. These are counted back from index
    /// _teamCount - 1, so the first relegation-playoff place is index _teamCount -
    /// (_automaticRelegation + 1).
    /// </summary>
    private int _automaticRelegation;
    /// <summary>
    /// Expected club count. PopulateLeague throws if the clubs found for this tier differ from it,
    /// and the bottom-of-table indices are computed from it rather than from _teams.Count.
    /// </summary>
    private int _teamCount;
    /// <summary>
    /// Lowest league of the country. For this league, relegation-playoff opponents and replacement
    /// clubs come from the dummy tier numbered one above the country's league count.
    /// </summary>
    private bool _bottomLeague;
    /// <summary>
    /// A split league promotes into the nearest non-split league above it instead of _tier - 1. A
    /// league directly above a split league alternates how it relegates clubs.
    /// </summary>
    private bool _splitLeague;

    /// <summary>
    /// Competition ID of this league's own playoff fixtures. The constructor stores an empty string
    /// instead of null.
    /// </summary>
    public string _playoffID;

    /// <summary>
    /// After Sort, index 0 is the table leader. Playoff and relegation code uses positions in this
    /// list as table places.
    /// </summary>
    private List<Club> _teams = new List<Club>();

    /// <summary>
    /// Count of league fixtures still unplayed. ReportMatchResult decrements it, and reaching zero
    /// triggers playoff setup and makes AllPlayed true.
    /// </summary>
    private int matchesRemaining;

    /// <summary>
    /// Standard uses two two-legged semi-finals and a final, five fixtures in all. OneUpOneDown
    /// sends a club from this league into the higher tier's relegation playoff. OneDownOneUp runs
    /// this league's own relegation playoff against a club from the tier below. OneUpAndOneDown
    /// does both.
    /// </summary>
    public enum PlayoffType
    {
        None,
        Standard,
        OneUpOneDown,
        OneDownOneUp,
        OneUpAndOneDown,
    }

    private PlayoffType _playoffs;

    /// <summary>
    /// Stores the configuration and immediately loads the clubs. It throws if the number of clubs
    /// at this tier does not equal teamCount. With the default autoPromotion of 0, the first
    /// Standard playoff place is the table leader.
    /// </summary>
    public League(string ID, string displayName, string displayNameShort, Country country, int tier, int teamCount, int autoRelegation, int autoPromotion = 0, string playoffID = null, PlayoffType playoffs = PlayoffType.None, bool bottomLeague = false, bool splitLeague = false)
    {
        _compID = ID;
        _displayName = displayName;
        _displayNameShort = displayNameShort;
        _country = country;

        _tier = tier;

        _teamCount = teamCount;
        _automaticRelegation = autoRelegation;
        _automaticPromotion = autoPromotion;

        // Normalising to an empty string lets later code such as CheckForCompetitionMessages call
        // _playoffID.Equals without a null check.
        if (string.IsNullOrEmpty(playoffID))
        {
            _playoffID = string.Empty;
        }
        else
        {
            _playoffID = playoffID;
        }
        _playoffs = playoffs;
        _bottomLeague = bottomLeague;
        _splitLeague = splitLeague;

        // Passing false keeps counting from any existing fixtures, so a league built mid-season
        // resumes with the correct number of remaining matches.
        PopulateLeague(false);
    }



    /// <summary>
    /// Other leagues read this before touching this league's table, because the table is final only
    /// once every league fixture has been reported.
    /// </summary>
    public bool AllPlayed()
    {
        return matchesRemaining == 0;
    }

    public bool IsBottomLeague() { return _bottomLeague; }

    /// <summary>
    /// Handles two kinds of fixture. A fixture of this league updates the table and, on the last
    /// match, sets up the playoff. Any other fixture is only processed further when this league
    /// runs a Standard playoff, in order to fill the final.
    /// </summary>
    public override void ReportMatchResult(Fixture fixture)
    {
        if (fixture.CompetitionID == _compID)
        {
            // Each club is given its own goals first and goals conceded second, so the argument
            // order swaps between the two calls.
            fixture._homeTeam.AddLeagueResult(fixture._homeScore, fixture._awayScore);
            fixture._awayTeam.AddLeagueResult(fixture._awayScore, fixture._homeScore);

            // Re-sorting after every result keeps ranks current. The playoff setup below relies on
            // _teams being in final table order.
            SetClubRanks();
            CheckForLeagueTableHeadlines(fixture);

            matchesRemaining--;

            // Only the call that reports the last league fixture goes on to set up the playoffs.
            if (matchesRemaining != 0)
            {
                return;
            }

            List<Fixture> fixtures;


            // Playoff fixtures are sorted by match date so positions match the order from
            // GetPlayoffDates: for Standard, 0 and 1 are first legs, 2 and 3 second legs, and 4
            // the final.
            switch (_playoffs)
            {
                case PlayoffType.None:
                    break;

                case PlayoffType.Standard:
                    {
                        fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID).OrderBy(f => f._matchDate).ToList();
                        // Example: with _automaticPromotion 2, the clubs at indices 2 to 5 (3rd to
                        // 6th) qualify. 6th hosts 3rd and 5th hosts 4th in the first legs, so the
                        // higher-placed club is at home in the second leg.
                        int automaticPromotion = _automaticPromotion;
                        //FIRST LEG
                        fixtures[0]._homeTeam = _teams[automaticPromotion + 3];
                        fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                        fixtures[0]._awayTeam = _teams[automaticPromotion];
                        fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;
                        //SECOND LEG
                        fixtures[2]._homeTeam = fixtures[0]._awayTeam;
                        fixtures[2].Team1ID = fixtures[0]._awayTeam.ClubID;
                        fixtures[2]._awayTeam = fixtures[0]._homeTeam;
                        fixtures[2].Team2ID = fixtures[0]._homeTeam.ClubID;
                        fixtures[2].Replay = fixtures[0].GameID;

                        //FIRST LEG
                        fixtures[1]._homeTeam = _teams[automaticPromotion + 2];
                        fixtures[1].Team1ID = fixtures[1]._homeTeam.ClubID;
                        fixtures[1]._awayTeam = _teams[automaticPromotion + 1];
                        fixtures[1].Team2ID = fixtures[1]._awayTeam.ClubID;
                        //SECOND LEG
                        fixtures[3]._homeTeam = fixtures[1]._awayTeam;
                        fixtures[3].Team1ID = fixtures[1]._awayTeam.ClubID;
                        fixtures[3]._awayTeam = fixtures[1]._homeTeam;
                        fixtures[3].Team2ID = fixtures[1]._homeTeam.ClubID;
                        fixtures[3].Replay = fixtures[1].GameID;

                    }
                    break;
                // This league feeds the higher tier's playoff, so the fixtures belong to that
                // tier's _playoffID. If the higher league has not finished, nothing is assigned
                // here; its own OneDownOneUp or OneUpAndOneDown branch can fill the tie when it
                // finishes later.
                case PlayoffType.OneUpOneDown:
                    {
                        League nextTier = CompetitionManager.GetLeague(_country, _tier - 1);
                        if (!nextTier.AllPlayed())
                        {
                            break;
                        }

                        fixtures = FixtureManager.GetAllFixturesForCompetition(nextTier._playoffID).OrderBy(f => f._matchDate).ToList();

                        // The challenger is index 2 (third place) whatever _automaticPromotion is.
                        // The opponent is the higher league's first place above its automatic
                        // relegation zone: with 20 clubs and 3 relegated, that is index 16, 17th
                        // place.
                        fixtures[0]._homeTeam = _teams[2];
                        fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                        fixtures[0]._awayTeam = nextTier._teams[nextTier._teamCount - (nextTier._automaticRelegation + 1)];
                        fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                        fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                        fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                        fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                        fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                        fixtures[1].Replay = fixtures[0].GameID;

                    }
                    break;
                // The relegation playoff lives in this league's own _playoffID. This league's club
                // is always the away side in the first leg.
                case PlayoffType.OneDownOneUp: // Setup the final so e.g. 1st v 16th
                    {
                        // The bottom league has no real league below it, so the opponent is a
                        // random club from the dummy tier. An exception is thrown if that tier has
                        // no clubs.
                        if (_bottomLeague)
                        {
                            // If the teams don't yet exist in this universe we need to loop round and grab another dummy one (which is why this matchup appears twice!)

                            int dummyTier = CompetitionManager.GetLeagueCountForCountry(_country) + 1;
                            List<Club> dummyTeams = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == dummyTier);
                            if (dummyTeams.Count == 0)
                            {
                                throw new Exception("No dummy teams found for promotion into bottom league " + _country + " " + _tier);
                            }
                            // UnityEngine.Random.Range with int arguments excludes the maximum, so
                            // the index runs from 0 to dummyTeams.Count - 1.
                            int index = UnityEngine.Random.Range(0, dummyTeams.Count);


                            fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID).OrderBy(f => f._matchDate).ToList();

                            fixtures[0]._homeTeam = dummyTeams[index];
                            fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                            // Example: with _teamCount 20 and _automaticRelegation 3, the index is
                            // 20 - 4 = 16, the 17th-placed club.
                            fixtures[0]._awayTeam = _teams[_teamCount - (_automaticRelegation + 1)];
                            fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                            fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                            fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                            fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                            fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[1].Replay = fixtures[0].GameID;
                        }
                        else
                        {
                            // A league below exists, so its table must be final before its first
                            // non-automatic promotion place can be read. If it is not finished,
                            // that league's OneUpOneDown or OneUpAndOneDown branch can set up this
                            // tie when it finishes.
                            League nextTier = CompetitionManager.GetLeague(_country, _tier + 1);
                            if (!nextTier.AllPlayed())
                            {
                                break;
                            }

                            fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID).OrderBy(f => f._matchDate).ToList();

                            // Example: if the lower league promotes 2 automatically, index 2 (its
                            // 3rd-placed club) is the challenger and hosts the first leg.
                            fixtures[0]._homeTeam = nextTier._teams[nextTier._automaticPromotion];
                            fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[0]._awayTeam = _teams[_teamCount - (_automaticRelegation + 1)];
                            fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                            fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                            fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                            fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                            fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[1].Replay = fixtures[0].GameID;
                        }
                    }

                    break;
                // Combines both roles. If the higher tier is finished, it fills that tier's
                // relegation playoff with this league's challenger. It then sets up its own
                // relegation playoff against the bottom-league dummy club or the lower tier.
                case PlayoffType.OneUpAndOneDown: // Setup the final so e.g. 3rd v 18th
                    {
                        League nextTier = CompetitionManager.GetLeague(_country, _tier - 1);

                        if (nextTier.AllPlayed())
                        {
                            // If this competition is already complete, then setup the final
                            fixtures = FixtureManager.GetAllFixturesForCompetition(nextTier._playoffID).OrderBy(f => f._matchDate).ToList();

                            // Unlike OneUpOneDown, the challenger here is the club at index
                            // _automaticPromotion, the first place below automatic promotion.
                            fixtures[0]._homeTeam = _teams[_automaticPromotion];
                            fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[0]._awayTeam = nextTier._teams[nextTier._teamCount - (nextTier._automaticRelegation + 1)];
                            fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                            fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                            fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                            fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                            fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[1].Replay = fixtures[0].GameID;
                        }
                        if (_bottomLeague)
                        {
                            // If the teams don't yet exist in this universe we need to loop round and grab another dummy one (which is why this matchup appears twice!)

                            int dummyTier = CompetitionManager.GetLeagueCountForCountry(_country) + 1;
                            List<Club> dummyTeams = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == dummyTier);
                            if (dummyTeams.Count == 0)
                            {
                                throw new Exception("No dummy teams found for promotion into bottom league " + _country + " " + _tier);
                            }
                            int index = UnityEngine.Random.Range(0, dummyTeams.Count);


                            fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID).OrderBy(f => f._matchDate).ToList();

                            fixtures[0]._homeTeam = dummyTeams[index];
                            fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[0]._awayTeam = _teams[_teamCount - (_automaticRelegation + 1)];
                            fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                            fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                            fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                            fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                            fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[1].Replay = fixtures[0].GameID;
                        }
                        else
                        {
                            // nextTier is reused for the league below. From here the logic is the
                            // same as the non-bottom OneDownOneUp branch.
                            nextTier = CompetitionManager.GetLeague(_country, _tier + 1);
                            if (!nextTier.AllPlayed())
                            {
                                break;
                            }

                            fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID).OrderBy(f => f._matchDate).ToList();

                            fixtures[0]._homeTeam = nextTier._teams[nextTier._automaticPromotion];
                            fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[0]._awayTeam = _teams[_teamCount - (_automaticRelegation + 1)];
                            fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

                            fixtures[1]._homeTeam = fixtures[0]._awayTeam;
                            fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;
                            fixtures[1]._awayTeam = fixtures[0]._homeTeam;
                            fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;
                            fixtures[1].Replay = fixtures[0].GameID;
                        }

                    }

                    break;
            }
            return;
        }

        // For fixtures that are not league fixtures, only a Standard playoff needs follow-up:
        // filling the final once the semi-finals are over.
        if (_playoffs != PlayoffType.Standard)
        {
            return;
        }

        List<Fixture> playoffFixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID);

        // Only first-round fixtures with a non-negative Replay pass this check, and the second
        // legs were given the first leg's GameID as Replay.
        if (fixture.Round != 1 || fixture.Replay < 0)
        {
            return;
        }

        // The final is filled by the call that sees all four semi-final legs marked played.
        // Earlier calls return here.
        if (playoffFixtures.FindAll(f => f._played).Count != 4)
        {
            return;
        }

        playoffFixtures = playoffFixtures.OrderBy(f => f._matchDate).ToList();

        // Need to work out which pairs to use.  I realise this is copy and paste but can't think of efficient way to work it out
        int index2 = 2;
        int index3 = 3;

        if (playoffFixtures[0].Team1ID != playoffFixtures[2].Team2ID)
        {
            index2 = 3;
            index3 = 2;
        }

        // Setup pair 1

        int homeAgg = playoffFixtures[0]._homeScore + playoffFixtures[index2]._awayScore;
        int awayAgg = playoffFixtures[0]._awayScore + playoffFixtures[index2]._homeScore;
        if (homeAgg == awayAgg)
        {
            homeAgg = playoffFixtures[0]._homeScore + playoffFixtures[index2]._awayScore;
            awayAgg = playoffFixtures[0]._awayScore + playoffFixtures[index2]._homeScore;
        }

        // The winner of pair one is placed as home side in the final. The winner of pair two is
        // placed as away side below.
        if (homeAgg > awayAgg)
        {
            playoffFixtures[4]._homeTeam = playoffFixtures[0]._homeTeam;
        }
        else
        {
            playoffFixtures[4]._homeTeam = playoffFixtures[0]._awayTeam;
        }

        playoffFixtures[4].Team1ID = playoffFixtures[4]._homeTeam.ClubID;

        // Setup pair 2

        homeAgg = playoffFixtures[1]._homeScore + playoffFixtures[index3]._awayScore;
        awayAgg = playoffFixtures[1]._awayScore + playoffFixtures[index3]._homeScore;
        if (homeAgg == awayAgg)
        {
            homeAgg = playoffFixtures[1]._homeScore + playoffFixtures[index3]._awayScore;
            awayAgg = playoffFixtures[1]._awayScore + playoffFixtures[index3]._homeScore;
        }

        if (homeAgg > awayAgg)
        {
            playoffFixtures[4]._awayTeam = playoffFixtures[1]._homeTeam;
        }
        else
        {
            playoffFixtures[4]._awayTeam = playoffFixtures[1]._awayTeam;
        }

        playoffFixtures[4].Team2ID = playoffFixtures[4]._awayTeam.ClubID;
    }

    /// <summary>
    /// Rebuilds the membership from every club in this country whose GetTier(false) equals _tier
    /// and links each club to this league. It then checks the count and resets matchesRemaining.
    /// Passing true ignores existing fixtures and assumes a full fixture list is to come.
    /// </summary>
    public void PopulateLeague(bool newSeason)
    {
        for (int i = 0; i < _teams.Count; i++)
        {
            // Clears league info on the current members first, so clubs that have moved to another
            // tier do not keep stale table data.
            _teams[i].ClearLeagueInfo();
        }

        _teams.Clear();
        _teams = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == _tier);
        for (int i = 0; i < _teams.Count; i++)
        {
            _teams[i].SetCurrentLeague(this);
        }

        // SetCurrentLeague has already been called on the clubs found, so those links stay even
        // when this throws.
        if (_teams.Count != _teamCount)
        {
            Debug.LogError("Incorrect Number of teams detected in league " + _country + " tier " + _tier);
            throw new Exception("Incorrect Number of teams detected in league " + _country + " tier " + _tier);
        }

        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(_compID);

        // When fixtures already exist and this is not a new season, the unplayed ones are counted
        // directly, for example after a saved game is loaded.
        if (fixtures.Count > 0 && !newSeason)
        {
            // Those listed as not played + those listed as played is equal to total fixtures
            matchesRemaining = fixtures.FindAll(f => !f._played).Count;
        }
        else
        {
            // Each club meets every other club home and away: 20 clubs give 19 × 20 = 380 matches.
            // For Scotland the count is doubled, so 12 clubs give 11 × 12 × 2 = 264.
            matchesRemaining = (_teamCount - 1) * _teamCount;

            if (_country == Country.Scotland)
            {
                matchesRemaining *= 2;
            }
        }


    }

    /// <summary>
    /// Duplicates are ignored. _teamCount is not checked, so GetTeamCount can then differ from it.
    /// </summary>
    public void AddClub(Club club)
    {
        if (!_teams.Contains(club))
        {
            _teams.Add(club);
            club.SetCurrentLeague(this);
        }
    }

    /// <summary>
    /// Orders by points, then goal difference, then goals scored. The final tiebreak is club name
    /// in descending order. The result is a new list assigned to _teams.
    /// </summary>
    void Sort()
    {
        _teams = _teams.OrderByDescending(c => c.GetLeagueInfo().points)
            .ThenByDescending(c => c.GetLeagueInfo().goalDiff)
            .ThenByDescending(c => c.GetLeagueInfo().goalsFor)
            .ThenByDescending(c => c.ClubName).ToList();
    }

    /// <summary>
    /// Returns a copy, so callers can reorder or change the list without affecting _teams.
    /// </summary>
    public List<Club> GetLeagueTable()
    {
        return _teams.ToList();
    }

    /// <summary>
    /// Sorts, then gives ranks starting at 1 in table order. The rank is stored as an sbyte.
    /// </summary>
    public void SetClubRanks()
    {
        Sort();
        for (int i = 0; i < _teams.Count; i++)
        {
            _teams[i].SetCurrentRank((sbyte)(i + 1));
        }
    }

    public int GetTeamCount()
    {
        return _teams.Count;
    }

    /// <summary>
    /// Integer division truncates: ratings of 70, 71 and 71 give 212 / 3 = 70.
    /// </summary>
    public int GetAverageSquadRating()
    {
        int total = 0;

        for (int i = 0; i < _teams.Count; i++)
        {
            total += _teams[i].GetClubRating();
        }

        return total / _teams.Count;
    }

    /// <summary>
    /// Posts a title-winner headline for another club. This happens only for the user's preferred
    /// country, only once the competition has no remaining season fixtures, and not when the user's
    /// club leads, since CheckForCompetitionMessages covers that case.
    /// </summary>
    private void CheckForLeagueTableHeadlines(Fixture fixture)
    {
        Club myClub = GameController.Instance.GetMyClub();

        if (_country == DataManager.Instance.CurrentUser.prefCountry &&
            !FixtureManager.AnyRemainingSeasonFixturesInCompetition(fixture.CompetitionID) &&
            _teams != null && _teams[0] != null && _teams[0] != myClub)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamwinsLeague, _teams[0].ClubID, fixture.CompetitionID, -1, 1);
        }
    }

    /// <summary>
    /// Expects _teams in final table order and finished playoffs. It records last-season ranks,
    /// promotes the top places, relegates the bottom places, applies the playoff result, and then
    /// in the bottom league brings in dummy-tier clubs to fill the places.
    /// </summary>
    public void HandlePromotionRelegation()
    {
        // Save current rank for graph

        for (int i = 0; i < _teams.Count; i++)
        {
            _teams[i].SetLastSeasonRank();
        }

        // Tier 1 has nothing above it, so automatic promotion is skipped there.
        if (_tier > 1)
        {
            // Handle split leagues (Scotland has a weird split/abrupt food chain)
            if (_splitLeague)
            {
                League promotionLeague = null;
                // Find the next non-split league above us
                for (int i = _tier - 1; i > 0; i--)
                {
                    promotionLeague = CompetitionManager.GetLeague(_country, i);
                    if (!promotionLeague._splitLeague)
                    {
                        // Found it, promote our teams into it
                        for (int j = 0; j < _automaticPromotion; j++)
                        {
                            _teams[j].Promote((sbyte)promotionLeague._tier);
                        }
                        break;
                    }
                }
            }
            else
            {
                // Promote in the normal way
                for (int i = 0; i < _automaticPromotion; i++)
                {
                    _teams[i].Promote((sbyte)(_tier - 1));
                }
            }
        }

        // lowerLeague decides only how relegated clubs are sent down. When it is null or not
        // split, every relegated club uses the plain Relegate().
        League lowerLeague = CompetitionManager.GetLeague(_country, _tier + 1);
        for (int i = 0; i < _automaticRelegation; i++)
        {
            if (lowerLeague != null && lowerLeague._splitLeague)
            {
                // Counting from the bottom, even offsets call Relegate() and odd offsets call
                // Relegate(true). With 20 clubs and 3 relegated, indices 19 and 17 use Relegate()
                // and index 18 uses Relegate(true).
                if (i % 2 == 0)
                {
                    // Alternative relegatees into the split league
                    _teams[(_teamCount - 1) - i].Relegate();
                }
                else
                {
                    // Rest go to common league below
                    _teams[(_teamCount - 1) - i].Relegate(true);
                }
            }
            else
            {
                _teams[(_teamCount - 1) - i].Relegate();
            }

        }

        switch (_playoffs)
        {
            case PlayoffType.None:
                {
                    // When the bottom league relegates clubs, the same number of unattached
                    // dummy-tier clubs is promoted in. They are chosen at random by shuffling, and
                    // an exception is thrown if there are too few.
                    if (IsBottomLeague() && _automaticRelegation > 0)
                    {
                        int dummyTier = CompetitionManager.GetLeagueCountForCountry(_country) + 1;
                        List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == dummyTier && c.GetCurrentLeague() == null);
                        if (dummyClubs.Count < _automaticRelegation)
                        {
                            throw new Exception("Not enough dummy clubs to promote: " + _country + " " + _tier);
                        }
                        Utils.Shuffle(dummyClubs);

                        for (int i = 0; i < _automaticRelegation; i++)
                        {
                            dummyClubs[i].Promote((sbyte)_tier);
                        }
                    }
                }
                break;
            case PlayoffType.Standard:
                {
                    // The final is the round-2 fixture. First throws if there is none.
                    Fixture finalFixture = FixtureManager.GetAllFixturesForCompetition(_playoffID).First(f => f.Round == 2);
                    if (_splitLeague)
                    {
                        League promotionLeague = null;
                        // Find the next non-split league above us
                        for (int i = _tier - 1; i > 0; i--)
                        {
                            promotionLeague = CompetitionManager.GetLeague(_country, i);
                            if (!promotionLeague._splitLeague)
                            {
                                // Found it, promote our teams into it
                                finalFixture.GetWinner().Promote((sbyte)promotionLeague._tier);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (finalFixture == null)
                        {
                            throw new Exception("Playoff final fixture not found for " + _displayName);
                        }
                        if (finalFixture.GetWinner() == null)
                        {
                            throw new Exception("Playoff final has no winner " + _displayName);
                        }

                        // Mathf.Min caps the target tier at 5: tier 3 promotes to 2, but tier 8
                        // promotes to 5.
                        finalFixture.GetWinner().Promote((sbyte)Mathf.Min(5, _tier - 1));
                    }

                    if (IsBottomLeague())
                    {
                        int dummyTier = CompetitionManager.GetLeagueCountForCountry(_country) + 1;
                        List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == dummyTier && c.GetCurrentLeague() == null);
                        if (dummyClubs.Count < _automaticRelegation)
                        {
                            throw new Exception("Not enough dummy clubs to promote: " + _country + " " + _tier);
                        }
                        Utils.Shuffle(dummyClubs);

                        for (int i = 0; i < _automaticRelegation; i++)
                        {
                            dummyClubs[i].Promote((sbyte)_tier);
                        }

                    }
                }
                break;
            case PlayoffType.OneDownOneUp:
            case PlayoffType.OneUpAndOneDown:
                {
                    // The two legs are used in list order, with the first leg at 0. Clubs swap
                    // places only when the aggregate winner currently has a higher tier number
                    // than the loser, meaning it came from the lower tier.
                    List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID);
                    int homeAgg = fixtures[0]._homeScore + fixtures[1]._awayScore;
                    int awayAgg = fixtures[0]._awayScore + fixtures[1]._homeScore;
                    if (homeAgg > awayAgg)
                    {
                        if (fixtures[0]._homeTeam.GetTier(true) > fixtures[0]._awayTeam.GetTier(true))
                        {
                            fixtures[0]._homeTeam.Promote((sbyte)_tier);
                            fixtures[0]._awayTeam.Relegate();
                        }
                    }
                    else
                    {
                        if (fixtures[0]._awayTeam.GetTier(true) > fixtures[0]._homeTeam.GetTier(true))
                        {
                            fixtures[0]._awayTeam.Promote((sbyte)_tier);
                            fixtures[0]._homeTeam.Relegate();
                        }
                    }

                    if (IsBottomLeague())
                    {
                        int dummyTier = CompetitionManager.GetLeagueCountForCountry(_country) + 1;
                        // Both playoff clubs are left out, so a dummy club that has just taken
                        // part in the playoff cannot also be drawn to fill a place.
                        List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.GetTier(false) == dummyTier && c.GetCurrentLeague() == null && c != fixtures[0]._awayTeam && c != fixtures[0]._homeTeam);
                        if (dummyClubs.Count < GetRelegationCount(false))
                        {
                            throw new Exception("Not enough dummy clubs to promote: " + _country + " " + _tier);
                        }
                        Utils.Shuffle(dummyClubs);

                        for (int i = 0; i < _automaticRelegation; i++)
                        {
                            dummyClubs[i].Promote((sbyte)_tier);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// With automaticOnly set, returns the direct places only. Otherwise it adds one place for the
    /// playoff types in which a club from this league can win promotion through a playoff:
    /// Standard, OneUpOneDown and OneUpAndOneDown.
    /// </summary>
    public int GetPromotionCount(bool automaticOnly)
    {
        if (automaticOnly)
        {
            return _automaticPromotion;
        }

        switch (_playoffs)
        {
            case PlayoffType.None:
                return _automaticPromotion;
            case PlayoffType.Standard:
                return _automaticPromotion + 1;
            case PlayoffType.OneDownOneUp:
                return _automaticPromotion;
            case PlayoffType.OneUpOneDown:
                return _automaticPromotion + 1;
            case PlayoffType.OneUpAndOneDown:
                return _automaticPromotion + 1;
        }
        return _automaticPromotion;
    }

    /// <summary>
    /// With automaticOnly set, returns the direct places only. Otherwise it adds one place for the
    /// types in which this league's own club plays a relegation playoff: OneDownOneUp and
    /// OneUpAndOneDown.
    /// </summary>
    public int GetRelegationCount(bool automaticOnly)
    {
        if (automaticOnly)
        {
            return _automaticRelegation;
        }

        switch (_playoffs)
        {
            case PlayoffType.None:
                return _automaticRelegation;
            case PlayoffType.Standard:
                return _automaticRelegation;
            case PlayoffType.OneDownOneUp:
                return _automaticRelegation + 1;
            case PlayoffType.OneUpOneDown:
                return _automaticRelegation;
            case PlayoffType.OneUpAndOneDown:
                return _automaticRelegation + 1;
        }
        return _automaticPromotion;
    }

    public bool HasRelegationPlayoff()
    {
        if (_playoffs == PlayoffType.OneUpAndOneDown || _playoffs == PlayoffType.OneDownOneUp)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Returns the club from this league that lost its relegation playoff on aggregate. It returns
    /// null when there is no relegation playoff, when the aggregate is level, or when the club from
    /// the higher tier won.
    /// </summary>
    public Club RelegationPlayoffLoser()
    {
        if (HasRelegationPlayoff())
        {
            List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID);
            int homeAgg = fixtures[0]._homeScore + fixtures[1]._awayScore;
            int awayAgg = fixtures[0]._awayScore + fixtures[1]._homeScore;
            if (homeAgg > awayAgg)
            {
                if (fixtures[0]._homeTeam.GetTier(false) > fixtures[0]._awayTeam.GetTier(false))
                {
                    return fixtures[0]._awayTeam;
                }
            }
            else if (homeAgg < awayAgg)
            {
                if (fixtures[0]._awayTeam.GetTier(false) > fixtures[0]._homeTeam.GetTier(false))
                {
                    return fixtures[0]._homeTeam;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the club from this league promoted through a playoff. For Standard this is the
    /// winner of the round-2 final. For OneUpOneDown and OneUpAndOneDown it reads the higher tier's
    /// relegation playoff and returns the winner only if that winner sits in the lower tier by
    /// GetTier(false).
    /// </summary>
    public Club PromotionPlayoffWinner()
    {
        switch (_playoffs)
        {
            case PlayoffType.None:
                return null;
            case PlayoffType.Standard:
                return FixtureManager.GetAllFixturesForCompetition(_playoffID).First(f => f.Round == 2).GetWinner();
            case PlayoffType.OneDownOneUp:
                return null; //cant know
            case PlayoffType.OneUpOneDown:
            case PlayoffType.OneUpAndOneDown:

                League relegationLeague = CompetitionManager.GetLeague(_country, _tier - 1);

                if (relegationLeague != null)
                {
                    List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(relegationLeague._playoffID);
                    int homeAgg = fixtures[0]._homeScore + fixtures[1]._awayScore;
                    int awayAgg = fixtures[0]._awayScore + fixtures[1]._homeScore;
                    if (homeAgg > awayAgg)
                    {
                        if (fixtures[0]._homeTeam.GetTier(false) > fixtures[0]._awayTeam.GetTier(false))
                        {
                            return fixtures[0]._homeTeam;
                        }
                    }
                    else if (homeAgg < awayAgg)
                    {
                        if (fixtures[0]._awayTeam.GetTier(false) > fixtures[0]._homeTeam.GetTier(false))
                        {
                            return fixtures[0]._awayTeam;
                        }
                    }
                }

                return null;
        }
        return null;
    }

    /// <summary>
    /// Scores each managed club on fixtures from the first day of the current month: 3 points for a
    /// win and 1 for a draw, divided by 3 for each played match. Two wins and a draw give 7 / 9 ≈
    /// 0.78.
    /// </summary>
    public Staff GetManagerOfTheMonth()
    {
        DateTime date = DateManager.GetDate();
        DateTime monthStart = new DateTime(date.Year, date.Month, 1);

        Staff bestManager = null;
        float bestWinPercent = 0.0f;

        for (int i = 0; i < _teams.Count; i++)
        {
            Staff manager = _teams[i].GetStaffMember(StaffType.Manager);
            if (manager == null)
            {
                continue;
            }

            int pointsPossible = 0;
            int pointsTotal = 0;
            List<Fixture> fixturesInMonth = FixtureManager.GetFixturesForClubFromDate(_teams[i], monthStart, true);
            for (int f = 0; f < fixturesInMonth.Count; f++)
            {
                if (!fixturesInMonth[f]._played)
                {
                    continue;
                }

                pointsPossible += 3;
                Club winner = fixturesInMonth[f].GetWinner();
                if (winner == null)
                {
                    pointsTotal += 1;
                }
                else if (winner == _teams[i])
                {
                    pointsTotal += 3;
                }
            }
            float winPercent = (float)pointsTotal / (float)pointsPossible;
            // The strict comparison means that on equal ratios the club earlier in table order
            // keeps the award. Null is returned if no manager's ratio is above zero.
            if (winPercent > bestWinPercent)
            {
                bestManager = manager;
                bestWinPercent = winPercent;
            }
        }

        return bestManager;
    }

    /// <summary>
    /// Collects every squad in table order into one new list.
    /// </summary>
    public List<Player> GetLeaguePlayers()
    {
        List<Player> players = new List<Player>();
        for (int i = 0; i < _teams.Count; i++)
        {
            players.AddRange(_teams[i]._squadController.GetPlayers());
        }

        return players;
    }



    /// <summary>
    /// Handles messages in two cases. For fixtures of this league's playoff it posts promotion or
    /// final-defeat headlines and rewards for the user's club. For league fixtures it acts only
    /// once the season is complete: title, promotion and relegation-escape headlines, achievements
    /// and bonuses.
    /// </summary>
    public override void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
        Club myClub = GameController.Instance.GetMyClub();

        if (fixture.CompetitionID.Equals(_playoffID))
        {
            switch (_playoffs)
            {
                case PlayoffType.None:
                    break;
                case PlayoffType.Standard:
                    // In a Standard playoff only the final, round 2, produces messages.
                    if (fixture.Round != 2)
                    {
                        break;
                    }

                    if (fixture.GetWinner() == myClub)
                    {
                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, -1, 1);
                        RewardsList.NewReward(Reward.RewardType.Promotion);
                    }
                    else if (fixture.GetLoser() == myClub)
                    {
                        Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
                    }

                    break;
                case PlayoffType.OneDownOneUp:
                case PlayoffType.OneUpAndOneDown:
                    {
                        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(_playoffID);
                        // Messages wait until both legs are played. The fixtures are taken in list
                        // order, with the first leg at index 0.
                        if (fixtures.Count < 2 || !fixtures[0]._played || !fixtures[1]._played)
                        {
                            break;
                        }

                        int homeAgg = fixtures[0]._homeScore + fixtures[1]._awayScore;
                        int awayAgg = fixtures[0]._awayScore + fixtures[1]._homeScore;
                        if (homeAgg > awayAgg)
                        {
                            // Nothing is posted unless the aggregate winner was in a lower tier
                            // than its opponent. A higher-tier club that survives gets no
                            // headline.
                            if (fixtures[0]._homeTeam.GetTier(true) <= fixtures[0]._awayTeam.GetTier(true))
                            {
                                break;
                            }

                            if (fixtures[0]._homeTeam == myClub)
                            {
                                if (fixtures[0]._homeTeam.GetTier(false) <= fixtures[0]._awayTeam.GetTier(false))
                                {
                                    break;
                                }

                                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, -1, 1);
                                RewardsList.NewReward(Reward.RewardType.Promotion);
                            }
                            else if (fixtures[0]._awayTeam == myClub)
                            {
                                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
                            }
                        }
                        else
                        {
                            if (fixtures[0]._awayTeam.GetTier(true) <= fixtures[0]._homeTeam.GetTier(true))
                            {
                                break;
                            }

                            if (fixtures[0]._awayTeam == myClub)
                            {
                                if (fixtures[0]._awayTeam.GetTier(false) <= fixtures[0]._homeTeam.GetTier(false))
                                {
                                    break;
                                }

                                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, -1, 1);
                                RewardsList.NewReward(Reward.RewardType.Promotion);
                            }
                            else if (fixtures[0]._homeTeam == myClub)
                            {
                                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
                            }
                        }

                        break;
                    }
            }
            return;
        }

        // Reached for league fixtures. Every branch below depends on AllPlayed, so only the report
        // of the last league match triggers end-of-season messages.
        LeagueInfo myClubLeagueInfo = myClub.GetLeagueInfo();

        if (AllPlayed())
        {
            if (myClubLeagueInfo.lost == 0)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SeasonUnbeaten);
            }

            if (myClub.GetCurrentRank() == 1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamwinsLeague, myClub.ClubID, fixture.CompetitionID, -1, 1);
                RewardsList.NewReward(Reward.RewardType.WinLeague);

                // Winning any tier below 1 also counts as promotion.
                if (myClub.GetTier(false) != 1)
                {
                    RewardsList.NewReward(Reward.RewardType.Promotion);
                }

                switch (myClub.Country)
                {
                    case Country.England:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinE1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinE2);
                                break;
                            case 3:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinE3);
                                break;
                            case 4:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinE4);
                                break;
                            case 5:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinE5);
                                break;
                        }
                        break;
                    case Country.France:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinF1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinF2);
                                break;
                        }
                        break;
                    case Country.Germany:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinG1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinG2);
                                break;
                        }
                        break;
                    case Country.Italy:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinI1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinI2);
                                break;
                        }
                        break;
                    case Country.Spain:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinS1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinS2);
                                break;
                        }
                        break;
                    case Country.Scotland:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinSco1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinSco2);
                                break;
                        }
                        break;
                    case Country.Portugal:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinP1);
                                break;
                        }
                        break;
                    case Country.Netherlands:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinN1);
                                break;
                        }
                        break;
                    case Country.Turkey:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinT1);
                                break;
                        }
                        break;
                    case Country.Russia:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinR1);
                                break;
                        }
                        break;
                    case Country.US:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinUS1);
                                break;
                        }
                        break;
                    case Country.Argentina:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinA1);
                                break;
                        }
                        break;
                    case Country.Brazil:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinB1);
                                break;
                        }
                        break;
                    case Country.Mexico:
                        switch (myClub.GetTier(false))
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinM1);
                                break;
                        }
                        break;
                }

                // A league title combined with a domestic cup unlocks the double; adding a
                // European cup also unlocks the treble.
                if (myClub != null && myClub.HasWonDomesticCup())
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinLeagueAndCupDouble);

                    if (myClub.HasWonEuropeanCup())
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.DoTheTreble);
                    }
                }

            }
            else
            {
                // relegationSpots holds the automatic promotion count. A club in the top automatic
                // places that did not win the league still gets the promotion headline and reward.
                int relegationSpots = GetPromotionCount(true);
                int relegationCount = GetRelegationCount(true);
                if (relegationSpots > 0 && myClub.GetCurrentRank() <= relegationSpots)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, -1, 1);
                    RewardsList.NewReward(Reward.RewardType.Promotion);
                }
                else if (DataManager.Instance.CurrentUser.RelegationFearsAdmitted && myClub.GetCurrentRank() <= (_teamCount - relegationCount))
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.AvoidRelegation, -1, null, -1, 1);
                }
            }
            // When GetRankDifference is zero or less, the season-target reward is granted if a
            // target bonus exists, and the end-of-season bonus is paid.
            if (myClub.GetRankDifference() <= 0)
            {
                if (DataManager.Instance.CurrentUser.GetHitTargetBonus() > 0)
                {
                    RewardsList.NewReward(Reward.RewardType.HitSeasonTarget);
                }

                myClub._financeController.PayEndOfSeasonRewardBonus();
            }
        }
    }

    /// <summary>
    /// League fixtures never go to extra time. For playoff fixtures, a two-legged tie goes to extra
    /// time only on a level aggregate, checked on the fixture that carries a Replay link. Any other
    /// fixture outside round 1 goes to extra time on a draw.
    /// </summary>
    public override bool GoToExtraTime(Fixture fixture)
    {
        if (fixture.CompetitionID == _compID)
        {
            return false;
        }

        if (_playoffs == PlayoffType.OneUpAndOneDown || _playoffs == PlayoffType.OneUpOneDown)
        {
            if (fixture.Replay >= 0)
            {
                // For these playoff types the two legs are taken in list order, with index 0 as
                // the first leg.
                List<Fixture> allFixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);
                int homeAgg = allFixtures[0]._homeScore + allFixtures[1]._awayScore;
                int awayAgg = allFixtures[0]._awayScore + allFixtures[1]._homeScore;

                if (homeAgg == awayAgg)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        if (fixture.Round == 1)
        {
            if (fixture.Replay >= 0)
            {
                // Replay holds the first leg's GameID. Since venues swap between legs, this
                // fixture's home goals plus the first leg's away goals belong to the same club.
                Fixture secondFixture = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);

                int homeAgg = fixture._homeScore + secondFixture._awayScore;
                int awayAgg = fixture._awayScore + secondFixture._homeScore;

                if (homeAgg == awayAgg)
                {
                    return true;
                }

                return false;
            }
            return false;
        }
        else if (fixture._homeScore == fixture._awayScore)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// League fixtures and playoff rounds other than 2 return 0. The round-2 final returns 2.
    /// </summary>
    public override int GetRevenueType(Fixture fixture)
    {
        if (fixture.CompetitionID == _compID)
        {
            return 0;
        }
        else
        {
            if (fixture.Round == 2)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Builds playoff match dates whose order must match the date sort in ReportMatchResult: first
    /// legs, then second legs, then the final. OneUpOneDown returns null because its club plays in
    /// the higher tier's playoff fixtures.
    /// </summary>
    public FixtureGenerator.TargetDate[] GetPlayoffDates()
    {
        if (_playoffs == PlayoffType.None || _playoffs == PlayoffType.OneUpOneDown)
        {
            return null;
        }

        if (_playoffs == PlayoffType.OneUpAndOneDown || _playoffs == PlayoffType.OneDownOneUp)
        {
            // A relegation playoff has exactly two legs, which ReportMatchResult and
            // HandlePromotionRelegation read at positions 0 and 1.
            FixtureGenerator.TargetDate[] simplePlayoff = new FixtureGenerator.TargetDate[2];
            simplePlayoff[0].SetData(46, DayOfWeek.Tuesday, 1, 1);
            simplePlayoff[1].SetData(46, DayOfWeek.Thursday, 1, 1);

            return simplePlayoff;
        }

        FixtureGenerator.TargetDate[] playoffs = new FixtureGenerator.TargetDate[5];
        switch (_tier)
        {
            case 2:
                playoffs[0].SetData(45, DayOfWeek.Friday, 1, 1);
                playoffs[1].SetData(45, DayOfWeek.Saturday, 1, 1);
                playoffs[2].SetData(45, DayOfWeek.Monday, 1, 2);

                playoffs[3].SetData(46, DayOfWeek.Tuesday, 1, 2);
                playoffs[4].SetData(47, DayOfWeek.Saturday, 1, 3);
                break;
            case 3:
                playoffs[0].SetData(45, DayOfWeek.Saturday, 1, 1);
                playoffs[1].SetData(45, DayOfWeek.Sunday, 1, 1);

                playoffs[2].SetData(46, DayOfWeek.Thursday, 1, 2);
                playoffs[3].SetData(46, DayOfWeek.Friday, 1, 2);
                playoffs[4].SetData(47, DayOfWeek.Sunday, 1, 3);
                break;
            case 4:

                playoffs[0].SetData(45, DayOfWeek.Thursday, 1, 1);
                playoffs[1].SetData(45, DayOfWeek.Saturday, 1, 1);

                playoffs[2].SetData(45, DayOfWeek.Sunday, 1, 2);
                playoffs[3].SetData(46, DayOfWeek.Wednesday, 1, 2);
                playoffs[4].SetData(47, DayOfWeek.Monday, 1, 3);
                break;
            default:
                // In the default schedule each pair of semi-final legs has identical entries, so
                // when the fixtures are sorted by date the order within a pair comes from the
                // order in which FixtureManager returns them. ReportMatchResult checks whether the
                // second legs line up with the first legs and swaps them if they do not.
                playoffs[0].SetData(44, DayOfWeek.Wednesday, 1, 1);
                playoffs[1].SetData(44, DayOfWeek.Wednesday, 1, 1);

                playoffs[2].SetData(44, DayOfWeek.Sunday, 1, 2);
                playoffs[3].SetData(44, DayOfWeek.Sunday, 1, 2);
                playoffs[4].SetData(45, DayOfWeek.Sunday, 1, 3);
                break;
        }
        return playoffs;
    }
}
