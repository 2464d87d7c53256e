/*
 * Fills one fixture row: SetFixture takes as opponent the side that is not the user's club and
 * shows its badge and name, or "???" with the badge hidden when that side is null; it then shows
 * the competition badge and the date, and, only for a played fixture, the score with a won, drawn
 * or lost label on a coloured background.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One fixture of the user's club in the hub's fixtures strip: the opponent, the competition, and the date or the result
/// </summary>
public class FixtureEntryShort : MonoBehaviour
{
    public ClubBadge _opponentBadge;
    public Text _opponentName;
    public CompetitionBadge _compBadge;
    public Text _dateText;
    public Text _scoreText;
    public Text _resultText;
    public Image _resultBG;

    public Color _winColor = Color.green;
    public Color _drawColor = Color.grey;
    public Color _lossColor = Color.red;

    public void SetFixture(Fixture fixture)
    {
        Club myClub = GameController.Instance.GetMyClub();
        // The comparison is by reference, so when the user's club is the away side, or neither
        // side, the home team is taken as the opponent.
        Club opponent = fixture._homeTeam == myClub ? fixture._awayTeam : fixture._homeTeam;

        if (opponent != null)
        {
            _opponentBadge.gameObject.SetActive(true);
            _opponentBadge.SetBadge(opponent);
            _opponentName.text = opponent.ClubName;
        }
        else
        {
            _opponentBadge.gameObject.SetActive(false);
            _opponentName.text = "???";
        }

        _compBadge.SetCompetition(fixture.CompetitionID);
        _dateText.text = fixture._matchDate.ToString("ddd dd");

        // Clearing these here keeps a score and result from an earlier SetFixture call from
        // staying on an unplayed fixture.
        if (!fixture._played)
        {
            _scoreText.text = string.Empty;
            _resultText.text = string.Empty;
            _resultBG.enabled = false;
            return;
        }

        _scoreText.text = fixture._homeScore + " - " + fixture._awayScore;
        _resultBG.enabled = true;

        Club winner = fixture.GetWinner();
        // A null winner counts as a draw, and any winner other than the user's club counts as a
        // loss.
        if (winner == null)
        {
            _resultText.text = ScriptLocalization.DrawnShort;
            _resultBG.color = _drawColor;
        }
        else if (winner == myClub)
        {
            _resultText.text = ScriptLocalization.WonShort;
            _resultBG.color = _winColor;
        }
        else
        {
            _resultText.text = ScriptLocalization.LostShort;
            _resultBG.color = _lossColor;
        }
    }
}
