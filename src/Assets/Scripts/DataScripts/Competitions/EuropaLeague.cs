/*
 * Runs the Europa League through a season. Initialise gathers 48 entrants, seeds four pots by club
 * rating, draws twelve groups and writes the clubs into the pre-made round-1 fixtures.
 * ReportMatchResult then keeps the group tables and prize money up to date. Once the last group
 * game is in, it draws the last 32 from group winners, runners-up and Champions League
 * third-placed clubs. Each later round is filled from the aggregate winners of the round before.
 * _currentRound and _matchesRemaining are the shared state that marks the end of a round. Load
 * rebuilds them, and the group tables, from saved fixtures, relying on the fixture order used when
 * the groups were drawn.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Europa League ("UEFA_2"): 48 clubs in 12 groups of four (round 1), then two-legged knock-outs from the
/// last 32 (round 2, joined by the Champions League's third-placed clubs) to the semi-finals (round 5), and a one-off final (round 6).
/// Its fixtures are made empty by FixtureGenerator and filled here; on load the groups are rebuilt from the played fixtures.
/// </summary>
public class EuropaLeague : Competition
{
    /// <summary>
    /// Key used to fetch this competition's fixtures from FixtureManager.
    /// </summary>
    private const string ID = "UEFA_2";
    private const int GroupCount = 12;
    /// <summary>
    /// Rounds 2 to 5 are two-legged ties. This round is the single final match, handled by
    /// FinalPlayed.
    /// </summary>
    private const int FinalRound = 6;

    /// <summary>
    /// In round 1 this counts group games left. In knock-out rounds it counts ties, since only
    /// second legs decrement it. Reaching zero triggers the next draw.
    /// </summary>
    private int _matchesRemaining = 0;
    private int _currentRound = 0;

    /// <summary>
    /// After SortGroup, slot 0 holds the group leader and slot 1 the runner-up, which
    /// DrawLastThirtyTwo relies on.
    /// </summary>
    private CupEntry[][] _groups = new CupEntry[GroupCount][];

    public EuropaLeague()
    {
        _compID = ID;
        for (int g = 0; g < _groups.Length; g++)
        {
            _groups[g] = new CupEntry[4];
        }
    }

    public int GetCurrentRound()
    {
        return _currentRound;
    }

    public CupEntry[] GetGroup(int index)
    {
        return _groups[index];
    }

    /// <summary>
    /// Start of a new season: the draw has not been made yet
    /// </summary>
    public void Clear()
    {
        for (int x = 0; x < _groups.Length; x++)
        {
            for (int y = 0; y < _groups[x].Length; y++)
            {
                _groups[x][y] = null;
            }
        }

        _matchesRemaining = 0;
        _currentRound = 0;
        SetNames();
    }

    private void SetNames()
    {
        _displayName = I2.Loc.ScriptLocalization.EuropaLeague;
        _displayNameShort = "Euro";
    }

    /// <summary>
    /// Called by the Champions League when its qualifying is over: its losers enter the group stage,
    /// the clubs already in the Champions League (participants) are left out, the other places go to the
    /// best placed league clubs and to the champions of the countries without a league.
    /// </summary>
    public void Initialise(List<Club> losers, List<Club> participants)
    {
        // Resets the groups, round and counter before the new draw.
        Clear();

        // Last season's winners, stored on the user as ids, are kept out of the league places and
        // the fill-in pool. If no club has the id, FirstOrDefault gives null and nobody is
        // excluded.
        Club champWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.champsWinner);
        Club uefaWinner = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == DataManager.Instance.CurrentUser.uefaWinner);

        List<Club> entrants = new List<Club>();
        // Null and duplicate losers are skipped, so each club enters once.
        for (int i = 0; i < losers.Count; i++)
        {
            if (losers[i] != null && !entrants.Contains(losers[i]))
            {
                entrants.Add(losers[i]);
            }
        }

        // Number of places per country's top division, 24 in all, e.g. England adds 3 clubs.
        Dictionary<Country, int> europaPlaces = new Dictionary<Country, int>();
        europaPlaces.Add(Country.England, 3);
        europaPlaces.Add(Country.Spain, 3);
        europaPlaces.Add(Country.Germany, 3);
        europaPlaces.Add(Country.Italy, 3);
        europaPlaces.Add(Country.France, 3);
        europaPlaces.Add(Country.Russia, 2);
        europaPlaces.Add(Country.Portugal, 2);
        europaPlaces.Add(Country.Netherlands, 2);
        europaPlaces.Add(Country.Turkey, 2);
        europaPlaces.Add(Country.Scotland, 1);

        foreach (var pair in europaPlaces)
        {
            League league = CompetitionManager.GetLeague(pair.Key, 1);
            if (league == null)
            {
                continue;
            }

            // Clubs are taken in last season's finishing order, skipping any already in either
            // competition. If ranks 1 to 4 are Champions League participants, ranks 5, 6 and 7
            // take England's three places.
            List<Club> leagueClubs = league.GetLeagueTable().OrderBy(c => c._lastSeasonRank).ToList();
            int added = 0;
            for (int i = 0; i < leagueClubs.Count && added < pair.Value; i++)
            {
                if (!participants.Contains(leagueClubs[i]) && !entrants.Contains(leagueClubs[i]) && leagueClubs[i] != champWinner && leagueClubs[i] != uefaWinner)
                {
                    entrants.Add(leagueClubs[i]);
                    added++;
                }
            }
        }

        List<Country> otherCountries = new List<Country>();
        otherCountries.Add(Country.Belgium);
        otherCountries.Add(Country.Ukraine);
        otherCountries.Add(Country.Poland);
        otherCountries.Add(Country.Croatia);
        otherCountries.Add(Country.Czech_Republic);
        otherCountries.Add(Country.Sweden);
        otherCountries.Add(Country.Switzerland);
        otherCountries.Add(Country.Wales);
        otherCountries.Add(Country.ROI);
        otherCountries.Add(Country.Greece);
        otherCountries.Add(Country.Austria);
        otherCountries.Add(Country.Serbia);
        otherCountries.Add(Country.Romania);
        otherCountries.Add(Country.Denmark);

        List<Club> otherClubs = DataManager.Instance.Clubs.FindAll(c => otherCountries.Contains(c.Country) && !participants.Contains(c) && !entrants.Contains(c) && c != champWinner && c != uefaWinner);
        // OrderBy is a stable sort, so shuffling first makes clubs with equal last-season ranks
        // come out in random order.
        Utils.Shuffle(otherClubs);
        otherClubs = otherClubs.OrderBy(c => c._lastSeasonRank).ToList();

        // The draw needs exactly 48 clubs. This check makes sure the fill-in loop below cannot run
        // off the end of otherClubs.
        if (entrants.Count + otherClubs.Count < GroupCount * 4)
        {
            throw new System.Exception("Not enough valid clubs for the Europa League group stage");
        }

        int index = 0;
        // Tops up from the ranked pool until there are 48 entrants.
        while (entrants.Count < GroupCount * 4)
        {
            entrants.Add(otherClubs[index]);
            index++;
        }

        // seed four pots of twelve by club rating, then draw the groups keeping clubs of one country apart
        entrants = entrants.OrderByDescending(c => c.GetClubRating()).ToList();
        // Pot 0 holds the twelve highest-rated entrants and pot 3 the twelve lowest. Each pot is
        // shuffled so groups are drawn at random within it.
        List<Club>[] pots = new List<Club>[4];
        for (int i = 0; i < pots.Length; i++)
        {
            pots[i] = entrants.GetRange(i * GroupCount, GroupCount);
            Utils.Shuffle(pots[i]);
        }

        for (int i = 0; i < _groups.Length; i++)
        {
            for (int j = 0; j < pots.Length; j++)
            {
                // Takes the first club in the pot whose country differs from every club already in
                // this group, falling back to the pot's last club if none does. Example: with
                // English and Spanish clubs in slots 0 and 1, a pot-2 list of [English, Italian,
                // …] yields the Italian club.
                int pick = pots[j].Count - 1;
                for (int z = 0; z < pots[j].Count; z++)
                {
                    bool sameCountry = false;
                    for (int a = 0; a < j; a++)
                    {
                        // Only slots 0 to j-1 are checked, and these are filled because pots are
                        // placed in order.
                        if (_groups[i][a]._club.Country == pots[j][z].Country)
                        {
                            sameCountry = true;
                        }
                    }

                    if (!sameCountry)
                    {
                        pick = z;
                        break;
                    }
                }

                _groups[i][j] = new CupEntry(pots[j][pick]);
                pots[j].RemoveAt(pick);
            }
        }

        // Fixtures are sorted by date and then GameID. Load sorts the same way to read the groups
        // back.
        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(ID).FindAll(f => f.Round == 1).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
        // Each group of four plays every pair home and away, which is 12 games, so 144 fixtures in
        // all.
        if (fixtures.Count != GroupCount * 12)
        {
            throw new System.Exception("Incorrect number of Fixtures found for Europa League group stage");
        }

        // six match days, two games per group on each
        int[,] order = new int[,] { { 0, 1, 2, 3 }, { 0, 2, 1, 3 }, { 0, 3, 1, 2 }, { 1, 0, 3, 2 }, { 2, 0, 3, 1 }, { 3, 0, 2, 1 } };
        // Each row of order lists two pairings by group slot, e.g. row 0 plays slot 0 v 1 and slot
        // 2 v 3. Across the six rows every pair meets once at each ground. On day 0, group i's
        // games take fixtures 2i and 2i+1.
        int counter = 0;
        for (int d = 0; d < 6; d++)
        {
            for (int i = 0; i < _groups.Length; i++)
            {
                SetTeams(fixtures[counter], _groups[i][order[d, 0]]._club, _groups[i][order[d, 1]]._club);
                counter++;
                SetTeams(fixtures[counter], _groups[i][order[d, 2]]._club, _groups[i][order[d, 3]]._club);
                counter++;
            }
        }

        // 144 group games to report before the last-32 draw.
        _matchesRemaining = fixtures.Count;
        _currentRound = 1;
    }

    /// <summary>
    /// Sets both the club references and the ids. Load and KnockoutRoundComplete read both.
    /// </summary>
    private void SetTeams(Fixture fixture, Club home, Club away)
    {
        fixture._homeTeam = home;
        fixture._awayTeam = away;
        fixture.Team1ID = home.ClubID;
        fixture.Team2ID = away.ClubID;
    }

    /// <summary>
    /// Rebuilds the round, the matches left in it and the group tables from the saved fixtures
    /// </summary>
    public void Load()
    {
        SetNames();

        List<Fixture> fixturesAll = FixtureManager.GetAllFixturesForCompetition(ID).OrderBy(f => f._matchDate).ToList();

        // The current round is the round of the earliest unplayed fixture that already has teams.
        // If that fixture has no teams yet, the loop stops with the round still 0.
        _currentRound = 0;
        for (int i = 0; i < fixturesAll.Count; i++)
        {
            if (!fixturesAll[i]._played)
            {
                if (fixturesAll[i]._homeTeam != null)
                {
                    _currentRound = fixturesAll[i].Round;
                }
                break;
            }
        }
        // Every fixture played means the final is over, so the round is set to the final.
        if (_currentRound == 0 && fixturesAll.Count > 0 && fixturesAll[fixturesAll.Count - 1]._played)
        {
            _currentRound = FinalRound;
        }

        List<Fixture> round = fixturesAll.FindAll(f => f.Round == _currentRound);
        // Knock-out rounds count only unplayed second legs, as ReportMatchResult does. For
        // example, 16 ties with 5 second legs played leaves 11.
        if (round.Exists(f => f.Replay >= 0))
        {
            _matchesRemaining = round.FindAll(f => !f._played && f.Replay >= 0).Count;
        }
        else
        {
            _matchesRemaining = round.FindAll(f => !f._played).Count;
        }

        List<Fixture> fixturesGroup = fixturesAll.FindAll(f => f.Round == 1).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
        // Returns here if the group stage has not been drawn, leaving the groups empty.
        if (fixturesGroup.Count < GroupCount * 2 || fixturesGroup[0]._homeTeam == null)
        {
            return;
        }

        Dictionary<int, CupEntry> entries = new Dictionary<int, CupEntry>();
        for (int i = 0; i < _groups.Length; i++)
        {
            // Reads the four slots back from group i's day-0 fixtures as Initialise wrote them.
            // Fixture 2i gives slots 0 and 1, and fixture 2i+1 gives slots 2 and 3.
            int first = i * 2;
            _groups[i][0] = new CupEntry(fixturesGroup[first]._homeTeam);
            _groups[i][1] = new CupEntry(fixturesGroup[first]._awayTeam);
            _groups[i][2] = new CupEntry(fixturesGroup[first + 1]._homeTeam);
            _groups[i][3] = new CupEntry(fixturesGroup[first + 1]._awayTeam);

            for (int j = 0; j < 4; j++)
            {
                // Keyed by ClubID so saved results can be matched through Team1ID and Team2ID.
                entries.Add(_groups[i][j]._club.ClubID, _groups[i][j]);
            }
        }

        for (int i = 0; i < fixturesGroup.Count; i++)
        {
            if (fixturesGroup[i]._played)
            {
                AddGroupResult(entries[fixturesGroup[i].Team1ID], entries[fixturesGroup[i].Team2ID], fixturesGroup[i]);
            }
        }

        for (int i = 0; i < _groups.Length; i++)
        {
            SortGroup(i);
        }
    }

    /// <summary>
    /// A win is worth 3 points and a draw 1. Goal difference is recomputed from the running totals
    /// rather than adjusted.
    /// </summary>
    private void AddGroupResult(CupEntry home, CupEntry away, Fixture fixture)
    {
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
        }
        else if (fixture._homeScore == fixture._awayScore)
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

        home._info.goalDiff = home._info.goalsFor - home._info.goalsAgainst;
        away._info.goalDiff = away._info.goalsFor - away._info.goalsAgainst;
    }

    private void SortGroup(int group)
    {
        // Ranks by points, then goal difference, then goals scored. Clubs level on all three keep
        // their previous order because OrderBy is stable.
        _groups[group] = _groups[group].OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).ThenByDescending(c => c._info.goalsFor).ToArray();
    }

    /// <summary>
    /// Records a result: group tables in round 1, ties in the knock-out rounds, and draws the next round once one is complete
    /// </summary>
    public override void ReportMatchResult(Fixture fixture)
    {
        switch (fixture.Round)
        {
            case 1:
                ReportGroupResult(fixture);
                break;
            case 2:
            case 3:
            case 4:
            case 5:
                // First legs pass through without changing the counter, so a round ends only when
                // its last second leg is reported.
                if (fixture.Replay >= 0)
                {
                    _matchesRemaining--;
                }
                if (_matchesRemaining == 0)
                {
                    KnockoutRoundComplete(fixture.Round);
                }
                break;
            case FinalRound:
                FinalPlayed(fixture);
                break;
        }
    }

    private void ReportGroupResult(Fixture fixture)
    {
        _matchesRemaining--;

        CupEntry home = null;
        CupEntry away = null;
        int group = -1;
        // Scans every group for both clubs. The group index comes from the home club, and both
        // clubs are in the same group.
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

        AddGroupResult(home, away, fixture);

        // The winner earns 500,000; in a draw, each club earns 250,000.
        if (fixture._homeScore > fixture._awayScore)
        {
            fixture._homeTeam._financeController.GrantAwardMoney(500000);
        }
        else if (fixture._homeScore == fixture._awayScore)
        {
            fixture._homeTeam._financeController.GrantAwardMoney(250000);
            fixture._awayTeam._financeController.GrantAwardMoney(250000);
        }
        else
        {
            fixture._awayTeam._financeController.GrantAwardMoney(500000);
        }

        SortGroup(group);

        if (_matchesRemaining == 0)
        {
            DrawLastThirtyTwo();
        }
    }

    /// <summary>
    /// Group winners (and the best Champions League third-placed clubs) are seeded and play the second leg at home
    /// against the runners-up and the other Champions League third-placed clubs
    /// </summary>
    private void DrawLastThirtyTwo()
    {
        List<Club> seeded = new List<Club>();
        List<Club> unseeded = new List<Club>();
        for (int i = 0; i < _groups.Length; i++)
        {
            // Group winners are seeded and runners-up unseeded. Third- and fourth-placed clubs go
            // out.
            seeded.Add(_groups[i][0]._club);
            unseeded.Add(_groups[i][1]._club);
        }

        List<CupEntry> thirds = new List<CupEntry>();
        // Takes the third-placed club, slot 2, from each of eight Champions League groups,
        // skipping groups that are missing.
        for (int i = 0; i < 8; i++)
        {
            CupEntry[] clGroup = CompetitionManager.GetChampionsLeagueGroup(i);
            if (clGroup != null && clGroup[2] != null)
            {
                thirds.Add(clGroup[2]);
            }
        }
        thirds = thirds.OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).ThenByDescending(c => c._info.goalsFor).ToList();
        for (int i = 0; i < thirds.Count; i++)
        {
            // The better half of the third-placed clubs is seeded. With 8 of them, 12 + 4 = 16
            // clubs are seeded and 16 unseeded.
            if (i < thirds.Count / 2)
            {
                seeded.Add(thirds[i]._club);
            }
            else
            {
                unseeded.Add(thirds[i]._club);
            }
        }

        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(ID).FindAll(f => f.Round == 2).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
        // The first half of the sorted round-2 fixtures are first legs and the second half their
        // return games, so 32 fixtures make 16 ties.
        int ties = fixtures.Count / 2;
        if (seeded.Count < ties || unseeded.Count < ties)
        {
            throw new System.Exception("Not enough clubs for the Europa League round of 32");
        }

        Utils.Shuffle(seeded);
        Utils.Shuffle(unseeded);

        for (int i = 0; i < ties; i++)
        {
            // Takes the first unseeded club from another country, or the first unseeded club if
            // every one shares the seeded club's country.
            int pick = unseeded.FindIndex(c => c.Country != seeded[i].Country);
            if (pick < 0)
            {
                pick = 0;
            }
            // The seeded club plays away first and hosts the second leg.
            Club away = seeded[i];
            Club home = unseeded[pick];
            unseeded.RemoveAt(pick);

            fixtures[i].Replay = -1;
            SetTeams(fixtures[i], home, away);
            // The second leg's Replay holds its first leg's GameID. Replay -1 marks first legs;
            // KnockoutRoundComplete pairs legs through this link, and the counters count only
            // fixtures with Replay >= 0.
            fixtures[i + ties].Replay = fixtures[i].GameID;
            SetTeams(fixtures[i + ties], away, home);

            // Both clubs earn 1,000,000 for reaching the last 32.
            home._financeController.GrantAwardMoney(1000000);
            away._financeController.GrantAwardMoney(1000000);
        }

        _currentRound = 2;
        _matchesRemaining = ties;
    }

    private void KnockoutRoundComplete(int roundIndex)
    {
        List<Fixture> played = FixtureManager.GetAllFixturesForCompetition(ID).FindAll(f => f.Round == roundIndex && f._played);
        // Second legs are the fixtures whose Replay holds a GameID, i.e. Replay >= 0.
        List<Fixture> secondLegs = played.FindAll(f => f.Replay >= 0);

        List<Club> winners = new List<Club>();
        for (int i = 0; i < secondLegs.Count; i++)
        {
            Fixture firstLeg = played.FirstOrDefault(f => f.GameID == secondLegs[i].Replay);
            if (firstLeg == null)
            {
                throw new System.Exception("Corresponding first leg doesn't exist in " + _displayName + " round " + roundIndex);
            }

            // Aggregate from the first-leg home club's side: its home score plus its second-leg
            // away score. Example: 2-1 and then 1-1 gives 3 v 2, so the first-leg home club goes
            // through.
            int homeGoals = firstLeg._homeScore + secondLegs[i]._awayScore;
            int awayGoals = firstLeg._awayScore + secondLegs[i]._homeScore;
            if (homeGoals > awayGoals)
            {
                winners.Add(firstLeg._homeTeam);
            }
            else if (awayGoals > homeGoals)
            {
                winners.Add(firstLeg._awayTeam);
            }
            else
            {
                // A level aggregate stops the round with an exception, so second-leg results
                // reported here must already produce a winner.
                throw new System.Exception("Winner not decided in a leg of " + _displayName + " round " + roundIndex);
            }
        }

        for (int i = 0; i < winners.Count; i++)
        {
            // The prize grows with the round: 500,000 × round, e.g. 1,500,000 for winning a
            // round-3 tie.
            winners[i]._financeController.GrantAwardMoney(500000 * roundIndex);
        }

        List<Fixture> next = FixtureManager.GetAllFixturesForCompetition(ID).FindAll(f => f.Round == roundIndex + 1).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
        Utils.Shuffle(winners);

        // When the next round has one fixture per winner it is two-legged, e.g. 8 winners and 8
        // fixtures make 4 ties. Otherwise it is the final, where 2 winners fill 1 fixture.
        if (next.Count == winners.Count)
        {
            // two legs
            int ties = next.Count / 2;
            for (int i = 0; i < ties; i++)
            {
                next[i].Replay = -1;
                SetTeams(next[i], winners[i * 2], winners[(i * 2) + 1]);
                next[i + ties].Replay = next[i].GameID;
                SetTeams(next[i + ties], winners[(i * 2) + 1], winners[i * 2]);
            }
            _matchesRemaining = ties;
        }
        else
        {
            // one-off final
            for (int i = 0; i < next.Count; i++)
            {
                next[i].Replay = -1;
                SetTeams(next[i], winners[i * 2], winners[(i * 2) + 1]);
            }
            _matchesRemaining = next.Count;
        }

        // Later reports match fixtures by their own round, not this field; this field is used by
        // GetCurrentRound.
        _currentRound = roundIndex + 1;
    }

    private void FinalPlayed(Fixture fixture)
    {
        _matchesRemaining = 0;

        // Without a winner, no prizes, records or news are given.
        Club winner = fixture.GetWinner();
        Club loser = fixture.GetLoser();
        if (winner == null)
        {
            return;
        }

        Debug.Log("Europa League Winner is " + winner.ClubName);
        // Stored so that next season's Initialise leaves this club out of the league places.
        DataManager.Instance.CurrentUser.uefaWinner = winner.ClubID;

        winner._financeController.GrantAwardMoney(8500000);
        loser._financeController.GrantAwardMoney(4500000);

        Club my = GameController.Instance.GetMyClub();
        // Headline news is set only when the user's club was not in the final.
        if (winner != my && loser != my)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, winner.ClubID, fixture.CompetitionID);
        }

        if (winner == my)
        {
            DataManager.Instance.CurrentUser.IncreaseCupWins();
            RewardsList.NewReward(Reward.RewardType.WinMajorCup, 0);
        }
    }
}
