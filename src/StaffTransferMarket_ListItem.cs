/*
 * One row in the staff transfer market scroll list. It shows a Staff member's name, age, rating,
 * role, club, wage, contract details and, for some roles, preferred style and formation. The
 * managed list passes data in through UpdateData. Pressed opens a staff search data card for the
 * stored staff member.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffTransferMarket_ListItem : ManagedScrollItem
{
    [SerializeField] private Avatar _avatar;
    [SerializeField] private Text _targetName;
    [SerializeField] private Text _targetRating;
    [SerializeField] private Text _targetAge;
    [SerializeField] private Text _targetRole;
    [SerializeField] private ClubBadge _badge;
    [SerializeField] private Text _targetClub;
    [SerializeField] private Text _prefstyle;
    [SerializeField] private Text _prefform;
    [SerializeField] private Text wage;
    [SerializeField] private Text _contractExp;
    [SerializeField] private Text _contractStatus;
    [SerializeField] private Image attractedToYourClubImg;
    private StaffSearchDataCard goToStaffDataCard;

    public RectTransform _rect;
    private Staff _staff;

    public override RectTransform GetRect()
    {
        return _rect;
    }

    /// <summary>
    /// Data that is not a Staff becomes null through the as cast, and SetStaff then returns without
    /// changing the row.
    /// </summary>
    public override void UpdateData<T>(T data)
    {
        if (data != null)
            SetStaff(data as Staff);
    }

    public override void Destroy()
    {
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Only the target card is stored. The Staff argument is not kept.
    /// </summary>
    public void SetStaffDataCard(Staff s, StaffSearchDataCard targetDataCard)
    {
        goToStaffDataCard = targetDataCard;
    }

    public void SetStaff(Staff s)
    {
        // With null input the row keeps its previous contents and the _staff set earlier.
        if (s == null)
        {
            return;
        }

        _staff = s;
        _avatar.SetFromSeed(_staff._avatarID);
        _targetName.text = s.Name;
        _targetAge.text = s.GetAge().ToString();
        _targetRating.text = s.Rating.ToString();

        _targetRole.text = Utils.GetRoleString(s.Position);

        _contractStatus.text = s.GetContractStatusString();

        // _badge, _contractExp and attractedToYourClubImg are optional and are checked for null.
        // The other Text fields are written without a check.
        if (_badge != null)
        {
            _badge.SetBadge(s.GetClub());
        }

        // Preferred style and formation are filled only for the seven roles listed here. Every
        // other role gets empty strings, so nothing stale from a reused row remains.
        if (_staff.Position == StaffType.Manager || _staff.Position == StaffType.AssistantManager || _staff.Position == StaffType.Coach || _staff.Position == StaffType.AcademyManager || _staff.Position == StaffType.U23Manager || _staff.Position == StaffType.Scout || _staff.Position == StaffType.OverseasScout)
        {
            _prefstyle.text = Utils.GetPlayingStyleString((int)s.PreferredPlaystyle);
            _prefform.text = s.PreferredFormation.ToString();
        }
        else
        {
            _prefstyle.text = "";
            _prefform.text = "";
        }

        if (_contractExp != null)
        {
            _contractExp.text = s.GetContractExpiryYearString();
        }

        // Staff with no club show the localized free agent label instead of a club name.
        if (s.GetClub() == null)
        {
            _targetClub.text = I2.Loc.ScriptLocalization.FreeAgent;
        }
        else
        {
            _targetClub.text = s.GetClub().ClubName;
        }

        wage.text = Utils.GetFormattedCurrency(s.Wage);

        if (attractedToYourClubImg != null)
        {
            // The icon's visibility is set in both branches, so a reused row never keeps the
            // previous staff member's state.
            if (s.IsStaffMemberAtractedToClub(GameController.Instance.GetMyClub()))
            {
                attractedToYourClubImg.gameObject.SetActive(true);
            }
            else
            {
                attractedToYourClubImg.gameObject.SetActive(false);
            }
        }
    }

    public void Pressed()
    {
        // The card is taken from entry 38 of the MainNav group's m_panels. If that entry is not a
        // StaffSearchDataCard, or no staff has been set, nothing happens.
        StaffSearchDataCard staffDataCard = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[38] as StaffSearchDataCard;

        if (staffDataCard != null)
        {
            if (_staff != null)
            {
                staffDataCard.SetStaff(_staff);
                staffDataCard.BringIn();
            }
        }
    }
}
