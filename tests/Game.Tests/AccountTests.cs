/*
 * These tests play the game through HostGame.Run, which takes text commands such as new, open,
 * press, set, show, save, load and advance and returns a status string that the assertions search
 * for titles and messages. After the commands, each test reads the game's state directly:
 * PlayerPrefs, the FirebaseAuth default instance, files under Application.persistentDataPath,
 * singletons such as DataManager and GameController, and screens fetched through Host.Screens.
 * Some tests edit a screen's fields between commands, then press a button so the handler reads the
 * edited values. PlayerPrefs and the sign-in instance are process-wide, so tests that depend on
 * them reset them before acting, for example with SignedOut or by setting a pref to 0.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Firebase.Auth;
using UnityEngine;
using Xunit;

// Accounts and saves, settings, the return notifications and the names editor, through the host's commands.
public class AccountTests
{
    /// <summary>
    /// Passed to "new" to start a game, and matched against the hub title "Game Hub | " + Club in
    /// returned statuses, so both must use the same name.
    /// </summary>
    const string Club = "Sallormar Rovers";

    // a device nobody has signed in on yet (the sign-in service keeps its user for the process)
    static void SignedOut()
    {
        typeof(FirebaseAuth).GetField("s_defaultInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>
    /// Returns the screen registered for T so a test can set its inputs before a press. The cast
    /// throws InvalidCastException if the registered screen is not a T.
    /// </summary>
    static T Screen<T>() where T : BasePanel
    {
        return (T)Host.Screens.GetScreen(typeof(T));
    }

    [Fact]
    public void LoggingInWithGoogleSignsInAndRemembersTheWay()
    {
        HostGame.Run("new " + Club);
        SignedOut();

        // The press signs in only because SignedOut left no current user. Afterwards the pref
        // holds the sign-in way, stored as an int.
        HostGame.Run("open LoginPanel", "press LoginPanel LoginWGooglePressed");

        Assert.NotNull(FirebaseAuth.DefaultInstance.CurrentUser);
        Assert.Equal(LoginPanel.SignInType.Google, (LoginPanel.SignInType)PlayerPrefs.GetInt(LoginPanel.LastLoginPref, 0));
        Assert.Contains("LoginPanel is not showing", HostGame.Run("show LoginPanel"));   // in the hub the login just closes
    }

    [Fact]
    public void AnEmailAccountIsCreatedOnlyWithMatchingPasswordsAndRememberedAsEmail()
    {
        HostGame.Run("new " + Club);
        SignedOut();
        // Zeroes the remembered way, so the Email value read at the end can only come from this
        // account creation.
        PlayerPrefs.SetInt(LoginPanel.LastLoginPref, 0);
        HostGame.Run("open CreateAccountPanel");
        CreateAccountPanel panel = Screen<CreateAccountPanel>();
        panel.inputEmail.text = "manager@club.example";
        panel.inputPassword.text = "secret123";
        // The retyped password differs from the password in its last character, so the first press
        // must fail.
        panel.inputRetypePassword.text = "secret124";

        // A mismatch leaves the user signed out and shows the error text.
        HostGame.Run("press CreateAccountPanel CreateAccountPressed");
        Assert.Null(FirebaseAuth.DefaultInstance.CurrentUser);
        Assert.True(panel.errorMsg.gameObject.activeSelf);

        // Once the two passwords match, the same press creates and signs in the account and stores
        // its e-mail under SignInNamePref.
        panel.inputRetypePassword.text = "secret123";
        HostGame.Run("press CreateAccountPanel CreateAccountPressed");
        Assert.NotNull(FirebaseAuth.DefaultInstance.CurrentUser);
        Assert.Equal("manager@club.example", PlayerPrefs.GetString(LoginPanel.SignInNamePref));
        // written as LoginMethod.EMAIL, read back by the login screen as its own e-mail sign-in
        Assert.Equal(LoginPanel.SignInType.Email, (LoginPanel.SignInType)PlayerPrefs.GetInt(LoginPanel.LastLoginPref, 0));
    }

    [Fact]
    public void ACloudSaveIsUploadedAndLoadedBackWhole()
    {
        Assert.Contains("Game Hub | " + Club, HostGame.Run("new " + Club));
        // The save runs before signing in, so the local files exist when OnSaveLocalSaveToCloud
        // copies them up.
        HostGame.Run("save");
        SignedOut();
        HostGame.Run("open LoginPanel", "press LoginPanel LoginWFacebookPressed", "open LoadSaveGamePanel",
            "press LoadSaveGamePanel OnSaveLocalSaveToCloud");
        Assert.Contains("Your game has been saved to the cloud.", HostGame.Run("show LoadSaveGamePanel"));

        // The cloud folder is FIREBASE_STORAGE_PATH/saves/<user id>. If the variable is unset,
        // GetEnvironmentVariable gives null and Path.Combine throws ArgumentNullException.
        string cloud = Path.Combine(System.Environment.GetEnvironmentVariable("FIREBASE_STORAGE_PATH"), "saves", FirebaseAuth.DefaultInstance.CurrentUser.UserId);
        // The five save files must match byte for byte between the local copy and the uploaded
        // copy.
        foreach (string file in new[] { "UserBinary.csd", "ClubsBinary.csd", "PlayerBinary.csd", "Mailbox.txt", "TickerMessage.txt" })
        {
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file)), File.ReadAllBytes(Path.Combine(cloud, file)));
        }

        // another game saved over the local one, then the cloud save loaded
        HostGame.Run("new Serlanlan Rovers", "save", "open LoadSaveGamePanel");
        // The local save now belongs to Serlanlan Rovers, so the hub title naming Club can only
        // come from the cloud copy.
        string status = HostGame.Run("press LoadSaveGamePanel OnLoadCloudSave");
        Assert.Contains("Game Hub | " + Club, status);

        HostGame.Run("open LoadSaveGamePanel", "press LoadSaveGamePanel OnDeleteCloudSave");
        // Deleting empties the folder but leaves it in place; a missing folder would make GetFiles
        // throw DirectoryNotFoundException.
        Assert.Empty(Directory.GetFiles(cloud));
    }

    [Fact]
    public void StartingANewGameFromTheLoadScreenWarnsFirst()
    {
        // The load screen's new-game button opens the warning first and does not replace the game.
        HostGame.Run("new " + Club, "advance", "open LoadSaveGamePanel", "press LoadSaveGamePanel OnStartNewGame");
        Assert.Contains("Starting a new game will replace your saved game", HostGame.Run("show StartNewGameWarning"));

        // Cancelling closes the warning and keeps the current club, which the next assertion
        // checks by name.
        HostGame.Run("press StartNewGameWarning OnCancel");
        Assert.Equal(Club, GameController.Instance.GetMyClub().ClubName);

        // The second attempt is confirmed, and the status shows the user-creation screen.
        HostGame.Run("press LoadSaveGamePanel OnStartNewGame");
        Assert.Contains("User Creation", HostGame.Run("press StartNewGameWarning OnStartNewGame"));
    }

    [Fact]
    public void RestartingFromTheOptionsAsksThenStartsAgain()
    {
        HostGame.Run("new " + Club, "open OptionsPanel", "press OptionsPanel RestartGame");
        Assert.Contains("Are you sure you want to restart?", HostGame.Run("show SimpleQuestionPopUp"));

        // The second button of the question pop-up confirms. The game returns to Startup and sets
        // Restart.preserveRep.
        Assert.Contains("Startup", HostGame.Run("press SimpleQuestionPopUp OnOkay2"));
        Assert.True(Restart.preserveRep);
        // the load screen then goes straight on to a new game
        Assert.Contains("User Creation", HostGame.Run("open LoadSaveGamePanel"));
    }

    [Fact]
    public void TheRollbackFindsTheBackedUpSave()
    {
        // The save comes first so there is a backed-up save to find. The rollback is then recorded
        // as used in the RollbackUsed pref.
        HostGame.Run("new " + Club, "save", "open OptionsPanel", "press OptionsPanel RollbackGame");
        Assert.Contains("Save Data Located!", HostGame.Run("show WarningsPopUp"));
        Assert.Equal(1, PlayerPrefs.GetInt("RollbackUsed", 0));
    }

    [Fact]
    public void SettingsChangeAudioCountryAndLanguage()
    {
        HostGame.Run("new " + Club, "open SettingsPanel");
        SettingsPanel settings = Screen<SettingsPanel>();
        // The test flips the toggle itself, because OnChangeAudio reads the toggle's current
        // state.
        bool audioWas = settings.audioToggle.isOn;

        settings.audioToggle.isOn = !audioWas;
        // Country index 3 of the dropdown is the one that gives Italy. Dismiss closes the panel,
        // and the choice reaches both the panel's getter and the current user.
        HostGame.Run("press SettingsPanel OnChangeAudio", "press SettingsPanel OnChangePrefferedCountry 3", "press SettingsPanel Dismiss");

        // The read defaults to -1, so a pref that was never written matches neither 0 nor 1 and
        // fails the check.
        Assert.Equal(audioWas ? 0 : 1, PlayerPrefs.GetInt("playAudio", -1));
        Assert.Equal(Country.Italy, settings.GetSetPrefferedCountry());
        Assert.Equal(Country.Italy, DataManager.Instance.CurrentUser.prefCountry);

        // French is chosen and kept; the language source has only English, which is shown
        HostGame.Run("open SettingsPanel", "press SettingsPanel OnChangeLanguage 2");
        Assert.Equal("fr-FR", PlayerPrefs.GetString("prefLanguage"));
        Assert.Equal("Start New Game", I2.Loc.ScriptLocalization.Start_New_Game);
        // Sets language index 0, so the game is not left on French.
        HostGame.Run("press SettingsPanel OnChangeLanguage 0");
    }

    [Fact]
    public void LeavingTheAppSchedulesTheReturnAndTheBonusIsPaidOnComingBack()
    {
        HostGame.Run("new " + Club, "save", "load");
        // Pausing stands for the app going to the background. It schedules three return
        // notifications, one per slot, whose types go in LastNotificationType0..2.
        PlayerLoop.Pause(true);
        int[] types = Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("LastNotificationType" + i, 0)).ToArray();
        // InRange is inclusive, so each stored type lies between ReturnLong1 and ReturnIncident.
        Assert.All(types, t => Assert.InRange(t, (int)NotificationManager.CSDNotificationType.ReturnLong1, (int)NotificationManager.CSDNotificationType.ReturnIncident));

        // coming back before the notifications are due pays nothing
        PlayerLoop.Pause(false);
        Assert.False(RewardsList.IsPendingReward());

        // coming back after they are due pays the return bonus if one of them was the bonus
        PlayerLoop.Pause(true);
        // The types are read again because this second pause schedules a fresh set.
        types = Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("LastNotificationType" + i, 0)).ToArray();
        for (int i = 0; i < 3; i++)
        {
            // Each due date is written as yesterday, in DataManager.DateCulture, the culture the
            // game reads it back with. This makes all three notifications due on resume.
            PlayerPrefs.SetString("LastNotificationDate" + i, System.DateTime.Now.AddDays(-1).ToString(DataManager.DateCulture));
        }
        PlayerLoop.Pause(false);
        bool bonusDue = types.Contains((int)NotificationManager.CSDNotificationType.ReturnBonus);
        Reward next = RewardsList.GetNextEntry();
        // A ReturnBonus reward waits next exactly when one of the three slots held the bonus type.
        // Either way, all three type slots are cleared to 0.
        Assert.Equal(bonusDue, next != null && next.rewardtype == Reward.RewardType.ReturnBonus);
        Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(0, PlayerPrefs.GetInt("LastNotificationType" + i, 0)));
    }

    [Fact]
    public void QuittingTheHubKeepsTheReturnNotificationsAndTheLoginWayAndALaterStartPaysTheBonus()
    {
        HostGame.Run("new " + Club);
        SignedOut();
        HostGame.Run("open LoginPanel", "press LoginPanel LoginWTwitterPressed");
        // Clears the scheduled list, so the count after the quit holds only what the quit
        // scheduled.
        PartaGames.Android.LocalNotificationUnity.Scheduled.Clear();
        PlayerLoop.Quit();   // the host's quit

        Assert.Equal(15, PartaGames.Android.LocalNotificationUnity.Scheduled.Count);
        // The quit writes PlayerPrefs to PlayerPrefs.json, which still holds the notification
        // dates and the remembered login way.
        string kept = File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"));
        Assert.Contains("LastNotificationDate2", kept);
        Assert.Contains(LoginPanel.LastLoginPref, kept);

        // started again after the bonus notification's date: the game's start pays the bonus
        PlayerPrefs.SetInt("LastNotificationType0", (int)NotificationManager.CSDNotificationType.ReturnBonus);
        PlayerPrefs.SetString("LastNotificationDate0", System.DateTime.Now.AddDays(-1).ToString(DataManager.DateCulture));
        // Saving and then loading goes through the game's start, which pays due return bonuses.
        string shown = HostGame.Run("save", "load", "show RewardsPopUp");
        Reward next = RewardsList.GetNextEntry();
        Assert.True(shown.Contains(Reward.GetRewardAmount(Reward.RewardType.ReturnBonus).ToString()) || (next != null && next.rewardtype == Reward.RewardType.ReturnBonus), shown);   // shown, or waiting behind another pop-up

        // and signs in the way it did before
        SignedOut();
        // Only the login screen is opened, with no button pressed. The remembered Twitter way
        // signs the user in again on its own.
        HostGame.Run("open LoginPanel");
        Assert.NotNull(FirebaseAuth.DefaultInstance.CurrentUser);
    }

    [Fact]
    public void TheNamesAreExportedToTheCloudAndImportedBack()
    {
        HostGame.Run("new " + Club, "open LoginPanel", "press LoginPanel LoginWTwitterPressed", "open EditorExport");
        // The export is stored in the cloud under this name, and the import list shows the entry
        // by it.
        Screen<EditorExport>().inputField.text = "My names";
        HostGame.Run("press EditorExport OnExport");

        // The variable holds the club's name before the change. The import must bring that name
        // back in place of "Renamed Town".
        string renamed = GameController.Instance.GetMyClub().ClubName;
        GameController.Instance.GetMyClub().ClubName = "Renamed Town";
        HostGame.Run("open EditorImport");
        Assert.Contains("My names", HostGame.Run("show ImportEntry"));
        HostGame.Run("press ImportEntry OnImport");
        Assert.Equal(renamed, GameController.Instance.GetMyClub().ClubName);
    }

    [Fact]
    public void ACustomClubIsNamedColouredAndTaken()
    {
        // A new game is started from the load screen and the club is built in the creation panel:
        // names, badge 3, country index 2, and primary green set to 1. UpdatePrimary takes the
        // colour fields, and each Apply commits the current step.
        HostGame.Run("new " + Club, "open LoadSaveGamePanel", "press LoadSaveGamePanel OnStartNewGame", "press StartNewGameWarning OnStartNewGame",
            "open ClubCreation_Panel", "set ClubCreation_Panel _clubName Foo Town", "set ClubCreation_Panel _stadiumName Foo Park", "press ClubCreation_Panel Apply",
            "press ClubCreation_Panel SetBadge 3", "press ClubCreation_Panel SetCountry 2", "set ClubCreation_Panel _primaryGreen 1", "press ClubCreation_Panel UpdatePrimary",
            "press ClubCreation_Panel Apply");

        // Picking landscape finishes the creation and opens the hub of the new club.
        Assert.Contains("Game Hub | Foo Town", HostGame.Run("press OrientationSelectPanel OnLandscape"));
        Club club = GameController.Instance.GetMyClub();
        Assert.True(club.IsCustomClub());
        Assert.Equal(Country.France, club.Country);
        Assert.Equal("Foo Park", club.Ground);
        // With green at 1, the expected primary is (1, 1, 0): red starts at 1 and blue at 0 in the
        // panel, and only green was changed.
        Assert.Equal(Utils.ColorToHex(new Color(1, 1, 0)), club.Color1);
        Assert.Equal(3, DataManager.Instance.CurrentUser.clubBadge);
    }

    [Fact]
    public void TheEditorRenamesACompetitionAClubAndAPlayer()
    {
        // A name typed into the text pop-up is committed by OnEndEdit. The competition entry then
        // shows the new name.
        HostGame.Run("new " + Club, "open EditorMain", "press CompetitionEntry#1 OnEditName", "set TextEntryPopUp inputField Super League", "press TextEntryPopUp OnEndEdit");
        Assert.Contains("Super League", HostGame.Run("show CompetitionEntry"));

        HostGame.Run("press CompetitionEntry#1 OnViewLeague", "press LeagueEntry#3 OnEditName", "set TextEntryPopUp inputField Renamed Town", "press TextEntryPopUp OnEndEdit");
        Assert.Contains("Renamed Town", HostGame.Run("show CompetitionDisplay_Panel"));

        // The squad list is opened again after the edit so its rows are rebuilt with the new name
        // before show reads them.
        HostGame.Run("open SquadList_Panel", "press SquadDisplayPanel_Entry#1 OnEditName", "set TextEntryPopUp inputField A. Newname", "press TextEntryPopUp OnEndEdit",
            "open SquadList_Panel");
        Assert.Contains("A. Newname", HostGame.Run("show SquadDisplayPanel_Entry"));
    }

    [Fact]
    public void TheOrientationButtonReloadsTheHubTheOtherWayRound()
    {
        HostGame.Run("new " + Club);
        // The button is built on a fresh GameObject. Each ChangeOrientation call swaps the hub
        // between landscape and the "Game Hub Port" layout.
        CommonButtonFunctions button = new GameObject("Orientation").AddComponent<CommonButtonFunctions>();   // the button as the hub carries it

        button.ChangeOrientation();
        Assert.Contains("Game Hub Port | " + Club, HostGame.Run("show"));
        Assert.False(DataManager.IsLandscape());

        button.ChangeOrientation();
        Assert.Contains("Game Hub | " + Club, HostGame.Run("show"));
    }

    [Fact]
    public void TheDailyBonusIsPaidOnTheFirstVisitOfANewDay()
    {
        HostGame.Run("new " + Club);
        User me = DataManager.Instance.CurrentUser;
        // Marking the daily bonus as started makes this visit count as a later day's visit.
        me.DailyBonusStarted = true;   // the first day's bonus came as a ticker message
        // LastLogOn is written with the default ToString, in the current culture, not in
        // DataManager.DateCulture. Dating it yesterday makes this the first visit of a new day.
        PlayerPrefs.SetString("LastLogOn", System.DateTime.Now.AddDays(-1).ToString());
        int coins = me.GetCoinBalance();

        HostGame.Run("open HomeScreen_Panel", "press Newspaper OnDismiss");   // the new manager's headline comes first
        Assert.Contains("Daily reward", HostGame.Run("show RewardsPopUp"));
        HostGame.Run("press RewardsPopUp OnClaimReward");
        // Claiming the reward adds exactly the Daily reward amount to the balance taken before the
        // visit.
        Assert.Equal(coins + Reward.GetRewardAmount(Reward.RewardType.Daily), me.GetCoinBalance());
    }
}
