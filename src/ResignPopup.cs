/*
 * A popup that asks the board to let the player resign, optionally to join another club right
 * away. BringIn shows the current club board's avatar. It allows resigning only once 90 days have
 * passed since the start date stored in the user's current club record. ResignPressed either
 * leaves the club, moves to the target club or sends the player to the badge warning, and then
 * clears the target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ResignPopup : BasePanel
{
    public Text canResignText;
    public Text cantResignText;
    public GameObject[] CanResignBtns;
    public GameObject[] CantResignBtns;
    public Avatar avatar;
    public InterviewPanel interviewPanel;

    /// <summary>
    /// Set by SetResignToJoinClub before the popup opens. Null means a plain resignation with no
    /// new club.
    /// </summary>
    private Club resignToJoinClub;


    public void SetResignToJoinClub(Club targetClub = null)
    {
        resignToJoinClub = targetClub;
    }

    public override void BringIn(bool calledByManager) 
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Club club = GameController.Instance.GetMyClub();
            avatar.SetFromSeed(Avatar.GetSeedForBoard(club));

            DateTime start;
            // The start date is parsed with the culture DataManager uses for stored dates. If the
            // record is missing or the date cannot be parsed, neither layout is applied and the
            // previous one stays.
            if(DataManager.Instance.CurrentUser._currentClubRecords != null && DateTime.TryParse(DataManager.Instance.CurrentUser._currentClubRecords.startDate, DataManager.DateCulture, 
                System.Globalization.DateTimeStyles.None, out start))
            {
                // Example: a start on 1 January checked on 15 March is 73 days, so resigning is
                // refused.
                if ((DateManager.GetDate() - start).Days < 90)
                {
                    CantResign();
                }
                else
                {
                    CanResign();
                }
            }
        }
    }

    private void CanResign()
    {
        if (canResignText != null)
        {
            canResignText.gameObject.SetActive(true); 
        }
        if (cantResignText != null)
        {
            cantResignText.gameObject.SetActive(false);
        }

        for (int i = 0; i < CanResignBtns.Length; ++i)
        {
            CanResignBtns[i].SetActive(true);
        }
        for (int i = 0; i < CantResignBtns.Length; ++i)
        {
            CantResignBtns[i].SetActive(false);
        }
    }

    private void CantResign()
    {
        canResignText.gameObject.SetActive(false);
        cantResignText.gameObject.SetActive(true);

        for (int i = 0; i < CanResignBtns.Length; ++i)
        {
            CanResignBtns[i].SetActive(false);
        }
        for (int i = 0; i < CantResignBtns.Length; ++i)
        {
            CantResignBtns[i].SetActive(true);
        }
    }

    public void ResignPressed()
    {
        // The target is checked before CanApplyForJob. A plain resignation sets the club to null,
        // and a target the player is qualified for is joined directly.
        if (resignToJoinClub == null)
        {
            GameController.Instance.SetClub(null);
        }
        else if (DataManager.Instance.CurrentUser.CanApplyForJob(resignToJoinClub))
        {
            GameController.Instance.SetClub(resignToJoinClub);
        }
        else if (interviewPanel != null)
        {
            interviewPanel.BringInBadgeWarning();
        }
        // The target is cleared after every press, so a later plain resignation does not reuse it.
        SetResignToJoinClub();
    }

    public void OnDismiss()
    {
        SetResignToJoinClub();
        Dismiss();
    }
}
