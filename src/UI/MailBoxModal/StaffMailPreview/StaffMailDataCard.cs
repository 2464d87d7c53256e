/*
 * Fills a compact staff card in a mail preview from a Staff object. When pressed, it opens the
 * full staff detail panel for the same person.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class StaffMailDataCard : MonoBehaviour
{
    Staff _staff;

    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _role;
    [SerializeField]
    private Text _Club;
    [SerializeField]
    private Text _age;
    [SerializeField]
    private Text _nationality;
    [SerializeField]
    private Text _contractStatus;
    [SerializeField]
    private Text _rating;
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text _wage;
    [SerializeField]
    private Text _contractExpiry;
    [SerializeField]
    private Text _style;
    [SerializeField]
    private ClubBadge _badge;

    public void SetStaff(Staff staff)
    {
        // A null staff leaves both the labels and _staff holding whatever they had before.
        if (staff != null)
        {
            _staff = staff;
            _avatar.SetFromSeed(staff._avatarID);
            _role.text = Utils.GetRoleString(staff.Position);

            // A staff member without a club gets an empty club label rather than a stale one.
            if(staff.GetClub() != null)
            {
                _Club.text = ((string)staff.GetClub().ClubName).ToString();
            }
            else
            {
                _Club.text = "";
            }

            _age.text = staff.GetAge().ToString();
            _nationality.text = LocalizationManager.GetTranslation(staff.Nationality);
            _contractStatus.text = staff.GetContractStatusString();
            // Rating is floored before display, so 72.6 shows as 72.
            _rating.text = Mathf.Floor(staff.Rating).ToString();
            _name.text =  staff.Name;
            _wage.text = Utils.GetFormattedCurrency(staff.Wage);
            _contractExpiry.text  = staff.GetContractExpiryDateString();
            _style.text = Utils.GetPlayingStyleString((int)staff.PreferredPlaystyle);

            // The badge is optional. When present, it is passed whatever GetClub returns, which
            // may be null.
            if(_badge != null)
            {
                _badge.SetBadge(staff.GetClub());
            }
        }
    }

    public void Pressed()
    {
        // Fetches the panel at index 39 of the MainNav group and expects it to be a
        // StaffSearchDataCard. The staff member is set before BringIn so that the panel's refresh
        // reads this person and not the previous one.
        StaffSearchDataCard searchDataCard = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[39] as StaffSearchDataCard;
        searchDataCard.SetStaff(_staff);
        searchDataCard.BringIn();
    }
}
