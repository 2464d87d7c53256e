/*
 * Shows a projected skill breakdown for a player: each attribute is scaled by the ratio of
 * potential to overall rating. It also picks a verdict on the level the player could reach and
 * enables the loan button when a loan is possible.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class PotentialReport : BasePanel
{
    [SerializeField]
    private Text _overall;
    [SerializeField]
    private Text _goalkeeping;
    [SerializeField]
    private Text _defending;
    [SerializeField]
    private Text _midfielding;
    [SerializeField]
    private Text _attacking;
    [SerializeField]
    private Text _finishing;
    [SerializeField]
    private Button _loanButton;
    [SerializeField]
    private Text _thoughts;

    public void SetPlayer(Player p)
    {
        // Each attribute is multiplied by this ratio and floored; a ratio of 1.25 turns defending
        // 60 into 75.
        float _potMulti = p.Potential / p.Overall;

        _goalkeeping.text = Mathf.Floor(p.Goalkeeping * _potMulti).ToString();
        _defending.text = Mathf.Floor(p.Defending * _potMulti).ToString();
        _midfielding.text = Mathf.Floor(p.Midfielding * _potMulti).ToString();
        _attacking.text = Mathf.Floor(p.Attacking * _potMulti).ToString();
        _finishing.text = Mathf.Floor(p.Finishing * _potMulti).ToString();

        // The first threshold the potential exceeds wins: 72 is above 71 but not above 79, so it
        // gives the top-leagues verdict; anything not above 49 gives non-league.
        if (p.Potential > 79f)
        {
            _thoughts.text = ScriptLocalization.PotentialReportHighestLevel;
        }
        else if (p.Potential > 71f)
        {
            _thoughts.text = ScriptLocalization.PotentialReportTopLeagues;
        }
        else if (p.Potential > 63f)
        {
            _thoughts.text = ScriptLocalization.PotentialReportSecondTier;
        }
        else if (p.Potential > 56f)
        {
            _thoughts.text = ScriptLocalization.PotentialReportThirdTier;
        }
        else if (p.Potential > 49f)
        {
            _thoughts.text = ScriptLocalization.PotentialReportFourthTier;
        }
        else
        {
            _thoughts.text = ScriptLocalization.PotentialReportNonLeague;
        }

        Club myClub = GameController.Instance.GetMyClub();

        if (_loanButton != null)
        {
            // Loans are offered only for players at another club while the user has a club;
            // otherwise the button is disabled.
            if (p.GetClub() != myClub && p.GetClub() != null && myClub != null)
            {
                _loanButton.interactable = p.IsPlayerLoanableByClub(GameController.Instance.GetMyClub(), true);
            }
            else
            {
                _loanButton.interactable = false;
            }
        }
    }
}
