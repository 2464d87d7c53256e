/*
 * A rename pop-up for one target at a time: a club, a player or a competition ID, chosen by the
 * last Set call, which clears the other two. BringIn pre-fills the field with the current name.
 * OnEndEdit writes the edited text back, raises the matching static event so open views can
 * refresh, and dismisses the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextEntryPopUp : BasePanel {

    /// <summary>
    /// Raised after a club rename; CompetitionDisplay_Panel subscribes to refresh its league table.
    /// </summary>
    public static Action OnTeamNameChanged;
    public static Action OnPlayerNameChanged;
    public static Action OnCompetitionNameChanged;
    
    public Text promptText;
    public InputField inputField;
    private Club editClub;
    private Player editPlayer;
    private string competitionID;
    
    public void SetClub(Club club)
    {
        editClub = club;
        editPlayer = null;
        competitionID = null;
    }
    
    public void SetPlayer(Player player)
    {
        editClub = null;
        editPlayer = player;
        competitionID = null;
    }

    public void SetCompetition(string compID)
    {
        editClub = null;
        editPlayer = null;
        competitionID = compID;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            // Checked in the order club, player, competition; the setters leave only one of them
            // set.
            if(editClub != null)
            {
                if(inputField != null)
                    inputField.text = editClub.ClubName;
            }
            else if(editPlayer != null)
            {
                if(inputField != null)
                    inputField.text = editPlayer.PlayerName;
            }
            else if(competitionID != null)
            {
                if(inputField != null)
                {
                    inputField.text = CompetitionManager.GetCompetitionName(competitionID);
                }
            }
        }
    }

    public void OnEndEdit()
    {
        if(inputField != null)
        {
            if(editClub != null)
            {
                editClub.ClubName = inputField.text; 

                if(OnTeamNameChanged != null)
                    OnTeamNameChanged();                
            }
            else if(editPlayer != null)
            {
                editPlayer.PlayerName = inputField.text;
                if(OnPlayerNameChanged != null)
                    OnPlayerNameChanged();   
            }
            else if(competitionID != null && OnCompetitionNameChanged != null)
            {
                CompetitionManager.SetCompetitionName(competitionID, inputField.text);
                OnCompetitionNameChanged();
            }
        }

        // Dismissed whether or not anything was saved.
        Dismiss();
    }
}
