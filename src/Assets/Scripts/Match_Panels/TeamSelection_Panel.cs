/*
 * Drives the pre-match team selection screen: on a calledByManager BringIn it builds the game
 * plans and auto-selected squads for both clubs in today's fixture. It then spawns a marker for
 * each of your players (eleven on the pitch, up to seven subs, the rest in a backup container) and
 * read-only markers for the opponent's eleven, and fills in the manager and scout speech. The drag
 * handlers SwitchMarkers, MoveToSubs, MoveToUnpicked and MoveToActive move markers between drop
 * zones and the backup list; UpdateStartingEleven then reads the zones back into the marker
 * arrays, and UpdateSquadRatingDisplay writes them into the MatchSquad through ApplyChanges before
 * refreshing the ratings. Autopick reuses the markers made by CreateYourMarkers, so that must have
 * run first, and the initialised flag keeps rating and repositioning updates off until BringIn has
 * finished. Confirm applies the selection and moves on only when all eleven slots are filled and
 * at least three reserves are picked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using I2.Loc;

public class TeamSelection_Panel : BasePanel
{
	/// <summary>
	/// Template instantiated for every marker, both your own team's and the opponent's.
	/// </summary>
	public PlayerSelectMarker _playerPrefab;
	/// <summary>
	/// Its rect height and width are divided by 23 and 21 to get the scale used when placing the
	/// eleven drop zones.
	/// </summary>
	public RectTransform _pitchDisplay; //bounds of our pitch
	public RectTransform _oppPitchDisplay;

    public RectTransform _selectionContainer;
    /// <summary>
    /// Your club's players outside the match-day squad, as returned by GetBackupPlayers; refreshed
    /// in BringIn and in Autopick.
    /// </summary>
    List<Player> _backup;
    /// <summary>
    /// Every own-team marker, in the order eleven, substitutes, backup, as created by
    /// CreateYourMarkers. Autopick rebinds these same objects by index rather than creating new
    /// ones, so the list must hold at least as many markers as the new selection needs.
    /// </summary>
    public List<PlayerSelectMarker> _allMarkers = new List<PlayerSelectMarker>();

    /// <summary>
    /// Your club's match-day squad; ApplyChanges writes the on-screen selection into it.
    /// </summary>
    MatchSquad _matchSquad;
    MatchSquad _oppMatchSquad;


	//UI
	public PlayerSelectMarker[] _startingEleven = new PlayerSelectMarker[11];
    /// <summary>
    /// As with _startingEleven, slot i pairs with the drop zone of the same index, here
    /// _oppActiveElevenContainers[i]. The array is rebuilt on each CreateOppMarkers call.
    /// </summary>
    public PlayerSelectMarker[] _oppStartingEleven = new PlayerSelectMarker[11];
	/// <summary>
	/// Seven slots paired by index with _subContainers. Null entries are skipped when ApplyChanges
	/// builds the reserves list.
	/// </summary>
	public PlayerSelectMarker[] _substitutes = new PlayerSelectMarker[7];
	/// <summary>
	/// Markers held in _backupContainer. ApplyChanges does not read this list, so players here end
	/// up neither starting nor on the bench.
	/// </summary>
	public List<PlayerSelectMarker> _unselected = new List<PlayerSelectMarker>();

	/// <summary>
	/// Pitch drop zones. Their local positions are recomputed from the formation, and
	/// UpdateStartingEleven treats whatever marker each zone holds as the starter for that index.
	/// </summary>
	public PlayerDropZone[] _activeElevenContainers = new PlayerDropZone[11];
	public PlayerDropZone[] _subContainers = new PlayerDropZone[7];
    public PlayerDropZone[] _oppActiveElevenContainers = new PlayerDropZone[11];

	public Text _formationText;
	public RectTransform _backupContainer;

    public PlayerSelectMarker _selectedPlayer;
    public PlayerInfoView _playerInfoPanel;

	public ActiveMatch_Panel _matchPanel;

	public int _selectionMethod = 0;

	//New UI stuff
	public Dropdown _formationDropdown;
	public Dropdown _mentalityDropdown;
	public Dropdown _tacticDropdown;

	public Slider _defenseRating;
	public Slider _midfieldRating;
	public Slider _attackRating;

	public Text _defenseRatingNum;
	public Text _midfieldRatingNum;
	public Text _attackRatingNum;

    public Slider _oppDefenseRating;
    public Slider _oppMidfieldRating;
    public Slider _oppAttackRating;

    public Text _oppDefenseRatingNum;
    public Text _oppMidfieldRatingNum;
    public Text _oppAttackRatingNum;

	public Text _activeSquadOverall;
	public Text _activeFitness;

    int _availablePlayers = 0;

    public Text _activeOppSquadOverall;
    public Text _activeOppFitness;

    public SquadPreviewPanel _homePreviewPanel;
    public SquadPreviewPanel _awayPreviewPanel;

    public TodaysFixturesPanel todaysFixturesPanel;

    /// <summary>
    /// Stays false until the end of a calledByManager BringIn. RepositionActiveEleven and
    /// UpdateSquadRatingDisplay return early while it is false.
    /// </summary>
    bool initialised = false;

    public Avatar _managerAvatar;
    public Avatar _scoutAvatar;

    public Text _managerSpeech;
    public Text _scoutSpeech;

    public Text yourTeamName;
    public Text oppTeamName;

    public ClubBadge yourTeamBadge;
    public ClubBadge oppTeamBadge;

    public GameObject changesBtnGroup;

    public BasePanel teamSelectPopUp;

    /// <summary>
    /// Option texts for the mentality and tactic dropdowns. The dropdown index is cast straight to
    /// Mentality and DefensiveTactic, so the order here must follow those enums.
    /// </summary>
    List<string> inPosMentalityOpts;
    List<string> outPosMentalityOpts;

	public GameObject RestPlayersButton;
	public Text restPlayersBtnText;
	/// <summary>
	/// Passed to AutoSelectSquad by Autopick; loaded from the current user's setting in
	/// BringInCompleteEvent.
	/// </summary>
	bool restPlayers = false;

    // Use this for initialization
    public override void Awake ()
	{
        inPosMentalityOpts = new List<string>(){ ScriptLocalization.Cautious,ScriptLocalization.Balanced, ScriptLocalization.Attacking};
        outPosMentalityOpts = new List<string>(){ ScriptLocalization.Low_Pressing, ScriptLocalization.Balanced, ScriptLocalization.High_Pressing };

        base.Awake ();
	}

	/// <summary>
	/// Shows which mode restPlayers is in; does nothing if no label is assigned.
	/// </summary>
	void UpdateRestPlayersBtn()
	{
		if( restPlayersBtnText != null)
		{
			if( restPlayers == true )
			{
				restPlayersBtnText.text = ScriptLocalization.RetingPlayers;
			} else {
				restPlayersBtnText.text = ScriptLocalization.FullStrength;
			}
		}
	}

	/// <summary>
	/// Flips the mode and reselects at once, so every marker is rebound to the new picks.
	/// </summary>
	public void ToggleRestPlayers()
	{
		restPlayers = !restPlayers;
		UpdateRestPlayersBtn();
		Autopick();
	}

	/// <summary>
	/// Unlike ToggleRestPlayers, this always turns the mode on before reselecting.
	/// </summary>
	public void RestPlayers()
	{
		restPlayers = true;
		UpdateRestPlayersBtn();
		Autopick();
	}

	/// <summary>
	/// Only a calledByManager entry rebuilds the screen. Other entries run just the base behaviour
	/// and keep the existing markers and squads.
	/// </summary>
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

        if (calledByManager)
        {
            // Hidden until MakeChanges shows it again.
            changesBtnGroup.gameObject.SetActive(false);
            
            

            // Runs before the dropdown values are assigned further down, so those values index
            // into option lists that are already filled.
            SetupOptions();

            Club myClub = GameController.Instance.GetMyClub();
            _matchSquad = myClub._squadController.GetMatchDaySquad();

            Club oppClub;
            bool home;
            // If the home team is not your club, you are away and the opponent is the home side;
            // otherwise the opponent is the away side.
            if (GameController.Instance.GetTodaysFixture()._homeTeam != myClub)
            {
                oppClub = GameController.Instance.GetTodaysFixture()._homeTeam;
                home = false;
            }
            else
            {
                oppClub = GameController.Instance.GetTodaysFixture()._awayTeam;
                home = true;
            }

            MatchSquad oppSquad = oppClub._squadController.GetMatchDaySquad();

            // Each squad's game plan takes its own club rating first and the other club's second,
            // with the home flag inverted for the opponent.
            _matchSquad.UpdateGamePlan(myClub.GetClubRating(), oppClub.GetClubRating(), home, 0, 0, 0, 90);
            Debug.Log("Formation set to " + _matchSquad.GetFormation(true).ToString() + " with game plan and " + _matchSquad.GetFormation(false).ToString() + " without");

            oppSquad.UpdateGamePlan(oppClub.GetClubRating(), myClub.GetClubRating(), !home, 0, 0, 0, 90);
            Debug.Log("Formation set to " + _matchSquad.GetFormation(true).ToString() + " with game plan and " + _matchSquad.GetFormation(false).ToString() + " without");

            // Auto-selection runs for both clubs only after their game plans have been set above.
            GameController.Instance.GetTodaysFixture()._homeTeam._squadController.AutoSelectSquad();
            GameController.Instance.GetTodaysFixture()._awayTeam._squadController.AutoSelectSquad();

            // Read after auto-selection has run; CreateYourMarkers turns each entry into an
            // unpicked marker.
            _backup = myClub._squadController.GetBackupPlayers();

            //Set the UI selection from the squad selection     
            _formationDropdown.value = (int)_matchSquad.GetFormation(false);
            // The formation dropdown takes the formation without the game plan (false), while
            // mentality and tactic take the game-plan values (true). Each enum value is used
            // directly as the option index.
            _mentalityDropdown.value = (int)_matchSquad.GetMentality(true);
            _tacticDropdown.value = (int)_matchSquad.GetDefensiveTactic(true);

            // Avatars are generated from the staff members' stored seeds.
            _managerAvatar.SetFromSeed(myClub._staffController.GetStaffMember(StaffType.Manager)._avatarID);
            _scoutAvatar.SetFromSeed(myClub._staffController.GetStaffMember(StaffType.Scout)._avatarID);

            // Must come after _matchSquad and _backup are set, because it reads both.
            CreateYourMarkers();

            string thoughtString = ScriptLocalization.ManagersThoughtsStarting;

            // Injured players are named in the manager's text. With one player the single-name
            // string is used; otherwise the names go in as a comma list plus a separate last name.
            List<Player> outList = myClub._squadController.GetPlayers().FindAll(p => p.IsInjured());

            if (outList.Count > 0)
            {
                thoughtString += " ";
                if (outList.Count == 1)
                {
                    thoughtString += string.Format(ScriptLocalization.ManagersThoughtsOnePlayerOut, outList[0].PlayerName);
                }
                else
                {
                    string outString = "";

                    // Joins every name except the last, with ", " only between them. For example,
                    // A, B, C gives "A, B" here, and C becomes the second format argument.
                    for(int i = 0; i < outList.Count - 1; i++)
                    {
                        if (i < outList.Count - 2)
                        {
                            outString += outList[i].PlayerName + ", ";
                        }
                        else
                        {
                            outString += outList[i].PlayerName;
                        }
                    }

                    thoughtString += string.Format(ScriptLocalization.ManagersThoughtsManyPlayersOut, outString, outList[outList.Count - 1].PlayerName);
                }

            }

            // Builds the same sentence for suspended players. This loop visits every index but
            // leaves out the last name, so A, B, C again gives "A, B" plus C.
            outList = myClub._squadController.GetPlayers().FindAll(p => p.IsSuspended());

            if (outList.Count > 0)
            {
                thoughtString += " ";

                if (outList.Count == 1)
                {
                    thoughtString += string.Format(ScriptLocalization.ManagersThoughtsOnePlayerSuspended, outList[0].PlayerName);
                }
                else
                {
                    string outString = "";

                    for (int i = 0; i < outList.Count; i++)
                    {
                        if (i < outList.Count - 2)
                        {
                            outString += outList[i].PlayerName + ", ";
                        }
                        else
                        {
                            if (i < outList.Count - 1)
                            {
                                outString += outList[i].PlayerName;
                            }
                        }
                    }

                    thoughtString += string.Format(ScriptLocalization.ManagersThoughtsManyPlayersSuspended, outString, outList[outList.Count - 1].PlayerName);
                }
            }

            thoughtString += " ";

            // Closes the speech with the formation that includes the game plan
            // (GetFormation(true)).
            thoughtString += string.Format(ScriptLocalization.ManagersThoughtsStartingFormation, Utils.GetFormationString(_matchSquad.GetFormation(true)));

            _managerSpeech.text = thoughtString;

            // Name and badge widgets are optional; unassigned ones are skipped.
            if (yourTeamName != null) yourTeamName.text = myClub.ClubName;
            if (oppTeamName != null) oppTeamName.text = oppClub.ClubName;

            if (yourTeamBadge != null) yourTeamBadge.SetBadge(myClub);
            if (oppTeamBadge != null) oppTeamBadge.SetBadge(oppClub);

            // CreateOppMarkers reads this field, so it must be set first.
            _oppMatchSquad = oppClub._squadController.GetMatchDaySquad();
            CreateOppMarkers();

            // Sliders get the rating divided by 100, and the labels multiply back and truncate;
            // for example, a slider value of 0.725 shows as 72.
            _oppDefenseRating.value = _oppMatchSquad.GetDefensiveRating()/100;
            _oppMidfieldRating.value = _oppMatchSquad.GetMidRating() / 100;
            _oppAttackRating.value = _oppMatchSquad.GetOffenseRating() / 100;

            _oppDefenseRatingNum.text = ((int)(_oppDefenseRating.value * 100)).ToString();
            _oppMidfieldRatingNum.text = ((int)(_oppMidfieldRating.value * 100)).ToString();
            _oppAttackRatingNum.text = ((int)(_oppAttackRating.value * 100)).ToString();

            // Averages the rounded overall rating over the filled slots using integer division;
            // for example, ratings totalling 770 across 11 players show as 70.
            if (_activeOppSquadOverall != null)
            {
                int count = 0;
                int activeOverallTotal = 0;

                for (int i = 0; i < _oppMatchSquad._activePlayers.Length; i++)
                {
                    if (_oppMatchSquad._activePlayers[i] != null)
                    {
                        count++;
                        activeOverallTotal += _oppMatchSquad._activePlayers[i].GetRoundedOverallRating();
                    }
                }

                activeOverallTotal /= count;

                _activeOppSquadOverall.text = activeOverallTotal.ToString();

                Debug.Log("opponenets defense = " + _oppMatchSquad.GetDefensiveRating().ToString() + ", opponenets midfield = " + _oppMatchSquad.GetMidRating().ToString() + ", opponenets attack = " + _oppMatchSquad.GetOffenseRating().ToString());
            }

            // The fitness label is optional.
            if (_activeOppFitness != null)
            {
                _activeOppFitness.text = _oppMatchSquad.GetFitnessRating().ToString();
            }

            string pm = oppClub.GetMatchHistory(6);

            // Falls back to the localised Unknown text when the history string is null or empty.
            if (string.IsNullOrEmpty(pm))
            {
                 pm = ScriptLocalization.Unknown; 
            }

            // The scout text uses the opponent's formation and play style without the game plan
            // (false).
            _scoutSpeech.text = string.Format(ScriptLocalization.ManagerSpeechText, oppClub.ClubName, Utils.GetFormationString(oppSquad.GetFormation(false)), Utils.GetPlayingStyleString(oppSquad.GetPlayStyle(false)), pm);       
            
            // Set only now, so the UpdateSquadRatingDisplay call below is the first one that does
            // any work.
            initialised = true;

            UpdateSquadRatingDisplay();
        }
	}

    /// <summary>
    /// Once the panel has come in, loads the rest-players setting saved on the current user and
    /// runs Autopick, rebinding the markers to a fresh selection.
    /// </summary>
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();

        restPlayers = DataManager.Instance.CurrentUser.restPlayersForNextMatch;

        UpdateRestPlayersBtn();

        Autopick();
    }

    void SetupOptions()
    {
        // Options are added only when a dropdown is empty, so repeated BringIn calls do not
        // duplicate them.
        if(_mentalityDropdown.options.Count == 0)
        {
            _mentalityDropdown.ClearOptions();
            _mentalityDropdown.AddOptions(inPosMentalityOpts);
        }

        if (_tacticDropdown.options.Count == 0)
        {
            _tacticDropdown.ClearOptions();
            _tacticDropdown.AddOptions(outPosMentalityOpts);
        }
    }

	/// <summary>
	/// Builds non-interactive markers for the opponent's eleven. Positions come from the opposing
	/// manager's preferred formation, not from the squad's formation.
	/// </summary>
	void CreateOppMarkers()
	{
        float yScale = _oppPitchDisplay.rect.height / 23;
        float xScale = _oppPitchDisplay.rect.width / 21;

        Staff opManager = _oppMatchSquad._manager;

        for (int i = 0; i < 11; i++)
        {
            PlayerSelectMarker current;

            // Any previous marker in the slot is destroyed first, so repeated entries do not stack
            // old markers.
            if (_oppStartingEleven[i] != null) Destroy(_oppStartingEleven[i].gameObject);
            current = Instantiate(_playerPrefab);

            current.SetPlayer(_oppMatchSquad._activePlayers[i], this);

            current.SetInteractable(false);

            _oppStartingEleven[i] = current;

            PitchCoord pitchPos = FormationManager.GetPositionOrigin(opManager.PreferredFormation, i);

            // Shifts the grid coordinates (x by -10, y flipped and offset by 11.5) and scales them
            // to the rect. For example, with a 420-wide rect, xScale is 20, and pitch x 15 maps to
            // (15-10)*20*0.85 = 85.
            Vector2 pos = new Vector2(pitchPos.x - 10, -pitchPos.y + 11.5f);

            pos.x = pos.x * xScale * 0.85f;
            pos.y = pos.y * yScale;

            _oppActiveElevenContainers[i].transform.localPosition = pos;

            _oppActiveElevenContainers[i].SetMarker(_oppStartingEleven[i]);

            current.SetSelectionState(SelectionState.StartingEleven);
            current.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
    }

	/// <summary>
	/// Destroys all existing own-team markers and creates new ones in the order eleven,
	/// substitutes, backup, which is the order Autopick later reuses by index.
	/// </summary>
	void CreateYourMarkers()
    {
        for (int i = 0; i < _allMarkers.Count; i++)
        {
            if (_allMarkers[i] != null) Destroy(_allMarkers[i].gameObject);
        }
        _allMarkers.Clear();
        _unselected.Clear();

		float yScale = _pitchDisplay.rect.height / 23;
		float xScale = _pitchDisplay.rect.width / 21;

        for (int i = 0; i < 11; i++)
        {
            PlayerSelectMarker current;

			current = Instantiate(_playerPrefab);

            current.SetPlayer(_matchSquad._activePlayers[i],this);
			_startingEleven[i] = current;
            _allMarkers.Add(current);

			// Uses the formation with the game plan (true), as RepositionActiveEleven does, so
			// later repositioning lines up with these zones.
			PitchCoord pitchPos = FormationManager.GetPositionOrigin(_matchSquad.GetFormation(true),i);
			//Position is formation dependent

			//Hack stolen from FormationBuilder to make it work and look nice
			Vector2 pos = new Vector2(pitchPos.x-10,-pitchPos.y + 11.5f);
			pos.x = pos.x * xScale * 0.85f;
			pos.y = pos.y * yScale;

			_activeElevenContainers[i].transform.localPosition = pos;

			_activeElevenContainers[i].SetMarker(_startingEleven[i]);

            current.SetSelectionState(SelectionState.StartingEleven);
			current.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }

        // At most seven reserves get markers, matching the seven substitute slots and zones.
        for (int i = 0; i < _matchSquad._reserves.Count && i < 7; i++)
        {
            PlayerSelectMarker current;

			current = Instantiate(_playerPrefab);

			current.SetPlayer(_matchSquad._reserves[i],this);

            _substitutes[i] = current;
            _allMarkers.Add(current);

            current.SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(current);
			current.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }

        for (int i = 0; i < _backup.Count; i++)
        {
            PlayerSelectMarker current;

            current = Instantiate(_playerPrefab);

			current.SetPlayer(_backup[i],this);

            _unselected.Add(current);
            _allMarkers.Add(current);

            current.SetSelectionState(SelectionState.Unpicked);

            // Backup markers are parented to the container and placed at its origin.
            current.transform.SetParent(_backupContainer);
            current.transform.localPosition = Vector3.zero;
			current.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
		 
    }

	/// <summary>
	/// Moves the eleven pitch zones to fit the dropdown's formation, first updating the squad's
	/// formation if it differs, then refreshes the ratings.
	/// </summary>
	void RepositionActiveEleven()
	{
		//Get Scale stuff
		if(!initialised) return;

		float yScale = _pitchDisplay.rect.height / 23;
		float xScale = _pitchDisplay.rect.width / 21;

		// The formation is reset only when it differs, so an unchanged dropdown does not rebuild
		// the game plan.
		if((int)_matchSquad.GetFormation(true) != _formationDropdown.value)
		{
			_matchSquad.SetFormationAndUpdateGamePlan((FormationID)_formationDropdown.value,true);
		}

		if(_matchSquad != null){
			//Then go through our starting team
			for(int i = 0; i < 11; i++)
			{
				//Make sure we have our formation right
				PitchCoord pitchPos = FormationManager.GetPositionOrigin(_matchSquad.GetFormation(true),i);
				//Position is formation dependent

				//Hack stolen from FormationBuilder to make it work and look nice
				Vector2 pos = new Vector2(pitchPos.x - 10,-pitchPos.y + 11.5f);
				pos.x = pos.x * xScale * 0.85f;
				pos.y = pos.y * yScale;

				_activeElevenContainers[i].transform.localPosition = pos;
			}

			UpdateSquadRatingDisplay();
		}
	}

	/// <summary>
	/// Pushes the on-screen selection into the squad through ApplyChanges before reading the
	/// ratings, so the displayed numbers match the current markers and dropdowns.
	/// </summary>
	void UpdateSquadRatingDisplay()
	{		
		if(!initialised) return;

		ApplyChanges();

        //Update the game plan according to the dropdowns
        _matchSquad.SetDefensiveTactic((DefensiveTactic)_tacticDropdown.value);
        _matchSquad.SetMentality((Mentality)_mentalityDropdown.value);

        //Update the ratings
        _defenseRating.value = _matchSquad.GetDefensiveRating()/100;
        _midfieldRating.value = _matchSquad.GetMidRating() / 100;
        _attackRating.value = _matchSquad.GetOffenseRating() / 100;

        _defenseRatingNum.text = ((int)(_defenseRating.value*100)).ToString();
        _midfieldRatingNum.text = ((int)(_midfieldRating.value*100)).ToString();
        _attackRatingNum.text = ((int)(_attackRating.value*100)).ToString();

        int count = 0;
        int activeOverallTotal = 0;

        for(int i = 0; i < _matchSquad._activePlayers.Length; i++)
        {
            if (_matchSquad._activePlayers[i] != null)
            {
                count++;
                activeOverallTotal += _matchSquad._activePlayers[i].GetRoundedOverallRating(); 
            }
        }

        // With an empty eleven, the total stays 0 and is shown as 0.
        if (count > 0) activeOverallTotal /= count;

		_activeSquadOverall.text = activeOverallTotal.ToString();

        Debug.Log("our defense = " + _matchSquad.GetDefensiveRating().ToString() + ", our midfield = " + _matchSquad.GetMidRating().ToString() + ", our attack = " + _matchSquad.GetOffenseRating().ToString());

		if(_activeFitness != null)
		{			
			_activeFitness.text = _matchSquad.GetFitnessRating().ToString();
		}

	}

	//A Temporary method that changes the formation building for the squad
	public void NextFormation()
	{
		// Steps to the next of 16 formation IDs, wrapping from 15 back to 0.
		_matchSquad.SetFormationAndUpdateGamePlan((FormationID)(((int)_matchSquad.GetFormation(true) + 1) % 16),true);
		_formationText.text = _matchSquad.GetFormation(true).ToString();

        RepositionActiveEleven();
    }

	public void PreviousFormation()
	{
		// Adding 15 modulo 16 steps back one without going negative; for example, 0 becomes 15 and
		// 5 becomes 4.
		_matchSquad.SetFormationAndUpdateGamePlan((FormationID)(((int)_matchSquad.GetFormation(true) + 15) % 16),true);
		_formationText.text = _matchSquad.GetFormation(true).ToString();

        RepositionActiveEleven();
    }

	/// <summary>
	/// Reselects through the squad controller and rebinds the markers already in _allMarkers in
	/// order. It creates no markers, so CreateYourMarkers must have run and produced enough of
	/// them.
	/// </summary>
	public void Autopick()
	{
		int index = 0;

		//Squad gets like this now!
		GameController.Instance.GetMyClub()._squadController.AutoSelectSquad(3,false,restPlayers);
		// The match-day squad and backup list are fetched again after auto-selection instead of
		// reusing the earlier references.
		_matchSquad = GameController.Instance.GetMyClub()._squadController.GetMatchDaySquad();
		_backup = GameController.Instance.GetMyClub()._squadController.GetBackupPlayers();

		// Substitute zones are emptied first, so slots without a new reserve do not keep an old
		// marker.
		for( int i = 0; i < 7; i++)
		{
			_subContainers[i].ClearMarker();
		}

		_unselected.Clear();

		for( int i =0; i < 11; i++)
		{
			// index runs across all three groups, so marker k is rebound to player k in the order
			// eleven, reserves, backup.
			_allMarkers[index].SetPlayer(_matchSquad._activePlayers[i],this);
			_startingEleven[i] = _allMarkers[index];

			_activeElevenContainers[i].SetMarker(_startingEleven[i]);

            _allMarkers[index].SetSelectionState(SelectionState.StartingEleven);

			index++;
		}

		for(int i = 0; i < _matchSquad._reserves.Count && i < 7; i++)
		{
			_allMarkers[index].SetPlayer(_matchSquad._reserves[i],this);
			_substitutes[i] = _allMarkers[index];

            _allMarkers[index].SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(_allMarkers[index]);

			index++;
		}

		for(int i = 0; i < _backup.Count; i++)
		{
			_allMarkers[index].SetPlayer(_backup[i],this);
            _unselected.Add(_allMarkers[index]);

            _allMarkers[index].SetSelectionState(SelectionState.Unpicked);

			_allMarkers[index].transform.SetParent(_backupContainer);
            _allMarkers[index].transform.localPosition = Vector3.zero;

			index++;
		}
		
		// Applies the new marker arrays to the squad and refreshes the ratings.
		UpdateSquadRatingDisplay();
	}

	public void ActionButton1_Pressed()
	{
		Autopick();
	}

    /// <summary>
    /// Shows the changes buttons and dismisses the team selection pop-up.
    /// </summary>
    public void MakeChanges()
    {
        changesBtnGroup.gameObject.SetActive(true);
        teamSelectPopUp.Dismiss();
        
    }
	
	//Basic method sends out active squad to manager and sends back manager to menu
	public void Confirm()
    {
        // The selection is written to the squad before validation, so the checks below see the
        // current markers.
        ApplyChanges();

        // Any empty starting slot ends the confirm with no message.
        for (int i = 0; i < 11; i++)
        {
            if (_matchSquad._activePlayers[i] == null)
            {
                return;
            }
        }

        // Fewer than three reserves also ends the confirm.
        if (_matchSquad._reserves.Count < 3)
        {
            return;
        }

        _homePreviewPanel.SetTeam(GameController.Instance.GetTodaysFixture()._homeTeam);
        _awayPreviewPanel.SetTeam(GameController.Instance.GetTodaysFixture()._awayTeam);

        // Competition ID "F" goes straight to the match panel; any other competition opens today's
        // fixtures panel first.
        if (GameController.Instance.GetTodaysFixture().CompetitionID.Equals("F"))
        {
            _matchPanel.BringIn();
        }
        else
        {
            todaysFixturesPanel.BringIn();
        }
    }

    /// <summary>
    /// Shows the pressed marker's player in the info panel.
    /// </summary>
    public void PlayerPressed(PlayerSelectMarker player)
    {
        _playerInfoPanel.SetPlayer(player.GetPlayer());
    }

    public void PlayerGrabbed(PlayerSelectMarker player)
	{
        _selectedPlayer = player;

        //Set the SelectionContainer as its parent for movement around
        _selectedPlayer.transform.SetParent(_selectionContainer);
	}

	public void PlayerReleased()
	{
	}

	/// <summary>
	/// Rebuilds both marker arrays from the drop zones, which hold the real layout after a drag,
	/// then reapplies the selection and redraws the ratings.
	/// </summary>
	void UpdateStartingEleven()
	{
		for( int i =0; i < 11; i++)
		{
			_startingEleven[i] = _activeElevenContainers[i].GetMarker();
        }
		for(int i = 0; i < 7; i++)
		{
			_substitutes[i] = _subContainers[i].GetMarker();
        }

		UpdateSquadRatingDisplay();
	}

	//When pressing confirm we should actually apply our selection to the data here
	void ApplyChanges()
	{
		//Set Active Eleven
        for (int i = 0; i < 11; i++)
		{
			// An empty starting slot becomes null in the squad, which makes Confirm stop.
			if( _startingEleven[i] == null )
			{
				_matchSquad._activePlayers[i] = null;
			} else{
				_matchSquad._activePlayers[i] = _startingEleven[i].GetPlayer();
			}
		}

		//Set Reserves
		_matchSquad._reserves.Clear();

		// Reserves are rebuilt in substitute-slot order, skipping empty slots, so the list can be
		// shorter than seven.
		for( int i =0; i < _substitutes.Length; i++)
		{
			if( _substitutes[i] == null) continue;

			_matchSquad._reserves.Add( _substitutes[i].GetPlayer());
		}

		//Update the game plan
		if((int)_matchSquad.GetFormation(true) != _formationDropdown.value)
		{
			_matchSquad.SetFormationAndUpdateGamePlan((FormationID)_formationDropdown.value,true);
		}

		// Mentality and tactic are set on every call, and the dropdown index is cast straight to
		// the enum.
		_matchSquad.SetMentality((Mentality)_mentalityDropdown.value);
		_matchSquad.SetDefensiveTactic((DefensiveTactic)_tacticDropdown.value);

		// Called only after players, formation, mentality and tactic have all been set.
		_matchSquad.UpdateActivePlayers();

		Debug.Log(_matchSquad._reserves.Count);
	}

	/// <summary>
	/// Swaps two markers' places. Pitch and bench markers trade drop zones; when one marker is
	/// unpicked, it takes the other's zone and the displaced marker goes to the backup container.
	/// Afterwards the selection states are exchanged and the arrays are re-read from the zones.
	/// </summary>
	public void SwitchMarkers(PlayerSelectMarker marker1, PlayerSelectMarker marker2)
	{
        switch (marker1.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                {
                    // The zone is captured before ClearZone detaches the marker, so it can be
                    // handed to marker2 below.
                    PlayerDropZone dpz1 = marker1.GetDropZone();
                    marker1.ClearZone();

                    switch (marker2.GetSelectionState())
                    {
                        //Swap 2 starting eleven players with each other
                        case SelectionState.StartingEleven:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz1.SetMarker(marker2);
                                dpz2.SetMarker(marker1);
                            }
                            break;
                        //Swap 1 starting eleven for a substitute
                        case SelectionState.Substitute:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz1.SetMarker(marker2);
                                dpz2.SetMarker(marker1);
                            }
                            break;
                        //Swap 1 starting eleven player for an unpicked player
                        case SelectionState.Unpicked:
                            {
                                // An unpicked marker has no zone, so it just leaves the backup
                                // list and takes marker1's zone, while marker1 moves to the backup
                                // container at its origin.
                                _unselected.Remove(marker2);
                                dpz1.SetMarker(marker2);

                                _unselected.Add(marker1);
                                marker1.transform.SetParent(_backupContainer);
                                marker1.transform.localPosition = Vector3.zero;
                            }
                            break;
                    }
                }
                break;
            case SelectionState.Substitute:
                {
                    PlayerDropZone dpz1 = marker1.GetDropZone();
                    marker1.ClearZone();

                    switch (marker2.GetSelectionState())
                    {
                        //Swap 1 substitute with 1 starting eleven player
                        case SelectionState.StartingEleven:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz1.SetMarker(marker2);
                                dpz2.SetMarker(marker1);
                            }
                            break;
                        //Swap 2 substitutes with each other
                        case SelectionState.Substitute:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz1.SetMarker(marker2);
                                dpz2.SetMarker(marker1);
                            }
                            break;
                        //Swap 1 substitute for an unpicked player
                        case SelectionState.Unpicked:
                            {
                                _unselected.Remove(marker2);
                                dpz1.SetMarker(marker2);

                                _unselected.Add(marker1);
                                marker1.transform.SetParent(_backupContainer);
                                marker1.transform.localPosition = Vector3.zero;
                            }
                            break;
                    }
                }
                break;
            case SelectionState.Unpicked:
                {
                    // marker1 leaves the backup list first; the branches below put it in marker2's
                    // zone or back in the list.
                    _unselected.Remove(marker1);

                    switch (marker2.GetSelectionState())
                    {
                        //Swap 1 unpicked with 1 starting eleven player
                        case SelectionState.StartingEleven:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz2.SetMarker(marker1);

                                _unselected.Add(marker2);
                                marker2.transform.SetParent(_backupContainer);
                                marker2.transform.localPosition = Vector3.zero;
                            }
                            break;
                        //Swap 1 unpicked with 1 substitute
                        case SelectionState.Substitute:
                            {
                                PlayerDropZone dpz2 = marker2.GetDropZone();
                                marker2.ClearZone();

                                dpz2.SetMarker(marker1);

                                _unselected.Add(marker2);
                                marker2.transform.SetParent(_backupContainer);
                                marker2.transform.localPosition = Vector3.zero;
                            }
                            break;
                        //Swap 2 unpickeds with each other
                        case SelectionState.Unpicked:
                            {
                                // Removing and then adding marker1 places it at the end of the
                                // list.
                                _unselected.Remove(marker1);
                                _unselected.Add(marker1);

                                _unselected.Add(marker2);

                                marker1.transform.SetParent(_backupContainer);
                                marker2.transform.SetParent(_backupContainer);

                                marker1.transform.localPosition = Vector3.zero;
                                marker2.transform.localPosition = Vector3.zero;
                            }
                            break;
                    }
                }
                break;
        }

        // States are swapped after the moves, so each marker takes the role of the spot it moved
        // into. For example, a starter dropped on a substitute becomes Substitute, and the sub
        // becomes StartingEleven.
        SelectionState newMarker1Type = marker1.GetSelectionState();
		
        marker1.SetSelectionState(marker2.GetSelectionState());
		marker2.SetSelectionState(newMarker1Type);

		UpdateStartingEleven();

    }

	/// <summary>
	/// Places the marker in the given bench zone from wherever it was and marks it as a substitute;
	/// an unpicked marker is also taken off the backup list.
	/// </summary>
	public void MoveToSubs(PlayerSelectMarker marker, PlayerDropZone dropZone)
	{
		marker.ClearZone ();

        switch (marker.GetSelectionState())
        {
            //Swap 1 starting eleven to a substitute marker
            case SelectionState.StartingEleven:
                {
                    dropZone.SetMarker(marker);
                }
                break;
            //Move an existing substitute
            case SelectionState.Substitute:
                {
                    dropZone.SetMarker(marker);
                }
                break;
            //Move an unpicked to a substitute marker
            case SelectionState.Unpicked:
                {
                    _unselected.Remove(marker);
                    dropZone.SetMarker(marker);
                }
                break;
        }

        marker.SetSelectionState(SelectionState.Substitute);

        UpdateStartingEleven();
    }

    /// <summary>
    /// Sends the marker to the backup container from any state; an already unpicked marker is moved
    /// to the end of the list.
    /// </summary>
    public void MoveToUnpicked(PlayerSelectMarker marker)
    {
        marker.ClearZone();

        switch (marker.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                {
                    _unselected.Add(marker);
                    marker.transform.SetParent(_backupContainer);
                }
                break;
            case SelectionState.Substitute:
                {
                    _unselected.Add(marker);
                    marker.transform.SetParent(_backupContainer);
                }
                break;
            case SelectionState.Unpicked:
                {
                    _unselected.Remove(marker);
                    _unselected.Add(marker);
                    marker.transform.SetParent(_backupContainer);
                }
                break;
        }

        marker.SetSelectionState(SelectionState.Unpicked);

        UpdateStartingEleven();
    }

    /// <summary>
    /// Places the marker in the given pitch zone and marks it as a starter; an unpicked marker also
    /// leaves the backup list.
    /// </summary>
    public void MoveToActive(PlayerSelectMarker marker, PlayerDropZone dropZone)
    {
        marker.ClearZone();

        switch (marker.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                {
                    dropZone.SetMarker(marker);
                }
                break;
            case SelectionState.Substitute:
                {
                    dropZone.SetMarker(marker);
                }
                break;
            case SelectionState.Unpicked:
                {
                    _unselected.Remove(marker);
                    dropZone.SetMarker(marker);
                }
                break;
        }

        marker.SetSelectionState(SelectionState.StartingEleven);

        UpdateStartingEleven();
    }

	/// <summary>
	/// Only logs; the drop index is not used.
	/// </summary>
	public void MouseReleaseOverDropZone(int index)
	{
		Debugger.Print("Drop zone");
	}

}
