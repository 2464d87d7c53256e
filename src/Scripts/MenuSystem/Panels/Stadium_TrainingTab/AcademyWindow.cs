/*
 * Fills the academy upgrade window from a `Club`, or shows construction progress when a job is
 * passed. The academy (`YouthLevel`) can be upgraded only below level 6 and only while it is below
 * the training level. That pairs with the training window's rule that training is upgraded only
 * when equal to the academy. `DisplayConstructionView` depends on `UpdateStatus` having stored a
 * non-null `_activeJob`.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class AcademyWindow : MonoBehaviour
{
    [SerializeField]
    private SegmentedProgressBar _progressBar;
    [SerializeField]
    private Text _costText;
    [SerializeField]
    private Text _durationText;
    [SerializeField]
    private Button _upgradeButton;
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
            if (!_regularDisplay.activeSelf)
                _regularDisplay.SetActive(true);
            if (_constructionDisplay.gameObject.activeSelf)
                _constructionDisplay.gameObject.SetActive(false);
            // For example, youth 2 with training 3 is upgradable, while youth 3 with training 3 is
            // not.
            if (club.YouthLevel < 6 && club.YouthLevel < club.TrainingLevel)
            {
                _progressBar.SetProgress(club.YouthLevel, club.YouthLevel + 1);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(club.GetAcademyUpgradeCost()));
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.academy, club.YouthLevel + 1, false, 1, 1) / 7);
                _upgradeButton.interactable = true;
            }
            else
            {
                _progressBar.SetProgress(club.YouthLevel);
                // Level 6 reads fully upgraded, and equal levels ask for the training ground
                // first. Any other blocked case leaves the cost text from the previous call.
                if (club.YouthLevel == 6)
                    _costText.text = ScriptLocalization.FullyUpgraded;
                else if (club.TrainingLevel == club.YouthLevel)
                    _costText.text = ScriptLocalization.MustUpgradeTrainingGroundFirst;
                // Cleared rather than showing not applicable, unlike the facilities window.
                _durationText.text = "";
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
        // Remaining days drive the duration text, while the days passed over the job length drive
        // the slider and percentage.
        int n = _activeJob.GetRemainingJobDuration();
        var progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;
        // For example, 29 days shows 5 weeks (29 / 7 = 4, plus 1), while 14 days shows "14" days.
        if (n > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (n / 7) + 1);
        }
        else { _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, n); }
        _constructionDisplay.progressBar.value = progress;
        _constructionDisplay.percentComplete.text = (progress * 100).ToString("00") + "%";
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
}
