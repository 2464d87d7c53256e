/*
 * Shows a confirmation popup for club construction in one of two modes: a development confirmation
 * paid from the club's remaining transfer budget, or an expedite request paid in coins. A caller
 * must first choose the mode with SetUpgradeDetails or SetExpediteDetails and then call BringIn,
 * which fills the texts and shows either the _realCosts or the _coinCosts group. PurchasePressed
 * later acts on the same upgrade, cost, job and _isExpedite fields. After a successful purchase it
 * tells the Stadium_Panel to refresh its construction windows, then dismisses itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using T = I2.Loc.ScriptLocalization;

public class FacilitiesUpgradePopUp : BasePanel
{
    public Text titleText;
    public Text upgradeString;
    public Text descString;
    public Text developmentText;
    public Text coinCost;
    public Avatar boardAvatar;
    public NotEnoughFundsPopUp notEnoughFundsPopUp;
    /// <summary>
    /// In expedite mode BringIn sets this to the club's first active job of the chosen type, and
    /// PurchasePressed passes it to the store. BringIn therefore has to run between
    /// SetExpediteDetails and PurchasePressed.
    /// </summary>
    public ConstructionJob job;
    [SerializeField] private Stadium_Panel _stadiumPanel;
    /// <summary>
    /// These four fields are shared by the two setters, BringIn and PurchasePressed. In development
    /// mode cost comes from SetUpgradeDetails. In expedite mode BringIn replaces it with the coin
    /// price, but only when coinCost is assigned.
    /// </summary>
    private ConstructionType upgrade;
    private int upgradeToLevel;
    private int cost;
    private bool _isExpedite;

    /// <summary>
    /// Exactly one of these groups is active after BringIn: _realCosts for development, _coinCosts
    /// for expedite.
    /// </summary>
    public GameObject _realCosts, _coinCosts;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // The texts and the cost are filled only when the panel manager brings the popup in.
        // Otherwise only the base behaviour runs.
        if (calledByManager)
        {
            Club myClub = GameController.Instance.GetMyClub();

            // Without a club, every text and the cost stay as they were.
            if (myClub == null)
                return;

            if (boardAvatar != null)
            {
                boardAvatar.SetFromSeed(Avatar.GetSeedForBoard(myClub));
            }

            // All five cases have the same shape. The expedite branches differ only in the job
            // type, and the stadium branch also uses a different store price ID. The development
            // branches differ only in the upgrade line.
            switch (upgrade)
            {
                case ConstructionType.stadium:
                    
                    if(_isExpedite)
                    {
                        // If no matching job is active, or that job is already expedited, the
                        // method returns before any text, group or cost is touched.
                        job = ConstructionController.GetActiveJobsForClub(myClub.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.stadium);

                        if (job == null || job._expedited)
                            return;

                        if (titleText != null)
                        {
                            titleText.text = T.ExpediteRequest;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = T.The_Board;
                        }

                        if (descString != null)
                        {
                            descString.text = string.Format(T.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);

                        if (coinCost != null)
                        {
                            // The base store price is multiplied by the job's remaining duration,
                            // passed through Utils.RoundToIncrement with an increment of 250, and
                            // truncated to int. This price is what PurchasePressed charges.
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumExpedite) * job.GetRemainingJobDuration(), 250.0f);

                            // The price has a floor of 250. For example, if a nearly finished job
                            // rounds to 0, the popup shows and charges 250.
                            if (cost < 250)
                                cost = 250;

                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = T.DevelopmentConfirmation;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(T.UpgradeStadiumToLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = T.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);

                        // Shows the development cost next to the club's remaining transfer budget,
                        // both formatted by Utils.GetFormattedCurrency. PurchasePressed checks
                        // against that same budget.
                        if (developmentText != null && myClub != null)
                        {
                            developmentText.text = string.Format(T.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
                        }
                    }
                    break;
                // Seating expedites are priced with ConstructionExpedite, not the stadium-specific
                // purchase ID.
                case ConstructionType.seating:

                    if(_isExpedite)
                    {
                        job = ConstructionController.GetActiveJobsForClub(myClub.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.seating);

                        if (job == null || job._expedited)
                            return;

                        if (titleText != null)
                        {
                            titleText.text = T.ExpediteRequest;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = T.The_Board;
                        }

                        if (descString != null)
                        {
                            descString.text = string.Format(T.ExpeditingDevelopmentSpeedUp);
                        }
                        
                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);

                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250.0f);

                            if (cost < 250)
                                cost = 250;

                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = T.DevelopmentConfirmation;
                        }

                        if (upgradeString != null)
                        {
                            // Seating shows the capacity reached at the target level, given the
                            // current stadium tier, rather than the level number.
                            upgradeString.text = string.Format(T.UpgradeSeatingCapacity, Club.GetCapacity(myClub.GetStadiumTier(), upgradeToLevel));
                        }

                        if (descString != null)
                        {
                            descString.text = T.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);

                        if (developmentText != null && myClub != null)
                        {
                            developmentText.text = string.Format(T.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
                        }
                    }
                    break;
                // Facilities, training ground and academy follow the seating pattern and differ
                // only in the job type and the upgrade text.
                case ConstructionType.facilities:

                    if(_isExpedite)
                    {
                        job = ConstructionController.GetActiveJobsForClub(myClub.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.facilities);

                        if (job == null || job._expedited)
                            return;

                        if (titleText != null)
                        {
                            titleText.text = T.ExpediteRequest;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = T.The_Board;
                        }

                        if (descString != null)
                        {
                            descString.text = string.Format(T.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);

                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250.0f);

                            if (cost < 250)
                                cost = 250;

                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = T.DevelopmentConfirmation;
                        }

                        if (upgradeString != null)
                        {
                            // The facilities upgrade text shows the target level number, as do the
                            // training ground and academy texts.
                            upgradeString.text = string.Format(T.UpgradeStadiumFacilitiesLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = T.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);

                        if (developmentText != null && myClub != null)
                        {
                            developmentText.text = string.Format(T.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
                        }
                    }
                    break;
                case ConstructionType.trainingGround:

                    if(_isExpedite)
                    {
                        job = ConstructionController.GetActiveJobsForClub(myClub.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.trainingGround);

                        if (job == null || job._expedited)
                            return;

                        if (titleText != null)
                        {
                            titleText.text = T.ExpediteRequest;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = T.The_Board;
                        }

                        if (descString != null)
                        {
                            descString.text = string.Format(T.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);

                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250.0f);

                            if (cost < 250)
                                cost = 250;

                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = T.DevelopmentConfirmation;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(T.UpgradeTrainingGroundLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = T.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);

                        if (developmentText != null && myClub != null)
                        {
                            developmentText.text = string.Format(T.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
                        }
                    }
                    break;
                case ConstructionType.academy:

                    if(_isExpedite)
                    {
                        job = ConstructionController.GetActiveJobsForClub(myClub.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.academy);

                        if (job == null || job._expedited)
                            return;

                        if (titleText != null)
                        {
                            titleText.text = T.ExpediteRequest;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = T.The_Board;
                        }

                        if (descString != null)
                        {
                            descString.text = string.Format(T.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);

                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250.0f);

                            if (cost < 250)
                                cost = 250;

                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = T.DevelopmentConfirmation;
                        }

                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(T.UpgradeAcademyLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = T.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);

                        if (developmentText != null && myClub != null)
                        {
                            developmentText.text = string.Format(T.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Stores the target level, type and budget cost for a development purchase. Setting
    /// _isExpedite to false makes BringIn take the development branch.
    /// </summary>
    public void SetUpgradeDetails(ConstructionType upgradeType, int stadiumLevel, int totalCost, bool isForExpedite = false)
    {
        upgradeToLevel = stadiumLevel;
        upgrade = upgradeType;
        cost = totalCost;
        _isExpedite = false;
    }

    /// <summary>
    /// Only the type and the mode are set here. The price and the job are found later in BringIn,
    /// so upgradeToLevel keeps its earlier value.
    /// </summary>
    public void SetExpediteDetails(ConstructionType upgradeType)
    {
        upgrade = upgradeType;
        _isExpedite = true;
    }

    /// <summary>
    /// Charges for the mode chosen by the last setter call, using the cost and job left by BringIn.
    /// </summary>
    public void PurchasePressed()
    {
        Club myClub = GameController.Instance.GetMyClub();

        if (_isExpedite)
        {
            // On success the stadium panel rescans its active jobs and the popup closes. On
            // failure the buy-coins panel opens and this popup stays open.
            if(StoreManager.PurchaseExpeditedConstruction(job, cost))
            {
                _stadiumPanel.UpdateConstructionDisplays();
                Dismiss();
            }
            else
            {
                PanelManager.Instance.ShowBuyCoinsPanel(true);
            }
        }
        else
        {
            // The comparison is strict, so a cost equal to the budget is allowed. For example,
            // with a budget of 500,000, a cost of 500,000 goes ahead.
            if (cost > myClub._financeController.GetRemainingTransferBudget())
            {
                // This popup closes before the not-enough-funds popup appears, so the two are
                // never shown together. Nothing is spent.
                Dismiss();
                notEnoughFundsPopUp.BringIn();
            }
            else
            {
                // Funds are deducted before the job is created. The Stadium_Panel's JobStarted
                // then refreshes the funds label.
                myClub._financeController.SpendDevFunds(cost);

                // Seating passes how many tiers the job jumps. For example, going from tier 2 to
                // target 5 passes 3. Every other type passes 1. The level is cast to sbyte for the
                // job.
                if(upgrade == ConstructionType.seating)
                {
                    _stadiumPanel.JobStarted(ConstructionController.BeginNewConstructionJob(myClub, upgrade, (sbyte)upgradeToLevel, cost, false, upgradeToLevel - myClub.GetSeatingTier()));
                }
                else
                {
                    _stadiumPanel.JobStarted(ConstructionController.BeginNewConstructionJob(myClub, upgrade, (sbyte)upgradeToLevel, cost, false, 1));
                }

                Dismiss();
            }
        }
    }
}
