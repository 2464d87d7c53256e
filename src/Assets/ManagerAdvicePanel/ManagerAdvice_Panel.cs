/*
 * Builds a manager's squad report for the manager's preferred formation. It fills eleven
 * first-string slots and eleven reserve slots from the club squad, rates how urgently each slot
 * needs strengthening, and classifies the leftover players. InitialiseDisplay does all of this
 * when the manager brings the panel in, reusing PlayerAdvice_Display instances on the pitch, the
 * reserves row and the surplus row. It then condenses the findings into two advice strings in
 * static fields; Update reveals these letter by letter and the static getters expose them. BringIn
 * and Dismiss both restart the reveal through ResetThoughts.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using System.Linq;
using System.Collections.Generic;

public class ManagerAdvice_Panel: BasePanel
{
	
	/// <summary>
	/// Declaration order matters. After _priorities.Sort, the lowest value present chooses the
	/// first advice line, so holes outrank upgrades and the first string outranks the reserves.
	/// </summary>
	public enum AdvicePriority
	{
		FirstStringHoles,
		ReserveHoles,
		FirstStringUpgrades,
		ReserveUpgrades,
	}
	
	public Avatar _managerAvatar;
	public PlayerAdvice_Display _playerPrefab;
	
	public RectTransform _pitchDisplay;
	public RectTransform _reservesContainer;
	public RectTransform _surplusContainer;
	
	/// <summary>
	/// One display per formation slot, indexed 0–10 like the formation positions. Displays are
	/// created lazily and reused across showings.
	/// </summary>
	PlayerAdvice_Display[] _firstString = new PlayerAdvice_Display[11];
	/// <summary>
	/// Indexed by formation slot while being filled, until the descending priority sort reorders it
	/// for display.
	/// </summary>
	PlayerAdvice_Display[] _reserves = new PlayerAdvice_Display[11];
	/// <summary>
	/// Display pool for players left over after both elevens are picked. It is grown or trimmed to
	/// match the leftover count.
	/// </summary>
	List<PlayerAdvice_Display> _surplus = new List<PlayerAdvice_Display>();
	
	public ClubBadge clubBadge;
	
	/// <summary>
	/// Distinct advice categories found in the current build. AddPriority keeps each one at most
	/// once.
	/// </summary>
	List<AdvicePriority> _priorities = new List<AdvicePriority>();
	
	public Text _managersName;
	public Text _managersThoughts1Text;
	public Text _managersThoughts2Text;
	
	/// <summary>
	/// Static, so GetManagersThoughts1/2 can return the last computed advice without a panel
	/// reference.
	/// </summary>
	static string _managersThoughts1 = string.Empty;
	static string _managersThoughts2 = string.Empty;
	private float timeOnScreen = 0.0f;
	
	public override void BringIn ( bool calledByManager )
	{
		base.BringIn ( calledByManager );

		// Resetting the thoughts first restarts the typewriter reveal for the rebuilt text.
		if ( calledByManager )
		{
			ResetThoughts();
			
			InitialiseDisplay();
		}
	}

	/// <summary>
	/// Works on a copy of the squad list. Each player placed in a slot is removed from it, so
	/// nobody is shown twice, and whoever remains at the end fills the surplus row.
	/// </summary>
	void InitialiseDisplay ()
	{
		_priorities.Clear ();
		
		Club myClub = GameController.Instance.GetMyClub ();
		
		if ( clubBadge != null )
		{
			clubBadge.SetBadge ( myClub );
		}
		
		List<Player> squad = myClub._squadController.GetPlayers ().ToList ();
		Staff manager = myClub._staffController.GetStaffMember ( StaffType.Manager );
		
		_managerAvatar.SetFromSeed ( manager._avatarID );
		_managersName.text = manager.Name;
		
		List<PlayingPosition> allReqs = new List<PlayingPosition> ();
		List<PlayingPosition> fsReqs = new List<PlayingPosition> ();
		List<PlayingPosition> resReqs = new List<PlayingPosition> ();
		// Three copies of the formation roles. allReqs stays intact, while entries in fsReqs and
		// resReqs are set to None as slots are filled, so anything not None is still a hole.
		for ( int i = 0; i < 11; i ++ )
		{
			PlayingPosition pos = FormationManager.GetRoleForPos ( manager.PreferredFormation, i );
			
			allReqs.Add ( pos );
			fsReqs.Add ( pos );
			resReqs.Add ( pos );
		}
		
		// First Pass: Check for empty slots        
		List<Player> posList = new List<Player>();
		float highestPrioFS = 0f;

		for ( int i = 0; i < _firstString.Length; i ++ )
		{
			if ( fsReqs [ i ] != PlayingPosition.None )
			{
				posList.Clear ();
				// Find players who match the current first string hole
				posList = squad.FindAll ( p => p.Position == fsReqs [ i ] );

				// Only exact position matches fill holes here. When Overall ties, the first such
				// player in squad order is chosen.
				if ( posList.Count > 0 )
				{
					// Among those found, pick the one with max overall
					float max = posList.Max ( p => p.Overall );
					Player playerCandidate = posList.Find ( p => p.Overall == max );

					// Add it to first string
					if ( _firstString [ i ] == null )
					{
						PlayerAdvice_Display display = Instantiate ( _playerPrefab );
						display.SetParent ( this );
						_firstString [ i ] = display;
					}

					// Worked priority: a club rating of 70 gives a floor of 52. A player rated 60
					// scores 1 - (60 - 52) / 15 ≈ 0.47, one rated 67 or more scores 0, and one
					// rated 52 or less scores 1.
					_firstString [ i ].SetPlayer ( playerCandidate, SquadStatus.FirstString, 1f - Mathf.Clamp ( ( playerCandidate.Overall - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f ), fsReqs [ i ] );
					squad.Remove ( playerCandidate );

					// Remove the role from the list of potential recommendations
					fsReqs [ i ] = PlayingPosition.None;
				}
			}
		}
		
		float highestPrioRes = 0f;
		// First String - Second Pass: Check for upgrade candidates        
		
		float priority = 0f;
		bool upgraded = false;

		// Walks the slots from last to first. It accepts any remaining player whose positional
		// effectiveness is above 0.93, so out-of-position players can fill a hole or replace a
		// weaker starter.
		for ( int i = fsReqs.Count - 1; i >= 0; i -- )
		{
			upgraded = false;
			// Find players who can play the current role
			posList = squad.FindAll ( p => p.GetPositionalEffectiveness ( allReqs [ i ] ) > 0.93f );

			if ( posList.Count > 0 )
			{
				// Among those found, pick the one with max overall
				float max = posList.Max ( p => p.Overall );
				Player playerCandidate = posList.Find ( p => p.Overall == max );


				float overall = playerCandidate.GetRatingForPosition ( allReqs [ i ] );
				// If there are no holes, upgrade as needed
				if ( fsReqs [ i ] == PlayingPosition.None )
				{
					// An upgrade needs the candidate's positional rating to beat the starter's
					// Overall by more than 2. The starter goes back into the pool, where later
					// slots or the reserves can still pick them.
					if ( overall > (_firstString [ i ]._player.Overall + 2f) )
					{
						squad.Add ( _firstString [ i ]._player );
						priority = 1f - Mathf.Clamp ( ( overall - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f );
						upgraded = true;
					}
					else
					{
						// No upgrade: the slot keeps its player, and only that slot's existing
						// priority counts toward the advice.
						if ( _firstString [ i ]._upgradePriority > 0f )
						{
							if (_firstString [ i ]._upgradePriority > highestPrioFS)
							{
								highestPrioFS = _firstString [ i ]._upgradePriority;
							}
							AddPriority(AdvicePriority.FirstStringUpgrades);
						}
						continue;
					}
				}
				
				if ( _firstString [ i ] == null )
				{
					PlayerAdvice_Display display = Instantiate ( _playerPrefab );
					display.SetParent ( this );
					_firstString [ i ] = display;
				}

				// A hole filled here takes its priority from the candidate's Overall. After an
				// upgrade, priority was already computed from the positional rating.
				if (!upgraded)
				{
					// Overall priority based off player's decreasing quality from club average
					// 18 overall from club average takes priority up to 1.0f
					priority = 1f - Mathf.Clamp ( ( max - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f );
				}
				
				_firstString [ i ].SetPlayer ( playerCandidate, SquadStatus.FirstString, priority, allReqs [ i ] );

				if (priority > 0)
				{
					if (priority > highestPrioFS)
					{
						highestPrioFS = priority;
					}
					AddPriority(AdvicePriority.FirstStringUpgrades);
				}
				squad.Remove ( playerCandidate );
				// Remove the role from the list of potential recommendations
				fsReqs [ i ] = PlayingPosition.None;
			}
			else if (fsReqs [ i ] != PlayingPosition.None)
			{
				if ( _firstString [ i ] == null )
				{
					PlayerAdvice_Display display = Instantiate ( _playerPrefab );
					display.SetParent ( this );
					_firstString [ i ] = display;
				}
				
				// No eligible player at all: the slot is shown empty with priority 0 and recorded
				// as a first-string hole.
				AddPriority(AdvicePriority.FirstStringHoles);
				_firstString [ i ].SetPlayer ( null, SquadStatus.FirstString, 0, fsReqs [ i ] );
			}
		}


		// Second Pass: Check for empty slots        
		for ( int i = 0; i < _reserves.Length; i ++ )
		{
			// Same hole filling as the first string, but it draws only from players the first
			// string left behind.
			if ( resReqs [ i ] != PlayingPosition.None )
			{
				posList.Clear ();
				// Find players who match the current reserve hole
				posList = squad.FindAll ( p => p.Position == resReqs [ i ] );

				if ( posList.Count > 0 )
				{
					// Among those found, pick the one with max overall
					float max = posList.Max ( p => p.Overall );
					Player playerCandidate = posList.Find ( p => p.Overall == max );

					// Add it to reserves
					if ( _reserves [ i ] == null )
					{
						PlayerAdvice_Display display = Instantiate ( _playerPrefab );
						display.SetParent ( this );
						_reserves [ i ] = display;
					}

					// The reserve floor is the club rating minus 19. With a rating of 70 the floor
					// is 51, so a player rated 60 scores 1 - 9 / 15 = 0.4.
					_reserves [ i ].SetPlayer ( playerCandidate, SquadStatus.Reserves, 1f - Mathf.Clamp ( ( playerCandidate.Overall - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f ), resReqs [ i ] );
					squad.Remove ( playerCandidate );

					// Remove the role from the list of potential recommendations
					resReqs [ i ] = PlayingPosition.None;
				}
			}
		}
		
		
		
		// Second Pass: Check for upgrade candidates        
		for ( int i = resReqs.Count - 1; i >= 0; i -- )
		{
			// Mirrors the first-string upgrade pass over the reserve slots, with the same 0.93
			// effectiveness and +2 rating thresholds.
			upgraded = false;
			// Find players who can play the current role
			posList = squad.FindAll ( p => p.GetPositionalEffectiveness ( allReqs [ i ] ) > 0.93f );

			if ( posList.Count > 0 )
			{
				// Among those found, pick the one with max overall
				float max = posList.Max ( p => p.Overall );
				Player playerCandidate = posList.Find ( p => p.Overall == max );

				// If there are no holes, upgrade as needed
				if ( resReqs [ i ] == PlayingPosition.None )
				{
					float overall = playerCandidate.GetRatingForPosition ( allReqs [ i ] );
					if ( overall > (_reserves [ i ]._player.Overall + 2f) )
					{
						squad.Add ( _reserves [ i ]._player );
						priority = 1f - Mathf.Clamp ( ( overall - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f );
						upgraded = true;
					}
					else
					{
						if ( _reserves [ i ]._upgradePriority > 0f )
						{
							if (_reserves [ i ]._upgradePriority > highestPrioRes)
							{
								highestPrioRes = _reserves [ i ]._upgradePriority;
							}
							AddPriority( AdvicePriority.ReserveUpgrades );
						}
						continue;
					}
				}
				
				if ( _reserves [ i ] == null )
				{
					PlayerAdvice_Display display = Instantiate ( _playerPrefab );
					display.SetParent ( this );
					_reserves [ i ] = display;
				}

				if (!upgraded)
				{
					// Overall priority based off player's decreasing quality from club average
					// 19 overall from club average takes priority up to 1.0f
					priority = 1f - Mathf.Clamp ( ( max - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f );
				}
				_reserves [ i ].SetPlayer ( playerCandidate, SquadStatus.Reserves, priority, allReqs [ i ] );

				if (priority > 0)
				{
					if (priority > highestPrioRes)
					{
						highestPrioRes = priority;
					}
					AddPriority(AdvicePriority.ReserveUpgrades);
				}
				squad.Remove ( playerCandidate );
				// Remove the role from the list of potential recommendations
				resReqs [ i ] = PlayingPosition.None;
			}
			else if (resReqs [ i ] != PlayingPosition.None)
			{
				if ( _reserves [ i ] == null )
				{
					PlayerAdvice_Display display = Instantiate ( _playerPrefab );
					display.SetParent ( this );
					_reserves [ i ] = display;
				}
				
				AddPriority(AdvicePriority.ReserveHoles);
				// resReqs[i] still equals allReqs[i] here, because the slot was never filled.
				_reserves [ i ].SetPlayer ( null, SquadStatus.Reserves, 0, allReqs [ i ] );
			}
		}
		


		// Puts the most urgent reserve slots first. From here on, _reserves is no longer in
		// formation order; the next build simply reuses whichever display sits at each index.
		_reserves = _reserves.OrderByDescending ( p => p._upgradePriority ).ToArray ();
		
		// Update view
		float cellHeight = _pitchDisplay.rect.height / 23;
		float cellWidth = _pitchDisplay.rect.width / 21;
		
		for ( int i = 0; i < 11; i ++ )
		{
			_firstString [ i ].gameObject.transform.SetParent ( _pitchDisplay );
			PitchCoord pc = FormationManager.GetPositionOrigin ( manager.PreferredFormation, i );

			// Centres the grid on column 10 and row 11.5 and flips y so it grows upward. For
			// example, pc (10, 4) becomes (0, 7.5) cells, and x is then narrowed to 85% of a cell
			// width.
			Vector2 pos = new Vector2 ( pc.x - 10, -pc.y + 11.5f );
			pos.x *= cellWidth * 0.85f;
			pos.y *= cellHeight;
			_firstString [ i ].gameObject.transform.localPosition = pos;
			_firstString [ i ].gameObject.transform.localScale = new Vector3 ( 0.9f, 0.9f );
		}
		
		HorizontalLayoutGroup hLayout = _reservesContainer.gameObject.GetComponent < HorizontalLayoutGroup > ();
		// Sizes the row to fit every reserve. Eleven displays 100 wide with spacing 10 and no
		// padding give 1100 + 10 * 10 = 1200.
		_reservesContainer.sizeDelta = new Vector2 ( _playerPrefab.GetWidth () * _reserves.Length + hLayout.padding.left + hLayout.padding.right + ( hLayout.spacing * ( _reserves.Length - 1 ) ), _reservesContainer.sizeDelta.y );
		_reservesContainer.anchoredPosition = Vector2.zero;

		for ( int i = 0; i < _reserves.Length; i ++ )
		{
			_reserves[ i ].transform.SetParent( _reservesContainer );
			// The sibling index sets the horizontal layout order, so the row matches the sorted
			// array.
			_reserves[ i ].transform.SetSiblingIndex( i );
			_reserves[ i ].transform.localScale = new Vector3( 0.8f, 0.8f );
		}
		
		int prospectCount = 0;
		int surplusCount = 0;
		int releaseCount = 0;
		hLayout = _surplusContainer.gameObject.GetComponent < HorizontalLayoutGroup > ();
		_surplusContainer.sizeDelta = new Vector2 ( _playerPrefab.GetWidth () * squad.Count + hLayout.padding.left + hLayout.padding.right + ( hLayout.spacing * ( squad.Count - 1 ) ), _surplusContainer.sizeDelta.y );
		_surplusContainer.anchoredPosition = Vector2.zero;
		for ( int i = 0; i < squad.Count; i ++ )
		{
			// Reuses pooled displays and instantiates new ones only when the pool is shorter than
			// the leftover squad.
			if ( i >= _surplus.Count )
			{
				PlayerAdvice_Display display = Instantiate ( _playerPrefab );
				display.SetParent ( this );
				_surplus.Add ( display );
			}
			
			// Checks run in order: loan status, then under-21 prospects, then players more than 2
			// below the club rating. Those get Release with under 52 contract weeks left and Sell
			// otherwise. With a club rating of 70, a 25-year-old rated 67 on 30 weeks gets
			// Release.
			if ( squad [ i ].IsOnLoan () )
			{
				_surplus [ i ].SetPlayer ( squad [ i ], SquadStatus.Surplus, 0, squad [ i ].Position );
			}
			else if ( squad [ i ].GetAge () < 21 )
			{
				_surplus [ i ].SetPlayer ( squad [ i ], SquadStatus.Prospects, 0, squad [ i ].Position, PlayerAdvice_Display.ManagerAdvice.OneToWatch );
				prospectCount ++;
			}
			else if ( squad [ i ].Overall < myClub.GetClubRating () - 2 )
			{
				if ( squad [ i ].GetRemainingContractWeeks () < 52 )
				{
					_surplus [ i ].SetPlayer ( squad [ i ], SquadStatus.Surplus, 0, squad [ i ].Position, PlayerAdvice_Display.ManagerAdvice.Release );
					releaseCount ++;
				}
				else
				{
					_surplus [ i ].SetPlayer ( squad [ i ], SquadStatus.Surplus, 0, squad [ i ].Position, PlayerAdvice_Display.ManagerAdvice.Sell );
					surplusCount ++;
				}
			}
			else
			{
				_surplus [ i ].SetPlayer ( squad [ i ], SquadStatus.Surplus, 0, squad [ i ].Position, PlayerAdvice_Display.ManagerAdvice.None );
			}
		}
		
		// Destroys displays beyond the leftover count, so players from a previous showing
		// disappear.
		while ( _surplus.Count > squad.Count )
		{
			GameObject.Destroy ( _surplus [ _surplus.Count - 1 ].gameObject );
			_surplus.RemoveAt ( _surplus.Count - 1 );
		}
		
		// Sort with OrderBy
		_surplus = _surplus.OrderBy ( p => ( int ) p._advice ).ToList ();
		
		for ( int i = 0; i < _surplus.Count; i ++ )
		{
			_surplus[ i ].transform.SetParent( _surplusContainer );
			_surplus[ i ].transform.SetSiblingIndex( i );
			_surplus[ i ].transform.localScale = new Vector3( 0.8f, 0.8f );
		}		
		
		if ( _managersThoughts1Text != null )
		{
			_managersThoughts1Text.text = string.Empty;
		}
		
		if ( _managersThoughts2Text != null )
		{
			_managersThoughts2Text.text = string.Empty;
		}	
		
		string fs = string.Empty;
		string sub = string.Empty;
		_priorities.Sort ();
		if ( _priorities.Count > 0 )
		{
			// Only the most urgent category picks the first advice line.
			switch ( _priorities [ 0 ] )
			{
				case AdvicePriority.FirstStringHoles:
					fs = I2.Loc.ScriptLocalization.ManagersAdvFirstStringHoles;
					break;
					
				case AdvicePriority.FirstStringUpgrades:
					// Picks the first variant when the strongest reserve need is more than twice
					// the strongest first-string need. For example, 0.5 against 0.2 gives
					// Upgrades1, while 0.3 against 0.2 gives Upgrades2.
					if ( highestPrioRes > highestPrioFS * 2 )
					{
						fs = I2.Loc.ScriptLocalization.ManagersAdvFirstStringUpgrades1;
					}
					else
					{
						fs = I2.Loc.ScriptLocalization.ManagersAdvFirstStringUpgrades2;
					}					
					break;
					
				case AdvicePriority.ReserveHoles:
					fs = I2.Loc.ScriptLocalization.ManagersAdvReserveHoles;
					break;
					
				case AdvicePriority.ReserveUpgrades:
					fs = I2.Loc.ScriptLocalization.ManagersAdvReserveUpgrades;
					break;
			}
		}
		else
		{
			fs = I2.Loc.ScriptLocalization.ManagersAdvHappy;
		}

		// For the second line, more than three prospects takes precedence over sell or release
		// candidates; otherwise the third variant is used.
		if ( prospectCount > 3 )
		{
			_managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects1;
		}
		else if ( surplusCount > 0 || releaseCount > 0 )
		{
			_managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects2;
		}
		else
		{
			_managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects3;
		}
		
		_managersThoughts1 = fs;
	}
	
	/// <summary>
	/// Typewriter reveal at one character per secondsToNextLetter, i.e. 100 per second. Shown text
	/// keeps the label's colour and the rest is drawn fully transparent, so the wrapped layout
	/// stays fixed. At 0.25 s with a 40-character first line, 25 characters show and 15 stay
	/// hidden; the second text starts once the count passes the first line's length.
	/// </summary>
	public override void Update()
	{
		timeOnScreen += Time.deltaTime;
		
		if ( _managersThoughts1Text != null && _managersThoughts2Text != null )
		{
			float charactersToShow = ( float ) ( timeOnScreen / secondsToNextLetter );

			if ( charactersToShow < _managersThoughts1.Length )
			{
				int hiddenCharacters = _managersThoughts1.Length - ( int ) charactersToShow;
				
				_managersThoughts1Text.text = "<color=#" + Utils.ColorToHex ( _managersThoughts1Text.color ) + ">" + _managersThoughts1.Substring ( 0, ( int ) charactersToShow ) + "</color><color=#00000000>" + _managersThoughts1.Substring ( ( int ) charactersToShow, hiddenCharacters ) + "</color>";
				_managersThoughts2Text.text = "";
			}
			else
			{
				// Counts across both strings. Clamping to the combined length keeps the Substring
				// bounds valid once everything is shown.
				int secondElemChars = _managersThoughts1.Length + _managersThoughts2.Length;
				if ( charactersToShow > secondElemChars )
				{
					charactersToShow = secondElemChars;
				}
				
				int hiddenCharacters = secondElemChars - ( int ) ( charactersToShow );
				
				_managersThoughts1Text.text = "<color=#" + Utils.ColorToHex ( _managersThoughts1Text.color ) + ">" + _managersThoughts1 + "</color>";
				_managersThoughts2Text.text = "<color=#" + Utils.ColorToHex ( _managersThoughts2Text.color ) + ">" + _managersThoughts2.Substring( 0, ( int ) ( charactersToShow - _managersThoughts1.Length ) ) + "</color><color=#00000000>" + _managersThoughts2.Substring ( ( int ) ( charactersToShow - _managersThoughts1.Length ), hiddenCharacters ) + "</color>";
			}
		}

		base.Update();
	}
	const float secondsToNextLetter = 0.01f;
	
	void AddPriority ( AdvicePriority newPrio )
	{
		if ( _priorities.Contains ( newPrio ) )
		{
			return;
		}
		
		_priorities.Add ( newPrio );
	}
	
	public PlayerInfo_Panel _playerInfoPanel;
	
	public void PlayerPressed ( Player player )
	{
		// Loads the given player into the info panel before bringing it in.
		_playerInfoPanel.SetPlayer ( player );
		_playerInfoPanel.BringIn ();
	}

	public override void Dismiss()
	{
		// Clears the texts and timer so the next showing reveals from the start.
		ResetThoughts();
		base.Dismiss();
	}

	private void ResetThoughts()
	{
		timeOnScreen = 0;
		
		if ( _managersThoughts1Text != null )
		{
			_managersThoughts1Text.text = "";
		}
		
		if ( _managersThoughts2Text != null )
		{
			_managersThoughts2Text.text = "";
		}
	}

	public void OnManagersReport()
	{
		Club myClub = GameController.Instance.GetMyClub();
		Staff manager = myClub._staffController.GetStaffMember( StaffType.Manager );
		
		// Shows the manager's intro entry first, then the two thoughts entries, all for the
		// current club's manager.
		PanelManager.Instance.ShowTickerTapeMessage( manager, TickerTapeEntry.TickerTapePanelType.ManagersThoughtsIntro, null, I2.Loc.ScriptLocalization.Okay );
		PanelManager.Instance.ShowTickerTapeMessage( manager, TickerTapeEntry.TickerTapePanelType.ManagersThoughts1, null, I2.Loc.ScriptLocalization.Okay, 0 );
		PanelManager.Instance.ShowTickerTapeMessage( manager, TickerTapeEntry.TickerTapePanelType.ManagersThoughts2, null, I2.Loc.ScriptLocalization.Okay, 0 );
	}

	public static string GetManagersThoughts1()
	{
		return _managersThoughts1;
	}
	
	public static string GetManagersThoughts2()
	{
		return _managersThoughts2;
	}
}
