/*
 * Shows one queued message at a time in a pop-up whose speaker avatar and titles come from the
 * message's staff member, player, club board or agent. It reveals the text letter by letter and
 * turns the player's answer into game actions. ShowMessage fills the panel and brings it in; a
 * manager-driven BringIn disables navigation and starts the reveal, and Update advances it each
 * frame. OnAccept or OnDecline act on the stored entry, then either open another panel or look at
 * the next TickerTapeList entry. If that entry has the same speaker, they reuse this panel through
 * ShowMessageFromSameAvatar; otherwise they dismiss it and ask TickerTapeList for the next
 * message.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel keeps the entry on display in thisEntry, and every answer handler below reads its
/// panel type, subjects and params from there.
/// </summary>
public class TickerTapePopUp : BasePanel
{
	/// <summary>
	/// Seconds per revealed letter, so about 66.7 letters appear per second; UpdateDisplayedText
	/// and OnClickThrough work with the same 0.015 value.
	/// </summary>
	private const float timeToNextLetter = 0.015f;

	/// <summary>
	/// Upper title line: the speaker's name, or the chairman label for club board messages.
	/// </summary>
	public Text titleTextTop;

	/// <summary>
	/// Lower title line: the speaker's role, or the board label for club messages.
	/// </summary>
	public Text titleTextBottom;

	public Text messageText;

	/// <summary>
	/// Back button, hidden when the entry has no back text; its active state also decides whether
	/// Update runs the base panel update.
	/// </summary>
	public GameObject button1;

	/// <summary>
	/// Optional quit button; it is null-checked and follows each entry's showInstQuit flag.
	/// </summary>
	public GameObject instQuitBtn;

	public Text button1Text;

	/// <summary>
	/// Answer buttons, paired by index with actionBtnsText; SetUpActionBtns reads actionBtnsText[i]
	/// for every i below actionBtns.Length, so the text array must be at least as long. The label
	/// set at index i lines up with the acceptBtnNumber case i in OnAccept.
	/// </summary>
	public GameObject[] actionBtns;

	public Text[] actionBtnsText;

	public Avatar avatar;

	/// <summary>
	/// Card for staff of another club, or for any staff when you have no club; OnSelectStaffCard
	/// fills it with SetStaff before returning it.
	/// </summary>
	public StaffSearchDataCard staffDataCard;

	/// <summary>
	/// Card for players of other clubs; OnSelectPlayerCard also requires it to be assigned before
	/// it uses the own-club card.
	/// </summary>
	public PlayerInfo_Panel playerDataCard;

	/// <summary>
	/// Card for youth players, used for players with ClubID -10 and for academy recommendations.
	/// </summary>
	public PlayerInfo_Panel youthPlayerDataCard;

	/// <summary>
	/// Card for players of your own club, filled by OnSelectPlayerCard.
	/// </summary>
	public PlayerInfo_Panel myPlayerDataCards;

	/// <summary>
	/// Friendly opponent picker, opened as the next panel when a FriendlyGameSelect entry is
	/// accepted.
	/// </summary>
	public FriendlyTeamSelect friendlyTeamSelect;

	/// <summary>
	/// Optional jobs screen; when you have no club, AgentCountryRequest switches it to agent mode
	/// instead of sending mail.
	/// </summary>
	public JobsScreen_Panel jobScreenPanel;

	/// <summary>
	/// Cards for your own club's staff, indexed by the int value of StaffType; OnSelectStaffCard
	/// indexes it with staff.Position, so every position used must be below the array length, 10
	/// here.
	/// </summary>
	public BasePanel[] myClubStaffDataCards = new BasePanel[10];

	/// <summary>
	/// Seconds since the current text started revealing; StartTickerTape resets it, Update grows it
	/// and OnClickThrough jumps it past the end.
	/// </summary>
	private float timeOnScreen;

	/// <summary>
	/// Resolved message text of the current entry; while it is null the message Text is left as it
	/// was.
	/// </summary>
	private string displayText;

	/// <summary>
	/// Entry now on screen; ShowMessage and ShowMessageFromSameAvatar replace it, and OnAccept and
	/// OnDecline act on it.
	/// </summary>
	private TickerTapeEntry thisEntry;

	/// <summary>
	/// Set when a message is loaded and cleared by DismissThisPanel; IsShowingMsg reports it.
	/// </summary>
	private bool showingMsg;

	/// <summary>
	/// Only a manager-driven bring-in disables the navigation buttons and restarts the reveal;
	/// DismissCompleteEvent turns the buttons back on when the panel leaves.
	/// </summary>
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			PanelManager.Instance.EnableNavButtons(false);
			StartTickerTape();
		}
	}

	/// <summary>
	/// Loads an entry into the panel and brings it in; returns false and shows nothing when the
	/// entry has no message text.
	/// </summary>
	public bool ShowMessage(TickerTapeEntry entry)
	{
		// Advance is halted before the null check, so it stays halted even when the method returns
		// false.
		GameController.Instance.HaltAdvance();
		thisEntry = entry;
		displayText = TickerTapeEntry.GetMessage(entry);
		if (displayText == null)
		{
			return false;
		}
		// The speaker is picked in the order staff, player, club board, agent, with agent -1
		// meaning none; an entry with no speaker keeps the avatar and titles of the previous
		// message.
		if (entry.staff != null)
		{
			avatar.SetFromSeed(entry.staff._avatarID);
			titleTextTop.text = entry.staff.Name;
			titleTextBottom.text = Utils.GetRoleString(entry.staff.Position);
		}
		else if (entry.player != null)
		{
			avatar.SetFromSeed(entry.player._avatarID);
			// Players also get kit colours on the avatar; the other speakers only get a face from
			// the seed.
			avatar.SetPlayerClothes(1, entry.player.GetKitColor(1), entry.player.GetKitColor(2));
			titleTextTop.text = entry.player.PlayerName;
			titleTextBottom.text = entry.player.GetRoleString();
		}
		else if (entry.club != null)
		{
			// Board messages use a seed taken from the club together with fixed chairman and board
			// titles.
			avatar.SetFromSeed(Avatar.GetSeedForBoard(entry.club));
			titleTextTop.text = ScriptLocalization.Chairman;
			titleTextBottom.text = ScriptLocalization.Board_of_Directors;
		}
		else if (entry.agent != -1)
		{
			avatar.SetFromSeed(Utils.GetAgentAvatar(entry.agent));
			titleTextTop.text = Utils.GetAgentName(entry.agent);
			titleTextBottom.text = ScriptLocalization.Agent;
		}
		// No back text means no back button, which also stops Update from calling the base update.
		if (entry.backBtnText == null)
		{
			button1.SetActive(value: false);
		}
		else
		{
			button1.SetActive(value: true);
			button1Text.text = entry.backBtnText;
		}
		if (instQuitBtn != null)
		{
			instQuitBtn.SetActive(entry.showInstQuit);
		}
		// Buttons are set for the new entry before the panel is brought in.
		SetUpActionBtns(entry);
		showingMsg = true;
		BringIn();
		return true;
	}

	/// <summary>
	/// Follow-up from the same speaker while the panel is already on screen: avatar and titles are
	/// kept and the reveal restarts through StartTickerTape instead of BringIn. thisEntry is
	/// replaced before the null check, so on a false return it already holds the rejected entry,
	/// which the retry in OnAccept relies on.
	/// </summary>
	private bool ShowMessageFromSameAvatar(TickerTapeEntry entry)
	{
		GameController.Instance.HaltAdvance();
		thisEntry = entry;
		displayText = TickerTapeEntry.GetMessage(entry);
		if (displayText == null)
		{
			return false;
		}
		if (entry.backBtnText == null)
		{
			button1.SetActive(value: false);
		}
		else
		{
			button1.SetActive(value: true);
			button1Text.text = entry.backBtnText;
		}
		if (instQuitBtn != null)
		{
			instQuitBtn.SetActive(entry.showInstQuit);
		}
		SetUpActionBtns(entry);
		showingMsg = true;
		StartTickerTape();
		// This path shows the entry without TickerTapeList.ShowNextMessage, so the entry is
		// removed from the list here once it is on screen.
		TickerTapeList.RemoveEntry(entry);
		return true;
	}

	/// <summary>
	/// Labels and shows the answer buttons for the entry's panel type. Each case maps a button
	/// index to a localized label; a null label hides the button, and a slot whose button or text
	/// is null is left alone. Types without a case show only button 0 with the entry's advance
	/// text. Example: TalkToBoardIntro with four buttons shows 0 and 1 and hides 2 and 3.
	/// </summary>
	private void SetUpActionBtns(TickerTapeEntry entry)
	{
		switch (entry.panelType)
		{
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy:
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom:
		{
			// Index i shows playing style i + 1, and any index whose style string is null is
			// hidden; OnAccept adds 1 back to the pressed index to get the style number.
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string playingStyleString = Utils.GetPlayingStyleString(i + 1);
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (playingStyleString != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = playingStyleString;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Three choices that OnAccept maps to bonus levels: 0 none, 1 five percent, 2 ten percent.
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.Nothing;
					break;
				case 1:
					buttonText = "5%";
					break;
				case 2:
					buttonText = "10%";
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 rates now, 1 sets a six-month reminder and 2 stops the asking, as in the RateApp
		// case of OnAccept.
		case TickerTapeEntry.TickerTapePanelType.RateApp:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.RateButton;
					break;
				case 1:
					buttonText = ScriptLocalization.RateRemind;
					break;
				case 2:
					buttonText = ScriptLocalization.RateDontAskAgain;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 leads to the funds menu and 1 to the new contract reply.
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardIntro:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.IncreaseFunds;
					break;
				case 1:
					buttonText = ScriptLocalization.NewContract;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 requests all budgets, 1 the wage budget, and 2 opens the available funds
		// question.
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFunds:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.WageAndAvailableFunds;
					break;
				case 1:
					buttonText = ScriptLocalization.Wage_Budget;
					break;
				case 2:
					buttonText = ScriptLocalization.Available_Funds;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 requests an increase of all budgets, 1 a seating capacity increase.
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardAvailableFundsQ1:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.SquadDevelopment;
					break;
				case 1:
					buttonText = ScriptLocalization.IncreaseCapcity;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.TalkToManagerIntro:
		{
			DateTime date = DateManager.GetDate();
			// In season unless the date is in June, July or the first half of August. Example: 10
			// August is month 8 with day below 16, so false and buttons 2 and 3 are hidden; 16
			// August or a date in September gives true.
			bool inSeason = !(date.Month > 5 && date.Month < 8) && (date.Month != 8 || date.Day >= 16);
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.Suggest_Tactics;
					break;
				case 1:
					buttonText = ScriptLocalization.TM_ForcePlaystyle;
					break;
				case 2:
					buttonText = (inSeason ? ScriptLocalization.TM_Performance : null);
					break;
				case 3:
					buttonText = (inSeason ? ScriptLocalization.TM_PoorDiscipline : null);
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.TalkToManagerPerformance:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.TM_PraisePerformance;
					break;
				case 1:
					buttonText = ScriptLocalization.TM_DemandImprovements;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 offers no contract, 1 and 2 a one- and two-year deal; OnAccept raises the staff
		// rating for any of them.
		case TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.NotNow;
					break;
				case 1:
					buttonText = ScriptLocalization._1Year;
					break;
				case 2:
					buttonText = ScriptLocalization._2Year;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 argues about budget and 1 about targets; OnAccept picks the board's reply from
		// club finances and board style.
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappy:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.NotEnoughBudget;
					break;
				case 1:
					buttonText = ScriptLocalization.TargetsUnrealistic;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 agrees to the new target along with a budget decrease, 1 keeps the old target, 2
		// moves to the resign prompt.
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets2:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.AgreeToNewTarget;
					break;
				case 1:
					buttonText = ScriptLocalization.AgreeToOldTarget;
					break;
				case 2:
					buttonText = ScriptLocalization.Resign;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 asks for higher-rated jobs and 1 for lower-rated; OnAccept passes 1 or 0 on to
		// the next entry.
		case TickerTapeEntry.TickerTapePanelType.AgentJobSearchIntro:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.HigherRatedJobs;
					break;
				case 1:
					buttonText = ScriptLocalization.LowerRatedJobs;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// Index 0 limits the job search to the preferred country, 1 allows any.
		case TickerTapeEntry.TickerTapePanelType.AgentCountryRequest:
		{
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string buttonText;
				switch (i)
				{
				case 0:
					buttonText = ScriptLocalization.Preferredcountry;
					break;
				case 1:
					buttonText = ScriptLocalization.Anycountry;
					break;
				default:
					buttonText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (buttonText != null)
					{
						actionBtns[i].SetActive(value: true);
						actionBtnsText[i].text = buttonText;
					}
					else
					{
						actionBtns[i].SetActive(value: false);
					}
				}
			}
			break;
		}
		// No null checks here, so every slot of actionBtns and actionBtnsText must be assigned for
		// panel types that reach this case.
		default:
			for (int i = 0; i < actionBtns.Length; i++)
			{
				if (i == 0)
				{
					actionBtns[i].SetActive(value: true);
					actionBtnsText[i].text = entry.advanceBtnText;
				}
				else
				{
					actionBtns[i].SetActive(value: false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Restarts the reveal from zero letters and sets the avatar talking; UpdateDisplayedText stops
	/// the talking once the whole text is shown.
	/// </summary>
	private void StartTickerTape()
	{
		timeOnScreen = 0f;
		UpdateDisplayedText();
		avatar.Speak(speak: true);
	}

	/// <summary>
	/// Each frame adds the frame time and redraws the partly revealed text; the base panel update
	/// only runs while the back button is shown.
	/// </summary>
	public override void Update()
	{
		if (button1.activeSelf)
		{
			base.Update();
		}
		timeOnScreen += Time.deltaTime;
		UpdateDisplayedText();
	}

	/// <summary>
	/// Splits the message at the number of letters due by now: the first part in the Text's own
	/// colour, the rest in a fully transparent rich-text colour so hidden letters still take up
	/// space and line breaks do not move as letters appear. Example: 0.3 s gives 0.3 / 0.015 = 20
	/// letters, so a 50-letter text shows 20 visible and 30 hidden characters.
	/// </summary>
	private void UpdateDisplayedText()
	{
		// Fractional count; the int casts below round it down, so a letter appears only once its
		// full 0.015 s has passed.
		float lettersShown = timeOnScreen / 0.015f;
		if (displayText != null)
		{
			int length = displayText.Length;
			// Past the end the count is clamped to the length and the avatar stops speaking; this
			// repeats every later frame while the text stays complete.
			if (lettersShown > length)
			{
				lettersShown = length;
				avatar.Speak(speak: false);
			}
			int count = length - (int)lettersShown;
			// Reading messageText.color on each call keeps the visible part in whatever colour the
			// Text currently has.
			messageText.text = "<color=#" + Utils.ColorToHex(messageText.color) + ">" + displayText.Substring(0, (int)lettersShown) + "</color><color=#00000000>" + displayText.Substring((int)lettersShown, count) + "</color>";
		}
	}

	/// <summary>
	/// Skips to the end by setting the time to one letter past the full length, e.g. 100 letters
	/// gives 101 × 0.015 = 1.515 s, so the next update clamps to the full text and silences the
	/// avatar. displayText must be non-null here.
	/// </summary>
	public void OnClickThrough()
	{
		timeOnScreen = (displayText.Length + 1) * 0.015f;
	}

	/// <summary>
	/// True when both entries exist and share a speaker: same staff ID, same player ID, same club
	/// ID or same agent number, checked in that order. One matching pair is enough even if other
	/// subjects differ. Example: two messages from the board of the same club return true, so the
	/// second reuses the open panel.
	/// </summary>
	public bool CanSamePanelBeUsed(TickerTapeEntry nextEntry)
	{
		if (nextEntry != null && thisEntry != null)
		{
			if (nextEntry.staff != null && thisEntry.staff != null && nextEntry.staff.StaffID == thisEntry.staff.StaffID)
			{
				return true;
			}
			if (nextEntry.player != null && thisEntry.player != null && nextEntry.player._pID == thisEntry.player._pID)
			{
				return true;
			}
			if (nextEntry.club != null && thisEntry.club != null && nextEntry.club.ClubID == thisEntry.club.ClubID)
			{
				return true;
			}
			if (nextEntry.agent != -1 && thisEntry.agent != -1 && nextEntry.agent == thisEntry.agent)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs the decline side effect for the current entry, which often queues a follow-up message
	/// through PanelManager.ShowTickerTapeMessage, and then moves on to the next message.
	/// </summary>
	public void OnDecline()
	{
		BasePanel basePanel = null;
		switch (thisEntry.panelType)
		{
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted:
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2:
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerStaffTerminationRejected, null, ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy:
			// param1 holds the playing position whose scout search is cancelled.
			TransferMarket.CancelScoutSearch((PlayingPosition)thisEntry.param1);
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle:
			// A StaffID of -1 is treated as no real manager, so no reply is queued.
			if (thisEntry.staff != null && thisEntry.staff.StaffID != -1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleNo, null, ScriptLocalization.ButtonOkay);
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle:
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleNo, null, ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year:
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year:
			// Turning down a new deal when the contract expires makes you leave the club.
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerUnhappy:
			// Declining an unhappy player's request costs that player 10 morale.
			MoraleManager.AdjustPlayersMorale(thisEntry.player, -10f);
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour6:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour4:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5:
		{
			// param1 identifies the fined player and param2 is passed along to the fine rejection.
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				MoraleManager.OnRejectPlayerFine(player, thisEntry.param2);
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerWantsImprovedDeal:
			if (thisEntry.staff != null && thisEntry.staff.GetClub() != null)
			{
				// Range(0, 100) gives 0 to 99, so below 50 is an even chance: the manager is
				// fired, board and fan confidence are adjusted by -40 percent and a resignation
				// headline is queued; otherwise only the manager's morale drops by 50.
				if (UnityEngine.Random.Range(0, 100) < 50)
				{
					thisEntry.staff.GetClub()._staffController.Fire(thisEntry.staff, terminateNow: false, allowFine: false, fromTickerTape: false);
					MoraleManager.AdjustBoardConfidenceInYouByPercentage(-40f);
					MoraleManager.AdjustFansConfidenceInYouByPercentage(-40f);
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerResigns, thisEntry.staff.StaffID);
				}
				else
				{
					MoraleManager.AdjustSTaffMorale(thisEntry.staff, -50f);
				}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet:
			// Declining the budgets the board set leads to the BoardTargetNotHappy question, which
			// offers the budget and targets arguments.
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappy, null, ScriptLocalization.TargetsUnrealistic);
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget1:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget2:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget3:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget4:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets1:
			// Declining any board counter-offer leads to the resign prompt, with the declined
			// panel type passed along as a number.
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsResign, ScriptLocalization.Back, ScriptLocalization.Resign, -1, (int)thisEntry.panelType);
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetsResign:
			// Backing out of the resign prompt returns to the BoardBudgetsSet question, so the
			// board talks repeat until targets are agreed or you resign.
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes);
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentOffer:
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.agent, TickerTapeEntry.TickerTapePanelType.AgentNo, null, ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentRenewal:
			// Declining renewal clears the agent, -1 meaning no agent as in CanSamePanelBeUsed.
			DataManager.Instance.CurrentUser.SetAgent(-1);
			break;
		}
		if (basePanel != null)
		{
			DismissThisPanel();
			basePanel.BringIn();
			return;
		}
		// The next entry reuses this panel when it has the same speaker; otherwise the panel is
		// dismissed and TickerTapeList shows the next message.
		bool useSamePanel = false;
		TickerTapeEntry nextEntry = TickerTapeList.GetNextEntry();
		if (CanSamePanelBeUsed(nextEntry))
		{
			useSamePanel = true;
		}
		if (!useSamePanel)
		{
			DismissThisPanel();
			TickerTapeList.ShowNextMessage();
		}
		else if (useSamePanel)
		{
			ShowMessageFromSameAvatar(nextEntry);
		}
	}

	/// <summary>
	/// Clears showingMsg along with the dismissal; the navigation buttons come back in
	/// DismissCompleteEvent.
	/// </summary>
	public void DismissThisPanel()
	{
		Dismiss();
		showingMsg = false;
	}

	public override void DismissCompleteEvent()
	{
		PanelManager.Instance.EnableNavButtons(enable: true);
		base.DismissCompleteEvent();
	}

	/// <summary>
	/// Runs the accept action for the current entry; acceptBtnNumber is the pressed answer index
	/// for multi-choice types and is ignored elsewhere. Cases change game state, queue follow-up
	/// messages, or set basePanel to a screen that replaces this panel at the end. Purchases spend
	/// in-game currency, and a failed one sets basePanel to the coins panel.
	/// </summary>
	public void OnAccept(int acceptBtnNumber)
	{
		BasePanel basePanel = null;
		switch (thisEntry.panelType)
		{
		case TickerTapeEntry.TickerTapePanelType.AcademyFacilitiesPoor:
		case TickerTapeEntry.TickerTapePanelType.ManagerYouthFacToPoor:
			// Cases that only set basePanel open that screen once this panel is dismissed at the
			// end of the method.
			basePanel = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagementChangesNeeded:
			basePanel = PanelManager.Instance.GetPanelByName("Staff Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerTrainingGroundPoor:
		case TickerTapeEntry.TickerTapePanelType.PlayerDoesntLikeTrainingGround:
			basePanel = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerSquadBelow:
		case TickerTapeEntry.TickerTapePanelType.PlayerSquadNotStrongEnough:
			basePanel = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagersSquadReport:
			basePanel = PanelManager.Instance.GetPanelByName("Manager Recommendations");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutRequestInfo:
			basePanel = PanelManager.Instance.GetPanelByName("Transfers Player Search");
			break;
		case TickerTapeEntry.TickerTapePanelType.SquadMoraleHigh:
		case TickerTapeEntry.TickerTapePanelType.SquadMoraleLow:
			basePanel = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagersMoodNotHelping:
		{
			// OnSelectStaffCard returns null when there is no such staff member or card, and the
			// method then carries on to the next message.
			Staff manager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
			basePanel = OnSelectStaffCard(manager);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.PlayerDislikesManager:
		case TickerTapeEntry.TickerTapePanelType.ManagerIntroduction:
		{
			Staff manager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
			basePanel = OnSelectStaffCard(manager);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.PlayerDislikesCoach:
		{
			Staff coach = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Coach);
			basePanel = OnSelectStaffCard(coach);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ComManagerIntroduction:
		{
			Staff commercialManager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.CommercialManager);
			basePanel = OnSelectStaffCard(commercialManager);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ScoutIntroduction:
		{
			Staff scout = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Scout);
			basePanel = OnSelectStaffCard(scout);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerMoanInjuries:
		{
			Staff physio = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
			basePanel = OnSelectStaffCard(physio);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerMoraleLow:
			// On a successful purchase the manager confirms the away trip; on failure the coins
			// panel is chosen and handled specially at the end.
			if (PurchaseProduct(StoreManager.PurchaseID.ManagerAwayTrip))
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerAwayTrip, null, ScriptLocalization.ButtonOkay, 2);
					}
				}
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayer:
		case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayerRes:
		case TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			basePanel = OnSelectPlayerCard(player);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted:
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2:
		{
			// Fires at once without a fine; for positions other than overseas scout and U23
			// manager a new set of applicants is created for the vacant role.
			Staff staff = TickerTapeEntry.GetStaff(thisEntry.param1);
			if (staff != null && staff.GetClub() != null)
			{
				staff.GetClub()._staffController.Fire(staff, terminateNow: true, allowFine: false, fromTickerTape: false);
				if (staff.Position != StaffType.OverseasScout && staff.Position != StaffType.U23Manager)
				{
					StaffTransferMarket.SetUpStaffApplicants(staff.Position);
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy:
		{
			// Button 0 is style 1, matching the i + 1 used for the labels; both forced-playstyle
			// flags are reset because the preferred style has changed.
			acceptBtnNumber++;
			DataManager.Instance.CurrentUser.PreferredPlaystyle = (sbyte)acceptBtnNumber;
			DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 0;
			DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 0;
			Club myClub = GameController.Instance.GetMyClub();
			// Custom clubs simply take the chosen style; other clubs keep theirs and the board
			// replies with response 1 if you chose it and response 2 if not.
			if (myClub.IsCustomClub())
			{
				myClub.PlayingStyle = (sbyte)acceptBtnNumber;
			}
			else if (acceptBtnNumber == myClub.PlayingStyle)
			{
				PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse1, null, ScriptLocalization.ButtonOkay);
			}
			else
			{
				PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse2, null, ScriptLocalization.ButtonOkay);
			}
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			// A manager whose preferred style differs is asked to adopt yours unless their
			// Personality is 5, which queues a refusal; the coach is then asked whenever their
			// style differs too.
			if (manager != null && manager.StaffID != -1 && DataManager.Instance.CurrentUser.PreferredPlaystyle != manager.PreferredPlaystyle)
			{
				if (manager.Personality != 5)
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 3);
				}
				else
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerWontAdoptPlaystyle, null, ScriptLocalization.ButtonOkay, 3);
				}
			}
			Staff coach = myClub.GetStaffMember(StaffType.Coach);
			if (coach != null && coach.StaffID != -1 && DataManager.Instance.CurrentUser.PreferredPlaystyle != coach.PreferredPlaystyle)
			{
				PanelManager.Instance.ShowTickerTapeMessage(coach, TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 3);
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerTargetsToHard:
			basePanel = PanelManager.Instance.GetPanelByName("The Board - Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestFitnessCamp:
			if (PurchaseProduct(StoreManager.PurchaseID.FitnessCamp))
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
					}
					Staff coach = myClub.GetStaffMember(StaffType.Coach);
					if (coach != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(coach, TickerTapeEntry.TickerTapePanelType.SquadRecovery, null, ScriptLocalization.ButtonOkay, 2);
					}
				}
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				if (StoreManager.PurchasePlayerRehab(player))
				{
					Staff manager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
					}
					Staff physio = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
					// The physio message is only queued when the estimated recovery is more than 2
					// days away.
					if (physio != null && player.GetEstimatedDaysLeftUntilRecovery() > 2)
					{
						PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.PlayerReturnsRehab, null, ScriptLocalization.ButtonOkay, 2, thisEntry.param1);
					}
				}
				else
				{
					basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerPlayerTerminateRequest:
		{
			Club myClub = GameController.Instance.GetMyClub();
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (myClub != null && player != null)
			{
				// Release is refused when severance is positive and larger than the remaining
				// transfer budget. Example: severance 500,000 with 300,000 remaining sends the
				// board refusal mail; with 600,000 remaining the player is released and an
				// agreement mail is sent.
				if (myClub._squadController.GetDefaultSeverence(player) > 0 && myClub._financeController.GetRemainingTransferBudget(true) < myClub._squadController.GetDefaultSeverence(player))
				{
					string refusalSender = ScriptLocalization.The_Board;
					MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal3, refusalSender, 3, 0, -1, player, null, null, 0, null, 0, 0, 0, 0);
				}
				else
				{
					myClub._squadController.ReleasePlayer(player, true, null, 0);
					string agreedSender = ScriptLocalization.The_Board;
					MailManager.AddMail(Mail.MailType.TerminateContractAgreed, agreedSender, 2, 0, -2, player, null, null, 0, null, 0, 0, 0, 0);
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestMoraleCamp:
			if (PurchaseProduct(StoreManager.PurchaseID.MoraleCamp))
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.SquadMoraleCamp, null, ScriptLocalization.ButtonOkay, 2);
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus:
		{
			// Button 0 sets no bonus and a -0.15 morale change, 1 sets 0.05 with +0.02, 2 sets 0.1
			// with +0.06; any other index leaves the bonus unchanged and passes 0.
			float moraleChange = 0f;
			Staff manager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
			switch (acceptBtnNumber)
			{
			case 0:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0f;
				moraleChange = -0.15f;
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyNoBonus, null, ScriptLocalization.ButtonOkay, 0);
				break;
			case 1:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0.05f;
				moraleChange = 0.02f;
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
				break;
			case 2:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0.1f;
				moraleChange = 0.06f;
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
				break;
			}
			MoraleManager.UpdateMoraleAfterBonusRequest(moraleChange);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.BoardWageIncreaseOffer:
		{
			string sender = string.Format(ScriptLocalization.The_Board);
			int newWageBudget;
			int newTransferBudget;
			// The mail carries the new wage budget divided by 52, e.g. 5,200,000 becomes 100,000,
			// and the fall in transfer budget, the current budget minus the new one.
			GameController.Instance.GetMyClub()._financeController.GetNewBudgetsIfWageIncreaseRequestAccepted(out newWageBudget, out newTransferBudget);
			int transferBudgetReduction = GameController.Instance.GetMyClub()._financeController.TransferBudget - newTransferBudget;
			MailManager.AddMail(Mail.MailType.WageBudgetIncreaseRequest, sender, 7, 0, 0, null, null, GameController.Instance.GetMyClub(), newWageBudget / 52, null, transferBudgetReduction, 0, 0, 0);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.StaffWantsTraining:
			if (StoreManager.PurchaseStaffTraining(thisEntry.staff))
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.StaffTrainingConfirm, null, ScriptLocalization.ButtonOkay);
				// Morale is capped at 100, so 90 plus 25 becomes 100.
				thisEntry.staff.Morale = Mathf.Min(100f, thisEntry.staff.Morale + 25f);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete, null, ScriptLocalization.ButtonOkay, 60);
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet:
			// Accepting the budgets the board set ends the talks with the targets agreed reply.
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed, null, ScriptLocalization.Okay);
			break;
		case TickerTapeEntry.TickerTapePanelType.OverBudget1:
			basePanel = PanelManager.Instance.GetPanelByName("Finances");
			break;
		case TickerTapeEntry.TickerTapePanelType.Setticketpriceing:
			basePanel = PanelManager.Instance.GetPanelByName("Commercial Overview");
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardUpgradeAdvice:
		case TickerTapeEntry.TickerTapePanelType.UpgradeFacReq:
		case TickerTapeEntry.TickerTapePanelType.Boardurgesimprovements:
			basePanel = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerUpgradeRequest:
			basePanel = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutPotentialReport:
		case TickerTapeEntry.TickerTapePanelType.PlayerMoansAboutPlayer:
			basePanel = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerContractUp:
		{
			Staff manager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
			basePanel = OnSelectStaffCard(manager);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchResults:
			basePanel = PanelManager.Instance.GetPanelByName("Transfers Targets");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy:
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchStart:
			// param1 holds the position searched for; the expedited search is bought and then
			// optimized for that position.
			if (StoreManager.PurchaseExpeditedScoutSearch((PlayingPosition)thisEntry.param1))
			{
				TransferMarket.OptimizeScoutSearch((PlayingPosition)thisEntry.param1);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ScoutSearchExternal, null, ScriptLocalization.ButtonOkay);
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle:
			// Accepting sets the force flag to 1, the opposite of the reset to 0 when a new
			// philosophy is chosen.
			DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 1;
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleYes, null, ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle:
			DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 1;
			// Forcing the coach also adjusts morale through MoraleManager before the confirmation
			// is queued.
			MoraleManager.AdjustMoraleAfterForcingPlayStyle(thisEntry.staff);
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleYes, null, ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal:
			DataManager.Instance.CurrentUser.ExtendContract(1);
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractNewDealYou, 1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal2Year:
			DataManager.Instance.CurrentUser.ExtendContract(2);
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractTwoYearDeal, -1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNoDeal:
			// With param1 other than 1 nothing happens; only param1 of 1 queues the final-year
			// headline.
			if (thisEntry.param1 != 1)
			{
				break;
			}
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractNoDealFinalYear, -1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractDismiss:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub != null)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContactDismissed, myClub.ClubID);
			}
			// Jobs are refreshed before the club is left.
			JobManager.UpdateJobs();
			LeaveClub();
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year:
			DataManager.Instance.CurrentUser.ExtendContract(2);
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractTwoYearDeal, -1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year:
			DataManager.Instance.CurrentUser.ExtendContract(1);
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractNewDealYou, 1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub != null)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractExpired, myClub.ClubID);
			}
			LeaveClub();
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge:
			basePanel = PanelManager.Instance.GetPanelByName("You IAP Pop Up - Upgrade Badge");
			break;
		case TickerTapeEntry.TickerTapePanelType.SquadRehab:
		{
			Staff physio = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
			basePanel = OnSelectStaffCard(physio);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge1:
			DataManager.Instance.CurrentUser.ExtendContract(1);
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ContractNewDealYou, 1, null);
			break;
		case TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete:
			// The rating rises for every button, including 0, which offers no contract.
			thisEntry.staff.IncreaseStaffRatingAfterTraining();
			switch (acceptBtnNumber)
			{
			case 1:
				StaffRenewContractPopUp.AcceptContractOffer(thisEntry.staff, thisEntry.staff.Wage, 1);
				break;
			case 2:
			{
				// The two-year offer raises the wage by 20 percent, rounded to the nearest 50.
				// Example: 1,230 × 1.2 = 1,476, divided by 50 is 29.52, rounded to 30, times 50
				// gives 1,500.
				int wage = (int)(Mathf.Round(thisEntry.staff.Wage * 1.2f / 50f) * 50f);
				StaffRenewContractPopUp.AcceptContractOffer(thisEntry.staff, wage, 2);
				break;
			}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.AcademyManagerRecommend:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				basePanel = OnSelectYouthPlayerCard(player);
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.AcademyManagerRemind:
		{
			Staff academyManager = GameController.Instance.GetMyClub().GetStaffMember(StaffType.AcademyManager);
			basePanel = OnSelectStaffCard(academyManager);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.BoardBuyCoins:
			// Opens the coins panel; at the end this type is the only one that dismisses the tape
			// before showing it.
			basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			break;
		case TickerTapeEntry.TickerTapePanelType.Hints:
			basePanel = PanelManager.Instance.GetHintsAndTipsPanel();
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardInvestmentReq:
			basePanel = PanelManager.Instance.GetPanelByName("Board - IAP Pop Up - Raise Finance");
			break;
		case TickerTapeEntry.TickerTapePanelType.FanBoostRequest:
			if (!PurchaseProduct(StoreManager.PurchaseID.FanbaseIncrease))
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.LowerPricesRequest:
			// param1 carries the new gate price.
			DataManager.Instance.CurrentUser.GatePrice = thisEntry.param1;
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerUnhappy:
		case TickerTapeEntry.TickerTapePanelType.PlayerTransferRequest:
			// A player already on the transfer list is left as is; otherwise the player is listed
			// at the generic valuation.
			if (!thisEntry.player.IsTransferListed())
			{
				thisEntry.player.TransferListPlayer(thisEntry.player.GetGenericPlayerValuation());
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.PhysioPlayerReturn:
		{
			Staff physio = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
			basePanel = OnSelectStaffCard(physio);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.RateApp:
			switch (acceptBtnNumber)
			{
			case 0:
				OptionsPanel.RateOurApp();
				break;
			case 1:
			{
				DateTime today = DateManager.GetDate();
				// Time of day is dropped before six months are added; AddMonths clamps to the
				// month's last day, so 31 August gives the end of February. The date is stored as
				// a string in PlayerPrefs under RateAppReminder.
				DateTime reminderDate = new DateTime(today.Year, today.Month, today.Day);
				reminderDate = reminderDate.AddMonths(6);
				PlayerPrefs.SetString("RateAppReminder", reminderDate.ToString());
				break;
			}
			case 2:
				// RatedApp set to 1 records that the player chose not to be asked again.
				PlayerPrefs.SetInt("RatedApp", 1);
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour6:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour4:
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				MoraleManager.OnAcceptPlayerFine(player, thisEntry.param2);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					// Types 1, 2 and 5 fine the club once the player's Wage, types 3, 4 and 6
					// twice it. Example: Wage 2,000 gives 2,000 or 4,000.
					if (thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour2 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5)
					{
						myClub._financeController.FinePlayer(player.Wage);
					}
					else if (thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour4 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour6)
					{
						myClub._financeController.FinePlayer(2 * player.Wage);
					}
				}
				// For types 1, 3 and 5 the player may react: Range(0, 100) > 50 holds for 51 to
				// 99, 49 of the 100 values.
				if ((thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour1 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour3 || thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.PlayerBehaviour5) && UnityEngine.Random.Range(0, 100) > 50)
				{
					PanelManager.Instance.ShowTickerTapeMessage(player, TickerTapeEntry.TickerTapePanelType.PlayerFineReaction, null, ScriptLocalization.ButtonOkay);
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.PlayerBehaviour7:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				MoraleManager.OnPlayerManagerBustUp(player, thisEntry.param2);
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsSupport:
			MoraleManager.UpdateBoardConfidenceInManager(5f);
			break;
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardIntro:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFunds, null, ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
				}
				break;
			}
			case 1:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardNewContract, null, ScriptLocalization.ButtonOkay);
				}
				break;
			}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFunds:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					// An existing request mail of the same kind blocks a second request and shows
					// the already-asked reply instead.
					if (MailManager.DoesMailExist(Mail.MailType.AllBudgetsIncreaseRequest))
					{
						PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsAlreadyAsked, null, ScriptLocalization.ButtonOkay);
						break;
					}
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsReply, null, ScriptLocalization.ButtonOkay);
					myClub._financeController.RequestAllBudgetsIncrease();
				}
				break;
			}
			case 1:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					if (MailManager.DoesMailExist(Mail.MailType.WageBudgetIncreaseRequest))
					{
						PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsAlreadyAsked, null, ScriptLocalization.ButtonOkay);
						break;
					}
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsReply, null, ScriptLocalization.ButtonOkay);
					myClub._financeController.RequestWageBudgetIncrease();
				}
				break;
			}
			case 2:
				if (GameController.Instance.GetMyClub() != null)
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToBoardAvailableFundsQ1, null, ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
				}
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.TalkToBoardAvailableFundsQ1:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					if (MailManager.DoesMailExist(Mail.MailType.AllBudgetsIncreaseRequest))
					{
						PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsAlreadyAsked, null, ScriptLocalization.ButtonOkay);
						break;
					}
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsReply, null, ScriptLocalization.ButtonOkay);
					myClub._financeController.RequestAllBudgetsIncrease();
				}
				break;
			}
			case 1:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					// The capacity request is blocked by an existing FundsIncreaseCapacity mail.
					if (MailManager.DoesMailExist(Mail.MailType.FundsIncreaseCapacity))
					{
						PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsAlreadyAsked, null, ScriptLocalization.ButtonOkay);
						break;
					}
					PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.TalkToBoardIncreaseFundsReply, null, ScriptLocalization.ButtonOkay);
					myClub._financeController.RequestBudgetIncreaseForSeating();
				}
				break;
			}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.TalkToManagerIntro:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				// The force tactics pop-up is set up for this manager and opened as the next
				// panel.
				ForceTacticsPopUp forceTacticsPopUp = PanelManager.Instance.GetForceTacticsPopUp();
				forceTacticsPopUp.SetStaff(thisEntry.staff, null);
				basePanel = forceTacticsPopUp;
				break;
			}
			case 1:
				if (thisEntry.staff != null && thisEntry.staff.StaffID != -1)
				{
					// Same style check as BoardSetPhilosophy: matching styles give a confirmation,
					// a Personality of 5 a refusal, anything else the yes or no question.
					if (DataManager.Instance.CurrentUser.PreferredPlaystyle != thisEntry.staff.PreferredPlaystyle)
					{
						if (thisEntry.staff.Personality != 5)
						{
							PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes);
						}
						else
						{
							PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerWontAdoptPlaystyle, null, ScriptLocalization.ButtonOkay);
						}
					}
					else
					{
						PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerMatchPlaystyle, null, ScriptLocalization.ButtonOkay);
					}
				}
				break;
			case 2:
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPerformance, null, ScriptLocalization.ButtonOkay);
				break;
			case 3:
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerDiscipline, null, ScriptLocalization.ButtonOkay);
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.TalkToManagerPerformance:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub == null)
			{
				break;
			}
			switch (acceptBtnNumber)
			{
			case 0:
				// Lower rank numbers are better, so a rank at or better than the expected lower
				// bound counts as above expectations. Praise gives +5 morale when doing well and
				// +10 when not, and only while ManagerPerfomancePraised is still false.
				if (myClub.GetCurrentRank() <= myClub.GetExpectedFinishLowerBound())
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPraisePerformanceAbove, null, ScriptLocalization.ButtonOkay);
					if (!DataManager.Instance.CurrentUser.ManagerPerfomancePraised)
					{
						MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 5f);
						DataManager.Instance.CurrentUser.ManagerPerfomancePraised = true;
					}
				}
				else
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPraisePerformanceBelow, null, ScriptLocalization.ButtonOkay);
					if (!DataManager.Instance.CurrentUser.ManagerPerfomancePraised)
					{
						MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 10f);
						DataManager.Instance.CurrentUser.ManagerPerfomancePraised = true;
					}
				}
				break;
			case 1:
				if (myClub.GetCurrentRank() <= myClub.GetExpectedFinishLowerBound())
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsAbove, null, ScriptLocalization.ButtonOkay);
					if (!DataManager.Instance.CurrentUser.ManagerImprovementDemanded)
					{
						// The morale change for a demand also happens only once, guarded by
						// ManagerImprovementDemanded.
						MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
						DataManager.Instance.CurrentUser.ManagerImprovementDemanded = true;
					}
				}
				else
				{
					// Below expectations, the wage rank is the club's 1-based place in the league
					// table sorted by initial wage budget, highest first. Example: third-highest
					// wages gives 3; with ExpectedRank 2, 2 < 3 gives the wage-lower reply with
					// -10 morale, otherwise the wage-higher reply with +10.
					List<Club> leagueTable = myClub.GetCurrentLeague().GetLeagueTable();
					leagueTable.Sort((Club x, Club y) => y.GetClubRating().CompareTo(x.GetClubRating()));
					// Stays 0 if the club is not found in the table.
					int wageRank = 0;
					leagueTable.Sort((Club x, Club y) => y._financeController.GetInitialWageBudget().CompareTo(x._financeController.GetInitialWageBudget()));
					for (int i = 0; i < leagueTable.Count; i++)
					{
						if (leagueTable[i] == myClub)
						{
							wageRank = i + 1;
							break;
						}
					}
					if (myClub.ExpectedRank < wageRank)
					{
						PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsBelowWageLower, null, ScriptLocalization.ButtonOkay);
						if (!DataManager.Instance.CurrentUser.ManagerImprovementDemanded)
						{
							MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -10f);
							DataManager.Instance.CurrentUser.ManagerImprovementDemanded = true;
						}
					}
					else
					{
						PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.TalkToManagerPraiseDemandImprovementsBelowWageHigher, null, ScriptLocalization.ButtonOkay);
						if (!DataManager.Instance.CurrentUser.ManagerImprovementDemanded)
						{
							MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 10f);
							DataManager.Instance.CurrentUser.ManagerImprovementDemanded = true;
						}
					}
				}
				break;
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.BoardSacksYou:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerWantsImprovedDeal:
			// param1 carries the wage the manager asked for.
			thisEntry.staff.Wage = thisEntry.param1;
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappy:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub == null)
				{
					break;
				}
				// FinancialHealth of 4 or more gives the first budget reply straight away.
				if (myClub._financeController.FinancialHealth >= 4)
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget1, ScriptLocalization.Resign, ScriptLocalization.AgreeToTargets);
					break;
				}
				League league = myClub.GetCurrentLeague();
				if (league == null)
				{
					break;
				}
				int wageRank = 0;
				List<Club> leagueTable = league.GetLeagueTable();
				// Here the rank uses the total wage budget, highest first, 1-based.
				leagueTable = leagueTable.OrderByDescending((Club c) => c._financeController.GetTotalWageBudget()).ToList();
				for (int i = 0; i < leagueTable.Count; i++)
				{
					if (leagueTable[i] == myClub)
					{
						wageRank = i + 1;
						break;
					}
				}
				bool newToClub = false;
				DateTime startDate;
				// startDate is parsed with DataManager.DateCulture; if parsing fails newToClub
				// stays false. Under 90 days at the club counts as new.
				if (DateTime.TryParse(DataManager.Instance.CurrentUser._currentClubRecords.startDate, DataManager.DateCulture, DateTimeStyles.None, out startDate))
				{
					TimeSpan timeAtClub = DateManager.GetDate() - startDate;
					if (timeAtClub.Days < 90)
					{
						newToClub = true;
					}
				}
				// Example: ExpectedRank 5 and wage rank 10 gives 10 > 9, so Budget2; BoardStyle 3
				// or 5 leads there too.
				if (wageRank > myClub.ExpectedRank + 4 || myClub.BoardStyle == 3 || myClub.BoardStyle == 5)
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget2, ScriptLocalization.Resign, ScriptLocalization.AgreeToTargets);
					break;
				}
				if (wageRank > myClub.ExpectedRank + 4 && (newToClub || !DataManager.Instance.CurrentUser.HitTargets || ((myClub._financeController.FinancialHealth == 2 || myClub._financeController.FinancialHealth == 3) && myClub.BoardStyle == 3)))
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget3, ScriptLocalization.Resign, ScriptLocalization.AgreeToTargets);
					break;
				}
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget4, ScriptLocalization.Resign, ScriptLocalization.AgreeToTargets);
				break;
			}
			case 1:
			{
				Club myClub = GameController.Instance.GetMyClub();
				// BoardStyle 3 or higher, or a relegation-avoidance target, gives Targets1 with a
				// resign option; otherwise Targets2 offers three choices.
				if (myClub.BoardStyle >= 3 || myClub.GetExpectedFinish() == ExpectedFinish.AvoidRelegation)
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets1, ScriptLocalization.Resign, ScriptLocalization.AgreeToTargets);
				}
				else
				{
					PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets2, null, ScriptLocalization.AgreeToTargets);
				}
				break;
			}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget1:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget2:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget3:
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets1:
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed, null, ScriptLocalization.Okay);
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyBudget4:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub != null)
			{
				// Budget4 is the only board reply whose acceptance boosts all budgets; the others
				// just confirm the targets.
				myClub._financeController.GiveAllBudgetBoost();
			}
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed, null, ScriptLocalization.Okay);
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.BoardTargetNotHappyTargets2:
			switch (acceptBtnNumber)
			{
			case 0:
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					// Agreeing to the new target applies the board's budget decrease before the
					// confirmation.
					myClub._financeController.AcceptAllBudgetDecreaseRequest();
				}
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed, null, ScriptLocalization.Okay);
				break;
			}
			case 1:
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsAgreed, null, ScriptLocalization.Okay);
				break;
			case 2:
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.club, TickerTapeEntry.TickerTapePanelType.BoardTargetsResign, ScriptLocalization.Back, ScriptLocalization.Resign, -1, (int)thisEntry.panelType);
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardTargetsResign:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentOffer:
			basePanel = PanelManager.Instance.GetPanelByName("Hire Agent Pop Up");
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentRenewal:
			if (StoreManager.HireAgent(thisEntry.agent))
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.agent, TickerTapeEntry.TickerTapePanelType.AgentYes, null, ScriptLocalization.ButtonOkay);
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.FriendlyGameSelect:
			basePanel = friendlyTeamSelect;
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerQuitThreatInterference:
			DataManager.Instance.CurrentUser.ManagerQuitThreatInterferenceIssued = true;
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerQuitsInterference:
		case TickerTapeEntry.TickerTapePanelType.ManagerQuitsNoInvestmentAndBehindTarget:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub != null)
			{
				myClub._staffController.Fire(thisEntry.staff, terminateNow: false, allowFine: false, fromTickerTape: false);
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsLuxuryStay:
			if (PurchaseProduct(StoreManager.PurchaseID.LuxuryStay))
			{
				Club myClub = GameController.Instance.GetMyClub();
				if (myClub != null)
				{
					Staff staffMember = myClub.GetStaffMember(StaffType.Manager);
					if (staffMember != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
					}
				}
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.SportsScientistPlayerFitnessboostrequest:
		{
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			// A missing player ends the case with no effect; only a failed purchase opens the
			// coins panel.
			if (player == null || StoreManager.PurchasePlayerFitnessProgram(player))
			{
				break;
			}
			basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.AgentJobSearchIntro:
			switch (acceptBtnNumber)
			{
			case 0:
				// Button 0 passes 1 and button 1 passes 0 to the AgentCountryRequest entry that
				// follows.
				PanelManager.Instance.ShowTickerTapeMessage(DataManager.Instance.CurrentUser.GetAgent(), TickerTapeEntry.TickerTapePanelType.AgentCountryRequest, null, ScriptLocalization.ButtonOkay, -1, 1);
				break;
			case 1:
				PanelManager.Instance.ShowTickerTapeMessage(DataManager.Instance.CurrentUser.GetAgent(), TickerTapeEntry.TickerTapePanelType.AgentCountryRequest, null, ScriptLocalization.ButtonOkay, -1, 0);
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentCountryRequest:
			switch (acceptBtnNumber)
			{
			case 0:
				if (GameController.Instance.GetMyClub() != null)
				{
					// With a club, the job search goes out as mail from the agent, the last
					// argument 1 for preferred country and 0 for any; without a club the jobs
					// screen switches to agent mode at once.
					MailManager.AddMail(Mail.MailType.AgentJobFind, Utils.GetAgentName(DataManager.Instance.CurrentUser.GetAgent()), 14, 1, -1, null, null, null, thisEntry.param1, null, 1);
					PanelManager.Instance.ShowTickerTapeMessage(DataManager.Instance.CurrentUser.GetAgent(), TickerTapeEntry.TickerTapePanelType.AgentConfirm, null, ScriptLocalization.ButtonOkay, -1, 0);
				}
				else if (jobScreenPanel != null)
				{
					jobScreenPanel.OnAgentMode(thisEntry.param1 == 1, prefferedCountry: true);
				}
				break;
			case 1:
				if (GameController.Instance.GetMyClub() != null)
				{
					MailManager.AddMail(Mail.MailType.AgentJobFind, Utils.GetAgentName(DataManager.Instance.CurrentUser.GetAgent()), 14, 1, -1, null, null, null, thisEntry.param1, null, 0);
					PanelManager.Instance.ShowTickerTapeMessage(DataManager.Instance.CurrentUser.GetAgent(), TickerTapeEntry.TickerTapePanelType.AgentConfirm, null, ScriptLocalization.ButtonOkay, -1, 0);
				}
				else if (jobScreenPanel != null)
				{
					jobScreenPanel.OnAgentMode(thisEntry.param1 == 1, prefferedCountry: false);
				}
				break;
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.NewBoardWantsNewDirector:
			// 15,000 coins are added before the club is left.
			DataManager.Instance.CurrentUser.AddCoins(15000, true);
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerResignsUnhappy:
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (myClub != null)
			{
				Staff manager = myClub.GetStaffMember(StaffType.Manager);
				if (manager != null)
				{
					myClub._staffController.Fire(manager, terminateNow: false, allowFine: false, fromTickerTape: false);
				}
			}
			break;
		}
		case TickerTapeEntry.TickerTapePanelType.ManagerSelectionChoice:
		case TickerTapeEntry.TickerTapePanelType.ManagerSelectionQ:
			DataManager.Instance.CurrentUser.restPlayersForNextMatch = true;
			break;
		case TickerTapeEntry.TickerTapePanelType.AgentBribe:
			if (PurchaseProduct(StoreManager.PurchaseID.AgentBribe))
			{
				// param1 is recorded as paid to approach once the bribe is bought.
				DataManager.Instance.CurrentUser.SetPaidToApproachPlayerStaff(thisEntry.param1);
			}
			else
			{
				basePanel = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		}
		// A chosen panel replaces the tape, except the coins panel: it is shown with
		// ShowBuyCoinsPanel, and only for BoardBuyCoins is the tape dismissed first and the flag
		// false, so after a failed purchase the message is not dismissed.
		if (basePanel != null)
		{
			// Reference comparison, so GetPurchaseCoinsPanel must return the same instance on each
			// call for this test to match.
			if (basePanel == PanelManager.Instance.GetPurchaseCoinsPanel())
			{
				if (thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.BoardBuyCoins)
				{
					DismissThisPanel();
				}
				PanelManager.Instance.ShowBuyCoinsPanel(thisEntry.panelType != TickerTapeEntry.TickerTapePanelType.BoardBuyCoins);
			}
			else
			{
				DismissThisPanel();
				basePanel.BringIn();
			}
			return;
		}
		bool useSamePanel = false;
		TickerTapeEntry nextEntry = TickerTapeList.GetNextEntry();
		if (CanSamePanelBeUsed(nextEntry))
		{
			useSamePanel = true;
		}
		if (!useSamePanel)
		{
			DismissThisPanel();
			TickerTapeList.ShowNextMessage();
		}
		else if (useSamePanel && !ShowMessageFromSameAvatar(nextEntry))
		{
			TickerTapeList.RemoveEntry(nextEntry);
			OnAccept(acceptBtnNumber);
		}
	}

	/// <summary>
	/// Each case in this panel that ends your time at the club goes through here: the current club
	/// becomes null, with no league or cup won.
	/// </summary>
	private void LeaveClub()
	{
		GameController.Instance.SetClub(null, leagueWon: false, cupWon: false);
	}

	/// <summary>
	/// ClubID -10 routes the player to the youth card. Otherwise another club's player gets
	/// playerDataCard and your own gets myPlayerDataCards; both need playerDataCard assigned, and a
	/// null player returns null.
	/// </summary>
	private BasePanel OnSelectPlayerCard(Player player)
	{
		if (player != null && player.ClubID == -10)
		{
			return OnSelectYouthPlayerCard(player);
		}
		if (player != null && playerDataCard != null)
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (player.GetClub() != myClub)
			{
				playerDataCard.SetPlayer(player);
				return playerDataCard;
			}
			myPlayerDataCards.SetPlayer(player);
			return myPlayerDataCards;
		}
		return null;
	}

	private BasePanel OnSelectYouthPlayerCard(Player player)
	{
		if (player != null && youthPlayerDataCard != null)
		{
			youthPlayerDataCard.SetPlayer(player);
			return youthPlayerDataCard;
		}
		return null;
	}

	/// <summary>
	/// Staff of another club, or any staff when you have no club, use the shared staffDataCard
	/// after SetStaff; your own staff get the prebuilt card for their position. Null comes back
	/// when the staff or the needed card is missing.
	/// </summary>
	private BasePanel OnSelectStaffCard(Staff staff)
	{
		if (staff != null)
		{
			Club myClub = GameController.Instance.GetMyClub();
			if (staff.GetClub() != myClub || myClub == null)
			{
				if (staffDataCard != null)
				{
					staffDataCard.SetStaff(staff);
					return staffDataCard;
				}
			}
			else if (myClubStaffDataCards[(int)staff.Position] != null)
			{
				return myClubStaffDataCards[(int)staff.Position];
			}
		}
		return null;
	}

	public bool IsShowingMsg()
	{
		return showingMsg;
	}

	/// <summary>
	/// Looks up the price data for the product and spends in-game currency on it; the result says
	/// whether it went through, and callers open the coins panel on false.
	/// </summary>
	public bool PurchaseProduct(StoreManager.PurchaseID purchase)
	{
		return StoreManager.MakeCurrencyPurchase(StoreManager.GetPurchaseData(purchase));
	}
}
