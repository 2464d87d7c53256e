/*
 * Shows one candidate friendly opponent with its badge, name, league, country and coin fee. When
 * selected, it charges the fee if there is one and adds a friendly fixture between the user's club
 * at home and this club, then returns to the previous panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendlyTeam : MonoBehaviour
{
    public ClubBadge clubBadge;
    public Text teamName;
    public Text leageName;
    public Text cost;
    public Image countryImage;

    private BasePanel parentPanel;
    private Club club;
    /// <summary>
    /// Kept from SetTeam so that OnSelectTeam charges the same fee that was displayed.
    /// </summary>
    private int friendlyCost;

    /// <summary>
    /// A null club hides the entry; otherwise it is shown and filled. The league text is only
    /// replaced when the club has a current league, so otherwise it keeps its earlier value.
    /// </summary>
    public void SetTeam(Club setAsclub, int fee, BasePanel container)
    {
        parentPanel = container;
        club = setAsclub;
        if (club != null)
        {
            clubBadge.SetBadge(club);
            friendlyCost = fee;
            gameObject.SetActive(true);
            teamName.text = club.ClubName;
            cost.text = fee.ToString();
            if (club.GetCurrentLeague() != null)
            {
                leageName.text = club.GetCurrentLeague().Name();
            }
            AvatarManager.Instance.SetCountryBadge((int)club.Country, countryImage);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void OnSelectTeam()
    {
        // A zero fee skips SpendCoins entirely because of the short-circuit; a paid friendly goes
        // ahead only if the coins are spent. Otherwise the buy-coins panel opens.
        if(friendlyCost == 0 || DataManager.Instance.CurrentUser.SpendCoins(friendlyCost))
        {
            Club userClub = GameController.Instance.GetMyClub();
            // The match date comes from FixtureGenerator for this target, and the same target's
            // round is copied onto the fixture.
            FixtureGenerator.TargetDate newTarget = new FixtureGenerator.TargetDate(1, System.DayOfWeek.Saturday, 1, 0);
            System.DateTime date = FixtureGenerator.GetGameDateFromTargetDate(newTarget);

            Fixture addedFixture = new Fixture();
            addedFixture.CompetitionID = "F";

            addedFixture._matchDate = date;
            // GameDate stores the match date as text in month/day/year form without leading zeros,
            // alongside the DateTime field.
            addedFixture.GameDate = addedFixture._matchDate.ToString("M/d/yyyy");
            addedFixture.Team1ID = userClub.ClubID;
            addedFixture._homeTeam = userClub;
            addedFixture.Team2ID = club.ClubID;
            addedFixture._awayTeam = club;
            addedFixture.Replay = -1;
            addedFixture.Round = newTarget.round;
            addedFixture._played = false;

            if (club.GetCurrentLeague() != null && userClub.GetCurrentLeague() != null)
            {
                string[] leagues = new string[]{ userClub.GetCurrentLeague()._compID, club.GetCurrentLeague()._compID };
            }
            else if (userClub.GetCurrentLeague() != null)
            {
                string[] leagues = new string[] { userClub.GetCurrentLeague()._compID };
            }

            // The fixture is only registered here; the user's club must exist, since its ClubID is
            // read above without a check.
            FixtureManager.AddFixture(addedFixture);

            if(parentPanel != null)
            {
                parentPanel.GoToLastPanel();
            }
        }
        else
        {
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
