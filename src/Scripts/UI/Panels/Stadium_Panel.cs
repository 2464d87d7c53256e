/*
 * Runs the stadium and training-ground management screen. On open it reads the player's club and
 * fills the ground name, capacity, tier segments and available funds. It also sorts the club's
 * active construction jobs by type into five fields, and those fields decide which windows show
 * and whether stadium upgrades are allowed. While a stadium job runs, the facilities and seating
 * windows are hidden and a stadium construction view replaces them. Upgrade and expedite buttons
 * go through the shared FacilitiesUpgradePopUp, which calls back JobStarted or
 * UpdateConstructionDisplays after a purchase. Update slides and cross-fades between the two
 * action areas while input is locked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using T = I2.Loc.ScriptLocalization;

public class Stadium_Panel : BasePanel
{
    public Text location;
    public Text capacitySmall;
    public Text developmentBudgetRemaining;
    public FacilitiesUpgradePopUp facilitiesUpgradePopUp;

    public enum ActiveDisplay
    {
        Stadium = 0,
        TrainingGround
    }

    /// <summary>
    /// During a switch this holds the display being left. It flips only when the tween ends.
    /// </summary>
    private ActiveDisplay _activeDisplay;

    /// <summary>
    /// Index 0 is the stadium-side area and index 1 the training-ground side, so at least two
    /// entries are needed.
    /// </summary>
    public CanvasGroup[] _actionAreas;
    public RectTransform _scrollView;
    /// <summary>
    /// Length of the switch tween in seconds, because Update adds Time.deltaTime to the elapsed
    /// time.
    /// </summary>
    [SerializeField] private float _switchLength = 0.3f;

    private bool _switching;
    private float _tweenDuration;

    [SerializeField] private StadiumDisplayController _stadDisplay;
    [SerializeField] private TrainingGroundDisplayController _tgDisplay;

    [SerializeField] private Image[] _stadiumTierDisplay;
    [SerializeField] private Sprite _activeSegment, _inactiveSegment;
    [SerializeField] private Text _stadiumTierText;
    [SerializeField] private Button[] _upgradeStadiumBtns;
    [SerializeField] private FacilitiesWindow _facilitiesWindow;
    [SerializeField] private SeatingWindow _seatingWindow;
    [SerializeField] private TrainingWindow _trainingWindow;
    [SerializeField] private AcademyWindow _academyWindow;
    [SerializeField] private StadiumConstructionView _stadiumView;

    public ClubBadge badge;

    private Club myClub;
    private ConstructionJob _activeFacilitiesJob;
    private ConstructionJob _activeStadiumJob;
    private ConstructionJob _activeSeatingJob;
    private ConstructionJob _activeTGJob;
    private ConstructionJob _activeAcademyJob;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            myClub = GameController.Instance.GetMyClub();

            if (myClub != null)
            {
                int stadTier = myClub.GetStadiumTier();

                _stadDisplay.UpdateStadium(myClub);
                _tgDisplay.UpdateDisplay(myClub.TrainingLevel, myClub.YouthLevel);

                location.text = myClub.GetGroundName();

                // The "#,#" format adds group separators, so a capacity of 45000 shows as "45,000"
                // in cultures that use commas.
                string capacityString = myClub.GetCapacity().ToString("#,#");
                capacitySmall.text = string.Format(T.CapacityWithAmount, capacityString);

                UpdateDisplayData();

                // The first stadTier images are lit. For example, tier 3 with six images lights
                // images 0–2 and dims 3–5.
                for (int i = 0; i < _stadiumTierDisplay.Length; i++)
                {
                    if (i < stadTier)
                    {
                        _stadiumTierDisplay[i].sprite = _activeSegment;
                    }
                    else
                    {
                        _stadiumTierDisplay[i].sprite = _inactiveSegment;
                    }
                }

                _stadiumTierText.text = stadTier.ToString();

                // This must run before the window choice below, because it fills the active-job
                // fields used there.
                UpdateActiveBuilds();

                if(_activeStadiumJob != null)
                {
                    _stadiumView.UpdateStatus(_activeStadiumJob);
                    _facilitiesWindow.gameObject.SetActive(false);
                    _seatingWindow.gameObject.SetActive(false);
                    _stadiumView.gameObject.SetActive(true);
                }
                else
                {
                    _facilitiesWindow.gameObject.SetActive(true);
                    _seatingWindow.gameObject.SetActive(true);
                    _stadiumView.gameObject.SetActive(false);

                    _facilitiesWindow.UpdateStatus(myClub, _activeFacilitiesJob);
                    _seatingWindow.UpdateStatus(myClub, _activeSeatingJob);
                }
                
                _trainingWindow.UpdateStatus(myClub, _activeTGJob);
                _academyWindow.UpdateStatus(myClub, _activeAcademyJob);

                if (badge != null)
                {
                    badge.SetBadge(myClub);
                }
            }
        }
    }

    /// <summary>
    /// Clears all five job fields and rescans the club's active jobs. If two jobs share a type, an
    /// error is logged and the later one in the list is kept.
    /// </summary>
    private void UpdateActiveBuilds()
    {
        List<ConstructionJob> currentJobs = ConstructionController.GetActiveJobsForClub(myClub.ClubID);

        _activeFacilitiesJob = null;
        _activeStadiumJob = null;
        _activeSeatingJob = null;
        _activeTGJob = null;
        _activeAcademyJob = null;

        for (int i = 0; i < currentJobs.Count; i++)
        {
            switch (currentJobs[i]._jobType)
            {
                case ConstructionType.stadium:
                    if (_activeStadiumJob != null)
                        Debug.LogError(T.MultipleBuildingJobsOfSameTypeActive);

                    _activeStadiumJob = currentJobs[i];
                    break;
                case ConstructionType.seating:
                    if (_activeSeatingJob != null)
                        Debug.LogError(T.MultipleBuildingJobsOfSameTypeActive);

                    _activeSeatingJob = currentJobs[i];
                    break;
                case ConstructionType.facilities:
                    if (_activeFacilitiesJob != null)
                        Debug.LogError(T.MultipleBuildingJobsOfSameTypeActive);

                    _activeFacilitiesJob = currentJobs[i];
                    break;
                case ConstructionType.trainingGround:
                    if (_activeTGJob != null)
                        Debug.LogError(T.MultipleBuildingJobsOfSameTypeActive);

                    _activeTGJob = currentJobs[i];
                    break;
                case ConstructionType.academy:
                    if (_activeAcademyJob != null)
                        Debug.LogError(T.MultipleBuildingJobsOfSameTypeActive);

                    _activeAcademyJob = currentJobs[i];
                    break;
            }
        }

        // Stadium upgrade buttons can be used only when no stadium job is running and the tier is
        // below 6. For example, tier 6 with no job still disables them.
        if (_activeStadiumJob == null && myClub.GetStadiumTier() < 6)
        {
            for (int i = 0; i < _upgradeStadiumBtns.Length; i++)
            {
                _upgradeStadiumBtns[i].interactable = true;
            }
        }
        else
        {
            for (int i = 0; i < _upgradeStadiumBtns.Length; i++)
            {
                _upgradeStadiumBtns[i].interactable = false;
            }
        }
    }

    private void UpdateDisplayData()
    {
        developmentBudgetRemaining.text = string.Format(T.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
    }

    /// <summary>
    /// Advances a switch started by SwitchDisplay, once per frame while the panel is active.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (IsActive())
        {
            if (_switching)
            {
                // Elapsed time is clamped to _switchLength, so the last frame lands exactly on
                // progress 1 and ends the switch.
                _tweenDuration += Time.deltaTime;
                if (_tweenDuration > _switchLength)
                {
                    _tweenDuration = _switchLength;
                    _switching = false;
                }

                float progressPercent = Tweener.Tween(Tweener.Type.None, _tweenDuration, 0f, 1f, _switchLength);

                switch (_activeDisplay)
                {
                    case ActiveDisplay.Stadium:
                        // The scroll view moves 627.1 units, from −313.55 to +313.55 when leaving
                        // Stadium and the reverse when leaving TrainingGround. At progress 0.5 it
                        // sits at 0.
                        _scrollView.anchoredPosition = new Vector2(-313.55f + (progressPercent * 627.1f), 0f);
                        // In the first half the outgoing area fades out, so progress 0.25 gives
                        // alpha 0.5. In the second half the incoming area is switched on and fades
                        // in, so progress 0.75 gives alpha 0.5.
                        if (progressPercent < 0.5f)
                        {
                            progressPercent *= 2f;
                            _actionAreas[0].alpha = 1f - progressPercent;
                        }
                        else
                        {
                            if (!_actionAreas[1].gameObject.activeSelf)
                            {
                                _actionAreas[1].gameObject.SetActive(true);
                            }

                            progressPercent = 2f * (progressPercent - 0.5f);
                            _actionAreas[1].alpha = progressPercent;
                        }
                        break;
                    case ActiveDisplay.TrainingGround:
                        _scrollView.anchoredPosition = new Vector2(313.55f - (progressPercent * 627.1f), 0f);
                        if (progressPercent < 0.5f)
                        {
                            progressPercent *= 2f;
                            _actionAreas[1].alpha = 1f - progressPercent;
                        }
                        else
                        {
                            if (!_actionAreas[0].gameObject.activeSelf)
                            {
                                _actionAreas[0].gameObject.SetActive(true);
                            }

                            progressPercent = 2f * (progressPercent - 0.5f);
                            _actionAreas[0].alpha = progressPercent;
                        }
                        break;
                }

                // Once the tween ends, input is unlocked, the faded-out area is deactivated, and
                // _activeDisplay flips to the side now shown.
                if (!_switching)
                {
                    UIManager.Instance.UnlockInput();

                    if (_activeDisplay == ActiveDisplay.Stadium)
                    {
                        _actionAreas[0].gameObject.SetActive(false);
                        _activeDisplay = ActiveDisplay.TrainingGround;
                    }
                    else
                    {
                        _actionAreas[1].gameObject.SetActive(false);
                        _activeDisplay = ActiveDisplay.Stadium;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by the popup with the newly created job. Only the window for that job's type is
    /// updated, with no rescan of active jobs. The funds label is refreshed because the popup has
    /// just spent development funds.
    /// </summary>
    public void JobStarted(ConstructionJob job)
    {
        switch(job._jobType)
        {
            case ConstructionType.stadium:
                _stadiumView.UpdateStatus(job);
                _facilitiesWindow.gameObject.SetActive(false);
                _seatingWindow.gameObject.SetActive(false);
                _stadiumView.gameObject.SetActive(true);
                break;
            case ConstructionType.seating:
                _seatingWindow.UpdateStatus(myClub, job);
                break;
            case ConstructionType.facilities:
                _facilitiesWindow.UpdateStatus(myClub, job);
                break;
            case ConstructionType.trainingGround:
                _trainingWindow.UpdateStatus(myClub, job);
                break;
            case ConstructionType.academy:
                _academyWindow.UpdateStatus(myClub, job);
                break;
        }

        UpdateDisplayData();
    }

    /// <summary>
    /// Rescans active jobs and applies the same window choice as BringIn. The popup calls this
    /// after a successful expedite.
    /// </summary>
    public void UpdateConstructionDisplays()
    {
        UpdateActiveBuilds();

        if (_activeStadiumJob != null)
        {
            _stadiumView.UpdateStatus(_activeStadiumJob);
            _facilitiesWindow.gameObject.SetActive(false);
            _seatingWindow.gameObject.SetActive(false);
            _stadiumView.gameObject.SetActive(true);
        }
        else
        {
            _facilitiesWindow.gameObject.SetActive(true);
            _seatingWindow.gameObject.SetActive(true);
            _stadiumView.gameObject.SetActive(false);

            _facilitiesWindow.UpdateStatus(myClub, _activeFacilitiesJob);
            _seatingWindow.UpdateStatus(myClub, _activeSeatingJob);
        }

        _trainingWindow.UpdateStatus(myClub, _activeTGJob);
        _academyWindow.UpdateStatus(myClub, _activeAcademyJob);
    }

    /// <summary>
    /// Presses during a running switch are ignored. Input stays locked until Update finishes the
    /// tween.
    /// </summary>
    public void SwitchDisplay()
    {
        if (!_switching)
        {
            _switching = true;
            _tweenDuration = 0f;
            UIManager.Instance.LockInput();
        }
    }

    /// <summary>
    /// Passes a previewed seating tier to the stadium display without starting any job.
    /// </summary>
    public void OnSeatingChange(int potentialTier)
    {
        _stadDisplay.OverrideSeatingLevel(potentialTier);
    }

    /// <summary>
    /// After the rescan the stadium view is shown only if a stadium job now exists. Otherwise the
    /// only visible change is the upgrade buttons' interactable state.
    /// </summary>
    public void OnUpgradeStadium()
    {
        UpdateActiveBuilds();

        if (_activeStadiumJob != null)
        {
            _stadiumView.UpdateStatus(_activeStadiumJob);
            _facilitiesWindow.gameObject.SetActive(false);
            _seatingWindow.gameObject.SetActive(false);
            _stadiumView.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// GetSeatingUpgradeDetails returns two amounts. The popup is given overSeatingCost, and the
    /// other value is not used here.
    /// </summary>
    public void OnUpgradeSeating(int targetLevel)
    {
        int cost, overSeatingCost;
        myClub.GetSeatingUpgradeDetails(targetLevel, out cost, out overSeatingCost);
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.seating, targetLevel, overSeatingCost);
        facilitiesUpgradePopUp.BringIn();
    }

    /// <summary>
    /// The target is always one level above the club's current training level.
    /// </summary>
    public void OnUpgradeTrainingGround()
    {
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.trainingGround, myClub.TrainingLevel + 1, myClub.GetTrainingGroundUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnUpgradeAcademy()
    {
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.academy, myClub.YouthLevel + 1, myClub.GetAcademyUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnUpgradeFacilities()
    {
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.facilities, myClub.FacilitiesLevel + 1, myClub.GetFacilitiesUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    /// <summary>
    /// Expedite handlers pass only the type. The popup finds the matching active job and its price
    /// in BringIn.
    /// </summary>
    public void OnExpediteStadium()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.stadium);
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnExpediteFacilities()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.facilities);
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnExpediteSeating()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.seating);
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnExpediteTrainingGround()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.trainingGround);
        facilitiesUpgradePopUp.BringIn();
    }

    public void OnExpediteAcademy()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.academy);
        facilitiesUpgradePopUp.BringIn();
    }
}
