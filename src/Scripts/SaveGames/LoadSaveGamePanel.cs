/*
 * Runs a save-selection panel that looks for local and cloud saves, shows what it finds and lets
 * the user load, upload, delete or start over. BringIn resets all state and launches asynchronous
 * checks whose callbacks only set flags and counters. Update polls those flags each frame to
 * reveal slates and buttons, and animates the title while loading or saving. Actions disable the
 * buttons and hand off to DataManager, and their completion callbacks re-enable buttons or set a
 * state for Update to act on. Uploading first deletes the cloud files and starts the upload from
 * the delete callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Auth;
using I2.Loc;

public class LoadSaveGamePanel : BasePanel
{
    public Text titleText;

    public GameObject loadCloudSaveBtn;
    public GameObject loadLocalSaveBtn;
    public GameObject saveLocalToCloudBtn;
    public GameObject deleteCloudSaveBtn;
    public GameObject startNewGameBtn;

    public Text errorText;

    public GameObject saveGameSlate;
    public GameObject cloudGameSlate;
    public Text currentClub;
    public Text saveDate;
    public Text cloudCurrentClub;
    public Text cloudSaveDate;

    public StartNewGameWarning newGameWarning;

    /// <summary>
    /// Read and cleared in BringIn, so one forced restart skips the save checks and begins a new
    /// game straight away.
    /// </summary>
    public static bool forceRestart = false;
    /// <summary>
    /// While loading, a non-empty value is shown instead of the animated title; BringIn clears it.
    /// </summary>
    public static string overrideTitleMsg = string.Empty;

    /// <summary>
    /// Each ResultReturned flag marks that its check has answered; the matching Available flag only
    /// means something once it is true.
    /// </summary>
    private bool cloudResultReturned = false;
    private bool cloudSaveAvailable = false;
    private bool localResultReturned = false;
    private bool localSaveAvailable = false;
    private bool localBinaryResultReturned = false;
    private bool localBinarySaveAvailable = false;
    private bool buttonsSetUp = false;
    private bool signedIn = false;
    private bool internetAvailable = false;

    private Button loadCS;
    private Button loadLS;
    private Button saveLS;
    private Button deleteCS;
    private Button startNG;

    System.DateTime localeSaveCreationDate;
    string cloudSaveCreationDate;
    string cloudSaveTeam;
    string cloudSaveGameDate;
    private int cloudSaveVersion;
    /// <summary>
    /// Counted up by OnUploadComplete and compared with DataManager's upload file count; DoUpload
    /// resets it.
    /// </summary>
    private int filesUploaded;

    public enum LoadSaveState {
        none,
        loading,
        saving,
        refreshing
    };

    private LoadSaveState currentState = LoadSaveState.none;
    private float timeInState = 0.0f;
    private bool localButtonsSetUp;
    private bool cloudButtonsSetUp;
    /// <summary>
    /// Number of OnCloudSaveExists calls since BringIn; the cloud save only counts as available
    /// once this reaches the upload file count.
    /// </summary>
    private int cloudSaveFilesFound;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Only a call from the panel manager resets state and starts new checks.
        if (calledByManager)
        {
            errorText.gameObject.SetActive(false);
            currentState = LoadSaveState.none;
            titleText.text = ScriptLocalization.CheckingSaveFiles;

            FirebaseAuth auth = DataManager.Instance.GetFirebaseAuth();
            if (auth.CurrentUser != null)
            {        
                signedIn = true;
            }
            else
            {
                signedIn = false;
            }
            cloudResultReturned = false;
            cloudSaveAvailable = false;
            localResultReturned = false;
            localSaveAvailable = false;
            // Assumed reachable until OnNoInternetConnection says otherwise.
            internetAvailable = true;
            buttonsSetUp = false;
            loadCloudSaveBtn.SetActive(false);
            loadLocalSaveBtn.SetActive(false);
            saveLocalToCloudBtn.SetActive(false);
            startNewGameBtn.SetActive(true);
            saveGameSlate.SetActive(false);
            cloudGameSlate.SetActive(false);
            cloudSaveCreationDate = string.Empty;
            cloudSaveTeam = string.Empty;
            cloudSaveGameDate = string.Empty;
            localButtonsSetUp = false;
            cloudButtonsSetUp = false;
            overrideTitleMsg = string.Empty;
            cloudSaveFilesFound = 0;

            // EnableButtons skips any of these cached components that are still null.
            loadCS = loadCloudSaveBtn.GetComponent<Button>();
            loadLS = loadLocalSaveBtn.GetComponent<Button>();
            saveLS = saveLocalToCloudBtn.GetComponent<Button>();
            deleteCS = deleteCloudSaveBtn.GetComponent<Button>();
            startNG = startNewGameBtn.GetComponent<Button>();

            EnableButtons(true);

            // Every listed file reports to the same two callbacks: each found file raises
            // cloudSaveFilesFound, while any single missing file marks the cloud check finished
            // with no save.
            if (signedIn)
            {
                CheckInternetConnection(OnNoInternetConnection);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "UserBinary.csd", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "StaffBinary.csd", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "ClubsBinary.csd", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "PlayerBinary.csd", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "FixturesBinary.csd", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "StaffTransfers.txt", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "PlayerTransfers.txt", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "Mailbox.txt", DataManager.FileType.SaveGame);
                DataManager.Instance.DoesCloudSaveExist(OnCloudSaveExists, OnCloudSaveDoesntExist,
                    "TickerMessage.txt", DataManager.FileType.SaveGame);
            }
            else
            {
                // Without a signed-in user the cloud check counts as finished with nothing found,
                // so Update can settle the cloud buttons at once.
                cloudResultReturned = true;
                cloudSaveAvailable = false;
            }

            // On a forced restart the local checks are never started, so localResultReturned stays
            // false and Update does not set up the local buttons.
            if (forceRestart == true) {
                forceRestart = false;
                OnStartNewGameWithoutWarning();
            } else {
                DataManager.Instance.DoesLocalSaveExist(OnLocalSaveExists, OnLocalSaveDoesntExist);
                DataManager.Instance.DoesLocalBinarySaveExist(OnLocalBinarySaveExists, OnLocalBinarySaveDoesntExist);
            }
        }
    }

    public void CheckInternetConnection (Callback OnNotConnected) {
        // When Unity already reports no network the callback runs immediately; otherwise a web
        // request decides.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            OnNotConnected();
        } else {
            StartCoroutine (CheckInternetConnectionViaWeb (OnNotConnected));
        }
    }

    private IEnumerator CheckInternetConnectionViaWeb (Callback OnNotConnected) {
        WWW www = new WWW("https://connectivity-check.example/status");

        while (www.isDone == false) {
            yield return www;
        }

        // The callback fires only when the finished request downloaded no bytes; a successful
        // response invokes nothing.
        if (www == null || (www.isDone && www.bytesDownloaded == 0)) {
            OnNotConnected();
        }
    }

    /// <summary>
    /// saveInfo holds, by position, the creation date, team, game date and version. Null or empty
    /// entries keep the earlier value, so with nine files checked the last call to supply a field
    /// wins; a version that fails to parse becomes 0, since int.TryParse writes 0 on failure.
    /// </summary>
    public void OnCloudSaveExists (string[] saveInfo) {
        if (saveInfo != null) {
            if (saveInfo.Length > 0) {
                if (saveInfo[0] != null && saveInfo[0].Length > 0) {
                    cloudSaveCreationDate = saveInfo[0];
                }
            }
            if (saveInfo.Length > 1) {
                if (saveInfo[1] != null && saveInfo[1].Length > 0) {
                    cloudSaveTeam = saveInfo[1];
                }
            }
            if (saveInfo.Length > 2) {
                if (saveInfo[2] != null && saveInfo[2].Length > 0) {
                    cloudSaveGameDate = saveInfo[2];
                }
            }

            if (saveInfo.Length > 3) {
                if (saveInfo[3] != null && saveInfo[3].Length > 0) {
                    int.TryParse (saveInfo[3], out cloudSaveVersion);
                }
            }
        }

        cloudSaveFilesFound++;

        // Example: if GetNumUploadFiles returns 9, only the ninth found file marks the cloud save
        // available.
        if (cloudSaveFilesFound == DataManager.Instance.GetNumUploadFiles()) {
            cloudResultReturned = true;
            cloudSaveAvailable = true;
        }
        UpdateCloudSaveText ();
    }

    public void OnCloudSaveDoesntExist () {
        cloudResultReturned = true;
        cloudSaveAvailable = false;
    }

    public void OnNoInternetConnection () {
        cloudResultReturned = true;
        cloudSaveAvailable = false;
        internetAvailable = false;
    }

    public void OnLocalSaveExists (System.DateTime creationDate) {
        localeSaveCreationDate = creationDate;
        localResultReturned = true;
        localSaveAvailable = true;
    }

    public void OnLocalSaveDoesntExist () {
        localResultReturned = true;
        localSaveAvailable = false;
    }

    public void OnLocalBinarySaveExists () {
        localBinaryResultReturned = true;
        localBinarySaveAvailable = true;
    }

    public void OnLocalBinarySaveDoesntExist () {
        localBinaryResultReturned = true;
        localBinarySaveAvailable = false;
    }

    public override void Update()
    {
        base.Update();

        // The local buttons wait for both local checks, but only the non-binary save shows the
        // slate and load button.
        if (!localButtonsSetUp && localResultReturned && localBinaryResultReturned) {
            if (localSaveAvailable) {
                ShowSaveGameSlate ();
                loadLocalSaveBtn.SetActive (true);
                if (!startNewGameBtn.activeSelf) {
                    startNewGameBtn.SetActive(true);
                }
            }
            localButtonsSetUp = true;
        }

        if (!cloudButtonsSetUp && cloudResultReturned) {
            if (cloudSaveAvailable) {
                ShowCloudSaveGameSlate();
                loadCloudSaveBtn.SetActive (true);
                if (!startNewGameBtn.activeSelf) {
                    startNewGameBtn.SetActive(true);
                }
            }
            cloudButtonsSetUp = true;
            // Clears the checking message once the cloud answer is in, unless a loading or saving
            // title is showing.
            if (currentState == LoadSaveState.none) {
                titleText.text = string.Empty;
            }
        }

        // Rechecked every frame until shown: it needs a local save plus either an existing cloud
        // save or a signed-in user with internet and a binary local save.
        if (!saveLocalToCloudBtn.activeSelf) {
            if (localSaveAvailable) {
                if (cloudSaveAvailable || (signedIn && internetAvailable && localBinarySaveAvailable)) {
                    saveLocalToCloudBtn.SetActive (true);
                }
            }
        }

        switch (currentState) {
            case LoadSaveState.loading:
                // The override replaces the animation, and timeInState does not advance while it
                // is set.
                if (overrideTitleMsg != null && overrideTitleMsg != string.Empty) {
                    titleText.text = overrideTitleMsg;
                } else {
                    timeInState += Time.deltaTime;

                    // numDots steps every half second through 0 to 3: at 1.2 s it is 2, and at 2.1
                    // s it wraps to 0. The same number of dots goes before the word inside a fully
                    // transparent color tag and after it in the title's own color.
                    int numDots = (int)(timeInState / 0.5f) % 4;
                    titleText.text = "<color=#00000000>";
                    for (int i = 0; i < numDots; ++i) {
                        titleText.text += ".";
                    }
                    titleText.text += "</color>";
                    titleText.text += "<color=#";
                    titleText.text += Utils.ColorToHex(titleText.color);
                    titleText.text += ">";
                    titleText.text += ScriptLocalization.LoadingPlain;
                    for (int i = 0; i < numDots; ++i) {
                        titleText.text += ".";
                    }
                    titleText.text += "</color>";
                }
                break;
            case LoadSaveState.saving:
                {
                    timeInState += Time.deltaTime;
                    
                    int numDots = (int)(timeInState / 0.5f) % 4;
                    titleText.text = "<color=#00000000>";
                    for (int i = 0; i < numDots; ++i) {
                        titleText.text += ".";
                    }
                    titleText.text += "</color>";
                    titleText.text += "<color=#";
                    titleText.text += Utils.ColorToHex(titleText.color);
                    titleText.text += ">";
                    titleText.text += ScriptLocalization.SavingGamePlain;
                    for (int i = 0; i < numDots; ++i) {
                        titleText.text += ".";
                    }
                    titleText.text += "</color>";
                }
                break;
            case LoadSaveState.refreshing:
                // OnDeleteComplete only sets this state, so the dismiss and bring-in happen here
                // on a later frame; the state is reset first so this runs once.
                currentState = LoadSaveState.none;
                Dismiss();
                BringIn();
                break;
        }
    }

    public void ShowSaveGameSlate()
    {
        saveGameSlate.SetActive(true);

        if (currentClub != null)
        {
            // Club and game date come from PlayerPrefs with empty defaults, so a missing entry
            // still shows the " - " separator.
            currentClub.text = PlayerPrefs.GetString(DataManager.localSaveClubPref, "") + " - " + PlayerPrefs.GetString(DataManager.localSaveGameDatePref, "");
        }

        if (saveDate != null)
        {
            // Set earlier by OnLocalSaveExists.
            saveDate.text = localeSaveCreationDate.ToShortDateString();
        }
    }

    public void ShowCloudSaveGameSlate()
    {
        cloudGameSlate.SetActive(true);

        UpdateCloudSaveText ();
    }

    public void UpdateCloudSaveText () {
        // Comparing with null uses Unity's object equality, which is true for a destroyed object,
        // so a call that reaches a destroyed or inactive panel changes nothing.
        if (this != null && gameObject != null) {
            if (gameObject.activeSelf == true) {
                if (cloudCurrentClub != null) {
                    // Without a game date only the team is shown, so no separator is added.
                    if (cloudSaveGameDate != string.Empty) {
                        cloudCurrentClub.text = cloudSaveTeam + " - " + cloudSaveGameDate;
                    } else {
                        cloudCurrentClub.text = cloudSaveTeam;
                    }
                }

                if (cloudSaveDate != null) {
                    cloudSaveDate.text = cloudSaveCreationDate;
                }
            }
        }
    }

    public void OnLoadCloudSave()
    {
        EnableButtons(false);
        // The first argument is false here and true in OnLoadLocalSave; the version passed is the
        // one read in OnCloudSaveExists.
        DataManager.Instance.PostLogin(false, cloudSaveVersion);
        ShowLoading();
    }

    public void OnDeleteCloudSave()
    {
        EnableButtons(false);
        // OnDeleteComplete puts Update into the refreshing state, which dismisses the panel and
        // brings it back in.
        DataManager.Instance.FireBaseDeleteGameSaveFiles(OnDeleteComplete);
    }

    public void OnLoadLocalSave()
    {
        EnableButtons(false);
        DataManager.Instance.PostLogin(true, DataManager.Instance.GetSaveVersion());
        ShowLoading();
    }

    public void OnSaveLocalSaveToCloud()
    {
        EnableButtons(false);
        // The upload starts only from DoUpload, the delete callback, so it begins after the delete
        // call reports back.
        DataManager.Instance.FireBaseDeleteGameSaveFiles(DoUpload);
        ShowSaving();
    }

    public void DoUpload () {
        // Reset before the upload so OnUploadComplete counts only this run's files.
        filesUploaded = 0;
        DataManager.Instance.FireBaseUploadToCloud(OnUploadComplete, OnUploadFailed);
    }
    
    public void OnStartNewGame()
    {
        if (newGameWarning != null)
        {
            newGameWarning.BringIn();
        }
    }

    public void OnStartNewGameWithoutWarning() {
        // A value of -1 marks a missing key. Values present before DataManager.Restart are written
        // back after it; keys that were absent are not created.
        int backedUpCoins = PlayerPrefs.GetInt("BackedUpCoins", -1);
        float backedUpClubRep = PlayerPrefs.GetFloat("BackedUpRep", -1.0f);

        DataManager.Restart(true);

        if (backedUpCoins >= 0) {
            PlayerPrefs.SetInt ("BackedUpCoins", backedUpCoins);
        }
        if (backedUpClubRep >= 0.0f) {
            PlayerPrefs.SetFloat ("BackedUpRep", backedUpClubRep);
        }

        Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
        // Continues straight into the local load path, which disables the buttons and shows the
        // loading title.
        OnLoadLocalSave ();
    }

    private void EnableButtons(bool enable)
    {
        if (loadCS != null)
        {
            loadCS.interactable = enable;
        }
        if (loadLS != null)
        {
            loadLS.interactable = enable;
        }
        if (saveLS != null)
        {
            saveLS.interactable = enable;
        }
        if (deleteCS != null)
        {
            deleteCS.interactable = enable;
        }
        if (startNG != null)
        {
            startNG.interactable = enable;
        }
    }

    public void OnUploadComplete() {
        filesUploaded++;
        
        // Example: if GetNumUploadFiles returns 9, only the ninth success finishes the upload;
        // OnUploadFailed calls do not count.
        if (filesUploaded == DataManager.Instance.GetNumUploadFiles()) {
            OnAllUploadComplete();
        }
    }

    public void OnAllUploadComplete() {
        currentState = LoadSaveState.none;
        titleText.text = ScriptLocalization.CloudSaveUploadSuccessful;
        if (errorText != null)
        {
            errorText.gameObject.SetActive(false);
        }
        EnableButtons(true);
        if (saveLS != null)
        {
            saveLS.interactable = true;
        }

        // Later cloud loads then pass the local save version to PostLogin.
        cloudSaveVersion = DataManager.Instance.GetSaveVersion ();
        //need to update the cloud save to be a copy of hte local save, which may have happened at login
        UpdateCloudSlate();
    }

    /// <summary>
    /// Fills the cloud slate from the local save's PlayerPrefs and today's date instead of querying
    /// the cloud again, and marks the cloud buttons set up so Update leaves them alone.
    /// </summary>
    private void UpdateCloudSlate() {
        cloudGameSlate.SetActive(true);

        cloudSaveTeam = PlayerPrefs.GetString(DataManager.localSaveClubPref, "");
		cloudSaveGameDate = PlayerPrefs.GetString (DataManager.localSaveGameDatePref, "");
        cloudSaveCreationDate = System.DateTime.Today.ToShortDateString();
        UpdateCloudSaveText();

        loadCloudSaveBtn.SetActive(true);
        cloudButtonsSetUp = true;
    }

    public void OnUploadFailed(string errorMsg)
    {
        // ShowError also resets the state to none, so the saving animation stops overwriting the
        // message.
        ShowError(errorMsg);
        EnableButtons(true);
        if (saveLS != null)
        {
            saveLS.interactable = true;
        }
    }

    public void OnDeleteComplete()
    {
        currentState = LoadSaveState.refreshing;
    }

    private void ShowLoading()
    {
        titleText.text = ScriptLocalization.LoadingPlain;
        currentState = LoadSaveState.loading;
        // Restarting the timer makes the dot animation begin with no dots.
        timeInState = 0.0f;
    }

    private void ShowSaving()
    {
        titleText.text = ScriptLocalization.SavingGamePlain;
        currentState = LoadSaveState.saving;
        timeInState = 0.0f;
    }

    private void ShowError(string errorMsg)
    {
        titleText.text = errorMsg;
        // Leaving the loading or saving state keeps Update from replacing the error text.
        currentState = LoadSaveState.none;
        timeInState = 0.0f;
    }
}
