/*
 * Fills a club job button from a Club. SetTeam takes either a Club or a club ID looked up in
 * DataManager, stores the club and its ID, and then calls UpdateButton. UpdateButton writes the
 * name, league, table position, targets, required rating, badge, kit colours and country flag into
 * the assigned UI elements. When the toggle turns on, OnToggle hands the stored club to the
 * JobsPanel set through SetParentPanel. So a club must be set first, or neither method does
 * anything.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class JobButton : MonoBehaviour
{
    public Text clubName;
    public Text clubLeague;
    public Text clubLeaguePos;
    public Text clubExpectations;
    public Text requiredTier;
    public Image[] primaryColParts;
    public Image[] secondaryColParts;
    public ClubBadge _badge;
    public int teamID;
    public JobsPanel _parentPanel;
    public Toggle _toggle;
    /// <summary>
    /// Set only through SetTeam, which keeps teamID equal to its ClubID.
    /// </summary>
    Club team;
    /// <summary>
    /// Indexed by the country switch in UpdateButton, so the sprites must be in the same order as
    /// those cases, with at least 14 entries.
    /// </summary>
    public Sprite[] _countryIcons;
    public Image _countryImage;

    public Toggle GetToggle()
    {
        return _toggle;
    }

    public void UpdateButton()
    {
        // Does nothing until SetTeam has stored a club whose ClubID is above zero, so a club with
        // ID 0 is never shown.
        if(teamID > 0 && team != null)
        {
            clubName.text = team.ClubName;
            clubLeague.text = team.GetCurrentLeague().Name();
            clubLeaguePos.text = "(" + team.GetCurrentPositionString() + ")";
            clubExpectations.text = ScriptLocalization.Targets + " " + team.GetExpectedFinishAsString();
            if (requiredTier != null)
            {
                if (!DataManager.Instance.CurrentUser.CanApplyForJob(team))
                {
                    // Shows the club rating less 6 as the rating needed; for example, a club rated
                    // 72 reads 66. The text is cleared once the current user can apply.
                    requiredTier.text = string.Format(ScriptLocalization.RatingOfRequired, (team.GetClubRating()-6f));
                }
                else
                {
                    requiredTier.text = string.Empty;
                }
            }

            if(_badge != null)
            {
                _badge.SetBadge(team);
            }

            if (primaryColParts != null)
            {
                for (int i=0; i < primaryColParts.Length; i++)
                {
                    // Each listed Image is tinted with the same colour parsed from the club's hex
                    // string, and every element must be assigned.
                    primaryColParts[i].color = Utils.HexToColor(team.Color1);
                }
            }

            if (secondaryColParts != null)
            {
                for (int i = 0; i < secondaryColParts.Length; i++)
                {
                    secondaryColParts[i].color = Utils.HexToColor(team.Color2);
                }
            }

            // A country with no case here leaves the previous flag sprite in place.
            switch (team.Country)
            {
                case Country.Argentina:
                    _countryImage.sprite = _countryIcons[0];
                    break;
                case Country.Brazil:
                    _countryImage.sprite = _countryIcons[1];
                    break;
                case Country.England:
                    _countryImage.sprite = _countryIcons[2];
                    break;
                case Country.France:
                    _countryImage.sprite = _countryIcons[3];
                    break;
                case Country.Germany:
                    _countryImage.sprite = _countryIcons[4];
                    break;
                case Country.Italy:
                    _countryImage.sprite = _countryIcons[5];
                    break;
                case Country.Mexico:
                    _countryImage.sprite = _countryIcons[6];
                    break;
                case Country.Netherlands:
                    _countryImage.sprite = _countryIcons[7];
                    break;
                case Country.Portugal:
                    _countryImage.sprite = _countryIcons[8];
                    break;
                case Country.Russia:
                    _countryImage.sprite = _countryIcons[9];
                    break;
                case Country.Scotland:
                    _countryImage.sprite = _countryIcons[10];
                    break;
                case Country.Spain:
                    _countryImage.sprite = _countryIcons[11];
                    break;
                case Country.Turkey:
                    _countryImage.sprite = _countryIcons[12];
                    break;
                case Country.US:
                    _countryImage.sprite = _countryIcons[13];
                    break;
            }
        }
    }

    public void SetTeam(Club newTeam)
    {
        // A null club is ignored, so the button keeps whatever it showed before.
        if(newTeam != null)
        {
            team = newTeam;
            teamID = newTeam.ClubID;
            UpdateButton();
        }
    }

    public void SetTeam(int newTeamID)
    {
        // If the lookup yields null, that null is passed on and ignored.
        Club teamClub = DataManager.Instance.Clubs.Find(c => c.ClubID == newTeamID);
        SetTeam(teamClub);
    }

    public void SetParentPanel(JobsPanel parentPanel)
    {
        _parentPanel = parentPanel;
    }

    public void OnToggle()
    {
        // Only switching the toggle on selects a club; switching it off sends nothing to the
        // panel.
        if (_parentPanel != null && _toggle.isOn)
        {
            _parentPanel.SelectClub(team);
        }
    }
}
