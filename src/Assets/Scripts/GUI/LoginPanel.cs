/*
 * Runs the sign-in screen. Each time the panel is brought in, it resets its flags and starts an
 * asynchronous Firebase dependency check, whose continuation only sets flags that Update polls
 * each frame. When that check has finished, PostFirebaseCheck runs once. It moves on if a Firebase
 * user already exists, replays the Facebook, Twitter or Google sign-in stored under LastLoginPref,
 * or leaves the panel waiting for input. Each provider's result becomes a Firebase credential:
 * success records the provider and calls PostLogin, while failure stores an error in a static
 * field and calls BringIn, so BringInCompleteEvent can show it for errorMsgTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.SceneManagement;
using System;
using TwitterKit.Unity;
using Facebook.Unity;
using System.Collections.Generic;
using System.Collections;
using Google;
using Firebase;
using Firebase.Auth;
using System.Threading.Tasks;

public class LoginPanel : BasePanel 
{
    public const string SignInNamePref = "signInName";
    /// <summary>
    /// PlayerPrefs key holding the last successful provider as an int cast of SignInType. 0 (None,
    /// which is also the GetInt default) means no automatic sign-in; Facebook is stored as 2,
    /// Twitter as 3 and Google as 4.
    /// </summary>
    public const string LastLoginPref = "LastLoginType";

    public enum LoginErrorType
    {
        None,
        LoginFailed,
        LoginCancelled,
        IncorrectPasswordEmail,
    }

    /// <summary>
    /// Members are persisted as ints under LastLoginPref, so reordering them would change how
    /// stored values are read back.
    /// </summary>
    public enum SignInType
    {
        None,
        Email,
        Facebook,
        Twitter,
        Google,
    }
    
    public CreateAccountPanel createAccountPanel = null;
    public LoadSaveGamePanel loadSaveGamePanel = null;
    public Text errorMsg = null;
    /// <summary>
    /// Seconds an error stays visible. Update subtracts Time.deltaTime, so at 60 frames per second
    /// the message lasts about 180 frames.
    /// </summary>
    public const float errorMsgTime = 3.0f;
    
    public GameObject errorContaier;

    private float errorMsgRemainTime = 0;
    /// <summary>
    /// Set when Firebase is ready but no user is signed in and no stored provider was replayed.
    /// While it is true, Update polls ShouldBypass every frame.
    /// </summary>
    private bool checkForLogin = false;
    /// <summary>
    /// Written from the dependency-check continuation and read in Update. It marks that the check
    /// ended, whether or not Firebase turned out to be available.
    /// </summary>
    private bool startupCheckComplete = false;
    private bool firebaseAvailable = false;
    /// <summary>
    /// Guards PostFirebaseCheck so it runs once per bring-in.
    /// </summary>
    private bool postFirebaseCheckRun = false;
    /// <summary>
    /// Static, so an error set by HandleLoginFailed is shared by every LoginPanel instance and kept
    /// until BringInCompleteEvent shows and clears it.
    /// </summary>
    private static LoginErrorType showError = LoginErrorType.None;
    
    public override void Awake()
    {
        base.Awake();
        
        // Facebook is initialised only the first time; later Awake calls just report app
        // activation.
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
        else
        {
            FB.ActivateApp();
        }
        
        Twitter.Init();
    }
    
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();
        // A pending error is shown once and then cleared, so a later bring-in with no failure
        // hides the message.
        if (showError != LoginErrorType.None)
        {
            ShowErrorMsg(showError);
            showError = LoginErrorType.None;
        }
        else
        {
            HideErrorMsg();
        }

        // Reset before starting the check so that Update waits for this run's result instead of
        // acting on a previous one.
        startupCheckComplete = false;
        firebaseAvailable = false;
        postFirebaseCheckRun = false;
        CanUseFirebase();
    }
    
    /// <summary>
    /// Chooses the startup path after the dependency check. When Firebase is unavailable, it goes
    /// straight to PostLogin without any sign-in.
    /// </summary>
    void PostFirebaseCheck()
    {
        // is logged in to firebase then skip the login process.
        if (firebaseAvailable)
        {
            bool firebaseSignedIn = DataManager.Instance.GetFirebaseAuth().CurrentUser != null;
            if (firebaseSignedIn)
            {
                // skip the login process automaically since you already sign in to firebase.
                PostLogin();
                return;
            }
            // not sign in and last time they use the auto sign in then auto sign in again.
            else if (!firebaseSignedIn && PlayerPrefs.GetInt(LastLoginPref, 0) != 0)
            {
                // Email (1) has no case here, so it falls through to waiting, as None does.
                switch ((SignInType)PlayerPrefs.GetInt(LastLoginPref, 0))
                {
                    case SignInType.Facebook:
                        // Dismiss comes before the provider call, so the panel is hidden while the
                        // replayed sign-in runs; a failure brings it back through
                        // HandleLoginFailed.
                        Dismiss();
                        LoginWFacebookPressed();
                        return;
                    case SignInType.Twitter:
                        Dismiss();
                        LoginWTwitterPressed();
                        return;
                    case SignInType.Google:
                        Dismiss();
                        LoginWGooglePressed();
                        return;
                }
            }
            checkForLogin = true;
        }
        else
        {
            PostLogin();
        }
    }

    public void CanUseFirebase()
    {
        // The continuation only sets flags and leaves the reaction to Update, which acts once
        // startupCheckComplete is true.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => 
                                                                {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                DataManager.Instance.GetFirebaseInst();
                // set a flag here to indicate whether Firebase is ready to use by your app.
                startupCheckComplete = true;
                firebaseAvailable = true;
            } 
            else 
            {
                Debug.LogError(string.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                startupCheckComplete = true;
                firebaseAvailable = false;
            }
        });
    }
    
    void HideErrorMsg()
    {
        errorContaier.SetActive(false);
        errorMsg.gameObject.SetActive(false);
        // Zeroing the timer stops the countdown in Update.
        errorMsgRemainTime = 0;
    }
    
    private void ShowErrorMsg(LoginErrorType errorType)
    {
        // Nothing is shown for None or when errorMsg is unassigned. The three error types all show
        // the same localized text and start the errorMsgTime countdown.
        if( errorMsg != null && errorType != LoginErrorType.None)
        {
            switch(errorType)
            {
                case LoginErrorType.LoginFailed:
                errorMsg.text = ScriptLocalization.LoginErrorIncorrect;
                errorContaier.SetActive(true);
                errorMsg.gameObject.SetActive(true);
                errorMsgRemainTime = errorMsgTime;
                break;
                
                case LoginErrorType.LoginCancelled:
                errorMsg.text = ScriptLocalization.LoginErrorIncorrect;
                errorContaier.SetActive(true);
                errorMsg.gameObject.SetActive(true);
                errorMsgRemainTime = errorMsgTime;
                break;
                
                case LoginErrorType.IncorrectPasswordEmail:
                errorMsg.text = ScriptLocalization.LoginErrorIncorrect;
                errorContaier.SetActive(true);
                errorMsg.gameObject.SetActive(true);
                errorMsgRemainTime = errorMsgTime;
                break;
            }
        }
    }
    
    /// <summary>
    /// True only when GetFirebaseAuth returns an object whose CurrentUser is set; a null auth
    /// object counts as signed out.
    /// </summary>
    public static bool ShouldBypass()
    {
        FirebaseAuth firebaseAuth = DataManager.Instance.GetFirebaseAuth();
        if (firebaseAuth != null && firebaseAuth.CurrentUser != null)
        {
            return true;
        }
        
        return false;
    }

    public override void Update()
    {
        base.Update();
        
        // For example, a 0.02-second frame takes 3.0 down to 2.98, and the frame that brings the
        // value to 0 or below hides the message.
        if(errorMsgRemainTime > 0)
        {
            errorMsgRemainTime -= Time.deltaTime;
            if(errorMsgRemainTime <= 0)
            {
                HideErrorMsg();
            }
        }

        // Handle login checks once the start up check has completed
        if (!postFirebaseCheckRun && startupCheckComplete)
        {
            // The flag is set first so later frames skip this branch.
            postFirebaseCheckRun = true;
            PostFirebaseCheck();
        }

        // If we are just waiting on firebase complete the check
        if(checkForLogin)
        {
            // Polled each frame while waiting, so a sign-in that completes meanwhile is picked up
            // here and moves on through PostLogin.
            if(ShouldBypass())
            {
                checkForLogin = false;
                PostLogin();
            }
            else if(PlayerPrefs.GetInt(LastLoginPref, 0) != 0)
            {
                // Each matching case clears checkForLogin so the provider is launched only once.
                // An Email value matches no case and keeps polling.
                switch((SignInType)PlayerPrefs.GetInt(LastLoginPref, 0))
                {
                    case SignInType.Facebook:
                        checkForLogin = false;
                        Dismiss();
                        LoginWFacebookPressed();
                        break;
                    case SignInType.Twitter:
                        checkForLogin = false;
                        Dismiss();
                        LoginWTwitterPressed();
                        break;
                    case SignInType.Google:
                        checkForLogin = false;
                        Dismiss();
                        LoginWGooglePressed();
                        break;
                }
            }
        }
    }
    
    void HandleLoginFailed(LoginErrorType errorType)
    {
        // Stored statically because the message is displayed by BringInCompleteEvent rather than
        // here.
        showError = errorType;
        BringIn();
    }

    public void SkipLogin()
    {
        // Clearing the stored provider stops the next startup from replaying a social sign-in.
        PlayerPrefs.SetInt(LastLoginPref, 0);
        PostLogin();
    }

    public void NewAccountPressed()
    {
        Dismiss();
        createAccountPanel.BringIn();
    }

    public void LoginWFacebookPressed() 
    {
        // OnFacebookLogIn receives the outcome; no permission list is passed.
        FB.LogInWithReadPermissions(null, OnFacebookLogIn);
    }

    void OnFacebookLogIn(ILoginResult result)
    {
        // If the user is logged in
        if (FB.IsLoggedIn)
        {
            // Get Facebook token to sign in to firebase as well.
            Firebase.Auth.Credential credential = Firebase.Auth.FacebookAuthProvider.GetCredential(Facebook.Unity.AccessToken.CurrentAccessToken.TokenString);
            // The Facebook access token is exchanged for a Firebase credential, so the user is
            // signed in to Firebase as well.
            FirebaseAuth auth = DataManager.Instance.GetFirebaseAuth();
            auth.SignInWithCredentialAsync(credential).ContinueWith(authTask => {
                // A cancelled Firebase task maps to LoginCancelled and a faulted one to
                // IncorrectPasswordEmail. Only a task that completes without either reaches the
                // success path.
                if (authTask.IsCanceled)
                {
                    HandleLoginFailed(LoginErrorType.LoginCancelled);
                    return;
                }
                
                if (authTask.IsFaulted) {
                    HandleLoginFailed(LoginErrorType.IncorrectPasswordEmail);
                    return;
                }
                
                Firebase.Auth.FirebaseUser newUser = authTask.Result;
                Debug.LogFormat("User signed in successfully: {0} ({1})",
                                newUser.DisplayName, newUser.UserId);

                // The provider is recorded only after Firebase succeeds, which lets the next
                // startup replay Facebook sign-in.
                PlayerPrefs.SetInt(LastLoginPref, (int)SignInType.Facebook);

                PostLogin();
            });
        }
        else
        {
            // Reached whenever FB.IsLoggedIn is false after the callback, whatever the result
            // object holds.
            HandleLoginFailed(LoginErrorType.LoginFailed);
        }
    }

    public void LoginWGooglePressed()
    {
        Debug.Log("LoginWGooglePressed");

        // RequestIdToken is needed because the ID token is what GoogleAuthProvider.GetCredential
        // uses after sign-in.
        GoogleSignIn.Configuration = new GoogleSignInConfiguration
        {
            WebClientId = "YOUR_GOOGLE_WEB_CLIENT_ID",
            RequestIdToken = true
        };

        // UseGameSignIn is turned off, and the token request is set again, on the configuration
        // just assigned.
        GoogleSignIn.Configuration.UseGameSignIn = false;
        GoogleSignIn.Configuration.RequestIdToken = true;

        // The catch covers exceptions thrown while starting sign-in. Failures after that arrive
        // through the task in OnGoogleAuthenticationFinished.
        try
        {
            GoogleSignIn.DefaultInstance.SignIn().ContinueWith(
                                                               OnGoogleAuthenticationFinished);
        }
        catch (Exception e)
        {
            Debug.Log("LoginWGooglePressed exception - " + e.Message);
            HandleLoginFailed(LoginErrorType.LoginFailed);
        }
    }

    internal void OnGoogleAuthenticationFinished(Task<GoogleSignInUser> task)
    {
        if (task.IsFaulted)
        {
            // Only the first inner exception is logged, cast to GoogleSignIn.SignInException for
            // its Status. The panel returns with LoginFailed either way.
            using (IEnumerator<Exception> enumerator =
                   task.Exception.InnerExceptions.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    GoogleSignIn.SignInException error =
                        (GoogleSignIn.SignInException)enumerator.Current;
                    Debug.LogFormat("OnGoogleAuthenticationFinished Error: {0} {1}", error.Status, error.Message);
                }
                else
                {
                    Debug.LogFormat("OnGoogleAuthenticationFinished Unexpected Exception?!?{0}", task.Exception);
                }
            }

            HandleLoginFailed(LoginErrorType.LoginFailed);
        }
        else if (task.IsCanceled)
        {
            Debug.Log("OnGoogleAuthenticationFinished Sign in cancelled!");
            HandleLoginFailed(LoginErrorType.LoginCancelled);
        }
        else
        {
            Debug.LogFormat("OnGoogleAuthenticationFinished Sign in complete, Welcome: " + task.Result.DisplayName + "!");

            // This try covers building the credential and starting the Firebase call, not anything
            // thrown inside the continuation.
            try
            {
                FirebaseAuth auth = DataManager.Instance.GetFirebaseAuth();
                // The Google ID token is passed with a null access token to build the Firebase
                // credential.
                Credential credential = GoogleAuthProvider.GetCredential(task.Result.IdToken, null);
                auth.SignInWithCredentialAsync(credential).ContinueWith(authTask =>
                                                                        {
                    if (authTask.IsCanceled)
                    {
                        Debug.Log("OnGoogleAuthenticationFinished Auth sign in cancelled!");
                        HandleLoginFailed(LoginErrorType.LoginCancelled);
                        return;
                    }

                    // Unlike the Facebook path, a faulted Firebase sign-in here reports
                    // LoginFailed.
                    if (authTask.IsFaulted)
                    {
                        Debug.Log("OnGoogleAuthenticationFinished Auth sign in faulted!");
                        HandleLoginFailed(LoginErrorType.LoginFailed);
                        return;
                    }

                    Firebase.Auth.FirebaseUser newUser = authTask.Result;
                    Debug.LogFormat("OnGoogleAuthenticationFinished User signed in successfully: {0} ({1})",
                                    newUser.DisplayName, newUser.UserId);

                    // The provider is recorded only after Firebase succeeds, so a failed exchange
                    // never leaves Google set for replay.
                    PlayerPrefs.SetInt(LastLoginPref, (int)SignInType.Google);

                    PostLogin();
                });
            }
            catch (Exception e)
            {
                Debug.Log("OnGoogleAuthenticationFinished exception - " + e.Message);
                HandleLoginFailed(LoginErrorType.LoginFailed);
            }
        }
    }

    public void LoginWTwitterPressed()
    {
        // Check for existing session
        TwitterSession session = Twitter.Session;
        // An existing Twitter session skips the interactive login and goes straight to the
        // Firebase exchange.
        if (session == null)
        {
            // Login and Request user credentials
            Twitter.LogIn(TwitterLoginComplete, TwitterLoginFailure);
        }
        else
        {
            TwitterLoginComplete(session);
        }
    }

    public void TwitterLoginComplete(TwitterSession session)
    {
        // Firebase Twitter login
        FirebaseAuth auth = DataManager.Instance.GetFirebaseAuth();
        // The Twitter token and secret together form the Firebase credential.
        Credential credential = TwitterAuthProvider.GetCredential(session.authToken.token, session.authToken.secret);
        auth.SignInWithCredentialAsync(credential).ContinueWith(task => {
            if (task.IsCanceled)
            {
                HandleLoginFailed(LoginErrorType.LoginCancelled);
                return;
            }
            
            if (task.IsFaulted) {
                HandleLoginFailed(LoginErrorType.LoginFailed);
                return;
            }
            
            Firebase.Auth.FirebaseUser newUser = task.Result;
            Debug.LogFormat("User signed in successfully: {0} ({1})",
                            newUser.DisplayName, newUser.UserId);

            // The provider is saved before PostLogin, so a later startup without a Firebase user
            // replays Twitter.
            PlayerPrefs.SetInt(LastLoginPref, (int)SignInType.Twitter);

            PostLogin();
        });
    }

    public void TwitterLoginFailure(TwitterKit.Unity.ApiError error)
    {
        HandleLoginFailed(LoginErrorType.LoginFailed);
    }

    /// <summary>
    /// Common end point for every successful sign-in, for an existing Firebase user, for skipping,
    /// and for the case where Firebase is unavailable.
    /// </summary>
    private void PostLogin()
    {
        // In the game hub scenes there is no load/save game dialog
        // so just dismiss this panel
        string activeScenename = SceneManager.GetActiveScene().name;
        // Scene names are compared exactly. Any other scene brings in the load/save panel and
        // leaves this panel's own state alone.
        if (activeScenename == "Game Hub" || activeScenename == "Game Hub Port")
        {
            Dismiss();
            
            return;
        }
        
        loadSaveGamePanel.BringIn();
    }
}
