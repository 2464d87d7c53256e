/*
 * Shows a scrolling list of fixtures or results for one league, chosen by a country and a tier
 * that start at England and 1. SetCountry and SetTier change that choice and redraw through
 * UpdateDisplay. UpdateDisplay looks up the league ID and searches forward from the current game
 * date for a day with fixtures. ShowFixtures fills the list with FixtureResultEntry rows from a
 * pool that grows as needed and is never shrunk; rows beyond the current count are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class FixturesResultsDisplay : MonoBehaviour
{
    private Country country = Country.England;
    private int tier = 1;

    public GameObject ResultsPrefab;
    public GameObject FixturesPrefab;
    public RectTransform fixturesResultsParent;
    public RectTransform fixturesResultsPosition;
    public float fixturesResultsGap;
    public ScrollList fixturesResultsList;
    private List<FixtureResultEntry> fixtureResultObjects;
    

    void OnEnable()
    {
    }

    public void SetCountry(Country newCountry)
    {
        country = newCountry;
        // A tier beyond the new country's league count falls back to 1: tier 4 for a country with
        // two leagues becomes tier 1.
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
            tier = 1;

        UpdateDisplay();
    }
    
    public void SetTier(int newTier)
    {
        tier = newTier;
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
            tier = 1;
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        //Clear the list
        fixturesResultsList.ClearList(false);

        // When the country has no leagues, the list stays cleared and no league is looked up.
        if (CompetitionManager.GetLeagueCountForCountry(country) <= 0)
            return;

        string countryLeagueID = CompetitionManager.GetLeagueID(country, tier);
        
        //Check if there are any fixtures for today
        //If not, look ahead a few days
        bool bFixtureFound = false;
        System.DateTime date = DateManager.GetDate();
        int numberOfDaysToCheck = 0;
        // Checks the current date and the next two days, three dates in all. Each miss moves the
        // date and the counter on by one, and the third miss ends the loop with nothing added.
        // Only the first date that has fixtures is shown.
        while (bFixtureFound == false)
        {
            List<Fixture> leagueFixtures = FixtureManager.GetFixturesForCompetitionForDate(countryLeagueID, date);

            if(leagueFixtures.Count > 0)
            {
                ShowFixtures(leagueFixtures);
                bFixtureFound = true;
            }
            else
            {
                date = date.AddDays(1);
                numberOfDaysToCheck++;

                if(numberOfDaysToCheck >= 3)
                {
                    bFixtureFound = true;
                }
            }
        }
    }

    private void ShowFixtures(List<Fixture> fixtures)
    {
        if(fixtureResultObjects == null)
        {
            InitFixtureResultObjects();
        }

        //Add the fixtures to the scroll list
        for (int i = 0; i < fixtures.Count; i++)
        {
            GameObject scrollItem;
            FixtureResultEntry scripts_ScrollItem;
            // Rows are reused by index; a new row is made from FixturesPrefab and added to the
            // pool only when there are more fixtures than pooled rows.
            if (i < fixtureResultObjects.Count)
            {
                scripts_ScrollItem = fixtureResultObjects[i];
                scrollItem = scripts_ScrollItem.gameObject;
                scrollItem.SetActive(true);
            }
            else
            {
                scrollItem = Instantiate(FixturesPrefab);
                scripts_ScrollItem = scrollItem.GetComponent<FixtureResultEntry>();
                fixtureResultObjects.Add(scripts_ScrollItem);
                
            }

            if (fixtures[i]._played)
            {
                scripts_ScrollItem.SetResult(fixtures[i]);
            }
            else
            {
                scripts_ScrollItem.SetFixture(fixtures[i]._homeTeam, fixtures[i]._awayTeam);
            }

            scrollItem.transform.SetParent(fixturesResultsParent);
            RectTransform scrollItemRectTransform = scrollItem.GetComponent<RectTransform>();
            scrollItemRectTransform.offsetMin = new Vector2(fixturesResultsPosition.offsetMin.x, fixturesResultsPosition.offsetMin.y);
            scrollItemRectTransform.offsetMax = new Vector2(fixturesResultsPosition.offsetMax.x, fixturesResultsPosition.offsetMax.y);
            // Each row copies the template's offsets and sits fixturesResultsGap lower per index:
            // with a gap of 40, the third row (i = 2) is 80 units below the template.
            scrollItemRectTransform.anchoredPosition = new Vector2(fixturesResultsPosition.anchoredPosition.x, fixturesResultsPosition.anchoredPosition.y - (fixturesResultsGap * i));
            fixturesResultsList.AddItem(scrollItem);
        }

        //Hide any left over objects
        for (int i = fixtures.Count; i < fixtureResultObjects.Count; i++)
        {
            fixtureResultObjects[i].gameObject.SetActive(false);
        }

    }

    void InitFixtureResultObjects()
    {
        fixtureResultObjects = new List<FixtureResultEntry>();
    }


}
