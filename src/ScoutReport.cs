/*
 * Fills the head scout's verdict on a player measured against the user's club. It compares his
 * rating with the club rating, his playing style with the manager's, and describes his role at his
 * current club. It also shows whether he is attracted to the club and enables the loan button.
 * Each field is optional and skipped when not assigned.
 */
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScoutReport : BasePanel
{
    [SerializeField] private Image attractedToYourClubImg;
    [SerializeField] private Image notAttractedToYourClubImg;
    [SerializeField] private Text attractedToYourClubText;
    [SerializeField] private Text headScoutQualityText;
    [SerializeField] private Text headScoutStyleText;
    [SerializeField] private Text headScoutStatusText;
    [SerializeField] private Button _loanButton;
    
    public void SetPlayer(Player p)
    {
        Club myClub = GameController.Instance.GetMyClub();
        // Without a club, nothing is updated and the texts keep their previous content.
        if (myClub == null)
        {
            Debug.LogError("User has no club");
            return;
        }

        if (headScoutQualityText != null)
        {
            // Measured against the club rating: with a club rating of 70, players at 70 or above
            // add quality, 66 to 69 strengthen the squad, and below 66 won't improve it.
            if (p.GetRoundedOverallRating() >= myClub.GetClubRating())
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportAddQuality;
            }
            else if (p.GetRoundedOverallRating() >= myClub.GetClubRating() - 4)
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportStrengthen;
            }
            else
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportWontImprove;
            }
        }

        if (headScoutStyleText != null)
        {
            Staff manager = myClub.GetStaffMember(StaffType.Manager);
            string pstyle = Utils.GetPlayingStyleString((int)p.PreferredPlaystyle);
            string mstyle = Utils.GetPlayingStyleString((int)manager.PreferredPlaystyle);
            // Styles are compared through their display strings, so styles that share a string
            // count as the same.
            if (pstyle.Equals(mstyle))
            {
                headScoutStyleText.text = ScriptLocalization.ScoutReportPlayStyleSame;
            }
            else
            {
                headScoutStyleText.text = ScriptLocalization.ScoutReportPlayStyleDifferent;
            }            
        }

        if (headScoutStatusText != null)
        {
            if (p.GetClub() == null)
            {
                headScoutStatusText.text = ScriptLocalization.ScoutReportPlayerWithoutClub;
            }
            else
            {
                // The squad-status note appears only for players at other clubs; the user's own
                // players get an empty line.
                if (p.GetClub() != GameController.Instance.GetMyClub())
                {
                    switch (p._squadStatus)
                    {
                        case SquadStatus.FirstString:
                            headScoutStatusText.text = ScriptLocalization.ScoutReportImportantFirstTeam;
                            break;
                        case SquadStatus.Reserves:
                            headScoutStatusText.text = ScriptLocalization.ScoutReportSquadPlayerFeatures;
                            break;
                        case SquadStatus.Prospects:
                            headScoutStatusText.text = ScriptLocalization.ScoutReportGoodPotential;
                            break;
                        case SquadStatus.Surplus:
                            headScoutStatusText.text = ScriptLocalization.ScoutReportSquadPlayerDoesntFeature;
                            break;
                        default:
                            headScoutStatusText.text = "";
                            break;
                    }
                }
                else
                {
                    headScoutStatusText.text = "";
                }
            }
        }

        if (attractedToYourClubText != null)
        {
            // The two images always show opposite states. They are only updated when the text
            // field exists, because they sit inside this check.
            bool isPlayerAttracted = p.IsPlayerAttractedToClub(myClub);

            if (attractedToYourClubImg != null)
            {
                attractedToYourClubImg.gameObject.SetActive(isPlayerAttracted);
            }

            if (notAttractedToYourClubImg != null)
            {
                notAttractedToYourClubImg.gameObject.SetActive(!isPlayerAttracted);
            }

            if (isPlayerAttracted)
            {
                attractedToYourClubText.text = ScriptLocalization.ScoutReportInterested;
            }
            else
            {
                attractedToYourClubText.text = ScriptLocalization.ScoutReportNotInterested;
            }
        }

        if (_loanButton != null)
        {
            _loanButton.interactable = p.IsPlayerLoanableByClub(myClub, true);
        }
    }
}
