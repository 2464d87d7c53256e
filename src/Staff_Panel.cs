/*
 * Summary panel for the user's club staff. When brought in by the manager, it fills in the staff
 * rating, badge, total staff wage, up to as many expiring contracts as there are name slots, and
 * the user's own rating and contract expiry. Clicking a staff slot opens the matching data card
 * from myClubStaffDataCards, indexed by StaffType value.
 */
using UnityEngine.UI;

public class Staff_Panel : BasePanel
{
    public Text staffRatingText;
    public Text staffRatingInfoText;
    public ClubBadge _badge;

    public Text totalStaffWages;
    public Text[] expiringContractsStaff; // names of the staff with expiring contracts (<12 months remaining)
    public Text[] expiringContractsDates; // expiry dates of the staff with expiring contracts (<12 months remaining)

    public Text yourRating;
    public Text yourContractExpire;

    /// <summary>
    /// Indexed by the StaffType value passed to OnClickStaffMember. A null entry means that role
    /// has no card to open.
    /// </summary>
    public BasePanel[] myClubStaffDataCards = new BasePanel[10];


    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // The text is refreshed only when the manager brings the panel in. Other calls leave the
        // previous values.
        if (calledByManager)
        {
            Club club = GameController.Instance.GetMyClub();

            if (club != null)
            {
                staffRatingText.text = club.GetStaffRating().ToString();

                if (_badge != null)
                {
                    _badge.SetBadge(club);
                }

                if (totalStaffWages != null)
                {
                    totalStaffWages.text = Utils.GetFormattedCurrency(club._staffController.GetTotalStaffWage());
                }

                if (expiringContractsStaff != null && expiringContractsStaff.Length > 0)
                {
                    int expiringContractCount = 0;

                    // Every StaffType from 0 up to StaffType.Count is checked in order. Matches
                    // fill the name slots from the top, so the display order follows the enum
                    // order.
                    for (int i = 0; i < (int)StaffType.Count; i++)
                    {
                        Staff staffMember = club._staffController.GetStaffMember((StaffType)i);

                        if (staffMember != null)
                        {
                            if (staffMember.GetRemainingContractMonths() < 12 && staffMember.StaffID != -1) // Only add if the contract is expiring AND they are under 12 months remaining AND they aren't an empty slot
                            {
                                expiringContractsStaff[expiringContractCount].text = staffMember.Name;

                                // The date array can be shorter than the name array. A name slot
                                // with no matching date slot gets only the name.
                                if (expiringContractsDates != null && expiringContractsDates.Length > expiringContractCount)
                                {
                                    expiringContractsDates[expiringContractCount].text = staffMember.GetContractExpiryMonthYearString();
                                }

                                expiringContractCount++;

                                if (expiringContractCount >= expiringContractsStaff.Length)
                                {
                                    break; // if we hit the max number of items we can display in the text boxes (4), exit the loop
                                }
                            }
                        }
                    }

                    // Leftover slots are blanked. For example, with four slots and two expiring
                    // contracts, slots 2 and 3 are set to empty strings, which clears old names
                    // from an earlier visit.
                    for (int i = expiringContractCount; i < expiringContractsStaff.Length; i++)
                    {
                        expiringContractsStaff[i].text = "";

                        if (expiringContractsDates != null && expiringContractsDates.Length > i)
                        {
                            expiringContractsDates[i].text = "";
                        }
                    }
                }
            }

            // These two fields come from the current user, not the club, so they are filled even
            // when GetMyClub returns null.
            if (yourRating != null)
            {
                yourRating.text = DataManager.Instance.CurrentUser.GetRating().ToString();
            }

            if (yourContractExpire != null)
            {
                yourContractExpire.text = DataManager.Instance.CurrentUser.contractExpiry.ToString();
            }
        }
    }

    /// <summary>
    /// staffMember is cast to StaffType and also used as an index into myClubStaffDataCards, so it
    /// must be within that array's length. Slots holding a staff member with StaffID -1 open
    /// nothing.
    /// </summary>
    public void OnClickStaffMember(int staffMember)
    {
        Club club = GameController.Instance.GetMyClub();

        if (club != null)
        {
            Staff staff = club.GetStaffMember((StaffType)staffMember);

            if (staff != null)
            {
                if (staff.StaffID != -1)
                {
                    if (myClubStaffDataCards[staffMember] != null)
                    {
                        myClubStaffDataCards[staffMember].BringIn();
                    }
                }
            }
        }
    }
}
