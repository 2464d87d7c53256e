/*
 * Pop-up that offers to buy the next qualification for one staff member and, after a successful
 * purchase, raises that member's morale. SetStaffType must be called before a manager-driven
 * BringIn, because BringIn reads the staff member's position to pick the title, body text and one
 * of three badges. The price comes from StoreManager. If the purchase fails, the buy-coins panel
 * opens instead, and the pop-up dismisses itself either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffTrainingPopUp : BasePanel
{
    public Text titleText;
    public Text courseName;
    public Text bodyText;
    public Text cost;
    public Image CoachingBadge;
    public Image PhysioBadge;
    public Image commercialBadge;
    private Staff _staffMember;
    /// <summary>
    /// Optional card to redraw after a purchase; null when the pop-up was opened without one.
    /// </summary>
    private StaffDataCard _staffDataCard;


    public void SetStaffType(Staff staff, StaffDataCard staffDataCard = null)
    {
        _staffMember = staff;
        _staffDataCard = staffDataCard;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            // courseName doubles as the guard for the whole fill-in; without it the texts and cost
            // are left untouched.
            if (courseName != null)
            {
                Club club = GameController.Instance.GetMyClub();

                // A position not listed here leaves the title, body, course and badges as they
                // were on the previous showing, but the cost is still updated.
                switch (_staffMember.Position)
                {
                    case StaffType.Manager:
                    case StaffType.AssistantManager:
                    case StaffType.Coach:
                    case StaffType.AcademyManager:
                    case StaffType.Scout:
                        titleText.text = I2.Loc.ScriptLocalization.INCREASE_COACHING_LEVEL;
                        bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolStaff);
                        courseName.text = Staff.GetNextQualification(_staffMember);
                        CoachingBadge.gameObject.SetActive(true);
                        PhysioBadge.gameObject.SetActive(false);
                        commercialBadge.gameObject.SetActive(false);
                        break;

                    case StaffType.Physiotherapist:
                        titleText.text = I2.Loc.ScriptLocalization.INCREASE_PHYSIO_LEVEL;
                        bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolPhysio);
                        courseName.text = Staff.GetNextQualification(_staffMember);
                        CoachingBadge.gameObject.SetActive(false);
                        PhysioBadge.gameObject.SetActive(true);
                        commercialBadge.gameObject.SetActive(false);
                        break;

                    case StaffType.CommercialManager:
                        titleText.text = I2.Loc.ScriptLocalization.INCREASE_COMMERCIAL_LEVEL;
                        bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolCommercialManager);
                        courseName.text = Staff.GetNextQualification(_staffMember);
                        CoachingBadge.gameObject.SetActive(false);
                        PhysioBadge.gameObject.SetActive(false);
                        commercialBadge.gameObject.SetActive(true);
                        break;
                }

                cost.text = StoreManager.GetStaffTrainingPrice(_staffMember).ToString();
            }
        }
    }

    public void PurchasePressed()
    {
        if (StoreManager.PurchaseStaffTraining(_staffMember))
        {
            PanelManager.Instance.ShowTickerTapeMessage(_staffMember, TickerTapeEntry.TickerTapePanelType.StaffTrainingConfirm, null, I2.Loc.ScriptLocalization.ButtonOkay);
            // Morale gains 25 but is capped at 100, so 90 becomes 100 and 60 becomes 85.
            _staffMember.Morale = Mathf.Min(100, _staffMember.Morale + 25);
            PanelManager.Instance.ShowTickerTapeMessage(_staffMember, TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete, null, I2.Loc.ScriptLocalization.ButtonOkay, 60);

            if (_staffDataCard != null)
            {
                _staffDataCard.UpdateDisplayData();
            }
        }
        else
        {
            PanelManager.Instance.ShowBuyCoinsPanel();
        }

        // Runs on both success and failure, so the buy-coins panel replaces this pop-up rather
        // than opening on top of it.
        Dismiss();
    }
}
