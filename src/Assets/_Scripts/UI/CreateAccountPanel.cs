/*
 * Handles the create-account form by checking that the two password fields match and asking
 * Firebase Auth to create an email and password user. On success it records the sign-in in
 * PlayerPrefs and moves on. The error label is hidden on entry and on any edit, and it is shown
 * when the passwords differ. After the account is created, the panel closes itself in the hub
 * scenes or brings in the save-game panel anywhere else.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Threading.Tasks;

public class CreateAccountPanel : BasePanel {

    public InputField inputEmail;
    public InputField inputPassword;
    public InputField inputRetypePassword;
    public LoginPanel loginPanel;
    public LoadSaveGamePanel loadSaveGamePanel;
    public Text errorMsg;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // Only an entry driven by the manager clears an error left from before.
        if (calledByManager == true)
        {
            errorMsg.gameObject.SetActive(false);
        }

    }

    public void OnValueChanged()
    {
        if (errorMsg != null && errorMsg.gameObject.activeSelf)
        {
            errorMsg.gameObject.SetActive(false);
        }
    }

    public void CreateAccountPressed()
    {
        // The comparison is exact, so case and whitespace must match; no other check runs before
        // the request is sent.
        if (inputPassword.text.Equals(inputRetypePassword.text))
        {
            FireBaseSIgnInNewUserEmail(inputEmail.text, inputPassword.text);
        }
        else
        {
            // The label is shown only for a password mismatch; Firebase failures are written to
            // the log instead.
            errorMsg.gameObject.SetActive(true);
        }

    }

    public void BackPressed()
    {
        GoToLastPanel();
    }

    public void FireBaseSIgnInNewUserEmail(string email, string password)
    {
        // [START create_user_with_email]
        DataManager.Instance.GetFirebaseAuth().CreateUserWithEmailAndPasswordAsync(email, password).ContinueWith(task =>
        {
            // The continuation is scheduled with TaskScheduler.FromCurrentSynchronizationContext,
            // so in Unity it runs back on the main thread, where PlayerPrefs, scene and panel
            // calls are allowed. A cancelled or faulted task only logs and returns, which leaves
            // the player on this panel.
            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }

            // The email field text and the email login type are saved as the last sign-in name and
            // method.
            PlayerPrefs.SetString("signInName", inputEmail.text);
            PlayerPrefs.SetInt("LastLoginType", (int)(LoginMethod.EMAIL));
            // Firebase user has been created.
            Firebase.Auth.FirebaseUser newUser = task.Result;
            Debug.LogFormat("Firebase user created successfully: {0} ({1})",
                newUser.DisplayName, newUser.UserId);
            PostLogin();
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // [END create_user_with_email]
    }

    private void PostLogin()
    {
        // The active scene name is compared against the two hub scene names; any other scene
        // brings in the save-game panel instead.
        if (SceneManager.GetActiveScene().name == "Game Hub" || SceneManager.GetActiveScene().name == "Game Hub Port")
        {
            Dismiss();
        }
        else
        {
            loadSaveGamePanel.BringIn();
        }
    }
}
