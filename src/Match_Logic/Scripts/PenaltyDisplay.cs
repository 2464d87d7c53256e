/*
 * Keeps each side's shoot-out as a list of kick results, where true means a goal, and repaints the
 * board after every added result and whenever the component is enabled. Both sides go through the
 * same painting routine, which fills that side's fixed row of marks and its goal count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shoot-out board of the active match: one mark per kick for each side, in the order taken
/// </summary>
public class PenaltyDisplay : MonoBehaviour
{
    public Image[] _homeKicks;
    public Image[] _awayKicks;

    public Text _homeScoreText;
    public Text _awayScoreText;

    public Color _scoredColor = Color.green;
    public Color _missedColor = Color.red;
    public Color _notTakenColor = Color.grey;

    /// <summary>
    /// One entry per kick, in the order taken; the list can grow longer than the row of marks
    /// during sudden death.
    /// </summary>
    private List<bool> _homeResults = new List<bool>();
    private List<bool> _awayResults = new List<bool>();

    private void OnEnable()
    {
        UpdateDisplay();
    }

    public void AddResult(bool home, bool goal)
    {
        if (home)
        {
            _homeResults.Add(goal);
        }
        else
        {
            _awayResults.Add(goal);
        }

        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        ShowKicks(_homeKicks, _homeResults, _homeScoreText);
        ShowKicks(_awayKicks, _awayResults, _awayScoreText);
    }

    private void ShowKicks(Image[] kicks, List<bool> results, Text scoreText)
    {
        // once sudden death runs past the marks, the marks show the latest kicks
        int offset = (kicks != null && results.Count > kicks.Length) ? results.Count - kicks.Length : 0;

        if (kicks != null)
        {
            for (int i = 0; i < kicks.Length; i++)
            {
                if (kicks[i] == null)
                {
                    continue;
                }

                if (i + offset < results.Count)
                {
                    kicks[i].color = results[i + offset] ? _scoredColor : _missedColor;
                }
                else
                {
                    // Marks past the last kick taken show the not-taken colour.
                    kicks[i].color = _notTakenColor;
                }
            }
        }

        if (scoreText != null)
        {
            // Counts every goal in the list, including kicks that have scrolled off the marks;
            // [true, false, true] shows "2".
            scoreText.text = results.FindAll(r => r).Count.ToString();
        }
    }
}
