/*
 * Fills the scout search slots and routes presses on them. The manager-driven BringIn sets each
 * SearchDisplay: slots at or beyond the maximum number of searches become unavailable. The first
 * active-count slots show the active searches, found by scanning positions 0 to 8 in order. All
 * remaining slots are marked available. SearchPressed opens the shortlist panel or the search
 * panel depending on the pressed slot's state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoutPanel : BasePanel {

    public SearchDisplay[] _searchDisplays;
    public BasePanel _shortlistPanel;
    public BasePanel _searchPanel;

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int maxSearches = TransferMarket.GetMaxScoutSearches();

            // Kept across slots so each active search fills only one slot. For example, with
            // active searches at positions 2 and 5: slot 0 scans 0, 1, 2 and shows 2, leaving the
            // index at 3; slot 1 scans 3, 4, 5 and shows 5.
            int activeSearchIndex = 0;
            for (int i = 0; i < _searchDisplays.Length; ++i)
            {
                if (i >= maxSearches)
                {
                    _searchDisplays[i].SetSearch(2); //Unavailable
                }
                else
                {
                    if (i < TransferMarket.GetActiveScoutSearchCount())
                    {
                        // Positions 0 to 8 are cast to PlayingPosition; if no match is found
                        // before 9, the slot is left as it was.
                        while (activeSearchIndex < 9)
                        {
                            if (TransferMarket.DoesScoutSearchAlreadyExist((PlayingPosition)activeSearchIndex))
                            {
                                _searchDisplays[i].SetSearch(0, TransferMarket.s_scoutSearches[(PlayingPosition)activeSearchIndex]); //Active search
                                activeSearchIndex++;
                                break;
                            }
                            activeSearchIndex++;
                        }
                    }
                    else
                    {
                        _searchDisplays[i].SetSearch(1); //Available search
                    }
                }
            }
        }
    }
     

    /// <summary>
    /// The index comes from the UI and is not range-checked against _searchDisplays.
    /// </summary>
    public void SearchPressed (int index)
    {
        switch (_searchDisplays[index].GetState())
        {
            case 0: //Active search
                    //To manage search
                _shortlistPanel.BringIn();
                break;

            case 1: //Available search
                    //TO search panel
                _searchPanel.BringIn();
                break;

            // Presses on unavailable slots do nothing.
            default: //Unavailable
                break;
        }
    }
}
