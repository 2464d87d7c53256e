using System;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using I2.Loc;

/// <summary>
/// This class will manage morale for players and staff.
/// </summary>
public class MoraleManager : MonoBehaviour
{
    public static MoraleManager Instance;

    /// <summary>
    /// A zero day or month in either bound lets the bi-weekly checks run on every date. Start may
    /// fall after stop, so the window spans the year end.
    /// </summary>
    public DayMonthType startAddingBiWeeklyMorale;
    public DayMonthType stopAddingBiWeeklyMorale;
    public DayMonthType startAddingExpectationMorale;
    public DayMonthType stopAddingExpectationMorale;

    #region Morale Effects
    //add these three values together to get a players morale boost after the match (before any language to do with home wins or anything)

    [Header("In Team")]
    public float inTeamMoraleChange = 3f;
    [Header("On Bench")]
    public float onBenchMoraleChange = -1f;
    [Header("Not In Squad")]
    public float notInSquadMoraleChange = -3f;

    [Header("Win")]
    public float winMoraleChange = 4f;
    [Header("Lose")]
    public float loseMoraleChange = -4f;
    [Header("Draw")]
    public float drawMoraleChange = 1f;
    [Header("Clean Sheet")]
    public float cleanSheetMoraleChange = 0.5f;

    //then player's receive these morale for their personal achievements, again after the match.
    //multiple cards count multiple times
    [Header("Yellow Card")]
    public float yellowCardMoraleChange = -0.5f;
    [Header("Red Card")]
    public float redCardMoraleChange = -3f;

    //depending on whether the team plays really well or really badly in a match, squad members moralel is adjusted.
    //e.g. play a top team (10 points above?) and win = +3 morale, lose = -1 morale
    //      play a bottom team (10 points below?) and draw = -1 morale
    //      play a bottom team (10 points below?) and lose = -2 morale
    //modifier for playing against a lot better or a lot worse team than you
    [Header("Exceptional Result")]
    public int leagueDifferenceForExceptionalResult = 12;
    public int leagueDifferenceForPoorResult = 12;
    //results should just be this or none
    public float exceptionalResultMoraleChange = 3f;
    public float poorResultMoraleChange = -2f;

    //then staff (manager) and owner morale effects are applied directly after the match
    [Header("Managers Morale Effect Multiplier")]
    public float managersMoraleEffectMultiplier = 5f;

    //Bi-weekly factors
    //fan confidence effected by:
    //                          results
    //                          manager morale
    //                          manager rating vs club rating
    //                          player rating vs club rating
    //                          manager profanity
    //board confidence effected by:
    //                          results (double effect on moral compare to fans)
    //                          manager morale
    //                          manager rating vs club rating
    //                          player rating vs club rating
    //                          board style
    //                          finance controller happinesss (board confidence in finaces)
    //                          manager profanity
    //manager morale effected by:
    //                          fans confidence
    //                          board confidence
    //                          results (1/5 a result)
    //                          club training setup morale effect
    //                          club youth setup morale effect
    //                          club commercial setup morale effect
    //                          club finance health morale effect
    //                          club meeting expectations morale effect
    //                          staff morale average effect (x0.2)
    //                          owner morale effect (* 0.2)
    //                          club wage budget adjust (maxplus = positive effect, maxminus = negative effect)
    //player morale effected by:
    //                          results (think carefully)
    //                          staff morale average effect (x0.2)
    //                          owner morale effect (* 0.2)
    //                          club wage budget adjust (maxplus = positive effect, maxminus = negative effect)
    //                          staff facility morale effect x1 modifier
    //                          + team injured (prorated for large squads?)
    //                          player morale towards manager (difference between, different contribution towards final sum)
    //                          club rating
    //                          club rating
    [Header("Effects calculated by staff ratings")]
    public float managersRatingEffectPerPoint = 0.5f;
    public float assManagersRatingEffectPerPoint = 0.5f;
    public float coachesRatingEffectPerPoint = 0.5f;
    [Header("Manager (and maybe coach/ass manager) morale")]
    public float matchManagersPlayingStyle = 1f;
    public float doesntMatchManagersPlayingStyle = -1f;
    public float matchCoachesPlayingStyle = 0.5f;
    public float doesntMatchCoachesPlayingStyle = -0.5f;
    public float matchAssManagersPlayingStyle = 0.5f;
    public float doesntMatchAssManagersPlayingStyle = -0.5f;
    [Header("Player morale")]
    public float injuredMoraleChange = -2f;
    [Header("Facility modifiers")]
    //should be adequate/inadequate for training, youth and commercial already worked out per facilities
    public float trainingGroundFacilitiesAdequateChange = 1f;
    public float trainingGroundFacilitiesInSdequateChange = -1f;
    //for youth and commercial should be totals from weighted add up
    public float youthFacilitiesAdequateChange = 1f;
    public float youthFacilitiesInAdequateChange = -1f;
    public float commercialFacilitiesAdequateChange = 1f;
    public float commercialFacilitiesInAdequateChange = -1f;
    //finance health morale chnages
    public float financialHealthAboveEffect = 1f;
    public float financialHealthBelowEffect = -1f;
    //expectation modifier (based on rank difference)
    public float inLineWExpectationsEffect = 1f;
    public float notInLineWExpectationsEffect = -1f;
    [Header("Staff morale average effect multiplier")]
    public float staffRatingMultiplier = 0.2f;
    [Header("Wage budget effects")]
    public float underWageBudgetEffect = 1f;
    public float overWageBudgetEffect = -1f;
    /// <summary>
    /// Players and non-manager staff can only be raised to manager morale plus this, e.g. manager
    /// 55 allows up to 70.
    /// </summary>
    public float maxPlayerMoraleRelativeToManager = 15f;

    //in terms of morale effects
    //if not in squad then loss for squad status...if big no then perfaps no decline in morale because theyre presumably sitting around annoyed with their position in the team already
    //squad status player is in isnt effecting weighting if reached about 10-15 games (stable amount of games)
    public float lossMultiplierWhenNotInSquad = 0.5f;

    #endregion

    #region Misc Variables
    public float higherThanSquadRatingExp = 0.25f;
    public float lowerThanSquadRatingExp = -0.25f;
    /// <summary>
    /// Soft band used by GetAdjustedMoraleChange. Changes past either bound are divided by
    /// scaleAppliedToLowHighMorale.
    /// </summary>
    private const float lowerBound = 25f;
    private const float upperBound = 75f;
    private const float scaleAppliedToLowHighMorale = 3.5f;

    /// <summary>
    /// Added to fans and board confidence at season end, before the caps.
    /// </summary>
    private float fansAndBoardMoraleBoostAfterSeasonFinish = 30f;
    #endregion

    //board style (0-4) will effect the willingness of the board to screw around with the manager before action
    //email sacking levels: this is extra bit of info for sacking manager before board sacks manager
    private float[,] emailLevels = new float[5, 2]{{20, 17}, // EASY
        {23, 19}, // MEDIUM
        {26, 22}, // HARD
        { 35, 29 }, // CUTTHROAT
        {47, 40 } }; // RUTHLESS

    public void Awake()
    {
        if (Instance == null)
        {
            Create();

            DontDestroyOnLoad(gameObject);

            gameObject.tag = "DestroyOnRestart";
        }
    }

    /// <summary>
    /// Needs a MoraleManager in a loaded scene. FindObjectOfType returns null otherwise, and
    /// Initialise would then fail.
    /// </summary>
    public static void Create()
    {
        if (Instance == null)
        {
            MoraleManager morale = FindObjectOfType<MoraleManager>();

            morale.Initialise();
        }
    }

    void Initialise()
    {
        if (Instance != null)
        {
            Destroy(this);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    #region Post Match
    //update morale post match
    //Effect button to go for something if morale effect is "big" on team..
    //Press conference questions if morale effect on manager is "big"
    public static void UpdateMoralePostMatch(Fixture _activeFixture)
    {
        // Every static entry point does this so the inspector values on Instance can be read.
        if (Instance == null)
        {
            Create();
        }

        Club myClub = GameController.Instance.GetMyClub();

        Staff manager = myClub.GetStaffMember(StaffType.Manager);

        // Nothing happens for fixtures that do not involve the user's club.
        if (_activeFixture._homeTeam == myClub || _activeFixture._awayTeam == myClub)
        {
            //how good is the club
            float clubAvg = myClub.GetClubRating();

            //win = 4, draw = 1
            float resultSum = 0;

            //lose = -4
            float lossSum = 0;

            //no goals against (home team or away team just to see if it counts against you)
            float personalResultSum = 0;

            //[-0.5, 0.5] rating difference to the opponent
            float comparisonResultSum = 0;

            if (_activeFixture._homeTeam == myClub)
            {
                // The opponent's rating minus ours, in tenths. E.g. opponent 80 and us 70 gives
                // +1.0, which is clamped to +0.5. The same term is added whether we win, draw or
                // lose, so it softens a loss to a stronger side.
                comparisonResultSum = _activeFixture._awayTeam.GetClubRating() / 10f - clubAvg / 10f;
            }
            else if (_activeFixture._awayTeam == myClub)
            {
                comparisonResultSum = _activeFixture._homeTeam.GetClubRating() / 10f - clubAvg / 10f;
            }

            comparisonResultSum = Mathf.Clamp(comparisonResultSum, -0.5f, 0.5f);

            if (_activeFixture.GetWinner() == myClub)
            {
                resultSum += Instance.winMoraleChange;
                resultSum += comparisonResultSum;
            }
            else if (_activeFixture.GetLoser() == myClub)
            {
                lossSum += Instance.loseMoraleChange;
                lossSum += comparisonResultSum;
            }
            else
            {
                resultSum += Instance.drawMoraleChange;
                resultSum += comparisonResultSum;
            }

            if (_activeFixture._homeTeam == myClub)
            {
                if (_activeFixture._awayScore == 0)
                {
                    personalResultSum += Instance.cleanSheetMoraleChange;
                }
            }
            else if (_activeFixture._awayTeam == myClub)
            {
                if (_activeFixture._homeScore == 0)
                {
                    personalResultSum += Instance.cleanSheetMoraleChange;
                }
            }

            // The manager is updated first, because the caps for staff and players below are read
            // from the manager's new morale.
            UpdateStaffMorale(manager, manager, resultSum + lossSum);

            Staff[] staff = myClub._staffController.GetAllStaff();

            for (int i = 0; i < staff.Length; i++)
            {
                if (staff[i] != null && staff[i] != manager)
                {
                    UpdateStaffMorale(staff[i], manager, resultSum + lossSum);
                }
            }

            List<Player> squad = myClub._squadController.GetPlayers();

            for (int i = 0; i < squad.Count; i++)
            {
                bool isInStartingXI = false;

                float ppRating = 0;

                // Each card counts, so two yellows give -1.0.
                ppRating += Instance.yellowCardMoraleChange * squad[i]._lastMatchStats._yellowCards;

                ppRating += Instance.redCardMoraleChange * squad[i]._lastMatchStats._redCards;

                if (myClub._squadController.WasPlayerInLastStartingEleven(squad[i]))
                {
                    isInStartingXI = true;

                    // The clean sheet bonus reaches only players in the last starting eleven or on
                    // the bench.
                    ppRating += Instance.inTeamMoraleChange + personalResultSum;
                }
                else if (myClub._squadController.WasPlayerOnLastSubsBench(squad[i]))
                {
                    isInStartingXI = true;

                    ppRating += Instance.onBenchMoraleChange + personalResultSum;
                }
                else
                {
                    isInStartingXI = false;

                    if (squad[i]._squadStatus == SquadStatus.Prospects)
                    {
                        // A prospect left out loses half the usual amount: -3 * 0.5 = -1.5 with
                        // the defaults.
                        ppRating += Instance.notInSquadMoraleChange * Instance.lossMultiplierWhenNotInSquad;
                    }
                    else
                    {
                        ppRating += Instance.notInSquadMoraleChange;
                    }
                }

                if (isInStartingXI)
                {
                    UpdatePlayersMorale(squad[i], manager, resultSum + lossSum + ppRating);
                }
                else
                {
                    // Players who were neither in the last starting eleven nor on the bench take
                    // half of any loss. E.g. a loss of -4 + 0.3 = -3.7 becomes -1.85.
                    UpdatePlayersMorale(squad[i], manager, resultSum + (lossSum * Instance.lossMultiplierWhenNotInSquad) + ppRating);
                }
            }


            UpdateFansConfidenceInYou(resultSum + lossSum);
            UpdateFansConfidenceInManager(resultSum + lossSum);

            UpdateBoardConfidenceInManager(resultSum + lossSum);
            // Board confidence in you takes 40% of the result, e.g. a win of +4 gives +1.6 before
            // damping.
            UpdateBoardConfidenceInYou((resultSum + lossSum) * 0.4f);

            if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 2
                && DataManager.Instance.CurrentUser.LastBoardActionOnManager != DateManager.GetWeek())
            {
                // Rows are BoardStyle - 1, so BoardStyle must be 1 to 5 or this indexes out of
                // range. Column 0 is the same first-warning threshold that
                // UpdateBoardConfidenceInManager uses. The block only runs once both warnings have
                // been sent (counter at 2), and never in the week of the last board action.
                float level = Instance.emailLevels[myClub.BoardStyle - 1, 0];

                // random chance based on confidence in manager (little room for manoeuvre based on boardstyle effect)
                if (DataManager.Instance.CurrentUser.BoardConfidenceInManager < level &&
                    UnityEngine.Random.Range(0f, 100f) < DataManager.Instance.CurrentUser.BoardConfidenceInManager * 2 &&
                    manager != null)
                {
                    // Reached when confidence is below the first-warning level and the roll
                    // passes. With confidence 15 the roll passes 30% of the time. Afterwards the
                    // counter is 3, so neither warning nor this block runs again until the counter
                    // is reset at season end or when a manager is hired.
                    string _boardName = ScriptLocalization.The_Board;

                    // send an email to user that the board will sack them
                    MailManager.AddMail(Mail.MailType.BoardSacksManager, _boardName, 7, 0, -2, null, manager, null, 0);

                    // let the player know they've been fired
                    myClub._staffController.Fire(manager, true, false, true);

                    StaffTransferMarket.SetUpStaffApplicants(StaffType.Manager);

                    // count how many times they've been warned;
                    DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;

                    // stop the board making rapid sacking decisions
                    DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();
                }
            }

            PostMoraleUpdateChecks();
        }
        
        //work our way through staff (so others can consider numbers)
        //after we can consider player morale
        //before we work out fan confidence
        //then calculate morale for players, fans, board etc. after each match
    }

    /// <summary>
    /// Players can only be lifted to the manager's morale plus maxPlayerMoraleRelativeToManager (15
    /// by default). A rise that would pass that cap is cut to the remaining gap, and the gap is
    /// then damped. A player already at or above the cap gets nothing. With no player or no manager
    /// nothing changes, so player morale never moves through here for a club without a manager.
    /// </summary>
    private static void UpdatePlayersMorale(Player player, Staff manager, float moraleChange)
    {
        if (player == null || manager == null)
        {
            return;
        }

        // cannot exceed managers morale + some amount

        float maxMorale = manager.Morale + Instance.maxPlayerMoraleRelativeToManager;

        if (moraleChange > 0 && player.Morale + moraleChange > maxMorale)
        {
            // return difference between moraleChange and what they're already at.
            float morale_Difference = maxMorale - player.Morale;

            // E.g. manager 60 gives a cap of 75. A player on 70 with +8 gets the gap of 5, which
            // ends at 75 and so passes undamped.
            if (morale_Difference > 0f)
            {
                // add up to 75

                morale_Difference = GetAdjustedMoraleChange(player.Morale, morale_Difference);

                player.AdjustMorale(morale_Difference);
            }
        }
        else
        {
            // Drops, and rises that stay under the cap, are damped first. The injured check below
            // then tests the damped value.
            moraleChange = GetAdjustedMoraleChange(player.Morale, moraleChange);

            //injured players should never be lower than 40 morale, as they really are lifting the roof off with excitement!
            if (moraleChange < 0 && player.IsInjured() && player.Morale + moraleChange < 40)
            {
                // if already above 40 morale adjust to bring them to 40
                if (player.Morale > 40)
                {
                    // An injured player's drop stops at 40, e.g. morale 45 with -10 ends at 40. A
                    // player already at or below 40 is left as is.
                    player.AdjustMorale(40 - player.Morale);
                }

                // if below 40 do not adjust
            }
            else
            {
                player.AdjustMorale(moraleChange);
            }
        }
    }

    public static void AdjustSTaffMorale(Staff staffMember, float moraleChange)
    {
        if (staffMember != null)
        {
            moraleChange = GetAdjustedMoraleChange(staffMember.Morale, moraleChange);

            staffMember.AdjustMorale(moraleChange);
        }
    }

    /// <summary>
    /// Returns what the morale would be after damping without changing it. A null staff member
    /// gives 0.
    /// </summary>
    private static float GetNewMoraleAfterMoraleChange(Staff staffMember, float moraleChange)
    {
        if (staffMember == null)
        {
            return 0f;
        }

        moraleChange = GetAdjustedMoraleChange(staffMember.Morale, moraleChange);

        return staffMember.Morale + moraleChange;
    }

    /// <summary>
    /// The manager's own change is only damped, with no cap. Other staff follow the same cap as
    /// players: manager morale plus maxPlayerMoraleRelativeToManager. With no staff member or no
    /// manager nothing changes, which is why several callers pass a null manager harmlessly.
    /// </summary>
    private static void UpdateStaffMorale(Staff staffMember, Staff manager, float moraleChange)
    {
        // cannot exceed managers morale + some amount

        if (staffMember == null || manager == null)
        {
            return;
        }

        if (staffMember == manager)
        {
            float moraleBefore = staffMember.Morale;

            moraleChange = GetAdjustedMoraleChange(staffMember.Morale, moraleChange);

            staffMember.AdjustMorale(moraleChange);

            // Queues the pre-match morale question when the manager crosses down through 40. That
            // needs either no question asked before (0) or at least 6 weeks since the stored week.
            // PreMatchManagerMoraleQuestioned is not written here.
            if (moraleBefore >= 40f &&
                staffMember.Morale < 40f && (DataManager.Instance.CurrentUser.PreMatchManagerMoraleQuestioned == 0
                || DataManager.Instance.CurrentUser.PreMatchManagerMoraleQuestioned + 6 <= DateManager.GetWeek()))
            {
                // show the manager morale popup next game
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerMorale, -1);      
            }
        }
        else
        {
            float maxMorale = manager.Morale + Instance.maxPlayerMoraleRelativeToManager;

            if (moraleChange > 0 && staffMember.Morale + moraleChange > maxMorale)
            {
                // return difference between moraleChange and what they're already at.
                float morale_Difference = maxMorale - staffMember.Morale;

                if (morale_Difference > 0f)
                {
                    // add up to 75

                    morale_Difference = GetAdjustedMoraleChange(staffMember.Morale, morale_Difference);

                    staffMember.AdjustMorale(morale_Difference);
                }
            }
            else
            {
                moraleChange = GetAdjustedMoraleChange(staffMember.Morale, moraleChange);

                staffMember.AdjustMorale(moraleChange);
            }
        }
    }
    #endregion

    /// <summary>
    /// The window wraps the year end: a date passes if it is on or before stop, or on or after
    /// start. With start 1 Aug and stop 31 May, June and July fail. A zero day or month in either
    /// bound lets every date pass. If start falls before stop within one year, every date passes as
    /// well.
    /// </summary>
    private static bool IsDateValidForBiWeeklyChecks(DateTime checkDate, DayMonthType start, DayMonthType stop)
    {
        if (start.day == 0 || start.month == 0 || stop.day == 0 || stop.month == 0)
        {
            return true;
        }

        if (checkDate.Month < stop.month || (checkDate.Month == stop.month && checkDate.Day <= stop.day))
        {
            return true;
        }

        if (checkDate.Month > start.month || (checkDate.Month == start.month && checkDate.Day >= start.day))
        {
            return true;
        }

        return false;
    }

    public static void UpdateMoraleBoardReview()
    {
        if (Instance == null)
        {
            Create();
        }

        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return;
        }

        // Ranks count from 1 at the top. 13 or more places below expectation cuts each confidence
        // by 25% of its current value, more than 6 by 15%, and any shortfall by 10%. E.g.
        // confidence 60 and 13 places below gives -15 before damping. At or above expectation the
        // change is 0.
        float dif = 1f;

        //badly underperforming vs expectations with team
        if (myClub.GetCurrentRank() > myClub.ExpectedRank + 12)
        {
            dif = 0.75f;
        }
        else if (myClub.GetCurrentRank() > myClub.ExpectedRank + 6)
        {
            dif = 0.85f;
        }
        else if (myClub.GetCurrentRank() > myClub.ExpectedRank)
        {
            dif = 0.9f;
        }

        UpdateBoardConfidenceInManager(-(DataManager.Instance.CurrentUser.BoardConfidenceInManager * (1 - dif)));
        UpdateBoardConfidenceInYou(-(DataManager.Instance.CurrentUser.BoardConfidenceInYou * (1 - dif)));

        // always let fans lose confidence during board review if below expectations
        UpdateFansConfidenceInManager(-(DataManager.Instance.CurrentUser.FansConfidenceInManager * (1 - dif)));
    }

    /// <summary>
    /// Updates various confidences in the club and staff when a member of staff leaves.
    /// Let's fans and board know.
    /// </summary>
    /// <param name="lostStaff"></param>
    /// <param name="firedByBoard"></param>
    public static void UpdateMoraleAfterLosingStaff(Staff lostStaff, bool firedByBoard)
    {
        if (Instance == null)
        {
            Create();
        }

        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // if the rating of the staff member lost is lower than the team rating make it positive
        float moraleChange = club.GetClubRating() - lostStaff.Rating;
        moraleChange *= 0.5f;

        Staff[] staff = club._staffController.GetAllStaff();

        // update managerial staff morale
        if (manager != null)
        {
            // The manager is updated before the other staff and players, so their caps use the new
            // value.
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            UpdatePlayersMorale(players[i], manager, moraleChange);
        }

        // update fan confidence
        UpdateFansConfidenceInYou(moraleChange);

        // update the board confidence in you and the manager
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Updates various confidences in the club and staff when a member of staff is hired.
    /// Let's fans and board know.
    /// </summary>
    /// <param name="gainedStaff"></param>
    public static void UpdateMoraleAfterHiringStaff(Staff gainedStaff)
    {
        if (Instance == null)
        {
            Create();
        }
        
        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // if the rating of the staff member gained is higher than the team rating make it positive
        float moraleChange = gainedStaff.Rating - club.GetClubRating();
        moraleChange *= 0.5f;

        Staff[] staff = club._staffController.GetAllStaff();

        // update managerial staff morale
        if (manager != null)
        {
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            UpdatePlayersMorale(players[i], manager, moraleChange);
        }

        // update fan confidence
        UpdateFansConfidenceInYou(moraleChange);

        // update the board confidence in you and the manager
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Updates various confidences in the club and staff when a player leaves
    /// </summary>
    /// <param name="lostPlayer"></param>
    public static void UpdateMoraleAfterLosingPlayer(Player lostPlayer)
    {
        if (Instance == null)
        {
            Create();
        }

        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // if the rating of the player lost is lower than the team rating make it positive
        float moraleChange = club.GetClubRating() - lostPlayer.Overall;
        moraleChange *= 0.5f;

        Staff[] staff = club._staffController.GetAllStaff();

        // update managerial staff morale
        if (manager != null)
        {
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            UpdatePlayersMorale(players[i], manager, moraleChange);
        }

        // update fan confidence
       
        UpdateFansConfidenceInYou(moraleChange);

        // update the board confidence in you and the manager
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Updates various confidences in the club and staff when a player is hired
    /// </summary>
    /// <param name="hiredPlayer"></param>
    public static void UpdateMoraleAfterHiringPlayer(Player hiredPlayer)
    {
        if (Instance == null)
        {
            Create();
        }

        // only update players if older than 21
        if (hiredPlayer.GetAge() > 21)
        {
            Club club = GameController.Instance.GetMyClub();

            Staff manager = club.GetStaffMember(StaffType.Manager);

            // if the rating of the player gained is higher than the team rating make it positive
            float moraleChange = hiredPlayer.Overall - club.GetClubRating();
            moraleChange *= 0.5f;

            Staff[] staff = club._staffController.GetAllStaff();

            // update managerial staff morale
            if (manager != null)
            {
                UpdateStaffMorale(manager, manager, moraleChange);
            }

            // update the rest of the staff (who weren't the manager) morale

            for (int i = 0; i < staff.Length; i++)
            {
                if (staff[i] != null && staff[i] != manager)
                {
                    UpdateStaffMorale(staff[i], manager, moraleChange);
                }
            }

            // update the players morale
            List<Player> players = club._squadController.GetPlayers();

            for (int i = 0; i < players.Count; i++)
            {
                // don't update the hiredPlayer since we're going to set them
                // to be at max morale anyway.
                if (players[i] != hiredPlayer)
                {
                    UpdatePlayersMorale(players[i], manager, moraleChange);
                }
            }

            // update fan confidence

            UpdateFansConfidenceInYou(moraleChange);

            // update the board confidence in you and the manager
            UpdateBoardConfidenceInYou(moraleChange);
            UpdateBoardConfidenceInManager(moraleChange);
        }

        // MoraleChange is cleared so the direct assignment below is not mixed with a pending
        // change.
        hiredPlayer.MoraleChange = 0;
        hiredPlayer.Morale = Random.Range(70f, 80f);

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Called after the end of the season
    /// </summary>
    public static void UpdateMoraleAfterSeasonFinish()
    {
        if (Instance == null)
        {
            Create();
        }

        Club club = GameController.Instance.GetMyClub();

        if (club == null)
        {
            return;
        }

        // were they promoted?
        bool receivedPromotion = club.GetRankDifference() <= 0;

        // all staff morale = 70 if promoted, 60 if not
        Staff[] staff = club._staffController.GetAllStaff();

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null)
            {
                if (receivedPromotion)
                {
                    staff[i].Morale = Random.Range(68f, 72f);
                }
                else
                {
                    staff[i].Morale = Random.Range(58f, 62f);
                }
            }
        }

        // all player morale = 70 if promoted, 60 if not
        List<Player> squad = club._squadController.GetPlayers();

        for (int i = 0; i < squad.Count; i++)
        {
            if (receivedPromotion)
            {
                squad[i].Morale = Random.Range(68f, 72f);
            }
            else
            {
                squad[i].Morale = Random.Range(58f, 62f);
            }
        }

        // include board and fans confidence (not completely reset)

        // add 30 to fans confidence (max 75), irrespective of leaving or staying the same
        if (DataManager.Instance.CurrentUser.FansConfidenceInYou > upperBound || 
            DataManager.Instance.CurrentUser.FansConfidenceInYou + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBound)
        {
            DataManager.Instance.CurrentUser.FansConfidenceInYou = upperBound;
        }
        else
        {
            DataManager.Instance.CurrentUser.FansConfidenceInYou += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }

        if (DataManager.Instance.CurrentUser.FansConfidenceInManager > upperBound ||
            DataManager.Instance.CurrentUser.FansConfidenceInManager + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBound)
        {
            DataManager.Instance.CurrentUser.FansConfidenceInManager = upperBound;
        }
        else
        {
            DataManager.Instance.CurrentUser.FansConfidenceInManager += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }

        // add 30 to board confidence (max 75 if promoted, 60 if not)
        float upperLimitRegardlessPromoteRelegate;

        // The board's ceiling is 75 after promotion and 60 otherwise. E.g. board confidence 45
        // without promotion becomes 60.
        if (receivedPromotion)
        {
            upperLimitRegardlessPromoteRelegate = upperBound;
        }
        else
        {
            upperLimitRegardlessPromoteRelegate = 60f;
        }

        if (DataManager.Instance.CurrentUser.BoardConfidenceInYou > upperLimitRegardlessPromoteRelegate||
            DataManager.Instance.CurrentUser.BoardConfidenceInYou + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperLimitRegardlessPromoteRelegate)
        {
            DataManager.Instance.CurrentUser.BoardConfidenceInYou = upperLimitRegardlessPromoteRelegate;
        }
        else
        {
            DataManager.Instance.CurrentUser.BoardConfidenceInYou += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }

        if (DataManager.Instance.CurrentUser.BoardConfidenceInManager > upperLimitRegardlessPromoteRelegate||
            DataManager.Instance.CurrentUser.BoardConfidenceInManager + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperLimitRegardlessPromoteRelegate)
        {
            DataManager.Instance.CurrentUser.BoardConfidenceInManager = upperLimitRegardlessPromoteRelegate;
        }
        else
        {
            DataManager.Instance.CurrentUser.BoardConfidenceInManager += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }

        // reset various morale factors
        DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned = 0;
        DataManager.Instance.CurrentUser.ManagerHiredMidSeason = false;
        DataManager.Instance.CurrentUser.ManagerRequestedSupport = false;
        DataManager.Instance.CurrentUser.LastSquadMoraleMessage = 0;
        DataManager.Instance.CurrentUser.LastManagerMoraleMessage = 0;
        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Updates morale when the manager is sacked, which effects various other stuff
    /// such as the fans, board and other members of the player's squad.
    /// </summary>
    public static void UpdateMoraleAfterSackingManager(bool firedByBoard, int oldManagerRating, bool severance)
    {
        if (Instance == null)
        {
            Create();
        }

        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // Both values read the outgoing manager's confidence, so they must be computed before both
        // are overwritten with 70 further down. E.g. board confidence in the manager 20 gives 50 -
        // 20 = 30, clamped to 25.
        float newfansConfidenceInYou = 45 - DataManager.Instance.CurrentUser.FansConfidenceInManager;

        float newBoardConfidenceInYou = 50 - DataManager.Instance.CurrentUser.BoardConfidenceInManager;

        // lowerBound (25) doubles here as the limit of the swing in either direction.
        if (newBoardConfidenceInYou < -lowerBound)
        {
            newBoardConfidenceInYou = -lowerBound;
        }
        else if (newBoardConfidenceInYou > lowerBound)
        {
            newBoardConfidenceInYou = lowerBound;
        }

        if (newBoardConfidenceInYou > 0 & firedByBoard)
        {
            // no boost, board gave user the boot.
            newBoardConfidenceInYou = 0;
        }

        // With severance in the first 90 days, the board change is the club rating minus the old
        // manager's rating, e.g. club 70 and manager 65 gives +5. Later in the season the values
        // computed above are applied. Without severance the board simply loses 5.
        if (severance)
        {
            // this is not you being sacked...late in the day by the board, it's a "bad" financial decision
            // to wrap up your contract prematurely, or you just quit.

            if (DateManager.GetDayIndex() <= 90)
            {
                // received financial distribution
                // 0 will actually increase board confidence since it doesn't matter how the manager performs
                UpdateBoardConfidenceInYou(club.GetClubRating() - oldManagerRating);
            }
            else
            {
                // set board confidence to 50 - fans confidence depending on manager rating, which should only really effect
                // the boards confidence in you, minus fansConfidenceInManager
                UpdateBoardConfidenceInYou(newBoardConfidenceInYou);
                UpdateFansConfidenceInYou(newfansConfidenceInYou);
            }
        }
        else
        {
            // just lose 5 points for easy games
            UpdateBoardConfidenceInYou(-5);
        }
        


        // new manager is hired which randomly boosts confidence to 70
        DataManager.Instance.CurrentUser.FansConfidenceInManager = 70;
        DataManager.Instance.CurrentUser.BoardConfidenceInManager = 70;

        Staff[] staff = club._staffController.GetAllStaff();

        // update managerial staff morale
        if (manager != null)
        {
            // new manager morale = 70
            manager.Morale = Random.Range(70f, 80f);
        }


        // staff don't really know if the manager was shite, so just set morale between 65 and 75 depending size of morale drop (non-linear)

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                // Staff move halfway toward 70, e.g. morale 40 gives +15 and morale 90 gives -10,
                // before damping and the cap.
                float moraleAdj = 70 - staff[i].Morale;
                moraleAdj /= 2f;

                UpdateStaffMorale(staff[i], manager, moraleAdj);
            }
        }

        // the same goes for the players really, they've got no idea whether it was shite or not

        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            float moraleAdj = 70 - players[i].Morale;
            moraleAdj /= 2f;

            UpdatePlayersMorale(players[i], manager, moraleAdj);
        }

        PostMoraleUpdateChecks();
    }

    public static void UpdateMoraleAfterHiringManager()
    {
        if (Instance == null)
        {
            Create();
        }

        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // No manager found means nothing is changed, not even the warning counter.
        if (manager == null)
        {
            return;
        }

        // if the rating of the staff member gained is higher than the team rating make it positive
        float moraleChange = manager.Rating - club.GetClubRating();
        moraleChange *= 4f; // initally just to push the morale change
        moraleChange = Mathf.Clamp(moraleChange, -30f, 30f);

        Staff[] staff = club._staffController.GetAllStaff();

        // update managerial staff morale
        if (manager != null)
        {
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            UpdatePlayersMorale(players[i], manager, moraleChange);
        }

        // update fan, board, owner, staff, player confidence morale etc.
        
        DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned = 0;

        // for single player - last half of season hiring doesn't reset confidence to 70 (get a few weeks to impress other wise aggressive 
        // actions in the dismissal email will be brought into the game)
        if (DateManager.GetWeek() > 4)
        {
            DataManager.Instance.CurrentUser.ManagerHiredMidSeason = true;
        }
        else
        {
            DataManager.Instance.CurrentUser.ManagerHiredMidSeason = false;
        }

        UpdateFansConfidenceInManager(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        UpdateFansConfidenceInYou(moraleChange);

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Runs only inside the bi-weekly window. Every part stops early without a club, and staff and
    /// player updates need a manager.
    /// </summary>
    public static void UpdateMoraleBiWeekly()
    {
        if (Instance == null)
        {
            Create();
        }

        DateTime checkDate = DateManager.GetDate();

        if (!IsDateValidForBiWeeklyChecks(checkDate, Instance.startAddingBiWeeklyMorale, Instance.stopAddingBiWeeklyMorale))
        {
            return;
        }

        // update staff, players etc. every two weeks regarding
        //                          club training setup morale effect
        //                          club youth setup morale effect
        //                          club commercial setup morale effect
        //                          club finance health morale effect
        //                          club meeting expectations morale effect
        //                          (manager) player relationship/morale in general
        //                          club rating
        //                          + team injured only player

        Club myClub = GameController.Instance.GetMyClub();

        if (myClub == null)
        {
            return;
        }

        // get staff
        Staff manager = myClub.GetStaffMember(StaffType.Manager);

        // get staff
        Staff coach = myClub.GetStaffMember(StaffType.Coach);

        // get staff
        Staff assManager = myClub.GetStaffMember(StaffType.AssistantManager);

        //generic values
        float playingStyleMoraleChange = 0;
        float coachPlayingStyleMoraleChange = 0;
        float assManagerPlayingStyleMoraleChange = 0;
        float clubPlayingStyleMoraleChange = 0;
        float moraleForInjury = 0;

        float managersMoraleEffect = 0;
        float ratingMoraleChange = 0;

        //club stats
        float myClubRating = myClub.GetClubRating();
        //training stats
        float trainingMoraleChanges = 0;
        //youth stats
        float youthMoraleChanges = 0;
        //commercial stats
        float commercialMoraleChanges = 0;
        //finance health chnages
        float finanacialHealthChanges = 0;
        //expectation changes (should be weighted and trickle slowly over months possibly
        float expectationChanges = 0;
        //wage budget effect
        float financeOverUnderEffect = 0;
        //staff rating effect
        float staffRatingEffect = 0;
        //league comparison effect
        float leagueComparisonMoraleChanges = 0;

        //manager rating
        if (manager != null)
        {
            // A manager on 60 morale gives 0. 80 gives +1 * 5 = +5, and 40 gives -5. The full 0 to
            // 100 range maps to -15 to +10.
            managersMoraleEffect = -3 + manager.Morale / 20;
            managersMoraleEffect *= Instance.managersMoraleEffectMultiplier;

            // Half a point per rating point of difference, e.g. manager 74 at a 70-rated club
            // gives +2.
            ratingMoraleChange = (manager.Rating - myClubRating) * Instance.managersRatingEffectPerPoint;
        }
        else
        {
            managersMoraleEffect = 0;
            ratingMoraleChange = 0;
        }
        

        float coachRatingMoraleChange = 0;

        if (coach != null)
        {
            coachRatingMoraleChange = (coach.Rating - myClubRating) * Instance.coachesRatingEffectPerPoint;
        }
        else
        {
            coachRatingMoraleChange = 0;
        }

        float assManagerRatingMoraleChange = 0;

        if (assManager != null)
        {
            assManagerRatingMoraleChange = (assManager.Rating - myClubRating) * Instance.assManagersRatingEffectPerPoint;
        }
        else
        {
            assManagerRatingMoraleChange = 0;
        }

        //get squad and staff
        List<Player> squad = myClub._squadController.GetPlayers();
        Staff[] staff = myClub._staffController.GetAllStaff();

        //calculate training changes
        if (myClub.TrainingLevel < myClub.GetStadiumTier())
        {
            trainingMoraleChanges = Instance.trainingGroundFacilitiesInSdequateChange;
        }
        else
        {
            trainingMoraleChanges = Instance.trainingGroundFacilitiesAdequateChange;
        }

        //calculate youth changes
        if (myClub.YouthLevel < myClub.GetStadiumTier())
        {
            youthMoraleChanges += Instance.youthFacilitiesInAdequateChange;
        }
        else
        {
            youthMoraleChanges += Instance.youthFacilitiesAdequateChange;
        }

        //calculate commercial changes
        if (myClub.FacilitiesLevel < myClub.GetStadiumTier())
        {
            youthMoraleChanges += Instance.commercialFacilitiesInAdequateChange;
        }
        else
        {
            youthMoraleChanges += Instance.commercialFacilitiesAdequateChange;
        }

        //calculate financeHealthMorale
        if (myClub._financeController.FinancialHealth <= 3)
        {
            finanacialHealthChanges += Instance.financialHealthAboveEffect;
        }
        else
        {
            finanacialHealthChanges += Instance.financialHealthBelowEffect;
        }

        //calculate expectationMorale
        if (IsDateValidForBiWeeklyChecks(checkDate, Instance.startAddingExpectationMorale, Instance.stopAddingExpectationMorale))
        {
            // Ranks count from 1 at the top, so being at or above the expected place gives the
            // positive effect.
            if (myClub.GetCurrentRank() <= myClub.ExpectedRank)
            {
                expectationChanges += Instance.inLineWExpectationsEffect;
            }
            else
            {
                expectationChanges += Instance.notInLineWExpectationsEffect;
            }
        }

        //calculate playing style moraleChange for manager

        if (coach != null && manager != null)
        {
            if (manager.PreferredPlaystyle.Equals(coach.PreferredPlaystyle))
            {
                coachPlayingStyleMoraleChange = Instance.matchCoachesPlayingStyle;
            }
            else
            {
                coachPlayingStyleMoraleChange = Instance.doesntMatchCoachesPlayingStyle;
            }
        }
        else
        {
            coachPlayingStyleMoraleChange = 0;
        }

        if (assManager != null && manager != null)
        {
            if (manager.PreferredPlaystyle.Equals(assManager.PreferredPlaystyle))
            {
                assManagerPlayingStyleMoraleChange = Instance.matchAssManagersPlayingStyle;
            }
            else
            {
                assManagerPlayingStyleMoraleChange = Instance.doesntMatchAssManagersPlayingStyle;
            }
        }
        else
        {
            assManagerPlayingStyleMoraleChange = 0;
        }

        if (manager != null)
        {
            if (manager.PreferredPlaystyle.Equals(myClub.PlayingStyle))
            {
                clubPlayingStyleMoraleChange = Instance.matchManagersPlayingStyle;
            }
            else
            {
                clubPlayingStyleMoraleChange = Instance.doesntMatchManagersPlayingStyle;
            }
        }
        else
        {
            clubPlayingStyleMoraleChange = 0;
        }

        //calculate league comparison effect
        List<Club> leagueClubs = myClub.GetCurrentLeague().GetLeagueTable();

        // List.Sort reorders the returned list in place and is not stable, so clubs with equal
        // ratings may come in any order.
        leagueClubs.Sort(delegate (Club x, Club y)
        {
            return y.GetClubRating().CompareTo(x.GetClubRating());
        });

        //where do they come in var
        int positionOnWages = 0;

        //get position
        for (int i = 0; i < leagueClubs.Count; i++)
        {
            if (leagueClubs[i] == myClub)
            {
                // i is zero-based, so with ExpectedRank 5, rating places 1 to 5 (indices 0 to 4)
                // give +0.25.
                if (i < myClub.ExpectedRank)
                {
                    leagueComparisonMoraleChanges = Instance.higherThanSquadRatingExp;
                    break;
                }
                else
                {
                    leagueComparisonMoraleChanges = Instance.lowerThanSquadRatingExp;
                    break;
                }
            }
        }
        
        //get wages comparison
        //Sort according to initial wage budget
        leagueClubs.Sort(delegate (Club x, Club y)
        {
            return y._financeController.GetInitialWageBudget().CompareTo(x._financeController.GetInitialWageBudget());
        });

        //get position
        for (int i = 0; i < leagueClubs.Count; i++)
        {
            if (leagueClubs[i] == myClub)
            {
                // Stored 1-based. If the club is not in the table it stays 0.
                positionOnWages = (i + 1);
                break;
            }
        }
           
        //expectation handled above, with better than expectation moralising owner and managers
        //ownership, 10th in wage budget should be 10th in club ranking
        float ownershipMoraleChange = (positionOnWages / 10f) - ((float)myClub.ExpectedRank / 10);

        // update the manager with the coaching staff, facilities, expectations and league comparison
        UpdateStaffMorale(manager, manager,
            (assManagerRatingMoraleChange + coachRatingMoraleChange + coachPlayingStyleMoraleChange + assManagerPlayingStyleMoraleChange +
             trainingMoraleChanges + youthMoraleChanges + expectationChanges + finanacialHealthChanges + leagueComparisonMoraleChanges));

        //loop through all staff and adjust staff morale based on: manager stats, common team stats
        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != manager && staff[i] != null)
            {
                if (manager != null)
                {
                    if (staff[i].PreferredPlaystyle.Equals(manager.PreferredPlaystyle))
                    {
                        playingStyleMoraleChange = Instance.matchManagersPlayingStyle;
                    }
                    else
                    {
                        playingStyleMoraleChange = Instance.doesntMatchManagersPlayingStyle;
                    }
                }
                else
                {
                    playingStyleMoraleChange = 0;
                }


                // With no manager, UpdateStaffMorale returns early, so staff are unchanged even
                // though the playing-style term was set to 0.
                UpdateStaffMorale(staff[i], manager, 
                    (managersMoraleEffect + ratingMoraleChange + playingStyleMoraleChange +
                     trainingMoraleChanges + youthMoraleChanges + expectationChanges + finanacialHealthChanges));
            }
        }

        //loop through all squad and increase according to manager stats, common team stats, and personal player stats
        for (int i = 0; i < squad.Count; i++)
        {
            if (manager != null)
            {
                if (squad[i].PreferredPlaystyle == manager.PreferredPlaystyle)
                {
                    playingStyleMoraleChange = Instance.matchManagersPlayingStyle;
                }
                else
                {
                    playingStyleMoraleChange = Instance.doesntMatchManagersPlayingStyle;
                }
            }
            else
            {
                playingStyleMoraleChange = 0;
            }

            if (coach != null)
            {
                if (squad[i].PreferredPlaystyle == coach.PreferredPlaystyle)
                {
                    coachPlayingStyleMoraleChange = Instance.matchCoachesPlayingStyle;
                }
                else
                {
                    coachPlayingStyleMoraleChange = Instance.doesntMatchCoachesPlayingStyle;
                }
            }
            else
            {
                coachPlayingStyleMoraleChange = 0;
            }

            if (assManager != null)
            {
                if (squad[i].PreferredPlaystyle == assManager.PreferredPlaystyle)
                {
                    assManagerPlayingStyleMoraleChange = Instance.matchAssManagersPlayingStyle;
                }
                else
                {
                    assManagerPlayingStyleMoraleChange = Instance.doesntMatchAssManagersPlayingStyle;
                }
            }
            else
            {
                assManagerPlayingStyleMoraleChange = 0;
            }

            if (squad[i].IsInjured())
            {
                moraleForInjury = Instance.injuredMoraleChange;
            }
            else
            {
                moraleForInjury = 0;
            }
            
            // Players get the manager, coach and assistant terms plus injury and training. Youth,
            // finance and expectation terms are not included.
            UpdatePlayersMorale(squad[i], manager,
                (managersMoraleEffect + ratingMoraleChange + assManagerRatingMoraleChange + coachRatingMoraleChange + playingStyleMoraleChange 
                + coachPlayingStyleMoraleChange + assManagerPlayingStyleMoraleChange + moraleForInjury +
                 trainingMoraleChanges));
        }

        //calculate staff ratings
        staffRatingEffect = myClub._staffController.GetWeightedStaffRating() - myClubRating;
        staffRatingEffect *= Instance.staffRatingMultiplier;

        //calculate wage budget effect
        if (myClub._financeController.GetRemainingWageBudget(true) >= 0)
        {
            financeOverUnderEffect = Instance.underWageBudgetEffect;
        }
        else
        {
            financeOverUnderEffect = Instance.overWageBudgetEffect;
        }

        // Financial health 1 gives +0.5, 3 gives 0, and 6 gives -0.75.
        float financialHealthBoardConfidenceEffect = 6f - myClub._financeController.FinancialHealth;
        financialHealthBoardConfidenceEffect *= 0.25f;
        financialHealthBoardConfidenceEffect += -0.75f;

        UpdateFansConfidenceInYou(trainingMoraleChanges + youthMoraleChanges + commercialMoraleChanges +
            leagueComparisonMoraleChanges + financialHealthBoardConfidenceEffect);
        
        UpdateFansConfidenceInManager(ratingMoraleChange + clubPlayingStyleMoraleChange + expectationChanges + leagueComparisonMoraleChanges);


        UpdateBoardConfidenceInManager(ratingMoraleChange + expectationChanges + ownershipMoraleChange);

        UpdateBoardConfidenceInFinances(financeOverUnderEffect + financialHealthBoardConfidenceEffect);

        // This reads confidence in finances after the update just above. E.g. 55 gives (55 - 75) /
        // 100 = -0.2.
        float boardConfidenceInFinancesEffect = DataManager.Instance.CurrentUser.BoardConfidenceInFinances - upperBound;

        boardConfidenceInFinancesEffect /= 100;

        UpdateBoardConfidenceInYou(ratingMoraleChange + trainingMoraleChanges + 
            youthMoraleChanges + expectationChanges + staffRatingEffect + leagueComparisonMoraleChanges +
            ownershipMoraleChange + boardConfidenceInFinancesEffect);

        // players handled above

        PostMoraleUpdateChecks();
    }

    private static void UpdateFansConfidenceInYou(float confidenceChange)
    {
        confidenceChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.FansConfidenceInYou, confidenceChange);

        DataManager.Instance.CurrentUser.AdjustFansConfidenceInYou(confidenceChange);
    }    

    public static void UpdateFansConfidenceInManager(float confidenceChange)
    {
        confidenceChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.FansConfidenceInManager, confidenceChange);

        //for boo manager message
        if (confidenceChange < 0 &&
            DataManager.Instance.CurrentUser.FansConfidenceInManager >= 24f &&
            DataManager.Instance.CurrentUser.FansConfidenceInManager + confidenceChange < 24f)
        {
            if (DataManager.Instance.CurrentUser.FansBooManagerHeadline == 0 ||
                DataManager.Instance.CurrentUser.FansBooManagerHeadline + 4 < DateManager.GetWeek())
            {
                if (FixtureManager.AnyRemainingSeasonFixtures())
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansBooManager, -1, null, -1, 1);

                    DataManager.Instance.CurrentUser.FansBooManagerHeadline = DateManager.GetWeek();
                }
            }
        }

        DataManager.Instance.CurrentUser.AdjustFansConfidenceInManager(confidenceChange);
    }

    private static void UpdateBoardMorale(float moraleChange)
    {
        moraleChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardMorale, moraleChange);

        DataManager.Instance.CurrentUser.AdjustBoardMorale(moraleChange);
    }

    private static void UpdateBoardConfidenceInYou(float confidenceChange)
    {
        confidenceChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInYou, confidenceChange);
        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInYou(confidenceChange);

        Club myClub = GameController.Instance.GetMyClub();

        if (myClub != null)
        {
            // random messages from the board (email and ticker tape) on low confidence in self
            if (!DataManager.Instance.CurrentUser.RunningCustomClub() &&
                DataManager.Instance.CurrentUser.GetTimeInCurrentJob() > 120)
            {
                // say bye bye if the chance comes up first (ruthless, cutthroat, hard, medium boards)
                if ((myClub.BoardStyle == 5 && DataManager.Instance.CurrentUser.BoardConfidenceInYou < 30 - 6) ||
                        (myClub.BoardStyle == 4 && DataManager.Instance.CurrentUser.BoardConfidenceInYou < 30 - 8) ||
                        (myClub.BoardStyle == 3 && DataManager.Instance.CurrentUser.BoardConfidenceInYou < 30 - 10) ||
                        (myClub.BoardStyle == 2 && DataManager.Instance.CurrentUser.BoardConfidenceInYou < 30 - 11))
                {
                    PanelManager.Instance.ShowTickerTapeMessage(myClub,
                        TickerTapeEntry.TickerTapePanelType.BoardSacksYou, null,
                        ScriptLocalization.ButtonOkay, -1, -1,
                        -1, -1, false);
                }
            }
        }
    }

    private static void UpdateBoardConfidenceInFinances(float confidenceChange)
    {
        confidenceChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInFinances, confidenceChange);

        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInFinances(confidenceChange);
    }

    public static void UpdateBoardConfidenceInManager(float confidenceChange)
    {
        Club myClub = GameController.Instance.GetMyClub();

        Staff manager = myClub.GetStaffMember(StaffType.Manager);

        confidenceChange = GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInManager, confidenceChange);

        // These are the two warning thresholds for this board style, e.g. style 3 gives 26 for the
        // first warning and 22 for the second.
        float level = Instance.emailLevels[myClub.BoardStyle - 1, 0];
        float nextLevel = Instance.emailLevels[myClub.BoardStyle - 1, 1];

        // No warnings are sent while ManagerHiredMidSeason is set, which happens for a manager
        // hired after week 4. The season-end reset clears it.
        if (manager.StaffID != -1 &&
            !DataManager.Instance.CurrentUser.ManagerHiredMidSeason)
        {
            // First warning: the counter is 0 and this change takes confidence below the first
            // level. The comparison uses the damped change, which is also the amount applied at
            // the end of this method.
            if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 0 &&
                ((confidenceChange < 0) &&
                DataManager.Instance.CurrentUser.BoardConfidenceInManager + confidenceChange < level))
            {
                string _boardName = ScriptLocalization.The_Board;

                // send an email to user that confidence in the manager has fallen
                MailManager.AddMail(Mail.MailType.BoardConfInManager1, _boardName, 7, 0, -2, null, manager, null, 0);

                // count how many times they've been warned;
                DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;

                // stop the board making rapid sacking decisions
                DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();

                // add the pre-match question next game
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerNoConfidence1, -1);

                // start the newspaper rumours rolling
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerSackingRumour, -1, null, -1, 1);
            }
            else if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 1 &&
            (confidenceChange < 0 &&
                DataManager.Instance.CurrentUser.BoardConfidenceInManager + confidenceChange < nextLevel &&
                DataManager.Instance.CurrentUser.LastBoardActionOnManager != DateManager.GetWeek()))
            {
                // The second warning needs the first to have been sent, confidence ending below
                // the lower level, and a week other than that of the last board action. Because of
                // that, both warnings never land in the same week.
                string _boardName = ScriptLocalization.The_Board;

                // send an email to user that confidence in the manager has fallen
                MailManager.AddMail(Mail.MailType.BoardConfInManager2, _boardName, 7, 0, -2, null, manager, null, 0);

                // count how many times they've been warned;
                DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;

                // stop the board making rapid sacking decisions
                DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();

                // add the pre-match question next game
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerNoConfidence2, -1);

                // The support request appears once per season, because ManagerRequestedSupport is
                // only cleared at season end.
                if (!DataManager.Instance.CurrentUser.ManagerRequestedSupport)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsSupport,
                        ScriptLocalization.NotNow, ScriptLocalization.SupportManager, 1,
                        -1, -1, -1, false);

                    DataManager.Instance.CurrentUser.ManagerRequestedSupport = true;
                }
            }
        }

        // The confidence change is applied after the checks, so the thresholds above are tested
        // against the value this change is about to produce.
        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInManager(confidenceChange);
    }

    /// <summary>
    /// Softens changes near the edges of the 25–75 band. A change that ends inside the band is
    /// returned unchanged. Otherwise the distance from the current value to the bound is kept in
    /// full, and the overshoot past the bound is divided by 3.5. E.g. morale 70 with +12 keeps 5 up
    /// to 75, then 7 / 3.5 = 2, so +7 is returned.
    /// </summary>
    private static float GetAdjustedMoraleChange(float currentMorale, float moraleChange)
    {
        float lowChange = 0;
        float highChange = 0;

        // Already below 25 and still falling, the whole change is divided by 3.5, e.g. morale 20
        // with -7 gives -2. The branch for above 75 and rising does the same, e.g. morale 80 with
        // +7 gives +2.
        if (currentMorale < lowerBound && moraleChange < 0)
        {
            // 0 + (difference / scale)
            lowChange = 0;

            // full amount
            highChange = moraleChange;
        }
        else if (currentMorale + moraleChange < lowerBound)
        {
            // add positive amount + (difference / scale)
            lowChange = lowerBound - currentMorale;

            // difference
            highChange = (currentMorale + moraleChange) - lowerBound;
        }
        else if (currentMorale > upperBound && moraleChange > 0)
        {
            // 0 + (difference / scale)
            lowChange = 0;

            // full amount
            highChange = moraleChange;
        }
        else if (currentMorale + moraleChange > upperBound)
        {
            // -((morale - 100) / scale)
            lowChange = upperBound - currentMorale;

            // difference
            highChange = (currentMorale + moraleChange) - upperBound;
        }
        else
        {
            // Reached only when current + change lies within 25 to 75 inclusive, so no damping
            // applies.
            return moraleChange;
        }

        // return the change as modified
        return lowChange + highChange / scaleAppliedToLowHighMorale;
    }

    /// <summary>
    /// If the squad is really content or really not content alert the user
    /// </summary>
    /// <param name="myClub"></param>
    private static void CheckAverageSquadMorale(Club myClub)
    {
        if (myClub == null)
        {
            return;
        }

        // just don't do this around the start of the season or towards the end of the
        // season so that the player isn't bombarded with it when messages won't be responded to
        DateTime clubDate = DateManager.GetDate();

        // && binds tighter than ||, so the check is skipped in June and July. It is also skipped
        // when the club has no season fixtures left and has not played within 7 days.
        if (clubDate.Month == 6 || clubDate.Month == 7 ||
            (!FixtureManager.AnyRemainingSeasonFixturesForClub(myClub.ClubID)) && 
            !FixtureManager.MatchPlayedInLastXDaysForClub(7, myClub.ClubID))
        {
            return;
        }

        // At most one squad message per 12 weeks, with 0 meaning none sent yet. When the average
        // lies between 50 and 70 the week is not stamped, so the check runs again on the next
        // update.
        if (DataManager.Instance.CurrentUser.LastSquadMoraleMessage == 0 ||
            DateManager.GetWeek() >= DataManager.Instance.CurrentUser.LastSquadMoraleMessage + 12)
        {
            // get players in squad
            List<Player> squad = myClub._squadController.GetPlayers();

            // work out average morale
            float fare = 0;

            for (int i = 0; i < squad.Count; i++)
            {
                fare += squad[i].Morale;
            }

            // An empty squad gives 0 / 0, which is NaN for floats. Both comparisons below are then
            // false, and no message is sent.
            fare /= (float)squad.Count;

            if (fare > 70f)
            {
                // options will just be @chairman will be chuffed and get back to @manager click continue.
                // chairman will not be chuffed and get back to @manager.. no chairman = social club prices effected

                Staff assistant = myClub.GetStaffMember(StaffType.AssistantManager);

                PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.SquadMoraleHigh,
                    ScriptLocalization.ButtonOkay, ScriptLocalization.View_Squad, 1, -1,
                    -1, -1, false);

                DataManager.Instance.CurrentUser.LastSquadMoraleMessage = DateManager.GetWeek();
            }
            else if (fare < 50f)
            {
                DataManager.Instance.CurrentUser.LastSquadMoraleMessage = DateManager.GetWeek();

                Staff manager = myClub.GetStaffMember(StaffType.Manager);

                // options will just be @manager says bonding session tonight is a good idea, click ok
                // @manager says bonding session too much for £ - yes/ no

                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestMoraleCamp, 
                    ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 1, 
                    StoreManager.GetBasePrice(StoreManager.PurchaseID.MoraleCamp), -1, -1, false);
            }
        }
    }

    private static void CheckManagerMorale(Club myClub)
    {
        // At most one message per 9 weeks. While the stored week is still 0, nothing appears
        // before week 9.
        if (DateManager.GetWeek() >= DataManager.Instance.CurrentUser.LastManagerMoraleMessage + 9)
        {
            Staff manager = myClub.GetStaffMember(StaffType.Manager);

            if(manager != null && manager.Morale < 40)
            {
                // options will just be @AssistantManagertuning my ear in! says gee up boss? click ok
                // @manager should we fund a geeing up trip for my morale boost? - yes/ no
                // @manager says (man away message)

                Staff assistant = myClub.GetStaffMember(StaffType.AssistantManager);

                PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.ManagerMoraleLow,
                    ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 1,
                    StoreManager.GetBasePrice(StoreManager.PurchaseID.ManagerAwayTrip), -1, -1, false);
                DataManager.Instance.CurrentUser.LastManagerMoraleMessage = DateManager.GetWeek();
            }
        }
    }

    public static void SeasonPlayerMoraleChecks()
    {
        Club myClub = GameController.Instance.GetMyClub();

        List<Player> squad = myClub._squadController.GetPlayers();

        for (int i = 0; i < squad.Count; i++)
        {
            // One message per non-prospect player below 25 morale, each time this runs.
            if (squad[i]._squadStatus != SquadStatus.Prospects && squad[i].Morale < lowerBound)
            {
                PanelManager.Instance.ShowTickerTapeMessage(squad[i], TickerTapeEntry.TickerTapePanelType.PlayerUnhappy,
                    ScriptLocalization.Refuse, ScriptLocalization.AGREE, 0,
                    -1, -1, -1, false);
            }
        }
    }

    /// <summary>
    /// Ensures that if a check is successful, we check for other morale elements.
    /// </summary>
    private static void PostMoraleUpdateChecks()
    {
        // Runs the squad check before the manager check. Each has its own week spacing.
        Club club = GameController.Instance.GetMyClub();

        CheckAverageSquadMorale(club);
        CheckManagerMorale(club);
    }

    #region Public Functions

    public static void SendManagerAway()
    {
        Club club = GameController.Instance.GetMyClub();

        
        Staff manager = club.GetStaffMember(StaffType.Manager);

        if (manager != null)
        {
            // The manager gains half of their current morale, e.g. 30 gives +15, which is damped
            // once it passes 75. GetManagerMoraleStringAfterSendManagerAway uses the same amount,
            // so both must change together.
            float moraleChange = manager.Morale * 0.5f;

            UpdateStaffMorale(manager, manager, moraleChange);
        }
    }

    public static string GetManagerMoraleStringAfterSendManagerAway()
    {
        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        if (manager != null)
        {
            float moraleChange = manager.Morale * 0.5f;

            // A preview through GetNewMoraleAfterMoraleChange; nothing is applied here.
            return Utils.GetMoraleString(GetNewMoraleAfterMoraleChange(manager, moraleChange));
        }

        return null;
    }

    public static void SendStaffAndPlayersOnMoraleCamp()
    {
        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // get all staff
        Staff[] staff = club._staffController.GetAllStaff();

        // get staff
        float moraleChange;

        // update managerial staff morale
        if (manager != null)
        {
            // always make this positive to manager since they're forcing to do the morale camp
            moraleChange = 50f;

            // The manager goes first so the staff cap uses the raised value. E.g. manager 40 with
            // +50 keeps 35 up to 75, then 15 / 3.5 ≈ 4.3, ending near 79.3.
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                // always make this positive to manager since they're forcing to do the morale camp
                moraleChange = 50f;

                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        if (players != null)
        {
            for (int i = 0; i < players.Count; i++)
            {
                // always make this relatively high to staff
                moraleChange = 40f;

                // Players are still capped at the manager's new morale plus
                // maxPlayerMoraleRelativeToManager, and nothing changes when there is no manager.
                UpdatePlayersMorale(players[i], manager, moraleChange);
            }
        }
    }

    public static void UpdateMoraleAfterBonusRequest(float moraleAdjustment)
    {
        Club club = GameController.Instance.GetMyClub();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        // get all staff
        Staff[] staff = club._staffController.GetAllStaff();

        // get staff
        float moraleChange;

        // update managerial staff morale
        if (manager != null)
        {
            // moraleAdjustment is a fraction of current morale, e.g. -0.1 on 60 gives -6.
            moraleChange = manager.Morale * moraleAdjustment;

            UpdateStaffMorale(manager, manager, moraleChange);
        }

        // update the rest of the staff (who weren't the manager) morale

        for (int i = 0; i < staff.Length; i++)
        {
            if (staff[i] != null && staff[i] != manager)
            {
                moraleChange = staff[i].Morale * moraleAdjustment;

                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        // update the players morale
        List<Player> players = club._squadController.GetPlayers();

        if (players != null)
        {
            for (int i = 0; i < players.Count; i++)
            {
                moraleChange = players[i].Morale * moraleAdjustment;

                UpdatePlayersMorale(players[i], manager, moraleChange);
            }
        }
    }

    public static void UpdateStaffMoraleAfterRefusedTransferOrContract(Staff staff)
    {
        Staff manager = null;

        Club club = staff.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        // A staff member without a club has no manager to pass, so UpdateStaffMorale leaves them
        // unchanged.
        UpdateStaffMorale(staff, manager, -30f);
    }

    public static void UpdateStaffMoraleAfterGettingNewContract(Staff staff)
    {
        Staff manager = null;

        Club club = staff.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        UpdateStaffMorale(staff, manager, 30f);

        // only if manager
        if (staff.Position == StaffType.Manager)
        {
            // Only when the contract goes to the manager do fans and board confidence in the
            // manager each rise by 15, before damping.
            UpdateFansConfidenceInManager(15f);
            UpdateBoardConfidenceInManager(15f);
        }
    }

    public static void UpdateStaffMoraleAfterTrainingComplete(Staff staff)
    {
        // only if manager
        if (staff.Position == StaffType.Manager)
        {
            UpdateBoardConfidenceInManager(10);
        }
    }

    public static void UpdatePlayerMoraleAfterRefusedTransferOrContract(Player player)
    {
        Staff manager = null;

        Club club = player.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        // A player without a club, or at a club with no manager, is left unchanged.
        UpdatePlayersMorale(player, manager, -30f);
    }

    public static void UpdatePlayerMoraleAfterGettingNewContract(Player player)
    {
        Staff manager = null;

        Club club = player.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        UpdatePlayersMorale(player, manager, 30f);
    }

    public static void AdjustMoraleAfterForcingPlayStyle(Staff staff)
    {
        Staff manager = null;

        Club club = staff.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        float moraleChange = -(staff.Morale * 0.25f);
        
        UpdateStaffMorale(staff, manager, moraleChange);
    }

    public static void AdjustMoraleAfterForcingTactics(Staff staff)
    {
        Staff manager = null;

        Club club = staff.GetClub();

        if (club != null)
        {
            manager = club.GetStaffMember(StaffType.Manager);
        }

        float moraleChange = -(staff.Morale * 0.1f);

        UpdateStaffMorale(staff, manager, moraleChange);
    }

    /// <summary>
    /// The value is applied as flat morale points, not scaled by current morale. E.g. 10 means +10
    /// before damping.
    /// </summary>
    public static void AdjustStaffMoraleByPercentage(Club club, StaffType staffType, float percentage)
    {
        Staff staffMember = club.GetStaffMember(staffType);

        Staff manager = club.GetStaffMember(StaffType.Manager);

        float moraleChange = percentage;

        UpdateStaffMorale(staffMember, manager, moraleChange);
    }

    /// <summary>
    /// Sets 70 to 80 directly, with no damping and no manager cap.
    /// </summary>
    public static void ResetAllPlayersMorale(Club club)
    {
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            players[i].Morale = Random.Range(70f, 80f);
        }
    }

    public static void AdjustAllPlayersMoraleByPrecentage(Club club, float percentage)
    {
        List<Player> players = club._squadController.GetPlayers();

        Staff manager = club.GetStaffMember(StaffType.Manager);

        for (int i = 0; i < players.Count; i++)
        {
            float moraleChange = percentage;

            UpdatePlayersMorale(players[i], manager, moraleChange);
        }
    }

    public static void AdjustPlayersMorale(Player player, float amount)
    {
        // A player without a club is ignored, since there is no manager to cap against.
        if (player.GetClub() == null)
        {
            return;
        }

        Staff manager = player.GetClub().GetStaffMember(StaffType.Manager);

        UpdatePlayersMorale(player, manager, amount);
    }

    public static void AdjustAllStaffMoraleByPercentage(Club club, float percentage)
    {
        // The manager gets percentage as flat points, while other staff below get that percentage
        // of their own morale. E.g. 20 gives the manager +20, and a coach on 60 gets +12.
        AdjustStaffMoraleByPercentage(club, StaffType.Manager, percentage);

        Staff manager = club.GetStaffMember(StaffType.Manager);

        Staff[] staffMembers = club._staffController.GetAllStaff();

        for (int i = 0; i < staffMembers.Length; i++)
        {
            if (staffMembers[i] != null && staffMembers[i] != manager)
            {
                // get base morale adjust the percentage
                float moraleChange = staffMembers[i].Morale * (percentage / 100f);

                UpdateStaffMorale(staffMembers[i], manager, moraleChange);
            }
        }
    }

    /// <summary>
    /// Despite the name, the value is added as flat confidence points before damping.
    /// </summary>
    public static void AdjustBoardConfidenceInYouByPercentage(float percentage)
    {
        UpdateBoardConfidenceInYou(percentage);
    }

    public static void AdjustFansConfidenceInYouByPercentage(float percentage)
    {
        UpdateFansConfidenceInYou(percentage);
    }

    public static void IncreaseMoraleAfterInvestment(FinanceController.InvestmentType type)
    {
        // Types not listed leave confidence unchanged.
        switch (type)
        {
            case FinanceController.InvestmentType.BoastSigning:
                AdjustBoardConfidenceInYouByPercentage(30f);
                AdjustFansConfidenceInYouByPercentage(30);
                break;
            case FinanceController.InvestmentType.OtherTeamsLoseMoney:
            case FinanceController.InvestmentType.StadiumNonEssentials:
            case FinanceController.InvestmentType.YouthFacilities:
            case FinanceController.InvestmentType.TrainingFacilities:
                AdjustBoardConfidenceInYouByPercentage(20f);
                AdjustFansConfidenceInYouByPercentage(20f);
                break;
        }
    }

    public static void IncreaseMoraleAfterBadgeUpgrade()
    {
        AdjustBoardConfidenceInYouByPercentage(20f);
    }

    public static void OnAcceptPlayerFine(Player player, int defaultMoraleLoss)
    {
        Club club = GameController.Instance.GetMyClub();

        if (club == null)
        {
            return;
        }

        // increase manager morale by 10%
        AdjustStaffMoraleByPercentage(club, StaffType.Manager, 10f);

        // reduce players morale by some amount
        AdjustPlayersMorale(player, defaultMoraleLoss);

        AdjustBoardConfidenceInYouByPercentage(5f);
    }

    public static void OnRejectPlayerFine(Player player, int defaultMoraleLoss)
    {
        Club club = GameController.Instance.GetMyClub();

        if (club == null)
        {
            return;
        }

        // reduce manager morale by 30%
        AdjustStaffMoraleByPercentage(club, StaffType.Manager, -30f);

        // reduce players morale by some amount
        AdjustPlayersMorale(player, defaultMoraleLoss / 2);

        // reduce board confidence by 5 percent
        AdjustBoardConfidenceInYouByPercentage(-5f);
    }

    public static void OnPlayerManagerBustUp(Player player,int defaultMoraleLoss)
    {
        Club club = GameController.Instance.GetMyClub();

        if (club == null)
        {
            return;
        }

        // reduce manager morale by 15%
        AdjustStaffMoraleByPercentage(club, StaffType.Manager, -15f);

        // reduce players morale by some amount
        AdjustPlayersMorale(player, defaultMoraleLoss);
    }

    #endregion

    #region Debug Functions
    /// <summary>
    /// Only logs; it changes no morale.
    /// </summary>
    public static void DebugCheckMorale()
    {
        Club myClub = null;

        if (GameController.Instance != null)
        {
            if (GameController.Instance.GetMyClub() != null)
            {
                myClub = GameController.Instance.GetMyClub();
            }
        }

        List<Player> lowMoralePlayers = null;

        if (myClub != null)
        {
            lowMoralePlayers = DataManager.Instance.Players
            .FindAll(delegate (Player p)
            {
                return p.Morale < 70 && p.GetClub() != null && 
                p.ClubID != GameController.Instance.GetMyClub().ClubID;
            });
        }
        else
        {
            lowMoralePlayers = DataManager.Instance.Players
            .FindAll(delegate (Player p)
            {
                return p.Morale < 70 && p.GetClub() != null;
            });
        }
        
        if(lowMoralePlayers != null && lowMoralePlayers.Count > 0)
        {
            Debug.Log("we have AI club players with low morale");
        }
    }
    #endregion
}
