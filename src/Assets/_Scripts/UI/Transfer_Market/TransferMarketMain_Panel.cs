/*
 * Shows the transfer market home screen: the transfer history list, two fee totals, and the
 * transfer activity buttons, which are locked for part of month 6. It subscribes to
 * HomeScreen_Panel.OnReturnHome in Awake to clear the list and unsubscribes in OnDestroy. Each
 * time the panel manager brings it in, it raises its own static OnReturnToTransferMarketHome
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferMarketMain_Panel : BasePanel
{
    public static System.Action OnReturnToTransferMarketHome;

    public ManagedScrollList transferHistory;
    public Text feesPaid;
    public Text feesRecieved;
    public Button[] _transferActivityButtons;
    public GameObject _unavailableDisplay;

    public override void Awake()
	{
		base.Awake();
        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
	}

    void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
    }

    public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

        // Everything below runs only when the panel manager brings the panel in, not on other
        // BringIn calls.
        if(calledByManager)
        {
            if(OnReturnToTransferMarketHome != null)
                OnReturnToTransferMarketHome();

            PopulateTransfers();

            // From day 7 of month 6 onward the buttons are disabled and the unavailable display is
            // shown; on any other date they are enabled again.
            if(DateManager.GetDate().Month == 6)
            {
                //Disable players buy/loan buttons

                if(DateManager.GetDate().Day >= 7)
                {
                    for(int i = 0; i < _transferActivityButtons.Length; i++)
                    {
                        _transferActivityButtons[i].interactable = false;
                    }

                    _unavailableDisplay.SetActive(true);
                    return;
                }
            }

            for(int i = 0; i < _transferActivityButtons.Length; i++)
            {
                _transferActivityButtons[i].interactable = true;
            }

            _unavailableDisplay.SetActive(false);
        }
	}

    void PopulateTransfers()
    {
        var mainUserClub = GameController.Instance.GetMyClub();
        var history = TransferMarket.GetTransferHistory();

        int income = 0;
        int expended = 0;
        // With no history the list is not filled and both totals show zero.
        if(history != null)
        {
            // An entry from the user's club adds its fee to expended, a loan's negative fee
            // included, and skips the destination check; an entry to the user's club adds only
            // positive fees to income. For example, fees of 500 out and 0 in give expended 500 and
            // income 0.
            for(int i = 0; i < history.Count; i++)
            {
                if(history[i].from != null)
                {
                    if(history[i].from.ClubID == mainUserClub.ClubID)
                    {
                        expended += history[i].fee;
                        continue;
                    }
                }

                if(history[i].to != null)
                {
                    if(history[i].to.ClubID == mainUserClub.ClubID)
                    {
                        if(history[i].fee > 0) //Transfers where a fee is $0 might be students becoming pros at club
                        {
                            income += history[i].fee;
                        }
                    }
                }
            }

            transferHistory.SetListData(history);
        }

        feesPaid.text = Utils.GetFormattedCurrency(income);
        feesRecieved.text = Utils.GetFormattedCurrency(expended);
    }

	public override void DismissCompleteEvent()
	{
		base.DismissCompleteEvent();
	}

    void ClearOnReturnHome()
    {
        transferHistory.ClearList(true);
    }
}
