/*
 * Fills one scrollable career-history row from a User.ClubRecord. It shows the club name and
 * badge, found by ID lookup, along with the date range, played/won/drawn/lost counts and average
 * points per league game. The scroll list calls UpdateData with generic data, which is cast to a
 * record and passed to SetHistory.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerHistoryListItem : ManagedScrollItem
{
    public Text clubName;
    public Text fromToDate;
    public Text historyText;
    public ClubBadge badge;
    public RectTransform _rect;

    public override RectTransform GetRect()
    {
        return _rect;
    }

    public override void UpdateData<T>(T data)
    {
        if (data != null)
        {
            // The `as` cast yields null for any other data type, so SetHistory then returns
            // without changing the row.
            SetHistory(data as User.ClubRecord);
        }
    }

    public override void Destroy()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Fill in this item from a club history record
    /// </summary>
    public void SetHistory(User.ClubRecord history)
    {
        if (history == null)
        {
            return;
        }
        // find the club of this record
        Club history_club = DataManager.Instance.Clubs.Find(c => c.ClubID == history.clubID);
        if (history_club != null)
        {
            clubName.text = history_club.ClubName;

            if (badge != null)
            {
                badge.SetBadge(history_club);
            }
        }
        else
        {
            // For an unknown club ID the name is blanked, but the badge keeps whatever it showed
            // before.
            clubName.text = "";
        }

        // set club details
        if (history.endDate != null && history.endDate.Length > 0)
        {
            // A null or empty endDate means the club is current, so the range ends at today's game
            // date in M/d/yyyy format.
            fromToDate.text = I2.Loc.ScriptLocalization.From + " " + history.startDate + " > " + history.endDate;
        }
        else
        {
            // still playing here
            fromToDate.text = I2.Loc.ScriptLocalization.From + " " + history.startDate + " > " + DateManager.GetDate().ToString("M/d/yyyy");
        }

        // set the stats for this club
        float averagePoints = 0;
        // The average counts league games only, and the guard avoids dividing by zero; for
        // example, 40 points from 20 league games gives 2.00.
        if (history._leaguePlayed > 0)
        {
            averagePoints = (float)history._points / (float)history._leaguePlayed;
        }

        historyText.text = I2.Loc.ScriptLocalization.P + " " + history._played + "   " + I2.Loc.ScriptLocalization.W + " " + history._won + "   " + I2.Loc.ScriptLocalization.D + " " + history._drawn + "   " + I2.Loc.ScriptLocalization.L + " " + history._lost
            + "     " + string.Format(I2.Loc.ScriptLocalization.AveragePtsPerGame, averagePoints.ToString("F2"));
    }
}
