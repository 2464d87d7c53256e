/*
 * Shows the full-time stats of the match just played, side by side. On a BringIn driven by the
 * manager it finds the scene's MatchEngine, takes team 0 as home and team 1 as away, and writes
 * names, scores, shots, pass accuracy, cards, possession and corners. Continue loads the landscape
 * or portrait hub scene.
 */
using UnityEngine;
using UnityEngine.UI;
using SampleClassLibrary;
using UnityEngine.SceneManagement;

public class PostMatchSummary_Panel : BasePanel
{
    public Text _homeTeamName, _homeTeamScore, _homeTeamOnShots, _homeTeamOffShots, _homeTeamPassAcc, _homeTeamYellows, _homeTeamReds, _homeTeamPossession, _homeCorners;
    public Text _awayTeamName, _awayTeamScore, _awayTeamOnShots, _awayTeamOffShots, _awayTeamPassAcc, _awayTeamYellows, _awayTeamReds, _awayTeamPossession, _awayCorners;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            Fixture nextFixture = GameController.Instance.GetTodaysFixture();
            // The scene must contain a MatchEngine, which FindObjectOfType returns.
            MatchEngine matchEngine = FindObjectOfType(typeof(MatchEngine)) as MatchEngine;
            //Get match data
            MatchSquad homeTeam = matchEngine.GetTeam(0);
            MatchSquad awayTeam = matchEngine.GetTeam(1);
            _homeTeamName.text = homeTeam._manager.GetClub().ClubName;
            _homeTeamScore.text = matchEngine.GetHomeScore().ToString();
            _homeTeamOnShots.text = homeTeam._stats._shotsOnTarget.ToString();
            _homeTeamOffShots.text = homeTeam._stats._shotsOffTarget.ToString();
            _homeTeamPassAcc.text = homeTeam._stats.GetPassAccuracy().ToString() + "%";
            _homeTeamYellows.text = homeTeam._stats._yellowCards.ToString();
            _homeTeamReds.text = homeTeam._stats._redCards.ToString();
            // Possession is shown as a share of the total: home 30 and away 20 give round(30 / 50
            // * 100) = 60%.
            _homeTeamPossession.text = Mathf.Round((homeTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession) * 100)).ToString() + "%";
            _homeCorners.text = homeTeam._stats._corners.ToString();

            _awayTeamName.text = awayTeam._manager.GetClub().ClubName;
            _awayTeamScore.text = matchEngine.GetAwayScore().ToString();
            _awayTeamOnShots.text = awayTeam._stats._shotsOnTarget.ToString();
            _awayTeamOffShots.text = awayTeam._stats._shotsOffTarget.ToString();
            _awayTeamPassAcc.text = awayTeam._stats.GetPassAccuracy().ToString() + "%";
            _awayTeamYellows.text = awayTeam._stats._yellowCards.ToString();
            _awayTeamReds.text = awayTeam._stats._redCards.ToString();
            // Both shares use the same total, so with home 30 and away 20 this shows 40%.
            _awayTeamPossession.text = Mathf.Round((awayTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession) * 100)).ToString() + "%";
            _awayCorners.text = awayTeam._stats._corners.ToString();
        }
    }

    public void ContinuePressed()
    {
        // The orientation picks which variant of the hub scene loads, as in PMResults_Panel.
        if (DataManager.IsLandscape())
            SceneManager.LoadScene("Game Hub");
        else
            SceneManager.LoadScene("Game Hub Port");
    }
}
