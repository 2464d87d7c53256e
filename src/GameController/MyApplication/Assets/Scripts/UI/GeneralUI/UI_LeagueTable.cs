/*
 * Shows one league's standings as LeagueEntry rows under this object, tinting rows by European
 * place, promotion, playoff or relegation zone. The country and tier pick the league. Changing
 * either, or a Club.LeagueInfoUpdated event while enabled, only sets a flag, and LateUpdate
 * rebuilds at most once per frame. A rebuild reads the table, creates or destroys rows until there
 * is one per club, then fills and tints them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LeagueTable_Display : MonoBehaviour
{
    [SerializeField]
    private LeagueEntry _entryPrefab;

    [SerializeField]
    private Country _country = Country.England;

    [SerializeField]
    private int _tier = 1;

    /// <summary>
    /// In the top tier this colour marks Champions League places; in lower tiers it marks automatic
    /// promotion.
    /// </summary>
    [SerializeField]
    private Color _promotionColor = new Color(0.298f, 0.639f, 0.882f);

    /// <summary>
    /// In the top tier this colour marks Europa places; in lower tiers it marks promotion playoff
    /// places.
    /// </summary>
    [SerializeField]
    private Color _playoffColor = new Color(0.686f, 0.867f, 0.992f);

    [SerializeField]
    private Color _relegationPlayoffColor = new Color(0.957f, 0.651f, 0.349f);

    [SerializeField]
    private Color _relegationColor = new Color(0.890f, 0.484f, 0.484f);

    /// <summary>
    /// Club mapped to its league info for the current rebuild. Rows are filled by enumerating this
    /// dictionary, and the position shown is the enumeration index plus one.
    /// </summary>
    private Dictionary<Club, LeagueInfo> _leagueTable = new Dictionary<Club, LeagueInfo>();
    /// <summary>
    /// Row objects kept between rebuilds so they can be reused instead of recreated.
    /// </summary>
    private List<LeagueEntry> _leagueDisplay = new List<LeagueEntry>();

    /// <summary>
    /// Merges all update requests made in one frame into a single rebuild.
    /// </summary>
    private bool _updateDue;
    
    //###################################################################################################################
    public Country GetCountry() { return _country; }
    //###################################################################################################################
    public int GetTier() { return _tier; }
    //###################################################################################################################
    private void OnEnable()
    {
        UpdateTableDisplay();

        // The display rebuilds at once on enable, then listens for changes. OnDisable removes the
        // handler, so events raised while disabled don't flag this display.
        Club.LeagueInfoUpdated += ScheduleUpdate;          
    }

    //###################################################################################################################
    private void OnDisable()
    {
        Club.LeagueInfoUpdated -= ScheduleUpdate;        
    }

    //###################################################################################################################
    private void ScheduleUpdate()
    {
        _updateDue = true;
    }

    //###################################################################################################################
    public void SetCountry(Country country)
    {
        _country = country;

        // A tier above the country's league count falls back to 1; for example, tier 3 in a
        // country with two leagues becomes tier 1.
        if (_tier > CompetitionManager.GetLeagueCountForCountry(_country))
        {
            _tier = 1;
        }

        ScheduleUpdate();
    }

    //###################################################################################################################
    public void SetTier(int tier)
    {
        _tier = tier;

        if (_tier > CompetitionManager.GetLeagueCountForCountry(_country))
        {
            _tier = 1;
        }

        ScheduleUpdate();
    }

    //###################################################################################################################
    private void LateUpdate()
    {
        // LateUpdate runs after every Update in the frame, so flags set during those Updates are
        // handled in the same frame.
        if (_updateDue)
        {
            UpdateTableDisplay();
            _updateDue = false;        
        }
    }

    //###################################################################################################################
    private void UpdateTableDisplay()
    {
        //Are any leagues configured for this leagues display?
        if (CompetitionManager.GetLeagueCountForCountry(_country) <= 0)
        {
            // With no leagues for the country, the existing rows are left as they are.
            return;
        }

        //Re-request the league table
        League league = CompetitionManager.GetLeague(_country, _tier);
        // The table's order gives the positions: its first club becomes row 1.
        List<Club> leagueTable = league.GetLeagueTable();

        //Register all clubs in displaying dictionary
        _leagueTable.Clear();

        foreach (Club club in leagueTable)
        {
            // A club listed twice is added only once, keeping its first occurrence.
            if (!_leagueTable.ContainsKey(club))
            {
                _leagueTable.Add(club, club.GetLeagueInfo());
            }
        }

        //Setup the display prefabs
        if (_leagueTable.Count > 0)
        {
            //Expand the list if needed
            while (_leagueDisplay.Count < _leagueTable.Count)
            {
                if (_entryPrefab == null)
                {
                    // Without a prefab the rebuild stops here, and no rows are filled or tinted.
                    return;
                }

                if (_entryPrefab != null)
                {
                    LeagueEntry newEntry = Instantiate(_entryPrefab);

                    if (newEntry != null)
                    {
                        newEntry.transform.SetParent(transform);
                        // SetParent keeps world values by default, which can change the local
                        // scale and position; resetting them gives each row unit scale at the
                        // parent's origin.
                        newEntry.transform.localScale = Vector3.one;
                        newEntry.transform.localPosition = Vector3.zero;

                        _leagueDisplay.Add(newEntry);
                    }
                }                
            }

            //Shrink the list if needed
            if (_leagueDisplay.Count > _leagueTable.Count)
            {
                // Extra rows are removed from the end; for example, 24 rows for 20 clubs destroys
                // indexes 23 down to 20.
                for (int i = _leagueDisplay.Count - 1; i >= _leagueTable.Count; i--)
                {
                    Destroy(_leagueDisplay[i].gameObject);
                    _leagueDisplay.RemoveAt(i);
                }
            }

            //Update display with league table information
            int index = 0;

            // Only the top tier uses the country's European qualifier counts; lower tiers use the
            // league's promotion count.
            if (_tier > 1)
            {
                //League is not the 'top' league, so there's no Cup qualifiers
                int promotionStartIndex = league.GetPromotionCount(true);
                int relegationCount = league.GetRelegationCount(true);

                //Flags for display
                if (league.HasRelegationPlayoff())
                {
                    foreach (KeyValuePair<Club, LeagueInfo> entry in _leagueTable)
                    {
                        _leagueDisplay[index].SetEntryInfo(entry.Key, entry.Value, index + 1);

                        // _leagueDisplay.Count equals the club count here after the resize.
                        // Example: 2 promotion places, 3 relegated and 24 rows give rows 0-1
                        // promotion, row 2 the single playoff place, row 20 (24-(3+1)) relegation
                        // playoff, rows 21-23 relegation and the rest white. Earlier checks win
                        // when ranges overlap.
                        if (index < promotionStartIndex)
                        {
                            _leagueDisplay[index].SetTint(_promotionColor);
                        }
                        else if (index == promotionStartIndex)
                        {
                            _leagueDisplay[index].SetTint(_playoffColor);
                        }
                        else if (index == _leagueDisplay.Count - (relegationCount + 1))
                        {
                            _leagueDisplay[index].SetTint(_relegationPlayoffColor);
                        }
                        else if (index >= _leagueDisplay.Count - relegationCount)
                        {
                            _leagueDisplay[index].SetTint(_relegationColor);
                        }
                        else
                        {
                            _leagueDisplay[index].SetTint(Color.white);
                        }

                        index++;
                    }
                }
                else
                {
                    foreach (KeyValuePair<Club, LeagueInfo> entry in _leagueTable)
                    {
                        _leagueDisplay[index].SetEntryInfo(entry.Key, entry.Value, index + 1);

                        if (index < promotionStartIndex)
                        {
                            _leagueDisplay[index].SetTint(_promotionColor);
                        }
                        else if (index < promotionStartIndex + 4)
                        {
                            // Without a relegation playoff, the four rows after automatic
                            // promotion take the playoff colour; with 2 promotion places these are
                            // rows 2 to 5.
                            _leagueDisplay[index].SetTint(_playoffColor);
                        }
                        else if (index >= _leagueDisplay.Count - relegationCount)
                        {
                            // The bottom relegationCount rows are relegated; with 24 rows and 3
                            // relegated, these are rows 21 to 23.
                            _leagueDisplay[index].SetTint(_relegationColor);
                        }
                        else
                        {
                            _leagueDisplay[index].SetTint(Color.white);
                        }

                        index++;
                    }
                }

                
            }
            else
            {
                //League is the 'top' league, so there're Cup qualifiers
                int clCount = CompetitionManager.GetGuaranteedCLQualifiers(_country);
                // europaCount is cumulative. With 4 Champions League and 2 Europa places, rows 0-3
                // take the promotion colour and rows 4-5 the playoff colour.
                int europaCount = CompetitionManager.GetGuaranteedEuropaQualifiers(_country) + clCount;
                int relegationCount = league.GetRelegationCount(true);

                //Flags for display
                if (league.HasRelegationPlayoff())
                {
                    foreach (KeyValuePair<Club, LeagueInfo> entry in _leagueTable)
                    {
                        _leagueDisplay[index].SetEntryInfo(entry.Key, entry.Value, index + 1);

                        if (index < clCount)
                        {
                            _leagueDisplay[index].SetTint(_promotionColor);
                        }
                        else if (index < europaCount)
                        {
                            _leagueDisplay[index].SetTint(_playoffColor);
                        }
                        else if (index == _leagueDisplay.Count - (relegationCount + 1))
                        {
                            // As in lower tiers, the single row just above the relegation zone is
                            // the relegation playoff place.
                            _leagueDisplay[index].SetTint(_relegationPlayoffColor);
                        }
                        else if (index >= _leagueDisplay.Count - relegationCount)
                        {
                            _leagueDisplay[index].SetTint(_relegationColor);
                        }
                        else
                        {
                            _leagueDisplay[index].SetTint(Color.white);
                        }

                        index++;
                    }
                }
                else
                {
                    foreach (KeyValuePair<Club, LeagueInfo> entry in _leagueTable)
                    {
                        _leagueDisplay[index].SetEntryInfo(entry.Key, entry.Value, index + 1);

                        if (index < clCount)
                        {
                            _leagueDisplay[index].SetTint(_promotionColor);
                        }
                        else if (index < europaCount)
                        {
                            _leagueDisplay[index].SetTint(_playoffColor);
                        }
                        else if (index >= _leagueDisplay.Count - relegationCount)
                        {
                            _leagueDisplay[index].SetTint(_relegationColor);
                        }
                        else
                        {
                            _leagueDisplay[index].SetTint(Color.white);
                        }

                        index++;
                    }
                }
            }
        }
    }  
}
