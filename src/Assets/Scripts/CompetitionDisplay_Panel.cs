/*
 * Drives a panel for browsing competitions. A country dropdown lists every country that has
 * leagues, with the player's club country first, and may be followed by two European entries. A
 * competition dropdown is refilled from that choice with league tiers and then domestic cups, or
 * with Group Stage and Finals for a European entry. CountryChanged rebuilds the competition list
 * and CompetitionChanged reacts to a new pick; in each branch they leave one of four holders
 * active (league table, Champions League groups, UEFA groups, knockout view), and both end with
 * UpdateDisplay for the title and badge. BringIn rebuilds the options and picks the starting view,
 * using up any one-shot request made through SetStartLeague.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class CompetitionDisplay_Panel : BasePanel {
    [SerializeField] private Dropdown _countryDropdown;
    [SerializeField] private Dropdown _competitionDropdown;
    [SerializeField] private Dropdown _stageDropdown;
    [SerializeField] private LeagueTable_Display _leagueDisplay;
    [SerializeField] public GameObject _leagueDisplayHolder;
    [SerializeField] public GameObject _clGroupsHolder;
    [SerializeField] public GameObject _uefaGroupsHolder;
    /// <summary>
    /// Eight Champions League group entries, each filled by its index from
    /// CompetitionManager.GetChampionsLeagueGroup.
    /// </summary>
    public CupGroup_Entry[] _clGroups = new CupGroup_Entry[8];
    /// <summary>
    /// Twelve entries by default; the fill loops run over whatever length the array has, passing
    /// each index to GetEuropaLeagueGroup.
    /// </summary>
    public CupGroup_Entry[] _uefaGroups = new CupGroup_Entry[12];
    [SerializeField] public Text currentCompetitionText;
    [SerializeField] public CompetitionBadge currentBadge;
    /// <summary>
    /// Flag sprites, indexed through GetSpriteIndex.
    /// </summary>
    public Sprite[] _countryIcons;
    public Image _countryImage;
    public CompetitionBadge badge;
    /// <summary>
    /// Dropdown labels whose country entries share indices with _countryReference; the two European
    /// labels, when added, come after them.
    /// </summary>
    List<string> countryOptions = new List<string>();
    /// <summary>
    /// Country for each country entry of the dropdown; its Count is also the dropdown index of the
    /// Champions League entry, and Count + 1 is the index of the UEFA Cup entry.
    /// </summary>
    List<Country> _countryReference = new List<Country>();
	/// <summary>
	/// One-shot request set through SetStartLeague, read and then cleared by BringIn.
	/// </summary>
	public Club startWithLeagueForClub = null;
	/// <summary>
	/// 0 for a domestic view, 1 for the Champions League, 2 for the UEFA Cup; BringIn resets it to
	/// 0 once used.
	/// </summary>
	public int startWithEuropeanLeague = 0;
	public GameObject _koHolder;
	public KnockoutDisplay _koDisplay;

    /// <summary>
    /// Set after the first managed BringIn, so the user's preferred country is applied only on the
    /// first opening without a club.
    /// </summary>
    private bool initialised = false;
    private bool runAsEditor = false;
    
	public override void Awake()
	{
        // Computed before SetupOptionsStrings because that method reads it to decide whether to
        // add the European entries.
        runAsEditor = RunAsEditor();
        SetupOptionsStrings();
    	base.Awake();

        // Both static subscriptions are removed again in OnDestroy, so the events stop calling
        // into this panel once it is destroyed.
        SettingsPanel.OnChangeLanguageAction += OnChangeLanguage;
        TextEntryPopUp.OnTeamNameChanged += OnTeamNameChanged;
	}
    
    private void OnDestroy()
    {
        SettingsPanel.OnChangeLanguageAction -= OnChangeLanguage;
        TextEntryPopUp.OnTeamNameChanged -= OnTeamNameChanged;
    }

    /// <summary>
    /// Maps the country dropdown to the codes SetStartLeague accepts: 1 when the Champions League
    /// entry is selected, 2 for the UEFA Cup entry, 0 for any country.
    /// </summary>
    public int GetEuropeanLeague()
    {
    	if(_countryDropdown.value == _countryReference.Count)
    	{
    		return 1;
    	}
    	else if(_countryDropdown.value == _countryReference.Count + 1)
    	{
    		return 2;
    	}
    	return 0;

    }
    public void SetStartLeague(Club startClub,int europeanTable = 0)
    {
    	startWithLeagueForClub = startClub;
    	startWithEuropeanLeague = europeanTable;
    }
    
    /// <summary>
    /// Passes no club, so for a country the competition dropdown falls back to its first entry.
    /// </summary>
    public void OnCountryChanged()
    {
		CountryChanged(null);
    }
    /// <summary>
    /// Rebuilds the competition dropdown for the selected country entry and shows the matching
    /// view; with setupForClub the club's league is selected (tier 2 gives index 1), otherwise
    /// index 0.
    /// </summary>
    public void CountryChanged(Club setupForClub = null)
    {
        // European entries show the competition badge in place of the flag; countries show their
        // flag from _countryIcons.
        if(_countryImage != null && badge != null)
        {
            if(_countryDropdown.value == _countryReference.Count)
            {
                _countryImage.gameObject.SetActive(false);
                badge.gameObject.SetActive(true);
                badge.SetCompetition("UEFA_1");
            }
            else if(_countryDropdown.value == _countryReference.Count + 1)
            {
                _countryImage.gameObject.SetActive(false);
                badge.gameObject.SetActive(true);
                badge.SetCompetition("UEFA_2");
            }
            else
            {
                _countryImage.gameObject.SetActive(true);
                badge.gameObject.SetActive(false);
                _countryImage.sprite = _countryIcons[GetSpriteIndex(GetCountryForIndex(_countryDropdown.value))];
            }
        }
		_competitionDropdown.ClearOptions();

		if(_countryDropdown.value >= _countryReference.Count)
		{
			if(_countryDropdown.value == _countryReference.Count)
			{
				// A current round above 3 means the Champions League is past its groups, so Finals
				// (index 1) is chosen and the knockout view shown; rounds up to 3 show the eight
				// groups.
				int round = 0;
				if(CompetitionManager.ChampsLeague.GetCurrentRound() > 3)
				{
					round = 1;
				}
				// UEFA Champions League
				if(round == 0)
				{
					for(int i = 0; i < _clGroups.Length; i++)
					{
						_clGroups[i].SetGroup(CompetitionManager.GetChampionsLeagueGroup(i));
					}
				if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
				if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
				if (!_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(true);
				if (_koHolder.activeSelf) _koHolder.SetActive(false);
				}
				else
				{
					if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
					if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
					if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
					if (!_koHolder.activeSelf) _koHolder.SetActive(true);
					_koDisplay.SetCompetition("UEFA_1");
				}
			    if(currentBadge != null)
					currentBadge.gameObject.SetActive(false);
				if(currentCompetitionText != null)
				{
					currentCompetitionText.text = I2.Loc.ScriptLocalization.ChampionsLeague;
					currentCompetitionText.gameObject.SetActive(false);			
				}
				_competitionDropdown.ClearOptions();
			    List<string> compStrings = new List<string>();
    			compStrings.Add("Group Stage");
    			compStrings.Add("Finals");
                _competitionDropdown.AddOptions(compStrings);
                _competitionDropdown.value = round;	
			}
			if(_countryDropdown.value == _countryReference.Count + 1)
			{
				// The Europa League switches to Finals from round 2 onward, earlier than the
				// Champions League.
				int round = 0;
				if(CompetitionManager.EuroLeague.GetCurrentRound() > 1)
				{
					round = 1;
				}
				// UEFA Europa League
				if(round == 0)
				{
					for(int i = 0; i < _uefaGroups.Length; i++)
					{
						_uefaGroups[i].SetGroup(CompetitionManager.GetEuropaLeagueGroup(i));
					}
				if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
				if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
				if (!_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(true);
				if (_koHolder.activeSelf) _koHolder.SetActive(false);
				}
				else
				{
					if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
					if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
					if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
					if (!_koHolder.activeSelf) _koHolder.SetActive(true);
					_koDisplay.SetCompetition("UEFA_2");
				}
			    if(currentBadge != null)
					currentBadge.gameObject.SetActive(false);
				if(currentCompetitionText != null)
				{
					currentCompetitionText.text = I2.Loc.ScriptLocalization.UEFACup;
					currentCompetitionText.gameObject.SetActive(false);			
				}
				_competitionDropdown.ClearOptions();
			    List<string> compStrings = new List<string>();
    			compStrings.Add("Group Stage");
    			compStrings.Add("Finals");
                _competitionDropdown.AddOptions(compStrings);
                _competitionDropdown.value = round;	
			}


			// Returning here skips the domestic setup below, since GetCountryForIndex yields
			// Country.Max for the European indices.
			UpdateDisplay();
			return;
		}

		// Domestic view: the league table is shown and the other three holders hidden, each
		// null-checked.
		if (!_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(true);
		if (_clGroupsHolder != null && _clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
		if (_uefaGroupsHolder != null && _uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
		if (_koHolder != null && _koHolder.activeSelf) _koHolder.SetActive(false);

		var viewingCountry = GetCountryForIndex(_countryDropdown.value);
    	int leagueCount = CompetitionManager.GetLeagueCountForCountry(viewingCountry);

    	List<string> competitionStrings = new List<string>();
        // Cups sorted by _tier follow the leagues, so index leagueCount + k holds the k-th cup in
        // tier order; CompetitionChanged converts back to a tier from this layout.
        List<CupData> cupsInCountry = CompetitionManager.Cups.FindAll( c => c._country == viewingCountry).OrderBy(c => c._tier).ToList();


        // League tiers are 1-based: index i holds the tier i + 1 league, e.g. 2 leagues and 1 cup
        // give options tier 1, tier 2, cup.
        for(int  i = 0; i  <  leagueCount; i ++)
        {
			competitionStrings.Add(CompetitionManager.GetLeague(viewingCountry,  i +  1)._compID);
        }

        for(int  i = 0; i  <  cupsInCountry.Count; i ++)
        {
			competitionStrings.Add(cupsInCountry[i]._compID);
        }

        _competitionDropdown.AddOptions(competitionStrings);

		if(setupForClub != null)
		{
            // Works because leagues come first, so a tier-t club's league sits at index t - 1.
            _competitionDropdown.value = setupForClub.GetTier()-1;
		}
		else
		{
			_competitionDropdown.value = 0;
		}

		// The league table is pointed at the selection before the title is refreshed.
		UpdateLeagueDisplay();

		UpdateDisplay();
    }


    /// <summary>
    /// Sets the title: for European entries the selected option label (Group Stage or Finals), for
    /// countries the competition name looked up by the option's compID, plus its badge. The
    /// European case returns early, leaving currentBadge as CountryChanged left it; nothing happens
    /// without currentCompetitionText.
    /// </summary>
    void UpdateDisplay()
    {
    	if(currentCompetitionText != null)
    	{
            if(currentCompetitionText.gameObject.activeSelf == false)
                currentCompetitionText.gameObject.SetActive(true);

            if(_countryDropdown.value == _countryReference.Count || _countryDropdown.value == _countryReference.Count + 1)
            {
                currentCompetitionText.text = _competitionDropdown.options[_competitionDropdown.value].text;
                return;
            }
    		currentCompetitionText.text = CompetitionManager.GetCompetitionName(_competitionDropdown.options[_competitionDropdown.value].text);
            if(currentBadge != null)
            {
                currentBadge.gameObject.SetActive(true);
                currentBadge.SetCompetition(_competitionDropdown.options[_competitionDropdown.value].text);
            }
    	}
    }

    /// <summary>
    /// Reacts to a new competition pick for the current country entry without rebuilding either
    /// list.
    /// </summary>
    public void CompetitionChanged()
    {
		// For either European entry, index 0 shows that competition's groups and any other index
		// its knockout view.
		if(_countryDropdown.value >= _countryReference.Count)
		{
			if(_countryDropdown.value == _countryReference.Count) // UEFA Champions League
			{
				if(_competitionDropdown.value == 0) // Group Stage
				{
			        if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
			        if (!_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(true);
			        if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
			        if (_koHolder.activeSelf) _koHolder.SetActive(false);
					for(int i = 0; i <  _clGroups.Length; i++)
					{
						_clGroups[i].SetGroup(CompetitionManager.GetChampionsLeagueGroup(i));
					}
				}
				else // Finals
				{
			        if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
			        if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
			        if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
			        if (!_koHolder.activeSelf) _koHolder.SetActive(true);
					_koDisplay.SetCompetition("UEFA_1");
				}
			}
			else if(_countryDropdown.value == _countryReference.Count + 1) // UEFA Europa League
			{
				if(_competitionDropdown.value == 0) // Group Stage
				{
			        if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
			        if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
			        if (!_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(true);
			        if (_koHolder.activeSelf) _koHolder.SetActive(false);
					for(int i = 0; i <  _uefaGroups.Length; i++)
					{
						_uefaGroups[i].SetGroup(CompetitionManager.GetEuropaLeagueGroup(i));
					}
				}
				else // Finals
				{
			        if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
			        if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
			        if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
			        if (!_koHolder.activeSelf) _koHolder.SetActive(true);
					_koDisplay.SetCompetition("UEFA_2");
				}
			}
        	UpdateDisplay();
    		return;
    	}

    	Country country = GetCountryForIndex(_countryDropdown.value);
        // Indices below the league count are leagues; the rest are cups.
        if(_competitionDropdown.value < CompetitionManager.GetLeagueCountForCountry(country))
        {
	        if (!_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(true);
	        if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
	        if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
	        if (_koHolder.activeSelf) _koHolder.SetActive(false);
            UpdateLeagueDisplay();
        }
        else
        {
	        if (_leagueDisplayHolder.activeSelf) _leagueDisplayHolder.SetActive(false);
	        if (_clGroupsHolder.activeSelf) _clGroupsHolder.SetActive(false);
	        if (_uefaGroupsHolder.activeSelf) _uefaGroupsHolder.SetActive(false);
	        if (!_koHolder.activeSelf) _koHolder.SetActive(true);
            // Converts the dropdown index back to a 1-based cup tier: with 3 leagues, index 3
            // gives tier 1 and index 4 gives tier 2.
            int cupTier = 1 + (_competitionDropdown.value - CompetitionManager.GetLeagueCountForCountry(country));
            _koDisplay.SetCompetition(CompetitionManager.GetCupID(country, cupTier));
        }
    	UpdateDisplay();
    }

    /// <summary>
    /// Points the league table at the selected country and at the tier of the selected option
    /// (index + 1); skipped when no table is assigned.
    /// </summary>
    void UpdateLeagueDisplay()
    {
        if(_leagueDisplay != null)
        {
        	var country = GetCountryForIndex(_countryDropdown.value);
			_leagueDisplay.SetCountry(country);
			_leagueDisplay.SetTier(_competitionDropdown.value+1);
			var league = CompetitionManager.GetLeague(country, _competitionDropdown.value + 1);
        }
    }


    /// <summary>
    /// Replaces the dropdown contents with countryOptions, so SetupOptionsStrings must run first.
    /// </summary>
    void SetupCountryOptions()
    {
        _countryDropdown.ClearOptions();
        _countryDropdown.AddOptions(countryOptions);
    }

    /// <summary>
    /// Rebuilds the labels in the new language and empties the dropdown; BringIn fills it again
    /// when the manager next brings the panel in.
    /// </summary>
    void OnChangeLanguage()
    {
    	SetupOptionsStrings();
    	if(_countryDropdown.options.Count > 0)
        	_countryDropdown.ClearOptions();
    }



    /// <summary>
    /// Only a manager-driven BringIn resets options and selection; other calls keep the current
    /// state.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
			Club startDisplayClub = null;
			SetupOptionsStrings();
			SetupCountryOptions();
			// A one-shot club request takes priority over the player's own club and is cleared, so
			// the next opening falls back.
			if(startWithLeagueForClub != null)
			{
				startDisplayClub = startWithLeagueForClub;
				startWithLeagueForClub = null;
			}
			else
			{
				startDisplayClub = GameController.Instance.GetMyClub();
			}
			if(startDisplayClub != null)
			{
				// European requests select index Count or Count + 1 and reset the request to 0.
				if(startWithEuropeanLeague == 1)
				{
					_countryDropdown.value = _countryReference.Count;
					_competitionDropdown.value = 0;
					startWithEuropeanLeague = 0;
					CountryChanged(null);
				}
				else if(startWithEuropeanLeague == 2)
				{
					_countryDropdown.value = _countryReference.Count + 1;
					_competitionDropdown.value = 0;
					startWithEuropeanLeague = 0;
					CountryChanged(null);
				}
				else
				{
					// GetCountryIndex falls back to 0 when the club's country is not listed.
					_countryDropdown.value = GetCountryIndex(startDisplayClub.Country);
					_competitionDropdown.value = startDisplayClub.GetTier()-1;
					CountryChanged(startDisplayClub);
				}
			}
			else
	        {
	        	// Without a club the preferred country is chosen only the first time; later
	        	// openings keep the last selection.
	        	if(!initialised)
					_countryDropdown.value = GetCountryIndex(DataManager.Instance.CurrentUser.prefCountry);
				CountryChanged(null);
			}
        	initialised = true;
        }

    }
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();
        // Refreshes the title once the transition has finished.
        UpdateDisplay();     
    }

    /// <summary>
    /// Editor mode is recognised by "Editor" in the GameObject name; in that mode the European
    /// entries are never listed.
    /// </summary>
    bool RunAsEditor()
    {
        if(this.name.Contains("Editor"))
            return true;
        return false;
    }
    

    /// <summary>
    /// Rebuilds the two parallel lists: the player's club country first, then every other Country
    /// value with at least one league, skipping Country.Max, which also stands for "no club" here.
    /// The European labels go only into countryOptions, once the Champions League has reached round
    /// 3 and not in editor mode.
    /// </summary>
    void SetupOptionsStrings()
    {
        countryOptions.Clear();
		_countryReference.Clear();
        Country yourCountry = Country.Max;
        if(GameController.Instance.GetMyClub() != null)
        {
            yourCountry = GameController.Instance.GetMyClub().Country;
            countryOptions.Add(Utils.GetCountryString(yourCountry));
			_countryReference.Add(yourCountry);
        }

        foreach (Country country in Enum.GetValues(typeof(Country))) 
		{
			if(country != yourCountry && country != Country.Max && CompetitionManager.GetLeagueCountForCountry(country) > 0)
			{
				countryOptions.Add(Utils.GetCountryString(country));			
				_countryReference.Add(country);
			}
		}

		if(!runAsEditor && CompetitionManager.ChampsLeague.GetCurrentRound() >= 3)
		{
			countryOptions.Add(I2.Loc.ScriptLocalization.ChampionsLeague);
			countryOptions.Add(I2.Loc.ScriptLocalization.UEFACup);
		}
    }

    /// <summary>
    /// Index into _countryIcons for a country's flag; countries not listed get 0, the same as
    /// Argentina.
    /// </summary>
    public int GetSpriteIndex(Country country)
    {
    	switch(country)
    	{
    		case Country.Argentina:
    		    return 0;
    		case Country.Brazil:
    		    return 1;
    		case Country.England:
    		    return 2;
    		case Country.France:
    		    return 3;
    		case Country.Germany:
    		    return 4;
    		case Country.Italy:
    		    return 5;
    		case Country.Mexico:
    		    return 6;
    		case Country.Netherlands:
    		    return 7;
    		case Country.Portugal:
    		    return 8;
    		case Country.Russia:
    		    return 9;
    		case Country.Scotland:
    		    return 10;
    		case Country.Spain:
    		    return 11;
    		case Country.Turkey:
    		    return 12;
    		case Country.US:
    		    return 13;
    		default:
    		    return 0;
    	}
    }

	/// <summary>
	/// Position of a country in _countryReference, or 0 (the first entry) when absent.
	/// </summary>
	int GetCountryIndex(Country country)
	{
		for(int count = 0; count < _countryReference.Count; count++)
		{
			if(country == _countryReference[count])
				return count;
		}
		return 0;
	}
	
	/// <summary>
	/// Returns Country.Max for any index outside the country entries, including the two European
	/// entries.
	/// </summary>
	Country GetCountryForIndex(int idx)
	{
		if(idx >= 0 && idx < _countryReference.Count)
			return _countryReference[idx];
		return Country.Max;
	}

    /// <summary>
    /// Refreshes the league table so that a club renamed through TextEntryPopUp shows its new name.
    /// </summary>
    void OnTeamNameChanged()
    {
    	UpdateLeagueDisplay();
    }
}
