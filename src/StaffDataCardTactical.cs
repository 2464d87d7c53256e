/*
 * Fills the tactics labels of a staff card from the Staff held by the StaffDataCard on the same
 * GameObject, each time the part is enabled and whenever UpdateDisplayData is called again. Every
 * label is optional. A missing card, GameController instance or staff member returns early and
 * leaves the labels showing their previous text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tactics part of a staff card (on the StaffDataCard's object): the member's management style,
/// play style, formation, mentality and defensive approach. Refreshed after ForceTacticsPopUp changes them.
/// </summary>
public class StaffDataCardTactical : MonoBehaviour
{
    public Text managementStyle;
    public Text playingStyle;
    public Text prefferedFormation;
    public Text possesionMentality;
    public Text defensiveStratergy;

    private void OnEnable()
    {
        UpdateDisplayData();
    }

    public void UpdateDisplayData()
    {
        // GetComponent looks only on this GameObject, so a StaffDataCard placed on a parent object
        // is not found and no label is updated.
        StaffDataCard card = GetComponent<StaffDataCard>();
        if (card == null || GameController.Instance == null)
        {
            return;
        }

        Staff staff = card.GetStaff();
        if (staff == null)
        {
            return;
        }

        if (managementStyle != null)
        {
            managementStyle.text = Utils.GetPersonalityString((int)staff.Personality);
        }
        if (playingStyle != null)
        {
            playingStyle.text = Utils.GetPlayingStyleString((int)staff.PreferredPlaystyle);
        }
        if (prefferedFormation != null)
        {
            prefferedFormation.text = FormationManager.GetFormationString(staff.PreferredFormation);
        }
        if (possesionMentality != null)
        {
            possesionMentality.text = Utils.GetMentalityString(staff.Mentality);
        }
        if (defensiveStratergy != null)
        {
            defensiveStratergy.text = Utils.GetTacticString(staff.Tactic);
        }
    }
}
