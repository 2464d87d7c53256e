/*
 * Runs a Champions League season on top of fixtures that FixtureManager already holds for
 * competition "UEFA_1". The shown code assigns clubs to those fixtures and never creates any.
 * Initialise picks eight clubs for round 1, and ReportMatchResult is called for each played
 * fixture. When the counter of outstanding ties or matches reaches zero, ReportMatchResult settles
 * the round on aggregate and fills the next round: two qualifying rounds, eight groups of four,
 * knockout rounds and a single final in round 7. State shared across calls lives in _currentRound,
 * _matchesRemaining and _groups, which Load rebuilds from stored fixture results, so Initialise or
 * Load must run before results are reported.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A Competition subclass whose rounds are numbered 1 to 7. Rounds 1, 2 and 4 to 6 use first legs
/// marked with Replay = -1 and second legs whose Replay holds the first leg's GameID. Round 3 is
/// the group stage and round 7 is a one-off final.
/// </summary>
public class ChampionsLeague : Competition
{
    /// <summary>
    /// In two-legged rounds this counts unfinished ties, because only second legs decrement it; in
    /// the group stage it counts every single match (96), and in single-match rounds the number of
    /// fixtures. Reaching zero is the trigger for drawing the next round.
    /// </summary>
    private int _matchesRemaining = 0;
    /// <summary>
    /// Stays 0 until Initialise or Load sets it; afterwards it is one of the round numbers 1 to 7
    /// used by the switch in ReportMatchResult.
    /// </summary>
    private int _currentRound = 0;
    /// <summary>
    /// Exposes the round that Initialise, Load or ReportMatchResult last set, so it reads 0 on a
    /// fresh instance.
    /// </summary>
    public int GetCurrentRound()
    {
        return _currentRound;
    }


    /// <summary>
    /// Eight groups of four entries; once the group stage starts each group is kept sorted so index
    /// 0 is the leader. Sorting assigns a new array to the slot, so an array obtained earlier from
    /// GetGroup does not see later reorderings.
    /// </summary>
    private CupEntry[][] _groups = new CupEntry[8][];
    /// <summary>
    /// Allocates the inner arrays up front so Initialise, Load and the group draw can index them
    /// directly; the entries themselves stay null until a draw or Load fills them.
    /// </summary>
    public ChampionsLeague()
    {
        for(int g = 0; g < _groups.Length; g++)
        {
            _groups[g] = new CupEntry[4];
        }
    }

    #region Champions League
    /// <summary>
    /// Starts a new season: clears the group slots, gathers eight entrants for round 1 and writes
    /// them into the round 1 fixtures. It then sets the round counters, so ReportMatchResult can
    /// begin counting second legs.
    /// </summary>
    public void Initialise()
    {
        // Only the entries are cleared; the eight inner arrays from the constructor are reused, so
        // each group still has exactly four slots.
        for(int x = 0; x < _groups.Length; x++)
        {
            for (int y = 0; y < _groups[x].Length; y++)
            {
                _groups[x][y] = null;
            }    
        }


        // Collects the round 1 entrants: up to three clubs with a direct place (one each from
        // Scotland, Portugal and the Netherlands), then filler clubs until the list holds eight.
        List<Club> aQualifyingClubs = new List<Club>();

        // The reigning winners are looked up by the ids stored on CurrentUser; both are
        // dereferenced below for their Country, so each id must match a club in
        // DataManager.Instance.Clubs.
        Club champWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.champsWinner);
        Club uefaWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.uefaWinner);

        Club aQualifyingClub;
        // Scotland's place normally goes to last season's top-tier champion (rank 1). When either
        // reigning winner is Scottish, the else branch moves the wanted rank down instead.
        if (champWinner.Country != Country.Scotland && uefaWinner.Country != Country.Scotland)
        {
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Scotland && c.GetTier(false) == 1 && c._lastSeasonRank == 1);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }
        else
        {
            // Worked example: intendedRank starts at 1; if champWinner is the Scottish top-tier
            // club ranked 1, then 1 <= 1 raises it to 2; if uefaWinner is the Scottish club ranked
            // 2, then 2 <= 2 raises it to 3, so the club ranked 3 is picked.
            int intendedRank = 1;
            if (champWinner.Country == Country.Scotland && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            if (uefaWinner.Country == Country.Scotland && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            // When no club holds the wanted rank nothing is added, and the missing place is later
            // taken by a filler club.
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Scotland && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }

        // Portugal's place is its top-tier runner-up (rank 2), with the same shift when a reigning
        // winner is Portuguese; for example, a Portuguese champWinner ranked 1 raises intendedRank
        // from 2 to 3.
        if (champWinner.Country != Country.Portugal && uefaWinner.Country != Country.Portugal)
        {
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Portugal && c.GetTier(false) == 1 && c._lastSeasonRank == 2);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }
        else
        {
            int intendedRank = 2;
            if (champWinner.Country == Country.Portugal && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            if (uefaWinner.Country == Country.Portugal && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Portugal && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }

        // The Netherlands also gets rank 2 here, because its rank 1 club enters later in round 2,
        // where a direct Dutch place uses rank 1.
        if (champWinner.Country != Country.Netherlands && uefaWinner.Country != Country.Netherlands)
        {
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Netherlands && c.GetTier(false) == 1 && c._lastSeasonRank == 2);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }
        else
        {
            int intendedRank = 2;
            if (champWinner.Country == Country.Netherlands && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            if (uefaWinner.Country == Country.Netherlands && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
            {
                intendedRank++;
            }
            aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Netherlands && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
            if (aQualifyingClub != null)
            {
                aQualifyingClubs.Add(aQualifyingClub);
            }
        }

        // Clubs from these seven countries that finished rank 1 last season form the filler pool;
        // their tier is not checked, only _lastSeasonRank.
        List<Country> dummyCountries = new List<Country>();
        dummyCountries.Add(Country.Wales);
        dummyCountries.Add(Country.ROI);
        dummyCountries.Add(Country.Greece);
        dummyCountries.Add(Country.Austria);
        dummyCountries.Add(Country.Serbia);
        dummyCountries.Add(Country.Romania);
        dummyCountries.Add(Country.Denmark);

        // Both reigning winners are excluded so neither can be drawn as a filler in round 1.
        List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => dummyCountries.Contains(c.Country) && c._lastSeasonRank == 1 && c != uefaWinner && c != champWinner);
        // Shuffling decides which filler clubs enter when the pool holds more than are needed.
        Utils.Shuffle(dummyClubs);

        // Checks the combined count before the loop indexes dummyClubs, so the loop can never read
        // past the pool. Example: 3 direct entrants need 5 fillers, so a pool of 4 throws here.
        if(dummyClubs.Count + aQualifyingClubs.Count < 8)
        {
            throw new System.Exception("Not enough valid clubs for Champions League Qualifying Round 1");
        }

        int index = 0;
        // Appends fillers in shuffled order until exactly eight entrants exist; with all three
        // direct places found this runs five times.
        while (aQualifyingClubs.Count < 8)
        {
            aQualifyingClubs.Add(dummyClubs[index]);
            index++;
        }
        // A second shuffle mixes direct entrants and fillers so the pairings below are random.
        Utils.Shuffle(aQualifyingClubs);

        //First Round Qualifying
        List<Fixture> fixturesQualifier = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 1).OrderBy(f => f._matchDate).ToList();

        // The round needs exactly eight fixtures: after sorting by date, the first four are first
        // legs and the last four are second legs.
        if (fixturesQualifier.Count != 8)
        {
            throw new System.Exception("Incorrect number of Fixtures found for Champions League Qualifying Round 1");
        }

        // Entrant i meets entrant i + 4; for example, entrant 0 hosts entrant 4 in fixture 0 and
        // then visits in fixture 4. Team1ID and Team2ID are kept in step with the club references
        // because other code looks clubs up by those ids.
        for (int i = 0; i < 4; i++)
        {
            // Replay = -1 marks a first leg, and the second leg's Replay stores this GameID.
            // ReportMatchResult and GoToExtraTime follow that link to add up the aggregate.
            fixturesQualifier[i].Replay = -1;
            fixturesQualifier[i]._homeTeam = aQualifyingClubs[i];
            fixturesQualifier[i]._awayTeam = aQualifyingClubs[i + 4];
            fixturesQualifier[i].Team1ID = fixturesQualifier[i]._homeTeam.ClubID;
            fixturesQualifier[i].Team2ID = fixturesQualifier[i]._awayTeam.ClubID;

            fixturesQualifier[i + 4].Replay = fixturesQualifier[i].GameID;
            fixturesQualifier[i + 4]._homeTeam = fixturesQualifier[i]._awayTeam;
            fixturesQualifier[i + 4]._awayTeam = fixturesQualifier[i]._homeTeam;
            fixturesQualifier[i + 4].Team1ID = fixturesQualifier[i + 4]._homeTeam.ClubID;
            fixturesQualifier[i + 4].Team2ID = fixturesQualifier[i + 4]._awayTeam.ClubID;
        }

        // Four ties are outstanding, and each second leg reported in round 1 takes one off.
        _matchesRemaining = 4;
        _currentRound = 1;
        _displayName = I2.Loc.ScriptLocalization.ChampionsLeague;
        _displayNameShort = "CL";
    }

    /// <summary>
    /// Rebuilds the round counters and, from round 3 on, the group tables from stored fixture
    /// results, so a loaded game continues at the right point.
    /// </summary>
    public void Load()
    {
        List<Fixture> fixturesAll = FixtureManager.GetAllFixturesForCompetition("UEFA_1").OrderBy(f => f._matchDate).ToList();

        //data errors could lead to wrong round (i.e round 3 still in progress when round 10 has started)
        for (int i = 0; i < fixturesAll.Count; i++)
        {
            // The current round is taken from the earliest unplayed fixture by date; if every
            // fixture is played, _currentRound keeps whatever value it already had.
            if (!fixturesAll[i]._played)
            {
                _currentRound = fixturesAll[i].Round;
                break;
            }
        }

        // Detects whether the current round is two-legged, by checking for any fixture that points
        // at a first leg.
        bool aHasReplays = false;
        List<Fixture> round = fixturesAll.FindAll(f => f.Round == _currentRound);
        for (int i = 0; i < round.Count; i++)
        {
            if (round[i].Replay >= 0)
            {
                aHasReplays = true;
                break;
            }
        }

        // Two-legged rounds count only unplayed second legs, matching the rule in
        // ReportMatchResult. Example: round 2 with all first legs and 2 of 6 second legs played
        // gives 4; the group stage or final counts every unplayed match.
        if (aHasReplays)
        {
            _matchesRemaining = round.FindAll(f => f._played == false && f.Replay >= 0).Count;
        }
        else
        {
            _matchesRemaining = round.FindAll(f => f._played == false).Count;
        }

        // Group tables are not stored, so they are recomputed from round 3 results whenever the
        // group stage has started or finished.
        if (_currentRound >= 3)
        {
            //need to recalculate group table order

            List<Fixture> fixturesGroup = fixturesAll.FindAll(f => f.Round == 3).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();

            // Maps ClubID to that club's group entry so each result can update both sides quickly;
            // Dictionary.Add throws on a repeated id, so a club in two groups fails here.
            Dictionary<int, CupEntry> pTeams = new Dictionary<int, CupEntry>();

            int index = 0;
            int indexA = 1;
            // Relies on the ordering used when the groups were drawn: on the first matchday group
            // i's fixtures sit at positions 2i and 2i+1 and pair slots 0 v 1 and 2 v 3. Example:
            // group 3 is rebuilt from fixtures 6 and 7.
            for (int i = 0; i < 8; i++)
            {
                index = i * 2;
                indexA = index + 1;

                _groups[i][0] = new CupEntry(fixturesGroup[index]._homeTeam);
                _groups[i][1] = new CupEntry(fixturesGroup[index]._awayTeam);
                _groups[i][2] = new CupEntry(fixturesGroup[indexA]._homeTeam);
                _groups[i][3] = new CupEntry(fixturesGroup[indexA]._awayTeam);

                pTeams.Add(_groups[i][0]._club.ClubID, _groups[i][0]);
                pTeams.Add(_groups[i][1]._club.ClubID, _groups[i][1]);
                pTeams.Add(_groups[i][2]._club.ClubID, _groups[i][2]);
                pTeams.Add(_groups[i][3]._club.ClubID, _groups[i][3]);
            }

            CupEntry home;
            CupEntry away;
            // Replays results in date and GameID order, as ReportMatchResult applied them, so the
            // final standings match the live table.
            for (int i = 0; i < fixturesGroup.Count; i++)
            {
                //if this one hasn't played stop here because no more games have been played
                if (!fixturesGroup[i]._played)
                {
                    break;
                }

                // Looks clubs up by Team1ID and Team2ID, so those ids must agree with the clubs
                // written into the groups above.
                home = pTeams[fixturesGroup[i].Team1ID];
                away = pTeams[fixturesGroup[i].Team2ID];

                home._info.played++;
                home._info.goalsFor += fixturesGroup[i]._homeScore;
                home._info.goalsAgainst += fixturesGroup[i]._awayScore;

                away._info.played++;
                away._info.goalsFor += fixturesGroup[i]._awayScore;
                away._info.goalsAgainst += fixturesGroup[i]._homeScore;

                // Three points for a win, one each for a draw, none for a loss; the same scoring
                // is used in the live group stage.
                if (fixturesGroup[i]._homeScore > fixturesGroup[i]._awayScore)
                {
                    home._info.won++;
                    home._info.points += 3;

                    away._info.lost++;
                }
                else if (fixturesGroup[i]._homeScore == fixturesGroup[i]._awayScore)
                {
                    home._info.drawn++;
                    home._info.points += 1;

                    away._info.drawn++;
                    away._info.points += 1;
                }
                else
                {
                    home._info.lost++;

                    away._info.won++;
                    away._info.points += 3;
                }

                // Goal difference is recomputed from the running totals after each match rather
                // than adjusted by the match margin.
                home._info.goalDiff = home._info.goalsFor - home._info.goalsAgainst;
                away._info.goalDiff = away._info.goalsFor - away._info.goalsAgainst;
            }

            // Each group is ranked by points, then goal difference, then goals scored; LINQ
            // ordering is stable, so clubs level on all three keep their current relative order.
            for(int i = 0; i < _groups.Length; i++)
            {
                _groups[i] = _groups[i].OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).ThenByDescending(c => c._info.goalsFor).ToArray();
            }
        }
    }

    /// <summary>
    /// If the fixture has a replay and the score combining both legs of the tie is a draw, return true
    /// If the fixture is the final of the competition and the score is a draw after 90 minutes, return true
    /// Otherwise, return false
    /// </summary>
    /// <param name="fixture"></param>
    /// <returns></returns>
    public override bool GoToExtraTime(Fixture fixture)
    {
        // A second leg holds the first leg's GameID in Replay; the aggregate is then compared to
        // decide whether the tie needs extra time.
        if (fixture.Replay >= 0)
        {
            // The first leg is searched among fixtures of the fixture's own CompetitionID and is
            // assumed to exist.
            Fixture optA = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);
            // total is this fixture's home club's goals over both legs, because that club was the
            // away side in the first leg. Example: first leg 2-1, second leg 1-0 gives 1 + 1 = 2
            // against 0 + 2 = 2, so extra time is played; no away-goals rule is applied.
            int total = fixture._homeScore + optA._awayScore;
            if (fixture._awayScore + optA._homeScore == total)
            {
                return true;
            }
            return false;
        }
        else if (fixture.Round == 7)//final
        {
            // Round 7 is the single-match final, so only a level score there leads to extra time;
            // first legs and group matches fall through to false.
            if (fixture._homeScore == fixture._awayScore)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Returns the group's current array, sorted by standing once the group stage has begun; index
    /// must be 0 to 7, and entries are null before the draw.
    /// </summary>
    public CupEntry[] GetGroup(int index)
    {
        return _groups[index];
    }

    /// <summary>
    /// Generates new fixtures and moves to next stage when the current one is complete
    /// </summary>
    public override void ReportMatchResult(Fixture fixture)
    {
        // Each round is handled when its last match is reported: the results are settled and the
        // clubs for the next round are assigned.
        List<Club> aQualifyingClubs;
        List<Fixture> pFixturesQualifier;

        //round one (id 1) qualifying
        switch (fixture.Round)
        {
            // Round 1: the four winners join up to three direct entrants and filler clubs to make
            // twelve clubs for round 2.
            case 1:

                // Only second legs count down, so a tie counts as finished only when its second
                // leg is reported; first-leg results need no handling here.
                if (fixture.Replay >= 0)
                {
                    _matchesRemaining--;
                }

                // Runs once, when the fourth second leg has been reported.
                if (_matchesRemaining == 0)
                {
                    Club champWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.champsWinner);
                    Club uefaWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.uefaWinner);

                    List<Club> participants = new List<Club>();
                    aQualifyingClubs = new List<Club>();

                    // All eight round 1 fixtures are fetched, and only the second legs are
                    // processed below, so each tie is looked at once.
                    pFixturesQualifier = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 1);

                    Fixture pFixturesLeg;

                    int homeGoals = 0;
                    int awayGoals = 0;
                    for (int i = 0; i < pFixturesQualifier.Count; i++)
                    {
                        if (pFixturesQualifier[i].Replay >= 0)
                        {
                            // Both clubs of every round 1 tie go into participants so that neither
                            // can also come back as a filler in round 2.
                            participants.Add(pFixturesQualifier[i]._homeTeam);
                            participants.Add(pFixturesQualifier[i]._awayTeam);

                            pFixturesLeg = pFixturesQualifier.FirstOrDefault(f => f.GameID == pFixturesQualifier[i].Replay);
                            // homeGoals ends up as the first-leg home club's goals over both legs.
                            // Example: first leg 1-0, second leg 2-2 gives 1 + 2 = 3 against 0 + 2
                            // = 2, so the first-leg home club advances.
                            homeGoals = pFixturesLeg._homeScore;
                            awayGoals = pFixturesLeg._awayScore;

                            homeGoals += pFixturesQualifier[i]._awayScore;
                            awayGoals += pFixturesQualifier[i]._homeScore;

                            if (homeGoals > awayGoals)
                            {
                                aQualifyingClubs.Add(pFixturesLeg._homeTeam);
                            }
                            else if (awayGoals > homeGoals)
                            {
                                aQualifyingClubs.Add(pFixturesLeg._awayTeam);
                            }
                            else
                            {
                                // A level aggregate has no tie-break here; it throws, so the
                                // scores reported for a second leg must already separate the
                                // clubs.
                                throw new System.Exception("No winner in Champions League Qualifying Round 1 match pair");
                            }
                        }
                    }

                    // Direct round 2 places follow the same rank-shifting rule as Initialise:
                    // France rank 3, the Netherlands rank 1 and Turkey rank 2.
                    Club aQualifyingClub;
                    if (champWinner.Country != Country.France && uefaWinner.Country != Country.France)
                    {
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.France && c.GetTier(false) == 1 && c._lastSeasonRank == 3);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }
                    else
                    {
                        // Example: with a French champWinner ranked 2, 2 <= 3 raises intendedRank
                        // to 4, so the club ranked 4 takes the French place.
                        int intendedRank = 3;
                        if (champWinner.Country == Country.France && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        if (uefaWinner.Country == Country.France && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.France && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }

                    if (champWinner.Country != Country.Netherlands && uefaWinner.Country != Country.Netherlands)
                    {
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Netherlands && c.GetTier(false) == 1 && c._lastSeasonRank == 1);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }
                    else
                    {
                        int intendedRank = 1;
                        if (champWinner.Country == Country.Netherlands && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        if (uefaWinner.Country == Country.Netherlands && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Netherlands && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }

                    if (champWinner.Country != Country.Turkey && uefaWinner.Country != Country.Turkey)
                    {
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Turkey && c.GetTier(false) == 1 && c._lastSeasonRank == 2);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }
                    else
                    {
                        int intendedRank = 2;
                        if (champWinner.Country == Country.Turkey && champWinner.GetTier(one: true) == 1 && champWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        if (uefaWinner.Country == Country.Turkey && uefaWinner.GetTier(one: true) == 1 && uefaWinner._lastSeasonRank <= intendedRank)
                        {
                            intendedRank++;
                        }
                        aQualifyingClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.Country == Country.Turkey && c.GetTier(false) == 1 && c._lastSeasonRank == intendedRank);
                        if (aQualifyingClub != null)
                        {
                            aQualifyingClubs.Add(aQualifyingClub);
                        }
                    }



                    // The filler pool for round 2 is larger, adding five countries to the seven
                    // used in round 1.
                    List<Country> dummyCountries = new List<Country>();
                    dummyCountries.Add(Country.Poland);
                    dummyCountries.Add(Country.Croatia);
                    dummyCountries.Add(Country.Czech_Republic);
                    dummyCountries.Add(Country.Sweden);
                    dummyCountries.Add(Country.Switzerland);
                    dummyCountries.Add(Country.Wales);
                    dummyCountries.Add(Country.ROI);
                    dummyCountries.Add(Country.Greece);
                    dummyCountries.Add(Country.Austria);
                    dummyCountries.Add(Country.Serbia);
                    dummyCountries.Add(Country.Romania);
                    dummyCountries.Add(Country.Denmark);

                    // Excludes every round 1 club, winners and losers alike, plus both reigning
                    // winners, so no club can enter twice.
                    List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => dummyCountries.Contains(c.Country) && c._lastSeasonRank == 1 && !participants.Contains(c) && c != uefaWinner && c != champWinner);

                    Utils.Shuffle(dummyClubs);

                    // Twelve clubs are needed. Example: 4 round 1 winners plus 3 direct places
                    // leaves 5 fillers, so a pool of 4 throws before the loop can overrun it.
                    if (dummyClubs.Count + aQualifyingClubs.Count < 12)
                    {
                        throw new System.Exception("Not enough valid clubs for Champions League Qualifying Round 1");
                    }

                    int index = 0;
                    // Adds fillers in shuffled order until the list holds exactly twelve.
                    while (aQualifyingClubs.Count < 12)
                    {
                        aQualifyingClubs.Add(dummyClubs[index]);
                        index++;
                    }

                    Utils.Shuffle(aQualifyingClubs);

                    //second round qualifying
                    pFixturesQualifier = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 2).OrderBy(f => f._matchDate).ToList();
                    // Expects at least twelve round 2 fixtures ordered by date: the first six are
                    // first legs where club i hosts club i + 6, and fixtures 6 to 11 reverse each
                    // pairing.
                    for (int i = 0; i < 6; i++)
                    {
                        pFixturesQualifier[i].Replay = -1;
                        pFixturesQualifier[i]._homeTeam = aQualifyingClubs[i];
                        pFixturesQualifier[i]._awayTeam = aQualifyingClubs[i + 6];
                        pFixturesQualifier[i].Team1ID = pFixturesQualifier[i]._homeTeam.ClubID;
                        pFixturesQualifier[i].Team2ID = pFixturesQualifier[i]._awayTeam.ClubID;

                        pFixturesQualifier[i + 6].Replay = pFixturesQualifier[i].GameID;
                        pFixturesQualifier[i + 6]._homeTeam = pFixturesQualifier[i]._awayTeam;
                        pFixturesQualifier[i + 6]._awayTeam = pFixturesQualifier[i]._homeTeam;
                        pFixturesQualifier[i + 6].Team1ID = pFixturesQualifier[i + 6]._homeTeam.ClubID;
                        pFixturesQualifier[i + 6].Team2ID = pFixturesQualifier[i + 6]._awayTeam.ClubID;
                    }

                    // Six ties are outstanding in round 2.
                    _currentRound = 2;
                    _matchesRemaining = 6;
                }

                break;

            // Round 2: the six winners go on to the group stage and the losers of both qualifying
            // rounds go to the Europa League. The group stage is then filled with the reigning
            // winners and clubs taken from the leagues.
            case 2:
                if (fixture.Replay >= 0)
                {
                    _matchesRemaining--;
                }

                if (_matchesRemaining == 0)
                {
                    //advance to group stage

                    //fixtures
                    Club champWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.champsWinner);
                    Club uefaWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.uefaWinner);

                    List<Club> participants = new List<Club>(); //All clubs that have already qualified, so they aren't qualified twice
                    List<Club> winners = new List<Club>(); //Winners of this round, requiring group stage
                    List<Club> losers = new List<Club>(); //Losers of this round, qualified for Europa League

                    pFixturesQualifier = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 2);

                    Fixture pFixturesLeg;

                    int homeGoals = 0;
                    int awayGoals = 0;
                    // The same aggregate rule as round 1, but both sides are kept so that the
                    // losers can be handed on.
                    for (int i = 0; i < pFixturesQualifier.Count; i++)
                    {
                        if (pFixturesQualifier[i].Replay >= 0)
                        {
                            participants.Add(pFixturesQualifier[i]._homeTeam);
                            participants.Add(pFixturesQualifier[i]._awayTeam);

                            pFixturesLeg = pFixturesQualifier.FirstOrDefault(f => f.GameID == pFixturesQualifier[i].Replay);
                            homeGoals = pFixturesLeg._homeScore;
                            awayGoals = pFixturesLeg._awayScore;

                            homeGoals += pFixturesQualifier[i]._awayScore;
                            awayGoals += pFixturesQualifier[i]._homeScore;

                            if (homeGoals > awayGoals)
                            {
                                winners.Add(pFixturesLeg._homeTeam);
                                losers.Add(pFixturesLeg._awayTeam);
                            }
                            else if (awayGoals > homeGoals)
                            {
                                winners.Add(pFixturesLeg._awayTeam);
                                losers.Add(pFixturesLeg._homeTeam);
                            }
                            else
                            {
                                throw new System.Exception("No winner in Champions League Qualifying Round 2 match pair");
                            }
                        }
                    }

                    //Add losers from last round to Europa League
                    pFixturesQualifier = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 1 && f.Replay >= 0);
                    // Round 1 clubs not yet in participants lost their tie, because the round 1
                    // winners played in round 2 and were already added; only second legs are
                    // scanned so that each tie is seen once.
                    for (int i = 0; i < pFixturesQualifier.Count; i++)
                    {
                        if (!participants.Contains(pFixturesQualifier[i]._homeTeam))
                        {
                            participants.Add(pFixturesQualifier[i]._homeTeam);
                            losers.Add(pFixturesQualifier[i]._homeTeam);
                        }

                        if (!participants.Contains(pFixturesQualifier[i]._awayTeam))
                        {
                            participants.Add(pFixturesQualifier[i]._awayTeam);
                            losers.Add(pFixturesQualifier[i]._awayTeam);
                        }
                    }


                    //generate pots
                    List<Club>[] aPots = new List<Club>[4];
                    // Four pots of up to eight clubs; each group takes one club from each pot.
                    for (int i = 0; i < aPots.Length; i++)
                    {
                        aPots[i] = new List<Club>();
                    }

                    // The Champions League holder always goes into the first pot.
                    participants.Add(champWinner);
                    aPots[0].Add(champWinner);

                    // The number of group places taken from each named country's top division,
                    // filled by last season's rank. These add up to 24; with the champion, the
                    // UEFA winner and the 6 round 2 winners, that makes 32 clubs for eight groups
                    // of four.
                    Dictionary<Country, int> champLeaguePlaces = new Dictionary<Country, int>();
                    champLeaguePlaces.Add(Country.England, 4);
                    champLeaguePlaces.Add(Country.France, 2);
                    champLeaguePlaces.Add(Country.Germany, 4);
                    champLeaguePlaces.Add(Country.Italy, 4);
                    champLeaguePlaces.Add(Country.Spain, 4);
                    champLeaguePlaces.Add(Country.Russia, 2);
                    champLeaguePlaces.Add(Country.Turkey, 1);
                    champLeaguePlaces.Add(Country.Portugal, 1);
                    champLeaguePlaces.Add(Country.Belgium, 1);
                    champLeaguePlaces.Add(Country.Ukraine, 1);

                    // Each reigning winner from Ukraine or Belgium adds one filler club to pot 0.
                    // When this is above zero, the else-if branches below that seed uefaWinner are
                    // skipped.
                    int additionalPlaces = 0;

                    if (champWinner.Country == Country.Ukraine || champWinner.Country == Country.Belgium)
                    {
                        additionalPlaces++;
                    }
                    if (uefaWinner.Country == Country.Belgium || uefaWinner.Country == Country.Ukraine)
                    {
                        additionalPlaces++;
                    }
                    if (additionalPlaces == 0)
                    {
                        // When one club holds both titles, an error is logged and the second
                        // seeded place goes elsewhere: to one extra league place for its country
                        // if that country has an entry, otherwise to one filler club.
                        if (champWinner == uefaWinner)
                        {
                            Debug.LogError("Champions league winner was also Uefa Winner");
                            if (champLeaguePlaces.ContainsKey(champWinner.Country))
                            {
                                champLeaguePlaces[champWinner.Country]++;
                            }
                            else
                            {
                                additionalPlaces++;
                            }
                        }
                    }

                    // Filler clubs for extra places come from the same twelve-country pool,
                    // excluding every club already entered.
                    if (additionalPlaces > 0)
                    {
                        List<Country> dummyCountries = new List<Country>();
                        dummyCountries.Add(Country.Poland);
                        dummyCountries.Add(Country.Croatia);
                        dummyCountries.Add(Country.Czech_Republic);
                        dummyCountries.Add(Country.Sweden);
                        dummyCountries.Add(Country.Switzerland);
                        dummyCountries.Add(Country.Wales);
                        dummyCountries.Add(Country.ROI);
                        dummyCountries.Add(Country.Greece);
                        dummyCountries.Add(Country.Austria);
                        dummyCountries.Add(Country.Serbia);
                        dummyCountries.Add(Country.Romania);
                        dummyCountries.Add(Country.Denmark);

                        List<Club> dummyClubs = DataManager.Instance.Clubs.FindAll(c => dummyCountries.Contains(c.Country) && c._lastSeasonRank == 1 && !participants.Contains(c) && c != uefaWinner && c != champWinner);
                        Utils.Shuffle(dummyClubs);

                        // Only an empty pool is rejected here; the loop below reads one filler for
                        // each additional place.
                        if(dummyClubs.Count == 0)
                        {
                            throw new System.Exception("Unable to find dummy for group stage of Champions League");
                        }

                        // Example: additionalPlaces = 1 puts the first shuffled filler into pot 0
                        // next to the champion.
                        for(int i = 0; i < additionalPlaces; i++)
                        {
                            participants.Add(dummyClubs[i]);
                            aPots[0].Add(dummyClubs[i]);
                        }
                    }
                    else if(champWinner.Country == uefaWinner.Country)
                    {
                        // When both winners share a country, the UEFA winner is placed in pot 1
                        // instead of pot 0.
                        participants.Add(uefaWinner);
                        aPots[1].Add(uefaWinner);
                    }
                    else
                    {
                        participants.Add(uefaWinner);
                        aPots[0].Add(uefaWinner);
                    }

                    // Round 2 winners alternate between the two lower pots: winners 0, 2 and 4 go
                    // to pot 2, and 1, 3 and 5 go to pot 3.
                    for(int i = 0; i < winners.Count; i++)
                    {
                        aPots[2 + (i % 2)].Add(winners[i]);
                    }

                    int winnerIndex = 0;
                    int potIndex = 0;
                    int tierIndex = 0;
                    League league;
                    List<Club> leagueClubs;
                    // For each country, clubs are taken in order of last season's rank and spread
                    // round-robin over the pots, starting again at pot 0 for every country.
                    foreach (var pair in champLeaguePlaces)
                    {
                        league = CompetitionManager.GetLeague(pair.Key, 1);
                        tierIndex = 0;
                        potIndex = 0;
                        winnerIndex = 0;

                        if (league != null)
                        {
                            // Countries with a loaded top division use its table, sorted by last
                            // season's rank; reigning winners are skipped without using up one of
                            // the country's places.
                            leagueClubs = league.GetLeagueTable().OrderBy(c => c._lastSeasonRank).ToList();
                            while (winnerIndex < pair.Value)
                            {
                                // Example: if Spain's rank 1 club is champWinner, it is skipped,
                                // but potIndex still moves on at the end of this pass, so the rank
                                // 2 club lands in pot 1.
                                if (leagueClubs[tierIndex] != champWinner && leagueClubs[tierIndex] != uefaWinner)
                                {
                                    if (participants.Contains(leagueClubs[tierIndex]))
                                    {
                                        throw new System.Exception("Trying to add " + leagueClubs[tierIndex].ClubName + " to Champ league group stage twice");
                                    }
                                    participants.Add(leagueClubs[tierIndex]);
                                    int pCounter = 0;
                                    // If the chosen pot already holds eight clubs, the next pot
                                    // with room is used; after stepping through the other three
                                    // pots, all four are known to be full and it throws.
                                    while (aPots[potIndex].Count >= 8 && pCounter < 4)
                                    {
                                        pCounter++;
                                        potIndex++;
                                        if (potIndex == 4)
                                        {
                                            potIndex = 0;
                                        }

                                        if (pCounter == 4)
                                        {
                                            throw new System.Exception("All Champions league pots full but still trying to add teams");
                                        }
                                    }
                                    aPots[potIndex].Add(leagueClubs[tierIndex]);
                                    winnerIndex++;
                                }
                                potIndex++;
                                if (potIndex == 4)
                                {
                                    potIndex = 0;
                                }
                                tierIndex++;
                            }
                        }
                        else
                        {
                            // Without a loaded league, clubs of that country not yet entered are
                            // taken in the order they appear in the club list, with the same pot
                            // rotation.
                            List<Club> clubs = DataManager.Instance.Clubs.FindAll(c => c.Country == pair.Key && !participants.Contains(c));
                            for (int i = 0; i < pair.Value; i++)
                            {
                                if (participants.Contains(clubs[tierIndex]))
                                {
                                    throw new System.Exception("Trying to add " + clubs[tierIndex].ClubName + " to Champ league group stage twice");
                                }
                                participants.Add(clubs[tierIndex]);
                                int pCounter = 0;
                                while (aPots[potIndex].Count == 8 && pCounter < 4)
                                {
                                    pCounter++;
                                    potIndex++;
                                    if (potIndex == 4)
                                    {
                                        potIndex = 0;
                                    }

                                    if (pCounter == 4)
                                    {
                                        throw new System.Exception("All Champions league pots full but still trying to add teams");
                                    }
                                }
                                aPots[potIndex].Add(clubs[tierIndex]);
                                tierIndex++;
                                potIndex++;
                                if (potIndex == 4)
                                {
                                    potIndex = 0;
                                }
                            }
                        }
                    }

                    // Shuffling each pot makes the group draw random while keeping one club per
                    // pot in every group.
                    for (int i = 0; i < aPots.Length; i++)
                    {
                        Utils.Shuffle(aPots[i]);
                    }

                    bool hasGroupPair = false;

                    // The draw: each group takes the first club left in pot 0, then from every
                    // later pot the first club whose country differs from all clubs already in
                    // that group.
                    for (int i = 0; i < _groups.Length; i++)
                    {
                        _groups[i][0] = new CupEntry(aPots[0][0]);
                        aPots[0].RemoveAt(0);

                        for (int j = 1; j < aPots.Length; j++)
                        {
                            for (int z = 0; z < aPots[j].Count; z++)
                            {
                                hasGroupPair = false;
                                // Only slots 0 to j - 1 are compared, because those are the slots
                                // this group has filled so far.
                                for (int a = 0; a < j; a++)
                                {
                                    if (_groups[i][a]._club.Country == aPots[j][z].Country)
                                    {
                                        hasGroupPair = true;
                                    }
                                }

                                if (!hasGroupPair)
                                {
                                    _groups[i][j] =  new CupEntry(aPots[j][z]);
                                    aPots[j].RemoveAt(z);
                                    break;
                                }
                                else
                                {
                                    // If every club left in the pot clashes on country, the last
                                    // one is used anyway and an error is logged, so the group
                                    // still gets four clubs.
                                    if (z == aPots[j].Count - 1)
                                    {
                                        Debug.LogError("Two teams from same country in same Champions League group");
                                        _groups[i][j] = new CupEntry(aPots[j][z]);
                                        aPots[j].RemoveAt(z);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The group fixtures are ordered by date then GameID, and the same order is
                    // relied on by Load and by the slot arithmetic below.
                    List<Fixture> pFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 3).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
                    int index0 = 0;
                    int index1 = 1;
                    int index2 = 2;
                    int index3 = 3;

                    // counter walks through the ordered fixtures: on matchday j, group i's two
                    // matches sit at positions 16j + 2i and 16j + 2i + 1.
                    int counter = 0;

                    // Six matchday layouts in which every pair of the four clubs meets twice, once
                    // at each club's ground; for example, 0 v 1 on matchday 0 becomes 1 v 0 on
                    // matchday 3.
                    for (int j = 0; j < 6; j++)
                    {
                        //do each off-set of the group
                        switch (j)
                        {
                            case 0:
                                index0 = 0;
                                index1 = 1;
                                index2 = 2;
                                index3 = 3;
                                break;
                            case 1:
                                index0 = 0;
                                index1 = 2;
                                index2 = 1;
                                index3 = 3;
                                break;
                            case 2:
                                index0 = 0;
                                index1 = 3;
                                index2 = 1;
                                index3 = 2;
                                break;
                            case 3:
                                index0 = 1;
                                index1 = 0;
                                index2 = 3;
                                index3 = 2;
                                break;
                            case 4:
                                index0 = 2;
                                index1 = 0;
                                index2 = 3;
                                index3 = 1;
                                break;
                            case 5:
                                index0 = 3;
                                index1 = 0;
                                index2 = 2;
                                index3 = 1;
                                break;
                        }

                        for (int i = 0; i < _groups.Length; i++)
                        {
                            pFixtures[counter]._homeTeam = _groups[i][index0]._club;
                            pFixtures[counter]._awayTeam = _groups[i][index1]._club;
                            pFixtures[counter].Team1ID = pFixtures[counter]._homeTeam.ClubID;
                            pFixtures[counter].Team2ID = pFixtures[counter]._awayTeam.ClubID;
                            counter++;

                            pFixtures[counter]._homeTeam = _groups[i][index2]._club;
                            pFixtures[counter]._awayTeam = _groups[i][index3]._club;
                            pFixtures[counter].Team1ID = pFixtures[counter]._homeTeam.ClubID;
                            pFixtures[counter].Team2ID = pFixtures[counter]._awayTeam.ClubID;
                            counter++;
                        }
                    }

                    // 8 groups times 12 matches gives 96 group fixtures, and every one of them
                    // counts down.
                    _matchesRemaining = 96;
                    _currentRound = 3;

                    // The Europa League receives the qualifying losers and the full list of clubs
                    // already entered here.
                    CompetitionManager.EuroLeague.Initialise(losers, participants);
                }
                break;

            // Group stage: every match updates its group table and pays prize money; after the
            // last one, the top two of each group are paired for round 4.
            case 3:
                // Unlike the two-legged rounds, every group match counts down.
                _matchesRemaining--;

                CupEntry home = null;
                CupEntry away = null;

                int group = -1;
                
                // Entries are found by comparing club references, and the group index is taken
                // from the home club's position.
                for (int i = 0; i < _groups.Length; i++)
                {
                    for (int j = 0; j < _groups[i].Length; j++)
                    {
                        if (_groups[i][j]._club == fixture._homeTeam)
                        {
                            home = _groups[i][j];
                            group = i;
                        }
                        else if (_groups[i][j]._club == fixture._awayTeam)
                        {
                            away = _groups[i][j];
                        }
                    }
                }

                home._info.played++;
                home._info.goalsFor += fixture._homeScore;
                home._info.goalsAgainst += fixture._awayScore;

                away._info.played++;
                away._info.goalsFor += fixture._awayScore;
                away._info.goalsAgainst += fixture._homeScore;

                if (fixture._homeScore > fixture._awayScore)
                {
                    home._info.won++;
                    home._info.points += 3;

                    away._info.lost++;

                    // Prize money for a group match is 1,000,000 to the winner, or 500,000 to each
                    // club after a draw.
                    fixture._homeTeam._financeController.GrantAwardMoney(1000000);
                }
                else if (fixture._homeScore == fixture._awayScore)
                {
                    home._info.drawn++;
                    home._info.points += 1;

                    away._info.drawn++;
                    away._info.points += 1;

                    fixture._homeTeam._financeController.GrantAwardMoney(500000);
                    fixture._awayTeam._financeController.GrantAwardMoney(500000);
                }
                else
                {
                    home._info.lost++;

                    away._info.won++;
                    away._info.points += 3;

                    fixture._awayTeam._financeController.GrantAwardMoney(1000000);
                }

                home._info.goalDiff = home._info.goalsFor - home._info.goalsAgainst;
                away._info.goalDiff = away._info.goalsFor - away._info.goalsAgainst;

                // Only the affected group is re-sorted, using the same points, goal difference and
                // goals scored order as Load.
                _groups[group] = _groups[group].OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).ThenByDescending(c => c._info.goalsFor).ToArray();

                // All 96 group matches have been played: group winners and runners-up go through,
                // and the user's club gets a message for its finishing place.
                if (_matchesRemaining == 0)
                {
                    Club my = GameController.Instance.GetMyClub();

                    List<Club> firsts = new List<Club>();
                    List<Club> seconds = new List<Club>();

                    for(int i = 0; i < _groups.Length; i++)
                    {
                        firsts.Add(_groups[i][0]._club);
                        seconds.Add(_groups[i][1]._club);

                        if (_groups[i][0]._club == my || _groups[i][1]._club == my)
                        {
                            // A top-two finish shows the knockout qualification message; third and
                            // fourth place get their own messages below.
                            PanelManager.Instance.ShowTickerTapeMessage(my, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockOutQual, null, I2.Loc.ScriptLocalization.ButtonOkay);
                        }
                        else if (_groups[i][2]._club == my)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(my, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFailUEFAQual, null, I2.Loc.ScriptLocalization.ButtonOkay);
                        }
                        else if (_groups[i][3]._club == my)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(my, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFail, null, I2.Loc.ScriptLocalization.ButtonOkay);
                        }
                    }

                    List<Fixture> pFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 4).OrderBy(f => f._matchDate).ToList();

                    // Group winner i hosts the first leg against the first unused runner-up from a
                    // different group and a different country. Example: with an English winner of
                    // group 0, an English runner-up in group 1 and an Italian one in group 2,
                    // group 2's runner-up is chosen.
                    for (int i = 0; i < 8; i++)
                    {
                        pFixtures[i]._homeTeam = firsts[i];
                        for (int j = 0; j < 8; j++)
                        {
                            if (j != i)
                            {
                                if (seconds[j] != null && seconds[j].Country != firsts[i].Country)
                                {
                                    pFixtures[i]._awayTeam = seconds[j];
                                    // A null marks a runner-up as already paired, so no runner-up
                                    // is used twice.
                                    seconds[j] = null;
                                    break;
                                }
                            }
                        }
                        // If no runner-up passes both checks, the first unused one is taken
                        // without checking its group or country.
                        if (pFixtures[i]._awayTeam == null)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if(seconds[j] != null)
                                {
                                    pFixtures[i]._awayTeam = seconds[j];
                                    seconds[j] = null;
                                    break;
                                }
                            }
                        }
                        pFixtures[i].Team1ID = pFixtures[i]._homeTeam.ClubID;
                        pFixtures[i].Team2ID = pFixtures[i]._awayTeam.ClubID;
                        pFixtures[i].Replay = -1;


                        // Fixture i + 8 is the second leg, hosted by the runner-up and linked to
                        // the first leg through Replay.
                        pFixtures[i + 8].Replay = pFixtures[i].GameID;
                        pFixtures[i + 8]._homeTeam = pFixtures[i]._awayTeam;
                        pFixtures[i + 8]._awayTeam = pFixtures[i]._homeTeam;
                        pFixtures[i + 8].Team1ID = pFixtures[i]._awayTeam.ClubID;
                        pFixtures[i + 8].Team2ID = pFixtures[i]._homeTeam.ClubID;

                        // Every club that reaches the knockout stage receives 2,000,000.
                        pFixtures[i]._homeTeam._financeController.GrantAwardMoney(2000000);
                        pFixtures[i]._awayTeam._financeController.GrantAwardMoney(2000000);
                    }

                    _currentRound = 4;
                    // Eight two-legged ties are outstanding in round 4.
                    _matchesRemaining = 8;
                }

                break;
            // Knockout rounds 4 to 6 share one handler: when the last second leg is reported,
            // winners are found on aggregate and drawn into the next round's fixtures.
            case 4:
            case 5:
            case 6:
                if(fixture.Replay >= 0)
                {
                    _matchesRemaining--;
                }

                if (_matchesRemaining == 0)
                {
                    List<Club> participants = new List<Club>();

                    // Only played fixtures of this round are fetched, and among them the second
                    // legs are the ones with Replay set.
                    List<Fixture> pFixtures2 = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == fixture.Round && f._played == true);
                    List<Fixture> pFixturesLeg2 = pFixtures2.FindAll(f => f.Replay >= 0);

                    // Every tie must have both legs played: for example, 16 played fixtures need
                    // exactly 8 second legs, otherwise it throws.
                    if (pFixturesLeg2.Count != pFixtures2.Count / 2)
                    {
                        throw new System.Exception("Leg count does not match up in " + _displayName + " round " + fixture.Round);
                    }

                    Fixture optA = null;
                    int hGoals = 0;
                    int aGoals = 0;
                    for (int i = 0; i < pFixturesLeg2.Count; i++)
                    {
                        // The first leg is looked up among the played fixtures; if it is missing,
                        // the code throws rather than guess a winner.
                        optA = pFixtures2.FirstOrDefault(f => f.GameID == pFixturesLeg2[i].Replay);

                        if (optA != null)
                        {
                            // hGoals is the first-leg home club's goals over both legs, the same
                            // sum used in rounds 1 and 2; a level total throws.
                            hGoals = optA._homeScore + pFixturesLeg2[i]._awayScore;
                            aGoals = optA._awayScore + pFixturesLeg2[i]._homeScore;
                            if (hGoals > aGoals)
                            {
                                participants.Add(optA._homeTeam);
                            }
                            else if (aGoals > hGoals)
                            {
                                participants.Add(optA._awayTeam);
                            }
                            else
                            {
                                throw new System.Exception("Winner not decided in a leg of " + _displayName + " round " + fixture.Round);
                            }
                        }
                        else
                        {
                            throw new System.Exception("Corresponding first leg doesn't exist in " + _displayName + " round " + fixture.Round);
                        }
                    }

                    List<Fixture> pFixturesFinal = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == fixture.Round + 1).OrderBy(f => f._matchDate).ToList();
                    bool final = false;
                    // true when the next round has one fixture per qualifier, which means it is
                    // two-legged. Example: 8 winners from round 4 and 8 round 5 fixtures give 4
                    // ties; 2 winners and 1 round 7 fixture give a single final.
                    if(pFixturesFinal.Count == participants.Count)
                    {
                        final = true;
                    }
                    // The draw is fully random, with no seeding or country rule.
                    Utils.Shuffle(participants);
                    if (final)
                    {
                        // Example: 8 fixtures give 4 ties; qualifiers 0 and 1 meet in fixture 0,
                        // and its second leg is fixture 4 with the venues reversed.
                        int numLegs = pFixturesFinal.Count / 2;

                        for(int i = 0; i < numLegs; i++)
                        {
                            pFixturesFinal[i]._homeTeam = participants[i * 2];
                            pFixturesFinal[i].Team1ID = pFixturesFinal[i]._homeTeam.ClubID;
                            pFixturesFinal[i]._awayTeam = participants[(i * 2) + 1];
                            pFixturesFinal[i].Team2ID = pFixturesFinal[i]._awayTeam.ClubID;

                            pFixturesFinal[i + numLegs].Replay = pFixturesFinal[i].GameID;
                            pFixturesFinal[i + numLegs]._homeTeam = pFixturesFinal[i]._awayTeam;
                            pFixturesFinal[i + numLegs]._awayTeam = pFixturesFinal[i]._homeTeam;
                            pFixturesFinal[i + numLegs].Team1ID = pFixturesFinal[i]._awayTeam.ClubID;
                            pFixturesFinal[i + numLegs].Team2ID = pFixturesFinal[i]._homeTeam.ClubID;

                        }
                        _matchesRemaining = numLegs;
                    }
                    else
                    {
                        // In single-match rounds the qualifiers are paired 0 v 1, 2 v 3 and so on,
                        // one fixture each, so the fixture count must be half the number of
                        // qualifiers.
                        for (int i = 0; i < pFixturesFinal.Count; i++)
                        {
                            pFixturesFinal[i]._homeTeam = participants[i * 2];
                            pFixturesFinal[i].Team1ID = pFixturesFinal[i]._homeTeam.ClubID;
                            pFixturesFinal[i]._awayTeam = participants[(i * 2) + 1];
                            pFixturesFinal[i].Team2ID = pFixturesFinal[i]._awayTeam.ClubID;
                        }

                        _currentRound++;
                        _matchesRemaining = pFixturesFinal.Count;
                    }

                    // Each club that advances receives prize money for the round it has just won:
                    // 3,000,000 after round 4, 4,000,000 after round 5 and 5,000,000 after round
                    // 6.
                    for(int i = 0; i < participants.Count; i++)
                    {
                        switch(fixture.Round)
                        {
                            case 4:
                                participants[i]._financeController.GrantAwardMoney(3000000);
                                break;
                            case 5:
                                participants[i]._financeController.GrantAwardMoney(4000000);
                                break;
                            case 6:
                                participants[i]._financeController.GrantAwardMoney(5000000);
                                break;
                        }
                    }

                }
                break;
            // Final: records the winner and pays prize money, then triggers a newspaper story or
            // the user's rewards and achievements.
            case 7:
            {
                UnityEngine.Debug.Log("Champions League Winner is " + fixture.GetWinner().ClubName);
                // The stored winner id is read by Initialise and ReportMatchResult next season to
                // seed the holder and shift qualification ranks.
                DataManager.Instance.CurrentUser.champsWinner = fixture.GetWinner().ClubID;

                // The winner receives 10,500,000 and the runner-up 6,500,000.
                fixture.GetWinner()._financeController.GrantAwardMoney(10500000);
                fixture.GetLoser()._financeController.GrantAwardMoney(6500000);

                Club my = GameController.Instance.GetMyClub();

                // A newspaper story about the winner is queued only when the user's club did not
                // play in the final.
                if (fixture.GetWinner() != null && fixture.GetWinner() != my && fixture.GetLoser() != my)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, fixture.GetWinner().ClubID, fixture.CompetitionID);
                }

                // A user win counts as a cup win, adds a reward and unlocks achievements; the
                // treble check is nested, so it needs both a league title and a domestic cup.
                if(fixture.GetWinner() == my)
                {
                    DataManager.Instance.CurrentUser.IncreaseCupWins();
                    RewardsList.NewReward(Reward.RewardType.WinChampionsLeague);

                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinChampionsLeague);
                    if (my.HasWonLeague())
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinLeagueAndCupDouble);
                        if (my.HasWonDomesticCup())
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.DoTheTreble); 
                        }
                    }
                }
                break;
            }
        }
    }
    #endregion

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
