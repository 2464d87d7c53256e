/*
 * Fills the manager profile from the current user each time the panel manager opens it. UpdateText
 * writes the name, club, coaching level, reputation, honours and all-time record.
 * PopulateCareerHistory then gathers the club records and hands them to the managed scroll list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The user's manager profile: who you are, your coaching badge and reputation, your honours and your career history (CareerHistoryListItem rows)
/// </summary>
public class MyProfilePanel : BasePanel
{
    public Avatar _avatar;
    public Text _titleText;
    public Text _nameText;
    public Text _nationalityText;
    public Text _clubText;
    public Text _coachingLevelText;
    public Text _repText;
    public Slider _repSlider;

    public Text _leagueTitlesText;
    public Text _cupWinsText;
    public Text _promotionsText;
    public Text _relegationsText;
    public Text _allTimeRecordText;

    public ManagedScrollList _careerHistoryList;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // Both run only when the panel manager opens the panel, so the profile shows the
            // user's state at that moment.
            UpdateText();
            PopulateCareerHistory();
        }
    }

    public void UpdateText()
    {
        User user = DataManager.Instance.CurrentUser;

        _titleText.text = ScriptLocalization.ManagerProfile;
        _avatar.SetFromSeed(user.avatar);
        _nameText.text = string.Format("{0} {1}", user.firstName, user.lastName);
        _nationalityText.text = user.nationality;

        Club myClub = GameController.Instance.GetMyClub();
        // A user without a club shows a blank club name.
        _clubText.text = myClub != null ? myClub.ClubName : string.Empty;

        _coachingLevelText.text = user.GetCoachingLevelString();
        // The rating is read as a 0-100 score. The text truncates it, so 65.9 shows as 65, while
        // the slider below gets 0.659 of its range.
        _repText.text = ((int)user.GetRating()).ToString();
        _repSlider.value = user.GetRating() / 100.0f;

        _leagueTitlesText.text = user._leagueTitles.ToString();
        _cupWinsText.text = user._cupWins.ToString();
        _promotionsText.text = user._promotions.ToString();
        _relegationsText.text = user._relegations.ToString();

        User.ClubRecord allTime = user._allTimeRecords;
        if (allTime != null)
        {
            _allTimeRecordText.text = ScriptLocalization.P + " " + allTime._played + "   " + ScriptLocalization.W + " " + allTime._won + "   " + ScriptLocalization.D + " " + allTime._drawn + "   " + ScriptLocalization.L + " " + allTime._lost;
        }
        else
        {
            // A missing all-time record leaves the line blank rather than showing zeros.
            _allTimeRecordText.text = string.Empty;
        }
    }

    // the current job first, then the clubs before it, latest first
    private void PopulateCareerHistory()
    {
        User user = DataManager.Instance.CurrentUser;
        List<User.ClubRecord> history = new List<User.ClubRecord>();

        // The current job is listed only when the user has a club and a current record with a real
        // club id, not -1.
        if (GameController.Instance.GetMyClub() != null && user._currentClubRecords != null && user._currentClubRecords.clubID != -1)
        {
            history.Add(user._currentClubRecords);
        }
        if (user._playerClubRecords != null)
        {
            // The records are walked from the end, so the last one stored appears directly after
            // the current job.
            for (int i = user._playerClubRecords.Count - 1; i >= 0; i--)
            {
                history.Add(user._playerClubRecords[i]);
            }
        }

        _careerHistoryList.SetListData(history);
    }
}
