/*
 * Simulates a football match tick by tick on a grid of 21 columns by 29 rows. The ball position is
 * kept in the frame of the side in possession, which attacks toward row 28, and is mirrored
 * whenever possession changes. A live match is set up by PrepFixture, released by StartMatch and
 * advanced by Update, which calls MatchFrame every _tickDelay seconds; MatchFrame calls
 * MatchUpdate, reviews game plans and closes periods through injury time and HalfTime. MatchUpdate
 * resolves one pending restart or picks an action from the ball's row, ending in
 * CheckForChallenge, Cross or Shoot. QuickSimFixture and DebugSkipSim produce results without
 * frames, and every path finishes in MatchEnded.
 */
using System;
using UnityEngine;

public class MatchEngine : MonoBehaviour
{
    #region Members

    #region Private

    // Match Details
    private const int PitchLength = 29;
    /// <summary>
    /// Fouls committed since the last period ended. MatchFrame divides this count to lengthen
    /// injury time and clears it when the period closes. For example, 13 first-half fouls give ad =
    /// 2.
    /// </summary>
    private int _foulsInHalf = 0;
    /// <summary>
    /// Match length in ticks. Each tick is six match seconds (see GetMatchTime), so 900 ticks are
    /// 90 minutes. HalfTime adds ExtraTimeDur when extra time is played, and ResetMatchData
    /// restores 900.
    /// </summary>
    private int MatchDur = 900;
    /// <summary>
    /// Extra-time length in ticks: 300 ticks are 30 minutes, split into the halves 900–1050 and
    /// 1050–1200 that HalfTime sets up.
    /// </summary>
    private int ExtraTimeDur = 300;
    /// <summary>
    /// Tick at which the current period ends. The first time _matchTicks reaches it, MatchFrame
    /// adds injury time to it; the second time, HalfTime runs and moves it to the next period's end
    /// (450, 900, 1050 or 1200).
    /// </summary>
    private int _halfTime = 450;
    /// <summary>
    /// Real seconds that 900 ticks take. SetSpeed picks this value and _tickDelay =
    /// _realMatchLength / 900, so the default 150 s gives about 0.167 s per tick.
    /// </summary>
    private float _realMatchLength = 150.0f;
    private int _speedModifier = 1;

    // Match State
    private MatchSquad[] _teams = new MatchSquad[2];
    /// <summary>
    /// During play this is the period number: 1 and 2 for the halves, 3 and 4 for the extra-time
    /// halves, read by MatchFrame and HalfTime. PenaltyShootout resets it to 1, after which it
    /// counts kicks, with odd kicks taken by the away side and even ones by home. _teams above
    /// holds home at index 0 and away at index 1 throughout this class.
    /// </summary>
    private int _stateIndex = 1;
    /// <summary>
    /// Bit flags combined into the selectionStat passed to SelectPlayer. Each set bit adds one
    /// rating to a player's weight, so Defending | Finishing (9) sums defence and finishing. Corner
    /// passes 8, which is Finishing alone.
    /// </summary>
    private const int Defending = 1;
    private const int Midfielding = 2;
    private const int Attacking = 4;
    private const int Finishing = 8;
    /// <summary>
    /// Player who held the ball before _currentPlayer. Only the PitchCoord overload of
    /// SwitchPossession updates it, and GoalScored uses it to credit assists on short-shot goals.
    /// </summary>
    private Player _lastPlayer = null;
    /// <summary>
    /// Player on the ball. Passes, shots and crosses start from this player, set pieces replace it,
    /// and CheckForChallenge leaves it out of the receiver draw.
    /// </summary>
    private Player _currentPlayer = null;
    /// <summary>
    /// Ball position in the frame of the side in possession, so the same row means the same thing
    /// for home and away. GetBallPos(false) converts it to the home side's frame.
    /// </summary>
    private PitchCoord _ballLoc = new PitchCoord();
    /// <summary>
    /// Ticks of counter-attack left after a turnover. SwitchPossession sets it and each MatchUpdate
    /// decrements it first. While it is above zero, GetSquadModifier multiplies the side without
    /// the ball by 0.95.
    /// </summary>
    private int _activeCounter = 0;
    /// <summary>
    /// Goals for home and away. GoalScored also adds shootout goals here. The fixture's own score
    /// is copied from these at full time and after extra time.
    /// </summary>
    private byte _hGoals = 0;
    private byte _aGoals = 0;
    /// <summary>
    /// Pending restarts. MatchUpdate checks them in the order kickoff, free kick, penalty, rebound,
    /// corner, handles only the first one set and returns, so each restart uses one whole tick.
    /// </summary>
    private bool _freekickGiven = false;
    private bool _penaltyGiven = false;
    private bool _cornerGiven = false;
    private bool _reboundShot = false;
    /// <summary>
    /// Team index that kicks off at the next MatchUpdate, or -1 for none. GoalScored sets it to the
    /// conceding side, and HalfTime sets it for the next period.
    /// </summary>
    private int _kickoff = -1;
    private bool _isHalfTime = false;
    /// <summary>
    /// True between the first and second time _matchTicks reaches _halfTime. While set,
    /// GetMatchTime freezes the clock at the period's end and the abbreviated time string shows
    /// added minutes.
    /// </summary>
    private bool _inInjuryTime = false;
    private bool _inExtraTime = false;
    /// <summary>
    /// While set, MatchFrame takes one shootout kick per call instead of running normal play.
    /// </summary>
    private bool _isShootOut = false;
    #endregion

    #region Events
    /// <summary>
    /// Raised by MatchFrame after each ordinary tick. QuickSimFixture calls MatchUpdate directly,
    /// so it does not raise this event.
    /// </summary>
    public Action MatchUpdated_Event = null;
    /// <summary>
    /// Raised by MatchEnded right after the fixture is marked played, before the winner is looked
    /// up and season data is updated.
    /// </summary>
    public Action MatchEnded_Event = null;
    /// <summary>
    /// Raised by HalfTime with the period just finished (1 to 4), before _stateIndex moves on.
    /// </summary>
    public Action<int> EndOfHalf_Event = null;
    public Action EndOfMatch_Event = null;
    public Action PenaltyShootout_Event = null;
    public Action Kickoff_Event = null;
    /// <summary>
    /// Raised by MatchUpdate with the index of the side taking the corner, just before Corner
    /// resolves it.
    /// </summary>
    public Action<int> CornerGiven_Event = null;
    public Action<Player> PlayerInjured_Event = null;
    public Action<Player, bool, ShotType> ShotMade_Event = null; // player, on target
    public Action<Player, ShotType> GoalScored_Event = null; // player, type
    public Action<bool, int, Player, Player> FoulEvent = null; // Penalty, foul severity (0 = standard, 1 = yellow, 2 = red, 3 = second yellow), Fouler, Fouled
    public Action<Player, Player> SubstitutionEvent = null; // on, off
    public Action<Club, GamePlan, bool> GamePlan_Event;
    public Action<Player> CornerTaken_Event;
    public Action<Player, bool> KeeperSave_Event;
    public Action<Player> Cross_Event;
    /// <summary>
    /// Raised by MatchFrame with both squads and the tick whenever the ball is in rows 10 to 17 of
    /// the possessing side's frame.
    /// </summary>
    public Action<MatchSquad, MatchSquad, int> QuietCommentaryEvent;
    public Action SkipMatch_Event;
    #endregion

    #region Flow Control
    /// <summary>
    /// Set by PrepFixture. StartMatch starts ticking only once this is true.
    /// </summary>
    private bool _matchPrepped = false;
    private bool _matchActive = false;
    /// <summary>
    /// Pause depth rather than a flag. Each Pause needs a matching Resume, and the match stays
    /// paused while the count is above zero, so two Pause calls and one Resume leave it paused.
    /// </summary>
    private int _matchPaused = 0;
    /// <summary>
    /// Current tick. MatchFrame adds one per frame, and HalfTime jumps it to the start of the next
    /// period after injury time has let it run past the period end.
    /// </summary>
    private short _matchTicks = 0;
    /// <summary>
    /// Real seconds between match frames, set from _realMatchLength by SetSpeed and by PrepFixture.
    /// </summary>
    private float _tickDelay = 0.0f;
    /// <summary>
    /// Starts very large so the first Update after StartMatch runs a frame at once. MatchFrame
    /// resets it to zero after each ordinary tick.
    /// </summary>
    private float _timeSinceLastUpdate = 100000.0f;
    #endregion

    #region Substitutions
    /// <summary>
    /// Fixture being played. Squads come from its clubs, and final scores, penalty counts and stats
    /// are written back to it.
    /// </summary>
    private Fixture _activeFixture = null;
    /// <summary>
    /// Per team, the tick at which MatchUpdate next lets the AI consider a substitution.
    /// PrepFixture draws it in 550–849, scheduled calls to ProcessSubstitution push it 60–119 ticks
    /// further, and MatchUpdate moves it one tick later while that team has the ball.
    /// </summary>
    private int[] _nextSubFrame = new int[2];
    /// <summary>
    /// Substitution limit compared with the squad's _subsMade in ProcessSubstitution. PrepFixture
    /// and DebugSkipSim raise it to 7 for league fixtures, and ResetMatchData sets it back to 3.
    /// </summary>
    private int subCount = 3;
    #endregion

    #region Player Controls
    /// <summary>
    /// Speed level last passed to SetSpeed, from 0 (slowest) to 3 (fastest).
    /// </summary>
    private int _speed = 2;
    #endregion

    #region Enums



    /// <summary>
    /// Kinds of action chosen from the ball's row by GetAreaForZone, listed in the order their rows
    /// run up the pitch. MatchUpdate maps each one to a single Action_ method.
    /// </summary>
    public enum ActionArea
    {
        Defense,
        Possession,
        Penetrate,
        AttackingLong,
        AttackingMid,
        CrossLong,
        AttackingShort,
        CrossShort,
        Shooting
    }

    #endregion

    #region Properties
    /// <summary>
    /// True when CompetitionManager reports revenue type 2 for the fixture. It removes the home
    /// side's 2.5% boost in GetSquadModifier.
    /// </summary>
    private bool _isNeutral = false;
    /// <summary>
    /// Index of the side in possession, 0 for home or 1 for away. It also fixes the frame of
    /// _ballLoc, and SwitchPossession flips it whenever a player from the other squad takes the
    /// ball.
    /// </summary>
    public int _teamOnBall { get; private set; }
    /// <summary>
    /// Real seconds still to wait before ticks resume. AddDelay adds to it, and Update counts it
    /// down with Time.deltaTime.
    /// </summary>
    private float _delay = 0.0f;
    /// <summary>
    /// Ticks of injury time added at the current period's end. The long time string shows it as
    /// whole minutes, so 24 ticks show as +2.
    /// </summary>
    private int _injuryTimeAmount = 0;
    #endregion

    #endregion


    #region External

    /// <summary>
    /// Stops Update from counting down the delay or running frames. Every call must be balanced by
    /// Resume.
    /// </summary>
    public void Pause()
    {
        _matchPaused++;
    }

    public void Resume()
    {
        _matchPaused--;
    }

    /// <summary>
    /// Delays add up, so two calls of 1.5 seconds hold the match for 3 seconds of unpaused real
    /// time.
    /// </summary>
    public void AddDelay(float duration)
    {
        _delay += duration;
    }

    /// <summary>
    /// Maps a level to the real length of 90 match minutes: 0 → 300 s, 1 → 150 s, 2 → 60 s, 3 → 30
    /// s, and any other level → 150 s. At level 3 the tick delay is 30 / 900 ≈ 0.033 s.
    /// </summary>
    public void SetSpeed(int level)
    {
        _speed = level;

        switch(_speed)
        {
            case 0:
                _realMatchLength = 300.0f;
                break;
            case 1:
                _realMatchLength = 150.0f;
                break;
            case 2:
                _realMatchLength = 60.0f;
                break;
            case 3:
                _realMatchLength = 30.0f;
                break;
            default:
                _realMatchLength = 150.0f;
                break;
        }
        _tickDelay = _realMatchLength / 900.0f;
    }

    public int GetSpeed()
    {
        return _speed;
    }

    /// <summary>
    /// Index 0 is the home squad and 1 the away squad; any other value is outside the two-element
    /// array.
    /// </summary>
    public MatchSquad GetTeam(int index)
    {
        return _teams[index];
    }

    public MatchStats GetTeamStats(bool homeTeam)
    {
        if (homeTeam)
        {
            return _teams[0]._stats;
        }
        else
        {
            return _teams[1]._stats;
        }
    }

    /// <summary>
    /// Lets one side's squad choose a new game plan from club ratings, score and time. Time comes
    /// from ticks at ten per minute: at tick 650, 65 minutes have passed and 25 of a 90-minute
    /// MatchDur remain, clamped at zero in injury and extra time. Each side passes its own rating
    /// and score first and the opponent's second, with true only for home. The plan is read before
    /// and after, so GamePlan_Event fires only on a change and carries whether the scores are
    /// level; onFormationChange fires on every call.
    /// </summary>
    public void UpdateGamePlans(int team)
    {
        int timeElapsed = _matchTicks / 10;
        int timeRemaining = (MatchDur / 10) - timeElapsed;
        timeRemaining = Mathf.Max(0, timeRemaining);
        GamePlan initialPlan = _teams[team].GetGamePlan();

        if (team == 0)
        {
            _teams[0].UpdateGamePlan(_teams[0]._activePlayers[0].GetClub().GetClubRating(),_teams[1]._activePlayers[0].GetClub().GetClubRating(), true, GetHomeScore(), GetAwayScore(), timeElapsed, timeRemaining);
            Debug.Log("Formation set to " + _teams[0].GetFormation(true).ToString() + " with game plan and " + _teams[0].GetFormation(false).ToString() + " without");
        }
        else if (team == 1)
        {
            _teams[1].UpdateGamePlan(_teams[1]._activePlayers[0].GetClub().GetClubRating(), _teams[0]._activePlayers[0].GetClub().GetClubRating(), false, GetAwayScore(), GetHomeScore(), timeElapsed, timeRemaining);
            Debug.Log("Formation set to " + _teams[1].GetFormation(true).ToString() + " with game plan and " + _teams[1].GetFormation(false).ToString() + " without");
        }

        if (initialPlan != _teams[team].GetGamePlan() && GamePlan_Event != null)
        {
            GamePlan_Event(_teams[team]._activePlayers[0].GetClub(), _teams[team].GetGamePlan(), GetHomeScore() == GetAwayScore());
        }
        if (onFormationChange != null)
        {
            onFormationChange();
        }
    }

    /// <summary>
    /// Static, so it is raised by every engine instance on every UpdateGamePlans call, and
    /// subscriptions outlive any single engine.
    /// </summary>
    public static event Action onFormationChange;


    public int GetSubCount()
    {
        return subCount;
    }

    /// <summary>
    /// Produces a result without running any ticks. It picks both line-ups, clears stats, resets
    /// match data and books revenue. It then invents a score from club ratings and shares out
    /// passes, goals, assists, cards and fitness loss to each starter before calling MatchEnded. It
    /// returns false, which QuickSimFixture passes on; a simulated match returns true instead.
    /// </summary>
    public bool DebugSkipSim(Fixture fixture)
    {
        _activeFixture = fixture;

        _activeFixture._homeTeam._squadController.AutoSelectSquad();
        _activeFixture._awayTeam._squadController.AutoSelectSquad();
        _activeFixture._homeTeam._squadController.StoreMatchLineup();
        _activeFixture._awayTeam._squadController.StoreMatchLineup();

        _teams[0] = _activeFixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = _activeFixture._awayTeam._squadController.GetMatchDaySquad();

        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();

        if (fixture._fixtureType == FixtureType.League)
        {
            subCount = 7;
        }

        ResetMatchData();

        _isNeutral = CompetitionManager.GetRevenueType(_activeFixture) == 2;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);

        // Home side's share, in percent, of the pass pool drawn below. Example: squad ratings 70
        // and 65 give 55. A home Possession style then adds 20 and an away Counter style takes 10,
        // leaving 65.
        int chancePercentage = 50;

        float homeGauge = _teams[0]._manager.GetClub()._squadController.GetActiveSquadRating();
        float awayGauge = _teams[1]._manager.GetClub()._squadController.GetActiveSquadRating();

        chancePercentage += Mathf.FloorToInt(homeGauge - awayGauge);

        PlayStyle playStyle = _teams[0].GetPlayStyle(true);

        switch(playStyle)
        {
            case PlayStyle.Possession:
                chancePercentage += 20;
                break;
            case PlayStyle.Counter:
                chancePercentage += 10;
                break;
            case PlayStyle.Direct:
                chancePercentage += 10;
                break;
            case PlayStyle.LongBall:
                chancePercentage += 5;
                break;
        }

        playStyle = _teams[1].GetPlayStyle(true);

        switch (playStyle)
        {
            case PlayStyle.Possession:
                chancePercentage -= 20;
                break;
            case PlayStyle.Counter:
                chancePercentage -= 10;
                break;
            case PlayStyle.Direct:
                chancePercentage -= 10;
                break;
            case PlayStyle.LongBall:
                chancePercentage -= 5;
                break;
        }

        // Pool of 725 to 849 passes (Unity's integer Range excludes the upper bound), split by
        // chancePercentage: 800 at 65% gives homeShots 520 and awayShots 280. These counts feed
        // only the players' pass totals below.
        int totalShots = UnityEngine.Random.Range(725, 850);
        int homeShots = (totalShots * chancePercentage) / 100;
        int awayShots = totalShots - homeShots;
        int teamShots = 0;
        // The side with the higher club rating is favoured. Random.Range(0, 6 + gap) falls below 3
        // with chance 3 / (6 + gap), and only then does the weaker side get the 0–4 goal range
        // while the stronger side gets 0–1. Example: a gap of 4 gives a 3 in 10 chance of that
        // upset. With equal ratings the else branch applies at one in two.
        if(_activeFixture._homeTeam.GetClubRating() > _activeFixture._awayTeam.GetClubRating())
        {
            if(UnityEngine.Random.Range(0, 6 + _activeFixture._homeTeam.GetClubRating() - _activeFixture._awayTeam.GetClubRating()) < 3)
            {
                _activeFixture._homeScore = (byte)UnityEngine.Random.Range(0, 2);
                _activeFixture._awayScore = (byte)UnityEngine.Random.Range(0, 5);
            }
            else
            {
                _activeFixture._homeScore = (byte)UnityEngine.Random.Range(0, 5);
                _activeFixture._awayScore = (byte)UnityEngine.Random.Range(0, 2);
            }
        }
        else
        {
            if (UnityEngine.Random.Range(0, 6 + _activeFixture._awayTeam.GetClubRating() - _activeFixture._homeTeam.GetClubRating()) < 3)
            {
                _activeFixture._homeScore = (byte)UnityEngine.Random.Range(0, 5);
                _activeFixture._awayScore = (byte)UnityEngine.Random.Range(0, 2);
            }
            else
            {
                _activeFixture._homeScore = (byte)UnityEngine.Random.Range(0, 2);
                _activeFixture._awayScore = (byte)UnityEngine.Random.Range(0, 5);
            }
        }

        // When CompetitionManager.GoToExtraTime says the invented result needs more play, one goal
        // is added to a side chosen by a coin flip instead.
        if(CompetitionManager.GoToExtraTime(_activeFixture))
        {
            if(UnityEngine.Random.Range(0,2) == 1)
            {
                _activeFixture._homeScore++;
            }
            else
            {
                _activeFixture._awayScore++;
            }
        }

        // Copies used as goals still to hand out. Each credited goal lowers them, so no side is
        // credited with more scorers than its score.
        int homeGoals = _activeFixture._homeScore;
        int awayGoals = _activeFixture._awayScore;
        int randResBin = 0;

        // Walks slots 10 down to 0, filling the home and away player in the same slot on each
        // pass, so higher slots get the first chance at the remaining goals. Assists go to a
        // random slot from 1 up to the one below the scorer's.
        for (int i = 10; i >= 0; i--)
        {

            // Players in the goalkeeper role get 0–4 passes and lose only 10–19 fitness, against
            // 90–109 for outfield players.
            if (_teams[0]._activePlayers[i].GetRole() == PlayerRole.GoalKeeper)
            {
                _teams[0]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)UnityEngine.Random.Range(0, 5);
                _teams[0]._activePlayers[i].DecrementFitness(UnityEngine.Random.Range(10, 20));
            }
            else
            {
                switch (_teams[0]._activePlayers[i].GetRole())
                {
                    case PlayerRole.Defender:
                        // Each defender's passes are 9–12% of the pool, and 75–89% of them
                        // succeed. With 520, a 10% draw gives 52 passes, and an 80% draw then
                        // gives 41 successful and 11 failed.
                        teamShots = (homeShots * UnityEngine.Random.Range(9, 13)) / 100;
                        _teams[0]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(75, 90)) / 100);
                        _teams[0]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[0]._activePlayers[i]._lastMatchStats._successfulPasses);
                        break;
                    case PlayerRole.Midfielder:
                        teamShots = (homeShots * UnityEngine.Random.Range(9, 13)) / 100;
                        _teams[0]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(75, 86)) / 100);
                        _teams[0]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[0]._activePlayers[i]._lastMatchStats._successfulPasses);
                        _teams[0]._activePlayers[i]._lastMatchStats._shots = (ushort)UnityEngine.Random.Range(0, 2);

                        // A midfielder can score up to three goals through chained 20% rolls, each
                        // only while goals are left. Every goal also counts as a shot and has a
                        // 60% chance of an assist.
                        if(homeGoals > 0 && UnityEngine.Random.Range(0,100) < 20)
                        {
                            _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                            _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                            homeGoals--;
                            if(UnityEngine.Random.Range(0,10) < 6)
                            {
                                _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                            }

                            if (homeGoals > 0 && UnityEngine.Random.Range(0, 100) < 20)
                            {
                                _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                                _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                                homeGoals--;
                                if (UnityEngine.Random.Range(0, 10) < 6)
                                {
                                    _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                }

                                if (homeGoals > 0 && UnityEngine.Random.Range(0, 100) < 20)
                                {
                                    _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                                    _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                                    homeGoals--;
                                    if (UnityEngine.Random.Range(0, 10) < 6)
                                    {
                                        _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                    }
                                }
                            }
                        }

                        break;
                    case PlayerRole.Forward:
                        // Forwards take a smaller pass share (6–9%) at 65–74% accuracy and 0–4
                        // shots. They can score up to three goals through chained 30% rolls.
                        teamShots = (homeShots * UnityEngine.Random.Range(6, 10)) / 100;
                        _teams[0]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(65, 75)) / 100);
                        _teams[0]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[0]._activePlayers[i]._lastMatchStats._successfulPasses);
                        _teams[0]._activePlayers[i]._lastMatchStats._shots = (ushort)UnityEngine.Random.Range(0, 5);

                        if (homeGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                        {
                            _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                            _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                            homeGoals--;
                            if (UnityEngine.Random.Range(0, 10) < 6)
                            {
                                _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                            }

                            if (homeGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                            {
                                _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                                _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                                homeGoals--;
                                if (UnityEngine.Random.Range(0, 10) < 6)
                                {
                                    _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                }

                                if (homeGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                                {
                                    _teams[0]._activePlayers[i]._lastMatchStats._goals += 1;
                                    _teams[0]._activePlayers[i]._lastMatchStats._shots += 1;
                                    homeGoals--;
                                    if (UnityEngine.Random.Range(0, 10) < 6)
                                    {
                                        _teams[0]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                    }
                                }
                            }
                        }

                        break;
                }

                // One draw in 0–149 sets discipline. Values 0–4 give a yellow card (1 in 30), and
                // 5 gives a red card with SuspendPlayer(3, true) (1 in 150).
                randResBin = UnityEngine.Random.Range(0, 150);

                if (randResBin < 5)
                {
                    _teams[0]._activePlayers[i]._lastMatchStats._yellowCards++;
                }
                else if (randResBin == 5)
                {
                    _teams[0]._activePlayers[i]._lastMatchStats._redCards++;
                    _teams[0]._activePlayers[i].SuspendPlayer(3, true);
                }

                _teams[0]._activePlayers[i].DecrementFitness(UnityEngine.Random.Range(90,110));
            }

            // The away player in the same slot follows exactly the home rules, drawing from
            // awayShots and awayGoals.
            if (_teams[1]._activePlayers[i].GetRole() == PlayerRole.GoalKeeper)
            {
                _teams[1]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)UnityEngine.Random.Range(0, 5);
                _teams[1]._activePlayers[i].DecrementFitness(UnityEngine.Random.Range(10, 20));
            }
            else
            {
                switch (_teams[1]._activePlayers[i].GetRole())
                {
                    case PlayerRole.Defender:
                        teamShots = (awayShots * UnityEngine.Random.Range(9, 13)) / 100;
                        _teams[1]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(75, 90)) / 100);
                        _teams[1]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[1]._activePlayers[i]._lastMatchStats._successfulPasses);
                        break;
                    case PlayerRole.Midfielder:
                        teamShots = (awayShots * UnityEngine.Random.Range(9, 13)) / 100;
                        _teams[1]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(75, 86)) / 100);
                        _teams[1]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[1]._activePlayers[i]._lastMatchStats._successfulPasses);
                        _teams[1]._activePlayers[i]._lastMatchStats._shots = (ushort)UnityEngine.Random.Range(0, 2);

                        if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 20)
                        {
                            _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                            _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                            awayGoals--;
                            if (UnityEngine.Random.Range(0, 10) < 6)
                            {
                                _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                            }

                            if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 20)
                            {
                                _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                                _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                                awayGoals--;
                                if (UnityEngine.Random.Range(0, 10) < 6)
                                {
                                    _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                }

                                if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 20)
                                {
                                    _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                                    _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                                    awayGoals--;
                                    if (UnityEngine.Random.Range(0, 10) < 6)
                                    {
                                        _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                    }
                                }
                            }
                        }

                        break;
                    case PlayerRole.Forward:
                        teamShots = (awayShots * UnityEngine.Random.Range(6, 10)) / 100;
                        _teams[1]._activePlayers[i]._lastMatchStats._successfulPasses = (ushort)((teamShots * UnityEngine.Random.Range(65, 75)) / 100);
                        _teams[1]._activePlayers[i]._lastMatchStats._failedPasses = (ushort)(teamShots - (int)_teams[1]._activePlayers[i]._lastMatchStats._successfulPasses);
                        _teams[1]._activePlayers[i]._lastMatchStats._shots = (ushort)UnityEngine.Random.Range(0, 5);

                        if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                        {
                            _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                            _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                            awayGoals--;
                            if (UnityEngine.Random.Range(0, 10) < 6)
                            {
                                _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                            }

                            if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                            {
                                _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                                _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                                awayGoals--;
                                if (UnityEngine.Random.Range(0, 10) < 6)
                                {
                                    _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                }

                                if (awayGoals > 0 && UnityEngine.Random.Range(0, 100) < 30)
                                {
                                    _teams[1]._activePlayers[i]._lastMatchStats._goals += 1;
                                    _teams[1]._activePlayers[i]._lastMatchStats._shots += 1;
                                    awayGoals--;
                                    if (UnityEngine.Random.Range(0, 10) < 6)
                                    {
                                        _teams[1]._activePlayers[UnityEngine.Random.Range(1, i)]._lastMatchStats._assists += 1;
                                    }
                                }
                            }
                        }

                        break;
                }

                randResBin = UnityEngine.Random.Range(0, 150);

                if (randResBin < 5)
                {
                    _teams[1]._activePlayers[i]._lastMatchStats._yellowCards++;
                }
                else if (randResBin == 5)
                {
                    _teams[1]._activePlayers[i]._lastMatchStats._redCards++;
                    _teams[1]._activePlayers[i].SuspendPlayer(3, true);
                }

                _teams[1]._activePlayers[i].DecrementFitness(UnityEngine.Random.Range(90, 110));
            }
        }

        // The invented score is already on the fixture, so MatchEnded records it the same way as a
        // simulated result.
        MatchEnded();

        return false;
    }

    /// <summary>
    /// Simulates a whole fixture at once with no frames or delays. League and domestic cup fixtures
    /// whose home club is from a different country than the user's club go to DebugSkipSim.
    /// Otherwise it picks line-ups, resets state and runs MatchUpdate for 900 ticks, then 300 more
    /// if extra time is needed, then a shootout if still needed, and finally MatchEnded. With
    /// forceLoss, the user's club concedes an early penalty and, through _forceLoss in GoalScored,
    /// cannot score.
    /// </summary>
    public bool QuickSimFixture(Fixture fixture, bool forceLoss = false)
    {

        if (fixture._fixtureType == FixtureType.DomCup || fixture._fixtureType == FixtureType.League)
        {
            if (GameController.Instance.GetMyClub() != null)
            {
                if (fixture._homeTeam.Country != GameController.Instance.GetMyClub().Country)
                {
                    return DebugSkipSim(fixture);
                }
            }
        }

        _activeFixture = fixture;

        // AutoSelectSquad runs before StoreMatchLineup and GetMatchDaySquad, so both the stored
        // line-up and the squads in _teams are the automatically chosen ones.
        _activeFixture._homeTeam._squadController.AutoSelectSquad();
        _activeFixture._awayTeam._squadController.AutoSelectSquad();
        _activeFixture._homeTeam._squadController.StoreMatchLineup();
        _activeFixture._awayTeam._squadController.StoreMatchLineup();

        _teams[0] = _activeFixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = _activeFixture._awayTeam._squadController.GetMatchDaySquad();

        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();

        // ResetMatchData clears _forceLoss, so the flag is set only after the reset.
        ResetMatchData();

        _forceLoss = forceLoss;

        _isNeutral = CompetitionManager.GetRevenueType(_activeFixture) == 2;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);

        // KickOff(0) hands the ball to the home side. In the forceLoss branch below, only the case
        // where the away side scores has to set _teamOnBall before GoalScored.
        KickOff(0);

        if(forceLoss)
        {
            if(_teams[0]._coach.GetClub() == GameController.Instance.GetMyClub())
            {
                // The goal is credited to slot 10 of the opposing side as a penalty, and
                // GoalScored then sets the user's side to kick off.
                if(_teams[1]._activePlayers[10] != null)
                {
                    _teamOnBall = 1;
                    GoalScored(_teams[1]._activePlayers[10], ShotType.Penalty);
                }
            }
            else if (_teams[1]._coach.GetClub() == GameController.Instance.GetMyClub())
            {
                if (_teams[0]._activePlayers[10] != null)
                {
                    GoalScored(_teams[0]._activePlayers[10], ShotType.Penalty);
                }
            }
        }

        // Only MatchUpdate runs here, not MatchFrame, so there is no half-time break, injury time,
        // possession count or game-plan review. _matchTicks is still set on each pass so the
        // substitution ticks in _nextSubFrame are reached.
        for (short i = 0; i < MatchDur; i++)
        {
            _matchTicks = i;
            MatchUpdate();
        }

        // GoToExtraTime is asked about the fixture, so the score is written to the fixture before
        // the check.
        _activeFixture._homeScore = _hGoals;
        _activeFixture._awayScore = _aGoals;
        
        if (CompetitionManager.GoToExtraTime(_activeFixture))
        {
            for(int i = 0; i < ExtraTimeDur; i++)
            {
                MatchUpdate();
            }

            _activeFixture._homeScore = _hGoals;
            _activeFixture._awayScore = _aGoals;
        }

        // A second check after extra time decides whether a shootout follows.
        if (CompetitionManager.GoToExtraTime(_activeFixture))
        {
            PenaltyShootout();

            // Each pass first checks for an end. After ten kicks (_stateIndex above 10), once the
            // home side has just kicked, the shootout ends as soon as the penalty counts differ,
            // giving sudden death by pairs. Otherwise the next kicker is _stateIndex % 2 (away on
            // odd kicks, home on even) and the counter moves on. The penalty counts are then added
            // to the fixture's scores.
            while (true)
            {
                if (_stateIndex > 10 && _teamOnBall == 0 && _activeFixture._homePenalties != _activeFixture._awayPenalties)
                {
                    _activeFixture._homeScore += _activeFixture._homePenalties;
                    _activeFixture._awayScore += _activeFixture._awayPenalties;
                    break;
                }

                _teamOnBall = _stateIndex % 2;
                ShootoutPenalty();
                _stateIndex++;
            }
        }

        MatchEnded();

        return true;
    }

    /// <summary>
    /// Ends the match and pushes the result out. The fixture is marked played and ticking stops
    /// before any handler runs. Season stats, morale, user records and competition reporting are
    /// updated only for non-friendlies, and both squads get PostMatchUpdate last.
    /// </summary>
    private void MatchEnded()
    {
        // A competition ID of length one marks a friendly, which skips season stats, morale, user
        // records and competition reporting.
        bool _isFriendly = _activeFixture.CompetitionID.Length == 1;

        _activeFixture._played = true;
        // Clearing _matchActive stops Update from ticking and ends the SkipToEnd loop.
        _matchActive = false;

        if (MatchEnded_Event != null)
        {
            MatchEnded_Event();
        }

        Club winner = _activeFixture.GetWinner();
        Club loser = _activeFixture.GetLoser();

        int attendance = _activeFixture.GetAttendance(true);

        if (EndOfMatch_Event != null)
        {
            EndOfMatch_Event();
        }

        if (!_isFriendly)
        {
            // A null winner counts as a draw (0). A home win passes 1 to home and -1 to away, and
            // an away win the reverse. Only the home club receives the flag that is true when the
            // revenue type is below 2.
            if (winner == null)
            {
                _activeFixture._homeTeam.UpdateSeasonStats(0, attendance, CompetitionManager.GetRevenueType(_activeFixture) < 2);
                _activeFixture._awayTeam.UpdateSeasonStats(0, attendance);
            }
            else if (winner == _activeFixture._homeTeam)
            {
                _activeFixture._homeTeam.UpdateSeasonStats(1, attendance, CompetitionManager.GetRevenueType(_activeFixture) < 2);
                _activeFixture._awayTeam.UpdateSeasonStats(-1, attendance);
            }
            else
            {
                _activeFixture._homeTeam.UpdateSeasonStats(-1, attendance, CompetitionManager.GetRevenueType(_activeFixture) < 2);
                _activeFixture._awayTeam.UpdateSeasonStats(1, attendance);
            }
        }

        _activeFixture.SetMatchStats(_teams[0]._stats, _teams[1]._stats);

        if (!_isFriendly)
        {
            Club myClub = GameController.Instance.GetMyClub();

            // Morale, user records and reputation change only when the user's club played: a draw
            // adds 0.025 reputation, a win adds 0.05 and a loss takes away 0.05.
            if (_activeFixture._homeTeam == myClub || _activeFixture._awayTeam == myClub)
            {
                // Update team and player morale
                MoraleManager.UpdateMoralePostMatch(_activeFixture);

                User user = DataManager.Instance.CurrentUser;

                if (winner == null)
                {
                    // The second argument is true when the competition ID has three characters.
                    user.AddResultToRecords(0, _activeFixture.CompetitionID.Length == 3);
                    user.AdjustReputation(0.025f);
                }
                else if (winner == myClub)
                {
                    user.AddResultToRecords(1, _activeFixture.CompetitionID.Length == 3);
                    user.AdjustReputation(0.05f);

                }
                else
                {
                    user.AddResultToRecords(-1, _activeFixture.CompetitionID.Length == 3);
                    user.AdjustReputation(-0.05f);
                }
            }

            // Every non-friendly is reported to the competition, whether or not the user's club
            // played.
            CompetitionManager.ReportMatchResult(_activeFixture);

            if(_activeFixture._homeTeam == myClub || _activeFixture._awayTeam == myClub)
            {
                if(winner == null)
                {
                    // The user's club receives a result code, MatchDur / 10 (120 once HalfTime has
                    // added extra time) and the meddling cost summed by AddMeddling.
                    myClub.CheckForPostMatchMessages(0, MatchDur / 10, GetMeddlingCost());
                }
                else if (winner == myClub)
                {
                    myClub.CheckForPostMatchMessages(1, MatchDur / 10, GetMeddlingCost());
                }
                else
                {
                    myClub.CheckForPostMatchMessages(-1, MatchDur / 10, GetMeddlingCost());
                }
            }


        }

        // Both squads receive the friendly flag and the final match time in seconds from
        // GetMatchTime.
        _activeFixture._homeTeam._squadController.PostMatchUpdate(_activeFixture.CompetitionID.Length == 1, GetMatchTime());
        _activeFixture._awayTeam._squadController.PostMatchUpdate(_activeFixture.CompetitionID.Length == 1, GetMatchTime());
    }

    /// <summary>
    /// Clears per-match scores, restart flags, counters and durations; both quick-simulation paths
    /// call it. It drops subCount back to 3, _stateIndex to 1 and _forceLoss to false. It does not
    /// touch _matchTicks, _teamOnBall, _kickoff or the squads.
    /// </summary>
    public void ResetMatchData()
    {
        subCount = 3;
        _hGoals = 0;
        _aGoals = 0;
        _freekickGiven = false;
        _penaltyGiven = false;
        _cornerGiven = false;
        _reboundShot = false;
        _activeCounter = 0;
        _inInjuryTime = false;

        MatchDur = 900;
        ExtraTimeDur = 300;
        _halfTime = 450;

        _stateIndex = 1;
        _isShootOut = false;
        _foulsInHalf = 0;
        _forceLoss = false;
    }

    /// <summary>
    /// Sets up a live match. It reads the match-day squads as they stand, without auto-selecting,
    /// stores the line-ups, lets both sides choose game plans, schedules the first AI substitution
    /// checks, gives the starters fresh match ratings and puts the ball with the home side at the
    /// centre spot. It then resets tick speed, stats, revenue and meddling cost, and sets
    /// _matchPrepped so StartMatch can begin.
    /// </summary>
    public void PrepFixture(Fixture fixture)
    {
        if (fixture._fixtureType == FixtureType.League)
        {
            subCount = 7;
        }


        _teams[0] = fixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = fixture._awayTeam._squadController.GetMatchDaySquad();

        _activeFixture = fixture;

        _activeFixture._homeTeam._squadController.StoreMatchLineup();
        _activeFixture._awayTeam._squadController.StoreMatchLineup();

        UpdateGamePlans(0);
        UpdateGamePlans(1);

        // The first AI substitution check falls between tick 550 and tick 849, that is between
        // minutes 55 and 84.
        _nextSubFrame[0] = UnityEngine.Random.Range(550, 850);
        _nextSubFrame[1] = UnityEngine.Random.Range(550, 850);

        // Reset the match ratings
        for(int i = 0; i < 11; i++)
        {
            if(_teams[0]._activePlayers[i] != null)
            {
                _teams[0]._activePlayers[i].NewMatchRating();
            }

            if(_teams[1]._activePlayers[i] != null)
            {
                _teams[1]._activePlayers[i].NewMatchRating();
            }
        }

        KickOff(0);

        _tickDelay = _realMatchLength / 900.0f;
        _activeCounter = 0;

        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();

        _isNeutral = CompetitionManager.GetRevenueType(fixture) == 2;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);
        // Meddling cost starts at zero for each prepared match and is read by MatchEnded.
        playerMeddlingCost = 0;

        _matchPrepped = true;
    }

    /// <summary>
    /// Does nothing unless PrepFixture has run. Otherwise Update begins ticking on the next frame.
    /// </summary>
    public void StartMatch()
    {
        if(_matchPrepped)
        {
            _matchActive = true;
        }
    }

    public int GetHomeScore()
    {
        return _hGoals;
    }

    public int GetAwayScore()
    {
        return _aGoals;
    }

    /// <summary>
    /// Extra weight for the keeper facing a side that leads by two or more: twice the lead,
    /// otherwise 0. At 3–0 it returns 6 for home and 0 for away. Shoot, Cross and Corner fold it
    /// into the keeper's strength, which makes further goals for the leading side harder.
    /// </summary>
    private float CatchupMod(int team)
    {
        if (team == 0)
        {
            if (_hGoals - _aGoals >= 2)
            {
                return Mathf.Max((_hGoals - _aGoals) * 2, 0);
            }
        }
        else
        {
            if (_aGoals - _hGoals >= 2)
            {
                return Mathf.Max((_aGoals - _hGoals) * 2, 0);
            }
        }

        return 0;
    }

    public bool IsPaused()
    {
        return _matchPaused > 0;
    }

    #endregion

    #region MAIN UPDATE FUNCTIONS

    /// <summary>
    /// Runs at most one match frame per Unity frame. Pausing freezes everything, including the
    /// delay countdown. A pending delay is counted down first, and the frame on which it runs out
    /// goes on to tick. The tick itself waits until more than _tickDelay seconds have built up
    /// since the last frame.
    /// </summary>
    private void Update()
    {
        if(IsPaused())
        {
            return;
        }

        if(_delay > 0.0f)
        {
            _delay -= Time.deltaTime;

            if (_delay <= 0.0f)
            {
                _delay = 0.0f;
            }
            else
            {
                return;
            }
        }

        if (_matchActive)
        {
            _timeSinceLastUpdate += Time.deltaTime;

            if (_timeSinceLastUpdate > _tickDelay)
            {
                MatchFrame();
            }
        }
    }

    #region Subs

    /// <summary>
    /// Records a substitution: the incoming player's start time is set to now and he gets a new
    /// rating, the outgoing player's end time is set to now, the squad's count rises toward
    /// subCount and SubstitutionEvent fires. The squad is taken from the incoming player's
    /// _squadRef. It does not call SubstitutePlayer.
    /// </summary>
    public void ManualSubstitution(Player on, Player off)
    {
        MatchSquad squad = on._squadRef;

        on._lastMatchStats._startTime = GetMatchTime();
        on.NewMatchRating();
        off._lastMatchStats._endTime = GetMatchTime();

        squad._stats._subsMade++;

        if (SubstitutionEvent != null)
        {
            SubstitutionEvent(on, off);
        }
    }

    /// <summary>
    /// Lets the AI make at most one substitution for a side. An injured player on the pitch is
    /// replaced first, with desirability 1000. Otherwise each player who started the match (start
    /// time 0 or below) is scored, and the highest score is replaced only if it is above 45.
    /// Returns false when the limit is reached or no sub is found, and true otherwise, even when
    /// nobody was changed.
    /// </summary>
    private bool ProcessSubstitution(int teamIndex, bool activePlay)
    {
        if (_teams[teamIndex]._stats._subsMade == subCount)
        {
            return false;
        }
        
        int slot = -1;
        int desirability = 0;
        int maxDesirability = 0;

        Player subbedPlayer = null;
        Player select = subbedPlayer;

        // The scan stops at the first injured player in slot order, so later players are not
        // scored.
        for (int i = 0; i < 11; i++)
        {
            if(_teams[teamIndex]._activePlayers[i] != null)
            {
                if (_teams[teamIndex]._activePlayers[i].IsInjured())
                {
                    maxDesirability = 1000;
                    slot = i;
                    select = _teams[teamIndex].GetBestSub(FormationManager.GetPositionOrigin(_teams[teamIndex].GetFormation(true), i));

                    break;
                }
                // Weigh tiredness, cards and the rating of the best available sub for this position
                else if (_teams[teamIndex]._activePlayers[i]._lastMatchStats._startTime <= 0)
                {
                    // Example: fitness 70, one yellow card, own rating 68 and the best sub rated
                    // 65 for that position give 30 + 5 + 25 − 3 = 57, which is above 45, so that
                    // player is replaced. A sub rated 10 points lower would contribute 15 instead
                    // of 25.
                    desirability = 100 - (int)_teams[teamIndex]._activePlayers[i].Fitness;
                    desirability += _teams[teamIndex]._activePlayers[i]._lastMatchStats._yellowCards * 5;
                    subbedPlayer = _teams[teamIndex].GetBestSub(FormationManager.GetPositionOrigin(_teams[teamIndex].GetFormation(true), i));

                    if(subbedPlayer != null)
                    {
                        desirability += 25 - (int)(_teams[teamIndex]._activePlayers[i].GetActiveRating() - subbedPlayer.GetRatingForLocation(FormationManager.GetPositionOrigin(_teams[teamIndex].GetFormation(true), i), true));                        
                        if(desirability > maxDesirability)
                        {
                            maxDesirability = desirability;
                            slot = i;
                            select = subbedPlayer;
                        }
                    }
                    
                }
            }
            
        }
        
        if(select == null)
        {
            Debug.LogError("No available subs");
            return false;
        }

        // Below the threshold no change is made, but the method still reschedules and returns
        // true.
        if (maxDesirability > 45)
        {
            Player subbedOff = _teams[teamIndex]._activePlayers[slot];
            _teams[teamIndex].SubstitutePlayer(slot, select);
            select._lastMatchStats._startTime = GetMatchTime();
            select.NewMatchRating();
            subbedOff._lastMatchStats._endTime = GetMatchTime();

            _teams[teamIndex]._stats._subsMade++;

            if (SubstitutionEvent != null)
            {
                SubstitutionEvent(select, subbedOff);
            }
        }

        if(activePlay)
        {
            // Only calls from the regular schedule move the next check 60–119 ticks later; calls
            // made after an injury leave the schedule alone.
            _nextSubFrame[teamIndex] += UnityEngine.Random.Range(60, 120);
        }

        return true;
    }

    #endregion


    /// <summary>
    /// Shootout helper that returns 6 minus half the kick counter, rounding up for the away side.
    /// With _stateIndex 7 it gives 3 for home and 2 for away.
    /// </summary>
    private int GetRemainingPenalties(int team)
    {
        if(team == 0)
        {
            return 6 - (_stateIndex / 2);
        }
        else
        {
            return 6 - ((_stateIndex + 1) / 2);
        }
    }

    /// <summary>
    /// Main logic for the action flow, processed once per match tick
    /// </summary>
    private void MatchFrame()
    {
        // In a shootout, each call takes one kick and no play runs. During the first ten kicks,
        // the side that just kicked ends the shootout early when its lead is larger than
        // GetRemainingPenalties for it: after home's fourth kick at 4–0, _stateIndex is 9, the
        // value is 2, and 2 < 4 ends it. After ten kicks it ends after any home kick with unequal
        // counts. Ending adds the penalty counts to the fixture score and calls MatchEnded.
        if(_isShootOut)
        {
            if(_stateIndex < 11)
            {
                if(_teamOnBall == 0)
                {
                    if(GetRemainingPenalties(_teamOnBall) < _activeFixture._homePenalties - _activeFixture._awayPenalties && _activeFixture._homePenalties != _activeFixture._awayPenalties)
                    {
                        _activeFixture._homeScore += _activeFixture._homePenalties;
                        _activeFixture._awayScore += _activeFixture._awayPenalties;
                        MatchEnded();
                        return;
                    }
                }
                else
                {
                    if (GetRemainingPenalties(_teamOnBall) < _activeFixture._awayPenalties - _activeFixture._homePenalties && _activeFixture._homePenalties != _activeFixture._awayPenalties)
                    {
                        _activeFixture._homeScore += _activeFixture._homePenalties;
                        _activeFixture._awayScore += _activeFixture._awayPenalties;
                        MatchEnded();
                        return;
                    }
                }
             }
            else
            {
                if (_teamOnBall == 0 && _activeFixture._homePenalties != _activeFixture._awayPenalties)
                {
                    _activeFixture._homeScore += _activeFixture._homePenalties;
                    _activeFixture._awayScore += _activeFixture._awayPenalties;
                    MatchEnded();
                    return;
                }

            }

            // Odd counters give the kick to the away side (1) and even counters to the home side.
            _teamOnBall = _stateIndex % 2;
            ShootoutPenalty();
            _stateIndex++;

            return;
        }

        // Possession is counted per tick for the side holding the ball before the tick runs.
        _teams[_teamOnBall]._stats._possession++;

        MatchUpdate();

        if(MatchUpdated_Event != null)
            MatchUpdated_Event();

        // The timer resets and the tick advances only after MatchUpdate, so everything inside
        // MatchUpdate sees the tick it was called on.
        _timeSinceLastUpdate = 0.0f;
        _matchTicks++;

        // Each side reviews its game plan every cd ticks, where cd = 70 + 5 × (defence + midfield
        // + attack − 3 × manager rating), with a floor of 35. Example: 60 + 62 + 58 = 180 and a
        // manager rated 58 give 6, so a review every 100 ticks. A manager rated above the squad
        // shortens the interval down to that floor.
        for(int i = 0; i < _teams.Length; i++)
        {
            int avgRating = (int)(_teams[i].GetDefensiveRating() + _teams[i].GetMidRating() + _teams[i].GetAttackRating()) - (_teams[i]._manager.Rating * 3);
            int cd = 70 + (avgRating * 5);
            cd = Mathf.Max(cd, 35);

            if(_matchTicks % cd == 0)
            {
                UpdateGamePlans(i);
            }
        }

        // Uses the possessing side's frame, so the same rows trigger for either team.
        if(GetBallPos(true).y >= 10 && GetBallPos(true).y < 18)
        {
            if(QuietCommentaryEvent != null)
            {
                QuietCommentaryEvent(_teams[0], _teams[1], _matchTicks);
            }
        }

        
        // The first arrival at _halfTime starts injury time and pushes the period end back by a
        // random number of 8-tick blocks; the second arrival ends the period. Example for the
        // first half with 13 fouls: ad = 13 / 6 = 2, and Random.Range(1, 5) gives 1–4 blocks, so
        // 8–32 ticks (about 0.8–3.2 minutes). Extra-time periods divide fouls by 8 and 10 and draw
        // from a range one block shorter.
        if(_matchTicks == _halfTime)
        {
            if(!_inInjuryTime)
            {
                _inInjuryTime = true;
                int ad = 0;

                switch(_stateIndex)
                {
                    case 1:
                        ad = _foulsInHalf / 6;
                        _injuryTimeAmount = UnityEngine.Random.Range(1, 3 + ad) * 8;
                        _halfTime += _injuryTimeAmount;
                        break;
                    case 2:
                        ad = _foulsInHalf / 6;
                        _injuryTimeAmount = UnityEngine.Random.Range(1, 3 + ad) * 8;
                        _halfTime += _injuryTimeAmount;
                        break;
                    case 3:
                        ad = _foulsInHalf / 8;
                        _injuryTimeAmount = UnityEngine.Random.Range(1, 2 + ad) * 8;
                        _halfTime += _injuryTimeAmount;
                        break;
                    case 4:
                        ad = _foulsInHalf / 10;
                        _injuryTimeAmount = UnityEngine.Random.Range(1, 2 + ad) * 8;
                        _halfTime += _injuryTimeAmount;
                        break;
                }
            }
            else
            {
                // Injury time and the foul count are cleared before HalfTime, so the next period
                // starts fresh.
                _inInjuryTime = false;
                _foulsInHalf = 0;
                HalfTime();
            }
        }
    }
    #endregion

    #region DEBUG FUNCTIONS


    /// <summary>
    /// Raises SkipMatch_Event, then runs frames in a tight loop until MatchEnded clears
    /// _matchActive, ignoring pause, delay and tick timing. If the match is not active, the loop
    /// does not run.
    /// </summary>
    public void SkipToEnd()
    {
        if(SkipMatch_Event != null)
        {
            SkipMatch_Event();
        }

        while (_matchActive)
        {
            MatchFrame();
        }
    }
    #endregion

    #region UTILITY FUNCTIONS

    /// <summary>
    /// Returns the bonus due to playing with a full squad.
    /// </summary>
    /// <param name="teamIndex"></param>
    /// <returns></returns>
    private float GetSquadModifier(int teamIndex)
    {
        // Starts from 0.1 for each occupied slot from 1 onward, so eleven full slots give 1.0 and
        // a side down to ten gives 0.9. The side without the ball is cut by 5% during a counter,
        // the home side gains 2.5% unless the fixture is neutral, and the squad's staff modifier
        // applies last. Example: a full home side with no counter and a staff modifier of 1.0
        // gives 1.025.
        float mod = 0.0f;

        for (int i = 1; i < _teams[teamIndex]._activePlayers.Length; i++)
        {
            if (_teams[teamIndex]._activePlayers[i] != null)
            {
                mod += 0.1f;
            }
        }

        if (teamIndex != _teamOnBall && _activeCounter > 0)
        {
            mod *= 0.95f;
        }

        if (!_isNeutral && teamIndex == 0)
        {
            mod *= 1.025f;
        }

        mod *= _teams[teamIndex].GetStaffMod();

        return mod;
    }

    /// <summary>
    /// Returns the current time in the match in seconds based on match ticks
    /// </summary>
    /// <returns></returns>
    public short GetMatchTime()
    {
        // Outside injury time each tick is six seconds, so tick 300 is 1800 s (30:00). During
        // injury time the clock holds at the end of the period the tick belongs to: ticks 450–899
        // report 2700, 900–1049 report 5400, 1050–1199 report 6300, and 1200 onward report 7200.
        if(_inInjuryTime)
        {
            if(_matchTicks >= 1200)
            {
                return 7200;
            }
            else if(_matchTicks >= 1050)
            {
                return 6300;
            }
            else if(_matchTicks >= 900)
            {
                return 5400;
            }
            else if(_matchTicks >= 450)
            {
                return 2700;
            }
        }

        return (short)(_matchTicks * 6);
    }

    /// <summary>
    /// Counts against MatchDur at ten ticks per minute, never below zero: tick 885 of 900 gives 1,
    /// and any injury-time tick past 900 gives 0.
    /// </summary>
    public int GetRemainingMatchDurationInMinutes()
    {
        return Mathf.Max((MatchDur - _matchTicks) / 10, 0);
    }

    /// <summary>
    /// The abbreviated form shows the minute in progress, so tick 0 is 1" and tick 123 is 13". In
    /// injury time it shows the period end plus the added minute in progress, so tick 463 is 45"+2.
    /// The long form shows minutes and seconds from the tick, so tick 123 is 12:18, with the added
    /// minutes from _injuryTimeAmount in brackets during injury time.
    /// </summary>
    public string GetMatchTimeString(bool abbr)
    {
        if(abbr)
        {
            if(_inInjuryTime)
            {
                if (_matchTicks >= 1200)
                {
                    return "120\"+" + (((_matchTicks - 1200) / 10) + 1);
                }
                else if (_matchTicks >= 1050)
                {
                    return "105\"+" + (((_matchTicks - (1050)) / 10) + 1);
                }
                else if (_matchTicks >= 900)
                {
                    return "90\"+" + (((_matchTicks - 900) / 10 + 1));
                }
                else if (_matchTicks >= 450)
                {
                    return "45\"+" + (((_matchTicks - 450) / 10 + 1));
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return ((_matchTicks / 10) + 1) + "\"";
            }

        }
        else
        {
            if(_inInjuryTime)
            {
                return string.Format("{0}:{1}(+{2})", _matchTicks / 10, ((_matchTicks * 6) % 60).ToString("00"), _injuryTimeAmount / 10);                
            }
            else
            {
                return (_matchTicks / 10) + ":" + ((_matchTicks * 6) % 60).ToString("00");                
            }
        }
    }

    /// <summary>
    /// Index of the side out of possession, the opposite of _teamOnBall.
    /// </summary>
    public int OOPIndex()
    {
        if (_teamOnBall == 1)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    #endregion

    #region MainActions
    /// <summary>
    /// Checks who wins a possession exchange, and whether the new possession is then legal in-game, or must result in a foul, award a free kick, or penalty etc.
    /// </summary>
    /// <param name="passDist"></param>
    /// <param name="reduceDistPenalty"></param>
    public void CheckForChallenge(int passDist, bool reduceDistPenalty)
    {
        // Picks who ends up with a pass aimed passDist rows forward. Every outfield player on both
        // sides gets a weight from GetReceiverValue, reduced by the distance from his formation
        // position to the target. Running sums go into thresh: own slots 1–10 at entries 0–9 and
        // opposing slots 1–10 at entries 10–19. The passer and empty slots repeat the running
        // total, so they can never be picked. One roll over the total decides whether an opponent
        // contests the pass or a team-mate takes it cleanly.
        PitchCoord target = new PitchCoord();
        // The target row is capped at 28, and the column is random over all 21.
        target.y = Mathf.Min(_ballLoc.y + passDist, PitchLength - 1);
        target.x = UnityEngine.Random.Range(0, 21);

        // mTarget is the same spot in the defending side's frame, used to measure defenders'
        // distances.
        PitchCoord mTarget = target;
        mTarget.x = 20 - target.x;
        mTarget.y = (PitchLength - 1) - target.y;

        float tk = 0.0f;
        float mTk = 0.0f;

        // Receivers' falloff grows with pass length by powers of 2.4. passDist 2 gives 0.0035 ×
        // 5.76 ≈ 0.020; with the 0.02 added below, a receiver 4 squares away keeps 1 − 5 × 0.040 =
        // 0.80 of his value. passDist 5 gives about 0.30, so anyone 3 or more squares away gets a
        // negative factor and falls to the 0.1 floor. With reduceDistPenalty the exponent is
        // passDist − 4, at least 1, so a 6-row pass is weighed like a 2-row one.
        if (!reduceDistPenalty)
        {
            mTk = 0.0035f * Mathf.Pow(2.4f, passDist);
        }
        else
        {
            mTk = 0.0035f * Mathf.Pow(2.4f, Mathf.Max(1, (passDist - 4)));
        }
        // Defenders' falloff depends only on how deep the target lies in their own frame. Rows 0–2
        // sit at the 0.005 floor, row 5 gives 0.002 + 1²/100 = 0.012, row 10 gives 0.042, and from
        // row 16 up it is capped at 0.1, so defenders cover far more ground near their own goal.
        tk = Mathf.Clamp(0.002f + Mathf.Pow(mTarget.y * 0.2f, 2) / 100.0f, 0.005f, 0.1f);


        // Midfield balance, clamped to 0.6–1.4, multiplies the passing side's weights, and
        // defenders are scaled by 2 − midMod, so a 1.2 edge gives 1.2 against 0.8.
        float midMod = Mathf.Clamp(_teams[_teamOnBall].GetMidRating(true, true) / _teams[OOPIndex()].GetMidRating(true, true), 0.6f, 1.4f);

        float modRate = mTk + (0.02f);
        float sum = 0;
        float mSum = 0;
        float[] thresh = new float[20];
        int thres = 0;
        float amt;
        float total = 0;
        float threshR = 0;
        int dist = 0;



        MatchSquad team = _teams[_teamOnBall];
        MatchSquad oop = _teams[OOPIndex()];
        // Update Team Values
        int n = 1;
        while (n < 11)
        {
            if (team._activePlayers[n] != null && team._activePlayers[n] != _currentPlayer)
            {
                dist = FormationManager.GetPositionOrigin(team.GetFormation(true), n, team.GetMentality(true)).Distance(target) + 1;
                amt = team._activePlayers[n].GetReceiverValue(target.y, GetSquadModifier(_teamOnBall)) * (1.0f - dist * modRate);
                amt = Mathf.Clamp(amt, 0.1f, 200.0f) * midMod;
                sum = sum + amt;
                total = total + amt;
                thresh[thres++] = total;
            }
            else
            {
                thresh[thres++] = total;
            }
            n = n + 1;
        }
        // Update OPP Values
        n = 1;
        while (n < 11)
        {
            if (oop._activePlayers[n] != null)
            {
                dist = FormationManager.GetPositionOrigin(oop.GetFormation(true), n, oop.GetDefensiveTactic(true)).Distance(mTarget) + 1;
                amt = oop._activePlayers[n].GetReceiverValue(mTarget.y, GetSquadModifier(OOPIndex())) * (1.0f - dist * tk);
                amt = Mathf.Clamp(amt, 0.1f, 200.0f) * (2.0f - midMod);
                mSum = mSum + amt;
                total = total + amt;
                thresh[thres++] = total;
            }
            else
            {
                thresh[thres++] = total;
            }
            n = n + 1;
        }

        // A roll above sum lands among the defenders' entries and means the pass is contested.
        threshR = UnityEngine.Random.Range(0.0f, total);

        Player passTo = null;
        // Pass contested by the opposition
        if( threshR > sum)
        {
            // The challenger is the first opponent whose running sum reaches the roll. A second
            // roll within sum then picks, the same way, the team-mate the pass was meant for.
            _teams[OOPIndex()]._stats._attemptedChallenges++;
            Player challenger = null;
            int i = 10;
            while (i < 20)
            {
                if (oop._activePlayers[i - 9] != null && threshR <= thresh[i])
                {
                    challenger = oop._activePlayers[i-9];
                    break;
                }
                i = i + 1;
            }
            threshR = UnityEngine.Random.Range(0.0f, sum);
            i = 0;
            while (i < 10)
            {
                if (team._activePlayers[i + 1] != null && threshR <= thresh[i])
                {
                    passTo = team._activePlayers[i + 1];
                    break;
                }
                i = i + 1;
            }
            if (challenger == null || passTo == null)
            {
                Debug.LogError("Invalid challenger or recipient");
                return;
            }
            // ProcessChallenge returns 1 when the challenger wins, 0 when the pass gets through
            // and 2 for a foul, in which the passer is the victim. Both SwitchPossession calls
            // give the target in the passer's frame, and a winning challenger receives it mirrored
            // into his own frame.
            switch (ProcessChallenge(challenger, passTo, target, passDist))
            {
                // Challenger won the challenge
                case 1:
                    _teams[OOPIndex()]._stats._successfulChallenges++;
                    team._stats._failedPasses++;
                    _currentPlayer._lastMatchStats._failedPasses++;

                    _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.FailedPass);

                    SwitchPossession(challenger, target);
                    break;
                case 0:
                    team._stats._successfulPasses++;
                    _currentPlayer._lastMatchStats._successfulPasses++;

                    _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.SuccessfulPass);

                    SwitchPossession(passTo, target);
                    break;
                case 2:
                    Foul(_currentPlayer, challenger);
                    break;
            }
            return;
        }

        // For an uncontested pass, the first team-mate whose running sum reaches the roll receives
        // the ball.
        for (int i = 0; i < 10; i++)
        {
            if (team._activePlayers[i + 1] != null && threshR <= thresh[i])
            {
                passTo = team._activePlayers[i + 1];
                _currentPlayer._lastMatchStats._successfulPasses++;
                team._stats._successfulPasses++;

                _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.SuccessfulPass);

                SwitchPossession(passTo, target);
                break;
            }
        }
    }

    /// <summary>
    /// Perform game logic at the end of each half of game time
    /// </summary>
    private void HalfTime()
    {
        // Moves the match to the next period or ends it. The first half leads into the second at
        // tick 450, with the away side kicking off. Full time writes the score to the fixture and
        // either adds extra time, with home kicking off, or calls MatchEnded. The first extra-time
        // half leads into the second at tick 1050, with away kicking off. The end of extra time
        // either starts a shootout or ends the match.
        switch(_stateIndex)
        {
            case 1:
                // _matchTicks is set back to the period start because injury time let it run past,
                // and _halfTime becomes the end of the next period.
                _matchTicks = 450;
                _halfTime = 900;
                _kickoff = 1;
                if(EndOfHalf_Event != null)
                {
                    EndOfHalf_Event(_stateIndex);
                }
                break;
            case 2:
                _matchTicks = 900;
                _halfTime = 1050;
                _activeFixture._homeScore = _hGoals;
                _activeFixture._awayScore = _aGoals;
                if(CompetitionManager.GoToExtraTime(_activeFixture))
                {
                    _kickoff = 0;
                    // MatchDur grows to 1200, so remaining-time and post-match minutes include the
                    // extra 30 minutes.
                    MatchDur += ExtraTimeDur;
                    if(EndOfHalf_Event != null)
                    {
                        EndOfHalf_Event(_stateIndex);
                    }
                }
                else
                {
                    MatchEnded();
                }
                break;
            case 3:
                _matchTicks = 1050;
                _halfTime = 1200;
                _kickoff = 1;
                if (EndOfHalf_Event != null)
                {
                    EndOfHalf_Event(_stateIndex);
                }
                break;
            case 4:
                _matchTicks = 1200;
                _halfTime = 450;
                _activeFixture._homeScore = _hGoals;
                _activeFixture._awayScore = _aGoals;
                if (CompetitionManager.GoToExtraTime(_activeFixture))
                {
                    if (EndOfHalf_Event != null)
                    {
                        EndOfHalf_Event(_stateIndex);
                    }
                    // PenaltyShootout resets _stateIndex to 1 as the kick counter, so the method
                    // returns before the increment below.
                    PenaltyShootout();
                    return;
                }
                MatchEnded();
                break;
        }
        _stateIndex++;
    }

    /// <summary>
    /// Sets the game state to penalty shootout
    /// </summary>
    private void PenaltyShootout()
    {
        // The event fires before the counter reset and the shootout flag; MatchFrame takes the
        // first kick on its next call.
        if(PenaltyShootout_Event != null)
        {
            PenaltyShootout_Event();
        }

        _stateIndex = 1;
        _isShootOut = true;
    }

    /// <summary>
    /// Returns the normalised position for the ball depending on team point-of-view
    /// </summary>
    /// <param name="teamRelative"></param>
    /// <returns></returns>
    public PitchCoord GetBallPos(bool teamRelative)
    {
        // With true, returns the stored position in the possessing side's frame. With false,
        // returns the position in the home side's frame, mirrored when the away side has the ball:
        // away at (4, 20) is home's (16, 8).
        if (teamRelative)
        {
            return _ballLoc;
        }
        else
        {
            if (_teamOnBall == 0)
            {
                return _ballLoc;
            }
            else
            {
                PitchCoord _tempVec = _ballLoc;
                _tempVec.x = 20 - _ballLoc.x;
                _tempVec.y = (PitchLength - 1) - _ballLoc.y;
                return _tempVec;
            }
        }
    }

    /// <summary>
    /// Set by QuickSimFixture and cleared by ResetMatchData. While true, GoalScored turns any goal
    /// by the user's club into a keeper save.
    /// </summary>
    bool _forceLoss = false;

    /// <summary>
    /// Adjusts player stats on a goal scored
    /// </summary>
    /// <param name="scorer"></param>
    /// <param name="shotType"></param>
    private void GoalScored(Player scorer, ShotType shotType)
    {

        // During a forced loss, a goal by the user's club becomes KeeperSave(false) and nothing is
        // counted.
        if(_forceLoss && scorer.GetClub() == GameController.Instance.GetMyClub())
        {
            KeeperSave(false);
            return;
        }

        switch (shotType)
        {
            case ShotType.ShortShot:
                // A short-shot goal gives the previous ball holder an assist half the time, but
                // only if he is a team-mate and not the scorer.
                if(_lastPlayer.ClubID == scorer.ClubID && _lastPlayer != scorer)
                {
                    if(UnityEngine.Random.Range(0,2) == 1)
                    {
                        _lastPlayer._lastMatchStats._assists++;
                        _lastPlayer.AdjustMatchRating(Player.MatchRatingEvent.Assist);
                    }
                }
                break;
            case ShotType.LongShot:
                break;
            case ShotType.Cross:
                break;
            case ShotType.Corner:
                break;
            case ShotType.Freekick:
                break;
            case ShotType.Penalty:
                break;
            case ShotType.Rebound:
                break;
        }
            

        // _hGoals and _aGoals also rise during a shootout, alongside the penalty counts on the
        // fixture.
        if (_teamOnBall == 0)
        {
            if(_isShootOut)
            {
                _activeFixture._homePenalties++;
            }
            _hGoals++;
        }
        else
        {
            if (_isShootOut)
            {
                _activeFixture._awayPenalties++;
            }
            _aGoals++;
        }

        // Team and player goal stats and the conceding keeper's rating change only outside a
        // shootout.
        if(!_isShootOut)
        {
            _teams[_teamOnBall]._stats._goals++;
            _teams[OOPIndex()]._stats._conceeded++;

            _teams[OOPIndex()]._activePlayers[0].AdjustMatchRating(Player.MatchRatingEvent.Conceded);

            scorer._lastMatchStats._goals++;
            scorer.AdjustMatchRating(Player.MatchRatingEvent.Goal);
        }

        if (GoalScored_Event != null)
        {
            GoalScored_Event(scorer, shotType);
        }

        CheckGoalAchievements(scorer, shotType);


        // The conceding side kicks off at the next MatchUpdate.
        _kickoff = OOPIndex();
    }

    /// <summary>
    /// Puts a player back at the center spot with the ball and sets default possession
    /// </summary>
    private void KickOff(int teamRef)
    {
        // Gives the ball to the highest occupied slot from 10 down to 1, at (10, 14); the keeper
        // in slot 0 never kicks off here. The centre spot is its own mirror (20 − 10 = 10 and 28 −
        // 14 = 14), so it stays (10, 14) when possession changes sides.
        for (int i = 10; i > 0; i--)
        {
            if (_teams[teamRef]._activePlayers[i] != null)
            {
                SwitchPossession(_teams[teamRef]._activePlayers[i], 10, 14);
                break;
            }
        }

        if(Kickoff_Event != null)
        {
            Kickoff_Event();
        }
    }

    /// <summary>
    /// Handles logic for a challenge between two different players
    /// </summary>
    /// <param name="challenger"></param>
    /// <param name="recipient"></param>
    /// <param name="targetLoc"></param>
    /// <param name="passDist"></param>
    /// <returns></returns>
    public int ProcessChallenge(Player challenger, Player recipient, PitchCoord targetLoc, int passDist)
    {
        // Reduced passes over longer distances
        float recipVal = 0.0f;
        // Decides a contested pass with one roll over the receiver's value, twice the challenger's
        // aggression term and his defence. The receiver's value shrinks with pass length, and
        // aggression shrinks with it only for passes of 3 or more. Example: value 60 on a 3-row
        // pass gives 45, aggression 50 gives 7.5 × 0.75 = 5.625, and defence 40 makes the range
        // 96.25. Below 45 the pass completes (about 47%), from 45 to 50.6 it is a foul (about 6%),
        // and above that the challenger wins.
        recipVal = recipient.GetReceiverValue(targetLoc.y, GetSquadModifier(_teamOnBall));

        float distMod = 1;

        if(passDist == 0)
        {
            distMod = 4.0f;
        }
        else if (passDist == 1)
        {
            distMod = 2.0f;
        }
        else if (passDist == 2)
        {
            distMod = 1.0f;
        }
        else if (passDist == 3)
        {
            distMod = 0.75f;
        }
        else if (passDist == 4)
        {
            distMod = 0.5f;
        }
        else if (passDist >= 5)
        {
            distMod = 0.25f;
        }

        float agg = 0.15f * challenger.Aggression;

        recipVal *= distMod;

        if (distMod < 1)
        {
            agg *= distMod;
        }

        float checker = UnityEngine.Random.Range(0.0f, recipVal + (agg * 2.0f) + challenger.GetDefense(true, GetSquadModifier(OOPIndex())));

        if (checker < recipVal)
        {
            return 0;
        }
        else if(checker < (recipVal + agg))
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Checks how many players an individual team has on the pitch
    /// </summary>
    /// <param name="squad"></param>
    /// <returns></returns>
    private int GetRemainingPlayers(MatchSquad squad)
    {
        // Counts occupied slots; Foul uses the count to stop showing cards once a side is down to
        // eight.
        int total = 0;
        for (int i = 0; i < squad._activePlayers.Length; i++)
        {
            if(squad._activePlayers[i] != null)
            {
                total++;
            }
        }
        return total;
    }

    /// <summary>
    /// Resolves a foul between a victim and fouler
    /// </summary>
    /// <param name="victim"></param>
    /// <param name="fouler"></param>
    private void Foul(Player victim, Player fouler)
    {
        // Counts the foul for injury time and both stat totals. It then gives a free kick below
        // row 23 or a penalty from row 23 up, measured in the frame of the side in possession,
        // which is the fouled side.
        _foulsInHalf++;
        
        // Actual foul
        fouler._squadRef._stats._foulsMade++;
        fouler._lastMatchStats._fouls++;

        if (_ballLoc.y < (PitchLength - 6))
        {
            _freekickGiven = true;
        }
        else
        {
            _penaltyGiven = true;
        }

        // Red card
        int red = 100;

        // With nine or more players, a roll in 0–119 sets the card: 0 is a straight red (1 in
        // 120), 1–13 a yellow (13 in 120) and the rest no card. With eight or fewer, red stays 100
        // and no card is shown.
        if(GetRemainingPlayers(fouler._squadRef) > 8)
        {
            red = UnityEngine.Random.Range(0, 120);
        }

        if (red == 0)
        {
            fouler._squadRef._stats._redCards++;
            fouler._lastMatchStats._redCards++;

            // Remove from pitch
            for (int i = 0; i < _teams[OOPIndex()]._activePlayers.Length; i++)
            {
                if (fouler == _teams[OOPIndex()]._activePlayers[i])
                {
                    _teams[OOPIndex()]._activePlayers[i] = null;

                    break;
                }
            }

            // A straight red suspends the player for 3 or 4, since Range(0, 2) adds 0 or 1.
            fouler.SuspendPlayer(3 + UnityEngine.Random.Range(0,2), true);

            if(FoulEvent != null)
            {
                FoulEvent(_penaltyGiven, 2, fouler, victim);
            }
        }
        else if(red < 14)
        {
            // Yellow card
            fouler._squadRef._stats._yellowCards++;
            fouler._lastMatchStats._yellowCards++;

            // A second yellow card becomes a red card
            if(fouler._lastMatchStats._yellowCards == 2)
            {

                // The two yellows are taken off the team tally and replaced by one red, the
                // player's yellow count returns to 0, and the suspension is 2.
                fouler._squadRef._stats._yellowCards-=2;
                fouler._squadRef._stats._redCards++;
                fouler._lastMatchStats._yellowCards = 0;
                fouler._lastMatchStats._redCards++;

                // Remove from pitch
                for (int j = 0; j < _teams[OOPIndex()]._activePlayers.Length; j++)
                {
                    if (fouler == _teams[OOPIndex()]._activePlayers[j])
                    {
                        _teams[OOPIndex()]._activePlayers[j] = null;
                        break;
                    }
                }

                fouler.SuspendPlayer(2, true);

                if (FoulEvent != null)
                {
                    FoulEvent(_penaltyGiven, 3, fouler, victim);
                }
            }
            else
            {
                if (FoulEvent != null)
                {
                    FoulEvent(_penaltyGiven, 1, fouler, victim);
                }
            }
        }
        else
        {
            if (FoulEvent != null)
            {
                FoulEvent(_penaltyGiven, 0, fouler, victim);
            }
        }
    }

    /// <summary>
    /// Resolves freekick logic, held on main function queuing
    /// </summary>
    private void FreeKick()
    {
        // Free kicks up to row 18 become a pass of 1–6 rows with the reduced distance falloff.
        // From row 19 up they become a shot or a cross with even odds; shot distance is 25 − row,
        // so row 20 gives Shoot(5). The flag is cleared only afterwards, so Shoot and Cross still
        // see it, label the attempt a free kick and, in Cross, skip the interception check.
        if (_ballLoc.y < 19)
        {
            CheckForChallenge(UnityEngine.Random.Range(1, 7), true);
        }
        else
        {
            int go = UnityEngine.Random.Range(0, 2);

            if (go == 0)
            {
                Shoot(25 - _ballLoc.y);
            }
            else
            {
                Cross();
            }
        }

        _freekickGiven = false;
    }

    /// <summary>
    /// Resolves penalty logic, held on main function queuing
    /// </summary>
    private void Penalty()
    {
        // The penalty spot is (10, 25), and the taker is the best finisher among all occupied
        // slots, keeper included. 85% of penalties score. Of the rest, half are saved through
        // KeeperSave and half miss; a miss gives the ball to the opposing keeper, or to the first
        // outfielder if the keeper is gone, at (10, 28), which becomes (10, 0) in that side's
        // frame.
        _penaltyGiven = false;
        _ballLoc.x = 10;
        _ballLoc.y = 25;

        float higBonus = 0.0f;

        MatchSquad matchSquad = _teams[_teamOnBall];

        for (int i = 0; i < matchSquad._activePlayers.Length; i++)
        {
            if (matchSquad._activePlayers[i] != null && matchSquad._activePlayers[i].GetFinishing(false) > higBonus)
            {
                _currentPlayer = matchSquad._activePlayers[i];
                higBonus = _currentPlayer.GetFinishing(false);
            }
        }

        if(UnityEngine.Random.Range(0,100) < 85)
        {
            GoalScored(_currentPlayer, ShotType.Penalty);
            return;
        }

        // Stop if the keeper saves it
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            if (ShotMade_Event != null)
            {
                ShotMade_Event(_currentPlayer, true, ShotType.Penalty);
            }
            KeeperSave(true);
            return;
        }
        else
        {
            if (ShotMade_Event != null)
            {
                ShotMade_Event(_currentPlayer, false, ShotType.Penalty);
            }
            if (_teams[OOPIndex()]._activePlayers[0] != null)
            {
                SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, (PitchLength - 1));
            }
            else
            {
                for (int i = 1; i < _teams[OOPIndex()]._activePlayers.Length; i++)
                {
                    if (_teams[OOPIndex()]._activePlayers[i] != null)
                    {
                        SwitchPossession(_teams[OOPIndex()]._activePlayers[i], 10, (PitchLength - 1));
                        break;
                    }
                }
            }
        }
    }

    private void ShootoutPenalty()
    {
        // Works like Penalty, except each player can take only one kick (_tookPenalty), 65% of
        // kicks score and a miss leaves possession as it is. After a save, _teamOnBall is set back
        // to the kicking side because KeeperSave can move the ball.
        _penaltyGiven = false;
        _ballLoc.x = 10;
        _ballLoc.y = 25;

        float higBonus = 0.0f;

        MatchSquad matchSquad = _teams[_teamOnBall];

        for (int i = 0; i < matchSquad._activePlayers.Length; i++)
        {
            if (matchSquad._activePlayers[i] != null && !matchSquad._activePlayers[i]._lastMatchStats._tookPenalty && matchSquad._activePlayers[i].GetFinishing(false) > higBonus)
            {
                _currentPlayer = matchSquad._activePlayers[i];
                higBonus = _currentPlayer.GetFinishing(false);
            }
        }

        _currentPlayer._lastMatchStats._tookPenalty = true;

        if (UnityEngine.Random.Range(0, 100) < 65)
        {
            GoalScored(_currentPlayer, ShotType.Penalty);
            return;
        }

        // Stop if the keeper saves it
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            if (ShotMade_Event != null)
            {
                ShotMade_Event(_currentPlayer, true, ShotType.Penalty);
            }
            KeeperSave(true);
            _teamOnBall = _stateIndex % 2;
            return;
        }
        else
        {
            if (ShotMade_Event != null)
            {
                ShotMade_Event(_currentPlayer, false, ShotType.Penalty);
            }
        }
    }

    /// <summary>
    /// Resolves goalkeeper save logic
    /// </summary>
    private void KeeperSave(bool allowCommentary)
    {
        // Resolves a save with one roll. The threshold is the attacking side's attack rating times
        // its squad modifier, and the range is twice that plus eight times the keeper's modified
        // goalkeeping. Below the threshold the keeper parries into rows 25–28, columns 5–15; up to
        // twice the threshold he concedes a corner; above that he holds the ball. Example:
        // threshold 60 and keeper 70 give a range of 680: 9% parry, 9% corner, 82% held.
        float threshold = _teams[_teamOnBall].GetAttackRating() * GetSquadModifier(_teamOnBall);
        float save = 0.0f;

        if (_teams[OOPIndex()]._activePlayers[0] != null)
        {
            save = UnityEngine.Random.Range(0.0f, (threshold * 2.0f) + (_teams[OOPIndex()]._activePlayers[0].GetGoalkeeping(true) * GetSquadModifier(OOPIndex()) * 8.0f));
        }
        
        _teams[OOPIndex()]._activePlayers[0].AdjustMatchRating(Player.MatchRatingEvent.Save);

        if (save < threshold)
        {
                if(allowCommentary)
                {
                    if (KeeperSave_Event != null)
                    {
                        KeeperSave_Event(_teams[OOPIndex()]._activePlayers[0], true);
                    }
                }
     

                PitchCoord parryLoc;
                parryLoc.x = UnityEngine.Random.Range(5, 16);
                parryLoc.y = UnityEngine.Random.Range(25, PitchLength);

                Parry(parryLoc);
        }
        else
        {
            if(allowCommentary)
            {
                if (KeeperSave_Event != null)
                {
                    KeeperSave_Event(_teams[OOPIndex()]._activePlayers[0], false);
                }
            }

            if (save < (threshold * 2.0f))
            {
                AwardCorner();
            }
            else
            {
                if (_teams[OOPIndex()]._activePlayers[0] != null)
                {
                    SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, (PitchLength - 1));
                }
                else
                {
                    for (int i = 1; i < _teams[OOPIndex()]._activePlayers.Length; i++)
                    {
                        if (_teams[OOPIndex()]._activePlayers[i] != null)
                        {
                            SwitchPossession(_teams[OOPIndex()]._activePlayers[i], 10, (PitchLength - 1));
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hold on main loop to resolve corner logic
    /// </summary>
    private void AwardCorner()
    {
        // Only sets the flag; the corner is taken at the next MatchUpdate by the side still in
        // possession.
        _cornerGiven = true;
    }

    /// <summary>
    /// Does appropriate position adjustments and sets who is on the ball and the active counter on posession change, but it moves the pitch around the passees POV
    /// </summary>
    /// <param name="newPlayer"></param>
    /// <param name="newBallLoc"></param>
    /// 
    public void SwitchPossession(Player newPlayer, PitchCoord newBallLoc)
    {
        // newBallLoc is given in the frame of the side that had the ball. When the new player
        // belongs to the other squad, _teamOnBall flips and the counter-attack window is set from
        // the new side's play style: Counter 6, Possession 4, Direct 3, LongBall 2, and any other
        // style keeps the old value. It is then adjusted by the losing side's mentality (Cautious
        // −2, Attacking +1), and the ball is mirrored into the new frame. Example: a Counter side
        // winning the ball from an Attacking side gets 7 ticks.
        if(newPlayer == null)
        {
            Debug.LogError("Null player selected");
        }

        _lastPlayer = _currentPlayer;
        _currentPlayer = newPlayer;
        _ballLoc = newBallLoc;
        
        if (_currentPlayer._squadRef != _teams[_teamOnBall])
        {
            Debugger.Print("Possession lost");
            if (_teamOnBall == 0)
            {
                _teamOnBall = 1;
            }
            else
            {
                _teamOnBall = 0;
            }

            switch (_teams[_teamOnBall].GetPlayStyle(true))
            {
                case PlayStyle.Counter:
                    _activeCounter = 6;
                    break;
                case PlayStyle.Direct:
                    _activeCounter = 3;
                    break;
                case PlayStyle.LongBall:
                    _activeCounter = 2;
                    break;
                case PlayStyle.Possession:
                    _activeCounter = 4;
                    break;
                default:
                    break;
            }

            switch (_teams[OOPIndex()].GetMentality(true))
            {
                case Mentality.Cautious:
                    _activeCounter-=2;
                    break;
                case Mentality.Attacking:
                    _activeCounter++;
                    break;
                default:
                    break;
            }

            _ballLoc.x = 20 - _ballLoc.x;
            _ballLoc.y = PitchLength - 1 - _ballLoc.y;
        }
    }

    /// <summary>
    /// Does appropriate position adjustments and sets who is on the ball and the active counter on posession change, without recording the previous player
    /// </summary>
    /// <param name="newPlayer"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// 
    public void SwitchPossession(Player newPlayer, int x, int y)
    {
        // Same as the other overload, except that _lastPlayer is left alone and Direct and
        // LongBall both give 4 ticks. Callers pass fixed spots such as (10, 14) or (10, 28) in the
        // old possessing side's frame.
        if (newPlayer == null)
        {
            Debug.LogError("Null player selected");
        }

        _currentPlayer = newPlayer;
        _ballLoc.x = x;
        _ballLoc.y = y;

        if (_currentPlayer._squadRef != _teams[_teamOnBall])
        {
            Debugger.Print("Possession lost");
            if (_teamOnBall == 0)
            {
                _teamOnBall = 1;
            }
            else
            {
                _teamOnBall = 0;
            }

            switch (_teams[_teamOnBall].GetPlayStyle(true))
            {
                case PlayStyle.Counter:
                    _activeCounter = 6;
                    break;
                case PlayStyle.Direct:
                    _activeCounter = 4;
                    break;
                case PlayStyle.LongBall:
                    _activeCounter = 4;
                    break;
                case PlayStyle.Possession:
                    _activeCounter = 4;
                    break;
                default:
                    break;
            }

            switch (_teams[OOPIndex()].GetMentality(true))
            {
                case Mentality.Cautious:
                    _activeCounter-=2;
                    break;
                case Mentality.Attacking:
                    _activeCounter++;
                    break;
                default:
                    break;
            }

            _ballLoc.x = 20 - _ballLoc.x;
            _ballLoc.y = PitchLength - 1 - _ballLoc.y;
        }
    }

    /// <summary>
    /// Main match update loop
    /// </summary>
    private void MatchUpdate()
    {
        // Runs one tick of play. The counter-attack window ticks down first. Then at most one
        // pending restart is resolved and the tick ends; if none is pending, scheduled
        // substitutions, fitness and injuries are handled and the ball's row picks the action.
        if (_activeCounter > 0)
        {
            _activeCounter--;
        }

        if(_kickoff >= 0)
        {
            KickOff(_kickoff);
            _kickoff = -1;
            return;
        }

        if (_freekickGiven)
        {
            FreeKick();
            return;
        }

        if (_penaltyGiven)
        {
            Penalty();
            return;
        }

        if(_reboundShot)
        {
            Shoot(PitchLength - _ballLoc.y);
            return;
        }

        if (_cornerGiven)
        {
            if(CornerGiven_Event != null)
            {
                CornerGiven_Event(_teamOnBall);
            }
            Corner();
            return;
        }

        // Check for Subs
        if(_matchTicks == _nextSubFrame[0])
        {
            // A side makes a scheduled change only while the other side has the ball. If it has
            // the ball itself, its check slides one tick later, repeatedly, until that changes.
            if(_teamOnBall == 1)
            {
                ProcessSubstitution(0, true);
            }
            else
            {
                _nextSubFrame[0]++;
            }
        }
        
        if(_matchTicks == _nextSubFrame[1])
        {
            if (_teamOnBall == 0)
            {
                ProcessSubstitution(1, true);
            }
            else
            {
                _nextSubFrame[1]++;
            }
        }

        // Update fitness
        for (int i = 0; i < 11; i++)
        {
            // Fitness updates stop for a side once it has had six injuries. Each player's fitness
            // change uses the distance from his formation position to the ball, plus 15 for the
            // keeper, and whether his side has the ball.
            if(_teams[0]._activePlayers[i] != null && _teams[0]._injuries < 6)
            {
                if (i == 0)
                {
                    _teams[0]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[0].GetFormation(true), i).Distance(_ballLoc) + 15, _teamOnBall == 0);
                }
                else
                {
                    _teams[0]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[0].GetFormation(true), i).Distance(_ballLoc), _teamOnBall == 0);
                }

                // Injury chance per tick is (100 − condition)^1.5 in 2,000,000. Condition 75 gives
                // 125, about 1 in 16,000 per tick, and condition 100 gives no chance. An injury
                // triggers an immediate substitution check.
                if(_teams[0]._activePlayers[i] != _currentPlayer && UnityEngine.Random.Range(0, 2000000) < Mathf.Pow(100.0f - _teams[0]._activePlayers[i].Condition(), 1.5f))
                {
                    _teams[0]._activePlayers[i].InjurePlayer(InjuryData.GetRandomInjury());
                    _teams[0]._injuries++;

                    ProcessSubstitution(0, false);
                }
            }

            if (_teams[1]._activePlayers[i] != null && _teams[1]._injuries < 6)
            {
                if (i == 0)
                {
                    _teams[1]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[1].GetFormation(true), i).Distance(_ballLoc) + 15, _teamOnBall == 1);
                }
                else
                {
                    _teams[1]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[1].GetFormation(true), i).Distance(_ballLoc), _teamOnBall == 1);
                }

                if (UnityEngine.Random.Range(0, 2000000) < Mathf.Pow(100.0f - _teams[1]._activePlayers[i].Condition(), 1.5f))
                {
                    _teams[1]._activePlayers[i].InjurePlayer(InjuryData.GetRandomInjury());
                    _teams[1]._injuries++;

                    ProcessSubstitution(1, false);
                }
            }
        }
        

        // Rows outside 0–28 are logged and played as possession.
        switch (GetAreaForZone(_ballLoc.y))
        {
            case ActionArea.Defense:
                Action_Defense();
                break;
            case ActionArea.Possession:
                Action_Possession();
                break;
            case ActionArea.Penetrate:
                Action_Penetrate();
                break;
            case ActionArea.AttackingLong:
                Action_AttackingLong();
                break;
            case ActionArea.AttackingMid:
                Action_AttackingMid();
                break;
            case ActionArea.CrossLong:
                Action_CrossLong();
                break;
            case ActionArea.AttackingShort:
                Action_AttackingShort();
                break;
            case ActionArea.CrossShort:
                Action_CrossShort();
                break;
            case ActionArea.Shooting:
                Action_Shooting();
                break;
            default:
                Action_Possession();
                break;
        }
    }

    /// <summary>
    /// Resolves who wins the loose ball after a goalkeeper parry
    /// </summary>
    /// <param name="parryLoc"></param>
    private void Parry(PitchCoord parryLoc)
    {
        // Shares the loose ball from a parry between both sides with the same running-sum
        // weighting as CheckForChallenge, but with a fixed 0.02 falloff per square and no midfield
        // factor. The shooter is left out of his side's draw. A team-mate who wins it sets
        // _reboundShot, so the next MatchUpdate shoots from there; an opponent who wins it takes
        // possession with the spot mirrored into his frame.
        PitchCoord mLoc = parryLoc;
        mLoc.x = 20 - mLoc.x;
        mLoc.y = (PitchLength - 1) - mLoc.y;

        float sum = 0;

        float mSum = 0;

        float[] thresh = new float[20];
        int thres = 0;

        float total = 0;

        float amt;

        int dist = 0;

        MatchSquad own = _teams[_teamOnBall];
        MatchSquad opp = _teams[OOPIndex()];

        // Update Team Values
        for (int n = 1; n < 11; n++)
        {
            if (own._activePlayers[n] != null && own._activePlayers[n] != _currentPlayer)
            {
                dist = FormationManager.GetPositionOrigin(own.GetFormation(true), n, own.GetMentality(true)).Distance(parryLoc) + 1;
                amt = own._activePlayers[n].GetReceiverValue(parryLoc.y, GetSquadModifier(_teamOnBall)) * (1.0f - dist * 0.02f);
                amt = Mathf.Clamp(amt, 0.1f, 200.0f);
                sum = sum + amt;
                total = total + amt;
                thresh[thres++] = total;
            }
            else
            {
                thresh[thres++] = total;
            }
        }

        // Update OPP Values
        for (int n = 1; n < 11; n++)
        {
            if (opp._activePlayers[n] != null)
            {
                dist = FormationManager.GetPositionOrigin(opp.GetFormation(true), n, opp.GetDefensiveTactic(true)).Distance(mLoc) + 1;
                amt = opp._activePlayers[n].GetReceiverValue(mLoc.y, GetSquadModifier(OOPIndex())) * (1.0f - dist * 0.02f);
                amt = Mathf.Clamp(amt, 0.1f, 200.0f);
                mSum = mSum + amt;
                total = total + amt;
                thresh[thres++] = total;
            }
            else
            {
                thresh[thres++] = total;
            }
        }

        float threshR = UnityEngine.Random.Range(0.0f, total);

        // Own entries come first in thresh, so any roll up to sum is won by the attacking side.
        for (int n = 0; n < 10; n++)
        {
            if (own._activePlayers[n+1] != null && threshR <= thresh[n])
            {
                _reboundShot = true;
                SwitchPossession(own._activePlayers[n+1], parryLoc);
                return;
            }
        }

        for (int n = 10; n < 20; n++)
        {
            if (opp._activePlayers[n-9] != null && threshR <= thresh[n])
            {
                SwitchPossession(opp._activePlayers[n-9], parryLoc);
                return;
            }
        }
    }

    /// <summary>
    /// Selects a suitable player based on positional threshold logic and weighting given selection parameters
    /// </summary>
    /// <param name="team"></param>
    /// <param name="selectionStat"></param>
    /// <param name="loc"></param>
    /// <param name="falloff"></param>
    /// <param name="inPos"></param>
    /// <returns></returns>
    private Player SelectPlayer(MatchSquad team, int selectionStat, PitchCoord loc, float falloff, bool inPos)
    {
        // Weighted random pick of an outfield player. Each weight is the sum of the ratings chosen
        // by selectionStat, reduced by falloff per square from his formation position to loc, with
        // a floor of 0.1. With inPos, positions come from the shape for the side's mentality;
        // without it, from the shape for its defensive tactic. With falloff 0 only the ratings
        // count. Returns null only when slots 1–10 are all empty.
        Player recipient = null;
        float[] thresh = new float[10];
        float thres = 0;
        float tempRating = 0;

        for (int n = 1; n < 11; n++)
        {
            if (team._activePlayers[n] != null)
            {
                tempRating = 0;
                if ((selectionStat & Defending) > 0)
                    tempRating += team._activePlayers[n].GetDefense(true);
                if ((selectionStat & Midfielding) > 0)
                    tempRating += team._activePlayers[n].GetPossession(true);
                if ((selectionStat & Attacking) > 0)
                    tempRating += team._activePlayers[n].GetAttacking(true);
                if ((selectionStat & Finishing) > 0)
                    tempRating += team._activePlayers[n].GetFinishing(true);

                float origDist;
                if (inPos)
                {
                    origDist = FormationManager.GetPositionOrigin(team.GetFormation(true), n, team.GetMentality(true)).Distance(loc);
                }
                else
                {
                    origDist = FormationManager.GetPositionOrigin(team.GetFormation(true), n, team.GetDefensiveTactic(true)).Distance(loc);
                }

                thres += Mathf.Max(tempRating * (1.0f - (origDist) * falloff), 0.1f);
                thresh[n - 1] = thres;


            }
            else
            {
                thresh[n - 1] = 0;
            }
        }
        float threshR = UnityEngine.Random.Range(0.0f, thres);
        for (int n = 0; n < 10; n++)
        {
            if (team._activePlayers[n + 1] != null && threshR <= thresh[n])
            {
                recipient = team._activePlayers[n + 1];
                break;
            }
        }

        return recipient;
    }

    /// <summary>
    /// Resolves cross logic
    /// </summary>
    public void Cross()
    {
        // Resolves a cross from _currentPlayer, valued as the mean of his attacking and finishing.
        // The likeliest defender near the ball challenges, and unless it is a free kick the cross
        // is cut out with chance bVal / (aVal + bVal); for example, 40 against 60 gives 40%. A
        // cut-out becomes a corner one time in ten and the defender's ball otherwise. Otherwise a
        // finisher near (10, 27) meets the cross; one time in four he shoots.
        bool intercepted = false;
        MatchSquad team = _teams[OOPIndex()];
        MatchSquad own = _teams[_teamOnBall];

        if (Cross_Event != null)
        {
            Cross_Event(_currentPlayer);
        }

        float aVal = (_currentPlayer.GetAttacking(true, GetSquadModifier(_teamOnBall)) + _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall))) / 2.0f;
        float bVal = 0.0f;

        // Check for intercept
        MatchSquad respOP = _teams[OOPIndex()];

        PitchCoord selLoc = _ballLoc;
        selLoc.x = 20 - selLoc.x;
        selLoc.y = (PitchLength - 1) - selLoc.y;

        Player challenger = SelectPlayer(respOP, Defending, selLoc, 0.04f, false);
        bVal = challenger.GetDefense(true, GetSquadModifier(OOPIndex()));

        if (!_freekickGiven && UnityEngine.Random.Range(0.0f,(bVal + aVal)) < bVal)
        {
            intercepted = true;
        }

        if (intercepted)
        {
            if (UnityEngine.Random.Range(0, 10) == 0)
            {
                AwardCorner();
            }
            else
            {
                SwitchPossession(challenger, _ballLoc);
            }
            return;
        }

        // Check for shot
        PitchCoord selLoc1;
        selLoc1.x = 10;
        selLoc1.y = 27;
        Player recipient = SelectPlayer(own, Finishing, selLoc1, 0.03f, true);
        int location = UnityEngine.Random.Range(0, 4);    
        
        // Shot at Goal
        if (location == 0)
        {
            float save = 0.0f;
            if (team._activePlayers[0] != null)
            {
                // The shot beats the keeper when a roll over finishing + keeper × (2 + CatchupMod)
                // falls below finishing; for example, finishing 70 and keeper 60 give 70 / 190 ≈
                // 37%. With no keeper the roll stays 0, so the shot scores whenever finishing is
                // above 0.
                save = UnityEngine.Random.Range(0.0f, recipient.GetFinishing(true, GetSquadModifier(_teamOnBall)) + (team._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex())) * (2.0f + CatchupMod(_teamOnBall))));
            }

            if (save < recipient.GetFinishing(true, GetSquadModifier(_teamOnBall)))
            {
                _teams[_teamOnBall]._stats._shotsOnTarget++;
                recipient._lastMatchStats._shots++;
                _currentPlayer._lastMatchStats._assists++;
                _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.Assist);

                if (_freekickGiven)
                {
                    GoalScored(recipient, ShotType.Freekick);
                }
                else
                {
                    GoalScored(recipient, ShotType.Cross);
                }
            }
            else if(UnityEngine.Random.Range(0, 2) == 0)
            {
                // Otherwise, half the time the shot is on target and goes to KeeperSave, and the
                // rest miss and the keeper takes the ball.
                _teams[_teamOnBall]._stats._shotsOnTarget++;
                _currentPlayer._lastMatchStats._shots++;
                _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.OnTargetShot);

                if (ShotMade_Event != null)
                {
                    if(_freekickGiven)
                    {
                        ShotMade_Event(recipient, true, ShotType.Freekick);
                    }
                    else
                    {
                        ShotMade_Event(recipient, true, ShotType.Cross);
                    }
                }
                KeeperSave(true);
            }
            else
            {
                _teams[_teamOnBall]._stats._shotsOffTarget++;
                _currentPlayer._lastMatchStats._shots++;
                if (ShotMade_Event != null)
                {
                    if (_freekickGiven)
                    {
                        ShotMade_Event(recipient, false, ShotType.Freekick);
                    }
                    else
                    {
                        ShotMade_Event(recipient, false, ShotType.Cross);
                    }
                }

                if (team._activePlayers[0] != null)
                {
                    SwitchPossession(team._activePlayers[0], 10, (PitchLength - 1));
                }
                else
                {
                    for (int n = 1; n < team._activePlayers.Length; n++)
                    {
                        if (team._activePlayers[n] != null)
                        {
                            SwitchPossession(team._activePlayers[n], 10, (PitchLength - 1));
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // With no shot, 0 gives a corner, 1–2 a save without commentary and 3–9 the keeper's
            // ball.
            int result = UnityEngine.Random.Range(0, 10);

            if (result == 0)
            {
                AwardCorner();
            }
            else if (result <= 2)
            {
                KeeperSave(false);
            }
            else
            {
                if (team._activePlayers[0] != null)
                {
                    SwitchPossession(team._activePlayers[0], 10, (PitchLength - 1));
                }
                else
                {
                    for (int n = 1; n < team._activePlayers.Length; n++)
                    {
                        if (team._activePlayers[n] != null)
                        {
                            SwitchPossession(team._activePlayers[n], 10, (PitchLength - 1));
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves shot logic
    /// </summary>
    /// <param name="distance"></param>
    public void Shoot(int distance)
    {
        // Resolves a shot by _currentPlayer from distance rows out, which is 29 − row in open
        // play. The rebound flag is consumed here, while the free-kick flag is only read because
        // FreeKick clears it. Goal and event types are chosen in order: rebound, then free kick,
        // then short shot under 6 rows, otherwise long shot.
        bool freekick = _freekickGiven;
        bool isRebound = _reboundShot;
        _reboundShot = false;

        MatchSquad team = _teams[OOPIndex()];
        MatchSquad own = _teams[_teamOnBall];

        // Calculate power of shot vs saving power of keeper
        float aVal = (_currentPlayer.GetAttacking(true, GetSquadModifier(_teamOnBall)) + _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall))) / 2.0f;
        // Both values drop by 70% of the smaller one, which sharpens the ratio. Attack 70 against
        // defence 60 become 28 and 18, a ratio of about 1.56; it is capped at 1.8 and multiplied
        // by 45, giving about 70%, with a floor of 15.
        float bVal = _teams[OOPIndex()].GetDefensiveRating(true, true) * GetSquadModifier(OOPIndex());
        float avgVal = Mathf.Min(bVal, aVal) * 0.7f;
        bVal -= avgVal;
        aVal -= avgVal;
        aVal = Mathf.Max(15.0f, Mathf.Min(1.8f, aVal / bVal) * 45.0f); //  Chance on target scaled by shooter vs defense

        // Distance then scales the on-target percentage by 1.3 − 0.15 × distance. From 3 rows that
        // is 0.85, taking 70% to about 59%. From 8 rows (row 21) it is 0.1, and from 9 rows on it
        // turns negative.
        aVal *= 1.3f - (distance * 0.15f);

        if (UnityEngine.Random.Range(0, 100) < aVal)
        {
            _teams[_teamOnBall]._stats._shotsOnTarget++;
            _currentPlayer._lastMatchStats._shots++;
            _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.OnTargetShot);

            float save = 0.0f;

            if (team._activePlayers[0] != null)
            {
                // The save roll sets finishing against the keeper times 0.6 + 0.3 × distance +
                // CatchupMod, so keepers gain as shots come from farther out. Example: finishing
                // 70, keeper 65 and distance 3 give 65 × 1.5 = 97.5, so a goal chance of 70 /
                // 167.5 ≈ 42%.
                save = UnityEngine.Random.Range(0.0f, _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall)) + (team._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex())) * (0.6f + distance * 0.3f + CatchupMod(_teamOnBall))));
            }

            if (save < _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall)))
            {
                if (isRebound)
                {
                    GoalScored(_currentPlayer, ShotType.Rebound);
                }
                else if (freekick)
                {
                    GoalScored(_currentPlayer, ShotType.Freekick);
                }
                else
                {
                    if(distance < 6)
                    {
                        GoalScored(_currentPlayer, ShotType.ShortShot);
                    }
                    else
                    {
                        GoalScored(_currentPlayer, ShotType.LongShot);
                    }
                }
            }
            else
            {

                if (ShotMade_Event != null)
                {
                    if (isRebound)
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.Rebound);
                    }
                    else if (freekick)
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.Freekick);
                    }
                    else
                    {
                        if (distance < 6)
                        {
                            ShotMade_Event(_currentPlayer, true, ShotType.ShortShot);
                        }
                        else
                        {
                            ShotMade_Event(_currentPlayer, true, ShotType.LongShot);
                        }
                    }
                }
                KeeperSave(true);
            }
        }
        else
        {
            _teams[_teamOnBall]._stats._shotsOffTarget++;
            _currentPlayer._lastMatchStats._shots++;
            _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.MissedShot);
            

            if (ShotMade_Event != null)
            {
                if (isRebound)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Rebound);
                }
                else if (freekick)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Freekick);
                }
                else
                {
                    if (distance < 6)
                    {
                        ShotMade_Event(_currentPlayer, false, ShotType.ShortShot);
                    }
                    else
                    {
                        ShotMade_Event(_currentPlayer, false, ShotType.LongShot);
                    }
                }
            }

            // 10% he wins a corner
            if (UnityEngine.Random.Range(0, 10) == 0)
            {
                AwardCorner();
            }
            else
            {
                if (team._activePlayers[0] != null)
                {
                    SwitchPossession(team._activePlayers[0], 10, (PitchLength - 1));
                }
                else
                {
                    for (int n = 1; n < team._activePlayers.Length; n++)
                    {
                        if (team._activePlayers[n] != null)
                        {
                            SwitchPossession(team._activePlayers[n], 10, (PitchLength - 1));
                            break;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Resolves corner kick logic
    /// </summary>
    private void Corner()
    {
        // Clears the flag first. The taker is the outfielder with the best possession rating. The
        // delivery gets through when a roll over a quarter of his possession plus the defending
        // side's rating lands above that rating; for example, possession 60 against 50 gives 15 /
        // 65 ≈ 23%. A blocked delivery goes to KeeperSave. Assists are credited to _currentPlayer,
        // whom this method does not change.
        _cornerGiven = false;

        float ctVal = -1.0f;
        float pVal;
        Player Recipient = null;
        float bVal;

        float save;
        float check;

        MatchSquad team = _teams[OOPIndex()];
        MatchSquad own = _teams[_teamOnBall];

        _teams[_teamOnBall]._stats._corners++;
        // Select player with best possession
        for (int n = 1; n < 11; n++)
        {
            if (own._activePlayers[n] != null)
            {
                pVal  = own._activePlayers[n].GetPossession(true);
                if (pVal > ctVal)
                {
                    ctVal = pVal;
                    Recipient = own._activePlayers[n];
                }
            }
        }

        if(Recipient != null)
        {
            if (CornerTaken_Event != null)
            {
                CornerTaken_Event(Recipient);
            }
        }

        // Resolve defense/possession challenge
        bVal = team.GetDefensiveRating(true, true) * GetSquadModifier(OOPIndex());
        check = UnityEngine.Random.Range(0.0f, (Recipient.GetPossession(true, GetSquadModifier(_teamOnBall)) * 0.25f) + bVal);
        if (check > bVal)
        {

            // A delivered ball goes to a player picked by finishing alone, since falloff is 0. He
            // scores when a roll over a quarter of his finishing plus the keeper's rating lands
            // above the keeper's rating; otherwise the shot is saved one time in three and misses
            // the rest of the time.
            Player Target = SelectPlayer(own, 8, _ballLoc, 0.0f, true);

            if (team._activePlayers[0] != null)
            {
                // CatchupMod here multiplies the keeper's squad modifier, so a two-goal lead
                // (CatchupMod 4) makes the keeper five times stronger.
                bVal = team._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex()) * (1.0f + CatchupMod(_teamOnBall)));
            }
            else
            {
                bVal = 0.0f;
            }
            // If won, shoot against the keeper
            check = UnityEngine.Random.Range(0.0f, (Target.GetFinishing(true, GetSquadModifier(_teamOnBall)) * 0.25f) + bVal);
            if (check > bVal)
            {
                _currentPlayer._lastMatchStats._assists++;
                _teams[_teamOnBall]._stats._shotsOnTarget++;
                Target._lastMatchStats._shots++;

                _currentPlayer.AdjustMatchRating(Player.MatchRatingEvent.Assist);

                GoalScored(Target, ShotType.Corner);
            }
            // If failure, saved or missed
            else
            {
                if (UnityEngine.Random.Range(0, 3) == 0)
                {
                    _teams[_teamOnBall]._stats._shotsOnTarget++;
                    Target._lastMatchStats._shots++;
                    if (ShotMade_Event != null)
                    {
                        ShotMade_Event(Target, true, ShotType.Corner);
                    }
                    KeeperSave(true);
                }
                else
                {
                    _teams[_teamOnBall]._stats._shotsOffTarget++;
                    Target._lastMatchStats._shots++;
                    if(ShotMade_Event != null)
                    {
                        ShotMade_Event(Target, false, ShotType.Corner);
                    }

                    if (team._activePlayers[0] != null)
                    {
                        SwitchPossession(team._activePlayers[0], 10, (PitchLength - 1));
                    }
                    else
                    {
                        for (int n = 1; n < team._activePlayers.Length; n++)
                        {
                            if (team._activePlayers[n] != null)
                            {
                                SwitchPossession(team._activePlayers[n], 10, (PitchLength - 1));
                                break;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            KeeperSave(true);
        }
    }
    #endregion

    #region Actions
    /// <summary>
    /// Maps the ball's row in the possessing side's frame to an action area: 0–10 Defense, 11–17
    /// Possession, 18–20 Penetrate, 21 AttackingLong, 22 AttackingMid, 23 CrossLong, 24
    /// AttackingShort, 25 CrossShort, 26–28 Shooting.
    /// </summary>
    private ActionArea GetAreaForZone(int zone)
    {
        switch (zone)
        {
            case 0:
                return ActionArea.Defense;
            case 1:
                return ActionArea.Defense;
            case 2:
                return ActionArea.Defense;
            case 3:
                return ActionArea.Defense;
            case 4:
                return ActionArea.Defense;
            case 5:
                return ActionArea.Defense;
            case 6:
                return ActionArea.Defense;
            case 7:
                return ActionArea.Defense;
            case 8:
                return ActionArea.Defense;
            case 9:
                return ActionArea.Defense;
            case 10:
                return ActionArea.Defense;
            case 11:
                return ActionArea.Possession;
            case 12:
                return ActionArea.Possession;
            case 13:
                return ActionArea.Possession;
            case 14:
                return ActionArea.Possession;
            case 15:
                return ActionArea.Possession;
            case 16:
                return ActionArea.Possession;
            case 17:
                return ActionArea.Possession;
            case 18:
                return ActionArea.Penetrate;
            case 19:
                return ActionArea.Penetrate;
            case 20:
                return ActionArea.Penetrate;
            case 21:
                return ActionArea.AttackingLong;
            case 22:
                return ActionArea.AttackingMid;
            case 23:
                return ActionArea.CrossLong;
            case 24:
                return ActionArea.AttackingShort;
            case 25:
                return ActionArea.CrossShort;
            case 26:
                return ActionArea.Shooting;
            case 27:
                return ActionArea.Shooting;
            case 28:
                return ActionArea.Shooting;
            default:
                Debug.LogError("Invalid action area: " + zone);
                return ActionArea.Possession;
        }
    }

    /// <summary>
    /// True from the second half on (_stateIndex above 1), and false during a shootout.
    /// </summary>
    public bool CanAlterPlaystlye()
    {
        if(_stateIndex > 1 && !_isShootOut)
        {
            return true;
        }

        return false;
    }

    private void Action_Defense()
    {
         // From rows 0–10 the ball is always passed 3–6 rows on with the reduced falloff, so a
         // 6-row pass is weighed like a 2-row one.
         CheckForChallenge(UnityEngine.Random.Range(3, 7), true);
    }

    /// <summary>
    /// Pass length depends on the holder's squad play style, with 0 meaning a pass to the same row.
    /// Possession: 20% are 0; of the rest, 5% are 4, 20% are 3, 30% are 2 and 45% are 1. Direct and
    /// Counter favour longer passes, and LongBall never passes under 2 rows and goes 5 rows 35% of
    /// the time. Any other style keeps 0.
    /// </summary>
    private void Action_Possession()
    {
        int passDist = 0;

        if(_currentPlayer == null)
        {
            Debug.LogError("Null Player");
        }

        switch (_currentPlayer._squadRef.GetPlayStyle(true))
        {
            case PlayStyle.Possession:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 5)
                    {
                        passDist = 4;
                    }
                    else if (r < 25)
                    {
                        passDist = 3;
                    }
                    else if (r < 55)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
            case PlayStyle.Direct:
                if (UnityEngine.Random.Range(0, 100) < 15)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 10)
                    {
                        passDist = 4;
                    }
                    else if (r < 45)
                    {
                        passDist = 3;
                    }
                    else if (r < 80)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
            case PlayStyle.LongBall:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 35)
                    {
                        passDist = 5;
                    }
                    else if (r < 80)
                    {
                        passDist = 4;
                    }
                    else if (r < 95)
                    {
                        passDist = 3;
                    }
                    else
                    {
                        passDist = 2;
                    }
                }
                break;
            case PlayStyle.Counter:
                if (UnityEngine.Random.Range(0, 100) < 10)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 25)
                    {
                        passDist = 4;
                    }
                    else if (r < 65)
                    {
                        passDist = 3;
                    }
                    else if (r < 90)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
        }

        CheckForChallenge(passDist, false);

    }
    
    /// <summary>
    /// Uses the same tables as Action_Possession for Possession, Direct and Counter, except that
    /// Direct and Counter give a 20% share to 0. LongBall here allows a 10% share of 0 and tops out
    /// at 4 rows.
    /// </summary>
    private void Action_Penetrate()
    {
        int passDist = 0;

        switch (_currentPlayer._squadRef.GetPlayStyle(true))
        {
            case PlayStyle.Possession:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 5)
                    {
                        passDist = 4;
                    }
                    else if (r < 25)
                    {
                        passDist = 3;
                    }
                    else if (r < 55)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
            case PlayStyle.Direct:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 10)
                    {
                        passDist = 4;
                    }
                    else if (r < 45)
                    {
                        passDist = 3;
                    }
                    else if (r < 80)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
            case PlayStyle.LongBall:
                if (UnityEngine.Random.Range(0, 100) < 10)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 35)
                    {
                        passDist = 4;
                    }
                    else if (r < 80)
                    {
                        passDist = 3;
                    }
                    else if (r < 95)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
            case PlayStyle.Counter:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    passDist = 0;
                }
                else
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 25)
                    {
                        passDist = 4;
                    }
                    else if (r < 65)
                    {
                        passDist = 3;
                    }
                    else if (r < 90)
                    {
                        passDist = 2;
                    }
                    else
                    {
                        passDist = 1;
                    }
                }
                break;
        }
        CheckForChallenge(passDist, false);
    }
    
    /// <summary>
    /// From row 21, action 0 is a shot from 8 rows out and anything else is a pass of that many
    /// rows. Shot shares are Possession 10%, Direct 20%, LongBall 30% and Counter 20%; any other
    /// style always shoots.
    /// </summary>
    private void Action_AttackingLong()
    {
        int action = 0;

        switch (_currentPlayer._squadRef.GetPlayStyle(true))
        {
            case PlayStyle.Possession:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 55)
                    {
                        action = 2;
                    }
                    else if (r < 90)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Direct:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 35)
                    {
                        action = 2;
                    }
                    else if (r < 80)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.LongBall:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 30)
                    {
                        action = 2;
                    }
                    else if (r < 70)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Counter:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 40)
                    {
                        action = 2;
                    }
                    else if (r < 80)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
        }

        if(action == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
        }
        else
        {
            CheckForChallenge(action, false);
        }
    }

    /// <summary>
    /// From row 22 the options are passes of 2–4 rows or a shot from 7 rows. Shot shares are
    /// Possession 20%, Direct 30%, LongBall 40% and Counter 30%, and a 4-row pass from here reaches
    /// row 26.
    /// </summary>
    private void Action_AttackingMid()
    {
        int action = 0;

        switch (_currentPlayer._squadRef.GetPlayStyle(true))
        {
            case PlayStyle.Possession:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 40)
                    {
                        action = 2;
                    }
                    else if (r < 65)
                    {
                        action = 3;
                    }
                    else if (r < 80)
                    {
                        action = 4;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Direct:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 30)
                    {
                        action = 2;
                    }
                    else if (r < 50)
                    {
                        action = 3;
                    }
                    else if (r < 70)
                    {
                        action = 4;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.LongBall:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 25)
                    {
                        action = 2;
                    }
                    else if (r < 45)
                    {
                        action = 3;
                    }
                    else if (r < 60)
                    {
                        action = 4;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Counter:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 30)
                    {
                        action = 2;
                    }
                    else if (r < 55)
                    {
                        action = 3;
                    }
                    else if (r < 70)
                    {
                        action = 4;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
        }

        if (action == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
        }
        else
        {
            CheckForChallenge(action, false);
        }
    }

    /// <summary>
    /// Row 23 always ends in a cross.
    /// </summary>
    private void Action_CrossLong()
    {
        Cross();
    }

    /// <summary>
    /// From row 24, shots come from 5 rows: Possession 20%, Direct 30%, LongBall 35%, Counter 30%.
    /// Otherwise the holder passes 1 or 2 rows.
    /// </summary>
    private void Action_AttackingShort()
    {
        int action = 0;

        switch (_currentPlayer._squadRef.GetPlayStyle(true))
        {
            case PlayStyle.Possession:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 50)
                    {
                        action = 2;
                    }
                    else if (r < 80)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Direct:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 30)
                    {
                        action = 2;
                    }
                    else if (r < 70)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.LongBall:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 25)
                    {
                        action = 2;
                    }
                    else if (r < 65)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
            case PlayStyle.Counter:
                {
                    int r = UnityEngine.Random.Range(0, 100);

                    if (r < 35)
                    {
                        action = 2;
                    }
                    else if (r < 70)
                    {
                        action = 1;
                    }
                    else
                    {
                        action = 0;
                    }
                }
                break;
        }

        if (action == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
            Debugger.Print("Shot Attempt");
        }
        else
        {
            CheckForChallenge(action, false);
        }
    }

    /// <summary>
    /// Row 25 always shoots, from 4 rows out.
    /// </summary>
    private void Action_CrossShort()
    {
        Shoot(PitchLength - _ballLoc.y);
    }

    /// <summary>
    /// Rows 26–28 always shoot, from 3, 2 or 1 rows out.
    /// </summary>
    private void Action_Shooting()
    {
        Shoot(PitchLength - _ballLoc.y);
    }

    private void UpdateTeamMorale(MatchSquad team, MoraleEvent evt)
    {
    }

    private void UpdateIndividualMorale(Player player, MoraleEvent evt)
    {
    }

    #endregion

    #region Achievements

    /// <summary>
    /// Unlocks the last-minute-winner achievement when the user's club scores outside a shootout
    /// with at most one minute of MatchDur left and then leads. GoalScored calls it after the score
    /// has changed, so a goal that extends a lead counts as well as one that breaks a tie. Example:
    /// at tick 895 of 900, (900 − 895) / 10 = 0 minutes remain.
    /// </summary>
    private void CheckGoalAchievements(Player scorer, ShotType shotType)
    {
        Club myClub = GameController.Instance.GetMyClub();

        // Only for matches involving the player's club
        if(_activeFixture._homeTeam == myClub || _activeFixture._awayTeam == myClub)
        {
            if(scorer.GetClub() == myClub)
            {
                int minutes = GetRemainingMatchDurationInMinutes();

                if (!_isShootOut && minutes <= 1)
                {
                    if(_hGoals > _aGoals && _activeFixture._homeTeam == myClub)
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.ScoreLastMinuteWinner);
                        return;
                    }

                    if (_aGoals > _hGoals && _activeFixture._awayTeam == myClub)
                    {
                        AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.ScoreLastMinuteWinner);
                        return;
                    }
                }
            }
        }
    }

    #endregion

    #region Misc

    /// <summary>
    /// Sum of the costs added through AddMeddling during one match. PrepFixture resets it, and
    /// MatchEnded passes it to the post-match messages.
    /// </summary>
    private int playerMeddlingCost = 0;

    public void AddMeddling(int cost)
    {
        playerMeddlingCost += cost;
    }

    public int GetMeddlingCost()
    {
        return playerMeddlingCost;
    }

    #endregion
}
