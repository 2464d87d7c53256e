using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of a league or group table
/// </summary>
public class LeagueEntry : MonoBehaviour
{
    public Image _background;
    public Text _position;
    public ClubBadge _badge;
    public Text _clubName;
    public Text _played;
    public Text _won;
    public Text _drawn;
    public Text _lost;
    public Text _goalDiff;
    public Text _points;

    private Club _club;

    public void SetEntryInfo(Club club, LeagueInfo info, int position)
    {
        _club = club;
        _position.text = position.ToString();
        _badge.SetBadge(club);
        _clubName.text = club.ClubName;
        _played.text = info.played.ToString();
        _won.text = info.won.ToString();
        _drawn.text = info.drawn.ToString();
        _lost.text = info.lost.ToString();
        _goalDiff.text = info.goalDiff.ToString();
        _points.text = info.points.ToString();
    }

    /// <summary>
    /// Colours the row for its place: promotion, play-off, relegation, European places or none (white)
    /// </summary>
    public void SetTint(Color color)
    {
        _background.color = color;
    }

    /// <summary>
    /// Rename button (the names editor's table): the text entry pop-up stores the club's new name
    /// </summary>
    public void OnEditName()
    {
        PanelManager.Instance.ShowTextEntryPopUp(_club);
    }
}
