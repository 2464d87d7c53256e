using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Post-match: the league table after today's results (the league of today's fixture, or the user's club's league after a cup game)
/// </summary>
public class PMLeagueTable_Panel : MonoBehaviour
{
    public LeagueTable_Display _leagueTable;
    public CompetitionBadge _badge;
    public Text _leagueName;

    public void PMLeagueTableBringIn()
    {
        Fixture fixture = GameController.Instance.GetTodaysFixture();

        League league = CompetitionManager.Leagues.FirstOrDefault(l => l._compID == fixture.CompetitionID || l._playoffID == fixture.CompetitionID);
        if (league == null && GameController.Instance.GetMyClub() != null)
        {
            league = GameController.Instance.GetMyClub().GetCurrentLeague();
        }

        if (league == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        _badge.SetCompetition(league._compID);
        _leagueName.text = league.Name();
        _leagueTable.SetCountry(league._country);
        _leagueTable.SetTier(league._tier);
    }
}
