/*
 * Shows clubs as selectable job tiles and fills a details area for whichever club is chosen. In
 * Career mode the tiles come from JobManager's vacancies or, after OnAgentMode, from every club
 * the user is eligible for. In AnyClub mode they come from one league, picked through a country
 * dropdown and a competition dropdown. Each tile is a prefab instance wired to this panel and
 * placed in a shared toggle group and the scroll list. The mode has to be set before BringIn,
 * because the list is rebuilt from it in BringIn (when calledByManager), in Start (when
 * m_startActive) and in CompetitionChanged. SeeMore_Pressed then opens an interview for the
 * selected club.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class JobsScreen_Panel : BasePanel, JobsPanel
{
	//Links
	public BasePanel topNav;

	//Texts
	public Text managerNameText;
	public Text expectationsText;
	public Text currentRankText;
	public Text playingStyleText;
	public Text boardStyleText;
	public Text financialHealthText;
	public Text wageBudgetText;
	public Text wageBillText;
	public Text availableFunds;
	public Text squadRating;
	public Text staffRating;
	public Text clubText;
	public Text leagueText;
	public ClubBadge clubBadge;
	public Avatar _managerAvatar;

	public GameObject jobBtnPrefab;
	public RectTransform jobsParent;
	public float jobGap;
	public InterviewPanel interviewPanel;
	public ClubOverviewPanel jobTargetPanel;
	public ScrollList jobList;
	public bool fakeJobs;
	public ToggleGroup _toggleGroup;

	public Image[] _stars;

	public Dropdown countryDropdown;
	public Dropdown competitionDropdown;
	public Image countryImage;
	public CompetitionBadge currentBadge;
	public Text currentCompetitionText;
	/// <summary>
	/// countryReference and countryOptions are parallel lists: dropdown index i shows
	/// countryOptions[i] and stands for countryReference[i]. The user's preferred country is always
	/// at index 0.
	/// </summary>
	List<Country> countryReference = new List<Country> ();
	List<string> countryOptions = new List<string> ();
	public Text monthWage;
	public Text winBonus;
	public Text drawBonus;
	public Text hitTargetBonus;
	
	enum GameMode {Career, AnyClub};
	private GameMode gameMode = GameMode.Career;
	private Club _selectedClub = null;
	/// <summary>
	/// The agent-search flags are set only by OnAgentMode, and Dismiss clears useAgentSearch, so
	/// the next opening in Career mode lists plain vacancies again.
	/// </summary>
	private bool useAgentSearch = false;
	private bool agentSearchHigherRated = false;
	private bool agentSearchPrefferedCountry;

	public override void BringIn (bool calledByManager)
	{
		base.BringIn (calledByManager);

		// The dropdowns and the job list are rebuilt only when the manager brings the panel in.
		if (calledByManager) {
			// The dropdowns are rebuilt before being read, since CountryChanged and
			// PopulateJobsList index countryReference through countryDropdown.value.
			if (gameMode == GameMode.AnyClub) {
				SetupOptionsStrings ();
				SetupCountryOptions ();
				countryDropdown.value = GetCountryIndex (DataManager.Instance.CurrentUser.prefCountry);
				competitionDropdown.value = 0;
				CountryChanged ();
			}

			ClearPreviousJobs();
			PopulateJobsList ();
		}
	}

    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();

		// The competition header is refreshed again once the bring-in transition has finished, in
		// AnyClub mode only.
		if (gameMode == GameMode.AnyClub)
		{
			UpdateDisplay ();
		}
    }

	public override void Dismiss ()
	{
		base.Dismiss ();
		
		if(useAgentSearch) useAgentSearch = false;
	}

	void Start ()
	{
		if(m_startActive)
		{
			ClearPreviousJobs();
			PopulateJobsList ();
		}
	}
	
	public void SelectClub (Club club)
	{
		_selectedClub = club;

		// A null club blanks every detail field and shows 0 for wage and bonuses. The optional
		// fields are null-checked because not every layout assigns them.
		if (club == null) {
			managerNameText.text = string.Empty;
			expectationsText.text = string.Empty;
			currentRankText.text = string.Empty;
			playingStyleText.text = string.Empty;
			boardStyleText.text = string.Empty;

			if (financialHealthText != null) {
				financialHealthText.text = string.Empty;
			}

			if (wageBudgetText != null) {
				wageBudgetText.text = string.Empty;
			}

			if (wageBillText != null) {
				wageBillText.text = string.Empty;
			}

			if (availableFunds != null) {
				availableFunds.text = string.Empty;
			}

			squadRating.text = string.Empty;
			staffRating.text = string.Empty;
			clubText.text = string.Empty;

			if (clubBadge != null) {
				clubBadge.SetBadge (null);
			}

			leagueText.text = string.Empty;

			if (monthWage != null) monthWage.text = 0.ToString ();
			if (winBonus != null) winBonus.text = 0.ToString ();
			if (drawBonus != null) drawBonus.text = 0.ToString ();
			if (hitTargetBonus != null) hitTargetBonus.text = 0.ToString ();
		}else{ 
			managerNameText.text = club.GetStaffMember (StaffType.Manager).Name;
		

			expectationsText.text = club.GetExpectedFinishAsString();
		    
			currentRankText.text = club.GetCurrentPositionString();
		    
			playingStyleText.text = Utils.GetPlayingStyleString( (int)club.PlayingStyle);
		    
			boardStyleText.text = club.GetBoardStyleString();

			if (financialHealthText != null)
				financialHealthText.text = club._financeController.GetFinancialHealthString();
	    
			if (wageBudgetText != null)
				wageBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget() );

			if (wageBillText != null)
				wageBillText.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));

			if (availableFunds != null)
				availableFunds.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(false));

			squadRating.text = club.GetClubRating().ToString();
			staffRating.text = club.GetStaffRating().ToString();
			clubText.text = club.ClubName;
			if(clubBadge != null)
				clubBadge.SetBadge(club);

			if(_managerAvatar != null) 
				_managerAvatar.SetFromSeed(club._staffController.GetStaffMember(StaffType.Manager)._avatarID);

			leagueText.text = club.GetCurrentLeague().Name ();
		    
		    // Star i is lit yellow when the difficulty is above i*20. For example, a difficulty of
		    // 45 lights stars 0, 1 and 2 (thresholds 0, 20, 40) and greys stars 3 and 4. No more
		    // than five stars are set, and none past the end of _stars.
		    int diff = club.GetJobDifficulty();
			for (int i = 0; i < 5; ++i) 
			{
			    if (_stars.Length > i && _stars[i] != null) 
			    {
			        if (diff > i * 20) 
			        {
			            _stars[i].color = Color.yellow;
			        } 
			        else 
			        {
			            _stars[i].color = Color.grey;
			        }
			    }
			}

			if (monthWage != null) {
				// Wage, win bonus and draw bonus are computed only in Career mode; AnyClub shows 0
				// for them. hitTargetBonus is filled in both modes.
				if (gameMode == GameMode.Career) {
					monthWage.text = club.GetMonthlyWageCalc ().ToString ();
				} else {
					monthWage.text = 0.ToString ();
				}
			}

			if (winBonus != null) {
				if (gameMode == GameMode.Career) {
					winBonus.text = club.GetWinBonusCalc ().ToString ();
				} else {
					winBonus.text = 0.ToString ();
				}
			}

			if (drawBonus != null) {
				if (gameMode == GameMode.Career) {
					drawBonus.text = club.GetDrawBonusCalc ().ToString ();
				} else {
					drawBonus.text = 0.ToString ();
				}
			}

			if (hitTargetBonus != null) {
				hitTargetBonus.text = club.GetHitTargetBonusCalc ().ToString ();
			}       
		}
	}

	/// <summary>
	/// Deselects the club by blanking the details, then empties the scroll list, so a repopulate
	/// starts from nothing.
	/// </summary>
	void ClearPreviousJobs ()
	{
		SelectClub (null);
		if(jobList != null)
			jobList.ClearList (true);
	}

	void PopulateJobsList ()
	{
        if(gameMode == GameMode.Career)
		{
			if(useAgentSearch)
			{
				
            // -1 is used when the user has no club, so no club is excluded by ID.
            int myClubID = GameController.Instance.GetMyClub() != null ? GameController.Instance.GetMyClub().ClubID : -1;

            //gets vacancies
            Job[] currentVacancies = JobManager.GetJobs();
            // IDs of clubs that already have an open vacancy; these clubs are kept out of the
            // agent-search results.
            List<int> currentClubVacancies = new List<int>();
            for (int i = 0; i < currentVacancies.Length; i++)
            {
                currentClubVacancies.Add(currentVacancies[i]._clubID);
            }

            List<Club> teamsToShow = new List<Club>();
            // Both filters keep clubs that meet every one of these: tier within the country's
            // league count, not the user's club, allowed by CanApplyForJob, rating at most 5 above
            // MaxRatedJobYouCanApplyFor (the difference must be under 6), and no open vacancy.
            // Results are sorted highest rating first. This branch also requires the preferred
            // country.
            if (agentSearchPrefferedCountry)
            {
                //orders by  rating
                teamsToShow = DataManager.Instance.Clubs.FindAll(c => 
                c.Country == DataManager.Instance.CurrentUser.prefCountry &&
                c.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(c.Country) && 
                c.ClubID != myClubID && 
                DataManager.Instance.CurrentUser.CanApplyForJob(c) && 
                (c.GetClubRating() - DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor()) < 6 && !currentClubVacancies.Contains(c.ClubID))
                    .OrderByDescending(c => c.GetClubRating()).ToList();

                teamsToShow = teamsToShow.FindAll(x => x.Country == DataManager.Instance.CurrentUser.prefCountry);
            }
            else
            {
                teamsToShow = DataManager.Instance.Clubs.FindAll(c => 
                c.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(c.Country) &&
                c.ClubID != myClubID && 
                DataManager.Instance.CurrentUser.CanApplyForJob(c) && 
                (c.GetClubRating() - DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor()) < 6 && !currentClubVacancies.Contains(c.ClubID))
                .OrderByDescending(c => c.GetClubRating()).ToList();
            }

            int maxVacancies = 30;
            int spawns = 0;
            
            
			// Higher-rated search takes entries from the top of the sorted list, with indexes
			// capped at 30; clubs with no current league are skipped but still use up an index.
			// Otherwise the list is walked from the lowest rated upward, and only tiles actually
			// placed count toward spawns.
			if(agentSearchHigherRated)
			{
				for (int i = 0; i < teamsToShow.Count && i < maxVacancies; i++)
				{
                    if (teamsToShow[i].GetCurrentLeague() != null)
                    {
                        // Putting the tile's toggle in the shared group lets only one job be
                        // selected at a time.
                        GameObject tile = Instantiate(jobBtnPrefab);
                        JobButton button = tile.GetComponent<JobButton>();
                        button.SetParentPanel(this);
                        button.SetTeam(teamsToShow[i]);
                        tile.transform.parent = jobsParent;
                        button.GetToggle().group = _toggleGroup;
                        jobList.AddItem(tile);
                    }
				}
			}
			else
			{
				for (int i = (teamsToShow.Count - 1); i >= 0 && spawns <= maxVacancies; i--)
				{
                    if (teamsToShow[i].GetCurrentLeague() != null)
                    {

                        GameObject tile = Instantiate(jobBtnPrefab);
                        JobButton button = tile.GetComponent<JobButton>();
                        button.SetParentPanel(this);
                        button.SetTeam(teamsToShow[i]);
                        tile.transform.parent = jobsParent;
                        button.GetToggle().group = _toggleGroup;
                        jobList.AddItem(tile);
                        spawns++;
                    }
				}
			}
				
			}else{
            // Plain Career mode shows each open vacancy, skipping null jobs and clubs with no
            // current league.
            Job[] jobs = JobManager.GetJobs();
            for (int i = 0; i < jobs.Length; i++)
            {
                if (jobs[i] != null && jobs[i]._club.GetCurrentLeague() != null)
                {
                    GameObject tile = Instantiate(jobBtnPrefab);
                    JobButton button = tile.GetComponent<JobButton>();
                    button.SetParentPanel(this);
                    button.SetTeam(jobs[i]._club);
                    tile.transform.parent = jobsParent;
                    button.GetToggle().group = _toggleGroup;
                    jobList.AddItem(tile);
                }
            }
		}
			
			// Adds up to 12 random clubs from the preferred country that the user cannot apply
			// for, but only outside agent search. Each pick is removed from the pool, so no club
			// appears twice. When the pool runs out, the return ends the whole method. For
			// example, a pool of 5 gives 5 tiles.
			if(fakeJobs)
			{
				if(!useAgentSearch)
				{
					User me = DataManager.Instance.CurrentUser;

					Club myClub = GameController.Instance.GetMyClub();

                    List<Club> availableClubs = DataManager.Instance.Clubs.FindAll(c => c != myClub && 
                    !me.CanApplyForJob(c) && 
                    c.GetCurrentLeague() != null && c.Country == me.prefCountry);

                    if (availableClubs.Count > 0)
                    {
                        for (int i = 0; i < 12; ++i)
                        {
                            
                            Club clubToAdd = availableClubs[Random.Range(0, availableClubs.Count)];
                            availableClubs.Remove(clubToAdd);
                            
                            GameObject tile = Instantiate(jobBtnPrefab);
                            JobButton button = tile.GetComponent<JobButton>();
                            button.SetParentPanel(this);
                            button.SetTeam(clubToAdd);
                            tile.transform.parent = jobsParent;
                            button.GetToggle().group = _toggleGroup;
                            jobList.AddItem(tile);

                            if(availableClubs.Count == 0)
                            {
                                return;
                            }
                        }
                    }
				}
			}

		}
		else if(gameMode == GameMode.AnyClub)
		{
			// League tiers are numbered from 1 while the dropdown is 0-based, so dropdown value 0
			// loads tier 1. Teams are added in league-table order.
			List<Club> leagueTeams = CompetitionManager.GetLeague(GetCountryForIndex(countryDropdown.value), competitionDropdown.value + 1).GetLeagueTable();
			
			for (int i = 0; i < leagueTeams.Count; i++)
			{
                if (leagueTeams[i] != null && leagueTeams[i].GetCurrentLeague() != null)
                {
    				GameObject tile = Instantiate(jobBtnPrefab);
    				JobButton button = tile.GetComponent<JobButton>();
    				button.SetParentPanel(this);
    				button.SetTeam(leagueTeams[i]);
    				tile.transform.parent = jobsParent;
                    button.GetToggle().group = _toggleGroup;
    				jobList.AddItem(tile);
                }
			}
		}
	}


	public void SeeMore_Pressed ()
	{
		// Does nothing until a club has been selected; the mode decides which interview type is
		// started.
		if (_selectedClub != null) {
			if (gameMode == GameMode.AnyClub) {
				interviewPanel.StartInterview (_selectedClub, InterviewPanel.InterviewType.AnyClub);
			} else {
				interviewPanel.StartInterview (_selectedClub, InterviewPanel.InterviewType.Standard);
			}
		}
	}

	public void OnCarrerMode ()
	{
		gameMode = GameMode.Career;

		topNav.BringIn ();
        BringIn();
	}

	public void OnChooseAnyClub ()
	{
		gameMode = GameMode.AnyClub;

		topNav.BringIn ();
        BringIn();
	}
	
	/// <summary>
	/// Agent search is a Career-mode listing, so the mode is forced to Career before the flags are
	/// stored and the panel is brought in.
	/// </summary>
	public void OnAgentMode(bool higherRated, bool prefferedCountry)
	{
		gameMode = GameMode.Career;
		
		useAgentSearch = true;
		agentSearchHigherRated = higherRated;
		agentSearchPrefferedCountry = prefferedCountry;
        
        BringIn();
	}	

	//- Any club methods

	void SetupOptionsStrings ()
	{
		// Both lists are cleared first so that repeated openings do not append duplicate
		// countries.
		countryOptions.Clear ();
		countryReference.Clear ();

		Country userCountry = DataManager.Instance.CurrentUser.prefCountry;
		countryOptions.Add (Utils.GetCountryString (userCountry));
		countryReference.Add (userCountry);

		// Lists every Country value except the preferred one (already first), Country.Max and
		// countries with no leagues.
		foreach (Country c in System.Enum.GetValues(typeof(Country)))
		{
			if (c != userCountry && c != Country.Max && CompetitionManager.GetLeagueCountForCountry (c) > 0) {
				countryOptions.Add (Utils.GetCountryString (c));
				countryReference.Add (c);
			}
		}
	}

	void SetupCountryOptions ()
	{
		countryDropdown.ClearOptions ();
		countryDropdown.AddOptions (countryOptions);
	}

	/// <summary>
	/// Falls back to 0, the preferred country, when the country is not in the list.
	/// </summary>
	int GetCountryIndex (Country country)
	{
		for (int i = 0; i < countryReference.Count; i++)
		{
			if (country == countryReference [i]) {
				return i;
			}
		}

		return 0;
	}

	Country GetCountryForIndex (int idx)
	{
		return countryReference [idx];
	}

	/// <summary>
	/// Rebuilds the competition dropdown for the chosen country, one entry per tier. Each option's
	/// text is the league's _compID, which UpdateDisplay later reads back. The method then calls
	/// CompetitionChanged directly so the header and job list follow the new country.
	/// </summary>
	public void CountryChanged ()
	{
		List<string> competitionOptions = new List<string> ();
		
		Country currentCountry = GetCountryForIndex (countryDropdown.value);

		int leaguesInCountry = CompetitionManager.GetLeagueCountForCountry (currentCountry);

		if (countryImage != null) {
			AvatarManager.Instance.SetCountryBadge((int)currentCountry, countryImage);
		}
		competitionDropdown.ClearOptions ();
		for (int i = 0; i < leaguesInCountry; i++)
		{
			competitionOptions.Add (CompetitionManager.GetLeague (currentCountry, i + 1)._compID);
		}
		competitionDropdown.AddOptions (competitionOptions);
		competitionDropdown.value = 0;
		
		CompetitionChanged ();
	}

	/// <summary>
	/// The header is updated first, then the old tiles and selection are cleared before the new
	/// league is listed.
	/// </summary>
	public void CompetitionChanged ()
	{
		UpdateDisplay ();
		ClearPreviousJobs();
		PopulateJobsList ();
	}

	void UpdateDisplay ()
	{
		// The option text is a competition ID, so it is turned into a display name here and also
		// passed to the badge.
		currentCompetitionText.text = CompetitionManager.GetCompetitionName (competitionDropdown.options [competitionDropdown.value].text);
		currentBadge.SetCompetition (competitionDropdown.options [competitionDropdown.value].text);
	}
}
