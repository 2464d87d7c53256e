using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One competition in the database editor's list: its badge, its (user-set) name and country, a button to rename it
/// and, for a league, a button to view its table
/// </summary>
public class CompetitionEntry : MonoBehaviour
{
    public CompetitionBadge _badge;
    public Text _nameText;
    public Text _countryText;
    public GameObject _viewButton;

    private string _compID;
    private CompetitionDisplay_Panel _editorPanel;

    public void SetEntryInfo(string compID, bool isLeague, CompetitionDisplay_Panel editorPanel)
    {
        _compID = compID;
        _editorPanel = editorPanel;

        _badge.SetCompetition(compID);
        _nameText.text = CompetitionManager.GetCompetitionName(compID);

        if (compID == "UEFA_1" || compID == "UEFA_2")
        {
            _countryText.text = string.Empty;
        }
        else
        {
            _countryText.text = CompetitionManager.GetCountryName(CompetitionManager.GetCompetition(compID)._country);
        }

        _viewButton.SetActive(isLeague && editorPanel != null);
    }

    /// <summary>
    /// Rename button: the text entry pop-up stores the new name for this competition
    /// </summary>
    public void OnEditName()
    {
        PanelManager.Instance.ShowTextEntryPopUp(_compID);
    }

    /// <summary>
    /// View button: opens the competition screen on this league
    /// </summary>
    public void OnViewLeague()
    {
        League league = CompetitionManager.GetLeagueByID(_compID);
        if (league == null || _editorPanel == null)
        {
            return;
        }

        List<Club> table = league.GetLeagueTable();
        if (table.Count > 0)
        {
            _editorPanel.SetStartLeague(table[0]);
            _editorPanel.BringIn();
        }
    }
}
