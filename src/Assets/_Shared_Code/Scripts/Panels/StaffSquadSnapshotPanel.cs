/*
 * Shows the player's club staff and squad ratings as text, or the localized not-applicable string
 * for both when there is no club. The values change only when RefreshPanel is called.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StaffSquadSnapshotPanel : MonoBehaviour
{
    [SerializeField] Text staffRating = default;
    [SerializeField] Text squadRating = default;

    public void RefreshPanel()
    {
        if (GameController.Instance.GetMyClub() != null)
        {
            staffRating.text = GetStaffRating().ToString();
            squadRating.text = GetSquadRating().ToString();
        }
        else
        {
            staffRating.text = ScriptLocalization.NotApplicable;
            squadRating.text = ScriptLocalization.NotApplicable;
        }
    }

    int GetStaffRating()
    {
        int rating = 0;
        Club club = GameController.Instance.GetMyClub();
        if (club != null)
        {
            rating = club.GetStaffRating();
        }
        return rating;
    }

    int GetSquadRating()
    {
        // Reached only through RefreshPanel after it has found a club.
        return GameController.Instance.GetMyClub().GetClubRating();
    }
}
