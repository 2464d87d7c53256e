/*
 * Runs a knockout cup as a list of rounds, each counting how many of its ties are still
 * unresolved. AddRound registers a round and, once the fixture week has reached its first target
 * week, sets that count from the unplayed fixtures FixtureManager already holds; Reset repeats
 * this for every round. ReportMatchResult lowers the count as results arrive, schedules replays or
 * settles two-legged aggregates, and pays prize money through GiveResultAward. When a count
 * reaches zero, RoundComplete collects the winners, adds any extra entrants, shuffles them and
 * writes them into the next round's existing fixtures. Finishing the last round calls
 * CupFinalDecided, which handles trophies, achievements and news for the user's club.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Round indices are expected to run from 1 to the number of rounds: RoundComplete and
/// GetRevenueType both treat a round index equal to _rounds.Count as the final.
/// </summary>
public class CupData : Competition
{
    /// <summary>
    /// Kept in AddRound order. Lookups search by _roundIndex, but CupFinalDecided and GetCupWinner
    /// take the last element as the final, so rounds must be added in ascending order.
    /// </summary>
    private List<Round>		_rounds = new List<Round>();


    /// <summary>
    /// Only sets the inherited identity fields. The cup has no rounds until AddRound is called once
    /// for each round.
    /// </summary>
    public CupData(string ID, string displayName, string displayNameShort, Country country, int tier)
    {
        _compID			= ID;
        _displayName    = displayName;
        _displayNameShort = displayNameShort;
        _country		= country;
        _tier           = tier;
    }

    /// <summary>
    /// GiveResultAward and CheckForClubCupDrawMessages use this as the round number of the final.
    /// </summary>
    public int GetRoundCount()
    {
        return _rounds.Count;
    }


    /// <summary>
    /// Recomputes _matchesRemaining for every round from the stored fixtures. A round whose first
    /// target week is still ahead keeps its full _matchCount. A started one-leg or replay round
    /// counts its unplayed fixtures. A two-leg round counts only unplayed second legs, because
    /// ReportMatchResult decrements only on second legs. Example: 4 two-legged ties with all first
    /// legs played and no second legs played gives 4.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < _rounds.Count; i++)
        {
            _rounds[i]._matchesRemaining = _rounds[i]._matchCount;
            // Uses the first target date as the round's start, so every round needs at least one
            // target date.
            if (DateManager.GetFixtureWeek() >= _rounds[i]._targetDates[0].targetWeek)
            {
                switch (_rounds[i]._roundType)
                {
                    case RoundType.OneLeg:
                        // For replay rounds, an unplayed replay fixture also counts here, since it
                        // shares the round index.
                        _rounds[i]._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f=>f.Round == _rounds[i]._roundIndex && !f._played).Count;
                        break;
                    case RoundType.ReplayOnDraw:
                        _rounds[i]._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f=>f.Round == _rounds[i]._roundIndex && !f._played).Count;
                        break;
                    case RoundType.TwoLeg:
                        // Replay >= 0 marks a second leg, whose Replay field holds the first leg's
                        // GameID.
                        _rounds[i]._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f=>f.Round == _rounds[i]._roundIndex && !f._played && f.Replay >= 0).Count;
                        break;
                    default:
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Builds a Round, tags its target dates with the round index and sets the remaining-match
    /// count as Reset does. For England tier 3 it then patches rounds 5 and 6 from fixtures already
    /// stored. The round is added to _rounds before that patching, so the early returns below still
    /// leave it registered.
    /// </summary>
    public void AddRound(int roundIndex, string roundName, RoundType roundType, string[] participatingLeagues, FixtureGenerator.TargetDate[] targetDates, Participants[] addedParticipants = null)
    {
        Round round         = new Round();
        round._roundName    = roundName;
        round._roundIndex   = roundIndex;
        round._roundType    = roundType;
        round._participatingLeagues = participatingLeagues;
        round._addParticipants = addedParticipants;

        // The first target date also supplies the number of ties, which RoundComplete uses to
        // split two-legged fixtures into first and second legs.
        round._matchCount = targetDates[0].matchCount;
        for (int i = 0; i < targetDates.Length; i++)
        {
            // The target dates are changed in place, and the index is stored as a byte, so index
            // values above 255 would wrap.
            targetDates[i].round = (byte)roundIndex;
        }
        round._targetDates = targetDates;
        round._matchesRemaining = round._matchCount;
        // A round that has not yet reached its first target week keeps its full _matchCount.
        if (DateManager.GetFixtureWeek() >= targetDates[0].targetWeek)
        {
            switch (roundType)
            {
                case RoundType.OneLeg:
                    round._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == roundIndex && !f._played).Count;
                    break;
                case RoundType.ReplayOnDraw:
                    round._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == roundIndex && !f._played).Count;
                    break;
                case RoundType.TwoLeg:
                    // The count is only refined when fewer fixtures of any leg are unplayed than
                    // there are ties. Example: 8 ties make 16 fixtures; with none played, 16 is
                    // not below 8, so the count stays 8. After all first legs and 3 second legs
                    // are played, 5 fixtures remain, 5 < 8, and the recount of unplayed second
                    // legs gives 5.
                    if(FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == roundIndex && !f._played).Count < round._matchesRemaining)
                    {
                        round._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f=>f.Round ==roundIndex && !f._played && f.Replay >= 0).Count;    
                    }
                    
                    break;
                default:
                    break;
            }
        }

        // Added before the round-5 and round-6 handling so that GetRound and RoundComplete can see
        // this round.
        _rounds.Add(round);
        // custom add here for EC3 due to league formation
        if (_country == Country.England && _tier == 3)
        {
            // Round 5 only changes when exactly two fixtures have already been drawn. Each gets a
            // reversed return match, which turns the round into two-legged ties. Any other
            // non-zero fixture count leaves the round untouched.
            if(roundIndex == 5)
            {
                // here we have had round 4, will have round 6 and need to add the shared quarterfinal round between (because it depends on our league structure)
                List<Fixture> round5 = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == roundIndex);
                // An empty list means no draw exists yet. The round stays registered with the
                // count computed above.
                if(round5 == null || round5.Count == 0)
                {
                    return; // no draw has happened
                }
                // The two existing fixtures act as first legs, and the fixtures created here act
                // as their second legs.
                if (round5.Count == 2)
                {
                    // round 5 has happened so add the new round with the teams from round 4
                    Fixture fixture         = new Fixture();
                    fixture                 = new Fixture();
                    fixture._fixtureType    = FixtureType.DomCup;
                    fixture.CompetitionID   = _compID;
                    // The return match is placed 16 days after its first leg, with GameDate in the
                    // same M/d/yyyy form used for replays.
                    fixture._matchDate      = round5[0]._matchDate.AddDays(16);
                    fixture.GameDate        = fixture._matchDate.ToString("M/d/yyyy");
                    fixture._homeTeam       = round5[0]._awayTeam;
                    fixture._awayTeam       = round5[0]._homeTeam;
                    // Team slots may still be empty before a draw, so club IDs are copied only for
                    // teams that are set.
                    if(fixture._homeTeam != null)
                    {
                        fixture.Team1ID     = fixture._homeTeam.ClubID;
                    }
                    if (fixture._awayTeam != null)
                    {
                        fixture.Team2ID     = fixture._awayTeam.ClubID;
                    }
                    // Pointing Replay at the first leg's GameID makes this a second leg for
                    // ReportMatchResult, GoToExtraTime and RoundComplete.
                    fixture.Replay          = round5[0].GameID;
                    fixture.Round           = round5[0].Round;
                    fixture._played         = false;
                    // Also appended to the local list so that the overdue-result loop below covers
                    // all four fixtures.
                    round5.Add(fixture);
                    FixtureManager.AddFixture(fixture);

                    Fixture fixture2        = new Fixture();
                    fixture2                = new Fixture();
                    fixture2._fixtureType   = FixtureType.DomCup;
                    fixture2.CompetitionID  = _compID;
                    fixture2._matchDate     = round5[1]._matchDate.AddDays(16);
                    fixture2.GameDate       = fixture2._matchDate.ToString("M/d/yyyy");
                    fixture2._homeTeam      = round5[1]._awayTeam;
                    fixture2._awayTeam      = round5[1]._homeTeam;
                    if (fixture2._homeTeam != null)
                    {
                        fixture2.Team1ID    = fixture2._homeTeam.ClubID;
                    }
                    if (fixture2._awayTeam != null)
                    {
                        fixture2.Team2ID    = fixture2._awayTeam.ClubID;
                    }
                    fixture2.Replay         = round5[1].GameID;
                    fixture2.Round          = round5[1].Round;
                    fixture2._played        = false;
                    round5.Add(fixture2);
                    FixtureManager.AddFixture(fixture2);
                    // Round 4 must already be registered. If it has finished and any round-5 slot
                    // is still empty, the draw runs now with skipChecks, so no draw mail is sent.
                    Round last_round        = GetRound(roundIndex - 1);
                    if(last_round._matchesRemaining == 0)
                    {
                        // The draw runs only when a team slot is empty, so a round-5 pairing that
                        // is already filled is not overwritten.
                        if(round5[0]._homeTeam == null || round5[0]._awayTeam == null || round5[1]._homeTeam == null || round5[1]._awayTeam == null)
                        {
                            RoundComplete(last_round, true);
                        }
                    }
                    // check if these are already played and if they should have been, if so, assign scores/result
                    DateTime currDate = DateManager.GetDate();
                    
                    // Any round-5 fixture that is unplayed but at least one full day past its date
                    // gets a fixed result without going through ReportMatchResult: second legs 1–0
                    // to the home side, first legs 0–0. Example: first leg A 0–0 B, then second
                    // leg B 1–0 A puts B through 1–0 on aggregate.
                    for (int i = 0; i < round5.Count; i++)
                    {
                        if (!round5[i]._played)
                        {
                            if (currDate.Subtract(round5[i]._matchDate).Days > 0)
                            {
                                // Replay is -1 for first legs and holds a GameID for the added
                                // second legs.
                                if(round5[i].Replay != -1) // replay
                                {
                                    round5[i]._homeScore = 1;
                                    round5[i]._awayScore = 0;
                                }
                                else // first leg
                                {
                                    round5[i]._homeScore = 0;
                                    round5[i]._awayScore = 0;                                    
                                }
                                round5[i]._played = true;
                            }
                        }
                    }
                    // The round now counts only unplayed second legs, which matches how
                    // ReportMatchResult decrements two-legged rounds.
                    round._matchesRemaining = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == roundIndex && !f._played && f.Replay >= 0).Count;
                    return;
                }
            }
            else if (roundIndex == 6)
            {
                // Round 5 must already be registered. Nothing happens until its count has reached
                // zero.
                Round previous_round = GetRound(roundIndex - 1);
                if (previous_round._matchesRemaining == 0)
                {
                    // Only the first round-6 fixture found is inspected.
                    Fixture round6 = FixtureManager.GetAllFixturesForCompetition(_compID).FirstOrDefault(f => f.Round == 6);
                    if(round6 == null)
                    {
                        return;
                    }
                    else 
                    {
                        // Fills the round-6 pairing from round 5's winners only if a team slot is
                        // still empty, with no draw mail.
                        if(round6._homeTeam ==null || round6._awayTeam == null)
                        {
                            RoundComplete(previous_round, true);
                        }
                    }
                    // check if these are already played and if they should have been, if so, assign scores/result
                    
                    if(!round6._played)
                    {
                        // An overdue, unplayed round-6 fixture is marked played as a 1–0 home win.
                        if (DateManager.GetDate().Subtract(round6._matchDate).Days > 0)
                        {
                            round6._homeScore = 1;
                            round6._awayScore = 0;
                            round6._played = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null when no round has that index. Callers in AddRound dereference the result
    /// directly.
    /// </summary>
    public Round GetRound(int roundIndex)
    {
        return _rounds.FirstOrDefault(r => r._roundIndex == roundIndex);
    }

    /// <summary>
    /// A missing round logs an error and yields an empty name. The cup name and the index are
    /// joined with no separator.
    /// </summary>
    public string GetRoundName(int roundIndex)
    {
        for (int i = 0; i < _rounds.Count; i++)
        {
            if(_rounds[i]._roundIndex == roundIndex)
            {
                return _rounds[i]._roundName;
            }
        }
        // Example: a cup named "Cup" asking for round 9 logs "...does not exist: Cup9".
        Debug.LogError("Round of tournament wanted but does not exist: " + _displayName + roundIndex);
        return string.Empty;
    }

    /// <summary>
    /// Called once per finished fixture to move the round's count towards zero and pay prize money.
    /// A fixture whose Round matches no registered round would fail on the null lookup.
    /// </summary>
    public override void ReportMatchResult(Fixture fixture)
    {
        Round round = _rounds.FirstOrDefault(r => r._roundIndex == fixture.Round);
        if (round._roundType == RoundType.TwoLeg)
        {
            if(fixture.Replay >= 0) // second leg
            {
                round._matchesRemaining--;
                Fixture otherLeg    = FixtureManager.GetAllFixtures().Find(fi => fi.GameID == fixture.Replay);
                // Sides are swapped between legs, so the other leg's away score is this fixture's
                // home side's goals in that match. Example: first leg A 2–1 B, second leg B 1–0 A
                // gives B 1+1=2 and A 0+2=2.
                int homeAgg         = fixture._homeScore + otherLeg._awayScore;
                int awayAgg         = fixture._awayScore + otherLeg._homeScore;
                if(homeAgg == awayAgg)
                {
                    homeAgg         = fixture._homeScore + otherLeg._awayScore;
                    awayAgg         = fixture._awayScore + otherLeg._homeScore;
                }

                // A level aggregate pays no prize money here, but the count was already
                // decremented above.
                if(homeAgg > awayAgg)
                {
                    GiveResultAward(fixture, fixture._homeTeam, fixture._awayTeam);
                }
                else if(awayAgg > homeAgg)
                {
                    GiveResultAward(fixture, fixture._awayTeam, fixture._homeTeam);
                }
            }
            else // first leg, do nothing otherwise, count remains the same so second leg can be created when needed
            {
            }
        }
        else
        {
            // Replay < 0 means an original match. Replays below only lower the count.
            if (fixture.Replay < 0) // first game
            {
                if (round._roundType == RoundType.ReplayOnDraw)
                {
                    // A drawn original in a replay round does not lower the count, so the round
                    // cannot complete until the replay is reported.
                    if (fixture._homeScore == fixture._awayScore)
                    {
                        // add replay
                        Fixture newFixture = new Fixture()
                        {
                            _fixtureType = FixtureType.DomCup,
                            Replay = fixture.GameID,
                            _homeTeam = fixture._awayTeam,
                            _awayTeam = fixture._homeTeam,
                            _matchDate = fixture._matchDate.AddDays(3),
                            Round = fixture.Round,
                        };
                        // Both teams of the drawn match must be set, because their ClubIDs are
                        // read directly.
                        newFixture.Team1ID = newFixture._homeTeam.ClubID;
                        newFixture.Team2ID = newFixture._awayTeam.ClubID;
                        newFixture._played = false;
                        newFixture.CompetitionID = fixture.CompetitionID;
                        newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");

                        // The replay is played 3 days later with the sides reversed. Its Replay
                        // field links back to the original, which makes GoToExtraTime allow extra
                        // time in it.
                        FixtureManager.AddFixture(newFixture);
                    }
                    else
                    {
                        // decrement match count and award result
                        round._matchesRemaining--;
                        // Prize money for a replay round is paid only when the original match is
                        // decided. A decided replay pays nothing.
                        GiveResultAward(fixture, fixture.GetWinner(), fixture.GetLoser());
                    }
                }
                else
                {
                    // decrement match count and award result
                    round._matchesRemaining--;
                    GiveResultAward(fixture, fixture.GetWinner(), fixture.GetLoser());
                }
            }
            else // replay match
            {
                // A replay resolves its tie, so it uses up the slot that its drawn original left
                // open.
                round._matchesRemaining--;
            }
        }
        // The last result of a round triggers the next draw, or the final's handling when this is
        // the last round.
        if (round._matchesRemaining == 0)
        {
            RoundComplete(round);
        }
    }


    /// <summary>
    /// Pays prize money by tier and by how far the round is from the final. Nothing is paid unless
    /// the competition ID is four characters long and both clubs are set. Only the final pays the
    /// loser as well. Example: tier 2 with 6 rounds, round 4 is roundCount-2, so the winner gets
    /// 15000; round 1 is roundCount-5 and falls to the last branch, paying 5000.
    /// </summary>
    public void GiveResultAward(Fixture fixture, Club winner, Club loser)
    {
        // This length check is the only gate on awards; no other form of the ID pays anything
        // here.
        if(fixture.CompetitionID.Length == 4)
        {
            if(winner == null || loser == null)
            {
                return;
            }
            // Rounds are placed by their distance from this count, so this assumes rounds are
            // numbered 1 to the count.
            int roundCount = GetRoundCount();
            // Tier 1 uses eight bands. Rounds further out than roundCount-6 all pay 18000.
            if (_tier == 1)
            {
                if (fixture.Round == roundCount)
                {
                    winner._financeController.GrantAwardMoney(1800000);
                    loser._financeController.GrantAwardMoney(900000);
                }
                else if (fixture.Round == roundCount - 1)
                {
                    winner._financeController.GrantAwardMoney(900000);
                    loser._financeController.GrantAwardMoney(450000);
                }
                else if (fixture.Round == roundCount - 2)
                {
                    winner._financeController.GrantAwardMoney(360000);
                }
                else if (fixture.Round == roundCount - 3)
                {
                    winner._financeController.GrantAwardMoney(180000);
                }
                else if (fixture.Round == roundCount - 4)
                {
                    winner._financeController.GrantAwardMoney(90000);
                }
                else if (fixture.Round == roundCount - 5)
                {
                    winner._financeController.GrantAwardMoney(67500);
                }
                else if (fixture.Round == roundCount - 6)
                {
                    winner._financeController.GrantAwardMoney(27000);
                }
                else
                {
                    winner._financeController.GrantAwardMoney(18000);
                }
            }
            else if (_tier == 2)
            {
                // Tier 2 pays the loser only in the final. Rounds earlier than roundCount-4 pay
                // 5000.
                if (fixture.Round == roundCount)
                {
                    winner._financeController.GrantAwardMoney(100000);
                    loser._financeController.GrantAwardMoney(50000);
                }
                else if (fixture.Round == roundCount - 1)
                {
                    winner._financeController.GrantAwardMoney(25000);
                }
                else if (fixture.Round == roundCount - 2)
                {
                    winner._financeController.GrantAwardMoney(15000);
                }
                else if (fixture.Round == roundCount - 3)
                {
                    winner._financeController.GrantAwardMoney(10000);
                }
                else if (fixture.Round == roundCount - 4)
                {
                    winner._financeController.GrantAwardMoney(7000);
                }
                else
                {
                    winner._financeController.GrantAwardMoney(5000);
                }
            }
            else if (_tier == 3)
            {
                // Tier 3 has the same band structure as tier 2 but with smaller sums.
                if (fixture.Round == roundCount)
                {
                    winner._financeController.GrantAwardMoney(50000);
                    loser._financeController.GrantAwardMoney(25000);
                }
                else if (fixture.Round == roundCount - 1)
                {
                    winner._financeController.GrantAwardMoney(16000);
                }
                else if (fixture.Round == roundCount - 2)
                {
                    winner._financeController.GrantAwardMoney(8000);
                }
                else if (fixture.Round == roundCount - 3)
                {
                    winner._financeController.GrantAwardMoney(7000);
                }
                else if (fixture.Round == roundCount - 4)
                {
                    winner._financeController.GrantAwardMoney(6000);
                }
                else
                {
                    winner._financeController.GrantAwardMoney(5000);
                }
            }
            else // tier 4
            {
                // Any tier other than 1, 2 or 3, including out-of-range values, uses this scale.
                if (fixture.Round == roundCount)
                {
                    winner._financeController.GrantAwardMoney(25000);
                    loser._financeController.GrantAwardMoney(12500);
                }
                else if (fixture.Round == roundCount - 1)
                {
                    winner._financeController.GrantAwardMoney(10000);
                }
                else if (fixture.Round == roundCount - 2)
                {
                    winner._financeController.GrantAwardMoney(5000);
                }
                else if (fixture.Round == roundCount - 3)
                {
                    winner._financeController.GrantAwardMoney(3000);
                }
                else
                {
                    winner._financeController.GrantAwardMoney(1000);
                }
            }
        }
    }

    /// <summary>
    /// Handles the end of the cup. The final is the fixture of the last registered round, and a
    /// missing, unplayed or winnerless final throws. When the user's club wins, it updates cup
    /// wins, fanbase, reputation, rewards and achievements. Afterwards a news headline may be
    /// queued for other clubs' wins.
    /// </summary>
    private void CupFinalDecided()
    {
        // Takes the first fixture with the last round's index, which assumes the final is a single
        // fixture.
        Fixture final = FixtureManager.GetAllFixturesForCompetition(_compID).FirstOrDefault(f => f.Round == _rounds[_rounds.Count - 1]._roundIndex);
        if (final == null || !final._played)
        {
            throw new System.Exception("Cup finished but unable to find final: " + _compID);
        }
        // GetWinner must return a club for the final, so a final left level throws here.
        Club winner     = final.GetWinner();
        if(winner == null)
        {
            throw new System.Exception("Cup has no winner: " + _compID);
        }
        // With no user club, only the newspaper check below runs.
        Club ourClub    = GameController.Instance.GetMyClub();
        if (ourClub != null)
        {
            bool cupWon = false;
            if (winner == ourClub)
            {
                cupWon = true;
            }

            if (cupWon)
            {
                // Tier 1 counts as a major cup with larger fanbase and reputation gains. Every
                // other tier gets the smaller minor-cup values. The double and treble checks are
                // the same in both branches.
                DataManager.Instance.CurrentUser.IncreaseCupWins();
                if (_tier == 1)
                {
                    ourClub.AdjustFanbase(100000);
                    DataManager.Instance.CurrentUser.AdjustReputation(1f);
                    RewardsList.NewReward(Reward.RewardType.WinMajorCup, 0);
                    if (ourClub.HasWonLeague())
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinLeagueAndCupDouble);
                        if (ourClub.HasWonEuropeanCup())
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.DoTheTreble);
                        }
                    }
                }
                else
                {
                    ourClub.AdjustFanbase(30000);
                    DataManager.Instance.CurrentUser.AdjustReputation(0.5f);
                    RewardsList.NewReward(Reward.RewardType.WinMinorCup, 0);
                    if (ourClub.HasWonLeague())
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinLeagueAndCupDouble);
                        if (ourClub.HasWonEuropeanCup())
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.DoTheTreble);
                        }
                    }
                }

                // The switch uses the club's country, not the cup's _country. England has
                // achievements for tiers 1 to 4; the other listed countries only for tier 1. Other
                // combinations unlock nothing.
                switch (ourClub.Country)
                {
                    case Country.England:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinEC1);
                                break;
                            case 2:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinEC2);
                                break;
                            case 3:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinEC3);
                                break;
                            case 4:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinEC4);
                                break;
                        }
                        break;
                    case Country.France:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinFC1);
                                break;
                        }
                        break;
                    case Country.Germany:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinGC1);
                                break;
                        }
                        break;
                    case Country.Italy:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinIC1);
                                break;
                        }
                        break;
                    case Country.Spain:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinSC1);
                                break;
                        }
                        break;
                    case Country.Argentina:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinAC1);
                                break;
                        }
                        break;
                    case Country.Brazil:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinBC1);
                                break;
                        }
                        break;
                    case Country.Mexico:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinMC1);
                                break;
                        }
                        break;
                    case Country.Netherlands:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinNC1);
                                break;
                        }
                        break;
                    case Country.Portugal:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinPC1);
                                break;
                        }
                        break;
                    case Country.Russia:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinRC1);
                                break;
                        }
                        break;
                    case Country.Scotland:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinScoC1);
                                break;
                        }
                        break;
                    case Country.Turkey:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinTC1);
                                break;
                        }
                        break;
                    case Country.US:
                        switch (_tier)
                        {
                            case 1:
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.WinUSC1);
                                break;
                        }
                        break;
                }
            }

            
       }
        // do this after we have awarded trophy so pr is for our club if we won

        if (winner != ourClub && final.GetLoser() != ourClub && _country == DataManager.Instance.CurrentUser.prefCountry && _tier < 3)
        {
            // Queued only when the user's club neither won nor lost the final, the cup's country
            // is the user's preferred country, and the tier is 1 or 2.
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, winner.ClubID, final.CompetitionID, -1, 1);
        }
    }

    /// <summary>
    /// Chooses board ticker messages and newspaper headlines after a user's cup match. The result
    /// is -1, 0 or 1, and the ranks are compared as numbers. Example: ourRank 3 against
    /// opponentRank 12 satisfies 3 &lt; 12 - 7.
    /// </summary>
    public override void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
        Club ourClub = GameController.Instance.GetMyClub();
        // Other result values fall through the branches below and produce nothing.
        if (result == -1)
        {
            Club winner = null;
            Fixture other_leg = null;
            if (fixture.Replay >= 0) // we just played the second leg!
            {
                other_leg = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);
            }

            // For a second leg, the club stored in winner is chosen from the aggregate totals,
            // then penalties, then each side's away goals. Messages below fire only when that club
            // is the user's. Without a linked first leg, it is always the user's club.
            if (other_leg != null)
            {
                int homeAgg = fixture._homeScore + other_leg._awayScore;
                int awayAgg = fixture._awayScore + other_leg._homeScore;
                if (homeAgg > awayAgg)
                {
                    winner = fixture._awayTeam;
                }
                else if (awayAgg > homeAgg)
                {
                    winner = fixture._homeTeam;
                }
                else if (fixture.WentToPenalties())
                {
                    winner = ourClub;
                }
                else
                {
                    // check away goals
                    homeAgg = other_leg._awayScore;
                    awayAgg = fixture._awayScore;
                    if (homeAgg > awayAgg)
                    {
                        winner = fixture._awayTeam;
                    }
                    else if (awayAgg > homeAgg)
                    {
                        winner = fixture._homeTeam;
                    }
                }
            }
            else
            {
                // Single matches and first legs always take the message path below.
                winner = ourClub;
            }

            if (winner == GameController.Instance.GetMyClub())
            {
                // The rank gap must exceed 7. Example: ourRank 4 and opponentRank 12 gives 4 < 5,
                // so the message shows.
                if (ourRank < opponentRank - 7)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(ourClub, TickerTapeEntry.TickerTapePanelType.BoardDisapointedCupExit, null, ScriptLocalization.ButtonOkay);
                }
                
                // Uses the round's match count: one match gets the final-loss headline, two get
                // the semi-final one, and any other count gets the low-ranked-defeat headline only
                // with a rank gap above 10.
                if (CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.CupFinalLoss, opponent.ClubID, fixture.CompetitionID, -1, 1);
                }
                else if (CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 2)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup, -1, fixture.CompetitionID, -1, 1);
                }
                else if (ourRank < opponentRank - 10)
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam, -1, fixture.CompetitionID, -1, 1);
                }
                
            }
        }
        else if(result == 1)
        {
            // This mirrors the loss check: our rank number must exceed the opponent's by more than
            // 7.
            if (ourRank > opponentRank + 7)
            {
                PanelManager.Instance.ShowTickerTapeMessage(ourClub, TickerTapeEntry.TickerTapePanelType.BoardDelightedCupWin, null, ScriptLocalization.ButtonOkay);
            }
            
            // A win in a round with one match queues the cup-win headline for the user's club.
            if(CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, ourClub.ClubID, fixture.CompetitionID, -1, 1);
            }
        }
        else if(result == 0 && opponent.GetTier(true) < ourClub.GetTier(true))
        {
            // A draw queues a headline only when the opponent's GetTier(true) is lower than the
            // user club's.
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.GoodCupResult, opponent.ClubID, fixture.CompetitionID, -1, 1);
        }
    }

    /// <summary>
    /// Draws the next round. With no round given it draws round 1 from added entrants only.
    /// Otherwise, the last round goes to CupFinalDecided, and any other round collects its winners
    /// by round type. Extra clubs are then added, the whole list is shuffled and written into the
    /// next round's existing fixtures, and the next round's count is reset.
    /// </summary>
    private void RoundComplete(Round round = null, bool skipChecks = false)
    {
        List<Fixture> lastRoundFixtures = new List<Fixture>();
        Round nextRound;
        List<Club> participants = new List<Club>();

        // Round 1 gets no winners from an earlier round, so its participants come only from
        // _addParticipants.
        if (round == null)
        {
            nextRound = _rounds.FirstOrDefault(r => r._roundIndex == 1);
        }
        else
        {
            // Indices are assumed to run from 1 to the count, so an index equal to the count is
            // the final.
            if (round._roundIndex == _rounds.Count)
            {
                CupFinalDecided();
                return;
            }
            nextRound = _rounds.FirstOrDefault(r => r._roundIndex == round._roundIndex + 1);
            if (nextRound == null)
            {
                throw new System.Exception("Round of tournament wanted but does not exist: " + _displayName + (round._roundIndex + 1));
            }
            participants = new List<Club>();

            // Each played second leg is paired with its first leg through Replay, and the
            // aggregate winner goes through.
            if (round._roundType == RoundType.TwoLeg)
            {
                lastRoundFixtures = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == round._roundIndex && f._played);
                List<Fixture> secondLegs = lastRoundFixtures.FindAll(f=>f.Replay >= 0);
                // Exactly half the played fixtures must be second legs. Example: 8 played fixtures
                // need 4 second legs.
                if (secondLegs.Count != lastRoundFixtures.Count / 2)
                {
                    throw new System.Exception("Leg count does not match up in " + _displayName + " round " + round._roundIndex);
                }
                Fixture firstLeg    = null;
                int homeAgg         = 0;
                int awayAgg         = 0;
                for (int i = 0; i < secondLegs.Count; i++)
                {
                    firstLeg        = lastRoundFixtures.FirstOrDefault(f => f.GameID == secondLegs[i].Replay);
                    if (firstLeg != null)
                    {
                        // Totals are taken from the first leg's home side: its home goals plus its
                        // away goals in the second leg.
                        homeAgg         = firstLeg._homeScore + secondLegs[i]._awayScore;
                        awayAgg         = firstLeg._awayScore + secondLegs[i]._homeScore;
                        if (homeAgg > awayAgg)
                        {
                            participants.Add(firstLeg._homeTeam);
                        }
                        else if (awayAgg > homeAgg)
                        {
                            participants.Add(firstLeg._awayTeam);
                        }
                        else
                        {
                            // A level aggregate throws, so any tie-break must already be reflected
                            // in the recorded scores.
                            throw new System.Exception("Winner not decided in a leg of " + _displayName + " round " + round._roundIndex);
                        }
                    }
                    else
                    {
                        throw new System.Exception("Corresponding first leg doesn't exist in " + _displayName + " round " + round._roundIndex);
                    }
                }
            }
            else if (round._roundType == RoundType.ReplayOnDraw)
            {
                // Drawn originals are skipped, so each drawn tie contributes only its replay's
                // winner.
                lastRoundFixtures = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == round._roundIndex && f._played && f._homeScore != f._awayScore);

                foreach (Fixture f in lastRoundFixtures)
                {
                    Club winner;
                    winner = f.GetWinner();
                    if (winner != null)
                    {
                        participants.Add(winner);
                    }
                    else
                    {
                        throw new System.Exception("A match did not have a winner where a winner was required in " + _displayName + " round " + round._roundIndex);
                    }
                }
            }
            else
            {
                // One-leg rounds need a winner from GetWinner for every played fixture, or the
                // draw throws.
                lastRoundFixtures = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == round._roundIndex && f._played);
                foreach (Fixture f in lastRoundFixtures)
                {
                    Club winner;
                    winner = f.GetWinner();
                    if (winner != null)
                    {
                        participants.Add(winner);
                    }
                    else
                    {
                        throw new System.Exception("A match did not have a winner where a winner was required in " + _displayName + " round " + round._roundIndex);
                    }
                }
            }



        }

        // The next round's fixtures must already exist; this method only fills in their teams.
        List<Fixture> thisRoundFixtures = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == nextRound._roundIndex);

        // Each entry adds clubs of a given country and GetTier(false) tier that are not already
        // through. Too few candidates throws. Example: Top with count 2 from candidates ranked 5,
        // 1 and 3 adds those ranked 1 and 3.
        if (nextRound._addParticipants != null)
        {
            List<Club> addExtraTeams = new List<Club>();
            for (int i = 0; i < nextRound._addParticipants.Length; i++)
            {
                addExtraTeams.Clear();
                addExtraTeams.AddRange(
                    DataManager.Instance.Clubs.FindAll(
                        c => c.Country == nextRound._addParticipants[i]._country
                        && c.GetTier(false) == nextRound._addParticipants[i]._tier
                        && !participants.Contains(c)
                        )
                        );
                // The check counts only clubs not already in the participants list, so the same
                // club cannot be added twice.
                if(addExtraTeams.Count < nextRound._addParticipants[i]._count)
                {
                    throw new System.Exception("Not enough clubs to fill out tournament: " + _displayName + " round " + nextRound._roundIndex + " from " + nextRound._addParticipants[i]._country + " tier " + nextRound._addParticipants[i]._tier);
                }
                
                // Bottom sorts by descending last-season rank and Top by ascending rank. Random
                // shuffles, and any other value keeps the order of DataManager.Instance.Clubs.
                switch (nextRound._addParticipants[i]._rankPref)
                {
                    case RankPref.Bottom:
                        addExtraTeams = addExtraTeams.OrderByDescending(c => c._lastSeasonRank).ToList();
                        break;
                    case RankPref.Top:
                        addExtraTeams = addExtraTeams.OrderBy(c => c._lastSeasonRank).ToList();
                        break;
                    case RankPref.Random:
                        Utils.Shuffle<Club>(addExtraTeams);
                        break;

                }
                // GetRange takes the first _count candidates after sorting, which is safe because
                // of the count check above.
                participants.AddRange(addExtraTeams.GetRange(0, nextRound._addParticipants[i]._count));
            }
        }

        // Pairings follow list order, so shuffling here is what makes the draw random.
        Utils.Shuffle<Club>(participants);

        if (nextRound._roundType == RoundType.TwoLeg)
        {
            if (participants.Count != thisRoundFixtures.Count)
            {
                throw new System.Exception("Incorrect number of participants for " + _displayName + " round " + nextRound._roundIndex);
            }

            // Fixtures are sorted by date. The first _matchCount fixtures become first legs and
            // the rest second legs, so the earlier half must hold the first legs.
            thisRoundFixtures = thisRoundFixtures.OrderBy(f => f._matchDate).ToList();
            for (int i = 0; i < nextRound._matchCount; i++)
            {
                // home team away leg
                thisRoundFixtures[i].Replay         = -1;
                thisRoundFixtures[i]._homeTeam      = participants[i];
                thisRoundFixtures[i]._awayTeam      = participants[i + nextRound._matchCount];
                thisRoundFixtures[i].Team1ID        = thisRoundFixtures[i]._homeTeam.ClubID;
                thisRoundFixtures[i].Team2ID        = thisRoundFixtures[i]._awayTeam.ClubID;
                // away team home leg
                thisRoundFixtures[i + nextRound._matchCount].Replay = thisRoundFixtures[i].GameID;
                thisRoundFixtures[i + nextRound._matchCount]._homeTeam = thisRoundFixtures[i]._awayTeam;
                thisRoundFixtures[i + nextRound._matchCount]._awayTeam = thisRoundFixtures[i]._homeTeam;
                thisRoundFixtures[i + nextRound._matchCount].Team1ID = thisRoundFixtures[i + nextRound._matchCount]._homeTeam.ClubID;
                thisRoundFixtures[i + nextRound._matchCount].Team2ID = thisRoundFixtures[i + nextRound._matchCount]._awayTeam.ClubID;
            }
        }
        else
        {
            // Single-match rounds need exactly two participants per fixture.
            if (participants.Count != thisRoundFixtures.Count * 2)
            {
                throw new System.Exception("Incorrect number of participants for " + _displayName + " round " + nextRound._roundIndex + " " + participants.Count + " found");
            }
            

            for (int i = 0; i < thisRoundFixtures.Count; i++)
            {
                // Fixture i takes participants 2i and 2i+1. Example: fixture 1 gets entries 2 and
                // 3.
                thisRoundFixtures[i]._homeTeam = participants[i * 2];
                thisRoundFixtures[i].Team1ID = thisRoundFixtures[i]._homeTeam.ClubID;
                thisRoundFixtures[i]._awayTeam = participants[(i * 2) + 1];
                thisRoundFixtures[i].Team2ID = thisRoundFixtures[i]._awayTeam.ClubID;
            }
        }

        // For two-legged rounds _matchCount is the number of ties, which matches decrementing only
        // on second legs.
        nextRound._matchesRemaining = nextRound._matchCount;

        // AddRound passes true here, so draws it forces send no draw mail.
        if (skipChecks)
        {
            return;
        }

        // In a two-legged round the user's club appears in both legs, so this loop sends a mail
        // for each leg.
        for (int i = 0; i < thisRoundFixtures.Count; i++)
        {
            CheckForClubCupDrawMessages(thisRoundFixtures[i]);
        }
    }

    /// <summary>
    /// Sends the board's draw mail if the user's club is in the fixture and returns whether it sent
    /// one. The final uses its own mail type, and the opponent is the other side of the fixture.
    /// </summary>
    public bool CheckForClubCupDrawMessages(Fixture newFixture)
    {
        Club club = GameController.Instance.GetMyClub();
        if (club == null)
        {
            return false;
        }
        // Clubs are compared by reference.
        if (newFixture._homeTeam == club)
        {

            if (newFixture.Round == GetRoundCount())
            {
                MailManager.AddMail(Mail.MailType.CupDrawFinal, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.CupDraw, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            return true;
        }
        if (newFixture._awayTeam == club)
        {
            if (newFixture.Round == GetRoundCount())
            {
                MailManager.AddMail(Mail.MailType.CupDrawFinal, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.CupDraw, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides whether a level match goes to extra time. Replay rounds allow it only in a drawn
    /// replay, because a drawn original gets a replay instead. Two-leg rounds allow it only in a
    /// second leg with level aggregate goals; away goals are not checked here. One-leg rounds allow
    /// it whenever the score is level.
    /// </summary>
    public override bool GoToExtraTime(Fixture fixture)
    {
        Round round = _rounds.FirstOrDefault(r => r._roundIndex == fixture.Round);
        // A round index that matches no registered round fails on the null lookup.
        if (round._roundType == RoundType.ReplayOnDraw)
        {
            if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
            {
                return true;
            }

            return false;
        }
        else if (round._roundType == RoundType.TwoLeg)
        {
            // First legs never go to extra time, whatever the score.
            if (fixture.Replay < 0)
            {
                return false;
            }

            // Example: first leg A 2–1 B, second leg B 1–0 A gives 2–2, so extra time is played.
            Fixture otherLeg = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameID == fixture.Replay);
            int homeAgg         = fixture._homeScore + otherLeg._awayScore;
            int awayAgg         = fixture._awayScore + otherLeg._homeScore;
            if (homeAgg == awayAgg)
            {
                return true;
            }
        }
        else // one leg
        {
            // Any level single match, not only the final, goes to extra time.
            if (fixture._homeScore == fixture._awayScore)
            {
                return true;
            }
        }

        return false;
    }

    public override int GetRevenueType(Fixture fixture)
    {
        // The final is detected by comparing its index with the round count, so indices must run
        // from 1 upwards.
        if(fixture.Round == _rounds.Count)
        {
            return 2;// cup final gets final revenue
        }
        return 1; // all other cup games get general cup revenue
    }

    /// <summary>
    /// Returns null until the final fixture exists and has been played.
    /// </summary>
    public Club GetCupWinner()
    {
        Fixture final = FixtureManager.GetAllFixturesForCompetition(_compID).FirstOrDefault(f => f.Round == _rounds[_rounds.Count - 1]._roundIndex);
        if(final != null)
        {
            if (final._played)
            {
                return final.GetWinner();
            }
        }
        return null;
    }

    /// <summary>
    /// Mutable state for one round, shared by reference between _rounds and the methods that update
    /// it.
    /// </summary>
    public class Round
    {
        public int				        _roundIndex;
        public string                   _roundName;
        public RoundType                _roundType;
        public string[]                 _participatingLeagues;
        /// <summary>
        /// For two-legged rounds this is the number of ties, which is half the round's fixtures.
        /// </summary>
        public int                      _matchCount;
        /// <summary>
        /// Starts at _matchCount. ReportMatchResult lowers it, Reset and AddRound recompute it, and
        /// reaching zero triggers RoundComplete.
        /// </summary>
        public int                      _matchesRemaining;
        /// <summary>
        /// Null means no extra clubs join this round.
        /// </summary>
        public Participants[]           _addParticipants;
        /// <summary>
        /// The first entry supplies both the start week and _matchCount.
        /// </summary>
        public FixtureGenerator.TargetDate[]  _targetDates;
    }

    public enum RoundType
    {
        OneLeg,
        TwoLeg, // plays home and away
        ReplayOnDraw, // drawn matches are replayed
    }

    /// <summary>
    /// Top takes the lowest _lastSeasonRank values first, Bottom the highest, and Random a shuffled
    /// selection.
    /// </summary>
    public enum RankPref
    {
        Top,
        Bottom,
        Random,
    }

    /// <summary>
    /// Describes one group of extra entrants for a round: how many clubs of a given country and
    /// tier to add, and how to choose among them.
    /// </summary>
    public struct Participants
    {
        public int  _tier;
        public Country _country;
        /// <summary>
        /// Must not exceed the number of eligible clubs not already through, or RoundComplete
        /// throws.
        /// </summary>
        public int  _count;
        public RankPref _rankPref;


        public Participants(int tier, Country country, int count, RankPref rankPref)
        {
            _tier = tier;
            _country = country;
            _count = count;
            _rankPref = rankPref;
            
        }
    }
}
