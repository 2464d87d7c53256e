/*
 * Lists one knock-out round of a competition as KnockoutEntry rows, rebuilt on every round change.
 * SetCompetition fixes the first knock-out round and takes the last from CompetitionManager, then
 * opens on the earliest round with an unplayed fixture, or on the final if all are played.
 * NextRound and PreviousRound step within those bounds and rebuild. Each row pairs a first game
 * with the fixture whose Replay holds its GameID.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The knock-out rounds of a cup or of a European competition, one round at a time: a KnockoutEntry per tie
/// (both legs, or a game and its replay). Opens on the round being played.
/// </summary>
public class KnockoutDisplay : MonoBehaviour
{
    public KnockoutEntry _entryPrefab;
    public Transform _container;
    public Text _roundText;
    public GameObject _previousButton;
    public GameObject _nextButton;

    private List<KnockoutEntry> _entries = new List<KnockoutEntry>();
    private string _compID;
    private int _round;
    private int _firstRound;
    private int _lastRound;

    public void SetCompetition(string compID)
    {
        _compID = compID;

        // the European competitions start their knock-outs after the group stage
        if (compID == "UEFA_1")
        {
            _firstRound = 4;
        }
        else if (compID == "UEFA_2")
        {
            _firstRound = 2;
        }
        else
        {
            _firstRound = 1;
        }
        _lastRound = CompetitionManager.GetRoundCount(compID);

        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(compID);
        _round = _lastRound;
        // Example: with rounds 1 to 6 and rounds 1 to 3 fully played, the loop stops at r = 4; if
        // nothing is left unplayed, _round stays at _lastRound.
        for (int r = _firstRound; r <= _lastRound; r++)
        {
            if (fixtures.Exists(f => f.Round == r && !f._played))
            {
                _round = r;
                break;
            }
        }

        ShowRound();
    }

    public void NextRound()
    {
        if (_round < _lastRound)
        {
            _round++;
            ShowRound();
        }
    }

    public void PreviousRound()
    {
        if (_round > _firstRound)
        {
            _round--;
            ShowRound();
        }
    }

    private void ShowRound()
    {
        for (int i = _entries.Count - 1; i >= 0; i--)
        {
            Destroy(_entries[i].gameObject);
        }
        _entries.Clear();

        // Sorting by match date, then GameID, keeps the row order stable. Fixtures with Replay < 0
        // head a tie, and a tie with no matching second fixture gets null as its second game.
        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(_compID).FindAll(f => f.Round == _round).OrderBy(f => f._matchDate).ThenBy(f => f.GameID).ToList();
        List<Fixture> firstGames = fixtures.FindAll(f => f.Replay < 0);
        for (int i = 0; i < firstGames.Count; i++)
        {
            Fixture secondGame = fixtures.FirstOrDefault(f => f.Replay == firstGames[i].GameID);

            KnockoutEntry entry = Instantiate(_entryPrefab);
            entry.transform.SetParent(_container);
            entry.transform.localScale = Vector3.one;
            entry.SetData(firstGames[i], secondGame);
            _entries.Add(entry);
        }

        _roundText.text = GetRoundTitle();
        _previousButton.SetActive(_round > _firstRound);
        _nextButton.SetActive(_round < _lastRound);
    }

    private string GetRoundTitle()
    {
        string name = CompetitionManager.GetRoundName(_compID, _round);
        if (!string.IsNullOrEmpty(name))
        {
            return name;
        }
        // These are fallback titles when CompetitionManager has no name for the round: the last
        // round is the final, the one before it the semi-finals, and earlier rounds get an empty
        // title.
        if (_round == _lastRound)
        {
            return I2.Loc.ScriptLocalization.Final;
        }
        if (_round == _lastRound - 1)
        {
            return I2.Loc.ScriptLocalization.Semifinals;
        }
        return string.Empty;
    }
}
