/*
 * Accumulates one team's match counters and turns them into a comma-separated spreadsheet row with
 * derived rates such as shots per game and pass accuracy.
 */
using UnityEngine;
using System.Globalization;


public class MatchStats 
{
	public int _goals;
	public int _shotsOnTarget;
	public int _shotsOffTarget;
	public int _successfulPasses;
	public int _failedPasses;
	public int _foulsMade;
	public int _yellowCards;
	public int _redCards;
	public int _corners;
	public int _attemptedChallenges;
	public int _successfulChallenges;
	public float _possession;
	public float _conceeded;
	public int _subsMade;
	public int _matchesPlayed;
	
	/// <summary>
	/// Zeroes every per-match counter but adds one to _matchesPlayed, so that count grows across
	/// calls while the rest restart.
	/// </summary>
	public void Clear()
	{
		_matchesPlayed += 1;
		_conceeded = 0;
		_goals = 0;
		_shotsOnTarget = 0;
		_shotsOffTarget = 0;
		_successfulPasses = 0;
		_failedPasses = 0;
		_foulsMade = 0;
		_yellowCards = 0;
		_redCards = 0;
		_corners = 0;
		_attemptedChallenges = 0;
		_successfulChallenges = 0;
		_subsMade = 0;
		_possession = 0;
	}

    public string GetSpreadsheetOutput()
    {
        // Builds ten comma-separated fields. Floats use InvariantCulture so the decimal point is
        // always '.', never a comma that would split a field.
        string _output = _matchesPlayed.ToString() + "," +              //Matches Played
            (_goals).ToString() + "," +                                 //Scored Count
            (_conceeded).ToString(CultureInfo.InvariantCulture) + "," +                             //Conceeded Count
            (_shotsOnTarget + _shotsOffTarget).ToString() + "," +       //Total Shots
            (_shotsOnTarget).ToString() + "," +                         //Shots On Target
            (_shotsOffTarget).ToString() + "," +                        //Shots Off Target
            (GetPassAccuracy()).ToString(CultureInfo.InvariantCulture) + "," +                      //Pass Accuracy
            (((float)_shotsOnTarget + _shotsOffTarget) / _matchesPlayed).ToString(CultureInfo.InvariantCulture) + ","+   //Shot Per Game
            (((float)_shotsOnTarget) / _matchesPlayed).ToString(CultureInfo.InvariantCulture) + "," +                //Shot On target Per Game
            (((float)_shotsOnTarget) / ((float)_shotsOnTarget + (float)_shotsOffTarget)).ToString(CultureInfo.InvariantCulture)             //Shot On target Ratio
            ;
            

        return _output;
    }

    public float GetShotAccuracy()
    {
        return ((float)_shotsOnTarget / (float)(_shotsOnTarget + _shotsOffTarget));
    }

    public float GetPassAccuracy()
    {
        // Floors the success percentage: 7 successful and 2 failed gives 77.77…, which floors to
        // 77. With no passes at all, 0/0 is NaN and stays NaN.
        return Mathf.Floor(((float)_successfulPasses / (float)(_successfulPasses + _failedPasses))*100);
    }

}
