/*
 * Fills one result row from two clubs or from a fixture, writing straight to four text fields with
 * no null checks. SetFixture shows the names with blank scores, and SetResult adds the scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixtureResultEntry : MonoBehaviour
{

    public Text homeTeamName;
    public Text awayTeamName;
    public Text homeGoalsText;
    public Text awayGoalsText;

    public void SetFixture(Club homeTeam, Club awayTeam)
    {
        homeTeamName.text = homeTeam.ClubName;
        awayTeamName.text = awayTeam.ClubName;
        homeGoalsText.text = string.Empty;
        awayGoalsText.text = string.Empty;
    }

    public void SetResult(Fixture fixture)
    {
        homeTeamName.text = fixture._homeTeam.ClubName;
        awayTeamName.text = fixture._awayTeam.ClubName;
        // When penalties were taken, the penalty count is subtracted from the score: a home score
        // of 5 with 4 penalties reads "1 (4)P".
        if (fixture.WentToPenalties())
        {
            homeGoalsText.text = string.Format("{0} ({1})P", (fixture._homeScore - fixture._homePenalties).ToString(),fixture._homePenalties.ToString());
            awayGoalsText.text = string.Format("P({0}) {1}", fixture._awayPenalties.ToString(), (fixture._awayScore - fixture._awayPenalties).ToString());
        }
        else
        {
            homeGoalsText.text = fixture._homeScore.ToString();
            awayGoalsText.text = fixture._awayScore.ToString();
        }
    }
}
