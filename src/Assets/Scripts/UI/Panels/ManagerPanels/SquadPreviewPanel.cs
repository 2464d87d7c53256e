/*
 * Previews a club's match-day squad. SetTeam reads the manager avatar, squad, badge, league
 * position and last six results, then InitialiseDisplay rebuilds the pitch: it destroys old
 * previews, places eleven players by formation and lists the reserves. OnBeginMatch opens the
 * pre-match press conference when it should be shown, otherwise the active match panel.
 */
using UnityEngine;
using UnityEngine.UI;
using SampleClassLibrary;

public class SquadPreviewPanel : BasePanel
{
    public Avatar _manager;
    public PlayerPreview _playerPrefab;
    public SubPreview _subPrefab;
    public Text _managerNameText;
    public Text _leaguePositionText;
    public Text _matchHistoryText;
    public Text _teamNameText;
    public RectTransform _pitchDisplay;
    public Transform _subContainer;
    public ClubBadge _badge;
    public MatchDayPrePressConference preMatchPress;
    public ActiveMatch_Panel activeMatchPanel;
    private MatchSquad _matchSquad;
    public NewsBar newsBar;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            newsBar.Startup();
        }
    }

    /// <summary>
    /// Sets the team that will be displayed on this panel
    /// </summary>
    /// <param name="club"></param>
    public void SetTeam(Club club)
    {
        _manager.SetFromSeed(club._staffController.GetStaffMember(StaffType.Manager)._avatarID);
        _matchSquad = club._squadController.GetMatchDaySquad();
        _badge.SetBadge(club);
        _leaguePositionText.text = club.GetCurrentPositionString();
        _matchHistoryText.text = club.GetMatchHistory(6);
        InitialiseDisplay();
    }

    private void InitialiseDisplay()
    {
        _teamNameText.text = _matchSquad._manager.GetClub().ClubName;
        _managerNameText.text = _matchSquad._manager.Name;

        // The pitch rect is treated as a grid 21 units wide and 23 high, and these are the pixel
        // sizes of one unit.
        float yInc = _pitchDisplay.rect.height / 23;
        float xInc = _pitchDisplay.rect.width / 21;
        foreach (PlayerPreview oldPlayer in _pitchDisplay.GetComponentsInChildren<PlayerPreview>(true))
        {
            // Inactive children are included in the search, so no stale preview survives a
            // rebuild.
            Destroy(oldPlayer.gameObject);
        }
        foreach (SubPreview oldSub in _subContainer.GetComponentsInChildren<SubPreview>(true))
        {
            Destroy(oldSub.gameObject);
        }
        // Only the first eleven active players are placed, so _activePlayers needs at least eleven
        // entries.
        for (int i = 0; i < 11; i++)
        {
            PlayerPreview player = Instantiate(_playerPrefab);
            player.SetPlayer(_matchSquad._activePlayers[i]);
            player.gameObject.transform.SetParent(_pitchDisplay);
            PitchCoord pos = FormationManager.GetPositionOrigin(_matchSquad.GetFormation(true), i);
            // This moves the origin to the centre and flips y; with a 210-wide rect (xInc 10), x =
            // 15 becomes (15 - 10) * 10 * 0.85 = 42.5.
            Vector2 toPos = new Vector2(pos.x - 10, -pos.y + 11.5f);
            toPos.x *= xInc;
            // Horizontal spread is narrowed to 85% of the grid width.
            toPos.x *= 0.85f;
            toPos.y *= yInc;
            player.gameObject.transform.localPosition = toPos;
            player.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
        for (int k = 0; k < _matchSquad._reserves.Count; k++)
        {
            SubPreview sub = Instantiate(_subPrefab);
            sub.SetPlayer(_matchSquad._reserves[k]);
            sub.gameObject.transform.SetParent(_subContainer);
            sub.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void OnBeginMatch()
    {
        // The press conference takes priority, and the match panel opens only when no conference
        // is shown.
        if (preMatchPress != null && preMatchPress.ShowPressConference())
        {
            preMatchPress.BringIn();
        }
        else if (activeMatchPanel != null)
        {
            activeMatchPanel.BringIn();
        }
    }

}
