/*
 * Drives the day-by-day simulation of a football management game and the user's employment. A
 * single GameController, made by Create and kept across scene loads, holds the user's club and the
 * advance flags. Advance either sends the user to the match-day scene or starts
 * AdvancementProcess. That loop runs daily, weekly, monthly and seasonal updates on clubs, players
 * and the transfer and staff markets, then moves the date through AdvanceDate and waits for
 * ResumeAdvance before the next day. It stops on the user's match day, at the end of a season, or
 * after HaltAdvance. SetClub and the job-offer checks change or propose the user's club.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives on a GameObject that survives scene loads, so its coroutines keep running while scenes
/// change underneath them.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Singleton set by Initialise and cleared by OnDestroy; static helpers such as
    /// SendManagerOfTheMonthAndTopScorersEmails read the user's club through it, so an instance
    /// must exist before they are called.
    /// </summary>
    public static GameController Instance;

    private bool _seasonComplete;
    public Action ClubChanged;
    /// <summary>
    /// Raised by StartAdvance and StopAdvance around each run of the day loop; both are set to null
    /// when the live instance is destroyed, dropping every subscriber.
    /// </summary>
    public static Action AdvanceStarted;
    public static Action AdvanceFinished;

    /// <summary>
    /// Receives the numbers 1 to 5 as PrepareNewSeason moves through its steps, so a listener can
    /// show progress.
    /// </summary>
    public static Action<int> ProcessingStageChanged;

    /// <summary>
    /// Set by AdvanceDate after each date change; the day loop waits while it is true, until
    /// ResumeAdvance or the Loading-scene check clears it.
    /// </summary>
    private bool _pauseAdvance;
    private User _currentUser;
    private Club _myClub;
    /// <summary>
    /// True once ProcessMatches finds an unplayed fixture for the user's club; the next Advance
    /// call then loads the match-day scene instead of simulating days, and clears it.
    /// </summary>
    private bool _matchDay;
    private Fixture _todaysFixture;
    /// <summary>
    /// Stop request checked once at the end of each simulated day, so the current day always
    /// finishes; reset to false when the loop exits.
    /// </summary>
    private bool _haltAdvancement;
    /// <summary>
    /// Set on 1 January by the day loop; nothing in this class clears it.
    /// </summary>
    public bool _awaitingRating;
    /// <summary>
    /// Blocks a second concurrent AdvancementProcess; true from StartAdvance until StopAdvance.
    /// </summary>
    private bool _advancing;

    /// <summary>
    /// Creates the singleton only when none exists, so repeated calls leave the existing instance
    /// in place; Initialise runs right after the component is added.
    /// </summary>
    public static void Create()
    {
        if (Instance == null)
        {
            GameController gameManager = new GameObject().AddComponent<GameController>();
            gameManager.name = "Game Manager";
            gameManager.Initialise();
        }
    }

    public bool IsMatchDay()
    {
        return _matchDay;
    }

    public void ResumeAdvance()
    {
        _pauseAdvance = false;
    }

    /// <summary>
    /// Registers the singleton, keeps it alive across scenes and looks up the user's club by ID,
    /// which leaves _myClub null when no club matches. It then applies two one-off adjustments
    /// guarded by PlayerPrefs keys, so each runs at most once per device.
    /// </summary>
    private void Initialise()
    {
        // Removes this component when another instance already owns the singleton, leaving the
        // existing one untouched.
        if (Instance != null)
        {
            Destroy(this);
            return;
        }

        Instance = this;

        // DontDestroyOnLoad is what lets a running advance coroutine continue through the Loading,
        // MatchDay, Hub and Unemployment scene loads requested below.
        gameObject.tag = "DestroyOnRestart";
        DontDestroyOnLoad(gameObject);

        _currentUser = DataManager.Instance.CurrentUser;
        _myClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == _currentUser.club);

        //add a starting bonus to the user
        if (PlayerPrefs.GetInt("BonusReceived", 0) == 0)
        {
            // One-time grant of 5000 coins, recorded in PlayerPrefs so later launches skip it.
            _currentUser.AddCoins(5000, true);
            PlayerPrefs.SetInt("BonusReceived", 1);
        }

        //fix rep changes
        if (PlayerPrefs.GetInt("RepFixed", 0) == 0)
        {
            // Raises reputation to a floor of club rating minus 8: with club rating 70 and
            // reputation 55 it becomes 62, while a reputation of 62 or more is left alone.
            if(_myClub != null && _currentUser != null && (_currentUser.reputation < _myClub.GetClubRating() - 8))
                {
                _currentUser.reputation = _myClub.GetClubRating() - 8;
                //update ui
                if (_currentUser.ReputationChanged != null)
                {
                    _currentUser.ReputationChanged();
                }
                
            }
        }
        // Recorded as done even when nothing needed changing or there was no club, so the repair
        // is only ever attempted on the first launch that reaches this code.
        PlayerPrefs.SetInt("RepFixed", 1);
    }


    public Club GetMyClub()
    {
        return _myClub;
    }

    public Fixture GetTodaysFixture()
    {
        return _todaysFixture;
    }

    /// <summary>
    /// Clears the static references only when this is the live instance, so destroying a duplicate
    /// leaves the singleton and its subscribers intact.
    /// </summary>
    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
            AdvanceStarted = null;
            AdvanceFinished = null;
        }
    }

    void OnApplicationQuit()
    {
        // Return notifications are scheduled on quit only from the Game Hub scene, whereas pausing
        // schedules them from any scene and resuming checks the notification prompts.
        if (SceneManager.GetActiveScene().name == "Game Hub")
        {
            NotificationManager.Instance.SetUpReturnNotifications();
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            NotificationManager.Instance.SetUpReturnNotifications();
        }
        else
        {
            NotificationManager.Instance.CheckNotificationPrompts();
        }
    }

    /// <summary>
    /// Entry point for moving time forward. Does nothing while an advance is running or while any
    /// mail has _requiresAction of -1 or 0, so that mail must be dealt with first. On a match day
    /// it routes through the Loading scene to MatchDay; otherwise it starts the day loop.
    /// </summary>
    public void Advance()
    {
        if (_advancing) return;

        List<Mail> mail = MailManager.GetMail(false);

        Mail criticalMail = mail.FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);

        if (criticalMail != null) return;

        if (_matchDay)
        {
            LoadingScene.s_nextScene = SceneID.MatchDay;
            SceneManager.LoadScene("Loading");

            // Cleared after the scene load is requested, so the following Advance simulates days
            // again rather than reloading the match.
            _matchDay = false;
        }
        else
        {
            StartCoroutine(AdvancementProcess());
        }
    }

    /// <summary>
    /// Only records the request; the loop acts on it at the end of the current day. Ignored when no
    /// advance is running.
    /// </summary>
    public void HaltAdvance()
    {
        if (!_advancing) return;
        _haltAdvancement = true;
    }

    /// <summary>
    /// Runs days until the user's club plays today, the end-of-season branch completes, or the halt
    /// flag is set. Each pass reads the date, handles matches or June season events, then staff
    /// market, monthly, weekly, yearly, Monday, U23 and daily work, then transfer-window handling,
    /// and finally advances the date and waits for ResumeAdvance. The yields between blocks spread
    /// the work across frames.
    /// </summary>
    private IEnumerator AdvancementProcess()
    {
        StartAdvance();

        // Short pause after AdvanceStarted listeners have been told, before the first day is
        // processed.
        yield return new WaitForSeconds(0.3f);

        while (true)
        {
            DateTime date = DateManager.GetDate();

            //if it's a match day, process matches (unless it's the start of the season)
            if (date.Month > 6 || date.Month < 6)
            {
                yield return StartCoroutine(ProcessMatches(date));

                // Breaks before any other processing for the day, so the user plays the match; the
                // date is not advanced on this pass.
                if (_matchDay)
                {
                    break;
                }
            }

            //if it's the start of the season, process new season
            else if (date.Month == 6 && date.Day == 7 && date.Year > 2018)
            {
                int agent = DataManager.Instance.CurrentUser.GetAgent();

                if (SceneManager.GetActiveScene().name == "Game Hub")
                {
                    PanelManager.Instance.ShowProcessingPanel();
                }

                yield return StartCoroutine(PrepareNewSeason());
                _haltAdvancement = true;

                yield return null;
            }
            else if (date.Month == 6 && date.Day == 30 && date.Year > 2018)
            {
                // On 30 June every club that has a squad controller settles its remaining
                // contracts; null clubs and null controllers are skipped.
                for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
                {
                    if (DataManager.Instance.Clubs[i] != null && DataManager.Instance.Clubs[i]._squadController != null)
                        DataManager.Instance.Clubs[i]._squadController.ResolveRemainingContracts();
                }
            }
            else if (date.Month == 6 && date.Day == 15 && _myClub != null)
            {
                // On 15 June the user's club is shown the friendly-game selection message.
                PanelManager.Instance.ShowTickerTapeMessage(_myClub, TickerTapeEntry.TickerTapePanelType.FriendlyGameSelect, null, ScriptLocalization.ButtonOkay);
            }

            yield return null;

            bool saveAtEndOfDay = false;
            // True on the last day of the month, for example 30 April, 28 February 2019 or 29
            // February 2020.
            bool monthlyProcessingDay = date.Day == DateTime.DaysInMonth(date.Year, date.Month);

            bool weeklyProcessingDay = DateManager.IsWeeklyProcessDay();

            // Days whose index is divisible by 3 process staff offers and the other two of every
            // three process searches: index 6 gives offers, 7 and 8 give searches.
            bool searchDay = (DateManager.GetDayIndex() % 3 == 0) ? false : true;

            if (searchDay)
            {
                StaffTransferMarket.ProcessSearches();
            }
            else
            {
                StaffTransferMarket.ProcessOffers();
            }

            yield return null;

            //****MONTHLY UPDATE STUFF
            if (monthlyProcessingDay)
            {
                // Every player grows and every club runs its monthly update before any
                // month-specific events.
                for (int i = 0; i < DataManager.Instance.Players.Count; i++)
                {
                    DataManager.Instance.Players[i].ApplyGrowth();
                }

                for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
                {
                    DataManager.Instance.Clubs[i].MonthlyUpdate();
                }

                if (date.Month == 11)
                {
                    // Only at the end of November; the 91-day job rule is applied inside the
                    // check.
                    CheckForJobOfferAfterErraticSackings();
                }

                // Board review of morale runs at the ends of November, December, January and May.
                if (date.Month == 11 || date.Month == 12 || date.Month == 1 || date.Month == 5)
                {
                    MoraleManager.UpdateMoraleBoardReview();
                }

                // Manager-of-the-month and top-scorer mail goes out at the end of every month
                // except June and July. An employed user gets it for the club's country with the
                // assistant manager as sender of the top-scorer mail; an unemployed user gets it
                // for the preferred country with no assistant, so no top-scorer mail. The May call
                // is flagged as the last of the season, which enables the Golden Boot check.
                if (date.Month != 6 && date.Month != 7)
                {
                    if (_myClub != null)
                    {
                        Staff assistantManager = _myClub.GetStaffMember(StaffType.AssistantManager);
                        SendManagerOfTheMonthAndTopScorersEmails(_myClub.Country, assistantManager, date.Month == 5);
                    }
                    else
                    {
                        SendManagerOfTheMonthAndTopScorersEmails(DataManager.Instance.CurrentUser.prefCountry, null, date.Month == 5);
                    }
                }
                
                if (_myClub != null)
                {
                    // Monthly club messages are skipped in May and June.
                    if (date.Month > 6 || date.Month < 5)
                    {
                        _myClub.CheckForMonthlyMessages();
                    }
                }
            }

            //****************WEEKLY STUFF 
            if (weeklyProcessingDay)
            {
                //if it's the end of a season
                //monthly update seems unreliable for what i need it for hence the extra checks
                //should work for any systems month/date setup
                if ((date.Month == 5 && date.Day > 23 && date.Day < 31))
                {
                    // On each weekly processing day from 24 to 30 May every club receives its
                    // final TV money, yielding a frame at club indexes 0, 100, 200 and so on.
                    for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
                    {
                        DataManager.Instance.Clubs[i].AwardFinalTvMoney();
                        if (i % 100 == 0)
                        {
                            yield return null;
                        }
                    }
                }

                //monthly update seems unreliable for what i need it for hence the extra checks
                //should work for any systems month/date setup
                
                if ((date.Month == 6 && date.Day < 7) || (date.Day == 31 && date.Month == 5))
                {
                    // A weekly day between 1 and 6 June, or on 31 May, closes the season:
                    // EndOfSeason runs, a notified save is made when a PanelManager exists, and
                    // the loop breaks without the rest of the day's processing or the normal date
                    // step, because EndOfSeason moves the date itself.
                    yield return StartCoroutine(EndOfSeason());
                    if (PanelManager.Instance != null)
                    {
                        PanelManager.Instance.DoNotifiedSave();
                    }

                    break;
                }

                // Regular weekly update for every club; in the week that ends the season it is
                // skipped by the break above.
                for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
                {
                    DataManager.Instance.Clubs[i].WeeklyUpdate();
                }

                //check if any loan players need recalled early
                if (date.Month > 8 || date.Month < 5)
                {
                    // Early loan recall checks for the user's club run only from September to
                    // April.
                    if (_myClub != null)
                    {
                        _myClub._squadController.CheckForLoanPlayerRecalls();
                    }
                }

                // Youth intakes are spread over weeks 1 to 48. With YouthLevel 0 there are 3
                // intakes spaced 48 / 3 = 16 weeks apart, in weeks 16, 32 and 48; with YouthLevel
                // 2 there are 5, spaced 9 weeks apart, in weeks 9, 18, 27, 36 and 45. An intake
                // needs a club and also requests a save at the end of the day.
                int seasonStartDelay = 4;
                int seasonEndDelay = 52 - seasonStartDelay;
                //no_of_intakes_this_season_per_youth_rating
                int intakesPerYouth = 3 + (_myClub != null ? _myClub.YouthLevel : 0);
                int periodBetweenintakes = seasonEndDelay / intakesPerYouth;
                if (_myClub != null && DateManager.GetWeek() > 0 && DateManager.GetWeek() <= seasonEndDelay && DateManager.GetWeek() % periodBetweenintakes == 0)
                {
                    YouthManager.GenerateNewYouth(false);
                    saveAtEndOfDay = true;
                }

                //top player contract updates
                if (date.Month == 6 && date.Day > 11 && date.Day < 19)
                {
                    // On weekly days from 12 to 18 June every club tries to extend its top
                    // players' deals.
                    for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
                    {
                        DataManager.Instance.Clubs[i]._squadController.ExtendTopPlayerDeals();
                    }
                }
            }

            //TRANSFER WINDOW ENGIN
            bool transferWindowOpen = IsTransferWindowOpen();

            //****************YEARLY UPDATE STUFF
            if (date.Month == 5
                && date.DayOfWeek == DayOfWeek.Saturday
                && date.Day > 24 && date.Day <= 31)            
            {
                // The board's end-of-year finance mail arrives on the Saturday that falls between
                // 25 and 31 May.
                MailManager.AddMail(Mail.MailType.EndOfYearFinance, ScriptLocalization.The_Board,7);
            }

            // Bi-weekly morale update runs on Sundays in odd-numbered weeks.
            if (date.DayOfWeek == DayOfWeek.Sunday && DateManager.GetWeek() % 2 == 1)
            {
                MoraleManager.UpdateMoraleBiWeekly();
            }

            if (date.Day == 1 && date.Month == 1)
            {
                _awaitingRating = true;
            }

            if (date.DayOfWeek == DayOfWeek.Monday)
            {
                if (_myClub != null)
                {
                    // Monday checks for the user's club: feedback that depends on whether the
                    // window is open, training focus against the next unplayed fixture, then a
                    // youth recommendation on the Monday between 12 and 18 January and a loanee
                    // offer on the Monday between 12 and 18 July.
                    _myClub.CheckForBiWeeklyFeedbackMessages(transferWindowOpen);
                    _myClub.CheckTrainingFocus(GetNextMatch());

                    if (date.Month == 1 && date.Day > 11 && date.Day < 19)
                    {
                        TransferMarket.FindYouthPlayerToRecommend();
                    }

                    if (date.Month == 7 && date.Day > 11 && date.Day < 19)
                    {
                        TransferMarket.FindLoaneeOffer();
                    }
                    
                    //offer out prospects on loan
                    if ((date.Month == 7 && ((date.Day > 1 && date.Day < 9) || (date.Day > 15 && date.Day < 23)))
                     || (date.Month == 1 && ((date.Day > 1 && date.Day < 9) || (date.Day > 15 && date.Day < 23))))
                    {
                        // Prospects are offered out on loan on Mondays from 2 to 8 or from 16 to
                        // 22 in July and January.
                        _myClub.FindLoanTargetsForProspects();
                    }
                }
            }

            //****************U23 RECOMMENDATIONS DUE (FREQUENCY BASED ON U23 STAFF RATING

            if (_myClub != null)
            {
                // The U23 recommendation interval is 14 days plus the club rating minus the U23
                // manager's rating, with a minimum of 8. Club 70 with manager 76 gives 8; club 75
                // with manager 70 gives 19. No U23 manager means no recommendations.
                Staff u23Manager = _myClub.GetStaffMember(StaffType.U23Manager);
                if (u23Manager != null)
                {
                    int intervalToSearch = 14 + (_myClub.GetClubRating() - u23Manager.Rating);
                    intervalToSearch = Mathf.Max(intervalToSearch, 8);
                    if (DateManager.GetDayIndex() % intervalToSearch == 0)
                    {
                        TransferMarket.FindU23PlayerToRecommend(transferWindowOpen);
                    }
                }
            }



            //****************DAILY UPDATE STUFF   
            for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
            {
                // Every club runs its daily update for today's weekday.
                DataManager.Instance.Clubs[i].DailyUpdate(date.DayOfWeek);
            }

            //update injuries
            List<Player> injuredPlayers = DataManager.Instance.Players.FindAll(p => p.IsInjured());
            // Injured players are collected before any recovery update, so only those injured at
            // the start of this step are updated.
            for (int i = 0; i < injuredPlayers.Count; i++)
            {
                injuredPlayers[i].UpdateRecovery();
            }

            //term end messages
            if (_myClub != null)
            {
                // On 30 June and 31 December the manager sends the user a squad report message.
                if((date.Month == 6 && date.Day == 30) || (date.Month == 12 && date.Day == 31))
                {
                    Staff manager = _myClub.GetStaffMember(StaffType.Manager);
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagersSquadReport, ScriptLocalization.ButtonOkay, ScriptLocalization.Squad_Report);
                }

                // On 14 December an employed user is checked for offers from clubs doing worse
                // than expected and for agent offers.
                if (date.Month == 12 && date.Day == 14)
                {
                    CheckForJobOfferFromTeamBelowExpectations();
                    //check for agent job offers
                    CheckForAgentJobOffers();
                    
                }
            }

            if (_myClub != null)
            {
                //YOU MUST MAKE SURE THIS IS DONE ANY TIME A PLAYER IS SIGNED OR LOANED
                //CHECKING AS DAILY WONT KILL AS FREQUENTLY AS MATCH HAPPENING
                _myClub._squadController.CheckMySquadSizeAndRecallLoanPlayersIfLess18();
            }

            //transfer window checks
            bool windowUpdated = false;
            // Windows open the day before their start date, so the opening work runs on the day
            // before 1 July or 1 January and the window is live from the next date.
            DateTime tomorrow = date.AddDays(1);

            if (tomorrow.Equals(GetSummerTransferWindowStartDate()) || tomorrow.Equals(GetWinterTransferWindowStartDate()))
            {
                OpenTransferWindow(tomorrow);
                windowUpdated = true;
            }


            // A window closes on its end date itself, 31 August or 31 January. On other open days
            // the market updates, and two days before an end date, 29 August or 29 January, the
            // user is warned.
            if (date.Equals(GetSummerTransferWindowEndDate()) || date.Equals(GetWinterTransferWindowEndDate()))
            {
                CloseTransferWindow();
            }
            else if (IsTransferWindowOpen())
            {
                TransferMarket.TransferWindowUpdate();
                windowUpdated = true;

                //if the window closes in 2 days warn the user
                if ((GetSummerTransferWindowEndDate() - date).Days == 2 || (GetWinterTransferWindowEndDate() - date).Days == 2)
                {
                    WarnAboutClosingTransferWindow();
                }
            }
            // Exactly one of these runs each day: opening or open days recommend an overseas
            // player, and all others, including a closing day, run the out-of-window update.
            if (windowUpdated) { TransferMarket.RecommendOverseasPlayer(); }
            if (!windowUpdated) { TransferMarket.OutOfTransferWindowUpdate(); }
                //ADVANCE ON DAY
                yield return StartCoroutine(AdvanceDate());
                                    
            //only autosave if past the beginning of the season, to prevent it auto reloading the month view savepoint
            if ((saveAtEndOfDay || (((tomorrow.Day == 1 || tomorrow.Day == 16) && tomorrow.Month == 7))))
            {
                // Saves after a youth intake, or when the next day is 1 or 16 July.
                if (PanelManager.Instance != null)
                {
                    PanelManager.Instance.DoNotifiedSave();
                }
            }

            //if we need to exit the loop because advancing went too long
            if (_haltAdvancement)
            {
                // The halt request is only acted on here, after the date has advanced and the wait
                // has finished.
                break;
            }
        }

        // Reset so the next Advance is not stopped at once; StopAdvance then clears _advancing and
        // raises AdvanceFinished.
        _haltAdvancement = false;
        StopAdvance();
    }

    /// <summary>
    /// Moves the date on by one day, then blocks until ResumeAdvance clears _pauseAdvance, so other
    /// code can react to the new date before the loop continues. The wait also ends when the active
    /// scene becomes Loading. A 0.1 second delay follows.
    /// </summary>
    private IEnumerator AdvanceDate()
    {
        DateManager.AdvanceDate();

        _pauseAdvance = true;

        while (_pauseAdvance)
        {
            //this is a safety check... if we end up back at the loading screen is must have been bugged
            if (SceneManager.GetActiveScene().name == "Loading")
            {
                _pauseAdvance = false;
            }
            yield return null;
        }

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Builds one board mail listing each league's manager of the month for the given country; when
    /// that manager is at the user's club it also adds a reward, a pending headline and an
    /// achievement. With an assistant manager, each league gets a mail listing up to five scorers,
    /// highest first, and leagues with no scorer get none. Reads the user's club through Instance.
    /// </summary>
    public static void SendManagerOfTheMonthAndTopScorersEmails(Country forCountry, Staff assistantManager, bool lastOfSeason)
    {
        List<League> leagues = CompetitionManager.Leagues.FindAll(c => c._country == forCountry);

        string managerOfTheMonthContent = ScriptLocalization.ManagerOfTheMonth;

        Club myClub = Instance.GetMyClub();

        for (int i = 0; i < leagues.Count; i++)
        {
            Staff manager = leagues[i].GetManagerOfTheMonth();

            if (manager != null)
            {
                managerOfTheMonthContent += string.Format("{0}       -       {1}  ({2})\n", leagues[i].Name(), manager.Name, manager.GetClub().ClubName);

                if (manager.GetClub() == myClub)
                {
                    RewardsList.NewReward(Reward.RewardType.ManagerOfTheMonth, 0);
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerofMonth, -1, null, -1, 1);
                    AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.ManagerOfTheMonth);
                }
            }
        }

        MailManager.AddMail(Mail.MailType.ManagerOfTheMonth, ScriptLocalization.The_Board, 3, 0, -2, null, null, null, 0, managerOfTheMonthContent);

        if (assistantManager != null)
        {
            for (int i = 0; i < leagues.Count; i++)
            {
                // Players without a goal are dropped before sorting, so a non-empty list means at
                // least one scorer.
                List<Player> topScorers = leagues[i].GetLeaguePlayers().FindAll(p => p.GetSeasonStats()._goals > 0).OrderByDescending(p => p.GetSeasonStats()._goals).ToList();

                string topScorerContent = ScriptLocalization.E_Topscores;

                if (topScorers.Count > 0)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        if (topScorers.Count > j)
                        {
                            topScorerContent += string.Format("{0}       -      {1}  ({2})\n", topScorers[j].GetSeasonStats()._goals, topScorers[j].PlayerName, topScorers[j].GetClub().ClubName);
                            // Unlocked only in the last-of-season call and only for the top entry;
                            // on equal goals the first player in league order wins, because
                            // OrderByDescending keeps the original order of ties.
                            if (j == 0 && lastOfSeason && topScorers[j].GetClub() != null && topScorers[j].GetClub() == myClub)
                            {
                                AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.GoldenBoot);
                            }
                        }
                    }

                    MailManager.AddMail(Mail.MailType.TopScorers, assistantManager.Name, 5, 0, -2, null, null, assistantManager.GetClub(), leagues[i]._tier, topScorerContent);
                }
            }
        }
    }

    /// <summary>
    /// Summer window: 1 July to 31 August of the current date's year.
    /// </summary>
    public static DateTime GetSummerTransferWindowStartDate()
    {
        DateTime date = new DateTime(DateManager.GetDate().Year, 7, 1);
        return date;
    }

    public static DateTime GetSummerTransferWindowEndDate()
    {
        DateTime date = new DateTime(DateManager.GetDate().Year, 8, DateTime.DaysInMonth(DateManager.GetDate().Year, 8));
        return date;
    }

    /// <summary>
    /// Winter window: 1 to 31 January of the year returned by GetEndOfSeasonDate.
    /// </summary>
    public static DateTime GetWinterTransferWindowStartDate()
    {
        DateTime date = new DateTime(DateManager.GetEndOfSeasonDate().Year, 1, 1);
        return date;
    }

    public static DateTime GetWinterTransferWindowEndDate()
    {
        DateTime date = new DateTime(DateManager.GetEndOfSeasonDate().Year, 1, DateTime.DaysInMonth(DateManager.GetDate().Year, 1));
        return date;
    }

    /// <summary>
    /// Both ends of each window count as open, so 1 July and 31 August are open and 1 September is
    /// not.
    /// </summary>
    public static bool IsTransferWindowOpen()
    {
        DateTime date = DateManager.GetDate();

        if ((date >= GetSummerTransferWindowStartDate() && date <= GetSummerTransferWindowEndDate()) || (date >= GetWinterTransferWindowStartDate() && date <= GetWinterTransferWindowEndDate()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Prepares a new season in yielding steps, reporting stages 1 to 5. It runs morale updates,
    /// fixtures and European competitions; resets club stats and budgets and sends the TV money
    /// mail; resets the user's seasonal counters; unloads assets. Then come club start-of-season
    /// updates, retirements, recycling, player new-season updates, youth release, vacancies and job
    /// offers, sponsorship and targets.
    /// </summary>
    private IEnumerator PrepareNewSeason()
    {
        yield return null;

        MoraleManager.UpdateMoraleAfterSeasonFinish();

        FixtureManager.GenerateFixtures(false);

        CompetitionManager.ChampsLeague.Initialise();

        CompetitionManager.EuroLeague.Clear();

        if (ProcessingStageChanged != null) { ProcessingStageChanged(1); }

        yield return null;

        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            // Each club's stats are reset before its budgets are calculated.
            DataManager.Instance.Clubs[i].ResetSeasonStats();
            DataManager.Instance.Clubs[i]._financeController.CalculateBudgets();
        }

        //at the start of the season award the previous years tv money
        if (_myClub != null && _myClub.GetCurrentLeague() != null) { _myClub.SendTVMoneyEmail(); }

        // The user's seasonal counters and one-shot message flags go back to zero or false, so
        // each message can appear again this season.
        DataManager.Instance.CurrentUser.BudgetChangedRequested = 0;
        DataManager.Instance.CurrentUser.BudgetChangedPreviously = 0;
        DataManager.Instance.CurrentUser.NumberWageBudgetRequests = 0;

        DataManager.Instance.CurrentUser.FacilitiesMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerStyleMessageShown = 0;
        DataManager.Instance.CurrentUser.SquadMoraleMessageShown = 0;
        DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerSpecialistTrainingMessageShown = 0;
        DataManager.Instance.CurrentUser.TrainingCampMessageShown = 0;
        DataManager.Instance.CurrentUser.OverBudgetMessageShown = 0;
        DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown = 0;
        DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown = 0;
        DataManager.Instance.CurrentUser.ScoutReportMessageShown = 0;
        DataManager.Instance.CurrentUser.LastManagerStaffCheck = 0;
        DataManager.Instance.CurrentUser.PendingPreMatchQuestion = 0;
        DataManager.Instance.CurrentUser.PreMatchGeneral2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchGeneral3Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfAsked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked = 0;
        DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown = 0;
        DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline = 0;
        DataManager.Instance.CurrentUser.FansBooManagerHeadline = 0;
        DataManager.Instance.CurrentUser.LowCoinsMessageShown = 0;
        DataManager.Instance.CurrentUser.FanbaseBoostRequestShown = 0;
        DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown = 0;
        DataManager.Instance.CurrentUser.PreMatchManagerMoraleQuestioned = 0;
        DataManager.Instance.CurrentUser.RelegationFearsAdmitted = false;
        DataManager.Instance.CurrentUser.FansUnhappyWithTicketAvailabilityShown = 0;
        DataManager.Instance.CurrentUser.BoringFootballHeadline = 0;
        DataManager.Instance.CurrentUser.PoorStyleNotPassingHeadline = 0;
        DataManager.Instance.CurrentUser.PoorStyleNotLongBallDirectHeadline = 0;
        DataManager.Instance.CurrentUser.ManagerPerfomancePraised = false;
        DataManager.Instance.CurrentUser.ManagerImprovementDemanded = false;
        DataManager.Instance.CurrentUser.BillionaireInvestmentsThisSeason = 0;
        DataManager.Instance.CurrentUser.SportsScientistMsgShown = 0;
        DataManager.Instance.CurrentUser.ScoutReqHireMsgShown = 0;
        DataManager.Instance.CurrentUser.U23NeedplayersMsgShown = 0;
        DataManager.Instance.CurrentUser.U23Loanplayers = 0;

        yield return null;

        // Frees unused assets and collects garbage between the heavy steps.
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (ProcessingStageChanged != null) { ProcessingStageChanged(2); }

        yield return null;

        //reset staff movements, and generate free staff and players should be cleared in season preparation
        List<Player> freeAgents = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);
        // Both lists are taken before the clubs' start-of-season updates, so players or staff
        // whose ClubID becomes 159 during those updates are not checked for retirement this
        // season.
        List<Staff> freeStaff = DataManager.Instance.Staff.FindAll(s => s.ClubID == 159);
        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i].StartOfSeasonUpdate();
        }

        if (ProcessingStageChanged != null) { ProcessingStageChanged(3); }
        
        for (int i = 0; i < freeAgents.Count; i++)
        {
            // Free-agent players run their own retirement check; free staff retire only when their
            // roll succeeds.
            freeAgents[i].FreeAgentRetirementCheck();
        }
        yield return null;

        for (int i = 0; i < freeStaff.Count; i++)
        {
            if (freeStaff[i].RetirementRoll())
            {
                freeStaff[i].Retire();
            }
        }
        yield return null;

        DataManager.Instance.StaffAndPlayerRecycling();

        yield return null;

        if (ProcessingStageChanged != null) { ProcessingStageChanged(4); }

        for (int i = 0; i < DataManager.Instance.Players.Count; i++)
        {
            DataManager.Instance.Players[i].NewSeason();
        }


        YouthManager.ReleaseAllYouth();

        TransferMarket.ClearTransferHistory();

        yield return null;

        // Vacancies are created before offers are checked; CheckForAgentJobOffers leaves out clubs
        // with an open vacancy, so this order decides which clubs an agent may offer.
        JobManager.GenerateVacancies(true);
        CheckForEndOfSeasonJobOffers(DataManager.Instance.CurrentUser.HitTargets, DataManager.Instance.CurrentUser.FinanceSuitableForJobOffers);

        CheckForAgentJobOffers();

        if (_myClub != null)
        {
            // Sponsorship starts and season targets are set for the user's club only when
            // employed.
            _myClub._financeController.StartSeasonSponsorship();

            //although we should clear targets when jobs are set
            //sometimes this is missed and targets remain from old jobs from players who checked the board on the month season start email
            DataManager.Instance.CurrentUser.targets.SetupSeasonTargets();
        }


        if (ProcessingStageChanged != null) { ProcessingStageChanged(5); }
    }

    //process those fixtures
    private IEnumerator ProcessMatches(DateTime date)
    {
        // Simulates every unplayed fixture for the date that has both teams set, using one
        // temporary MatchEngine object that is destroyed afterwards. The user's fixture is stored
        // and marks a match day instead of being simulated. If the ForceLoss preference is set, it
        // is quick-simmed with true as the second argument, and the preference is reset.
        List<Fixture> fixtures = FixtureManager.GetFixturesForDate(date);
        if (fixtures.Count > 0)
        {
            int processedThisFrame = 0;

            MatchEngine matchEngine = new GameObject().AddComponent<MatchEngine>();
            
            //run through the fixtures
            for (int i = 0; i < fixtures.Count; i++)
            {
                if (!fixtures[i]._played && fixtures[i]._homeTeam != null && fixtures[i]._awayTeam != null)
                {
                    if (fixtures[i]._homeTeam == _myClub || fixtures[i]._awayTeam == _myClub)
                    {
                        _todaysFixture = fixtures[i];
                        //the game was left on the way into this match (LoadingScene): it is lost
                        if (PlayerPrefs.GetInt("ForceLoss", 0) == 1)
                        {
                            matchEngine.QuickSimFixture(fixtures[i], true);
                            PlayerPrefs.SetInt("ForceLoss", 0);
                            continue;
                        }
                        _matchDay = true;
                    }
                    else
                    {
                        if (matchEngine.QuickSimFixture(fixtures[i]))
                        {
                            // A frame is yielded after every 50 fixtures for which QuickSimFixture
                            // returned true; other fixtures are not counted.
                            processedThisFrame++;
                        }
                        if (processedThisFrame >= 50)
                        {
                            processedThisFrame = 0;
                            yield return null;
                        }
                    }
                }
            }

            Destroy(matchEngine.gameObject);
        }
    }

    /// <summary>
    /// Updates ranks, processes staff offers and clears searches. Each club then runs its final
    /// weekly and end-of-year updates, yielding at indexes 0, 30, 60 and so on. The date then
    /// advances at least once and keeps going until day 7 or later, waiting for ResumeAdvance each
    /// time: from 31 May it steps through 1 June to 7 June.
    /// </summary>
    private IEnumerator EndOfSeason()
    {
        //update the ordering of the league teams
        CompetitionManager.UpdateClubRanks();

        //clear remaining offers and search
        StaffTransferMarket.ProcessOffers();
        StaffTransferMarket.ClearSearchRequests();

        yield return null;

        //update clubs for the new season
        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i].FinalWeeklyUpdate();
            DataManager.Instance.Clubs[i].EndOfYearUpdate();

            //protection for really slow games
            if (i % 30 == 0)
            {
                yield return null;
            }
        }

        //ADVANCE ON DAY TO BEGIN START OF SEASON
        yield return StartCoroutine(AdvanceDate());

        //create the opportunity for others to load in the backroom if needed
        while (DateManager.GetDate().Day < 7)
        {
            yield return StartCoroutine(AdvanceDate());
        }
    }

    /// <summary>
    /// Called the day before a window opens, with the opening date. Resets the market, bids and
    /// each club's transfer state, then messages the user's club, then runs a first window update
    /// for every club and for the market. Summer or winter is chosen by comparing tomorrowDate with
    /// the summer start.
    /// </summary>
    private void OpenTransferWindow(DateTime tomorrowDate)
    {
        //generate new market
        TransferMarket.Reset();

        //clear player bids
        TransferMarket.ClearPlayerBids();

        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i]._squadController.ResetTransferStates();
        }

        //send special open message
        if (_myClub != null)
        {
            Staff manager = _myClub.GetStaffMember(StaffType.Manager);

            // A headline is queued when the manager's rating exceeds the club's by more than 3,
            // for example manager 74 against club 70.
            if (manager != null && manager.Rating > _myClub.GetClubRating() + 3)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Squadnotgoodenough, -1, null, -1, 1);
            }

            PanelManager.Instance.ShowTickerTapeMessage(_myClub.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutRequestInfo,
                ScriptLocalization.NotNow, ScriptLocalization.PlayerSearch);

            string content = string.Format(ScriptLocalization.The_Board);
            if (tomorrowDate.Equals(GetSummerTransferWindowStartDate()))
            {
                MailManager.AddMail(Mail.MailType.TransferWindowOpenSummer, content, 3);
                // The wage-budget offer appears only when the user has neither changed nor
                // requested a budget change, both counters being reset in PrepareNewSeason, and
                // the finance controller says the increase is affordable.
                if (DataManager.Instance.CurrentUser.BudgetChangedPreviously == 0 && 
                    DataManager.Instance.CurrentUser.BudgetChangedRequested == 0 && 
                    _myClub._financeController.CanAffordWageBudgetIncrease())
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(_myClub, TickerTapeEntry.TickerTapePanelType.BoardWageIncreaseOffer, ScriptLocalization.NotNow, ScriptLocalization.BtnYes);
                    }
            }
            else
            {
                MailManager.AddMail(Mail.MailType.TransferWindowOpenWinter, content, 3);
                _myClub.TransferWindowOpenCheckSquad();
            }
        }

        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i]._squadController.TransferWindowUpdate();
        }

        TransferMarket.TransferWindowUpdate();
    }
    private void WarnAboutClosingTransferWindow()
    {
        if (_myClub != null)
        {
            string content = string.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.TransferWindowClosing, content, 1);
        }
    }

    /// <summary>
    /// Processes pending offers first, then removes searches and bids and resets every club's
    /// transfer state, so no window activity carries into the closed period.
    /// </summary>
    private void CloseTransferWindow()
    {
        //close the transfer window and process bids
        TransferMarket.ProcessOffers(true);

        //clear remaining search offers
        TransferMarket.WipeSearches();

        //clear search 
        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i]._squadController.ClearActiveSearch();
        }

        //ensure player bids are cleared
        TransferMarket.ClearPlayerBids();

        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i]._squadController.ResetTransferStates();
        }

        //send special closed message closed message
        if (_myClub != null)
        {
            string content = string.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.TransferWindowClosed, content, 2);
        }
    }

    //get the next match
    public Fixture GetNextMatch()
    {        
        // Returns the earliest unplayed fixture of the user's club by _matchDate, or null when
        // there is no club or no fixture left.
        if (_myClub != null)
        {
            List<Fixture> fixtures = FixtureManager.GetAllFixturesForClub(_myClub).FindAll(f => f._played == false);
            if (fixtures.Count > 0)
            {
                List<Fixture> orderedFixtures = fixtures.OrderBy(f => f._matchDate).ToList();

                return orderedFixtures[0];
            }
        }

        return null;
    }

    private void StartAdvance()
    {
        _advancing = true;
        if (AdvanceStarted != null)
        {
            AdvanceStarted();
        }
    }

    private void StopAdvance()
    {        
        _advancing = false;
        if(AdvanceFinished != null)
        {
            AdvanceFinished();
        }
    }

    /// <summary>
    /// Switches the user to club, or to no club when it is null. The old club's morale reset and
    /// target update come first. Then the contract is signed; mail, messages, records, transfer
    /// history and job counters are cleared; and a scene load is requested, Hub for a club and
    /// Unemployment otherwise. Job lists and agent offers are refreshed last.
    /// </summary>
    public void SetClub(Club club, bool customClub = false, bool anyClub = false, bool leagueWon = false, bool cupWon = false)
    {
        bool playerHadAJob = (_myClub != null);

        if (playerHadAJob)
        {
            MoraleManager.ResetAllPlayersMorale(_myClub);

            //if you had a previous club and you're leaving, update targets
            DataManager.Instance.CurrentUser.targets.OnLeaveJob();
        }     

        if (customClub)
        {
            DataManager.Instance.CurrentUser.CustomClub = club.ClubID;
        }
        else
        {
            DataManager.Instance.CurrentUser.CustomClub = -1000;
        }

        _myClub = club;

        if (_myClub != null)
        {
            _currentUser.club = _myClub.ClubID;
            _currentUser.playingAnyClubMode = anyClub;
            if (anyClub)
            {
                _myClub._squadController.AdjustSquadMoraleForAnyClubMode();
            }
            _myClub.SetSponsorsForNewManager();
            if (_myClub.IsCustomClub())
            {
                // Custom clubs always sign for 100; other clubs sign for 3 when the date is in
                // November or December and 2 otherwise, so a job taken on 10 November gives 3.
                _currentUser.SignContract(100);//sign same length of contract regardless of what month, saves mad scramble
            }
            else
            {
                DateTime date = DateManager.GetDate();
                if (date.Month == 11 || date.Month == 12)//long term contract offer for later jobs 
                {
                    _currentUser.SignContract(3);
                }
                else
                {
                    _currentUser.SignContract(2);//sign for two years to ensure if you get fired 1 yr in you havent burned a bridge
                }
            }
        }
        else
        {
            _currentUser.club = -100;
        }

        //clear emails and notifications to new club
        if (_matchDay)
        {
            // Cleared so a later Advance does not load the match-day scene for the old club's
            // fixture.
            _matchDay = false;
        }
        
        MailManager.ClearMail();
        TickerTapeList.ClearAllMessages();

        DataManager.Instance.CurrentUser.ClearCurrentClubRecords();

        if (_myClub != null)
        {
            _myClub.SetupNewClubMessage(playerHadAJob, _currentUser.GetRemainingContractYears());
        }
        TransferMarket.ClearTransferHistory();

        DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 0;
        DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 0;
        DataManager.Instance.CurrentUser.PendingPreMatchQuestion = 0;
        DataManager.Instance.CurrentUser.GamesTicketWhereDamandExceededAvailability = 0;
        DataManager.Instance.CurrentUser.ResetConfidenceForNewJob();
        DataManager.Instance.CurrentUser.ManagerPerfomancePraised = false;
        DataManager.Instance.CurrentUser.ManagerImprovementDemanded = false;
        DataManager.Instance.CurrentUser.NumberWageBudgetRequests = 0;
        DataManager.Instance.CurrentUser.RelegatedLastSeason = false;

        //clear agent requests
        TransferMarket.ClearManagerRequest(false);//this prompts it to move to agent requests

        if (_myClub != null)
        {
            YouthManager.GenerateNewYouth(true);

            LoadingScene.s_nextScene = SceneID.Hub;
            SceneManager.LoadScene("Loading");
        }
        else
        {
            // Starting and then halting an advance runs at most one simulated day for an
            // unemployed user. StartCoroutine runs AdvancementProcess up to its first yield, which
            // sets _advancing, so HaltAdvance is accepted. The coroutine continues while the
            // Unemployment scene loads because the object survives scene loads. Advance does
            // nothing while a mail still requires action.
            Advance();
            HaltAdvance();
            LoadingScene.s_nextScene = SceneID.Unemployment;
            SceneManager.LoadScene("Loading");
        }

        JobManager.UpdateJobs();
        
        CheckForAgentJobOffers();
    }

    public bool IsAdvancing()
    {
        return _advancing;
    }

    /// <summary>
    /// Runs in November. Needs at least 91 days in the current job. Takes the clubs from
    /// GetPotentialEmployers, which is null unless the user's club ranks below 6, keeps those other
    /// than the user's whose manager slot has StaffID -1, and sends one job mail from a random
    /// pick.
    /// </summary>
    private void CheckForJobOfferAfterErraticSackings()
    {
        //we check this in november. if you're over 90 days in your current job, you may have a job offer if others kept hopping around
        //this offers opportunites if others hopped around and if you played it safe
        if (DataManager.Instance.CurrentUser.GetTimeInCurrentJob() < 91)
        {
            return;
        }


        List<Club> clubsAboveMine = GetPotentialEmployers();

        List<Club> potentialEmployers = new List<Club>();
        int clubId;
        if (Instance.GetMyClub() != null) { clubId = Instance.GetMyClub().ClubID; } else { clubId = -1; }

        if (clubsAboveMine != null)
        {
            for (int i = 0; i < clubsAboveMine.Count; i++)
            {
                if (clubsAboveMine[i].ClubID != clubId)
                {
                    Staff manager = clubsAboveMine[i].GetStaffMember(StaffType.Manager);

                    //potential employers are clubs where manager is a free agent
                    if (manager.StaffID == -1)
                    {
                        potentialEmployers.Add(clubsAboveMine[i]);
                    }
                }
            }
        }

        if (potentialEmployers != null && potentialEmployers.Count > 0)
        {
            Club randClub = potentialEmployers[UnityEngine.Random.Range(0, potentialEmployers.Count)];

            MailManager.AddMail(Mail.MailType.JobEmail2, randClub.ClubName, 4, 1, 0, null, null, randClub);
        }
    }

    /// <summary>
    /// Uses the same 91-day rule and candidate list, but returns when unemployed and keeps clubs
    /// other than the user's whose current rank is above 15 and above their expected rank; one
    /// random pick sends a job mail.
    /// </summary>
    private void CheckForJobOfferFromTeamBelowExpectations()
    {
        if (DataManager.Instance.CurrentUser.GetTimeInCurrentJob() < 91)
        {
            return;
        }

        List<Club> clubsAboveMine = GetPotentialEmployers();

        List<Club> potentialEmployers = new List<Club>();
        int clubId;
        if (Instance.GetMyClub() != null) { clubId = Instance.GetMyClub().ClubID; } else { return; }

        if (clubsAboveMine != null)
        {
            for (int i = 0; i < clubsAboveMine.Count; i++)
            {
                if (clubsAboveMine[i].ClubID != clubId && clubsAboveMine[i].GetCurrentRank() > 15 && clubsAboveMine[i].GetCurrentRank() > clubsAboveMine[i].ExpectedRank)
                {
                    potentialEmployers.Add(clubsAboveMine[i]);                    
                }
            }
        }

        //if any found send email
        if (potentialEmployers.Count > 0)
        {
            Club randClub = potentialEmployers[UnityEngine.Random.Range(0, potentialEmployers.Count)];

            MailManager.AddMail(Mail.MailType.JobEmail1, randClub.ClubName, 4, 0, 0, null, null, randClub);
        }
    }

    /// <summary>
    /// Sends up to three agent job mails. Skips when the user has no agent (-1), or when the
    /// current job's start date parses and is fewer than 90 days ago. Candidates sit in a tier
    /// within their country's league count, are not the user's club, pass CanApplyForJob, are rated
    /// less than 6 above the highest rating the user can apply for, and have no open vacancy. They
    /// are sorted highest rating first.
    /// </summary>
    public void CheckForAgentJobOffers()
    {
        if (DataManager.Instance.CurrentUser.GetAgent() == -1)
        {
            return;
        }

        if (DataManager.Instance.CurrentUser._currentClubRecords != null &&
            DataManager.Instance.CurrentUser._currentClubRecords.clubID != -1 &&
            DateTime.TryParse(DataManager.Instance.CurrentUser._currentClubRecords.startDate, out DateTime date))
        {
            if ((DateManager.GetDate() - date).Days < 90)
            {
                //no job offers unless you've lasted 90 days
                return;
            }
        }
        
        int myClubId;
        if (Instance.GetMyClub() != null)
        {
            myClubId = Instance.GetMyClub().ClubID;
        }
        else
        {
            myClubId = -1;
        }

        Job[] currentClubJobs = JobManager.GetJobs();
        List<int> currentClubVacancies = new List<int>();
        for (int i = 0; i < currentClubJobs.Length; i++)
        {
            currentClubVacancies.Add(currentClubJobs[i]._clubID);
        }
        List<Club> ordered = DataManager.Instance.Clubs.FindAll(c => 
        c.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(c.Country) &&
        c.ClubID != myClubId && 
        DataManager.Instance.CurrentUser.CanApplyForJob(c) &&
        c.GetClubRating() - DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor() < 6 &&
        !currentClubVacancies.Contains(c.ClubID)
        ).OrderByDescending(c => c.GetClubRating()).ToList();

        int jobOffers = 3;
        for (int i = 0; i < jobOffers; i++)
        {
            if (ordered.Count > 0)
            {
                // Picks from the top of the sorted list: more than 100 candidates keeps the top
                // tenth and more than 50 the top fifth, so 120 gives the first 12, 60 gives 12,
                // and 40 gives all 40. Each pick is removed, so the offers come from different
                // clubs.
                int range = ordered.Count;
                if (range > 100)
                {
                    range = range / 10;
                }
                else if (range > 50)
                {
                    range = range / 5;
                }

                Club randClub = ordered[UnityEngine.Random.Range(0, range)];

                MailManager.AddMail(Mail.MailType.AgentJobOffer, Utils.GetAgentName(DataManager.Instance.CurrentUser.GetAgent()), 4, 1, 0, null, null, randClub);
                
                ordered.Remove(randClub);
            }
        }
    }

    /// <summary>
    /// Offers jobs only to an employed user who reached the targets. In the preferred country it
    /// mails the highest-rated eligible club, where ties keep the first found, then a random club
    /// rated within less than 1 of the user's maximum plus 5, so a maximum of 70 picks a club rated
    /// 75. With acceptable finances it adds a healthy club at maximum plus 10, and a funded club
    /// one tier number higher.
    /// </summary>
    private void CheckForEndOfSeasonJobOffers(bool targetsReached, bool financesAcceptable)
    {
        int myClubId;

        Club myClub = Instance.GetMyClub();

        if (myClub != null)
        {
            myClubId = myClub.ClubID;
        }
        else
        {
            myClubId = -1;
            return;
        }

        //best job
        if (targetsReached)
        {
            int priority = 0;
            Club bestClub = null;

            //get preferred country
            Country prefCountry = DataManager.Instance.CurrentUser.prefCountry;

            List<Club> clubsInRange = DataManager.Instance.Clubs.FindAll(c => c.Country == prefCountry && c.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.ClubID != myClubId && 
            DataManager.Instance.CurrentUser.CanApplyForJob(c));
            if (clubsInRange != null)
            {
                for (int i = 0; i < clubsInRange.Count; i++)
                {
                    if (bestClub == null)
                    {
                        bestClub = clubsInRange[i];
                    }
                    else if (clubsInRange[i].GetClubRating() > bestClub.GetClubRating())
                    {
                        bestClub = clubsInRange[i];
                    }
                }

                if (bestClub != null)
                {
                    MailManager.AddMail(Mail.MailType.JobEmail3, bestClub.ClubName, 4, priority, 0, null, null, bestClub, 1);
                }
                
                Club randGoodClub = null;

                clubsInRange = DataManager.Instance.Clubs.FindAll(c => c.Country == prefCountry && c.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.ClubID != myClubId && Mathf.Abs((DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor() + 5) - c.GetClubRating()) < 1 && c != bestClub);
                if (clubsInRange != null)
                {
                    if (clubsInRange.Count > 0)
                    {
                        randGoodClub = clubsInRange[UnityEngine.Random.Range(0, clubsInRange.Count)];
                    }

                    if (randGoodClub != null)
                    {
                        MailManager.AddMail(Mail.MailType.JobEmail3, randGoodClub.ClubName, 4, priority, 0, null, null, randGoodClub);
                    }
                }

                if (financesAcceptable)
                {
                    Club wellFundedClub = null;

                    float managerRating = DataManager.Instance.CurrentUser.GetRating();

                    clubsInRange = DataManager.Instance.Clubs.FindAll(c => c.Country == prefCountry && c.ClubID != myClubId && c.GetCurrentLeague() != null && c._financeController.FinancialHealth > 3 && Mathf.Abs((DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor() + 10) - c.GetClubRating()) < 1 && c != bestClub && c != randGoodClub);
                    if (clubsInRange != null)
                    {
                        if (clubsInRange.Count > 0)
                        {
                            wellFundedClub = clubsInRange[UnityEngine.Random.Range(0, clubsInRange.Count)];
                        }

                        if (wellFundedClub != null)
                        {
                            MailManager.AddMail(Mail.MailType.JobEmail4, wellFundedClub.ClubName, 4, priority, 0, null, null, wellFundedClub);
                        }
                    }

                    //step up target based on contreol club
                    if (myClub != null && myClub.GetCurrentLeague() != null && !myClub.GetCurrentLeague().IsBottomLeague())
                    {
                        Club clubToChampionIn = null;

                        // Tier number one above the user's own in the same country, for example
                        // tier 2 clubs when the user's club is in tier 1; only reached when the
                        // user's league is not the bottom league.
                        clubsInRange = DataManager.Instance.Clubs.FindAll(c => c.GetTier(true) == myClub.GetTier(true) + 1 && c.Country == myClub.Country && c.GetCurrentLeague() != null);
                        if (clubsInRange != null)
                        {
                            if (clubsInRange.Count > 0)
                            {
                                clubToChampionIn = clubsInRange[UnityEngine.Random.Range(0, clubsInRange.Count)];
                            }

                            // Skipped when the random pick is the well-funded club already
                            // offered.
                            if (clubToChampionIn != null && clubToChampionIn != wellFundedClub)
                            {
                                clubToChampionIn.SetUpNewJobWithFunding();

                                MailManager.AddMail(Mail.MailType.JobEmail5, clubToChampionIn.ClubName, 4, priority, 0, null, null, clubToChampionIn);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only when the user's club ranks below 6: a tier 1 club gets its own league table, and any
    /// other club gets the table of the league one tier number lower, so tier 3 looks at tier 2.
    /// Otherwise returns null, which both callers treat as no candidates.
    /// </summary>
    private List<Club> GetPotentialEmployers()
    {
        if (_myClub != null && _myClub.GetCurrentRank() < 6)
        {
            if (_myClub.GetTier(true) == 1)
            {
                League league = CompetitionManager.GetLeague(_myClub.Country, _myClub.GetTier(true));
                List<Club> clubs = league.GetLeagueTable();

                return clubs;
            }
            else
            {
                League league = CompetitionManager.GetLeague(_myClub.Country, _myClub.GetTier(true) - 1);
                List<Club> clubs = league.GetLeagueTable();

                return clubs;
            }
        }

        return null;
    }
}
