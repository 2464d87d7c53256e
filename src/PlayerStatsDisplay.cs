/*
 * Fills a player's season statistics into text fields, including a derived pass-success
 * percentage.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatsDisplay : BasePanel
{
    public Text _played;
    public Text _subbed;
    public Text _yellows;
    public Text _reds;
    public Text _fouls;
    public Text _passesMade;
    public Text _passesCompleted;
    public Text _passSuccess;
    public Text _goals;
    public Text _assists;

    public void SetPlayer(Player p)
    {
        PlayerSeasonStats stats = p.GetSeasonStats();

        _played.text = stats._matchesPlayed.ToString();
        _subbed.text = stats._subbedOn.ToString();
        _yellows.text = stats._yellowCards.ToString();
        _reds.text = stats._redCards.ToString();
        _fouls.text = stats._fouls.ToString();
        // Passes made is the total of successful and failed attempts.
        _passesMade.text = (stats._successfulPasses + stats._failedPasses).ToString();
        _passesCompleted.text = stats._successfulPasses.ToString();

        // The check prevents dividing by zero when no passes were attempted; in that case the
        // localized not-applicable text is shown. For example, 30 completed and 10 failed gives 30
        // / 40 * 100 = 75%.
        if (stats._successfulPasses > 0 || stats._failedPasses > 0)
        {
            _passSuccess.text = Mathf.Round((float)stats._successfulPasses / (float)(stats._successfulPasses + stats._failedPasses) * 100) + "%";
        }
        else
        {
            _passSuccess.text = ScriptLocalization.NotApplicable;
        }

        _goals.text = stats._goals.ToString();
        _assists.text = stats._assists.ToString();
    }
}
