using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Before kick-off: the other fixtures played today in the competition of the user's match, then on to the squad previews
/// </summary>
public class TodaysFixturesPanel : BasePanel
{
    public CompetitionBadge _compBadge;
    public Text _competitionText;
    public FixtureList _fixtureList;

    // both line-ups are previewed side by side; TeamSelection_Panel has already given each its team
    public SquadPreviewPanel _homePreviewPanel;
    public SquadPreviewPanel _awayPreviewPanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Fixture fixture = GameController.Instance.GetTodaysFixture();

            _compBadge.SetCompetition(fixture.CompetitionID);
            _competitionText.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);
            if (fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
            {
                _competitionText.text += " - " + CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round);
            }

            _fixtureList.SetCompetitionID(fixture.CompetitionID);
        }
    }

    /// <summary>
    /// Continue button: on to the previews of both line-ups
    /// </summary>
    public void Continue()
    {
        _homePreviewPanel.BringIn();
        _awayPreviewPanel.BringIn();
    }
}
