/*
 * Options screen. On a manager-driven bring-in it shows the editor button, and it shows the
 * rollback button only when the "RollbackUsed" preference equals 1. Every bring-in shows the last
 * save date. Its handlers save the game, ask to restart, attempt a rollback, open a feedback mail,
 * and open the editor or, for a user not signed in to Firebase, the login panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Auth;

public class OptionsPanel : BasePanel
{
    public Text saveButtonText;
    public Button editorButton;
    public CompetitionDisplay_Panel CompetitionEditor;
    public EditorMain editor;
    public LoginPanel loginPanel;
    public GameObject RollbackButton;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        if (calledByManager)
        {
            if (editorButton != null)
            {
                editorButton.gameObject.SetActive(true);
            }

            if (RollbackButton != null)
            {
                // RollbackGame below sets this flag to 1 after any attempt, whether or not data
                // was found.
                if (PlayerPrefs.GetInt("RollbackUsed", 0) == 1)
                {
                    RollbackButton.SetActive(true);
                }
                else 
                {
                    RollbackButton.SetActive(false);
                }
            }
        }

        // This runs on every bring-in, not only on manager-driven ones.
        saveButtonText.text = DataManager.Instance.CurrentUser.lastSaveDate;
    }

    public void OnRateGame()
    {               
        RateOurApp();
    }

    public static void RateOurApp ()
    {
    }

    public void OnSaveGame()
    {
        PanelManager.Instance.DoNotifiedSave();

        // The label is read again after the save so it shows the new date.
        saveButtonText.text = DataManager.Instance.CurrentUser.lastSaveDate;
    }

    public void RestartGame()
    {
        // The screen returns to the previous panel before the restart question appears.
        GoToLastPanel();
        PanelManager.Instance.ShowSimpleQuestionPopUp(SimpleQuestionPopUp.SimpleQuestions.RestartGame);
    }

    public void RollbackGame()
    {
        bool data = DataManager.Instance.Rollback();
        if (data)
        {
            // Input stays locked after a successful rollback, and the message asks the user to
            // restart the app.
            UIManager.Instance.LockInput();
            PanelManager.Instance.GetWarningPopUp().ShowWarning("Save Data Located!", "Previous Save file found, Please restart the app", 0, false);
        }
        else 
        {
            PanelManager.Instance.GetWarningPopUp().ShowWarning("No Data Found", "Sorry we were unable to find any data from the previous save system", 0, false);
        }

        PlayerPrefs.SetInt("RollbackUsed", 1); 
    }

    public void OnSendEmail()
    {
        // Opens the device mail client with a preset subject and an empty body.
        Application.OpenURL("mailto:support@studio.example?subject=Director 2018 Feedback&body=");
    }

    public void OnEditor()
    {
        // A null Firebase CurrentUser means nobody is signed in, so the login panel is shown
        // instead of the editor.
        if(DataManager.Instance.GetFirebaseAuth().CurrentUser != null) // is logged in
        {
            if (editor != null)
            {
                editor.BringIn();
            }
        }
        else 
        {
            if (loginPanel != null)
            {
                loginPanel.BringIn();
            }
        }
    }
}
