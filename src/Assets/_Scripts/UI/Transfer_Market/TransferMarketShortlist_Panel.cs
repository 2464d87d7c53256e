/*
 * Shows the user's shortlist as a filtered, sorted list, with the club's remaining wage budget and
 * transfer funds. BringIn refreshes only when the panel manager opens the panel, and it reuses the
 * last filter. The filter panel calls RefineList with a new filter, which rebuilds the rows from
 * the market's shortlisted ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The shortlist: players shortlisted by the user, the manager and the scouts (TransferMarket's shortlist),
/// refined by the shortlist filter (TransferFilter_Panel.RefineShortlistedPressed).
/// </summary>
public class TransferMarketShortlist_Panel : BasePanel
{
    public Text titleText;
    public Text wageBudget;
    public Text transferFunds;

    public ManagedScrollList _shortlistDisplayList;

    public TransferFilter_Panel filterPanel;

    private PlayerFilter _filter;
    private List<Player> _shortlistedPlayers = new List<Player>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (titleText != null)
            {
                titleText.text = ScriptLocalization.Shortlisted_Players;
            }

            Club myClub = GameController.Instance.GetMyClub();
            if (myClub != null)
            {
                if (wageBudget != null)
                {
                    wageBudget.text = string.Format(ScriptLocalization.WageBudgetAvailableAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true)));
                }
                if (transferFunds != null)
                {
                    transferFunds.text = string.Format(ScriptLocalization.TransferFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
                }
            }

            // The filter is made once and kept between openings, so a refinement the user chose
            // survives closing and reopening the panel.
            if (_filter == null)
            {
                // everyone on the shortlist until the user refines it
                _filter = new PlayerFilter();
                _filter._interested = false;
            }
            RefineList(_filter);
        }
    }

    public void BringInFilters()
    {
        if (filterPanel != null)
        {
            filterPanel.BringIn();
        }
    }

    public void RefineList(PlayerFilter filter)
    {
        _filter = filter;
        _shortlistedPlayers.Clear();
        // Both the player list and the display rows are emptied first, so a refine never shows
        // rows from the previous filter.
        _shortlistDisplayList.ClearList(true);

        List<int> shortlistedIDs = TransferMarket.GetShortlistedPlayerIDs();
        // Looks up the full Player objects for the shortlisted ids; an id with no loaded player is
        // dropped.
        List<Player> candidates = DataManager.Instance.Players.FindAll(p => shortlistedIDs.Contains(p._pID));

        // -1 means any source. Otherwise, only players whose shortlister, cast to int, equals the
        // filter's value are kept.
        if (filter.shortlistedBy != -1)
        {
            candidates = candidates.FindAll(p => (int)TransferMarket.GetShortlistedBy(p) == filter.shortlistedBy);
        }

        _shortlistedPlayers = TransferMarket.FilterPlayers(candidates, filter);

        // Sort order 0 puts the highest Overall first; any other value sorts the lowest first.
        if (filter.sortOrder == 0)
        {
            _shortlistedPlayers.Sort((p1, p2) => p2.Overall.CompareTo(p1.Overall));
        }
        else
        {
            _shortlistedPlayers.Sort((p1, p2) => p1.Overall.CompareTo(p2.Overall));
        }

        _shortlistDisplayList.SetListData<Player>(_shortlistedPlayers);
    }
}
