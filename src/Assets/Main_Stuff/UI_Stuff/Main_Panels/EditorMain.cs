using UnityEngine;
using UnityEngine.UI;

// Main editor panel. Displays the competition table and opens the competition editor
// for changing the teams in a competition

public class EditorMain : BasePanel
{
    /// <summary>
    /// Set by ImportEntry after a completed import. It is read and cleared on the next table
    /// refresh, so the names are reloaded only once.
    /// </summary>
    public static bool competitionNamesChanged = false;

    public CompetitionDisplay_Panel CompetitionEditor;
    public CompetitionDisplayEditor competitionDisplay;

    // Updates the displayed competition table when the panel is brought in by the manager
    public override void BringIn( bool calledByManager )
    {
        base.BringIn( calledByManager );

        // Only a bring-in from the manager refreshes the table.
        if( calledByManager == true )
        {
            UpdateLeagueDisplay();
        }
    }

    private void UpdateLeagueDisplay()
    {
        competitionDisplay.SetUpEditorPanel( CompetitionEditor );
        competitionDisplay.UpdateTableDisplay( competitionNamesChanged );
        // Reset the flag for any change
        competitionNamesChanged = false;
    }

    public void OnEditTeams()
    {
        if( CompetitionEditor != null )
        {
            CompetitionEditor.BringIn();
        }
    }
}
