/*
 * A shop button that previews one purchasable item and opens the shared PurchasePopup for it. In
 * Start it registers its click handler and fills its optional description and price labels from
 * StoreManager. On click it maps its own PopupTypes value to the matching StoreManager.PurchaseID,
 * configures the pop-up with SetPurchaseType and then calls BringIn. PopupTypes is a separate enum
 * from PurchaseID, so both switches match items case by case by name. SquadRehab is the one name
 * that differs, mapping to SquadRehabilitation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a Button automatically when this component is added, so GetComponent in Start
/// normally finds one.
/// </summary>
[RequireComponent(typeof(Button))]
public class PurchasePopup_Button : MonoBehaviour
{

    /// <summary>
    /// Unity saves _purchaseType as the member's integer value, so inserting or reordering members
    /// here changes which item existing buttons in scenes point to.
    /// </summary>
    public enum PopupTypes
    {
        FitnessCamp,
        MoraleCamp,
        LuxuryRetreat,
        SquadRehab,
        PRCampaign,
        FanbaseIncrease,
        BillionaireInvestment,
        LocalInvestment,
        GlobalInvestment,
        SupportersInvestment,
        CelebrityInvestment,
        ManagerAwayTrip
    }

    /// <summary>
    /// Used without a null check in BringInPopup, so it must be assigned in the Inspector.
    /// </summary>
    public PurchasePopup _purchasePanel;
    public PopupTypes _purchaseType;
    /// <summary>
    /// Both labels are optional; a null label is simply left untouched in Start.
    /// </summary>
    public Text _descriptionText;
    public Text _price;

    private void Start()
    {
        Button b = GetComponent<Button>();
        if (b)
        {
            // The listener is added once in Start and never removed, so it lasts as long as the
            // Button does.
            b.onClick.AddListener(BringInPopup);
        }


        // Most recent info
        switch (_purchaseType)
        {
            // Each case reads the current StoreManager data when the button starts, so prices
            // reflect StoreManager at scene load, not values typed into the scene.
            case PopupTypes.FanbaseIncrease:
                StoreManager.CurrencyPurchase fanbase = StoreManager.GetPurchaseData(StoreManager.PurchaseID.FanbaseIncrease);
                if (_descriptionText != null)
                {
                    _descriptionText.text = fanbase._description;
                }
                if (_price != null)
                {
                    // "#,#" inserts the current culture's group separators, so 12500 shows as
                    // "12,500". A price of 0 becomes an empty string because every # digit is
                    // optional.
                    _price.text = fanbase.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.FitnessCamp:
                StoreManager.CurrencyPurchase fitness = StoreManager.GetPurchaseData(StoreManager.PurchaseID.FitnessCamp);
                if (_descriptionText != null)
                {
                    _descriptionText.text = fitness._description;
                }
                if (_price != null)
                {
                    _price.text = fitness.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.MoraleCamp:
                StoreManager.CurrencyPurchase morale = StoreManager.GetPurchaseData(StoreManager.PurchaseID.MoraleCamp);
                if (_descriptionText != null)
                {
                    _descriptionText.text = morale._description;
                }
                if (_price != null)
                {
                    _price.text = morale.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.LuxuryRetreat:
                StoreManager.CurrencyPurchase luxury = StoreManager.GetPurchaseData(StoreManager.PurchaseID.LuxuryRetreat);
                if (_descriptionText != null)
                {
                    _descriptionText.text = luxury._description;
                }
                if (_price != null)
                {
                    _price.text = luxury.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.SquadRehab:
                // The button's SquadRehab value reads the SquadRehabilitation purchase data.
                StoreManager.CurrencyPurchase rehab = StoreManager.GetPurchaseData(StoreManager.PurchaseID.SquadRehabilitation);
                if (_descriptionText != null)
                {
                    _descriptionText.text = rehab._description;
                }
                if (_price != null)
                {
                    _price.text = rehab.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.BillionaireInvestment:
                // All five investment cases repeat the same pattern with their own PurchaseID; a
                // new item needs a case both here and in BringInPopup.
                StoreManager.CurrencyPurchase billion = StoreManager.GetPurchaseData(StoreManager.PurchaseID.BillionaireInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = billion._description;
                }
                if (_price != null)
                {
                    _price.text = billion.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.GlobalInvestment:
                StoreManager.CurrencyPurchase global = StoreManager.GetPurchaseData(StoreManager.PurchaseID.GlobalInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = global._description;
                }
                if (_price != null)
                {
                    _price.text = global.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.LocalInvestment:
                StoreManager.CurrencyPurchase local = StoreManager.GetPurchaseData(StoreManager.PurchaseID.LocalInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = local._description;
                }
                if (_price != null)
                {
                    _price.text = local.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.SupportersInvestment:
                StoreManager.CurrencyPurchase supporters = StoreManager.GetPurchaseData(StoreManager.PurchaseID.SupportersInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = supporters._description;
                }
                if (_price != null)
                {
                    _price.text = supporters.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.CelebrityInvestment:
                StoreManager.CurrencyPurchase celebrity = StoreManager.GetPurchaseData(StoreManager.PurchaseID.CelebrityInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = celebrity._description;
                }
                if (_price != null)
                {
                    _price.text = celebrity.GetPrice().ToString("#,#");
                }

                break;
            case PopupTypes.ManagerAwayTrip:
                StoreManager.CurrencyPurchase away = StoreManager.GetPurchaseData(StoreManager.PurchaseID.ManagerAwayTrip);
                if (_descriptionText != null)
                {
                    _descriptionText.text = away._description;
                }
                if (_price != null)
                {
                    _price.text = away.GetPrice().ToString("#,#");
                }

                break;
        }
    }

    /// <summary>
    /// Click handler registered in Start.
    /// </summary>
    void BringInPopup()
    {
        switch (_purchaseType)
        {
            case PopupTypes.FanbaseIncrease:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.FanbaseIncrease);
                break;
            case PopupTypes.FitnessCamp:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.FitnessCamp);
                break;
            case PopupTypes.MoraleCamp:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.MoraleCamp);
                break;
            case PopupTypes.LuxuryRetreat:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.LuxuryRetreat);
                break;
            case PopupTypes.SquadRehab:
                // The same SquadRehab to SquadRehabilitation mapping as in Start; the two switches
                // must be kept in step.
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.SquadRehabilitation);
                break;
            case PopupTypes.BillionaireInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.BillionaireInvestment);
                break;
            case PopupTypes.GlobalInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.GlobalInvestment);
                break;
            case PopupTypes.LocalInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.LocalInvestment);
                break;
            case PopupTypes.SupportersInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.SupportersInvestment);
                break;
            case PopupTypes.CelebrityInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.CelebrityInvestment);
                break;
            case PopupTypes.ManagerAwayTrip:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.ManagerAwayTrip);
                break;
        }
            // SetPurchaseType has to run before BringIn so that the pop-up's labels and stored
            // purchase are filled when it appears.
            _purchasePanel.BringIn();
    }
}
