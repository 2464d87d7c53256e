/*
 * Schedules local Android return notifications and acts on them when the player comes back. A
 * single persistent instance is set up in Awake. SetUpReturnNotifications cancels ids 1–15. It
 * then schedules twelve short-term and three long-term messages whose localized texts come from
 * GetNotificationString. It records each long message's type and fire time in PlayerPrefs slots
 * 0–2. CheckNotificationPrompts later reads those slots and, for a bonus or incident whose time
 * has passed, grants the reward or shows a ticker-tape prompt, then clears the slot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class NotificationManager : MonoBehaviour
{
	/// <summary>
	/// Keeps the first instance across scene loads and destroys any later copy, so Instance refers
	/// to one object.
	/// </summary>
	public void Awake()
	{
		if (NotificationManager.Instance == null)
		{
			NotificationManager.Instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			NotificationManager.Instance.Initialise();
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Initialise()
	{
	}

	/// <summary>
	/// Builds the localized message for a type. ReturnGame yields an empty string when there is no
	/// club or no next fixture, as does none. SetUpReturnNotifications uses that empty result to
	/// decide whether ReturnGame is eligible.
	/// </summary>
	public string GetNotificationString(NotificationManager.CSDNotificationType notification)
	{
		Club myClub = GameController.Instance.GetMyClub();
		switch (notification)
		{
		case NotificationManager.CSDNotificationType.Return1:
			return string.Format(I2.Loc.ScriptLocalization.PN_Return1, new object[0]);
		case NotificationManager.CSDNotificationType.Return2:
			return string.Format(I2.Loc.ScriptLocalization.PN_Return2, new object[0]);
		case NotificationManager.CSDNotificationType.Return3:
			return string.Format(I2.Loc.ScriptLocalization.PN_Return3, DataManager.Instance.CurrentUser.GetFormalName());
		case NotificationManager.CSDNotificationType.Return4:
			return string.Format(I2.Loc.ScriptLocalization.PN_Return4, new object[0]);
		case NotificationManager.CSDNotificationType.Return5:
			return string.Format(I2.Loc.ScriptLocalization.PN_Return5, new object[0]);
		case NotificationManager.CSDNotificationType.ReturnGame:
		{
			if (myClub != null)
			{
				Fixture nextFixtureForClub = FixtureManager.GetNextFixtureForClub(myClub);
				if (nextFixtureForClub != null)
				{
					if (nextFixtureForClub._homeTeam == myClub)
					{
						return string.Format(I2.Loc.ScriptLocalization.PN_ReturnGame, new object[0]);
					}
					return string.Format(I2.Loc.ScriptLocalization.PN_ReturnGame, new object[0]);
				}
			}
			break;
		}
		case NotificationManager.CSDNotificationType.ReturnLong1:
			return string.Format(I2.Loc.ScriptLocalization.PN_ReturnLong1, new object[0]);
		case NotificationManager.CSDNotificationType.ReturnLong2:
			return string.Format(I2.Loc.ScriptLocalization.PN_ReturnLong2, new object[0]);
		case NotificationManager.CSDNotificationType.ReturnLong3:
			return string.Format(I2.Loc.ScriptLocalization.PN_ReturnLong3, new object[0]);
		case NotificationManager.CSDNotificationType.ReturnBonus:
			// The bonus text is formatted with the current ReturnBonus reward amount.
			return string.Format(I2.Loc.ScriptLocalization.PN_ReturnBonus, Reward.GetRewardAmount(Reward.RewardType.ReturnBonus));
		case NotificationManager.CSDNotificationType.ReturnIncident:
			return string.Format(I2.Loc.ScriptLocalization.PN_ReturnIncident, new object[0]);
		}
		return string.Empty;
	}

	/// <summary>
	/// Cancels the ids used by SetUpReturnNotifications: 1–12 for short messages and 13–15 for long
	/// ones. Off Android it does nothing.
	/// </summary>
	private void ClearOldNotifications()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			for (int i = 0; i < 12; i++)
			{
				PartaGames.Android.LocalNotificationUnity.CancelNotification(i + 1);
			}
			for (int j = 0; j < 3; j++)
			{
				PartaGames.Android.LocalNotificationUnity.CancelNotification(13 + j);
			}
		}
	}

	/// <summary>
	/// Reads the three slots written by SetUpReturnNotifications. Stored values are
	/// CSDNotificationType ints, so 10 is ReturnBonus and 11 is ReturnIncident. Other types are
	/// only reset.
	/// </summary>
	public void CheckNotificationPrompts()
	{
		for (int i = 0; i < 3; i++)
		{
			if (PlayerPrefs.GetInt("LastNotificationType" + i, 0) == 10)
			{
				DateTime now;
				// Acts only once the recorded fire time has passed. The date must parse with the
				// same DataManager.DateCulture used when it was saved.
				if (PlayerPrefs.HasKey("LastNotificationDate" + i) && DateTime.TryParse(PlayerPrefs.GetString("LastNotificationDate" + i), DataManager.DateCulture, DateTimeStyles.None, out now) && DateTime.Now > now)
				{
					RewardsList.NewReward(Reward.RewardType.ReturnBonus, 0);
				}
			}
			else if (PlayerPrefs.GetInt("LastNotificationType" + i, 0) == 11)
			{
				DateTime now2;
				if (PlayerPrefs.HasKey("LastNotificationDate" + i) && DateTime.TryParse(PlayerPrefs.GetString("LastNotificationDate" + i), DataManager.DateCulture, DateTimeStyles.None, out now2) && DateTime.Now > now2)
				{
					Club myClub = GameController.Instance.GetMyClub();
					if (myClub != null)
					{
						List<TickerTapeEntry.TickerTapePanelType> list = new List<TickerTapeEntry.TickerTapePanelType>
						{
							TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1,
							TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2,
							TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3
						};
						// PlayerBehaviour1 uses -30 and the other two panel types use -40. The
						// value is passed with a random squad player's id.
						TickerTapeEntry.TickerTapePanelType tickerTapePanelType = list[UnityEngine.Random.Range(0, list.Count)];
						int num;
						if (tickerTapePanelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1)
						{
							num = -30;
						}
						else
						{
							num = -40;
						}
						List<Player> players = myClub._squadController.GetPlayers();
						int index = UnityEngine.Random.Range(0, players.Count);
						PanelManager.Instance.ShowTickerTapeMessage(myClub, tickerTapePanelType, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.AGREE, -1, (int)players[index]._pID, num, -1, false);
					}
				}
			}
			// Clearing the slot keeps the prompt from firing again on the next check.
			PlayerPrefs.SetInt("LastNotificationType" + i, 0);
		}
	}

	/// <summary>
	/// Old ids are cancelled first so the fixed ids 1–15 can be reused.
	/// </summary>
	public void SetUpReturnNotifications()
	{
		this.ClearOldNotifications();
		List<NotificationManager.CSDNotificationType> list = new List<NotificationManager.CSDNotificationType>
		{
			NotificationManager.CSDNotificationType.Return1,
			NotificationManager.CSDNotificationType.Return2,
			NotificationManager.CSDNotificationType.Return3,
			NotificationManager.CSDNotificationType.Return4,
			NotificationManager.CSDNotificationType.Return5
		};
		// ReturnGame joins the pool only when a next fixture exists.
		if (this.GetNotificationString(NotificationManager.CSDNotificationType.ReturnGame) != string.Empty)
		{
			list.Add(NotificationManager.CSDNotificationType.ReturnGame);
		}
		for (int i = 0; i < 12; i++)
		{
			int num = 6;
			float num2;
			// The first six fire at whole-day steps, 24 to 144 hours. The next six restart at 24
			// hours with a random 1–3 hour offset, so i = 8 gives 72 hours plus or minus 1–3.
			if (i < num)
			{
				num2 = (float)((i + 1) * 24);
			}
			else
			{
				num2 = (float)((i - (num - 1)) * 24);
				float num3 = UnityEngine.Random.Range(1f, 3f);
				// Range(0, 100) > 50 picks 51–99, so the earlier time is chosen 49 times in 100.
				if (UnityEngine.Random.Range(0, 100) > 50)
				{
					num2 -= num3;
				}
				else
				{
					num2 += num3;
				}
			}
			NotificationManager.CSDNotificationType notification = list[UnityEngine.Random.Range(0, list.Count)];
			this.ScheduleNotification(this.GetNotificationString(notification), DateTime.Now.AddHours((double)num2), i + 1);
		}
		List<NotificationManager.CSDNotificationType> list2 = new List<NotificationManager.CSDNotificationType>
		{
			NotificationManager.CSDNotificationType.ReturnLong1,
			NotificationManager.CSDNotificationType.ReturnLong2,
			NotificationManager.CSDNotificationType.ReturnLong3,
			NotificationManager.CSDNotificationType.ReturnBonus,
			NotificationManager.CSDNotificationType.ReturnIncident
		};
		for (int j = 0; j < 3; j++)
		{
			int num4 = 0;
			// Long messages fire at 168, 240 and 336 hours, that is 7, 10 and 14 days.
			switch (j)
			{
			case 0:
				num4 = 168;
				break;
			case 1:
				num4 = 240;
				break;
			case 2:
				num4 = 336;
				break;
			}
			NotificationManager.CSDNotificationType v = list2[UnityEngine.Random.Range(0, list2.Count)];
			DateTime dateTime = DateTime.Now.AddHours((double)num4);
			this.ScheduleNotification(this.GetNotificationString(v), dateTime, 13 + j);
			// Saves the enum value so CheckNotificationPrompts can act on it later, which means
			// the enum values must stay stable.
			PlayerPrefs.SetInt("LastNotificationType" + j, (int)v);
			PlayerPrefs.SetString("LastNotificationDate" + j, dateTime.ToString(DataManager.DateCulture));
			// Removing the pick gives the three long messages distinct types.
			list2.Remove(v);
		}
	}

	private void ScheduleNotification(string text, DateTime fireDate, int id)
	{
		// Only the Android path is called, so other platforms schedule nothing.
		this.ScheduleNotificationForAndroidWithMessage(text, fireDate, id);
	}

	private void ScheduleNotificationForiOSWithMessage(string text, DateTime fireDate)
	{
	}

	private void ScheduleNotificationForAndroidWithMessage(string text, DateTime fireDate, int id)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Every notification uses the localized Director_Of_Football term as its title.
			PartaGames.Android.LocalNotificationUnity.SendNotification(I2.Loc.ScriptLocalization.Director_Of_Football, text, fireDate, id);
		}
	}

	/// <summary>
	/// The slot index 0–2 is appended to these prefixes, as in LastNotificationDate0.
	/// </summary>
	private const string notificationDateKey = "LastNotificationDate";

	private const string notificationTypeKey = "LastNotificationType";

	private const int numShortNotifications = 12;

	private const int numLongNotifications = 3;

	public static NotificationManager Instance;

	/// <summary>
	/// Values are stored as ints in PlayerPrefs and checked as 10 and 11, so the order must not
	/// change.
	/// </summary>
	public enum CSDNotificationType
	{
		none,
		Return1,
		Return2,
		Return3,
		Return4,
		Return5,
		ReturnGame,
		ReturnLong1,
		ReturnLong2,
		ReturnLong3,
		ReturnBonus,
		ReturnIncident
	}
}
