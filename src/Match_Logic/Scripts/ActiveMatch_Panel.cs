using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Lox = I2.Loc.ScriptLocalization;

public class ActiveMatch_Panel : BasePanel
{
    [SerializeField]
    private CompetitionBadge _compBadge;
	[SerializeField]
	private Text _homeTeamName;
	[SerializeField]
	private Text _awayTeamName;
	[SerializeField]
	private Text _homeScoreText;
	[SerializeField]
	private Text _awayScoreText;
	[SerializeField]
	private ClubBadge _homeTeamBadge;
	[SerializeField]
	private ClubBadge _awayTeamBadge;
	[SerializeField]
	private Text _compText;
	[SerializeField]
	private Text _stadAddText;
	[SerializeField]
	private Text _matchTimeDisplay;
	[SerializeField]
	private Text _actionButton1Text;
	[SerializeField]
	private Text _actionButton2Text;
    [SerializeField]
    private Dropdown _speedDropdown;

    public Button _gameOverviewBtn;
    public Button _gameSpeedBtn;

    public MatchdayEvent_Entry _homeEntryPrefab;
	public MatchdayEvent_Entry _awayEntryPrefab;
	public SubEvent_Entry _homeSubPrefab;
	public SubEvent_Entry _awaySubPrefab;

    public PenaltyDisplay _shootoutDisplay;

    public enum MatchSound {KickOff, Shot, Goal, Save, Miss, MissLong, YellowCard, RedCard, EndHalfGood, EndHalfBad, PenaltyAwarded, Substitution };

    public RectTransform _homeEventsContainer;
    public RectTransform _awayEventsContainer;

    public RectTransform _homeGoalsContainer;
    public RectTransform _awayGoalsContainer;

    public Sprite[] _eventIcons;

    private MatchEngine _matchEngine;
	private bool _matchActive = false;

    public BasePanel _topInfoPanel;
    public BasePanel _halfTimePanel;

    public MatchDisplayPanel[] _displayPanels;

    public EndMatchPanel endMatchPanel;

    public Text _speedText;

    public MatchChangesPanel _changesPanel;

    public MatchEngine GetEngine()
    {
        return _matchEngine;
    }

    private bool _initialised = false;

    private int _lastQueueLength = 0;

    public override void BringIn(bool calledByManager) {
		base.BringIn(calledByManager);

		if (calledByManager) {
			if (!_initialised) {
				Fixture fixture = GameController.Instance.GetTodaysFixture();

                _compBadge.SetCompetition(fixture.CompetitionID);

                _homeTeamName.text = fixture._homeTeam.ClubName;
				_awayTeamName.text = fixture._awayTeam.ClubName;

                _matchEngine = new GameObject().AddComponent<MatchEngine> ();
                _matchEngine.PrepFixture (fixture);

                if (_homeTeamBadge != null)
                {
                    _homeTeamBadge.SetBadge(fixture._homeTeam);
                }

                if (_awayTeamBadge != null)
                {
                    _awayTeamBadge.SetBadge(fixture._awayTeam);
                }

                _matchEngine.MatchUpdated_Event += MatchUpdated;
                _matchEngine.MatchEnded_Event += MatchEnded;
                _matchEngine.ShotMade_Event += ShotMade;
                _matchEngine.Kickoff_Event += KickOff;
                _matchEngine.EndOfHalf_Event += EndOfHalf;
                _matchEngine.GoalScored_Event += GoalScored;
				_matchEngine.FoulEvent += FoulEvent;
				_matchEngine.SubstitutionEvent += SubMade;
                _matchEngine.CornerGiven_Event += CornerGiven;
                _matchEngine.PenaltyShootout_Event += PenaltyShootout;

                _compText.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);

                if(fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
                    _compText.text += " - " + CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round);

				string stadiumName = string.Empty;

                if (CompetitionManager.GetRevenueType(fixture) == 2)
                    stadiumName = Lox.NationalStadium;
                else
                    stadiumName = fixture._homeTeam.GetGroundName();

				_stadAddText.text = string.Format(Lox.StadiumAttendanceShort,stadiumName, fixture.GetAttendance(false).ToString());

                for(int i = 0;i < _displayPanels.Length;i++)
                {
                    _displayPanels[i].SetEngine(_matchEngine);
                    _displayPanels[i].PanelBringIn();
                }

                MatchEngine.onFormationChange += OnFormationChanged;
            }
            else
            {
                for (int i = 0; i < _displayPanels.Length; i++)
                {
                    _displayPanels[i].ChangesMade();
                }
            }
		}
	}

    public override void Dismiss()
    {
        MatchEngine.onFormationChange -= OnFormationChanged;

        for (int i = 0; i < _displayPanels.Length; i++)
        {
            _displayPanels[i].PanelDismiss();
        }
    }

    public void OnFormationChanged()
    {
        for (int i = 0; i < _displayPanels.Length; i++)
        {
            _displayPanels[i].ChangesMade();
        }
    }

    public override void Update()
    {
#if UNITY_ANDROID
        // Check if Back was pressed this frame
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Open the match changes panel
            if(!IsTransitioning())
                MakeChanges_Pressed();
        }
#endif
    }

    IEnumerator UpdateShootoutResult(bool home, bool goal)
    {
        yield return new WaitForSeconds(1.0f);
        _shootoutDisplay.AddResult(home, goal);
        MatchUpdated();
    }

    private void ShotMade(Player striker, bool onTarget, ShotType shotType)
    {
        _matchEngine.AddDelay(1.0f);

        if(shotType == ShotType.Penalty)
        {
            PlaySound(MatchSound.PenaltyAwarded);

            if (_shootout)
            {
                _matchEngine.AddDelay(1.5f);

                if (onTarget)
                    PlaySound(MatchSound.Save, 44100);
                else
                    PlaySound(MatchSound.Miss, 44100);

                StartCoroutine(UpdateShootoutResult( _matchEngine.GetTeam(0) == striker._squadRef, false));
            }
        }
        else
        {
            PlaySound(MatchSound.Shot);
        }

        if (onTarget)
        {
            PlaySound(MatchSound.Save, 22050);
        }
        else
        {
            if (shotType == ShotType.LongShot)
                PlaySound(MatchSound.MissLong, 22050);
            else
                PlaySound(MatchSound.Miss, 22050);
        }
            
    }

    private void KickOff()
    {
        _matchEngine.AddDelay(1.0f);
        PlaySound(MatchSound.KickOff);
    }

    private void EndOfHalf(int half)
    {
        if (_isSkipping)
            return;

        PlaySound(MatchSound.EndHalfGood);

        _matchEngine.Pause();
        MatchUpdated();

        _halfTimePanel.BringIn();
        _actionButton2Text.text = Lox.Resume;
        _halfTime = true;
    }

    public void ToggleStatsPanel()
    {
        _displayPanels[0].gameObject.SetActive(!_displayPanels[0].gameObject.activeSelf);
    }

    public void SpeedToggle_Pressed()
    {
        int speed = _matchEngine.GetSpeed();

        speed++;

        if (speed > 3)
            speed = 0;

        _matchEngine.SetSpeed(speed);

        switch(speed)
        {
            default:
                break;
            case 0:
                _speedText.text = Lox.GameSpeedSlow;
                break;
            case 1:
                _speedText.text = Lox.GameSpeedNormal;
                break;
            case 2:
                _speedText.text = Lox.GameSpeedFast;
                break;
            case 3:
                _speedText.text = Lox.GameSpeedUltra;
                break;
        }
    }

    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();

        if (!_initialised)
        {
            _matchEngine.StartMatch();
            _matchActive = true;
            _speedDropdown.onValueChanged.AddListener(delegate (int value) {
                _matchEngine.SetSpeed(value);
            });

            _initialised = true;
        }
        else
        {
            _matchEngine.Resume();
        }
    }

	private void MatchUpdated()
	{
		_matchTimeDisplay.text = _matchEngine.GetMatchTimeString (false);

        if(_lastQueueLength > 0)
        {
            for(int i = 0;i < _lastQueueLength && i < _eventsQueue.Count;i++)
            {
                _eventsQueue[i].SetActive(true);
            }

            _eventsQueue.RemoveRange(0, _lastQueueLength);
        }

        _lastQueueLength = _eventsQueue.Count;
	}

	private void SubMade(Player on, Player off)
	{
		_matchEngine.AddDelay (2.0f);

        bool isHomeTeam =  _matchEngine.GetTeam(0) == on._squadRef;

        PlaySound(MatchSound.Substitution);

        SubEvent_Entry entry;

        if (isHomeTeam)
        {
			entry = Instantiate(_homeSubPrefab) as SubEvent_Entry;
			entry.transform.SetParent(_homeEventsContainer);
			entry.transform.localScale = Vector3.one;
			entry.SetEvent(on.PlayerName + " " + _matchEngine.GetMatchTimeString(true), off.PlayerName);
		}
		else
		{
			entry = Instantiate(_awaySubPrefab) as SubEvent_Entry;
			entry.transform.SetParent(_awayEventsContainer);
			entry.transform.localScale = Vector3.one;
			entry.SetEvent(_matchEngine.GetMatchTimeString(true) + on.PlayerName, off.PlayerName);
		}

        _eventsQueue.Add(entry.gameObject);
	}

    IEnumerator DelayedScoreUpdate()
    {
        yield return new WaitForSeconds(1.0f);

        _homeScoreText.text = _matchEngine.GetHomeScore().ToString();
        _awayScoreText.text = _matchEngine.GetAwayScore().ToString();
    }

    private void GoalScored(Player scorer, ShotType shotType)
    {
        _matchEngine.AddDelay (2.5f);

        StartCoroutine(DelayedScoreUpdate());

        bool isHomeTeam =  _matchEngine.GetTeam(0) == scorer._squadRef;

        MatchdayEvent_Entry entry;

        if (isHomeTeam)
        {
            entry = Instantiate(_homeEntryPrefab) as MatchdayEvent_Entry;
            if(_homeGoalsContainer != null)
                entry.transform.SetParent(_homeGoalsContainer);
            else
                entry.transform.SetParent(_homeEventsContainer);

            entry.transform.localScale = Vector3.one;
        }
        else
        {
            entry = Instantiate(_awayEntryPrefab) as MatchdayEvent_Entry;
            if (_awayGoalsContainer != null)
                entry.transform.SetParent(_awayGoalsContainer);
            else
                entry.transform.SetParent(_awayEventsContainer);
            entry.transform.localScale = Vector3.one;
        }

        string typeSuffix = string.Empty;

        switch (shotType)
        {
            case ShotType.Freekick:
                PlaySound(MatchSound.Goal,22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.FreeKickShort + " ";
                break;
            case ShotType.Penalty:
                PlaySound(MatchSound.PenaltyAwarded);

                if (_shootout)
                {
                    _matchEngine.AddDelay(1.0f);
                    PlaySound(MatchSound.Goal, 44100);
                    StartCoroutine(UpdateShootoutResult(isHomeTeam, true));
                }
                else
                    PlaySound(MatchSound.Goal, 22050);

                typeSuffix = Lox.PenaltyShort + " ";
                break;
            case ShotType.LongShot:
                PlaySound(MatchSound.Goal, 22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.LongShotShort + " ";
                break;
            case ShotType.ShortShot:
                PlaySound(MatchSound.Goal, 22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.ShortShotShort + " ";
                break;
            case ShotType.Cross:
                PlaySound(MatchSound.Goal, 22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.CrossShort + " ";
                break;
            case ShotType.Rebound:
                PlaySound(MatchSound.Goal, 22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.ReboundShort + " ";
                break;
            case ShotType.Corner:
                PlaySound(MatchSound.Goal, 22050);
                PlaySound(MatchSound.Shot);
                typeSuffix = Lox.CornerShort + " ";
                break;
        }

        entry.SetEvent(scorer.PlayerName + " " + _matchEngine.GetMatchTimeString(true) + " " + typeSuffix, _eventIcons[0]);
        _eventsQueue.Add(entry.gameObject);
    }

    private void CornerGiven(int team)
    {
        _matchEngine.AddDelay(0.75f);
    }

	private void FoulEvent(bool isPenalty, int card, Player fouler, Player victim)
	{
		if (isPenalty) {
			_matchEngine.AddDelay (1.0f);
		}

		if (card > 0) {
			_matchEngine.AddDelay (1.0f);

            bool isHomeTeam = _matchEngine.GetTeam(0) == fouler._squadRef;

            MatchdayEvent_Entry entry;

            if (isHomeTeam)
            {
				entry = Instantiate(_homeEntryPrefab) as MatchdayEvent_Entry;
				entry.transform.SetParent(_homeEventsContainer);
				entry.transform.localScale = Vector3.one;
			}
			else
			{
				entry = Instantiate(_awayEntryPrefab) as MatchdayEvent_Entry;
				entry.transform.SetParent(_awayEventsContainer);
				entry.transform.localScale = Vector3.one;
			}

			if (card == 1) {
				entry.SetEvent (fouler.PlayerName + " " + _matchEngine.GetMatchTimeString (true), _eventIcons[4]);
                PlaySound(MatchSound.YellowCard);
            }		
			else if (card == 2) {
				entry.SetEvent (fouler.PlayerName + " " + _matchEngine.GetMatchTimeString (true), _eventIcons[5]);
                PlaySound(MatchSound.RedCard);
            }
			else if (card == 3) {
				entry.SetEvent (fouler.PlayerName + " " + _matchEngine.GetMatchTimeString (true), _eventIcons[1]);
                PlaySound(MatchSound.RedCard);
            }

           _eventsQueue.Add(entry.gameObject);
		}
    }

    [SerializeField]
    private AudioSource _ambientSound;
    [SerializeField]
    private AudioSource _kickoffSound;
    [SerializeField]
    private AudioSource _shotSound;
    [SerializeField]
    private AudioSource _goalSound;
    [SerializeField]
    private AudioSource _saveSound;
    [SerializeField]
    private AudioSource _missSound;
    [SerializeField]
    private AudioSource _missLongSound;
    [SerializeField]
    private AudioSource _yellowSound;
    [SerializeField]
    private AudioSource _redSound;
    [SerializeField]
    private AudioSource _goodEndHalfSound;
    [SerializeField]
    private AudioSource _badEndHalfSound;
    [SerializeField]
    private AudioSource _penaltyAwardedSound;
    [SerializeField]
    private AudioSource _subSound;

    private bool _isSkipping = false;

    private bool _shootout = false;
    private bool _halfTime = false;

    private void PlaySound(MatchSound sound, ulong delay = 0)
    {
        if (!SoundManager.Get().m_bSFXEnabled)
            return;

        if (!_isSkipping)
        {
            switch (sound)
            {
                default:
                    break;
                case MatchSound.KickOff:
                    _kickoffSound.Play(delay);
                    break;
                case MatchSound.Shot:
                    _shotSound.Play(delay);
                    break;
                case MatchSound.Goal:
                    _goalSound.Play(delay);
                    break;
                case MatchSound.Save:
                    _saveSound.Play(delay);
                    break;
                case MatchSound.Miss:
                    _missSound.Play(delay);
                    break;
                case MatchSound.MissLong:
                    _missLongSound.Play(delay);
                    break;
                case MatchSound.YellowCard:
                    _yellowSound.Play(delay);
                    break;
                case MatchSound.RedCard:
                    _redSound.Play(delay);
                    break;
                case MatchSound.EndHalfGood:
                    _goodEndHalfSound.Play(delay);
                    break;
                case MatchSound.EndHalfBad:
                    _badEndHalfSound.Play(delay);
                    break;
                case MatchSound.PenaltyAwarded:
                    _penaltyAwardedSound.Play(delay);
                    break;
                case MatchSound.Substitution:
                    _subSound.Play(delay);
                    break;
            }
        }
    }

    private void PenaltyShootout()
    {
        _shootout = true;
        _shootoutDisplay.gameObject.SetActive(true);
        _matchEngine.AddDelay(2.0f);
    }

    public void Skip_Pressed()
    {
        if (_halfTime)
        {
            if(!_topInfoPanel.IsActive() && !_topInfoPanel.IsTransitioning())
                _topInfoPanel.BringIn();

            _matchEngine.Resume();
            _actionButton2Text.text = Lox.SkipMatch;
            _halfTime = false;
        }
        else
        {
            if (_matchActive)
            {
                _isSkipping = true;
                _matchEngine.SkipToEnd();
            }
            else
            {
                Dismiss();
                endMatchPanel.BringIn();
            }
        }
    }

    public void MakeChanges_Pressed()
    {
        if (_matchActive)
        {
            _matchEngine.Pause();
            _changesPanel.BringIn();
        }
    }

    private void ClearListeners()
    {
        _matchEngine.MatchUpdated_Event -= MatchUpdated;
        _matchEngine.MatchEnded_Event -= MatchEnded;
        _matchEngine.ShotMade_Event -= ShotMade;
        _matchEngine.Kickoff_Event -= KickOff;
        _matchEngine.EndOfHalf_Event -= EndOfHalf;
        _matchEngine.GoalScored_Event -= GoalScored;
        _matchEngine.FoulEvent -= FoulEvent;
        _matchEngine.SubstitutionEvent -= SubMade;
        _matchEngine.CornerGiven_Event -= CornerGiven;
        _matchEngine.PenaltyShootout_Event -= PenaltyShootout;
    }

    List<GameObject> _eventsQueue = new List<GameObject>();

    private void MatchEnded()
	{
        ClearListeners();
        _isSkipping = false;

        PlaySound(MatchSound.EndHalfGood);

        _matchTimeDisplay.text = _matchEngine.GetMatchTimeString (false);

        for(int i = 0;i < _eventsQueue.Count;i++)
        {
            _eventsQueue[i].SetActive(true);
        }

        _gameOverviewBtn.interactable = false;
        _gameSpeedBtn.interactable = false;

        _eventsQueue.Clear();
        _lastQueueLength = 0;
        _actionButton2Text.text = Lox.Continue;
        _displayPanels[0].PanelBringIn();

        StartCoroutine(DelayedEndPanel());

        _matchActive = false;
	}

    IEnumerator DelayedEndPanel()
    {
        UIManager.Instance.LockInput();
        yield return new WaitForSeconds(1.0f);
        endMatchPanel.BringIn();
        Dismiss();
        UIManager.Instance.UnlockInput();
    }

}
