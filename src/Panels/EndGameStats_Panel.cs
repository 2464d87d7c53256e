/*
 * Fills a post-match panel from today's fixture: team names, scores, badges, venue, attendance,
 * competition, round and date, then starting elevens plus used substitutes into HTPlayerDisplay
 * slots. When there are no away slots, the home slots first show the user's own club, and the
 * first Continue call swaps them to the opponent. A later call, or any call when away slots exist,
 * dismisses the panel, clears the ForceLoss preference and loads a post-match scene. The page
 * field carries that state between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndGameStats_Panel : BasePanel {

	/// <summary>
	/// Stays 1 until Continue has shown the opponent in the home slots, then becomes 2; BringIn
	/// never resets it.
	/// </summary>
	private int page = 1;

	public Image homeTeamBackground;
	public Text homeTeamName;
	public Text homeTeamScore;
	public ClubBadge homeBadge;

	public Image awayTeamBackground;
	public Text awayTeamName;
	public Text awayTeamScore;
	public ClubBadge awayBadge;

	public Text venueName, attendance, competitionName, roundName, matchDate;

	public HTPlayerDisplay[] _homePlayers;
	public HTPlayerDisplay[] _awayPlayers;

	public override void BringIn(bool calledByManager) {
		base.BringIn(calledByManager);

        if (calledByManager)
        {
			Fixture lastFixture = GameController.Instance.GetTodaysFixture();

			if (lastFixture != null)
			{
				homeTeamName.text = lastFixture._homeTeam.ClubName.ToUpper();
				awayTeamName.text = lastFixture._awayTeam.ClubName.ToUpper();

				// After a shoot-out, only the penalty tallies are shown, in parentheses, in place
				// of the goal scores.
				if (lastFixture.WentToPenalties())
				{
					homeTeamScore.text = string.Format("({0})", lastFixture._homePenalties);
					awayTeamScore.text = string.Format("({0})", lastFixture._awayPenalties);
				}
				else
				{
					homeTeamScore.text = lastFixture._homeScore.ToString();
					awayTeamScore.text = lastFixture._awayScore.ToString();
				}

				homeBadge.SetBadge(lastFixture._homeTeam);
				awayBadge.SetBadge(lastFixture._awayTeam);

				// A revenue type of 2 shows the localized national-stadium label; any other value
				// shows the home club's ground name.
				if(CompetitionManager.GetRevenueType(lastFixture) == 2) {
					venueName.text = ScriptLocalization.NationalStadium;
				} else {
					venueName.text = lastFixture._homeTeam.GetGroundName();
				}
				
				// The "n0" format adds group separators and drops decimals, so 12345 shows as
				// 12,345 in an English culture.
				attendance.text = ScriptLocalization.Attendance + " " + lastFixture.GetAttendance(false).ToString("n0");
				competitionName.text = CompetitionManager.GetCompetitionName(lastFixture.CompetitionID);

				// A round name is shown only when the competition ID is longer than three
				// characters and not exactly five. For example, a four-character ID gets a round
				// name, while a three- or five-character ID gets a blank.
				if(lastFixture.CompetitionID.Length > 3)
				{
					if (lastFixture.CompetitionID.Length == 5) {
						roundName.text = string.Empty;
					} else {
						roundName.text = CompetitionManager.GetRoundName(lastFixture.CompetitionID, lastFixture.Round);
					}
				} else {
					roundName.text = string.Empty;
				}

				matchDate.text = lastFixture._matchDate.ToLongDateString();

				// A non-empty away array selects the two-sided layout. An empty one means only
				// home slots exist, and they show the user's club.
				if (_awayPlayers.Length != 0)
				{
					var players = new List<Player>();
					players.AddRange(lastFixture._homeTeam._squadController.GetLastStartingEleven());
					// Substitutes with a non-negative last-match start time are appended after the
					// starting eleven, in list order.
					players.AddRange(lastFixture._homeTeam._squadController.GetLastStartingSubs().FindAll(p => p._lastMatchStats._startTime >= 0));
					
					// Slots past the list length get null, which hides them. Players past the slot
					// count are not shown.
					for (int i = 0; i < _homePlayers.Length; i++)
					{
						if(i < players.Count) {
							_homePlayers[i].SetPlayer(players[i]);
						} else {
							_homePlayers[i].SetPlayer(null);
						}
					}

					players.Clear();
					players.AddRange(lastFixture._awayTeam._squadController.GetLastStartingEleven());
					players.AddRange(lastFixture._awayTeam._squadController.GetLastStartingSubs().FindAll(p => p._lastMatchStats._startTime >= 0));

					for (int i = 0; i < _awayPlayers.Length; i++)
					{
						if(i < players.Count) {
							_awayPlayers[i].SetPlayer(players[i]);
						}else{
							_awayPlayers[i].SetPlayer(null);
						}
					}
				}
				else //You played or are watching your teams match
				{
					var players = new List<Player>();

					players.AddRange(GameController.Instance.GetMyClub()._squadController.GetLastStartingEleven());
					players.AddRange(GameController.Instance.GetMyClub()._squadController.GetLastStartingSubs().FindAll(p => p._lastMatchStats._startTime >= 0));

					for (int i = 0; i < _homePlayers.Length; i++)
					{
						if(i < players.Count) {
							_homePlayers[i].SetPlayer(players[i]);
						} else {
							_homePlayers[i].SetPlayer(null);
						}
					}
				}
			}
        }
	}

	public override void BringInCompleteEvent() {
		base.BringInCompleteEvent();
	}

	/// <summary>
	/// Works as a two-step button in the single-team layout; otherwise it goes straight to the
	/// post-match scene.
	/// </summary>
	public void Continue() {

		//If it is your game we need to just us take a quick look at the away team's match ratings
		if(page == 1 && _awayPlayers.Length == 0) {

			//Update UI to see other team
			List<Player> players = new List<Player>();
			Club otherTeam = null;

			Fixture LastGame = GameController.Instance.GetTodaysFixture();
			// The opponent is whichever side of today's fixture is not the club returned by
			// GetMyClub.
			if(LastGame._homeTeam == GameController.Instance.GetMyClub()) {
				otherTeam = LastGame._awayTeam;
			} else {
				otherTeam = LastGame._homeTeam;
			}

			players.AddRange(otherTeam._squadController.GetLastStartingEleven());
			players.AddRange(otherTeam._squadController.GetLastStartingSubs().FindAll(p => p._lastMatchStats._startTime >= 0));

			for (int i = 0; i < _homePlayers.Length; i++)
			{
				if(i < players.Count) {
					_homePlayers[i].SetPlayer(players[i]);
				} else {
					_homePlayers[i].SetPlayer(null);
				}
			}

			page = 2;
		} else {
			//cleanup!
			Dismiss();
            // Forget that we forced loss
            PlayerPrefs.SetInt("ForceLoss", 0);
            PlayerPrefs.Save();
            // Device orientation picks the landscape or portrait post-match scene.
            if (DataManager.IsLandscape()) {
				SceneManager.LoadScene("Post Match");
			} else {
				SceneManager.LoadScene("Post Match Port");
			}
		}
	}
}
