/*
 * Drives the home screen: it fills the next-fixture card, league position, recent results, mail
 * count and the snapshot sub-panels from GameController, FixtureManager and MailManager. It also
 * routes the advance button to pending mail, a direct match-day advance or the calendar.
 * RefreshPanel does the shared repaint and runs on Start, on each manager-driven BringIn and on
 * every DateManager.DateChanged. Start also runs the once-per-calendar-day coin bonus, which is
 * tracked in PlayerPrefs. Static events are subscribed in OnEnable and removed in OnDisable, so a
 * disabled panel gets no callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Text;
using I2.Loc;

public class HomeScreen_Panel : BasePanel
{
    [SerializeField]
    private Text _nmRound;

    [SerializeField]
    private Text _nmHomeTeam;

    [SerializeField]
    private Text _nmAwayTeam;

    [SerializeField]
    private Text _nmCompetition;

    [SerializeField]
    private Text _nmNextMatchDate;

    [SerializeField]
    private ClubBadge _nmHomeBadge;

    [SerializeField]
    private ClubBadge _nmAwayBadge;

    [SerializeField]
    private Text _mailCount;

    [SerializeField]
    private Text _currentPosition;

    [SerializeField]
    private Text _matchHistory;

    [SerializeField]
    private FinancialSnapshotPanel financePanel;

	[SerializeField]
	private BoardSnapshotPanel BoardPanel;

	[SerializeField]
    private LeagueSnapshotPanel leagePanel;

    [SerializeField]
    private FixturesSnapshotPanel fixturePanel;

    [SerializeField]
    private FansSnapshotPanel fansPanel;

	[SerializeField]
	private StaffSquadSnapshotPanel squadStaffPanel;

	[SerializeField]
    private Animator calendarAnim;

	[SerializeField]
    private MailBox_Panel _mailPanel;
	[SerializeField]
	private CalendarDisplay _calendarDisplay;	
	[SerializeField]
    private Image _advancementImage;

	[SerializeField]
    private StadiumDisplayController _stadDisplay;

    [SerializeField]
    private SquadList_Panel squadListPanel;

    /// <summary>
    /// Every entry is dereferenced by EnableNavButtons, so no slot may be left empty in the
    /// inspector.
    /// </summary>
    public Button[] navButtons;
    /// <summary>
    /// Read by SetAdvancementIcon at indices 0, 1 and 2, so it needs at least three sprites.
    /// </summary>
    public Sprite[] _advancementIcons;
    /// <summary>
    /// Static, so it outlives any one panel instance; OnDestroy clears it so handlers are not
    /// carried into a new scene.
    /// </summary>
    public static System.Action OnReturnHome;
    public NewsBar newsBar;
    public Newspaper newsPaper;

    void Start()
    {
       
        CheckForDailyCoinBonus();
        RefreshPanel();
        _stadDisplay.UpdateStadium(GameController.Instance.GetMyClub());
    }

    public override void BringIn(bool calledByManager)
    {
        // Listeners run before the base transition starts, on every BringIn, whether or not the
        // manager called it.
        if (OnReturnHome != null)
        {
            OnReturnHome();
        }
        base.BringIn(calledByManager);
        // Only a manager-driven BringIn repaints; other callers get the panel as it was last
        // drawn.
        if (calledByManager)
        {
            EnableNavButtons(true);
            RefreshPanel();
            _stadDisplay.UpdateStadium(GameController.Instance.GetMyClub());
        }
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);


    }

    /// <summary>
    /// These subscriptions must mirror OnDisable exactly; an extra += here would make each event
    /// call the handler more than once.
    /// </summary>
    void OnEnable()
    {
        MailManager.MailBoxUpdated += MailUpdated;
        GameController.AdvanceFinished += AdvanceStopped;
        DateManager.DateChanged += AdvanceDay;
    }
    void OnDisable()
    {
        MailManager.MailBoxUpdated -= MailUpdated;

        GameController.AdvanceFinished -= AdvanceStopped;
        DateManager.DateChanged -= AdvanceDay;
    }

    void OnDestroy()
    {
        OnReturnHome = null;
    }

    /// <summary>
    /// Replaces the base Update rather than extending it. Escape quits the app only when no pop-up
    /// is open and no panel transition is running.
    /// </summary>
    public override void Update()
    {
        if (PanelManager.Instance.IsPopUpActive())
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!IsTransitioning())
            {
                Debug.Log("Quit App");
                Application.Quit();
            }
        }
    }

    public void MailUpdated()
    {
        // The count comes from GetMail(true), the same query RefreshPanel uses, so both paths show
        // the same number.
        _mailCount.text = _mailCount.text = MailManager.GetMail(true).Count.ToString();
        SetAdvancementIcon();       
    }


    /// <summary>
    /// Priority order: a mail needing accept/decline or offer acceptance shows sprite 2, a match
    /// day shows sprite 1, and anything else shows sprite 0. AdvancePressed uses the same order, so
    /// the icon matches what the button will do.
    /// </summary>
    void SetAdvancementIcon()
    {
        Mail mail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == (int)MailRequiresAction.AcceptOrDecline || m._requiresAction == (int)MailRequiresAction.AcceptOffer);
        if (mail != null)
        {
            _advancementImage.sprite = _advancementIcons[2];
            return;
        }

        if (GameController.Instance.IsMatchDay())
        {
            _advancementImage.sprite = _advancementIcons[1];
            return;
        }

        _advancementImage.sprite = _advancementIcons[0];
    }


    //Used to update the panel based on date
    public void RefreshPanel()
    {

        // With no GameController nothing is touched, and every field keeps its previous text.
        if (GameController.Instance != null)
        {
            Fixture fixture = FixtureManager.GetNextFixtureForClub(GameController.Instance.GetMyClub());
            // When there is no next fixture, the next-match card keeps whatever it showed before
            // instead of being cleared.
            if (fixture != null)
            {
                // The round label is only written for competition IDs whose length is neither 3
                // nor 5; for those IDs, _nmRound keeps its earlier text.
                if (fixture.CompetitionID.Length != 3 && fixture.CompetitionID.Length != 5)
                {
                    _nmRound.text = CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round);
                }
                _nmHomeTeam.text = fixture._homeTeam.ClubName;
                _nmAwayTeam.text = fixture._awayTeam.ClubName;
                _nmHomeBadge.SetBadge(fixture._homeTeam);
                _nmAwayBadge.SetBadge(fixture._awayTeam);
                _nmCompetition.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);
                _nmNextMatchDate.text = fixture._matchDate.ToString("D");
            }

            // A club with no current league shows blank position and history lines instead of
            // stale ones.
            if (GameController.Instance.GetMyClub() != null && GameController.Instance.GetMyClub().GetCurrentLeague() != null)
            {
                _currentPosition.text = string.Format(I2.Loc.ScriptLocalization.CurrentlyPosInLeague, GameController.Instance.GetMyClub().GetCurrentPositionString(), GameController.Instance.GetMyClub().GetCurrentLeague().Name());

                // Shows the last 9 results as formatted by the club.
                _matchHistory.text = GameController.Instance.GetMyClub().GetMatchHistory(9);
            }
            else
            {
                _currentPosition.text = string.Empty;
                _matchHistory.text = string.Empty;
            }
            List<Mail> tempList = MailManager.GetMail(true);
            // A null mail list is shown as "0" instead of throwing.
            if (tempList != null)
            {
                _mailCount.text = tempList.Count.ToString();
            }
            else
            {
				_mailCount.text = "0";
			}

            SetAdvancementIcon();
            financePanel.RefreshPanel();
            leagePanel.RefreshPanel(Country.Max);
            fixturePanel.RefreshPanel(Country.Max);
            fansPanel.RefreshPanel();
            BoardPanel.RefreshPanel();
            squadStaffPanel.RefreshPanel();

            // The next ticker message is held back while the transfer market needs to advance or
            // while the calendar display is open.
            if (!TransferMarket.NeedToAdvanceNow() && !CalendarDisplay._isActive)
            {
                TickerTapeList.ShowNextMessage();
            }

            newsBar.Startup();
        }
    }


    public void AdvancePressed()
    {
        // A club with no current league cannot advance; the club is cleared instead and nothing
        // else runs.
        if (GameController.Instance.GetMyClub() != null && GameController.Instance.GetMyClub().GetCurrentLeague() == null)
        {
            GameController.Instance.SetClub(null);
            return;
        }

        // An actionable mail blocks advancing: the mail panel opens on that mail and the day does
        // not move.
        Mail mail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == (int)MailRequiresAction.AcceptOrDecline || m._requiresAction == (int)MailRequiresAction.AcceptOffer);
        if (mail != null)
        {
            _mailPanel.SetMailOnLoad(mail);
            _mailPanel.BringIn();
            return;
        }

        // On a match day the game advances at once. On other days the calendar display opens and
        // drives the advance itself.
        if (GameController.Instance.IsMatchDay())
        {
            GameController.Instance.Advance();
        }
        else
        {
            _calendarDisplay.BringIn();
        }
    }

    /// <summary>
    /// Handler for GameController.AdvanceFinished: closes the calendar run and re-evaluates the
    /// icon, since new mail or a match day may now apply.
    /// </summary>
    public void AdvanceStopped()
    {       
        _calendarDisplay.Finish();
        SetAdvancementIcon();
    }

    /// <summary>
    /// Handler for DateManager.DateChanged, so it runs once per day that passes during an advance.
    /// </summary>
    public void AdvanceDay()
    {
        if (calendarAnim != null)
        {
			calendarAnim.SetTrigger("NewDay");
        }

        RefreshPanel();
    }

	public void EnableNavButtons(bool enable)
    {
        Debug.Log("nav buttons " + enable);
        if (navButtons != null && navButtons.Length > 0)
        {
            for (int i = 0; i < navButtons.Length; i++)
            {
                navButtons[i].interactable = enable;
            }
        }
    }


    /// <summary>
    /// Runs from Start, so it is checked once per panel creation. A missing or unparsable
    /// "LastLogOn" only records now and resets the streak to 1, with no bonus. The bonus is granted
    /// only when today's calendar date is later than the stored one; a second launch on the same
    /// day changes nothing and leaves the stamp as it was.
    /// </summary>
    void CheckForDailyCoinBonus()
    {
        Club mainClub = GameController.Instance.GetMyClub();
        if (PlayerPrefs.HasKey("LastLogOn"))
        {
            DateTime lastCheck = new DateTime();
            if (DateTime.TryParse(PlayerPrefs.GetString("LastLogOn"), DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out lastCheck))
            {
                // Compares calendar dates only: a last log-on at 23:59 on 31 Dec and a launch at
                // 00:01 on 1 Jan pass through the year branch.
                if (DateTime.Now.Year > lastCheck.Year || (DateTime.Now.Year == lastCheck.Year && DateTime.Now.DayOfYear > lastCheck.DayOfYear))
                {
                    // Exactly one day apart continues the streak, as in the 31 Dec → 1 Jan
                    // example. Any larger gap restarts it at 1.
                    if ((DateTime.Now.Date - lastCheck.Date).Days == 1)
                    {
                        DataManager.Instance.CurrentUser.ConsecutiveDaysPlayed++;
                        if (DataManager.Instance.CurrentUser.ConsecutiveDaysPlayed >= 100)
                        {
                            AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Play100ConsecutiveDays);
                        }
                    }
                    else
                    {
                        DataManager.Instance.CurrentUser.ConsecutiveDaysPlayed = 1;
                    }

                    int bonusCoins = Reward.GetRewardAmount(Reward.RewardType.Daily);

                    // The first bonus ever is shown and credited directly and sets
                    // DailyBonusStarted. Later bonuses go through RewardsList instead.
                    if (!DataManager.Instance.CurrentUser.DailyBonusStarted)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(mainClub,
                                                                TickerTapeEntry.TickerTapePanelType.DailyBonus, null,
                                                                ScriptLocalization.ButtonOkay, 0, bonusCoins, -1,-1,false);
                        DataManager.Instance.CurrentUser.DailyBonusStarted = true;
                        DataManager.Instance.CurrentUser.AddCoins(bonusCoins, true);
                    }
                    else
                    {
                        RewardsList.NewReward(Reward.RewardType.Daily);
                    }

                    // The stamp is written with DataManager.DateCulture, the same culture TryParse
                    // uses, so it can be read back on the next launch.
                    PlayerPrefs.SetString("LastLogOn", DateTime.Now.ToString(DataManager.DateCulture));
                }
            }
            else
            {
                PlayerPrefs.SetString("LastLogOn", DateTime.Now.ToString(DataManager.DateCulture));
                DataManager.Instance.CurrentUser.ConsecutiveDaysPlayed = 1;
            }
        }
        else
        {
            PlayerPrefs.SetString("LastLogOn", DateTime.Now.ToString(DataManager.DateCulture));
            DataManager.Instance.CurrentUser.ConsecutiveDaysPlayed = 1;
        }
    }
    public void ShowSquadList()
    {
        Club club = GameController.Instance.GetMyClub();
        // Does nothing when no club is selected.
        if (club != null)
        {
            squadListPanel.SetClub(club);
            squadListPanel.BringIn();
        }
    }
}
