using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the list parts of a staff card (injured, scouted and youth players): the header with the
/// staff member of the card's role, refreshed when the part is shown.
/// </summary>
public class StaffDataCardExtraBase : MonoBehaviour
{
    public StaffType _staffType;

    public Avatar _staffAvatar;
    public Text _staffNameText;
    public Text _staffRoleText;
    public Text _staffRatingText;

    protected Staff _staff;

    /// <summary>
    /// The role text is always filled from this part's role, even when the role is empty.
    /// </summary>
    public void UpdateCardData()
    {
        Club myClub = GameController.Instance.GetMyClub();
        _staff = myClub != null ? myClub.GetStaffMember(_staffType) : null;

        if (_staffRoleText != null)
        {
            _staffRoleText.text = StaffController.GetStaffRoleString(_staffType);
        }

        // With no member, name and rating are blanked but the avatar keeps its last face.
        if (_staff == null)
        {
            if (_staffNameText != null)
            {
                _staffNameText.text = string.Empty;
            }
            if (_staffRatingText != null)
            {
                _staffRatingText.text = string.Empty;
            }
            return;
        }

        if (_staffAvatar != null)
        {
            _staffAvatar.SetFromSeed(_staff._avatarID);
        }
        if (_staffNameText != null)
        {
            _staffNameText.text = _staff.Name;
        }
        if (_staffRatingText != null)
        {
            _staffRatingText.text = _staff.Rating.ToString();
        }
    }
}
