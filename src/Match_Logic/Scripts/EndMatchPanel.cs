/*
 * Fills the end-of-match summary for today's fixture: names, score, badges, venue, attendance,
 * competition, round, date and three tweet cards. A manager-driven BringIn fills the fields and
 * resets the tweet counter. When the bring-in completes, the press tweet starts animating, and
 * Update starts the fan and then the player tweet as each earlier card reports it can advance.
 * Continue dismisses the panel and loads the post-match scene for the current orientation.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lox = I2.Loc.ScriptLocalization;

public class EndMatchPanel : BasePanel
{

    public Image homeTeamBackground;
    public Text homeTeamName;
    public Text homeTeamScore;
    public ClubBadge homeBadge;

    public Image awayTeamBackground;
    public Text awayTeamName;
    public Text awayTeamScore;
    public ClubBadge awayBadge;

    public Text venueName;
    public Text attanedance;
    public Text competitionName;
    public Text roundName;
    public Text matchDate;

    public SocialMedisTweets pressTweet;
    public SocialMedisTweets fanTweet;
    public SocialMedisTweets playerTweet;

    /// <summary>
    /// Number of chained tweets started after the press tweet: 0 waits on the press card, 1 waits
    /// on the fan card, 2 ends the chain.
    /// </summary>
    int tweetsScaled = 0;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {

            Fixture fixture = GameController.Instance.GetTodaysFixture();

            if (fixture != null)
            {
                homeTeamName.text = fixture._homeTeam.ClubName.ToUpper();
                awayTeamName.text = fixture._awayTeam.ClubName.ToUpper();

                // After a shootout, only the shootout tally shows, in brackets; a 4-3 shootout
                // shows "(4)" and "(3)".
                if (fixture.WentToPenalties())
                {
                    homeTeamScore.text = "(" + fixture._homePenalties.ToString() + ")";
                    awayTeamScore.text = "(" + fixture._awayPenalties.ToString() + ")";
                }
                else
                {
                    homeTeamScore.text = fixture._homeScore.ToString();
                    awayTeamScore.text = fixture._awayScore.ToString();
                }

                homeBadge.SetBadge(fixture._homeTeam);
                awayBadge.SetBadge(fixture._awayTeam);

                // A revenue type of 2 shows the national stadium; anything else shows the home
                // club's ground.
                if (CompetitionManager.GetRevenueType(fixture) == 2)
                    venueName.text = Lox.NationalStadium;
                else
                    venueName.text = fixture._homeTeam.GetGroundName();

                // "n0" adds group separators and drops decimals, so 12345 shows as "12,345" under
                // an English culture.
                attanedance.text = Lox.Attendance + " " + fixture.GetAttendance(false).ToString("n0");
                competitionName.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);

                // A round name shows only for IDs longer than 3 characters but not exactly 5;
                // otherwise the text is cleared.
                if(fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
                    roundName.text = CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round);
                else
                    roundName.text = string.Empty;
                
                matchDate.text = fixture._matchDate.ToLongDateString();

                SetupTweets(fixture);

                // Resetting here lets the tweet chain replay each time the panel is filled again.
                tweetsScaled = 0;
            }
        }
    }

    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();
        pressTweet.StartLerp();
    }

    public void SetupTweets(Fixture fixture)
    {
        Club playerClub = GameController.Instance.GetMyClub();

        pressTweet.SetTweet(fixture, playerClub);
        fanTweet.SetTweet(fixture, playerClub);
        playerTweet.SetTweet(fixture, playerClub);
    }

    public void Continue()
    {
        Dismiss();

        PlayerPrefs.SetInt("ForceLoss", 0);
        PlayerPrefs.Save();

        if (DataManager.IsLandscape())
        {
            SceneManager.LoadScene("Post Match");
        }
        else
        {
            SceneManager.LoadScene("Post Match Port");
        }
    }

    public override void Update()
    {
        base.Update();

        // The else-if starts at most one tweet per frame.
        if(tweetsScaled == 0 && pressTweet.CanAdvance())
        {
            tweetsScaled++;
            fanTweet.StartLerp();
        }
        else if(tweetsScaled == 1 && fanTweet.CanAdvance())
        {
            tweetsScaled++;
            playerTweet.StartLerp();
        }
    }

}
