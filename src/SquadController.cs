/*
 * Manages one club's players: the full roster, the players it has loaned out, the match-day
 * selection held in a MatchSquad, and a snapshot of the last match lineup. Initialise must run
 * first, because it binds the parent club and gathers that club's players from DataManager, and
 * almost every other method reads _parentClub and _allPlayers. For matches, AutoSelectSquad fills
 * the MatchSquad, StoreMatchLineup snapshots it, and PostMatchUpdate applies sharpness, season
 * stats and card suspensions. The transfer and contract methods first sort players into squad
 * statuses, then list, renew or release them, or raise a PlayerSearchRequest. Hire, Loan,
 * RetrieveLoan and ReleasePlayer move a player between two clubs' controllers, so that both
 * rosters and both sets of loan wage accounting change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each instance belongs to one Club, which is set in Initialise. Controllers of different clubs
/// call into each other: Hire releases the player from the selling club, Loan registers the player
/// with the owning club's LoanOutPlayer, and RetrieveLoan calls the borrowing club's ReturnLoanee.
/// Because of this, a change to one side of a move usually needs a matching change on the other
/// side.
/// </summary>
public class SquadController
{
    /// <summary>
    /// This is the selection that AutoSelectSquad fills. Each picked player gets _squadRef pointing
    /// back to it. GetActiveSquadRating builds the selection on demand when _initialised is still
    /// false.
    /// </summary>
    private MatchSquad _matchSquad = new MatchSquad();
    /// <summary>
    /// Holds the available players left over after AutoSelectSquad has chosen the starters and
    /// reserves. Each selection replaces the list outright; nothing is merged.
    /// </summary>
    private List<Player> _backupPlayers = new List<Player>();
    /// <summary>
    /// Holds every player currently registered at this club, including players loaned in, who
    /// answer true to IsOnLoan. Players loaned out to other clubs are moved from here into
    /// _loanedOut.
    /// </summary>
    private List<Player> _allPlayers = new List<Player>();
    /// <summary>
    /// Holds players this club owns who are currently playing for another club. Loan adds to it,
    /// RetrieveLoan and RetrieveLoans remove from it, and ReregisterLoan rebuilds it after loading.
    /// </summary>
    private List<Player> _loanedOut = new List<Player>();
    /// <summary>
    /// Holds the lineup snapshot taken by StoreMatchLineup, which PostMatchUpdate reads after the
    /// match. The eleven list is replaced with a new list each time, while the subs list is cleared
    /// and refilled in place.
    /// </summary>
    private List<Player> _lastStartingEleven = new List<Player>();
    private List<Player> _lastStartingSubs = new List<Player>();
    private Club _parentClub;
    /// <summary>
    /// At most one transfer search can be pending. SetActiveSearch only fills an empty slot,
    /// ClearActiveSearch empties it, and TransferWindowUpdate returns early while a search is
    /// pending.
    /// </summary>
    private PlayerSearchRequest _activeSearch;
    /// <summary>
    /// ExtendTopPlayerDeals picks one of these multipliers at random when an AI club renews a top
    /// player. For example, a wage of 10000 becomes 12000, 13500 or 15000.
    /// </summary>
    private float[] topPlayerWageIncreases = new float[] { 1.2f, 1.35f, 1.5f };

    public List<Player> GetLastStartingEleven()
    {
        // Returns the stored list itself rather than a copy, so callers see later changes made by
        // StoreMatchLineup.
        return _lastStartingEleven;
    }

    public List<Player> GetLastStartingSubs()
    {
        return _lastStartingSubs;
    }

    /// <summary>
    /// Call this before the match is played. It snapshots the current selection and wipes
    /// last-match stats, so that PostMatchUpdate afterwards sees only what happened in this match.
    /// Starters are given a start time of 0, so they count as playing from kickoff. Subs keep
    /// whatever start time ClearLastMatchStats leaves, and PostMatchUpdate compares that value
    /// against 0 to decide whether they came on.
    /// </summary>
    public void StoreMatchLineup()
    {
        // ToList copies the current starters, so later changes to _activePlayers do not alter the
        // snapshot.
        _lastStartingEleven = _matchSquad._activePlayers.ToList();
        _lastStartingSubs.Clear();
        _lastStartingSubs.AddRange(_matchSquad._reserves);

        for (int i = 0; i < _lastStartingEleven.Count; i++)
        {
            _lastStartingEleven[i].ClearLastMatchStats();
            _lastStartingEleven[i]._lastMatchStats._startTime = 0;
        }

        for (int z=0;z< _lastStartingSubs.Count;z++)
        {
            _lastStartingSubs[z].ClearLastMatchStats();
        }
    }

    /// <summary>
    /// Runs after a match. Competitive matches first update availability and count down existing
    /// suspensions, then adjust match sharpness for every player, then merge season stats and apply
    /// yellow-card bans for the snapshotted players. Because the countdown runs before new bans are
    /// issued, a ban earned in this match is not reduced straight away. Friendlies only adjust
    /// sharpness.
    /// </summary>
    public void PostMatchUpdate(bool friendlyMatch, int matchDuration)
    {
        // Friendlies skip the availability update and the suspension countdown, and later the
        // season stats and card bans as well.
        if (!friendlyMatch)
        {
            for (int i = 0; i < _allPlayers.Count; i++)
            {
                _allPlayers[i].UpdateAvailabilityStat();
                if (_allPlayers[i].IsSuspended())
                {
                    _allPlayers[i].DecrementSuspension();
                }
            }
        }

        for (int o = 0; o < _allPlayers.Count; o++)
        {
            if (_allPlayers[o]._lastMatchStats != null)
            {
                // A start time of zero or more means the player took part at some point.
                if (_allPlayers[o]._lastMatchStats._startTime >= 0)
                {
                    //player at least came on at some point
                    if (_allPlayers[o]._lastMatchStats._endTime > _allPlayers[o]._lastMatchStats._startTime)
                    {
                        // Each 600 units of time played gives one sharpness point, clamped to
                        // 0..10. For example, start 0 and end 5400 gives 9, while end 7200 gives
                        // 12, which is capped to 10.
                        _allPlayers[o].AdjustMatchSharpness(Mathf.Clamp((_allPlayers[o]._lastMatchStats._endTime - _allPlayers[o]._lastMatchStats._startTime) / 600, 0, 10));
                    }
                    else
                    {
                        //assume they played to the end cause no sub time subbed 
                        _allPlayers[o].AdjustMatchSharpness(Mathf.Clamp((matchDuration - _allPlayers[o]._lastMatchStats._startTime) / 600, 0, 10));
                    }
                }
                else
                {
                    // Players who have a stats record but did not take part lose 4 sharpness. This
                    // applies to friendlies too.
                    _allPlayers[o].AdjustMatchSharpness(-4);
                }
            }
        }

        for (int i = 0; i < _lastStartingEleven.Count; i++)
        {
            // Only competitive matches, and only players who actually took part, add to season
            // stats and can be banned.
            if (_lastStartingEleven[i] != null && _lastStartingEleven[i]._lastMatchStats._startTime >= 0 && !friendlyMatch)
            {
                _lastStartingEleven[i].UpdateSeasonStats();

                // Bans are checked only when this match brought a yellow card, and after
                // UpdateSeasonStats has added it. This way a season total that was already sitting
                // at 5 from an earlier match does not trigger a second ban. Totals of exactly 5,
                // 10 and 15 give bans of 1, 2 and 3.
                if (_lastStartingEleven[i]._lastMatchStats._yellowCards > 0)
                {
                    if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 5)
                    {
                        _lastStartingEleven[i].SuspendPlayer(1, false, 5);
                    }
                    else if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 10)
                    {
                        _lastStartingEleven[i].SuspendPlayer(2, false, 10);
                    }
                    else if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 15)
                    {
                        _lastStartingEleven[i].SuspendPlayer(3, false, 15);
                    }
                }
            }
        }

        for (int i = 0; i < _lastStartingSubs.Count; i++)
        {
            // Applies the same season-stat and yellow-card rules to the subs who came on.
            if (_lastStartingSubs[i] != null && _lastStartingSubs[i]._lastMatchStats._startTime >= 0 && !friendlyMatch)
            {
                _lastStartingSubs[i].UpdateSeasonStats();

                if (_lastStartingSubs[i]._lastMatchStats._yellowCards > 0)
                {
                    if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 5)
                    {
                        _lastStartingSubs[i].SuspendPlayer(1, false, 5);
                    }
                    else if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 10)
                    {
                        _lastStartingSubs[i].SuspendPlayer(2, false, 10);
                    }
                    else if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 15)
                    {
                        _lastStartingSubs[i].SuspendPlayer(3, false, 15);
                    }
                }
            }
        }
    }

    public int GetAverageSquadFitness()
    {
        float tempTotal = 0f;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            tempTotal += _allPlayers[i].Fitness;
        }
        // The average is truncated toward zero, so 78.9 becomes 78.
        return (int)(tempTotal / _allPlayers.Count);
    }

    public void BoostSquadFitness()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            // Injured players are left at their current fitness.
            if (!_allPlayers[i].IsInjured())
            {
                _allPlayers[i].Fitness = 100f;
            }
        }
    }

    public void BoostSquadMorale()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            // Applies a flat +20 through AdjustMorale; any bounds are left to that method.
            _allPlayers[i].AdjustMorale(20f);
        }
    }

    public void BoostSquadFitnessByAmount(float amount)
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsInjured())
            {
                // The result is capped at 100. For example, 90 plus 15 gives 100.
                _allPlayers[i].Fitness = Mathf.Min(_allPlayers[i].Fitness + amount, 100f);
            }
        }
    }

    /// <summary>
    /// Averages morale over the non-null entries and returns 0 when there are none.
    /// </summary>
    public float GetSquadMorale()
    {
        float tempTotal = 0;
        int tempCounter = 0;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                tempTotal += _allPlayers[i].Morale;
                tempCounter++;
            }
        }
        if (tempCounter > 0)
        {
            return tempTotal / tempCounter;
        }

        return 0f;
    }

    /// <summary>
    /// Averages fitness the same way GetSquadMorale averages morale. It returns a float, and
    /// returns 0 for an empty roster.
    /// </summary>
    public float GetSquadFitness()
    {
        float tempTotal = 0;
        int tempCounter = 0;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                tempTotal += _allPlayers[i].Fitness;
                tempCounter++;
            }
        }
        if (tempCounter > 0)
        {
            return tempTotal / tempCounter;
        }

        return 0f;
    }

    public void MaxSquadMorale()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                _allPlayers[i].Morale = 100f;
            }
        }
    }

    public void BoostSquadMoraleByAmount(float amount)
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                // The result is capped at 100. For example, 95 plus 10 gives 100.
                _allPlayers[i].Morale = Mathf.Min(_allPlayers[i].Morale + amount, 100f);
            }
        }
    }

    /// <summary>
    /// Moves every player's morale by the gap between the user's rating and the club rating, then
    /// clamps it to 45..85. For example, a user rating of 70 against a club rating of 60 adds 10,
    /// so morale 80 becomes 85 after the cap. A gap of -5 lifts morale 30 to the floor of 45.
    /// </summary>
    public void AdjustSquadMoraleForAnyClubMode()
    {
        float ratingDiff = DataManager.Instance.CurrentUser.GetRating() - _parentClub.GetClubRating();
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                _allPlayers[i].Morale = Mathf.Clamp(_allPlayers[i].Morale + ratingDiff, 45f, 85f);
            }
        }
    }

    /// <summary>
    /// Releases the whole roster without severance, then builds a new one at random from players
    /// with ClubID 159 whose Overall lies within min..max. It draws 1-2 keepers, 6-7 defenders, 7-8
    /// midfielders and 4-5 forwards, fewer if a pool runs short. Wages are then set relative to the
    /// new roster's average rating.
    /// </summary>
    public void RandomizeRoster(int min, int max)
    {
        // The loop runs backward because ReleasePlayer removes the player from _allPlayers.
        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            ReleasePlayer(_allPlayers[i], false);
        }

        List<Player> allNewRoster = new List<Player>();
        List<Player> specificRole = DataManager.Instance.Players.FindAll(p => p.ClubID == 159 && p.Overall >= min && p.Overall <= max);
        int randomI = 0;
        float totalP = 0f;
        
        List<Player> poolGK = specificRole.FindAll(p => p.GetRole() == PlayerRole.GoalKeeper);
        // The integer overload of Random.Range excludes its upper bound, so this gives 1 or 2.
        int totalGK = UnityEngine.Random.Range(1, 3);
        // The count is capped at the pool size, so an empty pool adds no players in that role.
        if(totalGK > poolGK.Count)
        {
            totalGK = poolGK.Count;
        }
        for (int i=0; i<totalGK; i++)
        {
            randomI = UnityEngine.Random.Range(0, poolGK.Count);
            allNewRoster.Add(poolGK[randomI]);
            totalP += poolGK[randomI].Overall;
            // Each drawn player is removed from the pool, so no player can be drawn twice.
            poolGK.RemoveAt(randomI);
        }

        List<Player> poolDF = specificRole.FindAll(p => p.GetRole() == PlayerRole.Defender);
        randomI = 0;
        // The variable totalGK is reused as the count for each later role.
        totalGK = UnityEngine.Random.Range(6, 8);
        if (totalGK > poolDF.Count)
        {
            totalGK = poolDF.Count;
        }
        for (int i = 0; i < totalGK; i++)
        {
            randomI = UnityEngine.Random.Range(0, poolDF.Count);
            allNewRoster.Add(poolDF[randomI]);
            totalP += poolDF[randomI].Overall;
            poolDF.RemoveAt(randomI);
        }

        List<Player> poolMF = specificRole.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        randomI = 0;
        totalGK = UnityEngine.Random.Range(7, 9);
        if (totalGK > poolMF.Count)
        {
            totalGK = poolMF.Count;
        }
        for (int i = 0; i < totalGK; i++)
        {
            randomI = UnityEngine.Random.Range(0, poolMF.Count);
            allNewRoster.Add(poolMF[randomI]);
            totalP += poolMF[randomI].Overall;
            poolMF.RemoveAt(randomI);
        }

        List<Player> poolFW = specificRole.FindAll(p => p.GetRole() == PlayerRole.Forward);
        randomI = 0;
        totalGK = UnityEngine.Random.Range(4, 6);
        if (totalGK > poolFW.Count)
        {
            totalGK = poolFW.Count;
        }
        for (int i = 0; i < totalGK; i++)
        {
            randomI = UnityEngine.Random.Range(0, poolFW.Count);
            allNewRoster.Add(poolFW[randomI]);
            totalP += poolFW[randomI].Overall;
            poolFW.RemoveAt(randomI);
        }

        // The threshold is the mean Overall of the new roster plus 3. It separates players who get
        // a premium wage from the rest.
        totalP /= allNewRoster.Count;
        totalP += 3;

        for (int i = 0; i < allNewRoster.Count; i++)
        {
            if(allNewRoster[i].Overall > totalP)
            {
                // Players above the threshold get average wage × 1.24..1.28 × (1 + gap ×
                // 0.10..0.11), with the last factor clamped to 0.1..3. For example, with an
                // average wage of 1000, a threshold of 70 and a player rated 75, the factor is
                // 1.5, giving about 1860-1920.
                Hire(allNewRoster[i], (int)(_parentClub._financeController.GetAverageWage() * UnityEngine.Random.Range(1.24f, 1.28f) * Mathf.Clamp(1f + (allNewRoster[i].Overall - totalP) * UnityEngine.Random.Range(0.1f, 0.11f), 0.1f, 3f)), 0);
            }
            else
            {
                // Players at or below the threshold get average wage × 0.98..1.02 × (1 + gap ×
                // 0.045..0.05), clamped to 0.1..1.9. For example, a player rated 65 against a
                // threshold of 70 with an average wage of 1000 gets about 735-790. Each hire has
                // fee 0 and the default contract term.
                Hire(allNewRoster[i], (int)(_parentClub._financeController.GetAverageWage() * UnityEngine.Random.Range(0.98f, 1.02f) * Mathf.Clamp(1f + (allNewRoster[i].Overall - totalP) * UnityEngine.Random.Range(0.045f, 0.05f), 0.1f, 1.9f)), 0);
            }
        }
    }

    public List<Player> GetInjuredPlayers()
    {
        // Returns a new list, so callers can change it without affecting the roster.
        return _allPlayers.FindAll(p => p.IsInjured());
    }

    public bool WasPlayerInLastStartingEleven(Player player)
    {
        for (int i = 0; i < _lastStartingEleven.Count; i++)
        {
            // Compares by reference, so only the same Player object matches.
            if (player == _lastStartingEleven[i])
            {
                return true;
            }
        }
        return false;
    }

    public bool WasPlayerOnLastSubsBench(Player player)
    {
        for (int i = 0; i < _lastStartingSubs.Count; i++)
        {
            if (player == _lastStartingSubs[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Must be called before any method that reads _parentClub. It replaces the roster with every
    /// DataManager player whose ClubID matches, then binds each player to the club and initialises
    /// the player's contract.
    /// </summary>
    public void Initialise(Club parentClub)
    {
        _parentClub = parentClub;

        _allPlayers = DataManager.Instance.Players.FindAll(p => p.ClubID == _parentClub.ClubID);

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].SetClub(_parentClub);
            _allPlayers[i].InitialiseContract();
        }
    }

    /// <summary>
    /// After loading a save, each loaned-in player's owning club, found through LastClubID, puts
    /// the player back in its _loanedOut list and its loan wage accounting. If the owning club no
    /// longer exists, the player is taken off loan and stays here.
    /// </summary>
    public void ReregisterLoans() //called after savemanagers deserialisation
    {
        Club temp = null;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i].IsOnLoan())
            {
                temp = DataManager.Instance.Clubs.FirstOrDefault(p => p.ClubID == _allPlayers[i].LastClubID);
                if (temp != null)
                {
                    temp._squadController.ReregisterLoan(_allPlayers[i]);
                }
                else
                {
                    _allPlayers[i].RemoveFromLoan();
                }
            }
        }
    }

    public void VerifyWages()
    {
        int total = 0;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            total += _allPlayers[i].Wage;
        }
    }

    public int GetPlayerCount()
    {
        return _allPlayers.Count;
    }

    /// <summary>
    /// Counts players who are neither injured nor suspended. CheckForLoanPlayerRecalls compares
    /// this count with 19 when deciding whether to recall loans.
    /// </summary>
    public int GetAvailablePlayerCount()
    {
        int count = 0;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsInjured() && !_allPlayers[i].IsSuspended())
            {
                count++;
            }
        }
        return count;
    }

    public void SetActiveSearch(PlayerSearchRequest request)
    {
        // A second request is ignored until ClearActiveSearch empties the slot.
        if (_activeSearch == null)
        {
            _activeSearch = request;
        }
    }

    public int GetSquadAverageAge()
    {
        float age = 0f;
        float size = 0;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            age += _allPlayers[i].GetAge();
            size++;
        }
        // The mean age is truncated to an int, so 26.7 becomes 26.
        return (int)(age / size);
    }

    /// <summary>
    /// Returns the mean Overall of the best 15 players, or of all players when there are fewer than
    /// 15, truncated to an int. For example, if the top 15 sum to 1200 the rating is 80. As a side
    /// effect, it unlocks an achievement when the user's club reaches 90.
    /// </summary>
    public int GetClubRating()
    {
        float rating = 0f;
        List<Player> ranking = _allPlayers.OrderByDescending(p => p.Overall).ToList();
        int size = 15;
        if (ranking.Count < size)
        {
            size = ranking.Count;
        }
        for (int i = 0; i < size; i++)
        {
            rating += ranking[i].Overall;
        }
        rating /= size;

        if (GameController.Instance != null && this._parentClub == GameController.Instance.GetMyClub() && rating >= 90f)
        {
            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Have90PlusRatedSquad);
        }

        return (int)rating;
    }

    public int GetActiveSquadRating()
    {
        // Builds the selection on first use, so the rating is never taken from an empty
        // MatchSquad.
        if (!_matchSquad._initialised)
        {
            AutoSelectSquad();
        }
        // Averages the defensive, midfield and attacking ratings, multiplies by the staff
        // modifier, and rounds. For example, ratings of 70, 80 and 75 with a modifier of 1.05 give
        // 78.75, which rounds to 79.
        return Mathf.RoundToInt(((0f + _matchSquad.GetDefensiveRating(true, true) + _matchSquad.GetMidRating(true, true) + _matchSquad.GetOffenseRating(true, true)) / 3f) * _matchSquad.GetStaffMod());
    }

    public void AutoSelectSquad()
    {
        AutoSelectSquad(3, true);
    }

    /// <summary>
    /// Sends the mail only for the user's club, and only when it has a manager.
    /// </summary>
    private void SendYouthPlayerPromotedMail(Player youthPlayer)
    {
        if (youthPlayer != null && _parentClub == GameController.Instance.GetMyClub())
        {
            Staff manager = _parentClub.GetStaffMember(StaffType.Manager);
            if (manager != null)
            {
                MailManager.AddMail(Mail.MailType.YouthPlayerPromoted, manager.Name, 7, 0, -1, youthPlayer);
            }
        }
    }

    /// <summary>
    /// Picks the match squad in stages. First it tops available players up to 18 with youth
    /// players. Then it picks a keeper, then the best player for each of the ten outfield formation
    /// slots with a swap check, then up to seven reserves. Whatever is left becomes _backupPlayers.
    /// With resetPrefs set, the formation, playstyle, defensive tactic and mentality are taken from
    /// the manager.
    /// </summary>
    public void AutoSelectSquad(int method, bool resetPrefs, bool restPlayers = false)
    {
        // A player counts as available when _injuryIndex is below zero and the player is not
        // suspended.
        List<Player> allPlayersBeforeInjured = _allPlayers.FindAll(p => p._injuryIndex < 0 && !p.IsSuspended());
        List<Player> currentSquad = new List<Player>();

        if (allPlayersBeforeInjured.Count < 18)
        {
            int playersToGo = 18 - allPlayersBeforeInjured.Count;

            // The user's club first hires the youth players already held in YouthManager, on
            // one-year terms at their estimated wage, and sends a mail for each one.
            if (_parentClub == GameController.Instance.GetMyClub())
            {
                for (int o = 0; o < YouthManager._youthPlayers.Length; o++)
                {
                    if (playersToGo > 0)
                    {
                        if (YouthManager._youthPlayers[o] != null)
                        {
                            Hire(YouthManager._youthPlayers[o], YouthManager._youthPlayers[o].GetWageEstimateForClub(GameController.Instance.GetMyClub()), 0, 1);
                            playersToGo--;

                            SendYouthPlayerPromotedMail(YouthManager._youthPlayers[o]);
                        }
                    }
                }
            }

            // Any remaining shortfall is filled with newly generated players of random role.
            // PromoteYouthPlayer hires each of them, so _allPlayers grows by one per call.
            while (playersToGo > 0)
            {
                Player youthPlayer = PromoteYouthPlayer(PlayerRole.None);
                playersToGo--;

                if (youthPlayer != null && _parentClub == GameController.Instance.GetMyClub())
                {
                    SendYouthPlayerPromotedMail(youthPlayer);
                }
            }

            // The available list is rebuilt so that it includes the players hired above.
            allPlayersBeforeInjured = _allPlayers.FindAll(p => p._injuryIndex < 0 && !p.IsSuspended());
        }

        for (int i = 0; i < allPlayersBeforeInjured.Count; i++)
        {
            // Each candidate is linked to this squad before UpdateMatchModifiers runs, so the
            // selection ratings used below take the squad into account.
            allPlayersBeforeInjured[i]._squadRef = _matchSquad;
            allPlayersBeforeInjured[i].UpdateMatchModifiers();
        }

        // Stores the injured count, forced to 6 when fewer than 18 players are fit and raised to
        // at least 4 otherwise. For example, 2 injured out of 25 gives 4, and 3 injured out of 20
        // leaves 17 fit, which gives 6.
        _matchSquad._injuries = _allPlayers.FindAll(p => p.IsInjured()).Count;
        if (_allPlayers.Count - _matchSquad._injuries < 18)
        {
            _matchSquad._injuries = 6;
        }

        if (_matchSquad._injuries < 4)
        {
            _matchSquad._injuries = 4;
        }

        List<Player> possible = allPlayersBeforeInjured.FindAll(p => p.Position == PlayingPosition.GK);
        // If there is no natural keeper, a youth keeper is generated and hired. If none comes
        // back, the whole available list is considered instead.
        if (possible.Count == 0)
        {
            Player youthPlayer = PromoteYouthPlayer(PlayerRole.GoalKeeper);
            if (youthPlayer != null)
            {
                youthPlayer._squadRef = _matchSquad;
                youthPlayer.UpdateMatchModifiers();
            }
            possible = youthPlayer != null ? new List<Player> { youthPlayer } : allPlayersBeforeInjured;

            if (youthPlayer != null && _parentClub == GameController.Instance.GetMyClub())
            {
                SendYouthPlayerPromotedMail(youthPlayer);
            }
        }

        float max = 0f;
        Player p1 = null;

        if (restPlayers)
        {
            // In rest mode the keeper score is goalkeeping minus sharpness plus fitness, which
            // favours fresher keepers. For example, keeper A with 80, 9 and 70 scores 141, keeper
            // B with 76, 2 and 95 scores 169, so B starts.
            max = possible.Max(p => Utils.ToBigInt(p.GetGoalkeeping()) - p.GetMatchSharpness() + (int)p.Fitness);
            p1 = possible.First(p => Utils.ToBigInt(p.GetGoalkeeping()) - p.GetMatchSharpness() + (int)p.Fitness == max);
        }
        else
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetGoalkeeping()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetGoalkeeping()) == max);
        }

        p1._squadRef = _matchSquad;
        // The keeper slot always takes slot 0's origin from the _343 formation, whatever formation
        // the squad uses.
        p1.SetActivePosition(0, FormationManager.GetPositionOrigin(FormationID._343, 0));
        _matchSquad._activePlayers[0] = p1;
        // Only the keeper is removed from the pool here. Outfield picks stay in the pool until the
        // whole eleven is chosen, which is why the conflict check below is needed.
        allPlayersBeforeInjured.Remove(p1);
        currentSquad.Add(p1);
        // Reserves are cleared and the staff are refreshed before the rest of the squad is filled.
        _matchSquad._reserves.Clear();
        _matchSquad._manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);
        _matchSquad._assManager = _parentClub._staffController.GetStaffMember(StaffType.AssistantManager);
        _matchSquad._coach = _parentClub._staffController.GetStaffMember(StaffType.Coach);

        if (resetPrefs)
        {
            _matchSquad.SetFormation((FormationID)_matchSquad._manager.PreferredFormation);
        }

        for (sbyte i = 1; i < 11; i++)
        {
            PitchCoord pos = FormationManager.GetPositionOrigin(_matchSquad.GetFormation(true), (int)i);
            max = allPlayersBeforeInjured.Max(p => p.GetSelectionRating(pos, restPlayers));
            // Picks the highest selection rating for this slot's position among all remaining
            // available players. That can include a player already placed in an earlier slot.
            p1 = allPlayersBeforeInjured.FirstOrDefault(p => p.GetSelectionRating(pos, restPlayers) == max);
            if (p1 == null)
            {
                Debug.Log("No valid player");
            }

            // The best pick is already in the eleven, so the code compares two totals. One keeps
            // the player in the old slot and fills this slot with the best unpicked player; the
            // other moves the player here and fills the old slot with the best unpicked player.
            // For example, say the player rates 80 in the old slot and 85 here, and the best
            // unpicked players rate 75 there and 78 here. Keeping gives 158 and moving gives 160,
            // so the player moves.
            if (currentSquad.Contains(p1))
            {
                //conflict - is it best to switch?
                PitchCoord originalPos = p1.GetLastActivePosition();
                float origMax = allPlayersBeforeInjured.Where(p => !currentSquad.Contains(p)).Max(p => p.GetSelectionRating(originalPos, restPlayers));
                float newMax = allPlayersBeforeInjured.Where(p => !currentSquad.Contains(p)).Max(p => p.GetSelectionRating(pos, restPlayers));

                if (newMax + p1.GetSelectionRating(originalPos, restPlayers) > origMax + max)
                {
                    p1 = allPlayersBeforeInjured.First(p => !currentSquad.Contains(p) && p.GetSelectionRating(pos, restPlayers) == newMax);
                }
                else
                {
                    // The best unpicked player for the old slot takes it over, and p1 then
                    // continues below into the new slot.
                    Player pf = allPlayersBeforeInjured.First(p => p.GetSelectionRating(originalPos, restPlayers) == origMax && !currentSquad.Contains(p));
                    _matchSquad._activePlayers[p1.GetLastActiveIndex()] = pf;
                    currentSquad.Add(pf);
                    pf._squadRef = _matchSquad;
                    pf.SetActivePosition(p1.GetLastActiveIndex(), originalPos);
                }
            }

            _matchSquad._activePlayers[i] = p1;
            // Adding only when absent keeps currentSquad free of duplicates when the same player
            // is moved between slots.
            if (!currentSquad.Contains(p1))
            {
                currentSquad.Add(p1);
            }
            p1._squadRef = _matchSquad;
            p1.SetActivePosition(i, pos);
        }

        // Removes every chosen starter from the pool, so no starter can also be picked as a
        // reserve.
        for (int i = 0; i < currentSquad.Count; i++)
        {
            if (currentSquad[i] == null)
            {
                Debug.LogError("Null Player");
            }
            if (allPlayersBeforeInjured.Contains(currentSquad[i]))
            {
                allPlayersBeforeInjured.Remove(currentSquad[i]);
            }
        }

        // The first reserve is whoever has the best goalkeeping, whatever their role.
        if (allPlayersBeforeInjured.Count > 0)
        {
            max = allPlayersBeforeInjured.Max(p => Utils.ToBigInt(p.GetGoalkeeping()));
            p1 = allPlayersBeforeInjured.First(p => Utils.ToBigInt(p.GetGoalkeeping()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        // Next come two defenders by defense, two midfielders by possession and one forward by
        // attacking plus finishing. Each pick is skipped when no player of that role remains.
        possible = allPlayersBeforeInjured.FindAll(p => p.GetRole() == PlayerRole.Defender);
        if (possible.Count > 0)
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetDefense()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetDefense()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        possible = allPlayersBeforeInjured.FindAll(p => p.GetRole() == PlayerRole.Defender);
        if (possible.Count > 0)
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetDefense()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetDefense()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        possible = allPlayersBeforeInjured.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        if (possible.Count > 0)
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetPossession()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetPossession()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        possible = allPlayersBeforeInjured.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        if (possible.Count > 0)
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetPossession()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetPossession()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        possible = allPlayersBeforeInjured.FindAll(p => p.GetRole() == PlayerRole.Forward);
        if (possible.Count > 0)
        {
            max = possible.Max(p => Utils.ToBigInt(p.GetAttacking() + p.GetFinishing()));
            p1 = possible.First(p => Utils.ToBigInt(p.GetAttacking() + p.GetFinishing()) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        // The loop starts from the current reserve count, so the bench is filled up to seven in
        // total by best Overall, stopping early if the pool runs out.
        for (int i = _matchSquad._reserves.Count; i < 7; i++)
        {
            if (allPlayersBeforeInjured.Count <= 0)
            {
                break;
            }
            max = allPlayersBeforeInjured.Max(p => Utils.ToBigInt(p.Overall));
            p1 = allPlayersBeforeInjured.First(p => Utils.ToBigInt(p.Overall) == max);
            _matchSquad._reserves.Add(p1);
            currentSquad.Add(p1);
            allPlayersBeforeInjured.Remove(p1);
            p1._squadRef = _matchSquad;
        }

        if (resetPrefs)
        {
            // Values 1 to 4 map to a playstyle; any other value keeps the current playstyle.
            switch (_matchSquad._manager.PreferredPlaystyle)
            {
                case 1:
                    _matchSquad.SetPlaystyle(PlayStyle.Possession);
                    break;
                case 2:
                    _matchSquad.SetPlaystyle(PlayStyle.Direct);
                    break;
                case 3:
                    _matchSquad.SetPlaystyle(PlayStyle.LongBall);
                    break;
                case 4:
                    _matchSquad.SetPlaystyle(PlayStyle.Counter);
                    break;
                default:
                    break;
            }
            _matchSquad.SetDefensiveTactic((DefensiveTactic)_matchSquad._manager.Tactic);
            _matchSquad.SetMentality((Mentality)_matchSquad._manager.Mentality);
        }

        // Whoever is still available after selection becomes the backup list.
        _backupPlayers = allPlayersBeforeInjured;

        if (_matchSquad._reserves.Count < 3)
        {
            Debug.LogError("Lack of subs");
        }

        // Marks the selection as built, so GetActiveSquadRating will not run selection again.
        _matchSquad._initialised = true;
    }

    /// <summary>
    /// Creates a new player around the club's strength and hires them at their estimated wage with
    /// no fee and the default term. With no role given, a roll of 0-99 decides it: 0-8 goalkeeper,
    /// 9-43 defender, 44-78 midfielder, 79-99 forward.
    /// </summary>
    public Player PromoteYouthPlayer(PlayerRole role = PlayerRole.None)
    {
        Player candidate = DataManager.Instance.GetEmptyPlayer();

        if (role == PlayerRole.None)
        {
            int randomRole = UnityEngine.Random.Range(0, 100);
            if (randomRole < 9) //9%
            {
                role = PlayerRole.GoalKeeper;
            }
            else if (randomRole < 44) //35%
            {
                role = PlayerRole.Defender;
            }
            else if (randomRole < 79) //35%
            {
                role = PlayerRole.Midfielder;
            }
            else //21%
            {
                role = PlayerRole.Forward;
            }
        }

        // The rating target is the club rating plus -5..7, since the upper bound is excluded. For
        // example, a club rated 70 generates players aimed at 65..76.
        candidate.GenerateAsNewPlayer(GetClubRating() + UnityEngine.Random.Range(-5, 8), role);
        Hire(candidate, candidate.GetWageEstimateForClub(_parentClub), 0);
        return candidate;
    }

    public int GetAvailableLoanCount()
    {
        // Counts loaned-in players in the roster against a limit of 3. The result goes negative
        // when more than three are present.
        return 3 - _allPlayers.Count(p => p.IsOnLoan());
    }

    public bool CanLoan()
    {
        if (GetAvailableLoanCount() > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lets owning clubs take their loanees back early. A loaned-in player is recalled when the
    /// owning club has fewer than 19 available players and still lists the player in its
    /// _loanedOut.
    /// </summary>
    public void CheckForLoanPlayerRecalls()
    {
        List<Player> PlayersOnLoan = new List<Player>();

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i].IsOnLoan())
            {
                // The players are copied into a separate list because RetrieveLoan, through
                // ReturnLoanee, removes them from _allPlayers while this method is looping.
                PlayersOnLoan.Add(_allPlayers[i]);
            }
        }

        if (PlayersOnLoan != null && PlayersOnLoan.Count > 0)
        {
            for (int i = 0; i < PlayersOnLoan.Count; i++)
            {
                Club loaningClub = DataManager.Instance.Clubs.Find(c => c.ClubID == PlayersOnLoan[i].LastClubID);
                if (loaningClub != null && loaningClub._squadController.GetAvailablePlayerCount() < 19
                && loaningClub._squadController.IsLoanedOutFromThisClub(PlayersOnLoan[i]))
                {
                    loaningClub._squadController.RetrieveLoan(PlayersOnLoan[i], true);
                }
            }
        }
    }

    /// <summary>
    /// Applies to the user's club only. When fewer than 18 players are available and this club has
    /// an unplayed fixture tomorrow, loaned-out players are recalled one at a time, highest rated
    /// first, until the shortfall is covered or none remain. For example, with 16 available and 3
    /// out on loan, the two best are recalled.
    /// </summary>
    public void CheckMySquadSizeAndRecallLoanPlayersIfLess18()
    {
        if (_parentClub != GameController.Instance.GetMyClub() || _loanedOut.Count == 0)
        {
            return;
        }

        List<Player> availablePlayers = _allPlayers.FindAll(p => p._injuryIndex < 0 && !p.IsSuspended());

        if (availablePlayers.Count < 18)
        {
            // Despite its name, this flag becomes true when an unplayed fixture tomorrow involves
            // this club, and recalls happen only in that case.
            bool noneOnMatchday = false; //will check for fixtures on date+1 - which is the day banners are announced!

            System.DateTime whenPlaying = DateManager.GetDate();
            whenPlaying = whenPlaying.AddDays(1);

            List<Fixture> allFixturesOnCalendarDate = FixtureManager.GetFixturesForDate(whenPlaying);

            if (allFixturesOnCalendarDate.Count > 0)
            {
                for (int i = 0; i < allFixturesOnCalendarDate.Count; i++)
                {
                    //normal handler. assumption if either team is null both are currently
                    if (allFixturesOnCalendarDate[i]._played == false && allFixturesOnCalendarDate[i]._homeTeam != null && allFixturesOnCalendarDate[i]._awayTeam != null)
                    {
                        if (allFixturesOnCalendarDate[i]._homeTeam == _parentClub || allFixturesOnCalendarDate[i]._awayTeam == _parentClub)
                        {
                            noneOnMatchday = true;
                        }
                    }
                }
            }

            if (noneOnMatchday)
            {
                // Each pass picks the highest-rated loaned-out player. RetrieveLoan removes that
                // player from _loanedOut, so the next pass finds the next best.
                for (int i = 18 - availablePlayers.Count; _loanedOut.Count > 0 && i > 0; i--)
                {
                    int indexValue = -1;
                    int maxValue = -1;

                    for (int e = 0; e < _loanedOut.Count; e++)
                    {
                        if (_loanedOut[e].GetRoundedOverallRating() > maxValue)
                        {
                            indexValue = e;
                            maxValue = _loanedOut[e].GetRoundedOverallRating();
                        }
                    }

                    // Stops when no player could be chosen.
                    if (indexValue == -1 || _loanedOut[indexValue] == null)
                    {
                        return;
                    }

                    Staff manager = _parentClub.GetStaffMember(StaffType.Manager);

                    if (manager != null)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.RetrieveLoan, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)_loanedOut[indexValue]._pID, _loanedOut[indexValue].GetClub().ClubID);
                    }

                    RetrieveLoan(_loanedOut[indexValue], true);
                }
            }
        }
    }

    public MatchSquad GetMatchDaySquad()
    {
        return _matchSquad;
    }

    public List<Player> GetPlayers()
    {
        return _allPlayers;
    }

    /// <summary>
    /// With a U23 manager, the first team is every player whose status is None, FirstString,
    /// Reserves or Surplus. When that is below the default target size, it is topped up with the
    /// best Prospects rated at least 85% of the club rating. For example, a target of 25, 22
    /// first-team players and a club rating of 80 give a threshold of 68, so up to three prospects
    /// at 68 or above are added. Without a U23 manager, the whole roster is returned sorted by
    /// Overall.
    /// </summary>
    public List<Player> GetFirstTeamSquad()
    {
        if (_parentClub.GetStaffMember(StaffType.U23Manager) != null)
        {
            //Is there anyone unallocated?
            if (GetPlayers().FindAll(p => p._squadStatus == SquadStatus.None).Count > 0)
            {
                UpdateSquadStatuses();
            }

            //get rosterMax here in U23 mode
            int rosterSize = GetDefaultTargetSquadSize();

            List<Player> firstTeamPlayers = GetPlayers().FindAll(p => p._squadStatus == SquadStatus.None || p._squadStatus == SquadStatus.FirstString || p._squadStatus == SquadStatus.Reserves || p._squadStatus == SquadStatus.Surplus).OrderByDescending(p => p.Overall).ToList();

            int targetLeft = rosterSize - firstTeamPlayers.Count;
            if (targetLeft > 0)
            {
                //topup squad with some prospect youths that qualify - instead of U23
                int eightFivePercent = (int)(GetClubRating() * 0.85f);
                List<Player> requiresPromotion = GetPlayers().FindAll(p => p._squadStatus == SquadStatus.Prospects && p.GetRoundedOverallRating() >= eightFivePercent).OrderByDescending(p => p.Overall).ToList();

                if (requiresPromotion.Count > 0)
                {
                    for (int i = 0; i < targetLeft && i < requiresPromotion.Count; i++)
                    {
                        firstTeamPlayers.Add(requiresPromotion[i]);
                    }
                }
            }

            return firstTeamPlayers;
        }
        else
        {
            return GetPlayers().OrderByDescending(p => p.Overall).ToList();
        }
    }

    /// <summary>
    /// Returns every player not in GetFirstTeamSquad when the club has a U23 manager, and null when
    /// it does not.
    /// </summary>
    public List<Player> GetU23Squad()
    {
        if (_parentClub.GetStaffMember(StaffType.U23Manager) != null)
        {
            List<Player> firstTeam = GetFirstTeamSquad();
            List<Player> nonFirstTeam = new List<Player>();

            for (int i = 0; i < _allPlayers.Count; i++)
            {
                if (!firstTeam.Contains(_allPlayers[i]))
                {
                    nonFirstTeam.Add(_allPlayers[i]);
                }
            }

            return nonFirstTeam;
        }
        return null;
    }

    public void CheckLoanedPlayersForLongInjuries()
    {
        for (int i = 0; i < _loanedOut.Count; i++)
        {
            // Players loaned out with an injury expected to last more than 42 days are recalled
            // early.
            if (_loanedOut[i].IsInjured() && _loanedOut[i].GetEstimatedDaysLeftUntilRecovery() > 42)
            {
                RetrieveLoan(_loanedOut[i], true);
            }
        }
    }

    public List<Player> GetLoanedPlayers() => _loanedOut;

    public List<Player> GetBackupPlayers()
    {
        return _backupPlayers;
    }

    public int GetDefaultTargetSquadSize()
    {
        // The target size is 31 minus the club's FinancialHealth value. For example, a
        // FinancialHealth of 6 gives 25.
        return 31 - _parentClub._financeController.FinancialHealth;
    }

    public int GetTargetSquadSize()
    {
        int targetSize = GetDefaultTargetSquadSize();

        // A U23 manager adds 16 roster slots, so 25 becomes 41.
        if (_parentClub.GetStaffMember(StaffType.U23Manager) != null)
        {
            //16 more roster slots available
            targetSize += 16;
        }

        return targetSize;
    }

    public void ResetTransferStates() //call this on season rollover
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].ResetPlayerTransferState();
        }
    }

    /// <summary>
    /// Returns the formation positions, taken from the U23 manager's preferred formation, that
    /// players under 24 outside the first string and reserves cannot fill. It returns null when the
    /// club has no U23 manager, when the roster is already at the target size, or when every slot
    /// can be filled.
    /// </summary>
    public List<PlayingPosition> GetU23Requirements()
    {
        Staff u23Manager = _parentClub.GetStaffMember(StaffType.U23Manager);
        if (u23Manager == null)
        {
            return null;
        }

        if (_allPlayers.Count >= GetTargetSquadSize())
        {
            return null;
        }

        List<PlayingPosition> fsRemaining = new List<PlayingPosition>();
        // The pool is players under 24 whose status is neither FirstString nor Reserves.
        List<Player> nonFirstTeam = _allPlayers.FindAll(p => p._squadStatus != SquadStatus.FirstString && p._squadStatus != SquadStatus.Reserves && p.GetAge() < 24);
        List<Player> possible = new List<Player>();

        for (int i = 0; i < 11; i++)
        {
            PlayingPosition pos = FormationManager.GetRoleForPos(u23Manager.PreferredFormation, i); // manager formation
            fsRemaining.Add(pos);
        }

        // If the first pass fills every slot, a second pass repeats the search on the players left
        // over. So null comes back only when the pool can fill the formation twice.
        for (int f = 0; f < 2; f++)
        {
            // The name is inverted: true means every slot is filled so far, and false marks a gap.
            bool fail = true;
            Player[] u23team = new Player[11];

            for (int i = 0; i < fsRemaining.Count; i++) //first with pos
            {
                possible.Clear();
                possible = nonFirstTeam.FindAll(p => p.Position == fsRemaining[i]); // manager formation

                if (possible == null || possible.Count == 0)
                {
                    fail = false;
                }
                else
                {
                    float max = possible.Max(p => Utils.ToBigInt(p.Overall));
                    Player p1 = possible.Find(p => Utils.ToBigInt(p.Overall) == max);
                    u23team[i] = p1;
                    nonFirstTeam.Remove(p1);
                }
            }

            // The fallback by positional effectiveness above 0.93 runs only after the
            // exact-position pass has left a gap and players remain. It resets the flag and clears
            // it again only if some gap still cannot be filled.
            if (!fail && nonFirstTeam.Count > 0) //then for other pos 
            {
                fail = true; //check for success

                for (int i = fsRemaining.Count - 1; i >= 0; i--)
                {
                    if (u23team[i] == null && nonFirstTeam.Count > 0)
                    {
                        possible = nonFirstTeam.FindAll(p => p.GetPositionalEffectiveness(fsRemaining[i]) > 0.93f);
                        if (possible != null && possible.Count > 0)
                        {
                            float max = possible.Max(p => p.Overall);
                            Player p1 = possible.Find(p => p.Overall == max);
                            u23team[i] = p1;
                            nonFirstTeam.Remove(p1);
                        }
                        else
                        {
                            fail = false;
                        }
                    }
                }
            }

            // Lists the positions of the empty slots. A position that appears twice in the
            // formation can appear twice here.
            if (fail == false) //the nasty case its not possible, sorry
            {
                List<PlayingPosition> missingPosition = new List<PlayingPosition>();

                for (int i = 0; i < fsRemaining.Count; i++)
                {
                    if (u23team[i] == null)
                    {
                        missingPosition.Add(fsRemaining[i]);
                    }
                }
                return missingPosition;
            }
        }

        return null;
    }

    /// <summary>
    /// Classifies the squad against the manager's preferred formation, then lists players to bring
    /// the roster toward target size, then may raise one transfer search. Steps 1 to 4 fill the
    /// first string and reserves, and mark the leftovers as Surplus if over 22 or Prospects
    /// otherwise. Positions that no player can fill stay in fsReqs and resReqs, and are counted in
    /// totalUpgradesAvailable. Each try block turns any failure into a new exception naming its
    /// section.
    /// </summary>
    public void TransferWindowUpdate()
    {
        //CalculateSquadNeeds
        int targetSquadSize = GetTargetSquadSize();
        List<Player> playerUpgradeCandidates = new List<Player>();
        List<Player> allPlayersWorking = _allPlayers.ToList();

        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);

        List<PlayingPosition> formationPositions = new List<PlayingPosition>();
        List<PlayingPosition> fsReqs = new List<PlayingPosition>();
        List<PlayingPosition> resReqs = new List<PlayingPosition>();
        // Counts two slots, first string and reserve, per formation occurrence of a position. A
        // formation with two centre-backs gives that position 4.
        Dictionary<PlayingPosition, int> totalPosCount = new Dictionary<PlayingPosition, int>();
        Dictionary<PlayingPosition, int> totalUpgradesAvailable = new Dictionary<PlayingPosition, int>();
        Player[] fsTeam = new Player[11];
        Player[] resTeam = new Player[11];

        List<Player> potentialBuys = new List<Player>();
        List<Player> surplusPlayers = new List<Player>();
        List<Player> otherU21Players = new List<Player>();

        // Whether this is the user's club controls notifications, unlisting of picked players, and
        // the budget top-up in step 6.
        bool isThisUsersClub = GameController.Instance.GetMyClub() == this._parentClub;

        try
        {
            for (int i = 0; i < 11; i++)
            {
                PlayingPosition pos = FormationManager.GetRoleForPos(manager.PreferredFormation, i);
                formationPositions.Add(pos);
                fsReqs.Add(pos);
                resReqs.Add(pos);

                if (totalPosCount.ContainsKey(pos))
                {
                    totalPosCount[pos] += 2; //fs + res
                }
                else
                {
                    totalPosCount.Add(pos, 2);
                }
            }

            //STEP 1: find the best possible of each of the key roles for both 1st and reserves 
            for (int i = 0; i < fsReqs.Count; i++) //first with pos
            {
                potentialBuys.Clear();
                // Step 1 takes the highest-Overall player whose natural Position matches, removing
                // them from the pool so that one player cannot fill two slots.
                potentialBuys = allPlayersWorking.FindAll(p => p.Position == fsReqs[i]);

                if (potentialBuys != null && potentialBuys.Count > 0)
                {
                    float max = potentialBuys.Max(p => Utils.ToBigInt(p.Overall));
                    Player p1 = potentialBuys.Find(p => Utils.ToBigInt(p.Overall) == max);
                    fsTeam[i] = p1;
                    allPlayersWorking.Remove(p1);
                }
            }

            //STEP 2: for each first team position that has not been filled off original position then go to the backup roles
            for (int i = fsReqs.Count - 1; i >= 0; i--)
            {
                potentialBuys = allPlayersWorking.FindAll(p => p.GetPositionalEffectiveness(fsReqs[i]) > 0.93f);
                if (potentialBuys == null || potentialBuys.Count == 0)
                {
                    //has position been filled?
                    if (fsTeam[i] != null)
                    {
                        fsTeam[i].SetSquadStatus(SquadStatus.FirstString);
                        fsReqs.RemoveAt(i);
                    }
                    else
                    {
                        if (totalUpgradesAvailable.ContainsKey(fsReqs[i]))
                        {
                            totalUpgradesAvailable[fsReqs[i]] += 1; //one required of this position as no alterative has been found
                        }
                        else
                        {
                            totalUpgradesAvailable.Add(fsReqs[i], 1); //one required of this position as no alterative has been found
                        }
                    }
                }
                else
                {
                    float max = potentialBuys.Max(p => p.Overall);
                    Player p1 = potentialBuys.Find(p => p.Overall == max);

                    if (fsTeam[i] != null)
                    {
                        //already has a candidate. Player is better?
                        if (p1.GetRatingForPosition(fsReqs[i]) > fsTeam[i].Overall + 2f)
                        {
                            //player in slot 1 then becomes available again
                            allPlayersWorking.Add(fsTeam[i]);

                            fsTeam[i] = p1;
                            p1.SetSquadStatus(SquadStatus.FirstString);

                            // At this point fsTeam[i] is the new player, so this removes them from
                            // the pool.
                            allPlayersWorking.Remove(fsTeam[i]);
                        }
                        else
                        {
                            fsTeam[i].SetSquadStatus(SquadStatus.FirstString);
                        }
                    }
                    else
                    {
                        fsTeam[i] = p1;
                        p1.SetSquadStatus(SquadStatus.FirstString);
                        allPlayersWorking.Remove(fsTeam[i]);
                    }
                    fsReqs.RemoveAt(i);
                }
            }

            // These picks are the players an AI club takes off the transfer list further down.
            playerUpgradeCandidates.AddRange(fsTeam.Where(p => p != null));

            //STEP 3: the same for the reserves
            for (int i = 0; i < resReqs.Count; i++) //first with pos
            {
                potentialBuys.Clear();
                // Step 3 repeats steps 1 and 2 for the reserves, using only the players the first
                // string did not take.
                potentialBuys = allPlayersWorking.FindAll(p => p.Position == resReqs[i]);

                if (potentialBuys != null && potentialBuys.Count > 0)
                {
                    float max = potentialBuys.Max(p => Utils.ToBigInt(p.Overall));
                    Player p1 = potentialBuys.Find(p => Utils.ToBigInt(p.Overall) == max);
                    resTeam[i] = p1;
                    allPlayersWorking.Remove(p1);
                }
            }

            for (int i = resReqs.Count - 1; i >= 0; i--)
            {
                potentialBuys = allPlayersWorking.FindAll(p => p.GetPositionalEffectiveness(resReqs[i]) > 0.93f);
                if (potentialBuys == null || potentialBuys.Count == 0)
                {
                    //has position been filled?
                    if (resTeam[i] != null)
                    {
                        resTeam[i].SetSquadStatus(SquadStatus.Reserves);
                        resReqs.RemoveAt(i);
                    }
                    else
                    {
                        if (totalUpgradesAvailable.ContainsKey(resReqs[i]))
                        {
                            totalUpgradesAvailable[resReqs[i]] += 1; //one required of this position as no alterative has been found
                        }
                        else
                        {
                            totalUpgradesAvailable.Add(resReqs[i], 1); //one required of this position as no alterative has been found
                        }
                    }
                }
                else
                {
                    float max = potentialBuys.Max(p => p.Overall);
                    Player p1 = potentialBuys.Find(p => p.Overall == max);

                    if (resTeam[i] != null)
                    {
                        //already has a candidate. Player is better?
                        if (p1.GetRatingForPosition(resReqs[i]) > resTeam[i].Overall + 2f)
                        {
                            //player in slot 1 then becomes available again
                            allPlayersWorking.Add(resTeam[i]);

                            resTeam[i] = p1;
                            p1.SetSquadStatus(SquadStatus.Reserves);
                        }
                        else
                        {
                            resTeam[i].SetSquadStatus(SquadStatus.Reserves);
                        }
                    }
                    else
                    {
                        resTeam[i] = p1;
                        p1.SetSquadStatus(SquadStatus.Reserves);
                    }
                    // Runs in all three branches, so the reserve chosen for this slot always
                    // leaves the pool.
                    allPlayersWorking.Remove(resTeam[i]);
                    resReqs.RemoveAt(i);
                }
            }

            playerUpgradeCandidates.AddRange(resTeam.Where(p => p != null));

            //STEP 4: collect up the remaining player and assign those between u23s and surplus - equiv to the backup for another club. assumption the teams are as strong as possible to a balance of the players in the squad hence prospects return

            for (int i = 0; i < allPlayersWorking.Count; i++)
            {
                // Leftover players over 22 become Surplus; those 22 or younger become Prospects.
                if (allPlayersWorking[i].GetAge() > 22)
                {
                    allPlayersWorking[i].SetSquadStatus(SquadStatus.Surplus);
                    surplusPlayers.Add(allPlayersWorking[i]);
                }
                else
                {
                    allPlayersWorking[i].SetSquadStatus(SquadStatus.Prospects);
                    otherU21Players.Add(allPlayersWorking[i]);
                }
            }
        }
        catch
        {
            throw new System.Exception("Error in transfer window update section 1");
        }

        if (!isThisUsersClub)
        {
            // AI clubs take their chosen first string and reserves off the transfer list.
            for (int i = 0; i < playerUpgradeCandidates.Count; i++)
            {
                if (playerUpgradeCandidates[i].IsTransferListed())
                {
                    playerUpgradeCandidates[i].Unlist();
                }
            }
        }

        //STEP 5. Make sure we only delist the xxx worst players on the list depending on club size
        if (surplusPlayers != null && surplusPlayers.Count > 1)
        {
            // Surplus is sorted by ascending Overall and prospects by descending Potential. The
            // loops below walk backward, so they reach the best-rated surplus players first and
            // the prospects with the lowest potential first.
            surplusPlayers.Sort((p1, p2) => p1.Overall.CompareTo(p2.Overall));
        }

        if (otherU21Players != null && otherU21Players.Count > 1)
        {
            otherU21Players.Sort((p1, p2) => p2.Potential.CompareTo(p1.Potential));
        }

        // Despite its name, remainingTransferBudget holds the average wage. The waiting list cost
        // is one average wage per open slot, for example 3 open slots at 5000 gives 15000. The
        // worst-case size counts the current roster plus every open slot still to be filled.
        int remainingTransferBudget = _parentClub._financeController.GetAverageWage();
        int remainingWageBudget = _parentClub._financeController.GetRemainingWageBudget(true);
        int wagesForWaitingList = (fsReqs.Count + resReqs.Count) * remainingTransferBudget;
        int worstCurrentSquadSize = _allPlayers.Count + fsReqs.Count + resReqs.Count;

        try
        {
            // The first pass lists surplus players rated more than 3 below the club rating,
            // stopping once the projected size falls below 19. Each listed player counts as gone:
            // their wage is freed, the projected size drops by one, and they leave the surplus
            // list, so the final unlisting loop does not touch them.
            for (int i = surplusPlayers.Count - 1; i >= 0; i--)
            {
                if (worstCurrentSquadSize < 19)
                {
                    break;
                }

                if (!surplusPlayers[i].IsTransferLocked() && !surplusPlayers[i].IsOnLoan() && !surplusPlayers[i].IsRetiring()
                    && surplusPlayers[i].Overall < _parentClub.GetClubRating() - 3)
                {
                    if (!surplusPlayers[i].IsTransferListed())
                    {
                        surplusPlayers[i].TransferListPlayer(surplusPlayers[i].GetMinTransferFee());
                        // The user gets a ticker note only when the listed player still has 12 or
                        // more months of contract left.
                        if (isThisUsersClub && surplusPlayers[i].GetRemainingContractMonths() >= 12)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, (int)surplusPlayers[i]._pID);
                        }
                    }

                    remainingWageBudget += surplusPlayers[i].Wage;
                    surplusPlayers.RemoveAt(i);
                    worstCurrentSquadSize--;
                }
            }

            // The best prospects by potential are protected from listing: 2 of them, or 8 with a
            // U23 manager.
            int backupsU23ToExclude = 2;
            if (_parentClub._staffController.GetStaffMember(StaffType.U23Manager) != null)
            {
                backupsU23ToExclude = 8;
            }

            // Prospects are listed, lowest potential first, while the projected size stays above
            // target minus 1. For example, with a target of 25 the listing continues while the
            // size is over 24.
            if (worstCurrentSquadSize > targetSquadSize - 1) //this is a springboard
            {
                for (int i = otherU21Players.Count - 1; i >= backupsU23ToExclude; i--)
                {
                    if (worstCurrentSquadSize <= targetSquadSize - 1)
                    {
                        break;
                    }

                    if (!otherU21Players[i].IsTransferLocked() && !otherU21Players[i].IsOnLoan() && !otherU21Players[i].IsRetiring())
                    {
                        otherU21Players[i].TransferListPlayer(otherU21Players[i].GetMinTransferFee());

                        remainingWageBudget += otherU21Players[i].Wage;
                        otherU21Players.RemoveAt(i);
                        worstCurrentSquadSize--;
                    }
                }
            }

            // Next, any remaining surplus player can be listed, whatever their rating.
            if (worstCurrentSquadSize > targetSquadSize - 1) //now can start bringing down the first team via prems
            {
                for (int i = surplusPlayers.Count - 1; i >= 0; i--)
                {
                    if (worstCurrentSquadSize <= targetSquadSize - 1)
                    {
                        break;
                    }

                    if (!surplusPlayers[i].IsTransferLocked() && !surplusPlayers[i].IsOnLoan() && !surplusPlayers[i].IsRetiring())
                    {
                        if (!surplusPlayers[i].IsTransferListed())
                        {
                            surplusPlayers[i].TransferListPlayer(surplusPlayers[i].GetMinTransferFee());
                            if (isThisUsersClub && surplusPlayers[i].GetRemainingContractMonths() >= 12)
                            {
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, (int)surplusPlayers[i]._pID);
                            }
                        }

                        remainingWageBudget += surplusPlayers[i].Wage;
                        surplusPlayers.RemoveAt(i);
                        worstCurrentSquadSize--;
                    }
                }
            }

            // If the freed wages still fall short of the waiting list cost, more surplus players
            // are listed until they cover it or the projected size drops below 19.
            if (remainingWageBudget < wagesForWaitingList)
            {
                //now can start bringing down the first team via prems
                for (int i = surplusPlayers.Count - 1; i >= 0; i--)
                {
                    if (worstCurrentSquadSize < 19 || remainingWageBudget >= wagesForWaitingList)
                    {
                        break;
                    }

                    if (!surplusPlayers[i].IsTransferLocked() && !surplusPlayers[i].IsOnLoan() && !surplusPlayers[i].IsRetiring())
                    {
                        if (!surplusPlayers[i].IsTransferListed())
                        {
                            surplusPlayers[i].TransferListPlayer(surplusPlayers[i].GetMinTransferFee());
                            if (isThisUsersClub && surplusPlayers[i].GetRemainingContractMonths() >= 12)
                            {
                                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, (int)surplusPlayers[i]._pID);
                            }
                        }

                        remainingWageBudget += surplusPlayers[i].Wage;
                        surplusPlayers.RemoveAt(i);
                        worstCurrentSquadSize--;
                    }
                }
            }

            if (worstCurrentSquadSize > targetSquadSize - 1) //now can start bringing down the first team via prems - erroding down towards the target
            {
                // The last pass lowers the bound by one, so one more top prospect becomes eligible
                // for listing than in the earlier pass.
                for (int i = otherU21Players.Count - 1; i >= backupsU23ToExclude - 1; i--)
                {
                    if (worstCurrentSquadSize <= targetSquadSize - 1)
                    {
                        break;
                    }

                    if (!otherU21Players[i].IsTransferLocked() && !otherU21Players[i].IsOnLoan() && !otherU21Players[i].IsRetiring())
                    {
                        otherU21Players[i].TransferListPlayer(otherU21Players[i].GetMinTransferFee());

                        remainingWageBudget += otherU21Players[i].Wage;
                        otherU21Players.RemoveAt(i);
                        worstCurrentSquadSize--;
                    }
                }
            }
            //wind up surplus on list
            for (int i = 0; i < surplusPlayers.Count; i++)
            {
                if (surplusPlayers[i].IsTransferListed())
                {
                    surplusPlayers[i].Unlist();
                }
            }
            //wind up less able on list
            for (int i = 0; i < otherU21Players.Count; i++)
            {
                if (otherU21Players[i].IsTransferListed())
                {
                    otherU21Players[i].Unlist();
                }
            }
        }
        catch
        {
            throw new System.Exception("Transfer window update error, Section 2");
        }

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].UpdateValue();
        }

        // The user's club raises no automatic search while a manager request is active.
        if (isThisUsersClub && TransferMarket.IsManagerReqActive())
        {
            return;
        }

        //Did we wait in turn and not pick up a search?
        if (_activeSearch != null)
        {
            return;
        }

        List<KeyValuePair<PlayingPosition, float>> positionIndex = new List<KeyValuePair<PlayingPosition, float>>(); //PlayingPosition, strength
        try
        {
            // Each position's need is its unfilled slots divided by its total slots. For example,
            // 2 of 4 centre-back slots and 1 of 2 striker slots both give 0.5. List.Sort is not
            // stable, so the order of tied positions is not fixed.
            foreach (KeyValuePair<PlayingPosition, int> entry in totalUpgradesAvailable)
            {
                positionIndex.Add(new KeyValuePair<PlayingPosition, float>(entry.Key, (float)entry.Value / (float)totalPosCount[entry.Key]));
            }
            positionIndex.Sort((p1, p2) => p2.Value.CompareTo(p1.Value));

            if (positionIndex.Count > 0)
            {
                int budget = 0;
                if (fsReqs.Count > 0)
                {
                    budget = _parentClub._financeController.GetRemainingTransferBudget(true);
                }
                else if (resReqs.Count > 0)
                {
                    budget = _parentClub._financeController.GetRemainingTransferBudget(true);
                }

                //These two are used to find replacements for transfer and then upgrades to club if still have a gap on the pitch along with what has already been found
                int minRequired = _parentClub.GetClubRating() - 10;

                // With several open first-string slots and at least two needy positions, the
                // search covers the top two positions. When several open first-string slots all
                // share one position, neither of the first two branches matches, and the reserve
                // branches decide.
                if (fsReqs.Count > 1 && positionIndex.Count > 1)
                {
                    _activeSearch = new PlayerSearchRequest(_parentClub, positionIndex[0].Key, positionIndex[1].Key, TransferPrio.FirstString, minRequired, GetTargetTransferRating(true), budget);
                }
                else if (fsReqs.Count == 1)
                {
                    _activeSearch = new PlayerSearchRequest(_parentClub, positionIndex[0].Key, positionIndex[0].Key, TransferPrio.FirstString, minRequired, GetTargetTransferRating(true), budget);
                }
                else if (resReqs.Count > 1 && positionIndex.Count > 1)
                {
                    _activeSearch = new PlayerSearchRequest(_parentClub, positionIndex[0].Key, positionIndex[1].Key, TransferPrio.Reserve, minRequired, GetTargetTransferRating(true), budget);
                }
                else if (resReqs.Count == 1)
                {
                    _activeSearch = new PlayerSearchRequest(_parentClub, positionIndex[0].Key, positionIndex[0].Key, TransferPrio.Reserve, minRequired, GetTargetTransferRating(true), budget);
                }

                if (_activeSearch != null)
                {
                    TransferMarket.AddSearchRequest(_activeSearch);
                }
            }
            //STEP 6, if nothing else to do - bring in those monthly salary spending we didnted!
            else
            {
                // Step 6 runs only when no position is short. It does nothing once the roster has
                // more than 29 players.
                if (_allPlayers.Count > 29)
                {
                    return;
                }

                // An AI club whose freed wages are below one average wage may move 55 times the
                // shortfall from its transfer budget to its wage budget. This happens only in
                // January, on the 1st or after the 24th, and only when the transfer budget exceeds
                // that amount; otherwise the method stops. For example, a shortfall of 2000 moves
                // 110000.
                if (remainingWageBudget < remainingTransferBudget && !isThisUsersClub)
                {
                    //Year limits added
                    System.DateTime gameDate = DateManager.GetDate();
                    if (gameDate.Month == 1)
                    {
                        if ((gameDate.Day == 1 || gameDate.Day > 24) && _parentClub._financeController.GetRemainingTransferBudget(true) > (remainingTransferBudget - remainingWageBudget) * 55)
                        {
                            _parentClub._financeController.TransferToWageBudget((remainingTransferBudget - remainingWageBudget) * 55, false);
                            remainingWageBudget += remainingTransferBudget;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                //STEP 7, if nothing else to do - bring in those monthly salary spending when we didnted!
                if (worstCurrentSquadSize < targetSquadSize)
                {
                    //none in the list are definitively worse than the identifed augmentation candidates
                    //find out the most left on the floor - check budgets

                    int min = -1;
                    // Step 7 finds the weakest filled first-string slot and the weakest filled
                    // reserve slot, by Overall.
                    int minAge = -1;
                    float minRating = 100f;
                    float minRatingAge = 100f;

                    //index
                    for (int i = 0; i < 11; i++)
                    {
                        if (fsTeam[i] != null)
                        {
                            if (fsTeam[i].Overall < minRating)
                            {
                                minRating = fsTeam[i].Overall;
                                min = i;
                            }
                        }
                        if (resTeam[i] != null)
                        {
                            if (resTeam[i].Overall < minRatingAge)
                            {
                                minRatingAge = resTeam[i].Overall;
                                minAge = i;
                            }
                        }
                    }

                    int budget = _parentClub._financeController.GetRemainingTransferBudget(true);
                    int clubRating = _parentClub.GetClubRating();
                    int upgradeRating = GetTargetTransferRating(false);
                    // The allowance is twice the gap between the club rating and the weakest
                    // starter. For example, a club rating of 78 and a weakest starter of 70 give
                    // 16. A weakest reserve of 65 has a gap of 13, which is under 16, so if that
                    // starter is below the upgrade target, a first-string upgrade search is raised
                    // for that slot. If the gap is not under 16, the reserve is upgraded instead
                    // when below target.
                    int minWorkingDiff = (clubRating - (int)Mathf.FloorToInt(minRating)) * 2;

                    if (clubRating - (int)Mathf.FloorToInt(minRatingAge) < minWorkingDiff && fsTeam[min].Overall < upgradeRating)
                    {
                        // The search accepts ratings from the larger of the incumbent's Overall
                        // plus 1 and the target minus 8, up to the target.
                        _activeSearch = new PlayerSearchRequest(_parentClub, formationPositions[min], formationPositions[min], TransferPrio.FirstStringUpgrade, Mathf.Max((int)fsTeam[min].Overall + 1, upgradeRating - 8), upgradeRating, budget);
                        TransferMarket.AddSearchRequest(_activeSearch);
                    }
                    else if (resTeam[minAge].Overall < upgradeRating)
                    {
                        _activeSearch = new PlayerSearchRequest(_parentClub, formationPositions[minAge], formationPositions[minAge], TransferPrio.ReserveUpgrade, Mathf.Max((int)resTeam[minAge].Overall + 1, upgradeRating - 8), upgradeRating, budget);
                        TransferMarket.AddSearchRequest(_activeSearch);
                    }
                }
            }
        }
        catch
        {
            throw new System.Exception("Transfer window update error, Section 3");
        }
    }

    /// <summary>
    /// An AI club with 20 or more players first releases, with severance, surplus players rated
    /// more than 1 below the club rating whose contracts end by next year, until fewer than 20
    /// remain. If the roster is still over target, it then releases reserves rated more than 3
    /// below the club rating, in contracts ending by next year, with fewer than 10 matches this
    /// season. Statuses are refreshed first, even for the user's club.
    /// </summary>
    public void ForceReleaseSurplus() //when big squad has surplus
    {
        UpdateSquadStatuses();

        if (_allPlayers.Count < 20 || GameController.Instance.GetMyClub() == _parentClub)
        {
            return;
        }

        // This holds next year, so contracts expiring this year or next year qualify.
        int currentYear = DateManager.GetDate().Year + 1;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsOnLoan() && _allPlayers[i]._squadStatus == SquadStatus.Surplus && _allPlayers[i].Overall < _parentClub.GetClubRating() - 1 && _allPlayers[i].GetContractExpiryYear() <= currentYear && !_allPlayers[i].IsOnLoan())
            {
                ReleasePlayer(_allPlayers[i], true);

                if (_allPlayers.Count < 20)
                {
                    break;
                }
            }
        }

        int rosterMax = GetTargetSquadSize();

        if (_allPlayers.Count > rosterMax)
        {
            for (int i = 0; i < _allPlayers.Count; i++)
            {
                if (!_allPlayers[i].IsOnLoan() && _allPlayers[i]._squadStatus == SquadStatus.Reserves && _allPlayers[i].Overall < _parentClub.GetClubRating() - 3 && _allPlayers[i].GetContractExpiryYear() <= currentYear && _allPlayers[i].GetSeasonStats()._matchesPlayed < 10 && !_allPlayers[i].IsOnLoan())
                {
                    ReleasePlayer(_allPlayers[i], true);

                    if (_allPlayers.Count < rosterMax)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Computes the rating a transfer search aims for. It is the mean of the club and manager
    /// ratings plus 4, never below the club rating minus 3, and with premBooster it rises by 15
    /// once it is above 80. For example, a club of 76 and a manager of 70 give 77. A club of 84 and
    /// a manager of 82 give 87, which becomes 102 with the booster.
    /// </summary>
    public int GetTargetTransferRating(bool premBooster)
    {
        // This is integer division, so a club of 75 and a manager of 70 give 72 before the 4 is
        // added, making 76.
        int upgradeRating = (_parentClub.GetClubRating() + _parentClub._staffController.GetStaffMember(StaffType.Manager).Rating) / 2 + 4; //manager has own target

        if (upgradeRating < _parentClub.GetClubRating() - 3)
        {
            upgradeRating = _parentClub.GetClubRating() - 3;
        }

        if (premBooster && upgradeRating > 80)
        {
            upgradeRating += 15;
        }

        return upgradeRating;
    }

    public void ClearActiveSearch()
    {
        _activeSearch = null;
    }

    public bool IsActiveRequest(PlayerSearchRequest request)
    {
        // Compares by reference, so only the same request object matches.
        if (_activeSearch == request)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs the same classification as steps 1 to 4 of TransferWindowUpdate, with exact-position
    /// picks, the positional fallback above 0.93 and the 2-point replacement margin. It only sets
    /// squad statuses; it lists, buys and releases nothing.
    /// </summary>
    public void UpdateSquadStatuses()
    {
        //CalculateSquadNeeds
        int targetSquadSize = GetTargetSquadSize();
        List<Player> allPlayersWorking = _allPlayers.ToList();

        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);

        List<PlayingPosition> fsReqs = new List<PlayingPosition>();
        List<PlayingPosition> resReqs = new List<PlayingPosition>();
        List<Player> potentialBuys = new List<Player>();

        Player[] fsTeam = new Player[11];
        Player[] resTeam = new Player[11];

        for (int i = 0; i < 11; i++)
        {
            PlayingPosition pos = FormationManager.GetRoleForPos(manager.PreferredFormation, i);
            fsReqs.Add(pos);
            resReqs.Add(pos);
        }

        //STEP 1: find the best possible of each of the key roles for both 1st and reserves 
        for (int i = 0; i < fsReqs.Count; i++) //first with pos
        {
            potentialBuys.Clear();
            potentialBuys = allPlayersWorking.FindAll(p => p.Position == fsReqs[i]);

            if (potentialBuys.Count != 0)
            {
                float max = potentialBuys.Max(p => p.Overall);
                Player p1 = potentialBuys.Find(p => p.Overall == max);
                fsTeam[i] = p1;
                allPlayersWorking.Remove(p1);
            }
        }

        //STEP 2: for each first team position that has not been filled off original position then go to the backup roles
        for (int i = fsReqs.Count - 1; i >= 0; i--)
        {
            potentialBuys = allPlayersWorking.FindAll(p => p.GetPositionalEffectiveness(fsReqs[i]) > 0.93f);
            if (potentialBuys.Count == 0)
            {
                //has position been filled?
                if (fsTeam[i] != null)
                {
                    fsTeam[i].SetSquadStatus(SquadStatus.FirstString);
                    fsReqs.RemoveAt(i);
                }
            }
            else
            {
                float max = potentialBuys.Max(p => p.Overall);
                Player p1 = potentialBuys.Find(p => p.Overall == max);

                if (fsTeam[i] != null)
                {
                    //already has a candidate. Player is better?
                    if (p1.GetRatingForPosition(fsReqs[i]) > fsTeam[i].Overall + 2f)
                    {
                        //player in slot 1 then becomes available again
                        allPlayersWorking.Add(fsTeam[i]);

                        fsTeam[i] = p1;
                        p1.SetSquadStatus(SquadStatus.FirstString);

                        allPlayersWorking.Remove(fsTeam[i]);
                    }
                    else
                    {
                        fsTeam[i].SetSquadStatus(SquadStatus.FirstString);
                    }
                }
                else
                {
                    fsTeam[i] = p1;
                    p1.SetSquadStatus(SquadStatus.FirstString);
                    allPlayersWorking.Remove(fsTeam[i]);
                }
                fsReqs.RemoveAt(i);
            }
        }

        for (int i = 0; i < resReqs.Count; i++) //first with pos
        {
            potentialBuys.Clear();
            potentialBuys = allPlayersWorking.FindAll(p => p.Position == resReqs[i]);

            if (potentialBuys.Count != 0)
            {
                float max = potentialBuys.Max(p => p.Overall);
                Player p1 = potentialBuys.Find(p => p.Overall == max);
                resTeam[i] = p1;
                allPlayersWorking.Remove(p1);
            }
        }

        for (int i = resReqs.Count - 1; i >= 0; i--)
        {
            potentialBuys = allPlayersWorking.FindAll(p => p.GetPositionalEffectiveness(resReqs[i]) > 0.93f);
            if (potentialBuys.Count == 0)
            {
                //has position been filled?
                if (resTeam[i] != null)
                {
                    allPlayersWorking.Remove(resTeam[i]);
                    resTeam[i].SetSquadStatus(SquadStatus.Reserves);
                    resReqs.RemoveAt(i);
                }
            }
            else
            {
                float max = potentialBuys.Max(p => p.Overall);
                Player p1 = potentialBuys.Find(p => p.Overall == max);

                if (resTeam[i] != null)
                {
                    //already has a candidate. Player is better?
                    if (p1.GetRatingForPosition(resReqs[i]) > resTeam[i].Overall + 2f)
                    {
                        //player in slot 1 then becomes available again
                        allPlayersWorking.Add(resTeam[i]);

                        resTeam[i] = p1;
                        p1.SetSquadStatus(SquadStatus.Reserves);
                    }
                    else
                    {
                        resTeam[i].SetSquadStatus(SquadStatus.Reserves);
                    }
                }
                else
                {
                    resTeam[i] = p1;
                    p1.SetSquadStatus(SquadStatus.Reserves);
                }
                allPlayersWorking.Remove(resTeam[i]);
                resReqs.RemoveAt(i);
            }
        }

        //STEP 4: collect up the remaining player and assign those between u23s and surplus - equiv to the backup for another club. assumption the teams are as strong as possible to a balance of the players in the squad hence prospects return

        for (int i = 0; i < allPlayersWorking.Count; i++)
        {
            if (allPlayersWorking[i].GetAge() > 22)
            {
                allPlayersWorking[i].SetSquadStatus(SquadStatus.Surplus);
            }
            else
            {
                allPlayersWorking[i].SetSquadStatus(SquadStatus.Prospects);
            }
        }
    }

    /// <summary>
    /// Sends contract mails when the player's remaining days equal one of several exact offsets
    /// from the deadline. Values come from the Days methods despite the variable names. For
    /// example, with a deadline of 20: at 19 days left an unhappy mail goes out and morale drops,
    /// at 50 a wants-a-deal mail goes out, and at 55 the manager's mail goes out.
    /// </summary>
    public void CheckForAndWarnAboutEndingContracts(Player player, Staff manager, float managerRatingCheck)
    {
        //No contract warnings for players on loan into the user's club for example
        if (player.IsOnLoan() && !IsLoanedOutFromThisClub(player) || player.IsRetiring())
        {
            return;
        }

        if (player != null)
        {
            int weeksToDeadline = player.GetDaysToContractDeadline();
            int remainingContractWeeks = player.GetRemainingContractDays();

            // The unhappy mail and the morale hit happen only if the player is attracted to a new
            // contract.
            if (remainingContractWeeks == weeksToDeadline - 1 && weeksToDeadline > 0)
            {
                //notify they are about to refuse contract
                if (player.IsPlayerAttractedToNewContract())
                {
                    string agentName = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false);
                    MailManager.AddMail(Mail.MailType.PlayerUnhappyNoDeal, agentName, 7, 0, -2, player);

                    MoraleManager.UpdatePlayerMoraleAfterRefusedTransferOrContract(player);
                }
            }
            else if ((weeksToDeadline > 0 && remainingContractWeeks == weeksToDeadline + 30) || (weeksToDeadline == 0 && remainingContractWeeks == 14)) //go say they want a contract them too!
            {
                if (player.IsPlayerAttractedToNewContract())
                {
                    string agentName = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false);
                    MailManager.AddMail(Mail.MailType.PlayerWantsDeal, agentName, 14, 0, -1, player);
                }
            }
            else if (remainingContractWeeks == weeksToDeadline + 35 && player._squadStatus != SquadStatus.Surplus && player.GetRoundedOverallRating() >= managerRatingCheck - 1f)
            {
                MailManager.AddMail(Mail.MailType.ManagerNewPlayerDealRequest, manager.Name, 14, 0, -2, player);
            }
            else if (remainingContractWeeks == weeksToDeadline + 35 && player.GetRoundedOverallRating() < managerRatingCheck - 4f)
            {
                MailManager.AddMail(Mail.MailType.ManagerNoPlayerDealRequest_EmailB, manager.Name, 14, 0, -2, player);
            }
        }
    }

    public void CheckForAndWarnAboutEndingContracts()
    {
        // The manager is always the user's club manager, whichever club this controller belongs
        // to.
        Staff manager = GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager);
        // The rating check is the mean of the manager rating and the club rating. For example, 70
        // and 76 give 73, so renewal requests need a rounded rating of 72 or more, and no-deal
        // mails go to players below 69.
        float managerRatingCheck = (float)(manager.Rating + GetClubRating()) / 2f;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            CheckForAndWarnAboutEndingContracts(_allPlayers[i], manager, managerRatingCheck);
        }

        for (int i = 0; i < _loanedOut.Count; i++)
        {
            CheckForAndWarnAboutEndingContracts(_loanedOut[i], manager, managerRatingCheck);
        }
    }

    public bool IsLoanedOutFromThisClub(Player player)
    {
        return _loanedOut.Contains(player);
    }

    /// <summary>
    /// Players aged 33 or more, not loaned in and not already retiring, may be marked as retiring.
    /// The chance is (age - 32) × 8% for keepers and × 15% for everyone else. For example, at 35
    /// that is 24% and 45%, and an outfield player of 39 is certain.
    /// </summary>
    public void DetermineRetirees()
    {
        //SQUAD
        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null && !_allPlayers[i].IsOnLoan() && !_allPlayers[i].IsRetiring() && _allPlayers[i].GetAge() >= 33)
            {
                int value = UnityEngine.Random.Range(0, 100);
                if (_allPlayers[i].Position == PlayingPosition.GK)
                {
                    if (value < (_allPlayers[i].GetAge() - 32) * 8)
                    {
                        _allPlayers[i].SetRetiring(true);
                    }
                }
                else
                {
                    if (value < (_allPlayers[i].GetAge() - 32) * 15)
                    {
                        _allPlayers[i].SetRetiring(true);
                    }
                }
            }
        }

        //NOTIFY THAT THIS YEAR YOU WILL RETIRE
        if (GameController.Instance != null && _parentClub != null && _parentClub == GameController.Instance.GetMyClub())
        {
            for (int i = 0; i < _allPlayers.Count; i++)
            {
                if (_allPlayers[i] != null && _allPlayers[i].IsRetiring() && _allPlayers[i].GetRemainingContractMonths() <= 12)
                {
                    MailManager.AddMail(Mail.MailType.PersonRetiring, Utils.GetAgentName(_allPlayers[i], false), 7, 0, -1, _allPlayers[i]);
                }
            }
        }
    }

    /// <summary>
    /// Renews expiring contracts for AI clubs only; statuses are refreshed even for the user's
    /// club. While the running squad count is below 19, any player whose estimated wage exceeds the
    /// minimum is renewed for 2 years. Above that, rules by status apply. Each player who is not
    /// renewed lowers squadCount, so later players in the loop see the smaller squad.
    /// </summary>
    public void RenegotiateContracts()
    {
        UpdateSquadStatuses();

        int squadCount = _allPlayers.Count;
        int wage = 0;

        if (_parentClub == GameController.Instance.GetMyClub()) //they wouldnt have been auto renewed anyway
        {
            return;
        }

        int prospectsSoFar = 0;

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null && !_allPlayers[i].IsOnLoan() && !_allPlayers[i].IsRetiring())
            {
                // A contract expiring this year or earlier is up for renewal.
                if (_allPlayers[i].GetContractExpiryYear() <= DateManager.GetDate().Year)
                {
                    if (squadCount < 19)
                    {
                        wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                        if (wage > _allPlayers[i].GetMinimumWage())
                        {
                            _allPlayers[i].Wage = wage;
                            _allPlayers[i].ExtendContract(2);
                        }
                        else
                        {
                            squadCount--;
                        }
                    }
                    else
                    {
                        // The prospect limit is 2, or 4 with a U23 manager. The check is <=, so up
                        // to 3 or 5 prospects are renewed.
                        int u23SizeMax = 2;
                        if (_parentClub._staffController.GetStaffMember(StaffType.U23Manager) != null)
                        {
                            u23SizeMax = 16 / 4;
                        }

                        switch (_allPlayers[i]._squadStatus)
                        {
                            case SquadStatus.FirstString:
                                if (_allPlayers[i].GetAge() < 22)
                                {
                                    if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                    {
                                        wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (wage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = wage;
                                            _allPlayers[i].ExtendContract(3);
                                        }
                                        else
                                        {
                                            squadCount--;
                                        }
                                    }
                                    else
                                    {
                                        squadCount--;
                                    }
                                }
                                else
                                {
                                    if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 5)
                                    {
                                        wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (wage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = wage;
                                            _allPlayers[i].ExtendContract(2);
                                        }
                                        else
                                        {
                                            squadCount--;
                                        }
                                    }
                                    else
                                    {
                                        squadCount--;
                                    }
                                }
                                break;
                            case SquadStatus.Reserves:
                                if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 3)
                                {
                                    wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (wage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].Wage = wage;
                                        _allPlayers[i].ExtendContract(2);
                                    }
                                    else
                                    {
                                        squadCount--;
                                    }
                                }
                                else
                                {
                                    squadCount--;
                                }
                                break;
                            // Once the prospect limit is reached, later prospects are neither
                            // renewed nor subtracted from squadCount.
                            case SquadStatus.Prospects:
                                if (prospectsSoFar <= u23SizeMax)
                                {
                                    if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                    {
                                        wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (wage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = wage;
                                            _allPlayers[i].ExtendContract(2);
                                            prospectsSoFar++;
                                        }
                                        else
                                        {
                                            squadCount--;
                                        }
                                    }
                                    else
                                    {
                                        squadCount--;
                                    }
                                }
                                break;
                            case SquadStatus.Surplus:
                                if (_allPlayers[i].Overall > _parentClub.GetClubRating())
                                {
                                    wage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (wage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].Wage = wage;
                                        _allPlayers[i].ExtendContract(1);
                                    }
                                    else
                                    {
                                        squadCount--;
                                    }
                                }
                                else
                                {
                                    squadCount--;
                                }
                                break;
                        }
                    }
                }
            }
        }

        // Loaned-out players follow similar rules. Players under 21 need potential above the club
        // rating minus 2 and get 2 years; older players need an Overall above the club rating and
        // get 1 year.
        for (int i = _loanedOut.Count - 1; i >= 0; i--)
        {
            if (_loanedOut[i] != null && !_loanedOut[i].IsRetiring())
            {
                if (_loanedOut[i].GetContractExpiryYear() <= DateManager.GetDate().Year)
                {
                    if (squadCount < 19)
                    {
                        wage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                        if (wage > _loanedOut[i].GetMinimumWage())
                        {
                            // This sets ListedValue rather than Wage. Wage on a loaned-out player
                            // holds the portion set in Loan, and RetrieveLoan sets Wage from
                            // GetListedValue when the player comes back.
                            _loanedOut[i].ListedValue = wage;
                            _loanedOut[i].ExtendContract(2);
                        }
                        else
                        {
                            squadCount--;
                        }
                    }
                    else
                    {
                        if (_loanedOut[i].GetAge() < 21)
                        {
                            if (_loanedOut[i].Potential > _parentClub.GetClubRating() - 2)
                            {
                                wage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                                if (wage > _loanedOut[i].GetMinimumWage())
                                {
                                    _loanedOut[i].ListedValue = wage;
                                    _loanedOut[i].ExtendContract(2);
                                }
                                else
                                {
                                    squadCount--;
                                }
                            }
                            else
                            {
                                squadCount--;
                            }
                        }
                        else
                        {
                            if (_loanedOut[i].Overall > _parentClub.GetClubRating())
                            {
                                wage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                                if (wage > _loanedOut[i].GetMinimumWage())
                                {
                                    _loanedOut[i].ListedValue = wage;
                                    _loanedOut[i].ExtendContract(1);
                                }
                                else
                                {
                                    squadCount--;
                                }
                            }
                            else
                            {
                                squadCount--;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns up to three of the highest rounded-rated eligible players, not necessarily in order.
    /// For the user's club, eligible means above the manager rating, under 32, and more than 2
    /// above the club rating. For AI clubs, it means first string, under 33, and more than 2 above
    /// the club rating.
    /// </summary>
    public List<Player> GetTopPlayers()
    {
        List<Player> eligible = new List<Player>();

        Staff manager = _parentClub.GetStaffMember(StaffType.Manager);

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null && !_allPlayers[i].IsOnLoan())
            {
                bool eligibleForRenewal = false;
                if (_parentClub == GameController.Instance.GetMyClub())
                {
                    //is he in a level that this manager is? for user that is normal process
                    if (_allPlayers[i].GetRoundedOverallRating() > manager.Rating && _allPlayers[i].GetAge() < 32 &&
                        _allPlayers[i].GetRoundedOverallRating() > _parentClub.GetClubRating() + 2)
                    {
                        eligibleForRenewal = true;
                    }
                }
                else if (_allPlayers[i]._squadStatus == SquadStatus.FirstString)
                {
                    if (_allPlayers[i].GetAge() < 33 && _allPlayers[i].GetRoundedOverallRating() > _parentClub.GetClubRating() + 2)
                    {
                        eligibleForRenewal = true;
                    }
                }

                if (eligibleForRenewal)
                {
                    //yes sort out now
                    if (eligible.Count < 3)
                    {
                        eligible.Add(_allPlayers[i]);
                    }
                    else
                    {
                        //let the ranking player out of the ring if the new boy beats him
                        eligible.Sort((p1, p2) => p2.GetRoundedOverallRating().CompareTo(p1.GetRoundedOverallRating()));
                        if (eligible[eligible.Count - 1] != null)
                        {
                            if (_allPlayers[i].GetRoundedOverallRating() > eligible[eligible.Count - 1].GetRoundedOverallRating())
                            {
                                eligible.Remove(eligible[eligible.Count - 1]);
                                eligible.Add(_allPlayers[i]);
                            }
                        }
                    }
                }
            }
        }
        return eligible;
    }

    public void SeeIfAnyPlayersWantToSignForLife()
    {
        int age;
        int monthsLeft;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            age = _allPlayers[i].GetAge();
            monthsLeft = _allPlayers[i].GetRemainingContractMonths();

            // Eligible players are aged 27-30, rated above the club rating, more than 90 into
            // their time at the club, and have 2-24 months left. The random roll passes on 51-99,
            // about a 49% chance.
            if (age >= 27 && age <= 30 && _allPlayers[i].GetRoundedOverallRating() > _parentClub.GetClubRating()
                && _allPlayers[i].GetTimeInJob() > 90 && monthsLeft <= 24 && monthsLeft > 1 && UnityEngine.Random.Range(0, 100) > 50)
            {
                MailManager.AddMail(Mail.MailType.PlayerWantsToEndCareerWithClub, Utils.GetAgentName(_allPlayers[i], false), 7, 0, -1, _allPlayers[i]);
            }
        }
    }

    /// <summary>
    /// Top players whose contracts end next year either prompt a manager mail, for the user's club,
    /// or are renewed at once with a random raise. The AI renewal is 2 years under age 31 and 1
    /// year otherwise, and it is recorded in the global history with the new wage in the fee field.
    /// </summary>
    public void ExtendTopPlayerDeals()
    {
        List<Player> eligible = GetTopPlayers();
        Staff manager = _parentClub.GetStaffMember(StaffType.Manager);

        for (int i = 0; i < eligible.Count; i++)
        {
            if (eligible[i].GetContractExpiryYear() == DateManager.GetDate().Year + 1)
            {
                if (_parentClub == GameController.Instance.GetMyClub())
                {
                    MailManager.AddMail(Mail.MailType.ManagerKeyPlayerDealRequest, manager.Name, 14, 0, -1, eligible[i]);
                }
                else
                {
                    float val = topPlayerWageIncreases[UnityEngine.Random.Range(0, topPlayerWageIncreases.Length)];
                    int w = (int)(eligible[i].Wage * val);

                    eligible[i].Wage = w;

                    int extendYears;
                    if (eligible[i].GetAge() < 31)
                    {
                        extendYears = 2;
                    }
                    else
                    {
                        extendYears = 1;
                    }

                    eligible[i].ExtendContract(extendYears);
                    TransferMarket.AddToGlobalTransferHistory(eligible[i], DateManager.GetDate(), this._parentClub, this._parentClub, eligible[i].Wage);
                }
            }
        }
    }

    /// <summary>
    /// Releases every player whose contract has run out, without severance. The loop runs backward
    /// because ReleasePlayer removes from _allPlayers, and the user's club is mailed about each
    /// release.
    /// </summary>
    public void ResolveRemainingContracts()
    {
        Club playerClub = GameController.Instance.GetMyClub();
        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null && _allPlayers[i].GetContractExpiryYear() <= DateManager.GetDate().Year)
            {
                if (this._parentClub == playerClub)
                {
                    MailManager.AddMail(Mail.MailType.ContractExpired, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, _allPlayers[i]);
                }
                ReleasePlayer(_allPlayers[i], false);
            }
        }
    }

    /// <summary>
    /// For AI clubs, renews expiring non-retiring players by the status rules, then releases anyone
    /// still expiring. The user's club keeps an expired player only when GetWontRenewContract is
    /// false and the player's rounded rating is below the club rating. Players not expiring have
    /// their wages rescaled when the club's tier has changed.
    /// </summary>
    public void ResolveContracts() //extend or release players
    {
        Club playerClub = GameController.Instance.GetMyClub();

        UpdateSquadStatuses();
        int newWage = 0;
        int prospectsSoFar = 0;

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null)
            {
                if (_allPlayers[i].GetContractExpiryYear() <= DateManager.GetDate().Year)
                {
                    if (_parentClub != playerClub && !_allPlayers[i].IsRetiring())
                    {
                        switch (_allPlayers[i]._squadStatus)
                        {
                            case SquadStatus.FirstString:
                                if (_allPlayers[i].GetAge() < 21)
                                {
                                    if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = newWage;
                                            _allPlayers[i].ExtendContract(3);
                                        }
                                    }
                                }
                                else
                                {
                                    if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 5)
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = newWage;
                                            _allPlayers[i].ExtendContract(2);
                                        }
                                    }
                                }
                                break;
                            case SquadStatus.Reserves:
                                if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 3)
                                {
                                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (newWage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].Wage = newWage;
                                        _allPlayers[i].ExtendContract(2);
                                    }
                                }
                                break;
                            case SquadStatus.Prospects:
                                // The check is <=, so up to three prospects are renewed here.
                                if (prospectsSoFar <= 2)
                                {
                                    if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = newWage;
                                            _allPlayers[i].ExtendContract(2);
                                            prospectsSoFar++;
                                        }
                                    }
                                }
                                break;
                            case SquadStatus.Surplus:
                                if (_allPlayers[i].Overall > _parentClub.GetClubRating())
                                {
                                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (newWage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].Wage = newWage;
                                        _allPlayers[i].ExtendContract(2);
                                    }
                                }
                                break;
                        }
                    }

                    if (_allPlayers[i].GetContractExpiryYear() <= DateManager.GetDate().Year && (_parentClub != playerClub || _allPlayers[i].GetWontRenewContract() || _allPlayers[i].GetRoundedOverallRating() >= playerClub.GetClubRating()))
                    {
                        ReleasePlayer(_allPlayers[i], false);
                    }
                }
                else if (_parentClub.LastTier != _parentClub.GetTier(false))
                {
                    //adjust player wages for any relegation team moves for sitting players
                    float scaledWage = _allPlayers[i].Wage;
                    if (_parentClub.GetTier(false) > _parentClub.LastTier)
                    {
                        // Leaving tier 1 cuts wages to 60%, other relegations to 75%. Promotion
                        // into tier 1 raises wages by 80%, other promotions by 25%.
                        if (_parentClub.LastTier == 1)
                        {
                            scaledWage *= 0.6f;
                        }
                        else
                        {
                            scaledWage *= 0.75f;
                        }
                    }
                    else
                    {
                        //fell up
                        if (_parentClub.GetTier(false) == 1)
                        {
                            scaledWage *= 1.8f;
                        }
                        else
                        {
                            scaledWage *= 1.25f;
                        }
                    }

                    //clean to significant figures
                    scaledWage = Utils.RoundToSignificantFigure(scaledWage);

                    //just in case over cut it on relegation, do the earning new club calc - ill use the bigger for ultimate estimate
                    newWage = (int)Utils.RoundToSignificantFigure(_allPlayers[i].GetWageEstimateForClub(_parentClub));
                    // The higher of the scaled wage and the fresh estimate is kept. For example, a
                    // wage of 10000 relegated from tier 1 scales to 6000, but an estimate of 7000
                    // wins.
                    if (newWage > scaledWage)
                    {
                        _allPlayers[i].Wage = newWage;
                    }
                    else
                    {
                        _allPlayers[i].Wage = (int)scaledWage;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Signs a player. If the player belongs to a club, this club pays the fee and the seller
    /// releases the player while being told the buyer. The player is then registered here with a
    /// contract ending on 1 July, term years ahead. With term -1, the term is 1 year over age 32,
    /// 2-4 under 22, and 2-3 otherwise. For example, a 3-year term signed during year Y runs to 1
    /// July of Y+3.
    /// </summary>
    public void Hire(Player hiree, int wage, int fee, int term = -1)
    {
        Club loaningClub = hiree.GetClub(); //ie org club

        if (hiree.IsOnLoan())
        {
            Debug.LogError("ERROR: Loaned out player sold to another club!!!");
        }

        // The youth flag is read from ClubID -10 before SetClub moves the player.
        bool youthPlayer = hiree.ClubID == -10;

        //if he was part of another club remove him from the squad
        if (loaningClub != null)
        {
            // When the seller is the user's club, its sales total grows. A pre-match question is
            // set for a first-string player sold for at least 1.2 times his valuation. The
            // separate checks mean a 45M fee unlocks all three sale achievements.
            if (loaningClub == GameController.Instance.GetMyClub())
            {
                DataManager.Instance.CurrentUser.playerSales += fee;

                if (hiree._squadStatus == SquadStatus.FirstString && fee >= (int)(hiree.GetGenericPlayerValuation() * 1.2f))
                {
                    MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.SoldFirstStringPlayer, hiree._pID);
                }

                //Achievements
                if (fee >= 10000000)
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SellPlayerFor10Mil);
                }
                if (fee >= 20000000)
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SellPlayerFor20Mil);
                }
                if (fee >= 40000000)
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SellPlayerFor40Mil);
                }
            }

            _parentClub._financeController.PayTransferFee(hiree.GetClub(), fee);
            // Passing this club as the destination tells ReleasePlayer not to clear the player's
            // club and not to roll for retirement.
            loaningClub._squadController.ReleasePlayer(hiree, false, this._parentClub, fee);
        }

        hiree.BlockTransfers();
        hiree.SetClub(_parentClub);
        hiree.Wage = wage;
        hiree.ResetSeasonStats();
        _allPlayers.Add(hiree);

        if (term == -1)
        {
            if (hiree.GetAge() > 32)
            {
                term = 1;
            }
            else if (hiree.GetAge() < 22)
            {
                term = UnityEngine.Random.Range(2, 5);
            }
            else
            {
                term = UnityEngine.Random.Range(2, 4);
            }
        }

        hiree.SetContract(DateManager.GetDate(), new DateTime(DateManager.GetDate().Year + term, 7, 1));
        _parentClub._financeController.PayAgentFee(wage, term);

        // The last argument is false for youth players and free agents, and true for players
        // bought from another club.
        if (youthPlayer || loaningClub == null)
        {
            _parentClub._financeController.PaySigningOnFee(wage, term, false);
        }
        else
        {
            _parentClub._financeController.PaySigningOnFee(wage, term, true);
        }

        if (fee > 20000000)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.BigSigning, hiree._pID, null, (int)fee);
        }

        // The user's club gets achievements, press and newspaper events, a squad status refresh
        // and a morale update. Any active search for the same position is ended. If the player
        // fills the search's backup position instead, the backup is set to the main position.
        if (GameController.Instance.GetMyClub() == _parentClub)
        {
            //Achievements
            DataManager.Instance.CurrentUser.PlayersSigned++;
            if (DataManager.Instance.CurrentUser.PlayersSigned >= 50)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Sign50Players);
                if (DataManager.Instance.CurrentUser.PlayersSigned >= 100)
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Sign100Players);
                }
            }

            if (fee >= 1000000)
            {
                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SignPlayer1Mil);
                if (fee >= 10000000)
                {
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SignPlayer10Mil);
                    if (fee >= 30000000)
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SignPlayer30Mil);
                        if (fee >= 50000000)
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.SignPlayer50Mil);
                        }
                    }
                }
            }

            DataManager.Instance.CurrentUser.playerPurchases += fee;
            UpdateSquadStatuses();

            MoraleManager.UpdateMoraleAfterHiringPlayer(hiree);

            Staff gameplayManager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);

            if (youthPlayer)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.YouthPlayerPromoted, hiree._pID, null, -1);
            }
            else if (hiree.GetRoundedOverallRating() > _parentClub.GetClubRating() + 1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewSigningFans1, hiree._pID, null, -1);
            }
            else if (hiree.GetRoundedOverallRating() < _parentClub.GetClubRating() - 2)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewSigningFans3, hiree._pID, null, -1);
            }

            //Manager wants him and happy
            TransferPrio searchTypeMatch;
            if (TransferMarket.WasPlayerRecentManagerRequest(hiree._pID, out searchTypeMatch))
            {
                PanelManager.Instance.ShowTickerTapeMessage(gameplayManager, TickerTapeEntry.TickerTapePanelType.ManagerHappyPlayerSigned, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, (int)hiree._pID);
            }
            else if (hiree.GetRoundedOverallRating() >= gameplayManager.Rating + 3)
            {
                PanelManager.Instance.ShowTickerTapeMessage(gameplayManager, TickerTapeEntry.TickerTapePanelType.ManagerLikesNewSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, (int)hiree._pID);
            }

            TransferMarket.AddToTransferHistory(hiree, DateManager.GetDate(), loaningClub, this._parentClub, fee);

            if (TransferMarket.IsShortlisted(hiree))
            {
                TransferMarket.RemoveShortlistedPlayer(hiree);
            }

            if (_activeSearch != null)
            {
                if (_activeSearch._position == hiree.Position)
                {
                    TransferMarket.RemoveSearchRequest(_activeSearch);
                }
                else if (_activeSearch._backupPosition == hiree.Position)
                {
                    _activeSearch._backupPosition = _activeSearch._position;
                }
            }
        }
        else
        {
            // AI signings start in the first string with morale of 75-95.
            hiree.SetSquadStatus(SquadStatus.FirstString); //just to ensure youth squads have order
            hiree.Morale = UnityEngine.Random.Range(75f, 95f);
        }

        hiree.UpdateValue();
        TransferMarket.AddToGlobalTransferHistory(hiree, DateManager.GetDate(), loaningClub, this._parentClub, fee);

        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// Borrows a player. The portion this club pays is rounded to the nearest 50, so 1234 becomes
    /// 1250 and 1224 becomes 1200. The owning club marks the player loaned out, moves him from its
    /// roster to its _loanedOut, and pays the wage difference. Only then does the player join this
    /// roster.
    /// </summary>
    public void Loan(Player loanee, int wagePortion)
    {
        wagePortion = (int)(Mathf.Round((float)wagePortion / 50f) * 50f);

        if (loanee.GetClub() != null)
        {
            loanee.LoanOut();

            loanee.GetClub()._squadController.LoanOutPlayer(loanee, wagePortion);
        }
        else
        {
            Debug.LogError("Loaning player with no club");
            return;
        }

        // This is read after LoanOutPlayer but before SetClub, so it is still the owning club.
        Club loaningClub = loanee.GetClub(); //ie org club
        loanee.SetClub(_parentClub);
        loanee.Wage = wagePortion;
        loanee.ResetSeasonStats();
        _allPlayers.Add(loanee);

        if (this._parentClub == GameController.Instance.GetMyClub())
        {
            TransferMarket.AddToTransferHistory(loanee, DateManager.GetDate(), loaningClub, this._parentClub, -1);
            MailManager.AddMail(Mail.MailType.LoanOfferClubAccept, I2.Loc.ScriptLocalization.The_Board, 14, 0, -1, loanee, null, loaningClub);

            if (TransferMarket.IsShortlisted(loanee))
            {
                TransferMarket.RemoveShortlistedPlayer(loanee);
            }

            if (_activeSearch != null)
            {
                if (_activeSearch._position == loanee.Position)
                {
                    TransferMarket.RemoveSearchRequest(_activeSearch);
                }
                else if (_activeSearch._backupPosition == loanee.Position)
                {
                    _activeSearch._backupPosition = _activeSearch._position;
                }
            }
        }

        TransferMarket.AddToGlobalTransferHistory(loanee, DateManager.GetDate(), loaningClub, this._parentClub, -1);

        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// Runs on the owning club. It pays the listed value minus the portion, never less than 0. For
    /// example, 5000 listed with a 2000 portion costs 3000.
    /// </summary>
    private void LoanOutPlayer(Player loanee, int reducedWage)
    {
        _parentClub._financeController.AddLoaneeWage(Mathf.Max(loanee.GetListedValue() - reducedWage, 0));

        _loanedOut.Add(loanee);
        if (_allPlayers.Contains(loanee))
        {
            _allPlayers.Remove(loanee);
        }
        else
        {
            Debug.LogError("Trying to loan player from club he doesn't play at");
        }
    }

    /// <summary>
    /// After loading, the player is already in the borrower's roster. So the player is only added
    /// back to _loanedOut and the wage accounting, using the current Wage as the loan portion.
    /// </summary>
    private void ReregisterLoan(Player loanee)
    {
        //If we are reregistering OUT - add to loanee wages but dont move the player to this club
        _parentClub._financeController.AddLoaneeWage(Mathf.Max(loanee.GetListedValue() - loanee.Wage, 0));
        _loanedOut.Add(loanee);
    }

    /// <summary>
    /// Ends every loan this club has made. For each player, the borrower drops him through
    /// ReturnLoanee, his wage goes back to the listed value, and he rejoins this roster. The list
    /// is cleared only after the loop, so it is never changed while being looped over.
    /// </summary>
    public void RetrieveLoans()
    {
        for (int i = 0; i < _loanedOut.Count; i++)
        {
            if (_loanedOut[i].GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
            {
                MailManager.AddMail(Mail.MailType.LoanExpired, I2.Loc.ScriptLocalization.The_Board, 3, 0, -1, _loanedOut[i], null, this._parentClub);
                TransferMarket.AddShortlistedPlayer(_loanedOut[i], StaffType.Scout);
            }

            _parentClub._financeController.RemoveLoaneeWage(_loanedOut[i].GetListedValue() - _loanedOut[i].Wage);

            _loanedOut[i].GetClub()._squadController.ReturnLoanee(_loanedOut[i]);
            _loanedOut[i].SetClub(this._parentClub);
            _loanedOut[i].Wage = _loanedOut[i].GetListedValue();
            _loanedOut[i].RemoveFromLoan();

            _allPlayers.Add(_loanedOut[i]);
        }

        _loanedOut.Clear();
        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// Ends one loan early or at expiry. The mails depend on whether the user is the borrower or
    /// the owner. The accounting and roster steps match RetrieveLoans, and the player is also
    /// removed from _loanedOut.
    /// </summary>
    public void RetrieveLoan(Player loanedPlayer, bool earlyRecall = false)
    {
        if (loanedPlayer.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
        {
            if (earlyRecall)
            {

                if (loanedPlayer.IsInjured())
                {
                    MailManager.AddMail(Mail.MailType.InjuredLoanBackToAIClub, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, loanedPlayer);
                }
                else
                {
                    MailManager.AddMail(Mail.MailType.LoanPlayerClubRecall, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, loanedPlayer, null, this._parentClub);

                }
            }
            else
            {
                MailManager.AddMail(Mail.MailType.LoanExpired, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, loanedPlayer, null, _parentClub);
            }
            TransferMarket.AddShortlistedPlayer(loanedPlayer, StaffType.Scout);
        }
        else if (_parentClub == GameController.Instance.GetMyClub())
        {
            if (earlyRecall)
            {
                if (loanedPlayer.IsInjured())
                {
                    MailManager.AddMail(Mail.MailType.InjuredLoanBackToOurClub, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1, loanedPlayer, null, loanedPlayer.GetClub());
                }
            }
        }

        _parentClub._financeController.RemoveLoaneeWage(loanedPlayer.GetListedValue() - loanedPlayer.Wage);
        loanedPlayer.GetClub()._squadController.ReturnLoanee(loanedPlayer);
        loanedPlayer.SetClub(this._parentClub);
        loanedPlayer.Wage = loanedPlayer.GetListedValue();
        loanedPlayer.RemoveFromLoan();
        _allPlayers.Add(loanedPlayer);
        _loanedOut.Remove(loanedPlayer);

        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// Runs on the borrowing club, removing the returning player from its roster.
    /// </summary>
    private void ReturnLoanee(Player loanee)
    {
        if (_allPlayers.Contains(loanee))
        {
            _allPlayers.Remove(loanee);
        }
        else
        {
            Debug.LogError("Trying to retrieve loaned player from club who doesn't have him");
        }

        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// The severance is the remaining weeks × half the weekly wage × morale/100, with the morale
    /// factor floored at 0.25. For example, 40 weeks at a wage of 1000 with morale 60 gives 12000
    /// before RoundSeverence.
    /// </summary>
    public int GetDefaultSeverence(Player player)
    {
        float moraleDiff = Mathf.Max(player.Morale / 100f, 0.25f);
        return (int)Utils.RoundSeverence(player.GetRemainingContractWeeks() * (player.Wage / 2) * moraleDiff); //Normally half of your weekly wage for each week remaining
    }

    /// <summary>
    /// Removes a player found by reference. It optionally pays severance, clears the user's related
    /// mails, unlists the player and zeroes his wage and value. When he is not moving to another
    /// club, he may retire. His status, retiring flag and transfer state are reset whether or not
    /// he was found in the roster.
    /// </summary>
    public void ReleasePlayer(Player firee, bool severance, Club movingToClub = null, int feePaid = 0)
    {
        if (firee == null)
        {
            return;
        }

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] == firee)
            {
                if (severance)
                {
                    _parentClub._financeController.PaySeverance(GetDefaultSeverence(firee));
                }

                // The mail cleanup runs before SetClub(null), while the player still reports this
                // club.
                if (firee.GetClub() != null && firee.GetClub() == GameController.Instance.GetMyClub())
                {
                    MailManager.ClearMailForPlayer(Mail.MailType.LoanEnquiryPlayer, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived1, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived2, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived3, firee);
                }

                if (firee.IsTransferListed())
                {
                    firee.Unlist();
                }
                firee.ClearValue();

                firee.Wage = 0;

                if (movingToClub == null)
                {
                    _allPlayers[i].SetClub(null);
                }

                _allPlayers.RemoveAt(i);
                break;
            }
        }

        //Where no possible transfer, possible retirement 
        if (movingToClub == null)
        {

            // A released player of the user's club already marked as retiring retires. Any other
            // released player aged 33 or more retires with chance (age - 32) × 16% for keepers and
            // × 30% for others. For example, an outfield player aged 35 retires 90% of the time.
            if (_parentClub == GameController.Instance.GetMyClub() && firee.IsRetiring())
            {
                firee.Retire();
            }
            else
            {
                if (firee.GetAge() >= 33)
                {
                    int value = UnityEngine.Random.Range(0, 100);

                    if (firee.Position == PlayingPosition.GK)
                    {
                        if (value < (firee.GetAge() - 32) * 16)
                        {
                            firee.Retire();
                        }
                    }
                    else
                    {
                        if (value < (firee.GetAge() - 32) * 30)
                        {
                            firee.Retire();
                        }
                    }
                }
            }
        }

        // This reset comes after the retirement check, which reads IsRetiring.
        firee.SetSquadStatus(SquadStatus.None);
        firee.SetRetiring(false);

        _parentClub.UpdateClubRating();

        if (_parentClub == GameController.Instance.GetMyClub())
        {
            MoraleManager.UpdateMoraleAfterLosingPlayer(firee);
            TransferMarket.AddToTransferHistory(firee, DateManager.GetDate(), this._parentClub, movingToClub, feePaid);
            TickerTapeList.RemoveEntriesFromPlayer(firee);

            if (firee.GetRoundedOverallRating() > _parentClub.GetClubRating() + 1 && movingToClub != null)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PlayerSold, firee._pID, null);
            }
        }

        firee.ClearTransferState();
    }

    public List<Player> GetFirstStringPlayers()
    {
        List<Player> fSPlayers = new List<Player>();
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i]._squadStatus == SquadStatus.FirstString)
            {
                fSPlayers.Add(_allPlayers[i]);
            }
        }
        return fSPlayers;
    }

    public List<Player> GetSurplusAndReservePlayers()
    {
        List<Player> fSPlayers = new List<Player>();
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i]._squadStatus == SquadStatus.Surplus || _allPlayers[i]._squadStatus == SquadStatus.Reserves)
            {
                fSPlayers.Add(_allPlayers[i]);
            }
        }
        return fSPlayers;
    }

    public List<Player> GetProspectPlayers()
    {
        List<Player> fSPlayers = new List<Player>();
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            // Loaned-in prospects are left out.
            if (_allPlayers[i]._squadStatus == SquadStatus.Prospects && !_allPlayers[i].IsOnLoan())
            {
                fSPlayers.Add(_allPlayers[i]);
            }
        }
        return fSPlayers;
    }

    /// <summary>
    /// Returns the playstyle value from 0 to 4 that most players prefer, with a tie going to the
    /// manager's preference. For example, counts of 3, 5, 5, 2 and 0 with a manager preferring 2
    /// give 2. With no players, it returns the manager's value if that is 0-4, and 5 otherwise.
    /// </summary>
    public PlayStyle GetSquadsPrefferedPlayStyle()
    {
        int total = _allPlayers.Count;
        int current = 0;
        int max = 0;
        int result = 5;

        int mSPlayStyle = _parentClub.GetStaffMember(StaffType.Manager).PreferredPlaystyle;

        for (int i = 0; i < 5; i++)
        {
            current = 0;
            for (int z = 0; z < total; z++)
            {
                if (_allPlayers[z].PreferredPlaystyle == i)
                {
                    current++;
                }
            }
            if (current > max || (current == max && mSPlayStyle == i))
            {
                result = i;
                max = current;
            }
        }

        return (PlayStyle)result;
    }

    /// <summary>
    /// Adds 0.2 for each of the assistant, the coach and the first eleven roster entries who share
    /// the manager's playstyle, and subtracts 0.2 for each who differs. The result ranges from -2.6
    /// to 2.6 and is 0 without a manager.
    /// </summary>
    public float GetStyleRating()
    {
        float add = 0f;
        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);
        Staff assistant = _parentClub._staffController.GetStaffMember(StaffType.AssistantManager);
        Staff coach = _parentClub._staffController.GetStaffMember(StaffType.Coach);

        if (manager != null)
        {
            if (assistant != null)
            {
                if (assistant.PreferredPlaystyle == manager.PreferredPlaystyle)
                {
                    add += 0.2f;
                }
                else
                {
                    add -= 0.2f;
                }
            }
            if (coach != null)
            {
                if (coach.PreferredPlaystyle == manager.PreferredPlaystyle)
                {
                    add += 0.2f;
                }
                else
                {
                    add -= 0.2f;
                }
            }

            // Despite its name, this is the whole roster in list order, not the match selection.
            List<Player> matchDaySquad = GetPlayers();

            for (int i = 0; i < 11 && i < matchDaySquad.Count; i++)
            {
                if (matchDaySquad[i] != null)
                {
                    if (matchDaySquad[i].PreferredPlaystyle == manager.PreferredPlaystyle)
                    {
                        add += 0.2f;
                    }
                    else
                    {
                        add -= 0.2f;
                    }
                }
            }
        }

        return add;
    }

    //for fitness camp bonus
    public void SendPlayersToFitnessCamp()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsInjured())
            {
                // Fitness rises by 80% and is capped at 100. For example, 50 becomes 90 and 60
                // becomes 100.
                float newFitness = _allPlayers[i].Fitness + (_allPlayers[i].Fitness * 0.8f);

                if (newFitness > 100f)
                {
                    newFitness = 100f;
                }

                _allPlayers[i].Fitness = newFitness;
            }
        }
    }
}
