/*
 * Shows the top rows of a league table, with badge, name, games played and points, for a chosen
 * league, the user's league or the user's preferred country.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeagueSnapshotPanel : MonoBehaviour
{
    [SerializeField] private ClubBadge[] teamBadges;
    [SerializeField] private Text[] teamNames;
    [SerializeField] private Text[] teamGamesPlayed;
    [SerializeField] private Text[] teamPoints;

    public void RefreshPanel(Country country = Country.Max, int tier = 0)
    {
        Club userClub = GameController.Instance.GetMyClub();

        Country countryToUse = DataManager.Instance.CurrentUser.prefCountry;
        int tierToUse = 1;

        // An explicit country and tier are used only when both are set. Otherwise the user's club
        // decides, and with no club the preferred country at tier 1 is used.
        if (country != Country.Max && tier > 0)
        {
            countryToUse = country;
            tierToUse = tier;
        }
        else if(userClub != null)
        {
            countryToUse = GameController.Instance.GetMyClub().GetCountry();
            tierToUse = GameController.Instance.GetMyClub().GetTier();
        }
        

        if(CompetitionManager.GetLeagueCountForCountry(countryToUse) > 0)
        {
            // A tier deeper than the country has leagues falls back to tier 1; a country with no
            // leagues leaves the panel unchanged.
            if (tierToUse > CompetitionManager.GetLeagueCountForCountry(countryToUse))
            {
                tierToUse = 1;
            }

            List<Club> clubs = CompetitionManager.GetLeague(countryToUse, tierToUse).GetLeagueTable();

            // Row i shows table position i, so the league needs at least as many clubs as there
            // are name rows.
            for (int i = 0; i < teamNames.Length; i++)
            {
                LeagueInfo info = clubs[i].GetLeagueInfo();

                if (teamBadges != null && teamBadges[i] != null)
                {
                    teamBadges[i].SetBadge(clubs[i]);
                }

                teamNames[i].text = clubs[i].ClubName;
                teamGamesPlayed[i].text = ScriptLocalization.P + info.played;
                teamPoints[i].text = clubs[i].GetLeagueInfo().points + ScriptLocalization.Pts;
            }
        }
    }
}
