/*
 * Drives a fixtures and results screen from two linked dropdowns, one for country and one for
 * competition, and feeds the chosen competition to a FixtureList. The country list is built once
 * in Awake. It holds an optional "Your Club" entry, then each country that has a league, then two
 * fixed European entries. Every method turns the raw dropdown value into a position in that list,
 * adding one when the club entry is absent. A country choice rebuilds the competition options and
 * competitionIDs in step with each other. A competition choice looks up the matching ID and
 * updates the fixture list, the badge and the header text.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FixturesResultsDisplay_Panel : BasePanel
{
    public Dropdown countryDropdown;
    public Dropdown competitionDropdown;
    public FixtureList fixtureList;
    public Text currentCompetitionText;
    public CompetitionBadge currentBadge;
    public Sprite[] _countryIcons;
    public Image _countryImage;

    public CompetitionBadge badge;

    /// <summary>
    /// Distinct countries in the order they first appear in CompetitionManager.Leagues. Their
    /// index, offset by the optional club entry, is the country dropdown index.
    /// </summary>
    private List<Country> _activeCountries = new List<Country>();
    /// <summary>
    /// Kept parallel to the competition dropdown options: the ID at index n belongs to option n.
    /// Both AddCountryOptions and AddTeamOptions clear and rebuild it alongside the options.
    /// </summary>
    private List<string> competitionIDs = new List<string>();
    
    /// <summary>
    /// Layout with _includeMyClub and three countries: 0 Your Club, 1 to 3 the countries, 4
    /// Champions League, 5 UEFA Cup. Without the club entry every index is one lower.
    /// </summary>
    private List<string> countryOptions = new List<string>();

    /// <summary>
    /// Read in Awake to build the option list and again on every index lookup, so changing it after
    /// Awake would misalign the two.
    /// </summary>
    public bool _includeMyClub = true;

    public override void Awake()
    {   
        // Several leagues can share a country, so the Contains check keeps one entry per country.
        for (int i = 0; i < CompetitionManager.Leagues.Count; i++)
        {
            if (!_activeCountries.Contains(CompetitionManager.Leagues[i]._country))
                _activeCountries.Add(CompetitionManager.Leagues[i]._country);
        }

        if(_includeMyClub)
            countryOptions.Add(ScriptLocalization.Your_Club);
        for (int i = 0; i < _activeCountries.Count; i++)
        {
            countryOptions.Add(CompetitionManager.GetCountryName(_activeCountries[i]));
        }
        
        countryOptions.Add(ScriptLocalization.ChampionsLeague);
        countryOptions.Add(ScriptLocalization.UEFACup);

        base.Awake();
    }

    /// <summary>
    /// Shows the country badge, then rebuilds the competition dropdown for the selected entry. When
    /// updateFixtures is false the display refresh is skipped, so a caller can set a competition
    /// value first.
    /// </summary>
    public void CountryChanged(bool updateFixtures = true)
    {
        // Set Country Image
        CountryDropDown.SetBadge(countryDropdown.options[countryDropdown.value].text, badge, _countryImage);

        // Normalises the index so that 0 always means the club slot. With the club entry absent,
        // dropdown value 0 becomes 1, the first country.
        int countryIndex = countryDropdown.value;
        if(_includeMyClub == false)
        {
            countryIndex++;
        }

        competitionDropdown.ClearOptions();

        // Index 0 lists the club's competitions; indices 1 to the country count list that
        // country's leagues and cups. Anything higher is one of the two European entries, which
        // have no competition choice, so that dropdown is hidden.
        if(_includeMyClub)
        {
            if (countryIndex == 0)
            {
                competitionDropdown.gameObject.SetActive(true);
                AddTeamOptions();
            }
            else if (countryIndex < _activeCountries.Count + 1)
            {
                competitionDropdown.gameObject.SetActive(true);
                AddCountryOptions();
            }
            else
            {
                competitionDropdown.gameObject.SetActive(false);
            }
        }
        else
        {
            if (countryIndex < _activeCountries.Count + 1)
            {
                competitionDropdown.gameObject.SetActive(true);
                AddCountryOptions();
            }
            else
            {
                competitionDropdown.gameObject.SetActive(false);
            }
        }

        if (updateFixtures)
            UpdateFixturesResultsDisplay();
    }

    public void CompetitionChanged()
    {
        UpdateFixturesResultsDisplay();
    }

    private void UpdateFixturesResultsDisplay()
    {
        // This first value is kept only when there is no fixtureList; both branches below replace
        // it.
        string newCompID = GetLeagueID();

        if(fixtureList != null)
        {
            int countryIndex = countryDropdown.value;
            if (_includeMyClub == false)
            {
                countryIndex++;
            }

            // For the club slot, competition option 0 is the all-competitions entry. It is sent as
            // an empty ID with the flag true, and any other option sends its real ID.
            if(countryIndex == 0)
            {
                newCompID = GetLeagueIDForTeam();
                if (competitionDropdown.value == 0)
                {
                    fixtureList.OnChangeLeague("", true);
                }
                else
                {
                    fixtureList.OnChangeLeague(newCompID, true);
                }
            }
            else
            {
                newCompID = GetLeagueID();
                fixtureList.OnChangeLeague(newCompID, false);
            }
        }
            
        bool allComps = false;

        string value;

        // If this dropdown has options then there's been a country option selcted
        if (competitionDropdown.options != null && competitionDropdown.options.Count > 0)
        {
            value = competitionDropdown.options[competitionDropdown.value].text;
        }
        else // Otherwise we check the country dropdown to see if they've selected the "All Comp" option
        {
            value = countryDropdown.options[countryDropdown.value].text;
        }

        // The all-competitions view is detected from the raw values of both dropdowns being 0. In
        // that view the badge is hidden and the header shows the dropdown's own label instead of a
        // looked-up competition name.
        if(countryDropdown.value == 0 && competitionDropdown.value == 0)
        {
            allComps = true;
        }

        if(currentBadge != null)
        {
            if(allComps)
            {
                if(currentBadge.gameObject.activeSelf)
                    currentBadge.gameObject.SetActive(false);
            }
            else if(!allComps)
            {
                currentBadge.gameObject.SetActive(true);
                currentBadge.SetCompetition(newCompID);
            }
            else
            {
                currentBadge.gameObject.SetActive(false);
            }
        }
        
        if (currentCompetitionText != null)
        {
            if (!allComps)
            {
                currentCompetitionText.text = CompetitionManager.GetCompetitionName(newCompID);
            }
            else
            {
                currentCompetitionText.text = competitionDropdown.options[competitionDropdown.value].text;
            }

            if(!currentCompetitionText.gameObject.activeSelf)
                currentCompetitionText.gameObject.SetActive(true);
        }
        
    }

    /// <summary>
    /// Maps the country selection to a competition ID. With the club entry and three countries:
    /// value 0 returns an empty string, value 2 becomes country index 1 and returns
    /// competitionIDs[competition value], value 4 becomes index 3 (equal to the count) and returns
    /// "UEFA_1", and value 5 returns "UEFA_2".
    /// </summary>
    private string GetLeagueID()
    {
        int countryIndex = countryDropdown.value;
        if (_includeMyClub)           
        {
            if (countryIndex == 0)
            {
                return string.Empty;
            }
            countryIndex--;
        }
        
        if (countryIndex < _activeCountries.Count)
        {
            return competitionIDs[competitionDropdown.value];
        }
        else if (countryIndex == _activeCountries.Count)
        {
            return "UEFA_1";
        }
        else
        {
            return "UEFA_2";
        }
    }

    /// <summary>
    /// Index 0 of competitionIDs holds the localized all-competitions label, not an ID. Callers
    /// handle competition value 0 separately before using the result.
    /// </summary>
    private string GetLeagueIDForTeam()
    {
        return competitionIDs[competitionDropdown.value];
    }

    /// <summary>
    /// With a club, or with no club entry at all, the view opens on dropdown entry 0 and refreshes
    /// at once. Otherwise it opens on the first country, suppresses the refresh, picks competition
    /// option 1 and then refreshes through CompetitionChanged.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            SetupCountryOptions();

            if(GameController.Instance.GetMyClub() != null || _includeMyClub == false)
            {
                countryDropdown.value = 0;
                CountryChanged();
            }
            else
            {
                countryDropdown.value = 1;
                CountryChanged(false);

                competitionDropdown.value = 1;
                CompetitionChanged();
            }
            
        }
    }

    /// <summary>
    /// The options are filled only when the dropdown is empty, so repeated BringIn calls do not
    /// append the list again.
    /// </summary>
    private void SetupCountryOptions()
    {
        if (countryDropdown.options.Count == 0)
        {
            countryDropdown.ClearOptions();
            countryDropdown.AddOptions(countryOptions);
        }
    }

    /// <summary>
    /// Lists league tiers 1 to n first and then the country's cups. Cup IDs that come back empty
    /// are skipped, and the label and the ID are added together so the indices stay aligned.
    /// </summary>
    private void AddCountryOptions()
    {
        competitionIDs.Clear();

        competitionDropdown.gameObject.SetActive(true);
        Country country = GetSelectedCountry();
        int numComps = CompetitionManager.GetLeagueCountForCountry(country);
        List<string> tempCompOptions = new List<string>();

        for (int i = 0; i < numComps; i++)
        {
            tempCompOptions.Add(CompetitionManager.GetCompetitionName(CompetitionManager.GetLeagueID(country, i + 1)));
            competitionIDs.Add(CompetitionManager.GetLeagueID(country, i + 1));
        }

        numComps = CompetitionManager.GetCupCountForCountry(country);
        for (int i = 0; i < numComps; i++)
        {
            string competitionID = CompetitionManager.GetCupID(country, i + 1);
            if (competitionID != string.Empty)
            {
                tempCompOptions.Add(CompetitionManager.GetCompetitionName(competitionID));
                competitionIDs.Add(competitionID);
            }
        }

        
        competitionDropdown.AddOptions(tempCompOptions);
        competitionDropdown.value = 0;
    }

    /// <summary>
    /// Subtracts one for the club entry. It is only meaningful while a real country is selected;
    /// for the European entries the index would run past _activeCountries.
    /// </summary>
    public Country GetSelectedCountry()
    {
        if(_includeMyClub)
            return _activeCountries[countryDropdown.value - 1];
        else
            return _activeCountries[countryDropdown.value];
    }

    /// <summary>
    /// Builds the club's own competitions: the all-competitions entry, the club's league at its
    /// tier, then each domestic cup, UEFA_1 and UEFA_2, but only where FixtureManager has a fixture
    /// with the club as home or away team. Without a club the dropdown is left empty.
    /// </summary>
    private void AddTeamOptions()
    {
        competitionIDs.Clear();
        competitionDropdown.gameObject.SetActive(true);

        List<string> tempCompOptions = new List<string>();

        Club myClub = GameController.Instance.GetMyClub();

        Country myCountry = Country.England;
        int myTier = 1;
        if (myClub != null)
        {
            myCountry = myClub.Country;
            myTier = myClub.GetTier();
        }
        else
        {
            competitionDropdown.ClearOptions();
            return;
        }

        tempCompOptions.Add(ScriptLocalization.Allcomps);
        // The label is stored as an ID as well so that the league lands at index 1, which the next
        // line reads as competitionIDs[1].
        competitionIDs.Add(ScriptLocalization.Allcomps);

        competitionIDs.Add(CompetitionManager.GetLeagueID(myCountry, myTier));
        tempCompOptions.Add(CompetitionManager.GetCompetitionName(competitionIDs[1]));

        int numCups;
        List<Fixture> usedFixtures;

        numCups = CompetitionManager.GetCupCountForCountry(myCountry);
        for (int i = 0; i < numCups; i++)
        {
            usedFixtures = FixtureManager.GetAllFixturesForCompetition(CompetitionManager.GetCupID(myCountry, i + 1));
            if (myClub != null)
            {
                usedFixtures = usedFixtures.FindAll(c => { return c._homeTeam == myClub || c._awayTeam == myClub; });
            }
            if( usedFixtures.Count > 0)
            {
                competitionIDs.Add(CompetitionManager.GetCupID(myClub.Country, i + 1));
                tempCompOptions.Add(CompetitionManager.GetCompetitionName(CompetitionManager.GetCupID(myClub.Country, i + 1)));
            }
            
        }

        usedFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1");
        if (myClub != null)
        {
            usedFixtures = usedFixtures.FindAll(c => { return c._homeTeam == myClub || c._awayTeam == myClub; });
        }
        if (usedFixtures.Count > 0)
        {
            competitionIDs.Add("UEFA_1");
            tempCompOptions.Add(CompetitionManager.GetCompetitionName("UEFA_1"));
        }

        usedFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_2");
        if (myClub != null)
        {
            usedFixtures = usedFixtures.FindAll(c => { return c._homeTeam == myClub || c._awayTeam == myClub; });
        }
        if (usedFixtures.Count > 0)
        {
            competitionIDs.Add("UEFA_2");
            tempCompOptions.Add(CompetitionManager.GetCompetitionName("UEFA_2"));
        }

        
        competitionDropdown.AddOptions(tempCompOptions);
        competitionDropdown.value = 0;
    }

    /// <summary>
    /// Inverse of GetSelectedCountry: returns the dropdown index for a country. It returns 0 when
    /// the country has no league, which with the club entry present is the club slot.
    /// </summary>
    private int GetCountryIndex(Country country)
    {
        for (int i = 0; i < _activeCountries.Count; i++)
        {
            if (_activeCountries[i] == country)
            {
                if(_includeMyClub)
                    return i + 1;
                else
                    return i;
            }
        }

        return 0;
    }
}
