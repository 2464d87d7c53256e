using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;

/// <summary>
/// Queue of ticker-tape messages. An entry becomes showable once its delay is 0 or less.
/// </summary>
public static class TickerTapeList {

	private static List<TickerTapeEntry> tickerMessages = new List<TickerTapeEntry> ();
	private static TickerTapePopUp popUp = null;

	public static bool loadComplete = false;
	static bool initialised = false;
	static BasePanel newsPanel = null;

	/// <summary>
	/// After this, Initialise fetches the pop-up again on its next use.
	/// </summary>
	public static void HardReset() {
		if(tickerMessages != null)
			tickerMessages.Clear ();
		popUp = null;
		initialised = false;
		newsPanel = null;
	}

	public static void Initialise () {
		if (initialised) {
			return;
		}

		popUp = PanelManager.Instance.GetTickerTapePopUp ();

		initialised = true;
	}

	/// <summary>
	/// Matches an entry whatever its delay, so delayed entries count as pending.
	/// </summary>
	public static bool IsTickerTapePending (TickerTapeEntry.TickerTapePanelType panelType) {
		for (int i = 0; i < tickerMessages.Count; i++) {
			if (tickerMessages [i].panelType == panelType) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The four overloads differ only in which subject is set. The others stay null, and agent
	/// stays -1.
	/// </summary>
	public static void NewMessage (Staff staff, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3, bool showInstQuit) {
		if (!initialised) {
			Initialise ();
		}
		TickerTapeEntry msg = new TickerTapeEntry ();
		msg.staff = staff;
		msg.player = null;
		msg.club = null;
		msg.agent = -1;
		msg.panelType = panelType;
		msg.backBtnText = backBtnText;
		msg.advanceBtnText = advanceBtnText;
		msg.delay = delay;
		msg.param1 = param1;
		msg.param2 = param2;
		msg.param3 = param3;
		msg.showInstQuit = showInstQuit;

		// A delay of 0 still goes behind entries that are already ready.
		if (delay == -1) {//Insert at the front of the list so it shows ASAP
			tickerMessages.Insert (0, msg);
		} else {
			tickerMessages.Add (msg);
		}

		NewMessageGeneric (delay);
	}

	public static void NewMessage (Player player, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3, bool showInstQuit) {
		if (!initialised) {
			Initialise ();
		}
		TickerTapeEntry msg = new TickerTapeEntry ();
		msg.staff = null;
		msg.player = player;
		msg.club = null;
		msg.agent = -1;
		msg.panelType = panelType;
		msg.backBtnText = backBtnText;
		msg.advanceBtnText = advanceBtnText;
		msg.delay = delay;
		msg.param1 = param1;
		msg.param2 = param2;
		msg.param3 = param3;
		msg.showInstQuit = showInstQuit;

		if (delay == -1) {//Insert at the front of the list so it shows ASAP
			tickerMessages.Insert (0, msg);
		} else {
			tickerMessages.Add (msg);
		}

		NewMessageGeneric (delay);
	}

	public static void NewMessage (Club club, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3, bool showInstQuit) {
		if (!initialised) {
			Initialise ();
		}
		TickerTapeEntry msg = new TickerTapeEntry ();
		msg.staff = null;
		msg.player = null;
		msg.club = club;
		msg.agent = -1;
		msg.panelType = panelType;
		msg.backBtnText = backBtnText;
		msg.advanceBtnText = advanceBtnText;
		msg.delay = delay;
		msg.param1 = param1;
		msg.param2 = param2;
		msg.param3 = param3;
		msg.showInstQuit = showInstQuit;

		if (delay == -1) {//Insert at the front of the list so it shows ASAP
			tickerMessages.Insert (0, msg);
		} else {
			tickerMessages.Add (msg);
		}

		NewMessageGeneric (delay);
	}

	public static void NewMessage (int agent, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3, bool showInstQuit) {
		if (!initialised) {
			Initialise ();
		}
		TickerTapeEntry msg = new TickerTapeEntry ();
		msg.staff = null;
		msg.player = null;
		msg.club = null;
		msg.agent = agent;
		msg.panelType = panelType;
		msg.backBtnText = backBtnText;
		msg.advanceBtnText = advanceBtnText;
		msg.delay = delay;
		msg.param1 = param1;
		msg.param2 = param2;
		msg.param3 = param3;
		msg.showInstQuit = showInstQuit;

		if (delay == -1) {//Insert at the front of the list so it shows ASAP
			tickerMessages.Insert (0, msg);
		} else {
			tickerMessages.Add (msg);
		}

		NewMessageGeneric (delay);
	}

	static void NewMessageGeneric (int delay) {

		if (popUp == null) {
			popUp = PanelManager.Instance.GetTickerTapePopUp();
		}

		// Only ready messages try to show now. Delayed ones wait for AdvanceDay to count them
		// down.
		if (delay <= 0) {
			if (popUp != null && !popUp.IsActive ()) {
				ShowNextMessage ();
			}
		}
	}

	public static void RemoveEntriesFromStaff(Staff oldStaff) {
		// Walks backwards so removals don't shift entries still to be checked.
		for (int i = tickerMessages.Count - 1; i >= 0; i--) {
			if (tickerMessages [i].staff != null && tickerMessages [i].staff == oldStaff) {
				tickerMessages.Remove (tickerMessages [i]);
			}
		}
	}

	public static void RemoveEntriesFromPlayer(Player oldPlayer) {
		for (int i = tickerMessages.Count - 1; i >= 0; i--) {
			if (tickerMessages [i].player != null && tickerMessages [i].player == oldPlayer) {
				tickerMessages.Remove (tickerMessages [i]);
			}
		}
	}

	public static void RemoveEntriesOfType (TickerTapeEntry.TickerTapePanelType msgType, int param1 = -1, int param2 = -1, int param3 = -1) {
		for (int i = tickerMessages.Count - 1; i >= 0; i--) {
			if (tickerMessages [i].panelType == msgType) {
				// -1 acts as a wildcard for each param, so an entry whose param is really -1
				// cannot be singled out.
				if (param1 == -1 || param1 == tickerMessages [i].param1) {
					if (param2 == -1 || param2 == tickerMessages [i].param2) {
						if (param3 == -1 || param3 == tickerMessages [i].param3) {
							tickerMessages.Remove (tickerMessages [i]);
						}
					}
				}
			}
		}
	}

	public static void RemoveEntry (TickerTapeEntry entry) {
		tickerMessages.Remove (entry);
	}

	/// <summary>
	/// Order of precedence: the calendar blocks everything, then the headline, then rewards, then
	/// ticker messages.
	/// </summary>
	public static void ShowNextMessage () {
		if (!initialised) {
			Initialise ();
		}

		if (CalendarDisplay._isActive) {
			return;
		}

		if (Newspaper.IsPendingNewsPaperHeadline () && !Newspaper.showingHeadline) {
			Newspaper.ShowHeadline ();
		}

		if (Newspaper.showingHeadline) {
			return;
		}

		if (RewardsList.IsPendingReward () && !RewardsPopUp.showingReward) {
			RewardsList.ShowNextReward ();
		}

		if (RewardsPopUp.showingReward) {
			return;
		}

		TickerTapeEntry entry = GetNextEntry ();
		if (entry != null) {
			if (popUp == null) {
				popUp = PanelManager.Instance.GetTickerTapePopUp ();
			}
			if (popUp != null && !popUp.IsShowingMsg ()) {
				bool msgShown = popUp.ShowMessage (entry);
				// The entry is dropped whether or not it was shown. Each retry removes one entry,
				// so the recursion ends.
				RemoveEntry (entry);
				if (!msgShown && GetNextEntry () != null) { //if the entry could not be shown then get the next message
					ShowNextMessage ();
				}
			}
		}
	}

	public static TickerTapeEntry GetNextEntry () {
		if (tickerMessages == null || tickerMessages.Count == 0) {
			return null;
		}

		for (int i = tickerMessages.Count - 1; i >= 0; i--) {//Clear out any messages that are ready to go but would have not have a valid message - i.e. no items in the transfer list
			if (tickerMessages [i].delay <= 0) {
				if (TickerTapeEntry.GetMessage (tickerMessages [i]) == null) {
					RemoveEntry (tickerMessages [i]);
				}
			}
		}

		// Returns the first ready entry in list order, so front-inserted entries come out first.
		for (int i = 0; i < tickerMessages.Count; i++) {
			if (tickerMessages [i] != null && tickerMessages [i].delay <= 0) {
				return tickerMessages [i];
			}
		}
		return null;
	}

	/// <summary>
	/// Unlike GetNextEntry, this counts ready entries without dropping ones that have no message.
	/// </summary>
	public static int GetAvailableEntries () {
		int entries = 0;
		if (tickerMessages == null || tickerMessages.Count == 0) { 
			return entries;
		}
		for (int i = 0; i < tickerMessages.Count; i++) {
			if (tickerMessages [i].delay <= 0) {
				entries++;
			} 
		}
		return entries;
	}

	public static void ClearAllMessages () {
		tickerMessages.Clear ();
	}

	public static void AdvanceDay () {
		Newspaper.AdvanceDay ();
		if (tickerMessages != null) {
			for (int i = 0; i < tickerMessages.Count; i++) {
				// Delay drops by one per call.
				if (tickerMessages [i].delay > 0) {
					tickerMessages [i].delay--;
				}
				// An entry that is already ready halts every day until it is shown.
				if (tickerMessages [i].delay <= 0) {
					GameController.Instance.HaltAdvance ();
				}
			}
		}

		if (Newspaper.IsPendingNewsPaperHeadline ()) {
			GameController.Instance.HaltAdvance ();
		}

		if (RewardsList.IsPendingReward ()) {
			GameController.Instance.HaltAdvance ();
		}
	}

	public static bool IsStaffTrainingInProgress(Staff staff) {
		if (tickerMessages != null) {
			for (int i = 0; i < tickerMessages.Count; i++) {
				if (tickerMessages [i].panelType == TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete && tickerMessages [i].staff == staff) {
					return true;
				}
			}
		}

		return false;
	}

  /// <summary>
  /// Save the Ticker Tape Message Box
  /// </summary>
  public static void Save() {

    // When the list is null, nothing is written and any earlier file is left as it was.
    if (tickerMessages != null) {
      //Problem with Best Training: 
      //  When staff objects are stored here, only the ref to the staff not the whole object
      //    therefore when a save happens, the ref of the staff just points to the object in the
      //    staff data store and therefore causes issues on loads when they try to pull the
      //    staff object
      //    We need to create a new staff list of references and set the date each time we save 
      //      so items dont end up being stored in the ticker message tape
      //      Once we pull it back in with a "load" we will need to do a compare by the staff id
      //      to reference the staff object
      List<TickerTapeEntry> saveTTmessages = new List<TickerTapeEntry>();
      saveTTmessages.AddRange(tickerMessages);
      // IDs are written onto the live entries before serializing, with -1 meaning no subject. Load
      // relinks only IDs above -1.
      for (int i = 0; i < tickerMessages.Count; i++) {
        if (tickerMessages[i].club != null) {
          tickerMessages[i].clubID = tickerMessages[i].club.ClubID;
        } else {
          tickerMessages[i].clubID = -1;
        }

        if (tickerMessages[i].player != null) {
          tickerMessages[i].playerID = tickerMessages[i].player._pID;
        } else {
          tickerMessages[i].playerID = -1;
        }

        if (tickerMessages[i].staff != null) {
          tickerMessages[i].staffID = tickerMessages[i].staff.StaffID;
        } else {
          tickerMessages[i].staffID = -1;
        }
      }

      JsonSerializerSettings settings = new JsonSerializerSettings();
      settings.TypeNameHandling = TypeNameHandling.All;
      settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
      settings.DefaultValueHandling = DefaultValueHandling.Ignore;
      settings.NullValueHandling = NullValueHandling.Ignore;

      string jsonData = JsonConvert.SerializeObject(saveTTmessages, Formatting.None, settings);
      DataManager.Instance.WriteDataFile("TickerMessage.txt", jsonData, (bool success) => {
      });
    }
  }

  /// <summary>
  /// Load the Ticker Tape Message Box
  /// </summary>
  public static void Load(bool loadLocal) {
    if (loadLocal) {
      Load();
    } else {
      DataManager.Instance.FireBaseDownLoadFromCloudToFile(Load, null, "TickerMessage.txt", DataManager.FileType.SaveGame);
    }
  }

  public static void Load() {
    DataManager.Instance.FileExists("TickerMessage.txt", (bool exists) => {
      if (exists) {
        tickerMessages = JsonConvert.DeserializeObject<List<TickerTapeEntry>>(DataManager.Instance.ReadTextFile("TickerMessage.txt"));//gets the message and all the staff but it wont have data for the club object

        // Needs DataManager's Clubs, Players and Staff loaded first. An ID with no match leaves
        // that subject null.
        for (int i = 0; i < tickerMessages.Count; i++) {
          if(tickerMessages[i].clubID > -1) {
            tickerMessages[i].club = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == tickerMessages[i].clubID);//link the club object from the club object loaded prev in the data manager with the correct staff list by ID number
          }

          if (tickerMessages[i].playerID > -1) {
            tickerMessages[i].player = DataManager.Instance.Players.FirstOrDefault(p => p._pID == tickerMessages[i].playerID);//link the player object from the player object loaded prev in the data manager with the correct staff list by ID number
          }

          if (tickerMessages[i].staffID > -1) {
            tickerMessages[i].staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == tickerMessages[i].staffID);//link the staff object from the staff object loaded prev in the data manager with the correct staff list by ID number
          }
        }
      }
    });

    // Set whether or not the file exists.
    loadComplete = true;
  }
}
