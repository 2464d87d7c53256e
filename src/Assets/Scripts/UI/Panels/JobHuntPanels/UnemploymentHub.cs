/*
 * Runs the hub shown while the user has no club. It shows the user's profile, a news bar, a league
 * snapshot, the mail count, and a list of job buttons built from JobManager plus up to eight
 * backup clubs from the user's preferred country. Static events subscribed in OnEnable refresh the
 * mail, jobs, advance icon and calendar as the game moves on. The advance button picks one of
 * three actions, in order: open mail needing action, advance on a match day, or show the calendar;
 * SetAdvancementIcon uses the same order to choose icons 2, 1 and 0. Each job button gets this
 * panel as parent, SelectClub fills the club details, and SeeMore_Pressed starts a standard
 * interview for the selected club.
 */
using System.Collections.Generic;
using SampleClassLibrary;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UnemploymentHub : BasePanel, JobsPanel {

    [SerializeField]
    private LeagueSnapshotPanel leaguePanel;

    [SerializeField]
    private CalendarDisplay _calendarDisplay;

    [SerializeField]
    private Text _mailCount;

    [SerializeField]
    private Image _advancementImage;
    /// <summary>
    /// SetAdvancementIcon indexes this with 0, 1 and 2, so it needs at least three sprites.
    /// </summary>
    public Sprite[] _advancementIcons;

    public NewsBar newsBar;

    [SerializeField]
    private Animator calendarAnim;

    [SerializeField]
    private MailBox_Panel _mailPanel;

    //Panel contents
    public Text managerNameText;
    public Text expectationsText;
    public Text currentRankText;
    public Text playingStyleText;
    public Text boardStyleText;
    public Text financialHealthText;
    public Text wageBudgetText;
    public Text wageBillText;
    public Text availableFunds;
    public Text squadRating;
    public Text staffRating;
    public Text clubText;
    public Text leagueText;

    public GameObject jobBtnPrefab;
    public RectTransform jobsParent;
    public float jobGap;
    public ClubOverviewPanel jobTargetPanel;
    public InterviewPanel interviewPanel;
    public ScrollList jobList;
    public ToggleGroup _toggleGroup;
    public BasePanel _clubPreview;

    /// <summary>
    /// This is null after ClearPreviousJobs, and while it is null SeeMore_Pressed does nothing.
    /// </summary>
    private Club _selectedClub;

    /// <summary>
    /// Index i matches JobManager.GetJobs()[i] as of the last PopulateJobsList, and slots for null
    /// jobs stay null; backup-club buttons are not stored here.
    /// </summary>
    public JobButton[] _jobButtons;
    /// <summary>
    /// Until PopulateJobsList has run, JobsUpdated builds the list; after that it only relabels the
    /// existing buttons.
    /// </summary>
    private bool jobsInitialised;

    [SerializeField]
    private Text _nameText;

    [SerializeField]
    private Avatar _avatar;

    [SerializeField]
    private Text _nationalityText;

    [SerializeField]
    private Text _repText;

    [SerializeField]
    private Slider _repSlider;

    [SerializeField]
    private Text _coachingLevelText;

    public LeagueTable_Display _leagueTable;

    // Use this for initialization
    public void Start()
    {
        // On first start the league snapshot opens with Country.Max and tier 0, whereas BringIn
        // uses the table's current country and tier.
        RefreshPanel();
        // The list is cleared first so that populating again does not add to buttons from an
        // earlier pass.
        ClearPreviousJobs();
        PopulateJobsList();
        leaguePanel.RefreshPanel(Country.Max, 0);
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            RefreshPanel();
            ClearPreviousJobs();
            PopulateJobsList();
            leaguePanel.RefreshPanel(_leagueTable.GetCountry(), _leagueTable.GetTier());
        }
    }

    public void RefreshPanel()
    {
        // set advancement icon
        SetAdvancementIcon();
        newsBar.Startup();
        User user = DataManager.Instance.CurrentUser;
        _nameText.text = string.Format("{0} {1}", user.firstName, user.lastName);
        _avatar.SetFromSeed(user.avatar);
        _nationalityText.text = user.nationality;
        _coachingLevelText.text = DataManager.Instance.CurrentUser.GetCoachingLevelString();
        _repText.text = user.GetRating().ToString();
        // A rating of 75 sets the slider to 0.75.
        _repSlider.value = user.GetRating() / 100.0f;
    }

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so these static events stop calling the
        // hub once it is disabled.
        MailManager.MailBoxUpdated += MailUpdated;
        JobManager.JobsUpdated += JobsUpdated;
        GameController.AdvanceFinished += AdvanceStopped;
        DateManager.DateChanged += AdvanceDay;
    }

    private void OnDisable()
    {
        JobManager.JobsUpdated -= JobsUpdated;
        MailManager.MailBoxUpdated -= MailUpdated;
        GameController.AdvanceFinished -= AdvanceStopped;
        DateManager.DateChanged -= AdvanceDay;
    }

    public void MailUpdated()
    {
        // The count comes from GetMail(true), while the action checks elsewhere use
        // GetMail(false).
        _mailCount.text = MailManager.GetMail(true).Count.ToString();
        SetAdvancementIcon();
    }

    public void JobsUpdated()
    {
        if (!jobsInitialised)
        {
            PopulateJobsList();
        }
        else
        {
            Job[] jobs = JobManager.GetJobs();
            if (jobs != null && jobs.Length > 0)
            {

                // Buttons are relabelled in rotation starting from the last job index; with 3
                // buttons and start 4, buttons 0, 1 and 2 get jobs 1, 2 and 0.
                int start = JobManager.GetLastJobIndex();
                for (int i = 0; i < _jobButtons.Length; i++)
                {
                    int j = start % _jobButtons.Length;
                    if (j < jobs.Length && j >= 0 && jobs[j] != null && _jobButtons[i] != null)
                    {
                        _jobButtons[i].SetTeam(jobs[j]._club);
                    }
                    start++;
                }
            }
        }
    }

    private void SetAdvancementIcon()
    {
        // Mail whose _requiresAction is -1 or 0 counts as pending action, and it outranks a match
        // day.
        if (MailManager.GetMail(false).FirstOrDefault(
                m => m._requiresAction == -1 || m._requiresAction == 0) != null)
        {
            _advancementImage.sprite = _advancementIcons[2];
        }
        else if (GameController.Instance.IsMatchDay())
        {
            _advancementImage.sprite = _advancementIcons[1];
        }
        else
        {
            _advancementImage.sprite = _advancementIcons[0];
        }
    }

    /// <summary>
    /// Used by the ContinueEndPanel to allow it to be activated
    /// </summary>
    public void AdvancePressed()
    {
        // This uses the same test and order as SetAdvancementIcon, so the button does what its
        // icon shows.
        Mail actionMail = MailManager.GetMail(false).FirstOrDefault(
            m => m._requiresAction == -1 || m._requiresAction == 0);
        if (actionMail != null)
        {
            _mailPanel.SetMailOnLoad(actionMail);
            _mailPanel.BringIn();
        }
        else if (GameController.Instance.IsMatchDay())
        {
            GameController.Instance.Advance();
        }
        else
        {
            _calendarDisplay.BringIn();
        }
    }

    public void AdvanceStopped()
    {
        // Runs on GameController.AdvanceFinished: it closes the calendar and recomputes the icon,
        // because mail or match day may have changed.
        _calendarDisplay.Finish();
        SetAdvancementIcon();
    }

    public void AdvanceDay()
    {
        if (calendarAnim != null)
        {
            // The animator is optional, so the new-day animation is skipped when none is assigned.
            calendarAnim.SetTrigger("NewDay");
        }

        RefreshPanel();
    }

    public void SelectClub(Club club)
    {
        _selectedClub = club;
        // A null club blanks every detail text and leaves the preview panel as it is.
        if (club == null)
        {
            managerNameText.text = string.Empty;
            expectationsText.text = string.Empty;
            currentRankText.text = string.Empty;
            playingStyleText.text = string.Empty;
            boardStyleText.text = string.Empty;
            financialHealthText.text = string.Empty;
            wageBudgetText.text = string.Empty;
            wageBillText.text = string.Empty;
            availableFunds.text = string.Empty;
            squadRating.text = string.Empty;
            staffRating.text = string.Empty;
            clubText.text = string.Empty;
            leagueText.text = string.Empty;
        }
        else
        {
            managerNameText.text = club.GetStaffMember(StaffType.Manager).Name;
            expectationsText.text = club.GetExpectedFinishAsString();
            currentRankText.text = club.GetCurrentPositionString();
            playingStyleText.text = Utils.GetPlayingStyleString((int)club.PlayingStyle);
            boardStyleText.text = club.GetBoardStyleString();
            financialHealthText.text = club._financeController.GetFinancialHealthString();
            wageBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget());
            wageBillText.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));
            availableFunds.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(false));
            squadRating.text = club.GetClubRating().ToString();
            staffRating.text = club.GetStaffRating().ToString();
            clubText.text = club.ClubName;
            leagueText.text = club.GetCurrentLeague().Name();

            // The preview is brought in only when it is not already active, so picking another
            // club just rewrites the texts.
            if (!_clubPreview.IsActive())
            {
                _clubPreview.BringIn();
            }
        }
    }

    private void ClearPreviousJobs()
    {
        SelectClub(null);
        jobList.ClearList(true);
    }

    private void PopulateJobsList()
    {
        Job[] jobs = JobManager.GetJobs();

        // The array is sized to the job count so that indexes line up with jobs, which the
        // rotation in JobsUpdated relies on.
        _jobButtons = new JobButton[jobs.Length];
        for (int i = 0; i < jobs.Length; i++)
        {
            if (jobs[i] != null)
            {
                GameObject _jobButtonObj = Instantiate(jobBtnPrefab);
                JobButton newJobButton = _jobButtonObj.GetComponent<JobButton>();
                
                newJobButton.SetParentPanel(this);
                newJobButton.SetTeam(jobs[i]._club);
                _jobButtonObj.transform.parent = jobsParent;
                // Sharing one ToggleGroup keeps at most one job button on at a time.
                newJobButton.GetToggle().group = _toggleGroup;
                jobList.AddItem(_jobButtonObj);
                _jobButtons[i] = newJobButton;
            }
        }
        jobsInitialised = true;

        User me = DataManager.Instance.CurrentUser;
        // Add a couple backup jobs
        List<Club> backupJobs = DataManager.Instance.Clubs.FindAll(c => !me.CanApplyForJob(c) && c.GetCurrentLeague() != null && c.Country == me.prefCountry);
        if (backupJobs.Count > 0)
        {
            // Up to eight clubs are picked at random without repeats: each pick is removed, and
            // the loop stops early when the list runs out, so 3 candidates give 3 buttons.
            for (int i = 0; i < 8; i++)
            {
                // Select random club
                Club selected = backupJobs[Random.Range(0, backupJobs.Count)];
                backupJobs.Remove(selected);
                
                GameObject _jobButtonObj = Instantiate(jobBtnPrefab);
                JobButton newJobButton = _jobButtonObj.GetComponent<JobButton>();
                newJobButton.SetParentPanel(this);
                newJobButton.SetTeam(selected);
                _jobButtonObj.transform.parent = jobsParent;
                newJobButton.GetToggle().group = _toggleGroup;
                jobList.AddItem(_jobButtonObj);
                
                if (backupJobs.Count == 0) break;
            }
        }

        // Since jobsInitialised is now true, this call only relabels the stored buttons from
        // JobManager's last job index.
        JobsUpdated();
    }

    public void SeeMore_Pressed()
    {
        if (_selectedClub != null)
        {
            interviewPanel.StartInterview(_selectedClub, InterviewPanel.InterviewType.Standard);
        }
    }
}
