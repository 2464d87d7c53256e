/*
 * Lets the player choose a target seating tier above the current one, up to 5, with increase and
 * decrease buttons. It previews the cost, duration and new capacity, then asks the parent
 * `Stadium_Panel` to start the upgrade. `_potentialTier` persists across `UpdateStatus` calls, and
 * every change to it is reported through `OnSeatingChange`. `UpdateStatus` stores the club before
 * `UpdateText`, which reads `_club`. When a construction job is passed in, a progress view
 * replaces the picker.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class SeatingWindow : MonoBehaviour
{
    [SerializeField]
    private SegmentedProgressBar _progressBar;
    [SerializeField]
    private Text _costText;
    [SerializeField]
    private Text _durationText;
    [SerializeField]
    private Text _currentCapacityText;
    [SerializeField]
    private Text _newCapacityText;
    [SerializeField]
    private Button _upgradeButton, _increaseButton, _decreaseButton;
    /// <summary>
    /// `_currentTier` is reread from the club on each update. `_potentialTier` is the chosen
    /// target; it starts at 0 and is kept between calls.
    /// </summary>
    private int _currentTier, _potentialTier;
    private Club _club;
    [SerializeField]
    private Stadium_Panel _parentPanel;
    private ConstructionJob _activeJob;
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;
    [SerializeField]
    private GameObject _regularDisplay;

    public void UpdateStatus(Club club, ConstructionJob activeJob = null)
    {
        _club = club;
        _currentTier = club.GetSeatingTier();
        // The target is raised so it is never below the current tier; for example, current 3 with
        // target 2 becomes 3, while an earlier pick of 4 stays 4.
        if (_potentialTier < _currentTier)
            _potentialTier = _currentTier;
        _activeJob = activeJob;
        if (activeJob == null)
        {
            if (!_regularDisplay.activeSelf)
                _regularDisplay.SetActive(true);
            if (_constructionDisplay.gameObject.activeSelf)
                _constructionDisplay.gameObject.SetActive(false);
            // For example, current 2 with target 4 lights segments 0 and 1 as active and segments
            // 2 and 3 as potential.
            _progressBar.SetProgress(_currentTier, _potentialTier);
            _currentCapacityText.text = string.Format(ScriptLocalization.CurrentCapacityAmount, _club.GetCapacity(false).ToString("#,#"));
            UpdateText();
            // Decrease and upgrade are enabled only when a target above the current tier is
            // selected.
            if(_potentialTier > _currentTier)
            {
                _decreaseButton.interactable = true;
                _upgradeButton.interactable = true;
            }
            else
            {
                _decreaseButton.interactable = false;
                _upgradeButton.interactable = false;
            }
            // Tier 5 is the highest target, so increase is disabled there.
            if(_potentialTier < 5)
            {
                _increaseButton.interactable = true;
            }
            else
            {
                _increaseButton.interactable = false;
            }
        }
        else
            DisplayConstructionView();
    }

    private void UpdateText()
    {
        if (_potentialTier > _currentTier)
        {
            _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(_club.GetSeatingUpgradeCost(_potentialTier)));
            // The stadium tier and the number of tiers added are passed; for example, current 2
            // with target 4 passes 2.
            _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.seating, _potentialTier, false, _club.GetStadiumTier(), _potentialTier - _currentTier) / 7);
            // The new capacity comes from the static capacity lookup using the stadium tier and
            // the target seating tier.
            _newCapacityText.text = string.Format(ScriptLocalization.NewCapacityAmount, Club.GetCapacity(_club.GetStadiumTier(), _potentialTier).ToString("#,#"));
        }
        else
        {
            _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, ScriptLocalization.NotApplicable);
            _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ScriptLocalization.NotApplicable);
            _newCapacityText.text = string.Format(ScriptLocalization.NewCapacityAmount, ScriptLocalization.NotApplicable);
        }
    }

    /// <summary>
    /// Raises the target by one, up to 5, then updates the bar and texts, notifies the parent, and
    /// re-enables decrease.
    /// </summary>
    public void IncreasePressed()
    {
        if(_potentialTier < 5)
        {
            _potentialTier++;
            _upgradeButton.interactable = true;
            _progressBar.SetProgress(_currentTier, _potentialTier);
            _parentPanel.OnSeatingChange(_potentialTier);
            UpdateText();
            if (!_decreaseButton.interactable)
                _decreaseButton.interactable = true;
        }
        // Checked after the step, so reaching 5, or already being at 5, disables increase.
        if(_potentialTier >= 5)
        {
            _increaseButton.interactable = false;
        }
    }

    /// <summary>
    /// Lowers the target by one but never below the current tier.
    /// </summary>
    public void DecreasePressed()
    {
        if(_potentialTier > _currentTier)
        {
            _potentialTier--;
            _progressBar.SetProgress(_currentTier, _potentialTier);
            UpdateText();
            _parentPanel.OnSeatingChange(_potentialTier);
            if (!_increaseButton.interactable)
                _increaseButton.interactable = true;
        }
        // Once the target equals the current tier, there is nothing left to upgrade, so decrease
        // and upgrade are both disabled.
        if(_potentialTier <= _currentTier)
        {
            _decreaseButton.interactable = false;
            _upgradeButton.interactable = false;
        }
    }

    private void DisplayConstructionView()
    {
        if (_regularDisplay.activeSelf)
            _regularDisplay.SetActive(false);
        if (!_constructionDisplay.gameObject.activeSelf)
            _constructionDisplay.gameObject.SetActive(true);
        // Uses the same weeks-or-days rule as the other windows; for example, 42 days shows 7
        // weeks.
        int n = _activeJob.GetRemainingJobDuration();
        var progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;
        if (n > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (n / 7) + 1);
        }
        else { _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, n); }
        _constructionDisplay.progressBar.value = progress;
        _constructionDisplay.percentComplete.text = (progress * 100).ToString("00") + "%";
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }

    /// <summary>
    /// Sends the selected target without checking it here. The upgrade button's interactable state
    /// is what limits this to targets above the current tier.
    /// </summary>
    public void UpgradePressed()
    {
        _parentPanel.OnUpgradeSeating(_potentialTier);
    }
}
