/*
 * Builds a scrollable list of competition entries: the player's club country first, then each
 * other country with at least one league, each giving its leagues and then its cups, followed by
 * two fixed UEFA entries. The list is built once and reused unless a forced rebuild is asked for,
 * which a competition-name change triggers while the component is enabled. The panel stored by
 * SetUpEditorPanel is handed to every entry, so it needs setting before the first build.
 */
using UnityEngine;
using System.Collections.Generic;


public class CompetitionDisplayEditor : MonoBehaviour
{
    public ScrollList competitionList;
    public CompetitionEntry _entryPrefab;
    private List<CompetitionEntry> competitionDisplay = new List<CompetitionEntry>();

    // References to parent panel
    private CompetitionDisplay_Panel editorPanel;


  //########################################
  private void OnEnable()
  {
    TextEntryPopUp.OnCompetitionNameChanged += ForceUpdateTableDisplay;

  }

  //########################################
  private void OnDisable()
  {
    // Unsubscribing here pairs with OnEnable, so a disabled editor never rebuilds.
    TextEntryPopUp.OnCompetitionNameChanged -= ForceUpdateTableDisplay;
  }

  //########################################
  public void SetUpEditorPanel(CompetitionDisplay_Panel leagueEditorPanel)
  {
    editorPanel = leagueEditorPanel;
  }
  //########################################
  public void ForceUpdateTableDisplay()
  {
    UpdateTableDisplay(true);
  }
  //########################################
  public void UpdateTableDisplay(bool force = false)
  {
    // An existing, non-empty list is kept unless forced; an empty list always rebuilds.
    if (competitionDisplay != null && competitionDisplay.Count > 0 && force == false)
    {
      return;
    }

    ClearEntries();

    List<Country> supportedCountries = new List<Country>();
    // Country.Max marks "no club" and is skipped in the loop below, so it is never listed.
    Country myCountry = Country.Max;
    if (GameController.Instance.GetMyClub() != null)
    {
      myCountry = GameController.Instance.GetMyClub().Country;
      // The club's country goes first even if it has no leagues.
      supportedCountries.Add(myCountry);
    }


    foreach (Country country in System.Enum.GetValues(typeof(Country)))
    {
      if (country != myCountry && country != Country.Max)
      {
        if (CompetitionManager.GetLeagueCountForCountry(country) > 0)
        {
          supportedCountries.Add(country);
        }
      }
    }

    for (int i = 0; i < supportedCountries.Count; i++)
    {
      int countryLeagueCount = CompetitionManager.GetLeagueCountForCountry(supportedCountries[i]);

      for (int j = 0; j < countryLeagueCount; j++)
      {
        // League and cup numbers start at 1, so a country with two leagues requests numbers 1 and
        // 2.
        AddCompetition(CompetitionManager.GetLeagueID(supportedCountries[i], (j + 1)), true, editorPanel);
      }

      int countryCupCount = CompetitionManager.GetCupCountForCountry(supportedCountries[i]);

      for (int j = 0; j < countryCupCount; j++)
      {
        AddCompetition(CompetitionManager.GetCupID(supportedCountries[i], j + 1), false, editorPanel);
      }
    }




    AddCompetition("UEFA_1", false, editorPanel);
    AddCompetition("UEFA_2", false, editorPanel);
  }

  //########################################
  private void ClearEntries()
  {
    if (competitionDisplay == null)
    {
      return;
    }

    competitionList.ClearList(true);


    // Walking backwards keeps RemoveAt from shifting entries not yet visited.
    for (int i = competitionDisplay.Count - 1; i >= 0; i--)
    {
      Destroy(competitionDisplay[i].gameObject);
      competitionDisplay.RemoveAt(i);
    }

  }


  //########################################
  private void AddCompetition(string competitionID, bool isLeague, CompetitionDisplay_Panel editorPanel)
  {

    CompetitionEntry entry = Instantiate(_entryPrefab);
    if (entry != null)
    {
      entry.SetEntryInfo(competitionID, isLeague, editorPanel);
      // Tracking the entry here lets ClearEntries destroy it later.
      competitionDisplay.Add(entry);
      competitionList.AddItem(entry.gameObject);
    }
  }



}
