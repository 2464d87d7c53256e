/*
 * Shows the name and role label of the player's club staff member of the configured staffType. On
 * enable it reads the club from GameController, while the public overload takes the club directly.
 * A null club or a missing staff member leaves both texts unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffOverview : MonoBehaviour {
    public StaffType staffType;

    public Text staffName;
    public Text staffPosition;

    private void OnEnable() {
        UpdateDisplayData();
    }

    private void UpdateDisplayData() {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub != null) {
            Staff staff = myClub.GetStaffMember(staffType);
            if (staff != null) {
                staffName.text = staff.Name;
                staffPosition.text = StaffController.GetStaffRoleString(staffType);
            }
        }
    }

    public void UpdateDisplayData(Club myClub) {
        if (myClub != null) {
            Staff staff = myClub.GetStaffMember(staffType);
            if (staff != null) {
                staffName.text = staff.Name;
                staffPosition.text = StaffController.GetStaffRoleString(staffType);
            }
        }
    }
}
