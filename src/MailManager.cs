/*
 * Keeps the game's mail as two static lists, mail already shown and mail held back until a later
 * date, plus a running unread count. AddMail puts a new Mail in one list by its delay. AdvanceDate
 * counts down action and expiry values and moves held-back mail into the inbox once its appear
 * date falls inside the days just advanced. Save writes both lists as one JSON file, and Load
 * splits them again by comparing each appear date with the current date. Adds, loads, reads,
 * clears and arriving mail raise MailBoxUpdated, and mail that needs an answer calls
 * GameController.Instance.HaltAdvance.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;

public static class MailManager {
  static List<Mail> _mailBox = new List<Mail>();
  public static List<Mail> _pendingMail = new List<Mail>();
  /// <summary>
  /// Kept up by increments and decrements; only Load recounts it from scratch, and only from the
  /// inbox.
  /// </summary>
  public static int _unreadMail { get; private set; }
  /// <summary>
  /// HardReset drops every subscriber, so listeners must subscribe again after a reset.
  /// </summary>
  public static System.Action MailBoxUpdated;

  /// <summary>
  /// Set as soon as Load has made its FileExists request, whether or not a file exists.
  /// </summary>
  public static bool loadComplete = false;

  public static void HardReset() {
    if (_mailBox != null)
      _mailBox.Clear();
    _unreadMail = 0;
    if (MailBoxUpdated != null)
      MailBoxUpdated = null;
    if (_pendingMail != null)
      _pendingMail.Clear();
  }

  static void PlayeNewMailSound() {
    // Returns early while the incoming-mail effect is still playing, so several mails arriving in
    // one step play it only once.
    if (!!SoundManager.Get().IsSoundEffectPlaying (MelriLio_Enums.SFX.incommingMail))
      return;
    SoundManager.Get().PlaySoundEffect (MelriLio_Enums.SFX.incommingMail, false);
  }


	/// <summary>
	/// Adds the mail.
	/// </summary>
	/// <param name="type">Mail type.</param>
	/// <param name="sender">Sender.</param>
	/// <param name="mailExpiry">Mail expiry - in days</param>
	/// <param name="mailDelay">Time until mail appears in days</param>
	/// <param name="requiresAction">Requires action delay - If -1 then action before advancing day, if 0 then action immediately required, if >0 then days delay until action</param> 
	/// <param name="player">Player.</param>
	/// <param name="staff">Staff.</param>
	/// <param name="club">Club.</param>
	/// <param name="value1">Value1.</param>
	/// <param name="fixedString">Fixed string.</param>
	/// <param name="value2">Value2.</param>
	/// <param name="value3">Value3.</param>
	/// <param name="value4">Value4.</param>
	/// <param name="value5">Value5.</param>
	public static void AddMail(Mail.MailType type, string sender, int mailExpiry = 30, int mailDelay = 0, int requiresAction = -2, Player player = null, Staff staff = null, Club club = null, int value1 = 0, string fixedString = null, int value2 = 0, int value3 = 0, int value4 = 0, int value5 = 0) { 
		// The constructor takes requiresAction before mailDelay, the reverse of this method's
		// parameter order.
		Mail m = new Mail(type, sender, mailExpiry, requiresAction, mailDelay, player, staff, club, value1, fixedString, value2, value3, value4, value5);

		// A delay of zero or less shows the mail now and counts it as unread; a positive delay
		// leaves it out of the unread count until AdvanceDate moves it.
		if (mailDelay <= 0) {
			PlayeNewMailSound ();
			_mailBox.Add (m);
			_unreadMail++;
		} else {
			_pendingMail.Add (m);
		}

		Updated ();

		// -1 and 0 halt here even when the mail is held back; the default -2 and positive values
		// do not.
		if (requiresAction == -1 || requiresAction == 0)
			GameController.Instance.HaltAdvance ();
	}

	/// <summary>
	/// Save the Mail Box
	/// </summary>
	public static void Save() {
		// Pending mail follows the inbox in one list; Load separates them again by appear date,
		// not by position.
		List<Mail> saveBox = new List<Mail> ();
		saveBox.AddRange (_mailBox);
		saveBox.AddRange (_pendingMail);

		JsonSerializerSettings settings = new JsonSerializerSettings ();
		settings.TypeNameHandling = TypeNameHandling.All;
		settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
		// Fields holding default or null values are left out of the JSON and come back as defaults
		// on load.
		settings.DefaultValueHandling = DefaultValueHandling.Ignore;
		settings.NullValueHandling = NullValueHandling.Ignore;

		string jsonData = JsonConvert.SerializeObject (saveBox, Formatting.None, settings);
		DataManager.Instance.WriteDataFile("Mailbox.txt", jsonData, (bool success) => {
    });

		// Runs only after the JSON string is built, so the saved text holds each mail's values
		// from before RevertCaretakerID.
		for (int i = 0; i < saveBox.Count; i++) {
			saveBox [i].RevertCaretakerID ();
		}
	}

	/// <summary>
	/// Load the Mail Box
	/// </summary>
	public static void Load (bool loadLocal) {
		if (loadLocal) {
			Load ();
		}
		else {
			// Downloads the save file from the cloud, then runs the parameterless Load as the
			// callback.
			DataManager.Instance.FireBaseDownLoadFromCloudToFile (Load, null, "Mailbox.txt", DataManager.FileType.SaveGame);
		}
	}


  public static void Load() {
    DataManager.Instance.FileExists("Mailbox.txt", (bool exists) => {
      if (exists) {
        List<Mail> loadBox = JsonConvert.DeserializeObject<List<Mail>>(DataManager.Instance.ReadTextFile("Mailbox.txt"));
        // Both sides use .Date, so the time of day is ignored: mail whose appear date is today
        // goes to the inbox, and mail dated tomorrow stays pending.
        _mailBox = loadBox.FindAll(m => m._appearDate.Date <= DateManager.GetDate().Date);
        _pendingMail = loadBox.FindAll(m => m._appearDate.Date > DateManager.GetDate().Date);
        _unreadMail = _mailBox.FindAll(m => m.IsUnread()).Count;
        Updated();
      }
    });

    loadComplete = true;
  }

  /// <summary>
  /// OnDestroyMail runs first and may add a reply through AddMail. This method does not raise
  /// MailBoxUpdated.
  /// </summary>
  public static void DestroyMail(Mail destroyMail) {
    OnDestroyMail (destroyMail);
    if (destroyMail.IsUnread())
      _unreadMail--;
    _mailBox.Remove(destroyMail);
  }

  public static void DestroyPendingMail(Mail destroyMail) {
    OnDestroyMail (destroyMail);
    if (destroyMail.IsUnread())
      _unreadMail--;
    _pendingMail.Remove(destroyMail);
  }

  /// <summary>
  /// Lowers the count with no link to any mail and no floor, so each call must match one inbox mail
  /// going from unread to read.
  /// </summary>
  public static void ReadMail() {
    _unreadMail--;
    Updated();
  }

  static void Updated() {
    if (MailBoxUpdated != null)
      MailBoxUpdated();
  }

  public static List<Mail> GetMail(bool unreadOnly = false) {
    if (unreadOnly) {
      // Unlike Load, this compares full DateTimes, time of day included. Without the flag the live
      // inbox list is returned, not a copy.
      return _mailBox.FindAll(m => m.IsUnread() && m._appearDate <= DateManager.GetDate());
	  }
    return _mailBox;
  }

  public static void ClearMail() {
    _mailBox.Clear();
    _pendingMail.Clear();
    _unreadMail = 0;
    Updated();
  }

  public static void AdvanceDate(int numDays) {

    DateTime iDate = DateManager.GetDate();

    // Old Mail
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      // Counts down once per call, not per day: a value of 2 after AdvanceDate(3) becomes 1.
      if (_mailBox[i]._requiresAction > 0)
        _mailBox[i]._requiresAction--;
      // A mail left at 0 halts advancing on every call until it is removed.
      if (_mailBox[i]._requiresAction == 0)
        GameController.Instance.HaltAdvance();
      
      // Only the step that lands exactly on 0 destroys a mail; one that starts at 0 or below goes
      // negative and stays.
      _mailBox[i]._mailExpiry--;
      if (_mailBox[i]._mailExpiry == 0) {
        _mailBox[i].OnDestroy();
        DestroyMail(_mailBox[i]);
      }
    }

    // Pending mail
    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      // The window runs from just after today minus numDays up to today. If today is the 10th and
      // numDays is 3, mail dated after the 7th and up to the 10th arrives; mail dated earlier
      // stays pending.
      if (_pendingMail[i]._appearDate > iDate.AddDays(-1*numDays) && _pendingMail[i]._appearDate <= iDate) {
        PlayeNewMailSound ();
        _mailBox.Add(_pendingMail[i]);
        _unreadMail++;

        if (_pendingMail[i]._requiresAction == -1 || _pendingMail[i]._requiresAction == 0)
          GameController.Instance.HaltAdvance ();

        _pendingMail.RemoveAt(i);
        Updated();
      }
    }
  }

  /// <summary>
  /// Each matching mail gets OnDestroy and then the Destroy call for its own list, so the unread
  /// count stays in step.
  /// </summary>
  public static void ClearMailForPlayer(Mail.MailType mailType, Player player) {
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      if (_mailBox[i]._mailType == mailType && _mailBox[i].GetPlayer() == player) {
        _mailBox[i].OnDestroy();
        DestroyMail(_mailBox[i]);
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      if (_pendingMail[i]._mailType == mailType && _pendingMail[i].GetPlayer() == player) {
        _pendingMail[i].OnDestroy();
        DestroyPendingMail(_pendingMail[i]);
      }
    }
  }

  /// <summary>
  /// Checks the inbox and pending mail alike.
  /// </summary>
  public static bool DoesMailExist(Mail.MailType mailType) {
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      if (_mailBox[i]._mailType == mailType) {
        return true;
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      if (_pendingMail[i]._mailType == mailType) {
        return true;
      }
    }

    return false;
  }

  public static bool DoesAdvertisingOfferExistForTypeMailExist(PremiumAdvertisingType premiumAdvertisingType)
  {
    for (int i = _mailBox.Count - 1; i >= 0; i--)
    {
      // Premium advertising offers store their type as an int in _value3.
      if (_mailBox[i]._mailType == Mail.MailType.PremiumAdvertisingOffer && _mailBox[i]._value3 == (int)premiumAdvertisingType)
      {
        return true;
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--)
    {
      if (_pendingMail[i]._mailType == Mail.MailType.PremiumAdvertisingOffer && _pendingMail[i]._value3 == (int)premiumAdvertisingType)
      {
        return true;
      }
    }

    return false;
  }

  public static bool DoesMailForPlayerExist(Mail.MailType mailType, Player player) {
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      if (_mailBox[i]._mailType == mailType && _mailBox[i].GetPlayer() == player) {
        return true;
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      if (_pendingMail[i]._mailType == mailType && _pendingMail[i].GetPlayer() == player) {
        return true;
      }
    }

    return false;
  }

  public static void ClearMailForStaff(Mail.MailType mailType, Staff staff) {
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      if (_mailBox[i]._mailType == mailType && _mailBox[i].GetStaff() == staff) {
        _mailBox[i].OnDestroy();
        DestroyMail(_mailBox[i]);
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      if (_pendingMail[i]._mailType == mailType && _pendingMail[i].GetStaff() == staff) {
        _pendingMail[i].OnDestroy();
        DestroyPendingMail(_pendingMail[i]);
      }
    }
  }

  public static void ClearMailForRole(Mail.MailType mailType, StaffType staffRole) {
    for (int i = _mailBox.Count - 1; i >= 0; i--) {
      if (_mailBox[i]._mailType == mailType) {
        Staff staff = _mailBox[i].GetStaff();
        // Mail without staff never matches a role.
        if (staff != null && staff.Position == staffRole) {
          _mailBox[i].OnDestroy();
          DestroyMail(_mailBox[i]);
        }
      }
    }

    for (int i = _pendingMail.Count - 1; i >= 0; i--) {
      if (_pendingMail[i]._mailType == mailType) {
        Staff staff = _pendingMail[i].GetStaff();
        if (staff != null && staff.Position == staffRole) {
          _pendingMail[i].OnDestroy();
          DestroyPendingMail(_pendingMail[i]);
        }
      }
    }
  }

	private static void OnDestroyMail(Mail destroyMail) {
		// Only this mail type with under 50 contract months left gets a reply.
		if (destroyMail._mailType == Mail.MailType.PlayerWantsToEndCareerWithClub && destroyMail.GetPlayer().GetRemainingContractMonths() < 50) {
			// Range(0, 100) gives 0 to 99, so values 50 and up make an even chance of a positive
			// reply.
			if (UnityEngine.Random.Range (0, 100) >= 50) {
				AddMail (Mail.MailType.PlayerReactionPositive, destroyMail._sender, 7, 0, -1, destroyMail.GetPlayer ());
			}
			else {
				// Both replies expire in 7 days and use requiresAction -1, so each one halts
				// advancing. A negative reply also stops contract renewal and sets morale to 35.
				AddMail (Mail.MailType.PlayerReactionNegative, destroyMail._sender, 7, 0, -1, destroyMail.GetPlayer ());
				destroyMail.GetPlayer ().SetWontRenewContract ();
				destroyMail.GetPlayer ().Morale = 35;
			}
		}
	}
}
