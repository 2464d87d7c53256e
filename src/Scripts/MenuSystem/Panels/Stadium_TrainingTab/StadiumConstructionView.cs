/*
 * Shows the progress of an active stadium construction job and lets the player expedite it with a
 * currency purchase. `UpdateStatus` stores the job and fills the progress view. `Expedite_Pressed`
 * reuses the stored job to redraw after a successful purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StadiumConstructionView : MonoBehaviour
{
    [SerializeField]
    private Button _upgradeButton;
    private ConstructionJob _activeJob;
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;

    public void UpdateStatus(ConstructionJob activeJob = null)
    {
        // The job must be non-null; it is read immediately despite the null default.
        _activeJob = activeJob;

        if (!_constructionDisplay.gameObject.activeSelf)
            _constructionDisplay.gameObject.SetActive(true);
        int n = _activeJob.GetRemainingJobDuration();
        var progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;
        if (n > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (n / 7) + 1);
        }
        else { _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, n); }
        _constructionDisplay.progressBar.value = progress;
        _constructionDisplay.percentComplete.text = (progress * 100).ToString("00") + "%";
        // The upgrade and expedite buttons are both disabled once the job is expedited.
        _upgradeButton.interactable = !_activeJob._expedited;
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }

    public void Expedite_Pressed()
    {
        // On a successful purchase, the view is redrawn from the same job. On failure, nothing on
        // this view changes.
        if (_activeJob._expedited == false)
        {
            bool newbuy = StoreManager.MakeCurrencyPurchase(StoreManager.GetPurchaseData(StoreManager.PurchaseID.StadiumExpedite));
            if (newbuy == true)
            {
                UpdateStatus(_activeJob);
            }
        }
    }
}
