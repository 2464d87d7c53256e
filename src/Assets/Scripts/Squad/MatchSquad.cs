/*
 * Holds one side's match state: eleven player slots, a reserve list, three staff members, a stored
 * formation and tactics, and a game plan. UpdateGamePlan sets the plan from ratings, venue, score
 * and minute. The Get getters for formation, play style, tactic and mentality then remap the
 * stored values through that plan, unless CancelGamePlan is in force or the caller passes false.
 * The rating methods weight each outfield slot by the y of the position origin that
 * FormationManager gives for it, and all return 0 until _initialised is set. GetStaffMod turns
 * staff quality and play-style agreement into a multiplier, caches it and returns it clamped.
 * PitchCoord is a grid point whose distance counts horizontal steps at half value.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class MatchSquad
{
	/// <summary>
	/// The slot index is passed to FormationManager to find each slot's position. Slot 0 is left
	/// out of every rating loop as the goalkeeper. Null entries are allowed and are handled in each
	/// loop.
	/// </summary>
	public Player [] _activePlayers = new Player [ 11 ];
	/// <summary>
	/// SubstitutePlayer moves players between this list and _activePlayers. GetBestSub picks from
	/// it.
	/// </summary>
	public List<Player> _reserves = new List<Player>();
	public Staff _manager;
	public Staff _assManager;
	public Staff _coach;
	public MatchStats _stats = new MatchStats();

	/// <summary>
	/// These are the stored settings. The getters below can return a different value for each of
	/// them, based on gamePlan.
	/// </summary>
	FormationID _formation;
	PlayStyle _playStyle;
	DefensiveTactic _defenseTactic;
	Mentality _mentality;
	public bool _initialised;

	/// <summary>
	/// Cache for GetStaffMod. A value of 0 means it has not been computed yet, so the result is
	/// rebuilt on the next call.
	/// </summary>
	float _staffMod;
	/// <summary>
	/// These three are written only by UpdateRatings, from ratings taken without mods, tactic or
	/// mentality.
	/// </summary>
	float _attackRating;
	float _possessionRating;
	float _defenseRating;

	GamePlan gamePlan;
	/// <summary>
	/// Set to the current plan at the start of every UpdateGamePlan call, including calls that
	/// return early.
	/// </summary>
	GamePlan previousGamePlan;
	/// <summary>
	/// Set by CancelGamePlan and cleared only by an UpdateGamePlan call at matchTime 0. While it is
	/// set, every getter returns the stored value and UpdateGamePlan makes no change.
	/// </summary>
	bool ignoreGamePlan = false;
	/// <summary>
	/// When set, UpdateGamePlan keeps the plan unchanged up to minute 68.
	/// </summary>
	bool planAlteredPreMatch;

	public int _injuries;

	public GamePlan GetGamePlan()
	{
		return gamePlan;
	}


	/// <summary>
	/// Returns the stored formation when withGamePlan is false or the plan is cancelled. Otherwise
	/// it looks the formation up in a table per plan: for example, VeryDefensive turns _442 into
	/// _541, and AllOutAttack turns _4321 into _433.
	/// </summary>
	public FormationID GetFormation ( bool withGamePlan = true )
	{
		if(!withGamePlan || ignoreGamePlan)
       	{
       		return _formation;
        }

        switch(gamePlan)
        {
        	case GamePlan.VeryDefensive:

				switch (_formation) 
				{
					case FormationID._343: 
			            return FormationID._541;
					case FormationID._352:
			            return FormationID._532;
					case FormationID._3412:  
			            return FormationID._541;
					case FormationID._3421:  
			            return FormationID._541;
			        case FormationID._334:
			            return FormationID._532;
			        case FormationID._451: 
			            return FormationID._541;
			        case FormationID._442:
			            return FormationID._541;
			        case FormationID._442D:
			            return FormationID._451;
			        case FormationID._424:  
			            return FormationID._4411; 
			        case FormationID._433:  
			            return FormationID._451;
			        case FormationID._4231:  
			            return FormationID._451;
			        case FormationID._4321:
			            return FormationID._451;
			        case FormationID._4411:  
			            return FormationID._451;
			        case FormationID._4141:
			            return FormationID._451;
			        case FormationID._532: 
			            return FormationID._541;
			        case FormationID._541:
			            return FormationID._541;
			    }
			break;

			case GamePlan.Cautious:

				switch (_formation) 
				{
			        case FormationID._343: 
			            return FormationID._343;
					case FormationID._352:
			            return FormationID._352;
					case FormationID._3412:
			            return FormationID._3421;
					case FormationID._3421:
			            return FormationID._3421;
			        case FormationID._334:
			            return FormationID._343;
			        case FormationID._451: 
			            return FormationID._451;
			        case FormationID._442:
			            return FormationID._442;
			        case FormationID._442D:
			            return FormationID._4321;
			        case FormationID._424:  
			            return FormationID._442; 
			        case FormationID._433:  
			            return FormationID._4321;
			        case FormationID._4231:  
			            return FormationID._4141;
			        case FormationID._4321:
			            return FormationID._4321;
			        case FormationID._4411:  
			            return FormationID._4411;
			        case FormationID._4141:
			            return FormationID._4141;
			        case FormationID._532: 
			            return FormationID._532;
			        case FormationID._541:
			            return FormationID._541;
			    }
			break;

			case GamePlan.Normal:

			// Normal shares this default case, so Normal and any unlisted plan return the stored
			// formation unchanged.
			default:
				return _formation;

			case GamePlan.Attacking:

				switch (_formation) 
				{
			        case FormationID._343: 
			            return FormationID._343;
					case FormationID._352:
			            return FormationID._352;
					case FormationID._3412:
			            return FormationID._343;
					case FormationID._3421:
			            return FormationID._3412;
			        case FormationID._334:
			            return FormationID._334;
			        case FormationID._451: 
			            return FormationID._4411;
			        case FormationID._442:
			            return FormationID._442;
			        case FormationID._442D:
			            return FormationID._442D;
			        case FormationID._424:  
			            return FormationID._424; 
			        case FormationID._433:  
			            return FormationID._433;
			        case FormationID._4231:  
			            return FormationID._433;
			        case FormationID._4321:
			            return FormationID._4231;
			        case FormationID._4411:  
			            return FormationID._442;
			        case FormationID._4141:
			            return FormationID._442D;
			        case FormationID._532: 
			            return FormationID._532;
			        case FormationID._541:
			            return FormationID._541;
			    }
			break;

			case GamePlan.AllOutAttack:

				switch (_formation) 
				{
			        case FormationID._343: 
			            return FormationID._334;
					case FormationID._352:
			            return FormationID._334;
					case FormationID._3412:
			            return FormationID._334;
					case FormationID._3421:
			            return FormationID._334;
			        case FormationID._334:
			            return FormationID._334;
			        case FormationID._451: 
			            return FormationID._424;
			        case FormationID._442:
			            return FormationID._424;
			        case FormationID._442D:
			            return FormationID._424;
			        case FormationID._424:  
			            return FormationID._424; 
			        case FormationID._433:  
			            return FormationID._424;
			        case FormationID._4231:  
			            return FormationID._424;
			        case FormationID._4321:
			            return FormationID._433;
			        case FormationID._4411:  
			            return FormationID._424;
			        case FormationID._4141:
			            return FormationID._424;
			        case FormationID._532: 
			            return FormationID._334;
			        case FormationID._541:
			            return FormationID._343;
			    }
			break;
		}
        // Reached when the inner switch has no case for _formation, so an unlisted formation
        // passes through unchanged.
        return _formation;  
	}

	public string GetDebugFormationText()
	{
		// Requires _manager to be non-null. It shows the stored formation and the plan-adjusted
		// one side by side.
		return _manager.GetClub().ClubName + " default formation = " + _formation.ToString() + ", gamePlan = " + gamePlan.ToString() + ", actual formation = " +  GetFormation().ToString();
	}

	public void SetFormation(FormationID formation)
	{
		_formation = formation;
	}

	/// <summary>
	/// Resetting the plan to Normal makes GetFormation return the new formation as given. With
	/// preMatch, the flag also freezes the plan until minute 68.
	/// </summary>
	public void SetFormationAndUpdateGamePlan(FormationID formation, bool preMatch = false)
	{
		_formation = formation;
		gamePlan = GamePlan.Normal;
		if(preMatch)
		{
			planAlteredPreMatch = true;
		}
	}

	/// <summary>
	/// Uses the same pattern as GetFormation. For example, Cautious keeps Possession but turns
	/// Direct into Counter, while AllOutAttack turns Direct into LongBall.
	/// </summary>
	public PlayStyle GetPlayStyle(bool withGamePlan = true)
    {
        if(!withGamePlan || ignoreGamePlan)
        {
        	return _playStyle;
       	}

        switch(gamePlan)
        {
        	case GamePlan.VeryDefensive:

				switch (_playStyle)
					{
						case PlayStyle.Possession:
							return PlayStyle.Counter;

						case PlayStyle.Direct:
							return PlayStyle.Counter; 

						case PlayStyle.Counter:
							return PlayStyle.Counter; 

						case PlayStyle.LongBall:
							return PlayStyle.Counter; 
					}
				break;

			case GamePlan.Cautious:

				switch (_playStyle)
					{
						case PlayStyle.Possession:
							return PlayStyle.Possession;

						case PlayStyle.Direct:
							return PlayStyle.Counter; 

						case PlayStyle.Counter:
							return PlayStyle.Counter; 

						case PlayStyle.LongBall:
							return PlayStyle.Counter; 
					}
				break;

			case GamePlan.Normal:
				return _playStyle;

			case GamePlan.Attacking:

				switch (_playStyle)
					{
						case PlayStyle.Possession:
							return PlayStyle.Possession;

						case PlayStyle.Direct:
							return PlayStyle.Direct; 

						case PlayStyle.Counter:
							return PlayStyle.Direct; 

						case PlayStyle.LongBall:
							return PlayStyle.LongBall; 
					}
				break;

			case GamePlan.AllOutAttack:
				
				switch (_playStyle) 
				{
					case PlayStyle.Possession:
					    return PlayStyle.Direct;

					case PlayStyle.Direct:
					    return PlayStyle.LongBall;
					
					case PlayStyle.Counter:
					    return PlayStyle.LongBall;

					case PlayStyle.LongBall:
					    return PlayStyle.LongBall;
				}	
			break;
        }
        return _playStyle;
    }

    public void SetPlaystyle(PlayStyle playStyle)
    {
    	_playStyle = playStyle;
    }

	/// <summary>
	/// Offside has no case under VeryDefensive or AllOutAttack, so it falls through to the final
	/// return and stays Offside there.
	/// </summary>
	public DefensiveTactic GetDefensiveTactic(bool withGamePlan = true)
    {
    	if(!withGamePlan || ignoreGamePlan)
        {
        	return _defenseTactic;
       	}

        switch(gamePlan)
        {
        	case GamePlan.VeryDefensive:

        		switch (_defenseTactic)
				{
					case DefensiveTactic.DropOff:
					    return DefensiveTactic.DropOff; 

					case DefensiveTactic.Balanced:
					    return DefensiveTactic.DropOff; 

					case DefensiveTactic.HighPressing:
					    return DefensiveTactic.DropOff; 
				}
			break;

			case GamePlan.Cautious:

				switch (_defenseTactic)
				{
					case DefensiveTactic.Offside: 
					    return DefensiveTactic.Offside; 

					case DefensiveTactic.DropOff:
					    return DefensiveTactic.DropOff; 

					case DefensiveTactic.Balanced:
					    return DefensiveTactic.Balanced; 

					case DefensiveTactic.HighPressing:
					    return DefensiveTactic.Balanced; 
				}
			break;

			case GamePlan.Normal:
				return _defenseTactic;

			case GamePlan.Attacking:

				switch (_defenseTactic)
				{
					case DefensiveTactic.Offside: 
					    return DefensiveTactic.Offside; 

					case DefensiveTactic.DropOff:
					    return DefensiveTactic.Balanced; 

					case DefensiveTactic.Balanced:
					    return DefensiveTactic.HighPressing; 

					case DefensiveTactic.HighPressing:
					    return DefensiveTactic.HighPressing; 
				}
			break;

			case GamePlan.AllOutAttack:
				
				switch (_defenseTactic) 
				{
					case DefensiveTactic.DropOff:
					    return DefensiveTactic.HighPressing; 

					case DefensiveTactic.Balanced:
					    return DefensiveTactic.HighPressing; 

					case DefensiveTactic.HighPressing:
					    return DefensiveTactic.HighPressing; 
				}	
			break;
        }
        return _defenseTactic; 
    }

    public void SetDefensiveTactic(DefensiveTactic defensiveTactic)
    {
    	_defenseTactic = defensiveTactic;
    }

	/// <summary>
	/// Cautious and Attacking shift the mentality one step (Attacking becomes Balanced, Cautious
	/// becomes Balanced). VeryDefensive and AllOutAttack push every value to the extreme.
	/// </summary>
	public Mentality GetMentality(bool withGamePlan = true)
    {
    	if(!withGamePlan || ignoreGamePlan)
        {
        	return _mentality;
       	}

        switch(gamePlan)
        {
        	case GamePlan.VeryDefensive:

        		switch (_mentality)
				{
					case Mentality.Cautious:
					    return Mentality.Cautious; 

					case Mentality.Balanced:
					    return Mentality.Cautious; 

					case Mentality.Attacking:
					    return Mentality.Cautious; 
				}
			break;

			case GamePlan.Cautious:

				switch (_mentality)
				{
					case Mentality.Cautious:
					    return Mentality.Cautious; 

					case Mentality.Balanced:
					    return Mentality.Balanced; 

					case Mentality.Attacking:
					    return Mentality.Balanced; 
				}
			break;

			case GamePlan.Normal:
				return _mentality;

			case GamePlan.Attacking:

				switch (_mentality)
				{
					case Mentality.Cautious:
					    return Mentality.Balanced; 

					case Mentality.Balanced:
					    return Mentality.Attacking; 

					case Mentality.Attacking:
					    return Mentality.Attacking; 
				}
			break;

			case GamePlan.AllOutAttack:
				
				switch (_mentality) 
				{
					case Mentality.Cautious:
					    return Mentality.Attacking; 

					case Mentality.Balanced:
					    return Mentality.Attacking; 

					case Mentality.Attacking:
					    return Mentality.Attacking; 
				}	
			break;
        }
        return _mentality;
    }

    public void SetMentality(Mentality mentality)
    {
    	_mentality = mentality;
    }

    /// <summary>
    /// The effect lasts until UpdateGamePlan is next called with matchTime 0.
    /// </summary>
    public void CancelGamePlan()
    {
    	ignoreGamePlan = true; 
    }

    /// <summary>
    /// Rating differences and ratings are compared in tenths. Before minute 68 a weighted score
    /// picks the plan, and after it the score line and venue alone decide.
    /// </summary>
    public void UpdateGamePlan(int ourRating, int oppRating, bool atHome, int ourGoals, int oppGoals, int matchTime, int minutesRemaining)
    {
    	previousGamePlan = gamePlan;

    	// A kickoff call at matchTime 0 clears any cancellation. Any later call made while the
    	// plan is cancelled returns here.
    	if(matchTime == 0)
    	{
    		ignoreGamePlan = false;
    	}
    	else
    	if(ignoreGamePlan)
    	{
    		return;
    	}

    	// Minutes 1 to 30 keep the current plan. matchTime 0 falls through and gets a fresh plan
    	// unless the plan was altered pre-match.
    	if((matchTime > 0 && matchTime <= 30) || (planAlteredPreMatch && matchTime <= 68))
    	{
    		return;
    	}

    	if(matchTime <= 68)
    	{
	    	// Worked example: ourRating 80 against 70 gives 1.0, playing at home adds 0.5, and
	    	// trailing by one goal adds 1, so result is 2.5. Being behind raises the score toward
	    	// attacking plans.
	    	float ratingMod = (ourRating - oppRating) / 10f;

	    	float mod = 0f;
	    	if(atHome)
	    	{
	    		mod = 0.5f;
	    	}
	    	else
	    	{
	    		mod = -0.5f;
	    	}

	    	float result = ratingMod + mod;

			result += (oppGoals - ourGoals);

			// With 45 minutes remaining, weighting is 0.6 + 55/120 ≈ 1.058, so 2.5 becomes about
			// 2.65, which selects AllOutAttack. With 90 remaining it is about 0.683.
			float weighting = 0.6f + ((100 - minutesRemaining) / 120f);
			if(matchTime == 0)
			{
				weighting = 1f;
			}

			float score = result * weighting;

	    	// The bands are: below -2 VeryDefensive, from -2 up to -1 Cautious, -1 to 1 inclusive
	    	// Normal, above 1 up to 2 Attacking, and above 2 AllOutAttack.
	    	if(score < -2f)
	    	{
	    		gamePlan = GamePlan.VeryDefensive;
	    	}
	    	else
	    	if(score < -1f)
	    	{
	    		gamePlan = GamePlan.Cautious;
	    	}
	    	else
	    	if(score <= 1f)
	    	{
	    		gamePlan = GamePlan.Normal;
	    	}
	    	else
	    	if(score <= 2f)
	    	{
	    		gamePlan = GamePlan.Attacking;
	    	}
	    	else
	    	{
	    		gamePlan = GamePlan.AllOutAttack;
	    	}
	    		
	    	Debug.Log("Game Plan set to " + gamePlan.ToString() + ", our rating  = " + ourRating + ", opp rating = " + oppRating + ", result = " + score);
	    }
	    else
	    {
	    	//Last 22 minutes of the game.

	    	if(atHome)
	    	{
	    		// At home, a lead of two or more gives VeryDefensive, a one-goal lead Cautious,
	    		// level Attacking, and any deficit AllOutAttack.
	    		if(ourGoals > oppGoals + 1)
	    		{
		    		gamePlan = GamePlan.VeryDefensive;
	    		}
	    		else
	    		if(ourGoals > oppGoals)
	    		{
	    			gamePlan = GamePlan.Cautious;
	    		}
	    		else
	    		if(ourGoals == oppGoals)
	    		{
		    		gamePlan = GamePlan.Attacking;	  	
	    		}
	    		else
	    		{
		    		gamePlan = GamePlan.AllOutAttack;	  	
	    		}	    	
	    	}
	    	else
	    	{//away
	    		// Away plans are one step more cautious than home plans: any lead gives
	    		// VeryDefensive, level Cautious, one behind Attacking, and two or more behind
	    		// AllOutAttack.
	    		if(ourGoals > oppGoals)
	    		{
		    		gamePlan = GamePlan.VeryDefensive;
	    		}
	    		else
	    		if(ourGoals == oppGoals)
	    		{
	    			gamePlan = GamePlan.Cautious;
	    		}
	    		else
	    		if(ourGoals == oppGoals - 1)
	    		{
		    		gamePlan = GamePlan.Attacking;	  	
	    		}
	    		else
	    		{
		    		gamePlan = GamePlan.AllOutAttack;	  	
	    		}	    	
	    	}
	    }
    }

    /// <summary>
    /// Each non-null player gets its slot index and the stored formation's origin. The game-plan
    /// formation from GetFormation is not used here.
    /// </summary>
    public void UpdateActivePlayers()
    {
    	for(sbyte i = 0; i < _activePlayers.Length; i++)
    	{
    		if(_activePlayers[i] != null)
    		{
    			_activePlayers[i].SetActivePosition(i, FormationManager.GetPositionOrigin(_formation, i));
    		}
    	}
    }

    /// <summary>
    /// The stored attack value comes from GetOffenseRating, which blends attacking and finishing,
    /// not from GetAttackRating.
    /// </summary>
    public void UpdateRatings()
    {
    	_attackRating = GetOffenseRating(false, false);
    	_possessionRating = GetMidRating(false, false);
    	_defenseRating = GetDefensiveRating(false, false);
    }


	/// <summary>
	/// The result is a multiplier near 1. Staff quality above the side's average overall, plus
	/// play-style agreement, pushes it up.
	/// </summary>
	public float GetStaffMod ()
	{
		if(_staffMod == 0f)
		{
			float staffScore = 0;
			float teamAverage = 0;
			// GetStyleRating dereferences all three staff members, so it is called only when every
			// one of them is set.
			float styleScore = (_manager != null && _assManager != null && _coach != null) ? GetStyleRating() : 0f;

			for(int j = 0; j < 11; j++)
			{
				if(_activePlayers[j] != null)
				{
					teamAverage += _activePlayers[j].Overall;
				}
			}

			// The sum is always divided by 11, so empty slots lower the average as if they held a
			// player rated 0.
			teamAverage /= 11;

			if(_manager != null && _assManager != null && _coach != null)
			{
				// For the user's own club, the user's rating also counts, with weights 8/4/4/4
				// over 20. The manager is scaled by 0.95 when ForceManagerToMatchYourPlayStyle is
				// non-zero. Other clubs use weights 6/1.1/1.1 over 8, which sum to 8.2, so all
				// staff rated 70 gives 71.75.
				if(_manager.GetClub() == GameController.Instance.GetMyClub())
				{
					if(DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle == 0)
					{
						staffScore = (_manager.Rating * 8 + _assManager.Rating * 4 + _coach.Rating * 4 + DataManager.Instance.CurrentUser.GetRating() * 4) / 20;
					}
					else
					{
						staffScore = (_manager.Rating * 0.95f * 8 + _assManager.Rating * 4 + _coach.Rating * 4 + DataManager.Instance.CurrentUser.GetRating() * 4) / 20;
					}
				}
				else
				{
					staffScore = (_manager.Rating * 6 + _assManager.Rating * 1.1f + _coach.Rating * 1.1f) / 8;
				}
			}


			float rookieBonus = 0f;

			if(!DataManager.Instance.CurrentUser.playingAnyClubMode && DataManager.Instance.CurrentUser.GetRating() < 51)
			{
				//12 bonus points to the player's team, tailing off by half a point per game played down to 0.
				if(DateManager.GetDate().Year == 2018)
				{
					var club = _manager != null ? _manager.GetClub() : null;
					if(club != null)
					{
						if(GameController.Instance.GetMyClub() == club)
						{
							// For example, after 10 games played the bonus is 12 - 5 = 7. From 24
							// games on it is clamped to 0.
							rookieBonus = 12f - (DataManager.Instance.CurrentUser._allTimeRecords._played * 0.5f);
							rookieBonus = Mathf.Max(rookieBonus, 0f);
						}
					}
				}
			}

			
			// Worked example: staffScore 72, teamAverage 70, no bonus and styleScore 1 give 3.
			// Times 0.005 that is 0.015, and plus 1 the result is 1.015.
			_staffMod = staffScore + rookieBonus - teamAverage;
			
			_staffMod += styleScore;
			_staffMod *= 0.005f; //for reasons of sanity chunk in the slope.
			_staffMod += 1; //lock the mod to 1 + the staff score.
		}

		// The cache keeps the unclamped value. A combined score beyond ±10 saturates at 0.95 or
		// 1.05.
		return Mathf.Clamp(_staffMod, 0.95f, 1.05f);
	}

	
	//Style is checked against Manager, higher = better
	public float GetStyleRating()
	{
		// Requires the assistant manager, coach and manager to be non-null. Example: both staff
		// match (+0.8), and 7 of 11 players match (+1.75) while 4 do not (-0.8), giving 1.75. The
		// possible range runs from -2.7 to 3.55.
		float rating = 0;

		if(_assManager.PreferredPlaystyle == _manager.PreferredPlaystyle)
		{
			rating += 0.4f;
		}
		else
		{
			rating -= 0.25f;
		}

		if(_coach.PreferredPlaystyle == _manager.PreferredPlaystyle)
		{
			rating += 0.4f;
		}
		else
		{
			rating -= 0.25f;
		}

		for(int i = 0; i < 11; i++)
		{
			if(_activePlayers[i] != null)
			{
				if(_activePlayers[i].PreferredPlaystyle == _manager.PreferredPlaystyle)
				{
					rating += 0.25f;
				}
				else
				{
					rating -= 0.2f;
				}
			}
		}
		return rating;
	}

	public int GetFitnessRating()
	{
		float total = 0f;
		for(int i = 0; i < _activePlayers.Length; i++)
		{
			if(_activePlayers[i] != null)
			{
				total += _activePlayers[i].Fitness;
			}
		}

		// The division is always by the 11 slots, so empty slots count as fitness 0. The cast
		// truncates toward zero.
		return (int)((float)total / (float)_activePlayers.Length);
	}


	/// <summary>
	/// For a filled slot, the player's defense is weighted by GetDefensiveWeighting at the slot's
	/// y, and that weight is added to the denominator. An empty slot adds nothing to total but
	/// still adds a position-based weight, which dilutes the average.
	/// </summary>
	public float GetDefensiveRating(bool withMods = true, bool useDefTactic = true) //Opp Attack Strength
	{
		if(!_initialised)
		{
			return 0f;
		}

		float posMod = 0;
		float total = 0;
		float weight = 0;
		float playerWeight = 0;
		for(int i = 1; i < 11; i++) //don't count goalkeeper
		{
			if(_activePlayers[i] == null)
			{
				if(useDefTactic)
				{
					// The stored _defenseTactic is passed here, not the plan-adjusted one.
					// Example: y = 10 gives 1.135^3 ≈ 1.462, minus 1 is 0.462. After the flip
					// below, the weight is 1.538, so this value always falls between 0.15 and 2.
					posMod = Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(FormationManager.GetPositionOrigin(_formation, i, _defenseTactic).y - 7, 0))) - 1;
				}
				else
				{
					posMod = Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(FormationManager.GetPositionOrigin(_formation, i).y - 7, 0))) - 1;
				}
				posMod = 2 - posMod;
			}
			else
			{
				if(useDefTactic)
				{
					playerWeight = _activePlayers[i].GetDefensiveWeighting(FormationManager.GetPositionOrigin(_formation, i, _defenseTactic).y);
				}
				else
				{
					playerWeight = _activePlayers[i].GetDefensiveWeighting(FormationManager.GetPositionOrigin(_formation, i).y);
				}
				total += _activePlayers[i].GetDefense(withMods) * playerWeight;
				posMod = playerWeight;
			}
			
			weight += posMod;
		}

		// The weighted average is scaled by (weight + 20) / 30.0603, so a larger total weight
		// raises the rating above the plain average.
		float finalRating = (total / weight) * ((weight + 20) / 30.0603f);
		//Adjust so that the nominal "team of 87s" average is a defensive rating of 87
		return finalRating;
	}

	/// <summary>
	/// Follows the same scheme as GetDefensiveRating, using possession values and weights. An empty
	/// slot's weight depends on how far its y is from 14.
	/// </summary>
	public float GetMidRating(bool withMods = true, bool useMentality = true) //Opp Possession Pressure
	{
		if(!_initialised)
		{
			return 0f;
		}
		float posMod = 0;
		float total = 0;
		float weight = 0;
		float playerWeight = 0;
		for(int i = 1; i < 11; i++) //don't count goalkeeper
		{
			if(_activePlayers[i] == null)
			{
				if(useMentality)
				{
        			// Example: y = 10 is 4 away from 14, so 1.28^4 ≈ 2.684, minus 1 is 1.684.
        			// After 3 minus that, the weight is 1.316. The range is 0.2 to 3.
        			posMod = Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - FormationManager.GetPositionOrigin(_formation, i, _mentality).y), 0))) - 1;
				}
				else
				{
        			posMod = Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - FormationManager.GetPositionOrigin(_formation, i).y), 0))) - 1;
				}
        		posMod = 3 - posMod;
			}
			else
			{
				if(useMentality)
				{
					playerWeight = _activePlayers[i].GetPossessionWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
				}
				else
				{
					playerWeight = _activePlayers[i].GetPossessionWeighting(FormationManager.GetPositionOrigin(_formation, i).y);
				}
				total += _activePlayers[i].GetPossession(withMods) * playerWeight;
				posMod = playerWeight;
			}
			
			weight += posMod;
		}

		float finalRating = (total / weight) * ((weight + 20) / 31.702380f);
		//Adjust so that the nominal "team of 87s" average is a possession rating of 87
		return finalRating;
	}

	/// <summary>
	/// Follows the same scheme with attacking values. An empty slot's exponent is 21 - y, so slots
	/// nearer y 21 keep a weight near 2.
	/// </summary>
	public float GetAttackRating(bool withMods = true, bool useMentality = true)
	{
		if(!_initialised)
		{
			return 0f;
		}

		float posMod = 0;
		float total = 0;
		float weight = 0;
		float playerWeight = 0;
		for(int i = 1; i < 11; i++) //don't count goalkeeper
		{
			if(_activePlayers[i] == null)
			{
				if(useMentality)
				{
					// Example: y = 16 gives exponent 5, 1.135^5 ≈ 1.884, minus 1 is 0.884. After
					// the flip the weight is about 1.116. The range is 0.25 to 2.
					posMod = Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i, _mentality).y + 7), 0))) - 1;
				}
				else
				{
					posMod = Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i).y + 7), 0))) - 1;
				}
				posMod =  2 - posMod;
			}
			else
			{
				if(useMentality)
				{
					playerWeight = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
				}
				else
				{
					playerWeight = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i).y);
				}
				total += _activePlayers[i].GetAttacking(withMods) * playerWeight;
				posMod = playerWeight;
			}
			
			weight += posMod;
		}

		float finalRating = (total / weight) * ((weight + 20) / 27.453041f);

		return finalRating;
	}

	/// <summary>
	/// Identical to GetAttackRating except each player's value is the mean of attacking and
	/// finishing, so 80 and 70 count as 75.
	/// </summary>
	public float GetOffenseRating(bool withMods = true, bool useMentality = true)
	{
		if(!_initialised)
		{
			return 0f;
		}

		float posMod = 0;
		float total = 0;
		float weight = 0;
		float playerWeight = 0;
		for(int i = 1; i < 11; i++) //don't count goalkeeper
		{
			if(_activePlayers[i] == null)
			{
				if(useMentality)
				{
					posMod = Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i, _mentality).y + 7), 0))) - 1;
				}
				else
				{
					posMod = Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i).y + 7), 0))) - 1;
				}
				posMod =  2 - posMod;
			}
			else
			{
				if(useMentality)
				{
					playerWeight = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
				}
				else
				{
					playerWeight = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i).y);
				}
				total += ((_activePlayers[i].GetAttacking(withMods) + _activePlayers[i].GetFinishing(withMods)) / 2f) * playerWeight;
				posMod = playerWeight;
			}
			
			weight += posMod;
		}

		float finalRating = (total / weight) * ((weight + 20) / 27.453041f);
		
		return finalRating;
	}

	/// <summary>
	/// Needs an exact position match. Unlike GetBestSub, it does not check whether the reserve has
	/// already played.
	/// </summary>
	public bool IsSubAvailable(PlayingPosition pos)
	{
		if(_reserves.FirstOrDefault(p => p.Position == pos) != null)
		{
			return true;
		}

		return false;
	}

	//Return a best sub
	public Player GetBestSub(PitchCoord pos)
	{
		// Because _best starts at 0, a reserve rated 0 or lower is never returned. On ties the
		// earlier reserve is kept.
		float _best = 0;
		float _rating = 0;
		Player returnPlayer = null;
		if(_reserves == null){ Debug.LogError("Null Reserves"); return null; }
		for(int i = 0; i < _reserves.Count; i++)
		{
			if(_reserves[i] == null) { Debug.Log("Null entry in reserves"); continue; }

			if(_reserves[i]._lastMatchStats == null)
			{
				Debug.LogError("Reserve has null last match stats");
				// Fills in a fresh stats object so the end-time check below can read it.
				_reserves[i]._lastMatchStats = new PlayerMatchStats();
			}

			// Only reserves whose last-match end time is negative are considered.
			if(_reserves[i]._lastMatchStats._endTime < 0)
			{
				_rating = _reserves[i].GetRatingForLocation(pos, true);

				if(_rating > _best)
				{
					_best = _rating;
					returnPlayer = _reserves[i];
				}
			}
		}

		return returnPlayer; 
	}

	/// <summary>
	/// Does nothing unless sub is in the reserve list. The outgoing player is appended to reserves
	/// before the slot is overwritten, so a null slot adds a null entry, which GetBestSub skips.
	/// </summary>
	public void SubstitutePlayer(int index, Player sub)
	{
		if(!_reserves.Contains(sub)) return;

		_reserves.Add(_activePlayers[index]);

		_activePlayers[index] = sub;
		_reserves.Remove(sub);
	}
}

public struct PitchCoord
{
	public PitchCoord ( int inX, int inY )
	{
		x = inX;
		y = inY;
	}

	public int Distance ( PitchCoord other )
	{
		// Horizontal distance is halved with integer division. For example, (0,0) to (5,3) is 5/2
		// = 2 plus 3, giving 5.
		return Mathf.Abs(other.x - x) / 2 + Mathf.Abs(other.y - y);
	}

	public int x, y;
}
