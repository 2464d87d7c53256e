/*
 * Post-match results screen. Awake shows the results, labels the competition of today's fixture
 * and hides the press conference, while Start begins loading the hub scene in the background with
 * activation held back. The game is saved after the load starts, and the continue button appears
 * once loading reaches 0.9. Continuing either activates the loaded scene directly, for
 * one-character competition IDs, or opens the press conference first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class PMResults_Panel : BasePanel
{
    [SerializeField]
    private CompetitionBadge _compBadge;

    [SerializeField]
    private Text _competitionText;

    [SerializeField]
    private FixtureList _fixtureList;

    [SerializeField]
    private GameObject _continueButton;

    [SerializeField]
    private PMLeagueTable_Panel _leaguetables;

    [SerializeField]
    private PMPressConference_Panel _pressConfPanel;

    [SerializeField]
    private NewsBar scoreBar;

    [SerializeField]
    private PMPressConference_Panel _pressConference;

    [SerializeField]
    private GameObject _resultsList;
    [SerializeField]
    private GameObject[] _resultsButtons;

    [SerializeField]
    private GameObject[] _conferenceButtons;

    [SerializeField]
    private GameObject managerBtn;

    /// <summary>
    /// Load replaces this with the SceneManager operation, and LoadScene sets activation on
    /// whatever this holds at that moment.
    /// </summary>
    AsyncOperation async = new AsyncOperation();

    public override void Awake()
    {
        base.Awake();
        ShowResults(true);

        Fixture fixture = GameController.Instance.GetTodaysFixture();
        _compBadge.SetCompetition(fixture.CompetitionID);
        _competitionText.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);
        // The round name is added only for IDs longer than 3 characters and not exactly 5, so
        // lengths 4 and 6 get it and length 5 does not.
        if (fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
        {
            _competitionText.text += " - " + CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round);
        }
        _fixtureList.SetCompetitionID(fixture.CompetitionID);

        if (scoreBar != null)
        {
            scoreBar.Startup();
        }

        if (_leaguetables != null)
        {
            _leaguetables.PMLeagueTableBringIn();
        }

        ShowConference(false);
    }

    private void Start()
    {
        StartCoroutine(Load());
    }

    public void ContinuePressed()
    {
        // One-character competition IDs skip the press conference and go straight to the hub
        // scene.
        if (GameController.Instance.GetTodaysFixture().CompetitionID.Length == 1)
        {
            LoadScene();
            return;
        }

        // ContinuePressed drives _pressConfPanel, whereas OnGoToPressConference uses the separate
        // _pressConference field.
        _pressConfPanel.SetNextTeam(true);
        _pressConfPanel.ConferenceBringIn();
    }

    public void LoadScene()
    {
        // Allowing activation lets the held scene switch; if this is called before loading is
        // done, the switch happens once it finishes.
        if (async != null) async.allowSceneActivation = true;
    }

    private IEnumerator<AsyncOperation> Load()
    {
        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
        if (DataManager.IsLandscape())
            async = SceneManager.LoadSceneAsync("Game Hub");
        else
            async = SceneManager.LoadSceneAsync("Game Hub Port");
        // Activation is held back so the scene does not switch before the player continues.
        async.allowSceneActivation = false;
        yield return null;
        // The save runs a frame after the load starts.
        DataManager.Instance.SaveGame();
        yield return null;

        // With activation disabled, Unity stops progress at 0.9, so this waits until everything
        // except activation is done.
        while (async.progress < 0.9f)
        {
            yield return null;
        }
        _continueButton.SetActive(true);
    }

    public void OnGoToPressConference()
    {
        ShowResults(false);
        _pressConference.SetNextTeam(true);
        _pressConference.ConferenceBringIn();
        ShowConference(true);
    }

    private void ShowResults(bool show)
    {
        if(_resultsButtons != null)
        {
            for(int i = 0; i < _resultsButtons.Length; i++)
            {
                if(_resultsButtons[i] != null)
                {
                    // For the "F" competition, results button 1 is always hidden whatever show is.
                    if (i == 1 && GameController.Instance.GetTodaysFixture().CompetitionID.Equals("F"))
                    {
                        _resultsButtons[i].SetActive(false);
                    }
                    else
                    {
                        _resultsButtons[i].SetActive(show);
                    }
                    
                }
            }
        }

        _resultsList.SetActive(show);
    }

    private void ShowConference(bool show)
    {
        if (_conferenceButtons != null)
        {
            for (int i = 0; i < _conferenceButtons.Length; i++)
            {
                if (_conferenceButtons[i] != null)
                {
                    _conferenceButtons[i].SetActive(show);
                }
            }
        }

        // This toggles _pressConference's own object along with the conference buttons.
        _pressConference.gameObject.SetActive(show);
    }
}
