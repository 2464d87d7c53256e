using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Lets the user rearrange the match-day squad mid-match. Moves are staged on markers and drop
/// zones and only written to the MatchSquad and engine by ApplyChanges, reached through Confirm.
/// </summary>
public class MatchChangesPanel : BasePanel
{
    /// <summary>
    /// Player Prefab to use in panel, spawns them and manages positioning
    /// </summary>
    public PlayerChangeMarker _playerPrefab;

    /// <summary>
    /// Display area of the pitch, used to position the markers
    /// </summary>
    public RectTransform _pitchDisplay;
    
    /// <summary>
    /// Container for the currently selected player
    /// </summary>
    public RectTransform _selectionContainer;

    /// <summary>
    /// Backup players of the squad
    /// </summary>
    private List<Player> _backup;

    /// <summary>
    /// Squad informtion for the upcoming match
    /// </summary>
    private MatchSquad _matchSquad;

    /// <summary>
    /// Stores the changes made.
    /// The key is the ID of the player and the value holds the old and new position
    /// </summary>
	private Dictionary<int, SquadChange> _squadChanges = new Dictionary<int, SquadChange>();

    /// <summary>
    /// Text feild used for the current formation
    /// </summary>
    public Text _formationText;

    /// <summary>
    /// Marker that is in the process of being selected
    /// </summary>
    public PlayerChangeMarker _selectedPlayer;

    /// <summary>
    /// Panel for player before match information
    /// </summary>
    public PlayerInfoView _playerInfoPanel;

    /// <summary>
    /// Reference to the panel used for the active match
    /// </summary>
    public ActiveMatch_Panel _matchPanel;

    /// <summary>
    /// Selects the method of changes
    /// </summary>
    public int _selectionMethod = 0;

    /// <summary>
    /// The all important dropdown for formations
    /// </summary>
    public Dropdown _formationDropdown;

    /// <summary>
    /// Mentality dropdown
    /// </summary>
    public Dropdown _mentalityDropdown;

    /// <summary>
    /// Defensive tactic dropdown
    /// </summary>
    public Dropdown _tacticDropdown;

    /// <summary>
    /// Playstyle dropdown, only shown when the playstyle can be altered
    /// </summary>
    public Dropdown _playstyle;

    /// <summary>
    /// Holder of the playstyle dropdown option.
    /// </summary>
    public GameObject _playstyleHolder;

    /// <summary>
    /// Balance sliders to show how the formation makes you stack up, in terms of ratings.
    /// </summary>
    public Slider _defenseRating, _midfieldRating, _attackRating;

    /// <summary>
    /// Just a holder for the active squad overalls, so you can get a bit of insight on how your selected overall is doing
    /// </summary>
    public Text _activeSquadOverall;
    

    /// <summary>
    /// Number of available players
    /// </summary>
    private int _availablePlayers;

    /// <summary>
    /// List of all markers
    /// </summary>
    public List<PlayerChangeMarker> _allMarkers = new List<PlayerChangeMarker>();

    /// <summary>
    /// Marker container for active positions
    /// </summary>
    public PlayerChangeMarker[] _startingEleven = new PlayerChangeMarker[11];

    /// <summary>
    /// Marker container for substitutes
    /// </summary>
    public PlayerChangeMarker[] _substitutes = new PlayerChangeMarker[7];

    /// <summary>
    /// Container for the active eleven
    /// </summary>
    public PlayerChangeDropZone[] _activeElevenContainers = new PlayerChangeDropZone[11];

    /// <summary>
    /// Container for the substitutes
    /// </summary>
    public PlayerChangeDropZone[] _subContainers = new PlayerChangeDropZone[7];

    /// <summary>
    /// Possible amount of subs
    /// </summary>
    private int subCount = 3;

    /// <summary>
    /// Whether the panel has been initialised
    /// </summary>
    private bool _initialised = false;

    /// <summary>
    /// Number of changes remaining for this match
    /// </summary>
    private int _changesRemaining;

    /// <summary>
    /// Text feild for the remaining changes, color coded
    /// </summary>
    public Text _remainingChangesText;

    /// <summary>
    /// Manager Thought feild
    /// </summary>
    public Text _managersThoughts;

    /// <summary>
    /// Number of changes made in the last convo with the manager, if made any
    /// </summary>
    private int _madeChangesCost;

    /// <summary>
    /// Current selection changes
    /// </summary>
    private int _currentChangesCost;

    /// <summary>
    /// Players of the active eleven when the panel was brought in
    /// </summary>
    private List<Player> _activePlayers = null;

    /// <summary>
    /// Whether the changes are agreed in this instalment
    /// </summary>
    private bool _changesAcceptable = false;

    /// <summary>
    /// Mentality and defensive tactic dropdown options
    /// </summary>
    List<string> inPosMentalityOpts;
    List<string> outPosMentalityOpts;

    /// <summary>
    /// A temporary formation to work with and then apply
    /// </summary>
    private FormationID showFormation;

    public override void Awake()
    {
        // The entry order must match the Mentality and DefensiveTactic values, because
        // ApplyChanges casts the dropdown index straight to those enums.
        inPosMentalityOpts = new List<string>() { ScriptLocalization.Cautious, ScriptLocalization.Balanced, ScriptLocalization.Attacking };
        outPosMentalityOpts = new List<string>() { ScriptLocalization.Low_Pressing, ScriptLocalization.Balanced, ScriptLocalization.High_Pressing };
        base.Awake();
    }

    /// <summary>
    /// Squad state is only rebuilt when calledByManager is true. Any other call shows the panel
    /// with whatever was staged last.
    /// </summary>
    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);
        // We only want to reinitialse when called by the manager
        if (calledByManager)
        {
            // Options go in before the dropdown values are assigned below, so those indices have
            // an entry to select.
            SetupOptions();
            // Markers are created once, on the first call. Later calls reuse them through Reset.
            if (!_initialised)
            {
                // Squad management
                _matchSquad = GameController.Instance.GetMyClub()._squadController.GetMatchDaySquad();
                _backup = GameController.Instance.GetMyClub()._squadController.GetBackupPlayers();
                

                // GUI management
                showFormation = _matchSquad.GetFormation();
                _formationDropdown.value = (int)showFormation;
                _mentalityDropdown.value = (int)_matchSquad.GetMentality();
                _tacticDropdown.value = (int)_matchSquad.GetDefensiveTactic();
                CreateMarkers();
                subCount = _matchPanel.GetEngine().GetSubCount();
                // Example: 3 allowed subs with 1 already made leaves 2 changes.
                _changesRemaining = subCount - _matchSquad._stats._subsMade;
                _remainingChangesText.text = string.Format(ScriptLocalization.RemainingSubstitutesAmount, _changesRemaining.ToString());
                // This is a copy taken now. UpdateChangeCount compares the pitch against it to
                // flag players newly added to the eleven.
                _activePlayers = new List<Player>(_matchSquad._activePlayers);
                _initialised = true;
                // Positions 0 to 10 are pitch slots and 11 onwards are bench slot plus 11, so
                // reserve index 2 is position 13. Dictionary.Add throws if a player ID appears
                // twice.
                for (int i = 0; i < _matchSquad._activePlayers.Length; ++i)
                {
                    if (_matchSquad._activePlayers[i] != null)
                    {
                        SquadChange change = new SquadChange();
                        change.oldPosition = i;
                        change.newPosition = i;
                        _squadChanges.Add((int)_matchSquad._activePlayers[i]._pID, change);
                    }
                }

                for (int i = 0; i < _matchSquad._reserves.Count; ++i)
                {
                    if (_matchSquad._reserves[i] != null)
                    {
                        SquadChange change = new SquadChange();
                        change.oldPosition = i + 11;
                        change.newPosition = i + 11;
                        _squadChanges.Add((int)_matchSquad._reserves[i]._pID, change);
                    }
                }
				// Run once the map is filled, so old and new positions match and the staged cost
				// starts at zero.
				UpdateChangeCount();
            }
            else
            {
                // Squad management
                _matchSquad = GameController.Instance.GetMyClub()._squadController.GetMatchDaySquad();
                _backup = GameController.Instance.GetMyClub()._squadController.GetBackupPlayers();

                // GUI management
                showFormation = _matchSquad.GetFormation();
                _formationDropdown.value = (int)showFormation;
                _mentalityDropdown.value = (int)_matchSquad.GetMentality();
                _tacticDropdown.value = (int)_matchSquad.GetDefensiveTactic();

                _activePlayers = new List<Player>(_matchSquad._activePlayers);
                // Cleared first because Add throws on keys left from the previous session.
                _squadChanges.Clear();

                for (int i = 0; i < _matchSquad._activePlayers.Length; ++i)
                {
                    if (_matchSquad._activePlayers[i] != null)
                    {
                        SquadChange change = new SquadChange();
                        change.oldPosition = i;
                        change.newPosition = i;
                        _squadChanges.Add((int)_matchSquad._activePlayers[i]._pID, change);
                    }
                }

                for (int i = 0; i < _matchSquad._reserves.Count; ++i)
                {
                    if (_matchSquad._reserves[i] != null)
                    {
                        SquadChange change = new SquadChange();
                        change.oldPosition = i + 11;
                        change.newPosition = i + 11;
                        _squadChanges.Add((int)_matchSquad._reserves[i]._pID, change);
                    }
                }

                // Reset reloads every marker from the squad and sets newPosition back to each
                // player's current slot.
                Reset();
            }

            if(_playstyleHolder != null && _playstyle != null && _matchPanel != null)
            {
                if (_matchPanel.GetEngine().CanAlterPlaystlye())
                {
                    _playstyleHolder.SetActive(true);
                    // The dropdown index is the PlayStyle value minus 1, so value 1 shows as index
                    // 0. ApplyChanges adds the 1 back.
                    _playstyle.value = (int)_matchSquad.GetPlayStyle() - 1;

                }
                else
                {
                    _playstyleHolder.SetActive(false);
                }
            }
        }
    }

    private void SetupOptions()
    {
        // Options are only added to an empty dropdown, so repeated BringIn calls don't duplicate
        // them.
        if(_mentalityDropdown.options.Count == 0)
        {
            _mentalityDropdown.ClearOptions();
            _mentalityDropdown.AddOptions(inPosMentalityOpts);
        }

        if(_tacticDropdown.options.Count == 0)
        {
            _tacticDropdown.ClearOptions();
            _tacticDropdown.AddOptions(outPosMentalityOpts);
        }
    }

    /// <summary>
    /// Creates the prefabs and containers for future references during the changes screen
    /// </summary>
    private void CreateMarkers()
    {
        // Mathf used for size and position of the prefabs as they are created
        float yStep = _pitchDisplay.rect.height / 23f;
        float xStep = _pitchDisplay.rect.width / 21f;

        // Creates all the markers and containers along with their references
        for (int i = 0; i < 11; ++i)
        {
            // Create and set up general stuff
            PlayerChangeMarker marker = Instantiate(_playerPrefab);
            // A marker is made for every one of the 11 slots, including slots whose player is
            // null.
            marker.SetPlayer(_matchSquad._activePlayers[i], this);

            // Keeps track of the squads in the panel
            _startingEleven[i] = marker;

            // Keeps track of all the markers, makes it easier to reset
            _allMarkers.Add(marker);

            // Clacluate position and set 
            PitchCoord pos = FormationManager.GetPositionOrigin(showFormation, i);
            // The pitch is treated as a 21 by 23 grid centred on (10, 11.5), with y flipped so
            // larger pos.y sits lower. Example: pos (10, 11.5) lands at (0, 0), and pos.x 0 lands
            // at -10 * xStep * 0.85.
            Vector2 placement = new Vector2(pos.x - 10, (-pos.y) + 11.5f);
            placement.x = placement.x * xStep * 0.85f;
            placement.y *= yStep;
            _activeElevenContainers[i].transform.localPosition = placement;
            _activeElevenContainers[i].SetMarker(_startingEleven[i]);

            // Set up changing stuff
            marker.SetSelectionState(SelectionState.StartingEleven);
        }

        // Reserves must not exceed 7, the size of _substitutes and _subContainers.
        for (int i = 0; i < _matchSquad._reserves.Count; ++i)
        {
            // Create and set up general stuff
            PlayerChangeMarker marker = Instantiate(_playerPrefab);
            // _allMarkers holds the 11 pitch markers first, then the reserves in order. Reset
            // walks it in that order.
            marker.SetPlayer(_matchSquad._reserves[i], this);

            // Keeps track of the squads in the panel
            _substitutes[i] = marker;

            // Keeps track of all the markers, makes it easier to reset
            _allMarkers.Add(marker);

            // Set up changing stuff
            marker.SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(marker);
        }
    }
	
    /// <summary>
    /// Called when a formation change has occurred and the visual display needs updating
    /// </summary>
    private void RepositionActiveEleven()
    {
        if (!_initialised)
        {
            return;
        }
        // Mathf used for size and position of the prefabs as they are created
        float yStep = _pitchDisplay.rect.height / 23f;
        float xStep = _pitchDisplay.rect.width / 21f;

        // The formation is read from the dropdown, so callers must set the dropdown value before
        // calling.
        showFormation = (FormationID)_formationDropdown.value;
        if (_matchSquad != null)
        {
            for (int i = 0; i < 11; ++i)
            {
                // Calculate new positions
                PitchCoord pos = FormationManager.GetPositionOrigin(showFormation, i);
                Vector2 placement = new Vector2(pos.x - 10, (-pos.y) + 11.5f);
                placement.x = placement.x * xStep * 0.85f;
                placement.y *= yStep;
                _activeElevenContainers[i].transform.localPosition = placement;
            }
        }
    }

    /// <summary>
    /// Goes to the next formation
    /// </summary>
    public void NextFormation()
    {
        // This wraps over 16 formations. Adding 15 steps back by one without a negative remainder,
        // so 0 becomes 15.
        showFormation = (FormationID)(((int)showFormation + 1) % 16);
        _formationText.text = showFormation.ToString();
        _formationDropdown.value = (int)showFormation;
        RepositionActiveEleven();
    }

    /// <summary>
    /// Goes to the previous formation
    /// </summary>
    public void PreviousFormation()
    {
        showFormation = (FormationID)(((int)showFormation + 15) % 16);
        _formationText.text = showFormation.ToString();
        _formationDropdown.value = (int)showFormation;
        RepositionActiveEleven();
    }

    /// <summary>
    /// Resets changes on button press
    /// </summary>
    public void ActionButton1_Pressed()
    {
        Reset();
    }

    /// <summary>
    /// Sets the squad to what it was when starting the manager dialouge
    /// </summary>
    private void Reset()
    {
        // index walks _allMarkers in creation order, handing the first 11 to the pitch and the
        // rest to the bench.
        int index = 0;

        // Sets subs first
        for (int i = 0; i < 7; ++i)
        {
            // Clear all their states and attached markers
            _subContainers[i].ClearMarker();
        }

        // Bench zones were emptied first, so a marker dragged onto the bench is detached before it
        // is reassigned to a pitch zone.
        for (int i = 0; i < 11; ++i)
        {
            // Set starting eleven
            _allMarkers[index].SetPlayer(_matchSquad._activePlayers[i], this);
            _startingEleven[i] = _allMarkers[index];
            _activeElevenContainers[i].SetMarker(_startingEleven[i]);
            _startingEleven[i].SetOnFor(null);
            _startingEleven[i].SetOffFor(null);
            _allMarkers[index].SetSelectionState(SelectionState.StartingEleven);

            if (_startingEleven[i].GetPlayer() != null)
            {
                // Only newPosition is reset, so the player's entry matches its oldPosition again
                // and adds no cost.
                _squadChanges[(int)_startingEleven[i].GetPlayer()._pID].newPosition = i;
            }
            ++index;
        }

        // Sets proper subs
        for (int i = 0; i < _matchSquad._reserves.Count; ++i)
        {
            // Only the 7 bench zones can take reserves.
            if(i >= 7)
            {
                break;
            }

            _allMarkers[index].SetPlayer(_matchSquad._reserves[i], this);
            _substitutes[i] = _allMarkers[index];
            _substitutes[i].SetOnFor(null);
            _substitutes[i].SetOffFor(null);
            _allMarkers[index].SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(_allMarkers[index]);
            
            if (_substitutes[i].GetPlayer() != null)
            {
                _squadChanges[(int)_substitutes[i].GetPlayer()._pID].newPosition = i + 11;
            }
            ++index;
        }

        // Removes remaining markers
        for (int i = index; i < _allMarkers.Count; ++i)
        {
            // Markers beyond the squad are given no player, so leftover bench slots show empty.
            _allMarkers[index].SetPlayer(null, this);
            ++index;
        }

        // Make sure the eleven doesn't need to make changes before it's accepted
        UpdateChangeCount();
    }

    /// <summary>
    /// Cancels any changes made, they wont be saved
    /// </summary>
    public void Cancel()
    {
        // Nothing staged is written to the squad. The next manager-called BringIn rebuilds from
        // the squad.
        _matchPanel.BringIn();
    }

    /// <summary>
    /// Applies the changes and saves the values for the squad
    /// </summary>
    public void Confirm()
    {
        // A negative count means more bench moves than subs left. The panel stays open. When the
        // manager rejects the changes, ApplyChanges writes nothing, but the panel still closes.
        if (_changesRemaining < 0)
        {
            return;
        }
        ApplyChanges();
        _matchPanel.BringIn();
    }

    /// <summary>
    /// Shows the information of the pressed player
    /// </summary>
    public void PlayerPressed(PlayerChangeMarker player)
    {
        _playerInfoPanel.SetPlayer(player.GetPlayer());

    }

    /// <summary>
    /// Player has been grabbed by the user, store the player so that release can occur
    /// </summary>
    /// <param name="player"></param>
    public void PlayerGrabbed(PlayerChangeMarker player)
    {
        _selectedPlayer = player;
        // The dragged marker is moved out of its drop zone's hierarchy while held.
        player.transform.SetParent(_selectionContainer);
    }

    /// <summary>
    /// Handles the release of a player
    /// </summary>
    public void PlayerReleased()
    {
    }

    /// <summary>
    /// Updates the current starting eleven in the internal storage
    /// </summary>
    private void UpdateStartingEleven()
    {
        for (int i = 0; i < 11; ++i)
        {
            // The drop zones decide the lineup after a swap. A zone may hold no marker.
            _startingEleven[i] = _activeElevenContainers[i].GetMarker();
            if (_startingEleven[i] != null && _startingEleven[i].GetPlayer() != null)
            {
                _squadChanges[(int)_startingEleven[i].GetPlayer()._pID].newPosition = i;
            }
        }

        for (int i = 0; i < 7; ++i)
        {
            _substitutes[i] = _subContainers[i].GetMarker();
            if (_substitutes[i] != null && _substitutes[i].GetPlayer() != null)
            {
                _squadChanges[(int)_substitutes[i].GetPlayer()._pID].newPosition = i + 11;
            }
        }
    }

    /// <summary>
    /// Changes the formation, this is called independently 
    /// </summary>
    public void ChangeFormation()
    {
        if (!_initialised)
        {
            return;
        }
        // Mathf used for size and position of the prefabs as they are created
        float yStep = _pitchDisplay.rect.height / 23f;
        float xStep = _pitchDisplay.rect.width / 21f;
        // ChangeFormation writes showFormation but places markers from the dropdown value.
        // NextFormation and PreviousFormation keep the two equal.
        _matchSquad.SetFormationAndUpdateGamePlan(showFormation);
        if (_matchSquad != null)
        {
            for (int i = 0; i < 11; ++i)
            {
                // Calculate new positions
                PitchCoord pos = FormationManager.GetPositionOrigin((FormationID)_formationDropdown.value, i);
                Vector2 placement = new Vector2(pos.x - 10, (-pos.y) + 11.5f);
                placement.x = placement.x * xStep * 0.85f;
                placement.y *= yStep;
                _activeElevenContainers[i].transform.localPosition = placement;
            }
        }
    }

    /// <summary>
    /// Processes all the activities in the squad managment
    /// </summary>
    private void ApplyChanges()
    {
        // Set by UpdateChangeCount when the total cost reaches the manager's last threshold.
        if (!_changesAcceptable)
        {
            return;
        }

        if (showFormation != _matchSquad.GetFormation())
        {
            
            ChangeFormation();
            // The game plan is cancelled after the formation is set.
            _matchSquad.CancelGamePlan();
        }

        // update the squad
        for (int i = 0; i < 11; ++i)
        {
            _matchSquad._activePlayers[i] = _startingEleven[i].GetPlayer();
        }

        // The bench is rebuilt in slot order, skipping empty slots and markers with no player.
        _matchSquad._reserves.Clear();

        for (int i = 0; i < _substitutes.Length; ++i)
        {
            if(_substitutes[i] == null)
            {
                continue;
            }
            if (_substitutes[i].GetPlayer() != null)
            {
                _matchSquad._reserves.Add(_substitutes[i].GetPlayer());
            }
        }
        Debug.Log(_matchSquad._reserves.Count);

        // Compared before the setters below, which would otherwise make both sides equal.
        if (_matchSquad.GetMentality() != (Mentality)_mentalityDropdown.value || _matchSquad.GetDefensiveTactic() != (DefensiveTactic)_tacticDropdown.value)
        {
            _matchSquad.CancelGamePlan();
        }

        _matchSquad.SetMentality((Mentality)_mentalityDropdown.value);
        _matchSquad.SetDefensiveTactic((DefensiveTactic)_tacticDropdown.value);

        if(_matchPanel.GetEngine().CanAlterPlaystlye() && _matchSquad.GetPlayStyle() != (PlayStyle)(_playstyle.value + 1))
        {
            _matchSquad.SetPlaystyle((PlayStyle)(_playstyle.value + 1));
            _matchSquad.CancelGamePlan();
        }

        // check for all subs
        for (int i = 0; i < _substitutes.Length; ++i)
        {
            if (_substitutes[i] != null)
            {
				// A bench marker with an off-for link holds a player leaving the pitch. The marker
				// it links to holds the player coming on, and that player is passed first.
				if (_substitutes[i].GetOffFor() != null)
                {
                    _matchPanel.GetEngine().ManualSubstitution(_substitutes[i].GetOffFor().GetPlayer(), _substitutes[i].GetPlayer());
                }
            }
        }

		// This is kept and added to the next session's cost, so later changes in the same match
		// hit the manager's thresholds sooner.
		_madeChangesCost = _currentChangesCost;
		_matchPanel.GetEngine().AddMeddling(_madeChangesCost);
    }

    /// <summary>
    /// Finds the changes the player has made to the squads
    /// </summary>
    /// <param name="oldPos"></param>
    /// <returns></returns>
    private KeyValuePair<int, SquadChange> FindChange(int oldPos)
    {
        foreach (KeyValuePair<int, SquadChange> squadChange in _squadChanges)
        {
            if (squadChange.Value.newPosition == oldPos)
            {
                return squadChange;
            }
        }
        Debug.LogError("No old position found");
        return new KeyValuePair<int, SquadChange>(1, new SquadChange());
    }

    /// <summary>
    /// Switches the markers to match the appropriate changes
    /// </summary>
    /// <param name="marker1"></param>
    /// <param name="marker2"></param>
    public bool SwitchMarkers (PlayerChangeMarker marker1, PlayerChangeMarker marker2)
    {
        // Picks the appropriate method of switching given the combinations
        switch (marker1.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:
                        {
                            // Swap drop zones
                            PlayerChangeDropZone zone = marker1.GetDropZone();
                            marker1.ClearZone();
                            PlayerChangeDropZone zone2 = marker2.GetDropZone();
                            marker2.ClearZone();

                            zone.SetMarker(marker2);
                            zone2.SetMarker(marker1);
                            break;
                        }
                    case SelectionState.Substitute:
                        {
                            // Pitch and bench swaps are refused when either slot is empty. The
                            // false return leaves both selection states as they were. Swaps on the
                            // same side only exchange zones and touch no links.
                            if(marker2.GetPlayer() == null || marker1.GetPlayer() == null)
                            {
                                return false;
                            }
                            // Swap drop zones
                            PlayerChangeDropZone zone = marker1.GetDropZone();
                            marker1.ClearZone();
                            PlayerChangeDropZone zone2 = marker2.GetDropZone();
                            marker2.ClearZone();

                            zone.SetMarker(marker2);
                            zone2.SetMarker(marker1);

                            // Swap on/off chains

                            marker1.SetOffFor(marker2.GetOffFor());
                            marker2.SetOnFor(marker1.GetOnFor());

                            if (marker1.GetOffFor() == null)
                            {
                                if (marker1.GetOnFor() == null)
                                {
                                    marker1.SetOffFor(marker2);
                                }
                                else
                                {
                                    marker1.SetOnFor(null);
                                }
                            }
                            else
                            {
                                if (marker1.GetOnFor() != null)
                                {
                                    marker1.GetOffFor().SetOnFor(marker1.GetOnFor());
                                    marker1.SetOnFor(null);
                                    marker1.SetOffFor(null);
                                }
                                else
                                {
                                    marker1.GetOffFor().SetOnFor(marker1);
                                }
                            }

                            if (marker2.GetOnFor() == null)
                            {
                                if (marker2.GetOffFor() == null)
                                {
                                    marker2.SetOnFor(marker1);
                                }
                                else
                                {
                                    marker2.SetOffFor(null);
                                }
                            }
                            else
                            {
                                if (marker2.GetOffFor() != null)
                                {
                                    marker2.GetOnFor().SetOffFor(marker2.GetOffFor());
                                    marker2.SetOffFor(null);
                                    marker2.SetOnFor(null);
                                }
                                else
                                {
                                    marker2.GetOnFor().SetOffFor(marker2);
                                }
                            }

                            if (marker2.GetOnFor() == marker2)
                            {
                                marker2.SetOnFor(null);
                            }

                            if (marker1.GetOffFor() == marker1)
                            {
                                marker1.SetOffFor(null);
                            }
                            break;
                        }
                }
                break;
            case SelectionState.Substitute:
                {
                    switch (marker2.GetSelectionState())
                    {
                        case SelectionState.Substitute:
                            {
                                // Swap drop zones
                                PlayerChangeDropZone zone = marker1.GetDropZone();
                                marker1.ClearZone();
                                PlayerChangeDropZone zone2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                zone.SetMarker(marker2);
                                zone2.SetMarker(marker1);
                                break;
                            }
                        case SelectionState.StartingEleven:
                            {
                                if (marker2.GetPlayer() == null || marker1.GetPlayer() == null)
                                {
                                    return false;
                                }
                                // Swap drop zones
                                PlayerChangeDropZone zone = marker1.GetDropZone();
                                marker1.ClearZone();
                                PlayerChangeDropZone zone2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                zone.SetMarker(marker2);
                                zone2.SetMarker(marker1);

                                // Swap on/off chains

                                marker2.SetOffFor(marker1.GetOffFor());
                                marker1.SetOnFor(marker2.GetOnFor());

                                if (marker2.GetOffFor() == null)
                                {
                                    if (marker2.GetOnFor() == null)
                                    {
                                        marker2.SetOffFor(marker1);
                                    }
                                    else
                                    {
                                        marker2.SetOnFor(null);
                                    }
                                }
                                else
                                {
                                    if (marker2.GetOnFor() != null)
                                    {
                                        marker2.GetOffFor().SetOnFor(marker2.GetOnFor());
                                        marker2.SetOnFor(null);
                                        marker2.SetOffFor(null);
                                    }
                                    else
                                    {
                                        marker2.GetOffFor().SetOnFor(marker2);
                                    }
                                }

                                if (marker1.GetOnFor() == null)
                                {
                                    if (marker1.GetOffFor() == null)
                                    {
                                        marker1.SetOnFor(marker2);
                                    }
                                    else
                                    {
                                        marker1.SetOffFor(null);
                                    }
                                }
                                else
                                {
                                    if (marker1.GetOffFor() != null)
                                    {
                                        marker1.GetOnFor().SetOffFor(marker1.GetOffFor());
                                        marker1.SetOffFor(null);
                                        marker1.SetOnFor(null);
                                    }
                                    else
                                    {
                                        marker1.GetOnFor().SetOffFor(marker1);
                                    }
                                }

                                if (marker1.GetOnFor() == marker1)
                                {
                                    marker1.SetOnFor(null);
                                }

                                if (marker2.GetOffFor() == marker2)
                                {
                                    marker2.SetOffFor(null);
                                }
                                break;
                            }
                    }
                    break;
                }
        }
        // Flip them over
        SelectionState state = marker1.GetSelectionState();
        // On a pitch and bench swap each marker takes the other's state. On a same-side swap
        // nothing changes.
        marker1.SetSelectionState(marker2.GetSelectionState());
        marker2.SetSelectionState(state);

        // Update the _startingEleven container list
        UpdateStartingEleven();

        // Recalculates available changes
        UpdateChangeCount();

        return true;
    }

    /// <summary>
    /// Counts the number of changes so far, and contols the colour of the changes 
    /// Also updates the manager's thoughts and whether the changes are acceptable
    /// </summary>
    private void UpdateChangeCount()
    {
        // Recomputed from scratch on every call.
        _changesRemaining = subCount - _matchSquad._stats._subsMade;

        // see which markers are used on the bench
        for (int i = 0; i < _substitutes.Length; ++i)
        {
            if (_substitutes[i] != null)
            {
                // A bench player missing from the squad's reserves came from the pitch and uses
                // one change. Example: 2 left and 3 such players gives -1, which Confirm refuses.
                if (!_matchSquad._reserves.Contains(_substitutes[i].GetPlayer()))
                {
                    
                    // An empty bench slot is still marked Subbed when null is not a reserve, but
                    // it costs nothing.
                    if (_substitutes[i].GetPlayer() != null)
                    {
                        --_changesRemaining;
                    }
                    _substitutes[i].SetMovementState(MovementState.Subbed);
                }
                else
                {
                    _substitutes[i].SetMovementState(MovementState.None);
                }
            }
        }

        // see which markers are used on the starting eleven
        for (int i = 0; i < _startingEleven.Length; ++i)
        {
            if (_startingEleven[i] != null)
            {
                if (!_activePlayers.Contains(_startingEleven[i].GetPlayer()))
                {
                    _startingEleven[i].SetMovementState(MovementState.AddedToStartingEleven);
                }
                else
                {
                    _startingEleven[i].SetMovementState(MovementState.None);
                }
            }
        }

        _remainingChangesText.text = string.Format(ScriptLocalization.RemainingSubstitutesAmount, _changesRemaining.ToString());

        _currentChangesCost = 0;

        foreach (KeyValuePair<int, SquadChange> squadChange in _squadChanges)
        {
            // Each player whose slot changed costs one when either end is a pitch slot (0 to 10).
            // Reordering the bench is free, and swapping two starters costs 2.
            if (squadChange.Value.oldPosition != squadChange.Value.newPosition)
            {
                if (squadChange.Value.oldPosition <= 10 || squadChange.Value.newPosition <= 10)
                {
                    ++_currentChangesCost;
                }
            }
        }

        for (int i = 0; i < _substitutes.Length; ++i)
        {
            if (_substitutes[i] != null)
            {
                // Each substitution link adds one more, so a single pitch and bench swap costs 3.
                if (_substitutes[i].GetOffFor() != null)
                {
                    ++_currentChangesCost;
                }
            }
        }

		// Reset on each call. With no current cost the changes stay acceptable and the thoughts
		// text keeps its old value.
		_changesAcceptable = true;
        if (_currentChangesCost > 0)
        {
            int totalCost = _currentChangesCost + _madeChangesCost;
            // Each personality point above 3 lowers the 5, 8 and 11 thresholds by one. Example:
            // Personality 1 gives a modifier of 2, so a total of 12 is NotHappy and 13 is
            // rejected.
            int managerModifier = -_matchSquad._manager.Personality + 3;

            // No changes at all, neutral response
            if (totalCost == 0)
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsNoChanges;
            }
            else if(totalCost < (5 + managerModifier))
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsChangesAcceptable;
            }
            else if (totalCost < (8 + managerModifier))
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsCanAgree;
            }
            else if (totalCost < (11 + managerModifier))
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsNotHappy;
            }
            else // Just lose, can't accept game plan changes
            {
                // The thoughts text is not updated here, and ApplyChanges will write nothing.
                _changesAcceptable = false;
            }
        }
    }

    /// <summary>
    /// Handles a mouse has been released over a drop zone
    /// </summary>
    /// <param name="index"></param>
    public void MouseReleaseOverDropZone(int index)
    {
        Debugger.Print("Drop zone");
    }


    /// <summary>
    /// Positions are pitch slots 0 to 10, or bench slot plus 11.
    /// </summary>
    public class SquadChange
    {
        public int oldPosition;
        public int newPosition;
    }
}
