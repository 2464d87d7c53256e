/*
 * Runs the staff transfer market search using a static StaffFilter that the filter panel edits.
 * Awake resets that filter and prepares the filter panel. BringIn shows the remaining wage budget
 * and searches only when no results are held. Returning home clears the results, so the next visit
 * searches again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaffTransferMarket_Panel : BasePanel
{
    /// <summary>
    /// Static, so StaffTransferFilter_Panel reaches the same filter through the class without a
    /// reference to this panel.
    /// </summary>
    public static StaffFilter _filter = new StaffFilter();
    private List<Staff> _validTargets = new List<Staff>();

    [SerializeField] private Text _wageRemaining;

    public ManagedScrollList _targetDisplayList;
    public StaffTransferMarket_ListItem _entryPrefab;

    public StaffSearchDataCard goToStaffDataCard;

    public StaffTransferFilter_Panel filterPanel;

    public override void Awake()
    {
        base.Awake();
        _filter = new StaffFilter();

        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;

        // The filter panel's option strings must exist before FilterBringIn runs in BringIn, which
        // is why they are set up here.
        filterPanel.FilterAwake();
    }

    private void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            _wageRemaining.text = string.Format(I2.Loc.ScriptLocalization.WageBudgetRemainingAmount, Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));

            // Earlier results are kept while _validTargets has entries, so coming back to the
            // panel does not redo the search.
            if (_validTargets == null || _validTargets.Count == 0)
            {
                RefineSearch();
            }
        }

        filterPanel.FilterBringIn();
    }

    /// <summary>
    /// The search clears the current results and display, fetches staff matching _filter, sorts
    /// them by rating and hands the list to the scroll list.
    /// </summary>
    public void RefineSearch()
    {
        _validTargets.Clear();
        _targetDisplayList.ClearList(true);
        _validTargets = StaffTransferMarket.GetAvailableStaff(_filter);

        // Sort the staff list 
        if (_filter.sortOrder == 0)
        {
            // sortOrder 0 sorts high to low by comparing s2 to s1. For example, ratings 60, 80 and
            // 70 become 80, 70, 60. Any other value sorts low to high.
            _validTargets.Sort((Staff s1, Staff s2) => s2.Rating.CompareTo(s1.Rating));
        }
        else
        {
            _validTargets.Sort((Staff s1, Staff s2) => s1.Rating.CompareTo(s2.Rating));
        }

        Debug.Log("Valid targets found: " + _validTargets.Count);

        _targetDisplayList.SetListData(_validTargets);

    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
    }

    /// <summary>
    /// After this, _validTargets is empty, so the next BringIn from the manager runs RefineSearch
    /// again.
    /// </summary>
    private void ClearOnReturnHome()
    {
        _validTargets.Clear();
        _targetDisplayList.ClearList(true);
    }
}
