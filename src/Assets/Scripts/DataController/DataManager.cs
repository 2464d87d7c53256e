/*
 * Keeps one persistent copy of the game world (clubs, players, staff, user) and moves it between
 * memory, the local save folder and a per-user cloud folder. After login, PostLogin runs a
 * coroutine that can first download the nine save files, then chooses a load, a new game or the
 * corrupt-data panel depending on which record files exist. LoadGame and NewGame each reset every
 * static manager first, rebuild the lists, initialise clubs in two passes and then switch to the
 * Loading scene. SaveGame copies the previous save into Backup before overwriting it, so Rollback
 * can restore it. The cloud methods report back only through callbacks, so callers must count
 * completions themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Firebase;
using Firebase.Auth;
using Firebase.Storage;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the world (clubs, players, staff and the user), starts a new game or loads a saved one,
/// and reads and writes the save files locally and in the cloud.
/// Lives on the GameObject "DataManager" of the Startup scene and is kept across scenes.
/// </summary>
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake on the first copy and cleared by OnDestroy, so it is null before Awake runs and
    /// after that copy is destroyed.
    /// </summary>
    public static DataManager Instance;

    /// <summary>
    /// Has one member, so GetCloudFolder's switch only needs its default branch.
    /// </summary>
    public enum FileType
    {
        SaveGame
    }

    //version of the save data, compared as int when deserializing; the newest is the one written now.
    //7 is the player match ratings (read as a literal by Player.Deserialize)
    public enum SaveVersion
    {
        /// <summary>
        /// 7 has no member here, so CurrentSaveVersion, which takes the largest member, returns 9
        /// (AddTrainingIntensity).
        /// </summary>
        SupportMultipleAchievments = 4,
        SupportMultipleSeasonCompetitions = 5,
        AddNewUnemploymentRules = 6,
        AddMultipleClubMode = 8,
        AddTrainingIntensity = 9
    }

    /// <summary>
    /// A fixed culture makes the saved date text independent of the device's regional settings.
    /// </summary>
    public static readonly CultureInfo DateCulture = new CultureInfo("en-US");

    public const string localSaveClubPref = "LocalSaveClub";
    public const string localSaveGameDatePref = "LocalSaveGameDate";
    public const string descriptionMetaName = "Description";

    /// <summary>
    /// Holds the save version of the local files; GetSaveVersion reads it, and it is written after
    /// a cloud download and after each SaveGame.
    /// </summary>
    private const string localSaveVersionPref = "LocalSaveVersion";
    private const string landscapePref = "Landscape";
    private const string languagePref = "prefLanguage";

    //custom metadata of the cloud save files
    private const string saveCreatedMetaName = "SaveCreated";
    /// <summary>
    /// Filled from the local-save prefs at upload time, and read back in the same order as the
    /// array DoesCloudSaveExist passes on.
    /// </summary>
    private const string saveClubMetaName = "SaveClub";
    private const string saveGameDateMetaName = "SaveGameDate";
    private const string saveVersionMetaName = "SaveVersion";

    private const string userFile = "UserBinary.csd";
    private const string clubsFile = "ClubsBinary.csd";
    private const string playersFile = "PlayerBinary.csd";
    private const string staffFile = "StaffBinary.csd";
    private const string fixturesFile = "FixturesBinary.csd";
    private const string backupFolder = "Backup";
    private const string cloudSaveFolder = "saves";
    private const string datapackFolder = "datapacks";
    /// <summary>
    /// 1 &lt;&lt; 20 is 1,048,576, so the download limit is 20 × 1,048,576 = 20,971,520 bytes for
    /// each file.
    /// </summary>
    private const long maxDownloadSize = (1 << 20) * 20;

    //the files of a save game, in the order of the load screen
    private static readonly string[] saveFiles = new string[] {
        userFile,
        staffFile,
        clubsFile,
        playersFile,
        fixturesFile,
        "StaffTransfers.txt",
        "PlayerTransfers.txt",
        "Mailbox.txt",
        "TickerMessage.txt"
    };

    //the record files, all present in a binary save
    private static readonly string[] binaryFiles = new string[] { userFile, staffFile, clubsFile, playersFile, fixturesFile };

    /// <summary>
    /// The first entry is the fallback when neither the saved preference nor the device culture
    /// matches any code.
    /// </summary>
    private static readonly string[] languageCodes = new string[] { "en-GB", "en-US", "fr-FR", "de-DE", "it-IT", "es", "pt", "nl", "tr", "ru" };

    /// <summary>
    /// Used only by NewGame; a loaded game takes its date from the saved user instead.
    /// </summary>
    private static readonly DateTime startDate = new DateTime(2018, 6, 7);

    /// <summary>
    /// LoadGame and NewGame replace these lists with new ones, so references to an old list do not
    /// see a later load.
    /// </summary>
    public List<Club> Clubs = new List<Club>();
    public List<Player> Players = new List<Player>();
    public List<Staff> Staff = new List<Staff>();
    public User CurrentUser;

    /// <summary>
    /// Can be assigned in the Inspector; ShowCorruptData searches the scene for it when it is
    /// empty.
    /// </summary>
    public CorruptData corruptDataPanel;

    /// <summary>
    /// True while PostLoginProcess runs; PostLogin ignores calls during that time so two loads
    /// never overlap.
    /// </summary>
    private bool _loading;

    void Awake()
    {
        // A later copy of this GameObject destroys itself and keeps the existing instance and its
        // loaded world.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // Marked to survive scene loads, so the world lists stay in memory when LoadGame or
        // NewGame switches to the Loading scene.
        Instance = this;
        DontDestroyOnLoad(gameObject);

        SetupLanguage();
    }

    void OnDestroy()
    {
        // The check keeps a destroyed duplicate from clearing the reference held by the surviving
        // copy.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #region settings

    public static bool IsLandscape()
    {
        // Defaults to 1, so a device with no stored choice counts as landscape.
        return PlayerPrefs.GetInt(landscapePref, 1) == 1;
    }

    public static void SwitchOrientation(bool landscape)
    {
        PlayerPrefs.SetInt(landscapePref, landscape ? 1 : 0);
        PlayerPrefs.Save();

        // The preference is saved first, so the choice persists even if setting the orientation
        // has no effect on the current platform.
        Screen.orientation = landscape ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
    }

    /// <summary>
    /// Applies the saved language, or the device's language the first time, and stores the choice
    /// </summary>
    public static void SetupLanguage()
    {
        string language = PlayerPrefs.GetString(languagePref, "");

        // Runs when nothing is stored yet or the stored code is not in the list. Example: a device
        // culture of "fr-CA" has no exact match, but its two-letter name "fr" matches the first
        // part of "fr-FR".
        if (!languageCodes.Contains(language))
        {
            CultureInfo device = CultureInfo.CurrentUICulture;
            language = languageCodes.FirstOrDefault(l => l == device.Name);
            if (language == null)
            {
                language = languageCodes.FirstOrDefault(l => l.Split('-')[0] == device.TwoLetterISOLanguageName);
            }
            if (language == null)
            {
                language = languageCodes[0];
            }
            // The chosen code is stored, so later launches skip the device lookup even if the
            // device language changes.
            PlayerPrefs.SetString(languagePref, language);
        }

        LocalizationManager.CurrentLanguageCode = language;
    }

    #endregion

    #region restart

    /// <summary>
    /// Ends the current game: deletes the local save and resets every manager.
    /// The coins are kept for the next game, the reputation only on a soft restart (backUpRep).
    /// </summary>
    public static void Restart(bool backUpRep)
    {
        // The backups are written only while a game is loaded; NewGame applies them to the next
        // user when their values are 0 or more.
        if (Instance != null && Instance.CurrentUser != null)
        {
            PlayerPrefs.SetInt("BackedUpCoins", Instance.CurrentUser.GetCoinBalance());
            if (backUpRep)
            {
                PlayerPrefs.SetFloat("BackedUpRep", Instance.CurrentUser.reputation);
            }
            else
            {
                // Deleting the key makes NewGame read its default of -1, so the new user keeps the
                // reputation User gives it.
                PlayerPrefs.DeleteKey("BackedUpRep");
            }
        }

        // Deletes only the local copies; cloud files and the Backup folder stay untouched.
        for (int i = 0; i < saveFiles.Length; i++)
        {
            string path = GetSavePath(saveFiles[i]);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        PlayerPrefs.DeleteKey(localSaveClubPref);
        PlayerPrefs.DeleteKey(localSaveGameDatePref);
        PlayerPrefs.DeleteKey(localSaveVersionPref);
        PlayerPrefs.DeleteKey("ForceLoss");
        PlayerPrefs.Save();

        // Runs after the files are deleted, so no manager can still be working with the old save
        // when the lists are cleared below.
        HardResetAll();

        if (Instance != null)
        {
            Instance.CurrentUser = null;
            Instance.Clubs.Clear();
            Instance.Players.Clear();
            Instance.Staff.Clear();
        }
    }

    private static void HardResetAll()
    {
        // Destroys the GameController object so GameController.Create in LoadGame or NewGame
        // starts from a fresh one.
        if (GameController.Instance != null)
        {
            Destroy(GameController.Instance.gameObject);
            GameController.Instance = null;
        }

        DateManager.HardReset();
        FixtureManager.HardReset();
        CompetitionManager.HardReset();
        MailManager.HardReset();
        TickerTapeList.HardReset();
        TransferMarket.HardReset();
        StaffTransferMarket.HardReset();
        YouthManager.HardReset();
        RewardsList.HardReset();
        Club.HardReset();
        ConstructionController.HardReset();
        WarningPopUpList.HardReset();
    }

    /// <summary>
    /// Button of the corrupt data panel: forget what was loaded and go back to the start (login and load screen)
    /// </summary>
    public void RestartLoadProcess()
    {
        // Stops a running PostLoginProcess so it cannot finish or open the panel again after the
        // reset.
        StopAllCoroutines();
        _loading = false;

        HardResetAll();
        CurrentUser = null;
        Clubs.Clear();
        Players.Clear();
        Staff.Clear();

        // Loads the scene at build index 0, where a new login starts the load process again.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Puts back the save made before the last one. True when there was one (the app must then be restarted)
    /// </summary>
    public bool Rollback()
    {
        // The backup exists only when SaveGame has run over an earlier save, because
        // BackupSaveFiles skips when there is no user file.
        string backupPath = Path.Combine(Application.persistentDataPath, backupFolder);
        if (!File.Exists(Path.Combine(backupPath, userFile)))
        {
            return false;
        }

        // Each backed-up file overwrites its local copy; a file missing from Backup leaves the
        // current local file as it is.
        for (int i = 0; i < saveFiles.Length; i++)
        {
            string from = Path.Combine(backupPath, saveFiles[i]);
            if (File.Exists(from))
            {
                File.Copy(from, GetSavePath(saveFiles[i]), true);
            }
        }
        return true;
    }

    #endregion

    #region start

    /// <summary>
    /// Starts the game once the user has logged in: loads the local or cloud save, or with no save begins a new game
    /// </summary>
    public void PostLogin(bool loadLocal, int saveVersion)
    {
        // A second request during a load is dropped instead of queued.
        if (_loading) return;

        StartCoroutine(PostLoginProcess(loadLocal, saveVersion));
    }

    private IEnumerator PostLoginProcess(bool loadLocal, int saveVersion)
    {
        _loading = true;

        //let the load screen show that it's loading
        yield return null;

        // For a cloud load, all nine files are downloaded over the local ones before the existence
        // checks below.
        if (!loadLocal)
        {
            int downloaded = 0;
            int failed = 0;
            for (int i = 0; i < saveFiles.Length; i++)
            {
                // Each download reports through one of two counters. The loop below polls once per
                // frame until all nine have reported, in either direction.
                FireBaseDownLoadFromCloudToFile(() => downloaded++, () => failed++, saveFiles[i], FileType.SaveGame);
            }

            while (downloaded + failed < saveFiles.Length)
            {
                yield return null;
            }

            // A single failed file stops the load before any partial save is read.
            if (failed > 0)
            {
                _loading = false;
                ShowCorruptData();
                yield break;
            }

            // Stores the cloud save's version so GetSaveVersion and later uploads describe the
            // downloaded files.
            PlayerPrefs.SetInt(localSaveVersionPref, saveVersion);
            PlayerPrefs.Save();
        }

        // A loadable save needs all five record files; the four text files may be missing.
        bool saveExists = binaryFiles.All(f => File.Exists(GetSavePath(f)));
        bool success;

        // A user file without the rest of the records means a broken save; starting a new game
        // here would later overwrite it.
        if (!saveExists && File.Exists(GetSavePath(userFile)))
        {
            //part of a save is missing: don't start over on top of it
            success = false;
        }
        else if (saveExists)
        {
            // The version is passed in by the caller, not read from prefs, so Player records are
            // parsed with the format they were written in.
            success = Run(() => LoadGame(saveVersion));
        }
        else
        {
            success = Run(NewGame);
        }

        _loading = false;

        if (!success)
        {
            ShowCorruptData();
        }
    }

    /// <summary>
    /// Wraps a load step so any exception turns into false and the corrupt-data panel, instead of
    /// ending the coroutine without a message.
    /// </summary>
    private bool Run(Action process)
    {
        try
        {
            process();
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("Loading the game failed: " + e);
            return false;
        }
    }

    /// <summary>
    /// With no panel in the scene, the failure is only logged.
    /// </summary>
    private void ShowCorruptData()
    {
        if (corruptDataPanel == null)
        {
            corruptDataPanel = FindObjectOfType<CorruptData>();
        }

        if (corruptDataPanel != null)
        {
            corruptDataPanel.BringIn();
        }
        else
        {
            Debug.LogError("The game data could not be loaded");
        }
    }

    /// <summary>
    /// A new game from the starting world, then the user creation
    /// </summary>
    private void NewGame()
    {
        // Every static manager is reset first so no data from an earlier game carries into the new
        // world.
        HardResetAll();

        DateManager.SetDate(startDate);

        string worldPath = Application.streamingAssetsPath;
        Clubs = ReadClubs(File.ReadAllBytes(Path.Combine(worldPath, clubsFile)));
        // The starting world in StreamingAssets is parsed as the newest save version.
        Players = ReadPlayers(File.ReadAllBytes(Path.Combine(worldPath, playersFile)), (int)CurrentSaveVersion());
        Staff = ReadStaff(File.ReadAllBytes(Path.Combine(worldPath, staffFile)));

        CurrentUser = new User();
        CurrentUser.currentAgent = -1;
        CurrentUser.club = -100;

        // -1 means nothing backed up; a backed-up balance of 0 is still applied because the check
        // is 0 or more.
        int backedUpCoins = PlayerPrefs.GetInt("BackedUpCoins", -1);
        if (backedUpCoins >= 0)
        {
            CurrentUser.OverrideCoinBalance(backedUpCoins);
        }
        float backedUpRep = PlayerPrefs.GetFloat("BackedUpRep", -1.0f);
        if (backedUpRep >= 0.0f)
        {
            CurrentUser.reputation = backedUpRep;
        }

        // Initialise runs after the backed-up coins and reputation are applied, so it sees those
        // values.
        CurrentUser.Initialise();

        GameController.Create();

        CompetitionManager.InitialiseLoadedGame(true);

        // Two passes: the second loop starts only after every club has run Initialise.
        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].Initialise(true);
        }
        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].PostInitialisation();
        }

        CompetitionManager.UpdateClubRanks();

        FixtureManager.GenerateFixtures(true);

        CompetitionManager.ChampsLeague.Initialise();
        CompetitionManager.EuroLeague.Clear();

        TransferMarket.Reset();
        JobManager.GenerateVacancies(true);

        // The Loading scene reads this field to choose the scene that follows it.
        LoadingScene.s_nextScene = SceneID.UserCreation;
        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Loads the local save, then goes to the hub, the unemployment hub or the user creation
    /// </summary>
    private void LoadGame(int saveVersion)
    {
        // Runs before anything is read, so a load that throws part way leaves the managers in
        // their reset state.
        HardResetAll();

        User user = new User();
        // The user is read first because the game date stored in it must be set before the clubs
        // and players are read.
        user.Deserialize(File.ReadAllBytes(GetSavePath(userFile)), saveVersion);
        CurrentUser = user;

        DateManager.SetDate(user.gameDate);

        Clubs = ReadClubs(File.ReadAllBytes(GetSavePath(clubsFile)));
        Players = ReadPlayers(File.ReadAllBytes(GetSavePath(playersFile)), saveVersion);
        Staff = ReadStaff(File.ReadAllBytes(GetSavePath(staffFile)));

        // Fixtures are read only after the club list is built.
        FixtureManager.LoadFixtures(File.ReadAllBytes(GetSavePath(fixturesFile)));

        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].Initialise(false);
        }
        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].PostInitialisation();
        }

        CompetitionManager.InitialiseLoadedGame(false);

        TransferMarket.Load(true);
        StaffTransferMarket.Load(true);
        MailManager.Load(true);
        TickerTapeList.Load(true);
        RewardsList.Load();
        YouthManager.Load();

        JobManager.GenerateVacancies(true);

        GameController.Create();

        // Example: a user with no club but earlier club records goes to the Unemployment scene; a
        // user with no records at all goes back to user creation.
        if (GameController.Instance.GetMyClub() != null)
        {
            LoadingScene.s_nextScene = SceneID.Hub;
        }
        else if (CurrentUser._playerClubRecords == null || CurrentUser._playerClubRecords.Count == 0)
        {
            //never took a job: the user creation was not finished
            LoadingScene.s_nextScene = SceneID.UserCreation;
        }
        else
        {
            LoadingScene.s_nextScene = SceneID.Unemployment;
        }
        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Each Deserialize call returns the index just after its record, so records are read back to
    /// back until the end of the data; an empty file gives an empty list.
    /// </summary>
    public static List<Club> ReadClubs(byte[] data)
    {
        List<Club> clubs = new List<Club>();
        int index = 0;
        while (index < data.Length)
        {
            Club club = new Club();
            index = club.Deserialize(data, index);
            clubs.Add(club);
        }
        return clubs;
    }

    private static List<Player> ReadPlayers(byte[] data, int saveVersion)
    {
        List<Player> players = new List<Player>();
        int index = 0;
        while (index < data.Length)
        {
            Player player = new Player();
            index = player.Deserialize(data, index, saveVersion);
            players.Add(player);
        }
        return players;
    }

    private static List<Staff> ReadStaff(byte[] data)
    {
        List<Staff> staff = new List<Staff>();
        int index = 0;
        while (index < data.Length)
        {
            Staff staffMember = new Staff();
            index = staffMember.Deserialize(data, index);
            staff.Add(staffMember);
        }
        return staff;
    }

    #endregion

    #region saving

    private static SaveVersion CurrentSaveVersion()
    {
        // Takes the largest member, so adding a larger enum value automatically makes it the
        // version that is written.
        return Enum.GetValues(typeof(SaveVersion)).Cast<SaveVersion>().Max();
    }

    public int GetSaveVersion()
    {
        // With no stored version, the local files are taken to be in the newest format.
        return PlayerPrefs.GetInt(localSaveVersionPref, (int)CurrentSaveVersion());
    }

    /// <summary>
    /// Callers can compare this count with FireBaseUploadToCloud's perFile calls to tell when an
    /// upload has finished.
    /// </summary>
    public int GetNumUploadFiles()
    {
        return saveFiles.Length;
    }

    /// <summary>
    /// Writes the nine files of the save game; nothing while no game is loaded
    /// </summary>
    public void SaveGame()
    {
        // An empty club list counts as no game loaded, so a save after Restart or before any load
        // writes nothing.
        if (CurrentUser == null || Clubs == null || Clubs.Count == 0)
        {
            return;
        }

        // Must come before the writes below, because it copies the files these writes overwrite.
        BackupSaveFiles();

        // Stored as the short date and time in the en-US pattern, inside the user file written
        // next.
        CurrentUser.lastSaveDate = DateTime.Now.ToString("g", DateCulture);

        File.WriteAllBytes(GetSavePath(userFile), CurrentUser.Serialize());

        // Records are joined without separators; ReadClubs, ReadPlayers and ReadStaff split them
        // again using the index each Deserialize returns.
        List<byte> bytes = new List<byte>();
        for (int i = 0; i < Clubs.Count; i++)
        {
            bytes.AddRange(Clubs[i].Serialize());
        }
        File.WriteAllBytes(GetSavePath(clubsFile), bytes.ToArray());

        bytes.Clear();
        for (int i = 0; i < Players.Count; i++)
        {
            bytes.AddRange(Players[i].Serialize());
        }
        File.WriteAllBytes(GetSavePath(playersFile), bytes.ToArray());

        bytes.Clear();
        for (int i = 0; i < Staff.Count; i++)
        {
            bytes.AddRange(Staff[i].Serialize());
        }
        File.WriteAllBytes(GetSavePath(staffFile), bytes.ToArray());

        FixtureManager.SaveFixtureListBinary(GetSavePath(fixturesFile), null);

        // These managers write their own parts of the save, after the five record files.
        TransferMarket.Save();
        StaffTransferMarket.Save();
        MailManager.Save();
        TickerTapeList.Save();
        RewardsList.Save();

        Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        // These prefs are what FireBaseUploadToCloud attaches as metadata, so they describe the
        // most recent local save.
        PlayerPrefs.SetString(localSaveClubPref, myClub != null ? myClub.ClubName : string.Empty);
        PlayerPrefs.SetString(localSaveGameDatePref, DateManager.GetDate().ToShortDateString());
        PlayerPrefs.SetInt(localSaveVersionPref, (int)CurrentSaveVersion());
        PlayerPrefs.Save();
    }

    //keeps the previous save for Rollback
    private void BackupSaveFiles()
    {
        // With no user file there is no earlier save, and the existing backup is kept.
        if (!File.Exists(GetSavePath(userFile)))
        {
            return;
        }

        string backupPath = Path.Combine(Application.persistentDataPath, backupFolder);
        Directory.CreateDirectory(backupPath);
        for (int i = 0; i < saveFiles.Length; i++)
        {
            string from = GetSavePath(saveFiles[i]);
            if (File.Exists(from))
            {
                File.Copy(from, Path.Combine(backupPath, saveFiles[i]), true);
            }
        }
    }

    private static string GetSavePath(string fileName)
    {
        // Creates the folder on every call so writes do not fail on a missing directory.
        Directory.CreateDirectory(Application.persistentDataPath);
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    public string ReadTextFile(string fileName)
    {
        string path = GetSavePath(fileName);
        if (!File.Exists(path))
        {
            // A missing file reads as an empty string, not an error.
            return string.Empty;
        }
        return File.ReadAllText(path, Encoding.UTF8);
    }

    public void WriteDataFile(string fileName, string data, Action<bool> callback)
    {
        bool success;
        try
        {
            // Any write error is caught and passed to the callback as false; a null callback is
            // allowed.
            File.WriteAllText(GetSavePath(fileName), data, Encoding.UTF8);
            success = true;
        }
        catch (Exception e)
        {
            Debug.LogError("Could not write " + fileName + ": " + e.Message);
            success = false;
        }

        if (callback != null)
        {
            callback(success);
        }
    }

    public void FileExists(string fileName, Action<bool> callback)
    {
        callback(File.Exists(GetSavePath(fileName)));
    }

    /// <summary>
    /// Checks only the user file and passes its last write time; DoesLocalBinarySaveExist checks
    /// all five record files.
    /// </summary>
    public void DoesLocalSaveExist(Callback<DateTime> exists, Callback missing)
    {
        string path = GetSavePath(userFile);
        if (File.Exists(path))
        {
            exists(File.GetLastWriteTime(path));
        }
        else
        {
            missing();
        }
    }

    public void DoesLocalBinarySaveExist(Callback exists, Callback missing)
    {
        if (binaryFiles.All(f => File.Exists(GetSavePath(f))))
        {
            exists();
        }
        else
        {
            missing();
        }
    }

    #endregion

    #region recycling

    /// <summary>
    /// A player record for a new player: a retired one whose record is free again, else a new one
    /// </summary>
    public Player GetEmptyPlayer()
    {
        // A ClubID of 0 marks a record that can be reused; the first match is returned as it is,
        // with its old data.
        Player player = Players.FirstOrDefault(p => p.ClubID == 0);
        if (player != null)
        {
            return player;
        }

        // With no free record, the name and nationality are copied from a random existing player;
        // Random.Range with ints excludes the upper bound, so every index is valid.
        Player model = Players[UnityEngine.Random.Range(0, Players.Count)];

        player = new Player();
        // The new id is one above the largest id present, cast to short.
        player._pID = (short)(Players.Max(p => p._pID) + 1);
        player.PlayerName = model.PlayerName;
        player.Nationality = model.Nationality;
        Players.Add(player);

        return player;
    }

    public void PlayerRetired(Player player)
    {
        // Removes the player from the transfer list and the shortlist.
        TransferMarket.UnlistPlayer(player);
        TransferMarket.RemoveShortlistedPlayer(player);
    }

    /// <summary>
    /// Once a season: retired players and staff move one step closer to a free record (ClubID 0)
    /// </summary>
    public void StaffAndPlayerRecycling()
    {
        for (int i = 0; i < Players.Count; i++)
        {
            // Only ClubIDs from -4 to -1 move toward 0; values of -5 and below are left as they
            // are.
            if (Players[i].ClubID < 0 && Players[i].ClubID > -5)
            {
                Players[i].IncrementClubID();
            }
        }

        for (int i = 0; i < Staff.Count; i++)
        {
            if (Staff[i].ClubID < 0 && Staff[i].ClubID > -5)
            {
                Staff[i].IncrementClubID();
            }
        }
    }

    #endregion

    #region firebase

    public FirebaseAuth GetFirebaseAuth()
    {
        return FirebaseAuth.DefaultInstance;
    }

    public FirebaseApp GetFirebaseInst()
    {
        return FirebaseApp.DefaultInstance;
    }

    public FirebaseStorage GetFirebaseStorage()
    {
        return FirebaseStorage.DefaultInstance;
    }

    public StorageReference GetFirebaseRootStorageRef()
    {
        return GetFirebaseStorage().RootReference;
    }

    private StorageReference GetCloudFolder(FileType type)
    {
        // With no signed-in user every cloud method gets null and takes its failure or empty path.
        FirebaseUser user = GetFirebaseAuth().CurrentUser;
        if (user == null)
        {
            return null;
        }

        switch (type)
        {
            default:
                // Each user's saves are kept in "saves/" followed by their Firebase user id.
                return GetFirebaseRootStorageRef().Child(cloudSaveFolder + "/" + user.UserId);
        }
    }

    /// <summary>
    /// Tells if the cloud holds the file; exists gets {creation date, club, game date, save version}
    /// </summary>
    public void DoesCloudSaveExist(Callback<string[]> exists, Callback missing, string fileName, FileType type)
    {
        StorageReference folder = GetCloudFolder(type);
        if (folder == null)
        {
            missing();
            return;
        }

        // Any failed metadata lookup, including a file that does not exist, is reported as
        // missing.
        folder.Child(fileName).GetMetadataAsync().ContinueWith((Task<StorageMetadata> task) =>
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                missing();
            }
            else
            {
                StorageMetadata meta = task.Result;
                // Index 0 is the creation date, 1 the club, 2 the game date, 3 the save version,
                // matching the upload metadata.
                exists(new string[] {
                    meta.GetCustomMetadata(saveCreatedMetaName),
                    meta.GetCustomMetadata(saveClubMetaName),
                    meta.GetCustomMetadata(saveGameDateMetaName),
                    meta.GetCustomMetadata(saveVersionMetaName)
                });
            }
        });
    }

    public void FireBaseDownLoadFromCloudToFile(Callback onDone, Callback onFail, string fileName, FileType type)
    {
        StorageReference folder = GetCloudFolder(type);
        if (folder == null)
        {
            if (onFail != null) onFail();
            return;
        }

        string path = GetSavePath(fileName);
        // The download overwrites the local file with the same name; files above maxDownloadSize
        // make the task fail.
        folder.Child(fileName).GetBytesAsync(maxDownloadSize).ContinueWith((Task<byte[]> task) =>
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                Debug.LogError("Download of " + fileName + " failed");
                if (onFail != null) onFail();
            }
            else
            {
                File.WriteAllBytes(path, task.Result);
                if (onDone != null) onDone();
            }
        });
    }

    /// <summary>
    /// Uploads the nine local save files; perFile is called for each one uploaded
    /// </summary>
    public void FireBaseUploadToCloud(Callback perFile, Callback<string> failed)
    {
        StorageReference folder = GetCloudFolder(FileType.SaveGame);
        if (folder == null)
        {
            //only offered when signed in
            Debug.LogError("Upload without a signed in user");
            failed(string.Empty);
            return;
        }

        // All nine files get the same metadata, so checking any one file in DoesCloudSaveExist
        // describes the whole save.
        MetadataChange metadata = new MetadataChange();
        metadata.CustomMetadata = new Dictionary<string, string> {
            { saveCreatedMetaName, DateTime.Today.ToShortDateString() },
            { saveClubMetaName, PlayerPrefs.GetString(localSaveClubPref, "") },
            { saveGameDateMetaName, PlayerPrefs.GetString(localSaveGameDatePref, "") },
            { saveVersionMetaName, GetSaveVersion().ToString() }
        };

        // A read error stops the loop, but uploads already started still run and can still call
        // perFile.
        for (int i = 0; i < saveFiles.Length; i++)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(GetSavePath(saveFiles[i]));
            }
            catch (Exception e)
            {
                failed(e.Message);
                return;
            }

            folder.Child(saveFiles[i]).PutBytesAsync(data, metadata).ContinueWith((Task<StorageMetadata> task) =>
            {
                if (task.IsFaulted || task.IsCanceled)
                {
                    // failed can be called once for each file that fails, so callers may get it
                    // more than once.
                    failed(GetErrorMessage(task));
                }
                else
                {
                    perFile();
                }
            });
        }
    }

    /// <summary>
    /// Deletes the cloud save files; onDone once every file is gone
    /// </summary>
    public void FireBaseDeleteGameSaveFiles(Callback onDone)
    {
        StorageReference folder = GetCloudFolder(FileType.SaveGame);
        if (folder == null)
        {
            onDone();
            return;
        }

        // Completions are counted whether or not the delete succeeded, so onDone runs once all
        // nine tasks finish.
        int finished = 0;
        for (int i = 0; i < saveFiles.Length; i++)
        {
            folder.Child(saveFiles[i]).DeleteAsync().ContinueWith((Task task) =>
            {
                //a file that is not there counts as deleted
                finished++;
                if (finished == saveFiles.Length)
                {
                    onDone();
                }
            });
        }
    }

    /// <summary>
    /// Uploads the player, club and competition names with a description as the next free datapack
    /// </summary>
    public void ExportNames(string description, Callback onDone, Callback<string> onFail)
    {
        if (GetFirebaseAuth().CurrentUser == null)
        {
            //only offered when signed in
            Debug.LogError("Export without a signed in user");
            onFail(string.Empty);
            return;
        }

        // Numbering starts at 1; FindFreeDatapack then moves up one number at a time.
        FindFreeDatapack(1, description, onDone, onFail);
    }

    private void FindFreeDatapack(int number, string description, Callback onDone, Callback<string> onFail)
    {
        StorageReference datapack = GetFirebaseRootStorageRef().Child(datapackFolder + "/" + number.ToString());
        // A failed lookup of Description.txt means the slot is free. Example: if datapacks 1 and 2
        // exist and 3 does not, the upload goes to datapacks/3.
        datapack.Child("Description.txt").GetMetadataAsync().ContinueWith((Task<StorageMetadata> task) =>
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                UploadDatapack(datapack, description, onDone, onFail);
            }
            else
            {
                FindFreeDatapack(number + 1, description, onDone, onFail);
            }
        });
    }

    private void UploadDatapack(StorageReference datapack, string description, Callback onDone, Callback<string> onFail)
    {
        List<byte> descriptionData = new List<byte>();
        if (string.IsNullOrEmpty(description))
        {
            // The description file begins with a 16-bit byte count written by BitConverter; an
            // empty or null description is just that count set to 0.
            descriptionData.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            // The length is the UTF-8 byte count, not the character count. Example: "Hello" writes
            // 5 and then five bytes, seven bytes in all.
            descriptionData.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(description)));
            descriptionData.AddRange(Encoding.UTF8.GetBytes(description));
        }

        List<byte> playerNames = new List<byte>();
        for (int i = 0; i < Players.Count; i++)
        {
            playerNames.AddRange(Player.SerializeName(Players[i]));
        }

        List<byte> clubNames = new List<byte>();
        for (int i = 0; i < Clubs.Count; i++)
        {
            clubNames.AddRange(Club.SerializeName(Clubs[i]));
        }

        Dictionary<string, byte[]> files = new Dictionary<string, byte[]> {
            { "Description.txt", descriptionData.ToArray() },
            { "PlayerNamesBinary.txt", playerNames.ToArray() },
            { "ClubNamesBinary.txt", clubNames.ToArray() },
            { "CompetitionNamesBinary.txt", CompetitionManager.SerialiseCompetitionNames() }
        };

        MetadataChange metadata = new MetadataChange();
        // The description is also stored as metadata on each of the four files.
        metadata.CustomMetadata = new Dictionary<string, string> { { descriptionMetaName, description ?? string.Empty } };

        int uploaded = 0;
        bool failed = false;
        foreach (KeyValuePair<string, byte[]> file in files)
        {
            datapack.Child(file.Key).PutBytesAsync(file.Value, metadata).ContinueWith((Task<StorageMetadata> task) =>
            {
                // After the first failure, later results are ignored, so onFail is called at most
                // once and onDone is not called.
                if (failed)
                {
                    return;
                }

                if (task.IsFaulted || task.IsCanceled)
                {
                    failed = true;
                    onFail(GetErrorMessage(task));
                }
                else
                {
                    uploaded++;
                    // onDone runs only when all four uploads have succeeded.
                    if (uploaded == files.Count)
                    {
                        onDone();
                    }
                }
            });
        }
    }

    private static string GetErrorMessage(Task task)
    {
        // Returns the message of the innermost exception, or an empty string when the task holds
        // none.
        if (task.Exception != null)
        {
            return task.Exception.GetBaseException().Message;
        }
        return string.Empty;
    }

    #endregion
}
