/*
 * One scout search slot with three states: 0 active, 1 available and 2 unavailable. Each state
 * shows only its own GameObject. SetSearch switches the state and, for an active search, fills the
 * labels from the PlayerSearchRequest and remembers its position. CancelSearch uses that stored
 * position to cancel the search in TransferMarket and then turns the slot back to available.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
public class SearchDisplay : MonoBehaviour
{
    /// <summary>
    /// Starts as unavailable until ScoutPanel calls SetSearch.
    /// </summary>
    int _state = 2;
    /// <summary>
    /// None means the slot has no search to cancel.
    /// </summary>
    PlayingPosition _searchPos = PlayingPosition.None;

    [SerializeField] private GameObject _activeSearchObject;
    [SerializeField] private GameObject _availableSearchObject;
    [SerializeField] private GameObject _unavailableSearchObject;

    [SerializeField] private Text _roleText;
    [SerializeField] private Text _ageText;
    [SerializeField] private Text _typeText;
    [SerializeField] private Text _durationText;
    [SerializeField] private Text _foundText;

    public int GetState() { return _state; }

    public void SetSearch(int state, PlayerSearchRequest search = null)
    {
        // The state is stored even for values other than 0 to 2, in which case no GameObject
        // changes.
        _state = state;

        switch (state)
        {
            case 0: //Active search

                _activeSearchObject.SetActive(true);
                _availableSearchObject.SetActive(false);
                _unavailableSearchObject.SetActive(false);

                // With a null search, the labels and _searchPos keep their earlier values.
                if (search != null)
                {
                    _roleText.text = search._position.ToString();

                    // The backup position carries the age choice from ScoutSearch_Panel and is
                    // read back here as an age label.
                    switch(search._backupPosition)
                    {
                        case (PlayingPosition.CB):
                            _ageText.text = ScriptLocalization.EstablishedPlayers;
                            break;
                        case (PlayingPosition.FB):
                            _ageText.text = ScriptLocalization.EstablishedPlayersOlder;
                            break;
                        case (PlayingPosition.CDM):
                            _ageText.text = ScriptLocalization.UnderTwentyOne;
                            break;
                        default:
                            _ageText.text = ScriptLocalization.Any;
                            break;
                    }

                    // FirstString shows Transfer; any other priority shows Loan.
                    if (search._requestPriority == TransferPrio.FirstString)
                    {
                        _typeText.text = ScriptLocalization.Transfer;
                    }
                    else
                    {
                        _typeText.text = ScriptLocalization.Loan;
                    }

                    // The duration fills the localized NumDays format string.
                    _durationText.text = string.Format(ScriptLocalization.NumDays, search._searchDuration);

                    _searchPos = search._position;
                }

                break;

            case 1: //Available search

                _activeSearchObject.SetActive(false);
                _availableSearchObject.SetActive(true);
                _unavailableSearchObject.SetActive(false);

                _searchPos = PlayingPosition.None;

                break;

            case 2: //Unavailable

                _activeSearchObject.SetActive(false);
                _availableSearchObject.SetActive(false);
                _unavailableSearchObject.SetActive(true);

                _searchPos = PlayingPosition.None;

                break;
        }
    }

    public void CancelSearch()
    {
        // Only slots that remembered an active search can cancel it; the others ignore the call.
        if (_searchPos != PlayingPosition.None)
        {
            TransferMarket.CancelScoutSearch(_searchPos);
            SetSearch(1); //Available search
        }
    }
}
