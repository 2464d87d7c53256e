/*
 * Splits each command line into a name and an argument, looks the name up in a case-insensitive
 * handler table, and runs the handler through MainThread.Run. Any continuations the game queues
 * during the handler therefore run on this thread. After the handler, unless quit was requested,
 * frames run until the game has been idle for five frames in a row. The status line then reports
 * the game date, the active scene, the user's club and the handler's note. Handlers drive the
 * game's own controllers and panels, then wait on Frames for a scene or a condition before
 * reporting. An exception from a handler becomes a "failed:" note rather than ending the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The user's commands, one a line. Every command is registered in Register (the one place to add more);
    /// a handler gets the rest of the line and returns what to add to the status line (or null).
    /// </summary>
    public static class Commands
    {
        static readonly Dictionary<string, Func<string, string>> handlers = new Dictionary<string, Func<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Set only by quit. Once it is true, RunOnMainThread skips settling and Program stops
        /// reading lines after printing this status.
        /// </summary>
        public static bool QuitRequested { get; private set; }

        static Commands()
        {
            Register("new", NewGame);
            Register("load", LoadGame);
            Register("save", SaveGame);
            Register("advance", Advance);
            Register("wait", Wait);
            Register("quit", Quit);
            Register("open", Screens.Open);
            Register("press", Screens.Press);
            Register("set", Screens.Set);
            Register("show", Screens.Show);
        }

        public static void Register(string name, Func<string, string> handler)
        {
            // Indexer assignment, so registering a name again, in any letter case, replaces the
            // earlier handler instead of throwing.
            handlers[name] = handler;
        }

        /// <summary>
        /// Runs one command line, then lets the game settle and returns the status line
        /// </summary>
        public static string Run(string line)
        {
            // MainThread.Run installs its own synchronization context and runs the lambda as a
            // task on its scheduler. It then drains the queue, so continuations posted during the
            // handler run before the result comes back.
            return MainThread.Run(() => RunOnMainThread(line));
        }

        static string RunOnMainThread(string line)
        {
            line = line.Trim();
            // A blank or whitespace-only line returns null without settling, so Program prints
            // nothing for it.
            if (line.Length == 0)
            {
                return null;
            }

            // Splits at the first space. "advance 3" gives "advance" and "3"; "new  Alpha Town"
            // gives "new" and, after the inner Trim, "Alpha Town".
            int space = line.IndexOf(' ');
            string name = space < 0 ? line : line.Substring(0, space);
            string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();

            Func<string, string> handler;
            string note;
            if (!handlers.TryGetValue(name, out handler))
            {
                note = "unknown command '" + name + "' (" + string.Join(", ", handlers.Keys) + ")";
            }
            else
            {
                try
                {
                    note = handler(argument);
                }
                catch (Exception e)
                {
                    // Only the exception's type and message reach the status line; the full
                    // exception, with its stack trace, goes to standard error.
                    note = "failed: " + e.GetType().Name + ": " + e.Message;
                    Console.Error.WriteLine(e);
                }
            }

            if (!QuitRequested)
            {
                Frames.Settle();
            }
            // what a command shows (the texts of show) comes before the status line
            if (note != null && note.Contains('\n'))
            {
                // The note is concatenated unchanged, so the note-less status begins right after
                // the note's last character.
                return note + Status(null);
            }
            return Status(note);
        }

        static string Status(string note)
        {
            // Without a data root or a current user the date part reads "no game". The date is
            // formatted with DataManager.DateCulture, not the thread culture.
            string date = DataManager.Instance != null && DataManager.Instance.CurrentUser != null
                ? DateManager.GetDate().ToString("ddd d MMM yyyy", DataManager.DateCulture)
                : "no game";

            // Gives "[<date>] <scene>", then " | <club>" and " | <note>" when present. The scene
            // is the raw name, including any " Port" suffix.
            string status = "[" + date + "] " + Frames.ActiveScene();

            Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
            if (myClub != null)
            {
                status += " | " + myClub.ClubName;
            }
            if (!string.IsNullOrEmpty(note))
            {
                status += " | " + note;
            }
            return status;
        }

        #region new, load, save

        // the load screen's "start new game" (LoadSaveGamePanel.OnStartNewGameWithoutWarning), then taking the club
        static string NewGame(string clubName)
        {
            if (clubName.Length == 0)
            {
                return "usage: new <club name>";
            }

            // the club is looked up in the starting world before anything is restarted
            List<Club> startingClubs = DataManager.ReadClubs(System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.streamingAssetsPath, "ClubsBinary.csd")));
            // Only the ClubID of the match is carried past Restart; it is used to find the same
            // club in the freshly started world.
            string refused = FindClub(startingClubs, clubName, out Club startingClub);
            if (refused != null)
            {
                return refused;
            }

            // These two values are written back after Restart so they outlive it. The -1 default
            // marks an absent key, which is then left absent.
            int backedUpCoins = PlayerPrefs.GetInt("BackedUpCoins", -1);
            float backedUpClubRep = PlayerPrefs.GetFloat("BackedUpRep", -1.0f);

            DataManager.Restart(true);

            if (backedUpCoins >= 0)
            {
                PlayerPrefs.SetInt("BackedUpCoins", backedUpCoins);
            }
            if (backedUpClubRep >= 0.0f)
            {
                PlayerPrefs.SetFloat("BackedUpRep", backedUpClubRep);
            }

            Screen.orientation = ScreenOrientation.LandscapeLeft;
            // The game must reach User Creation and settle before a club can be taken; otherwise
            // the command stops here.
            DataManager.Instance.PostLogin(true, DataManager.Instance.GetSaveVersion());

            if (!Frames.SettleIn(Scenes.UserCreation))
            {
                return "the new game did not reach " + Scenes.UserCreation;
            }

            // The club is looked up again by ID because startingClub belongs to the list read from
            // the file, not to the running game.
            Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == startingClub.ClubID);

            // the job application (ClubOverviewPanel.ApplyPressed, career mode)
            if (!DataManager.Instance.CurrentUser.CanApplyForJob(club))
            {
                return club.ClubName + " (rating " + club.GetClubRating() + ") will not take you";
            }

            GameController.Instance.SetClub(club);
            // Whether this wait reaches either hub is not checked; the status line's scene shows
            // where it ended.
            Frames.SettleIn(Scenes.Hub, Scenes.Unemployment);
            return null;
        }

        static string FindClub(List<Club> clubs, string clubName, out Club club)
        {
            // An exact name in any case wins first; otherwise a single substring match is
            // accepted. With "Alpha Town" and "Beta Town", "town" returns the two-club message and
            // "beta" resolves to Beta Town. At most ten names are listed.
            club = clubs.FirstOrDefault(c => string.Equals(c.ClubName, clubName, StringComparison.OrdinalIgnoreCase));
            if (club != null)
            {
                return null;
            }
            List<Club> matches = clubs.FindAll(c => c.ClubName.IndexOf(clubName, StringComparison.OrdinalIgnoreCase) >= 0);
            if (matches.Count == 1)
            {
                club = matches[0];
                return null;
            }
            return matches.Count == 0 ? "no club named '" + clubName + "'" : "'" + clubName + "' names " + matches.Count + " clubs: " + string.Join(", ", matches.Take(10).Select(c => c.ClubName));
        }

        // the load screen's "load" (LoadSaveGamePanel.OnLoadLocalSave), offered only when a local save exists
        static string LoadGame(string argument)
        {
            bool saveExists = false;
            // The answer arrives through callbacks and is read right after the call, so only a
            // callback that runs before the call returns counts.
            DataManager.Instance.DoesLocalBinarySaveExist(() => saveExists = true, () => saveExists = false);
            if (!saveExists)
            {
                return "no local save";
            }

            // the load screen is in the first scene
            if (Frames.ActiveScene() != Scenes.Startup)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.Startup);
                Frames.SettleIn(Scenes.Startup);
            }
            DataManager.Instance.PostLogin(true, DataManager.Instance.GetSaveVersion());

            // Succeeds once any of the three scenes is active and has settled for five frames.
            if (!Frames.SettleIn(Scenes.Hub, Scenes.Unemployment, Scenes.UserCreation))
            {
                return "the save did not load";
            }
            return null;
        }

        // the options' "save" (OptionsPanel.OnSaveGame)
        static string SaveGame(string argument)
        {
            if (DataManager.Instance.CurrentUser == null)
            {
                return "no game to save";
            }

            // The true argument includes inactive pop-ups. This path is confirmed by watching the
            // local save time change, with frames bounded by Frames.MaxFrames.
            if (PanelManager.Instance != null && PanelManager.Instance.GetComponentInChildren<NotificationPopUp>(true) != null)
            {
                // the notification saves once it has been on screen for a moment
                DateTime before = LocalSaveTime();
                PanelManager.Instance.DoNotifiedSave();
                return Frames.RunUntil(() => LocalSaveTime() != before) ? "saved" : "not saved";
            }

            // Without a pop-up the save is direct and is reported as "saved" without checking.
            DataManager.Instance.SaveGame();
            return "saved";
        }

        static DateTime LocalSaveTime()
        {
            // MinValue stands for no local save, so a first save also counts as a change.
            DateTime saved = DateTime.MinValue;
            DataManager.Instance.DoesLocalSaveExist(date => saved = date, () => saved = DateTime.MinValue);
            return saved;
        }

        #endregion

        #region advance

        // the hub's Advance button, pressed the given number of times; stops where the game stops
        static string Advance(string argument)
        {
            int times = 1;
            // No argument means one press. "0", "-2" or "x" give the usage message; "advance 3"
            // presses up to three times.
            if (argument.Length > 0 && (!int.TryParse(argument, out times) || times < 1))
            {
                return "usage: advance [times]";
            }

            if (GameController.Instance == null)
            {
                return "no game";
            }

            // Portrait scene names are mapped to landscape so both this check and the loop's scene
            // test work in either orientation.
            string scene = Scenes.Landscape(Frames.ActiveScene());
            if (scene != Scenes.Hub && scene != Scenes.Unemployment)
            {
                return "the Advance button is on the hub (now in " + scene + ")";
            }

            string reason = null;
            for (int i = 0; i < times && Scenes.Landscape(Frames.ActiveScene()) == scene; i++)
            {
                // The mail, match day and date are captured before the press so the outcome can be
                // told apart afterwards.
                string mail = WaitingMail();
                bool matchDay = GameController.Instance.IsMatchDay();
                DateTime before = DateManager.GetDate();

                Type hub = scene == Scenes.Hub ? typeof(HomeScreen_Panel) : typeof(UnemploymentHub);
                Screens.BackTo(hub);
                string refused = Screens.Press(hub.Name, "AdvancePressed", null);
                if (refused != null)
                {
                    return refused;
                }
                Frames.Settle();

                // the button opens a waiting mail, takes the user to the match, or lets the days go by on the calendar
                if (mail != null && Scenes.Landscape(Frames.ActiveScene()) == scene)
                {
                    return mail;
                }
                if (matchDay)
                {
                    return "to the match: " + FixtureName(GameController.Instance.GetTodaysFixture());
                }
                reason = StopReason(before);
                // Ends the presses early once a match or a waiting mail stands in the way; the
                // kept reason describes it.
                if (GameController.Instance.IsMatchDay() || WaitingMail() != null)
                {
                    break;
                }
            }
            if (Scenes.Landscape(Frames.ActiveScene()) != scene)
            {
                // For example, "stopped by the game after 1 day, now in Match Day", or just "now
                // in <scene>" when no reason was kept.
                return (reason != null ? reason + ", " : string.Empty) + "now in " + Frames.ActiveScene();
            }
            return reason;
        }

        static string StopReason(DateTime before)
        {
            if (GameController.Instance.IsMatchDay())
            {
                return "stopped: match day " + FixtureName(GameController.Instance.GetTodaysFixture());
            }

            string mail = WaitingMail();
            if (mail != null)
            {
                return "stopped: " + mail;
            }

            // Whole days of the date difference: three days later gives "after 3 days", the same
            // day gives "after 0 days".
            int days = (DateManager.GetDate() - before).Days;
            return "stopped by the game after " + days + (days == 1 ? " day" : " days");
        }

        // a mail that must be answered before the game advances (GameController.Advance refuses while one waits)
        static string WaitingMail()
        {
            // Treats mail whose _requiresAction is -1 or 0 as unanswered and reports the first one
            // in GetMail(false)'s order.
            Mail mail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);
            if (mail == null)
            {
                return null;
            }
            return "mail needs an answer: " + mail._mailType + " from " + mail._sender;
        }

        static string FixtureName(Fixture fixture)
        {
            // A missing fixture or team gives an empty name, so the calling messages still read.
            if (fixture == null || fixture._homeTeam == null || fixture._awayTeam == null)
            {
                return string.Empty;
            }
            return fixture._homeTeam.ClubName + " v " + fixture._awayTeam.ClubName + " (" + fixture.CompetitionID + ")";
        }

        #endregion

        // the user waiting while the screens play on (a live match's clock, a delayed screen)
        static string Wait(string argument)
        {
            float seconds;
            // Parsed with the invariant culture, so "1.5" means one and a half seconds in any
            // locale. Zero, negative or unparsable values give the usage message.
            if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) || seconds <= 0.0f)
            {
                return "usage: wait <seconds>";
            }
            // Measured in game time; frames run until Time.time reaches the end, bounded by
            // Frames.MaxFrames.
            float end = Time.time + seconds;
            Frames.RunUntil(() => Time.time >= end);
            return null;
        }

        // the user leaves the app: the player sends OnApplicationQuit
        static string Quit(string argument)
        {
            // PlayerLoop.Quit runs before the flag is set; the returned "quit" is the last note
            // Program prints.
            PlayerLoop.Quit();
            QuitRequested = true;
            return "quit";
        }
    }
}
