/*
 * Lists transfer targets in one of two modes: filtered market results, or players whose names
 * match a search string from the home screen. Results are cached in _validTargets, and BringIn
 * rebuilds them only when the cache is empty. That happens when the search string changes, the
 * user returns home, or the user goes back to the transfer market home from search mode. The
 * filter panel's lifecycle is driven from this panel's Awake, BringIn and OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class TransferMarket_Panel : BasePanel
{

    public Text wageBudget;
    public Text transferFunds;

    public ManagedScrollList _targetDisplayList;

    /// <summary>
    /// Static and shared, but recreated each time a panel instance wakes, which discards earlier
    /// filter settings.
    /// </summary>
    public static PlayerFilter _filter = new PlayerFilter();

    public Button filterButton;
    public Text titleText;

    public TransferFilter_Panel filterPanel;

    private List<Player> _validTargets = new List<Player>();
    /// <summary>
    /// Empty means filter mode; anything else means name-search mode.
    /// </summary>
    private string searchString = string.Empty;



    public override void Awake()
    {
        base.Awake();
        _filter = new PlayerFilter();
        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
        TransferMarketMain_Panel.OnReturnToTransferMarketHome += ClearSearchString;
        filterPanel.FilterAwake();
    }

    void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
        TransferMarketMain_Panel.OnReturnToTransferMarketHome -= ClearSearchString;
        filterPanel.FilternDestroy();
    }

    public void BringInFilters()
    {
        filterPanel.BringIn();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager); 

        if (calledByManager)
        {
            Club myClub =  GameController.Instance.GetMyClub();
            if (myClub != null)
            {
                wageBudget.text = string.Format(ScriptLocalization.WageBudgetAvailableAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true)));
                transferFunds.text = string.Format(ScriptLocalization.TransferFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
            }

            if(searchString == string.Empty)
            {
                filterButton.gameObject.SetActive(true);
                titleText.text = ScriptLocalization.Transfer_Market;
                // Cached results are reused, so returning to the panel keeps the earlier list.
                if (_validTargets == null || _validTargets.Count == 0)
                {
                    RefineSearch();
                }
            }
            else   // Player search from home
            {
                filterButton.gameObject.SetActive(false);
                titleText.text = ScriptLocalization.PlayerSearch + " - " + searchString;
                if (_validTargets == null || _validTargets.Count == 0)
                {
                    FindPlayersWithSearchString();
                }
            }
        }

        filterPanel.FilterBringIn();
    }

    public void SetPlayerSearchString(string search)
    {
        // Setting the same string keeps the cached results; a different one empties them so
        // BringIn searches again.
        if (!searchString.Equals(search))
        {
            _validTargets.Clear();
            searchString = search;
        }
    }

    public void RefineSearch()
    {

        _validTargets.Clear();
        _targetDisplayList.ClearList();

        // Replaces the list object; the Clear above empties the previous one first.
        _validTargets = TransferMarket.GetAvailablePlayers(_filter);

        // A sortOrder of 0 lists the highest overall first; any other value lists the lowest
        // first.
        if (_filter.sortOrder == 0)
        {
            _validTargets.Sort((p1, p2) => (p2.Overall.CompareTo(p1.Overall)));
        }
        else
        {
            _validTargets.Sort((p1, p2) => (p1.Overall.CompareTo(p2.Overall)));
        }

        _targetDisplayList.SetListData<Player>(_validTargets);
    }

    public void FindPlayersWithSearchString()
    {
        _validTargets.Clear();
        _targetDisplayList.ClearList();
        // Case-insensitive substring match on the full name, so "son" matches "Johnson".
        _validTargets = DataManager.Instance.Players.FindAll((p) => (
            p.PlayerName.ToUpper().Contains(searchString.ToUpper())));

        _validTargets.Sort((p1, p2) => (p2.Overall.CompareTo(p1.Overall)));
        _targetDisplayList.SetListData<Player>(_validTargets);

    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
    }

    private void ClearOnReturnHome()
    {
        searchString = string.Empty;
        _validTargets.Clear();
        _targetDisplayList.ClearList();
    }

    private void ClearSearchString()
    {
        // Only search mode is reset. Filter results survive, and the cleared search results are
        // rebuilt from the filter on the next BringIn.
        if (searchString != string.Empty)
        {
            _validTargets.Clear();
            searchString = string.Empty;
        }
    }

}
