/*
 * Fills a fixed row of short fixture entries with a six-match window for the user's club, mixing
 * recent results with upcoming matches sorted by date. The branches below choose how many past and
 * future fixtures to show. Past fixtures go in first, then upcoming ones, each taking the next
 * entry slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FixturesSnapshotPanel : MonoBehaviour
{
    [SerializeField] public FixtureEntryShort[] fixtures;

    public void RefreshPanel(Country country = Country.Max, int tier = 0)
    {
        Club myClub = GameController.Instance.GetMyClub();

        if (myClub != null)
        {
            // Up to six recent fixtures are fetched. Upcoming ones are fetched from the current
            // game date and ordered by match date, earliest first.
            List<Fixture> previousFixtures = FixtureManager.GetLastXFixturesForClub(myClub.ClubID, 6);
            List<Fixture> upcomingFixtures = FixtureManager.GetFixturesForClubFromDate(myClub, DateManager.GetDate()).OrderBy(f => f._matchDate).ToList();

            int displayPrev = 0;
            int displayUpcoming = 0;
            
            // Branches in order: one past with five upcoming; six upcoming when there are no past
            // fixtures; six past when there are no upcoming fixtures; otherwise enough past
            // fixtures to fill six. For example, 4 past and 3 upcoming fall through to the fourth
            // branch, giving 3 past and 3 upcoming.
            if(previousFixtures != null && previousFixtures.Count >= 1 && upcomingFixtures != null && upcomingFixtures.Count >= 5)
            {
                displayPrev = 1;
                displayUpcoming = 5;
            }
            else if((previousFixtures == null || previousFixtures.Count == 0) && upcomingFixtures != null && upcomingFixtures.Count >= 6)
            {
                displayPrev = 0;
                displayUpcoming = 6;
            }
            else if (previousFixtures != null && previousFixtures.Count >= 6 && (upcomingFixtures == null || upcomingFixtures.Count == 0))
            {
                displayPrev = 6;
                displayUpcoming = 0;
            }
            else if(previousFixtures != null && upcomingFixtures != null && previousFixtures.Count >= (6 - upcomingFixtures.Count) && upcomingFixtures.Count >= 0)
            {
                displayPrev = 6 - upcomingFixtures.Count;
                displayUpcoming = upcomingFixtures.Count;
            }
            else
            {
                displayPrev = 0;
                displayUpcoming = 0;
            }

            int panelCount = 0;
            
            // Past fixtures are placed from index displayPrev-1 down to 0, so the list's element 0
            // takes the last past slot, just before the first upcoming match.
            for (int i = displayPrev - 1; i >= 0; i--)
            {
                ShowFixture(panelCount, previousFixtures[i]);
                panelCount++;
            }

            for (int i = 0; i < displayUpcoming; i++)
            {
                ShowFixture(panelCount, upcomingFixtures[i]);
                panelCount++;
            }

            
        }
    }

    /// <summary>
    /// Slot numbers beyond the fixtures array are ignored; slots that are not reached keep whatever
    /// they showed before.
    /// </summary>
    private void ShowFixture(int entryNumber, Fixture fixture)
    {
        if (entryNumber < fixtures.Length)
        {
            fixtures[entryNumber].SetFixture(fixture);
        }
    }
}
