/*
 * Fills the facilities upgrade window from a `Club`, switching between a regular view and a
 * construction-progress view. The switch depends on whether a job is passed in. With no job, an
 * upgrade is offered only while the facilities level is below the stadium tier, and the window
 * shows cost, duration in weeks, and current versus next matchday revenue per head. With a job,
 * `DisplayConstructionView` reads the stored `_activeJob`, so `UpdateStatus` must store it first.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FacilitiesWindow : MonoBehaviour
{
    [SerializeField]
    private SegmentedProgressBar _progressBar;
    [SerializeField]
    private Text _costText;
    [SerializeField]
    private Text _durationText;
    [SerializeField]
    private Text _currentRphText;
    [SerializeField]
    private Text _newRphText;
    [SerializeField]
    private Button _upgradeButton;
    /// <summary>
    /// Overwritten on every `UpdateStatus` call, so it is null whenever the regular view is shown.
    /// </summary>
    private ConstructionJob _activeJob;
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;
    [SerializeField]
    private GameObject _regularDisplay;

    public void UpdateStatus(Club club, ConstructionJob activeJob = null)
    {
        _activeJob = activeJob;
        if (activeJob == null)
        {
            // Each object is toggled only when its state differs from the wanted one.
            if (!_regularDisplay.activeSelf)
                _regularDisplay.SetActive(true);
            if (_constructionDisplay.gameObject.activeSelf)
                _constructionDisplay.gameObject.SetActive(false);
            // The stadium tier caps facilities; for example, level 2 at stadium tier 3 lights two
            // segments plus one potential segment.
            if (club.FacilitiesLevel < club.GetStadiumTier())
            {
                _progressBar.SetProgress(club.FacilitiesLevel, club.FacilitiesLevel + 1);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(club.GetFacilitiesUpgradeCost()));
                // The default job duration for the next level is divided by 7 to show weeks.
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.facilities, club.FacilitiesLevel + 1, false, 1, 1) / 7);
                _currentRphText.text = string.Format(ScriptLocalization.CurrentAverageRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead()));
                _newRphText.text = string.Format(ScriptLocalization.EstimatedNewRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead(club.FacilitiesLevel + 1)));
                _upgradeButton.interactable = true;
            }
            else
            {
                // At the cap, only the current segments are lit, cost, duration and new revenue
                // read not applicable, and the button is disabled.
                _progressBar.SetProgress(club.FacilitiesLevel);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, ScriptLocalization.NotApplicable);
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ScriptLocalization.NotApplicable);
                _currentRphText.text = string.Format(ScriptLocalization.CurrentAverageRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead()));
                _newRphText.text = string.Format(ScriptLocalization.EstimatedNewRevPerHeadAmount, ScriptLocalization.NotApplicable);
                _upgradeButton.interactable = false;
            }
        }
        else
            DisplayConstructionView();
    }

    private void DisplayConstructionView()
    {
        if (_regularDisplay.activeSelf)
            _regularDisplay.SetActive(false);
        if (!_constructionDisplay.gameObject.activeSelf)
            _constructionDisplay.gameObject.SetActive(true);
        int n = _activeJob.GetRemainingJobDuration();
        // The float casts keep the ratio fractional; integer division would give 0 until the job
        // finished.
        var progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;
        // Over 28 days is shown in weeks as n / 7 + 1 with integer division; for example, 30 days
        // shows 5 weeks and 35 shows 6. 28 days or fewer shows plain days.
        if (n > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (n / 7) + 1);
        }
        else { _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, n); }
        _constructionDisplay.progressBar.value = progress;
        // The "00" format gives at least two digits; for example, 0.05 shows "05%" and 0.456 shows
        // "46%".
        _constructionDisplay.percentComplete.text = (progress * 100).ToString("00") + "%";
        // Once the job is expedited, the expedite button stays disabled.
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
}
