/*
 * Turns match-engine events into one line of match commentary on screen. Each event handler picks
 * a random localized template, fills in player, club or manager names, and either shows it at once
 * or queues it with a delay. Update counts those delays down, shows lines as they fall due, clears
 * stale text after a second, and shows pending game-plan remarks only when nothing else is
 * waiting. Several fields are shared across calls: the time since the last change gates most
 * decisions, ShotMade sets the delay that a later KeeperSave uses, and a skip flag silences
 * everything once set.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommentaryManager : MatchDisplayPanel
{
	/// <summary>
	/// One pending game-plan remark for a club. The two-slot array below holds at most one per
	/// club, and a newer remark from the same club replaces the older one.
	/// </summary>
	private struct GamePlanCommentary
	{
		public Club club;
		public string commentary;
	}

	/// <summary>
	/// A queued line waiting to be shown. Update counts delay down each frame and shows the line
	/// once it reaches zero or below; a null club means neutral colours.
	/// </summary>
	private struct UpcomingCommentary
	{
		public float delay;
		public Club club;
		public string commentary;
	}

	/// <summary>
	/// Used only as the extra delay on the shot line after a corner, so the corner-taken line is
	/// not replaced before it has been visible.
	/// </summary>
	private const float minMessageTime = 0.75f;
	/// <summary>
	/// Lines waiting to be shown. While it holds anything, game-plan remarks are held back.
	/// </summary>
	private List<UpcomingCommentary> upcomingCommentary = new List<UpcomingCommentary>();
	/// <summary>
	/// Slots are matched to clubs by reference. A slot keeps its club after its text has been
	/// shown, so each club keeps using the same slot for the rest of the match.
	/// </summary>
	private GamePlanCommentary[] gamePlanCommentary = new GamePlanCommentary[2];
	public Text commentary;
	public Image background;
	public Avatar commentator;
	public MatchDisplayPanel_Pitch pitchDisplay;
	/// <summary>
	/// Seconds since ShowCommentary last ran. Update adds to it and ShowCommentary resets it. It
	/// drives the 1-second auto-clear, the 1.5-second gate for game-plan remarks and the 1-second
	/// gate for quiet commentary.
	/// </summary>
	private float timeSinceLastCommentary;
	/// <summary>
	/// Written by ShotMade and read by KeeperSave and by ShotMade's own miss line, so a save line
	/// follows the shot by the delay of the most recent shot.
	/// </summary>
	private float shotResultDelay;
	/// <summary>
	/// Supplies the second name for the cross and corner header lines. Only CrossMade and
	/// CornerTaken set it, and only PanelBringIn clears it.
	/// </summary>
	private Player lastCrosser;
	/// <summary>
	/// Once set, AddCommentary drops every new line and ShowCommentary reports success without
	/// touching the UI.
	/// </summary>
	private bool skipMatch = false;
	/// <summary>
	/// Match-tick moments at which a quiet-period remark may be made. They must stay in ascending
	/// order, because the advancing loop in SetupAdditionallCommentary only moves forward through
	/// them.
	/// </summary>
	private int[] quietCommentaryTimes = new int[] { 100, 250, 400, 500, 650 };
	/// <summary>
	/// Index of the next unused slot in quietCommentaryTimes. It is reset by PanelBringIn and
	/// KickOff and advanced by SetupAdditionallCommentary.
	/// </summary>
	private int nextQuietCommentaryIdx;

	public override void PanelBringIn()
	{
		// Wires the engine's match events, from the inherited engine reference, to the handlers
		// below; each handler builds text and feeds it to AddCommentary or the game-plan slots.
		engine.ShotMade_Event += ShotMade;
		engine.GoalScored_Event += GoalScored;
		engine.FoulEvent += FoulEvent;
		engine.Kickoff_Event += KickOff;
		engine.CornerTaken_Event += CornerTaken;
		engine.GamePlan_Event += GamePlanChanged;
		engine.KeeperSave_Event += KeeperSave;
		engine.Cross_Event += CrossMade;
		engine.EndOfHalf_Event += EndOfHalf;
		engine.EndOfMatch_Event += EndOfMatch;
		engine.QuietCommentaryEvent += SetupAdditionallCommentary;
		engine.SkipMatch_Event += SkipMatch;

		// Clears any text left on screen, restores neutral colours and resets the timer before the
		// new match starts.
		ShowCommentary(string.Empty, null);

		// Empties both game-plan slots, so clubs left from an earlier match do not keep their
		// slots.
		for (int i = 0; i < gamePlanCommentary.Length; ++i)
		{
			gamePlanCommentary[i].club = null;
			gamePlanCommentary[i].commentary = string.Empty;
		}

		lastCrosser = null;
		skipMatch = false;
		nextQuietCommentaryIdx = 0;
	}

	public override void PanelDismiss()
	{
		engine.ShotMade_Event -= ShotMade;
		engine.GoalScored_Event -= GoalScored;
		engine.FoulEvent -= FoulEvent;
		engine.Kickoff_Event -= KickOff;
		engine.CornerTaken_Event -= CornerTaken;
		engine.GamePlan_Event -= GamePlanChanged;
		engine.KeeperSave_Event -= KeeperSave;
		engine.Cross_Event -= CrossMade;
		engine.EndOfHalf_Event -= EndOfHalf;
		engine.SkipMatch_Event -= SkipMatch;
	}

	private void Update()
	{
		// Ages the display on every frame, whether or not anything is shown.
		timeSinceLastCommentary += Time.deltaTime;

		// Make sure we don't get stuck.  Only a small message are should show any longer.
		if (commentary.text != string.Empty && commentary.text.Length > 0 && timeSinceLastCommentary >= 1f)
		{
			// Clearing goes through ShowCommentary, so it also stops the commentator speaking and
			// resets the timer; an empty display is not cleared again, because of the text check
			// above.
			ShowCommentary(string.Empty, null);
		}

		// Show any pending commentary
		if (upcomingCommentary != null)
		{
			// Walks backwards so that RemoveAt(i) does not shift entries that have not been
			// visited yet.
			for (int i = upcomingCommentary.Count - 1; i >= 0; i--)
			{
				// The list indexer returns a copy of the struct, so the reduced delay has to be
				// written back below or the countdown would be lost.
				UpcomingCommentary upComCom = upcomingCommentary[i];
				if (upComCom.delay > 0f)
				{
					upComCom.delay -= Time.deltaTime;
				}

				upcomingCommentary[i] = upComCom;
				// When several entries fall due in the same frame, each one is shown in turn, from
				// the highest index down. The one at the lowest index is shown last and stays on
				// screen. For example, if entries 0 and 1 are both due, entry 1 is shown and then
				// entry 0 replaces it.
				if (upComCom.delay <= 0f && ShowCommentary(upComCom.commentary, upComCom.club))
				{
					upcomingCommentary.RemoveAt(i);
				}
			}
		}

		// Runs every frame, so a game-plan remark stored while the queue was busy appears once the
		// queue empties and the display has been idle long enough.
		ShowGamePlanCommentaryIfPossible();
	}

	private void KickOff()
	{
		// Rewinds the quiet-commentary schedule. SetupAdditionallCommentary then skips forward
		// past any slot whose 50-tick window the current tick has already passed.
		nextQuietCommentaryIdx = 0;
		// An empty line at zero delay clears the display straight away, unless the match is being
		// skipped.
		AddCommentary(string.Empty, null, 0f);
	}

	private void EndOfHalf(int half)
	{
		// Calls ShowCommentary directly rather than AddCommentary, so the clear is not queued.
		// ShowCommentary still does nothing while skipping.
		ShowCommentary(string.Empty, null);
	}

	private void EndOfMatch()
	{
		// A null club gives the full-time line neutral grey-on-white colours.
		AddCommentary(ScriptLocalization.C_Fulltime, null, 0f);
	}

	private void SkipMatch()
	{
		// The clear is queued before the flag is set; after the flag is set, AddCommentary would
		// drop it.
		AddCommentary(string.Empty, null, 0f);
		skipMatch = true;
	}

	#region Event Commentary
	#region Corner
	private void CornerTaken(Player cornerTaker)
	{
		// Records the corner taker as the crosser, so a header that follows can name both players.
		lastCrosser = cornerTaker;
		Debug.Log("Corner taken by " + cornerTaker.PlayerName);
		string corner = string.Empty;
		// Unity's integer Random.Range excludes its upper bound, so this draws 100 to 798, and
		// dividing by 100 gives 1 to 7. For example, 798 / 100 = 7. Index 7 gets only 99 of the
		// values (700 to 798), while each other index gets 100.
		int corIdx = UnityEngine.Random.Range(100, 799) / 100;
		switch (corIdx)
		{
			case 1: corner = string.Format(ScriptLocalization.CO_1, cornerTaker.PlayerName); break;
			case 2: corner = string.Format(ScriptLocalization.CO_2, cornerTaker.PlayerName); break;
			case 3: corner = string.Format(ScriptLocalization.CO_3, cornerTaker.PlayerName); break;
			case 4: corner = string.Format(ScriptLocalization.CO_4, cornerTaker.PlayerName); break;
			case 5: corner = string.Format(ScriptLocalization.CO_5, cornerTaker.PlayerName); break;
			case 6: corner = string.Format(ScriptLocalization.CO_6, cornerTaker.PlayerName); break;
			default:
			case 7: corner = string.Format(ScriptLocalization.CO_7, cornerTaker.PlayerName); break;
		}

		// Shown straight away in the corner taker's club colours.
		AddCommentary(corner, cornerTaker.GetClub(), 0f);
	}
	#endregion
	#region Save

	private void KeeperSave(Player goalKeeper, bool parry)
	{
		string save = string.Empty;
		// A parry draws from the SR templates and a clean save from the KS templates. Some
		// templates in each set take the keeper's name and some take no argument.
		if (parry)
		{
			// Draws 100 to 1098, giving indexes 1 to 10; default falls through to case 10.
			int saveIdx = UnityEngine.Random.Range(100, 1099) / 100;
			switch (saveIdx)
			{
				case 1: save = string.Format(ScriptLocalization.SR_1); break;
				case 2: save = string.Format(ScriptLocalization.SR_2, goalKeeper.PlayerName); break;
				case 3: save = string.Format(ScriptLocalization.SR_3, goalKeeper.PlayerName); break;
				case 4: save = string.Format(ScriptLocalization.SR_4); break;
				case 5: save = string.Format(ScriptLocalization.SR_5); break;
				case 6: save = string.Format(ScriptLocalization.SR_6); break;
				case 7: save = string.Format(ScriptLocalization.SR_7); break;
				case 8: save = string.Format(ScriptLocalization.SR_8); break;
				case 9: save = string.Format(ScriptLocalization.SR_9); break;
				default:
				case 10: save = string.Format(ScriptLocalization.SR_10); break;
			}
		}
		else
		{
			int saveIdx = UnityEngine.Random.Range(100, 1099) / 100;
			switch (saveIdx)
			{
				case 1: save = string.Format(ScriptLocalization.KS_1, goalKeeper.PlayerName); break;
				case 2: save = string.Format(ScriptLocalization.KS_2, goalKeeper.PlayerName); break;
				case 3: save = string.Format(ScriptLocalization.KS_3, goalKeeper.PlayerName); break;
				case 4: save = string.Format(ScriptLocalization.KS_4, goalKeeper.PlayerName); break;
				case 5: save = string.Format(ScriptLocalization.KS_5, goalKeeper.PlayerName); break;
				case 6: save = string.Format(ScriptLocalization.KS_6); break;
				case 7: save = string.Format(ScriptLocalization.KS_7); break;
				case 8: save = string.Format(ScriptLocalization.KS_8); break;
				case 9: save = string.Format(ScriptLocalization.KS_9); break;
				default:
				case 10: save = string.Format(ScriptLocalization.KS_10, goalKeeper.PlayerName); break;
			}
		}

		// Uses the delay set by the last ShotMade, so the save line trails the shot line. Before
		// any shot the field holds its default of 0, and the line is shown at once.
		AddCommentary(save, goalKeeper.GetClub(), shotResultDelay);

	}
	#endregion
	#region Shot

	private void CrossMade(Player crosser)
	{
		// Only remembered here; the line is built when ShotMade later reports the header or shot.
		lastCrosser = crosser;
	}

	private void ShotMade(Player striker, bool onTarget, ShotType shotType)
	{
		string shot = string.Empty;

		// For any shot type not listed below, shot stays empty and no shot line is queued, though
		// the miss line further down can still be.
		switch (shotType)
		{
			case ShotType.ShortShot:
				// Draws 100 to 3298; dividing by 100 gives 1 to 32, one index for each SS
				// template.
				int shotIdx = UnityEngine.Random.Range(100, 3299) / 100;
				switch (shotIdx)
				{
					case 1: shot = string.Format(ScriptLocalization.SS_1, striker.PlayerName); break;
					case 2: shot = string.Format(ScriptLocalization.SS_2, striker.PlayerName); break;
					case 3: shot = string.Format(ScriptLocalization.SS_3, striker.PlayerName); break;
					case 4: shot = string.Format(ScriptLocalization.SS_4, striker.PlayerName); break;
					case 5: shot = string.Format(ScriptLocalization.SS_5, striker.PlayerName); break;
					case 6: shot = string.Format(ScriptLocalization.SS_6, striker.PlayerName); break;
					case 7: shot = string.Format(ScriptLocalization.SS_7, striker.PlayerName); break;
					case 8: shot = string.Format(ScriptLocalization.SS_8, striker.PlayerName); break;
					case 9: shot = string.Format(ScriptLocalization.SS_9, striker.PlayerName); break;
					case 10: shot = string.Format(ScriptLocalization.SS_10, striker.PlayerName); break;
					case 11: shot = string.Format(ScriptLocalization.SS_11, striker.PlayerName); break;
					case 12: shot = string.Format(ScriptLocalization.SS_12, striker.PlayerName); break;
					case 13: shot = string.Format(ScriptLocalization.SS_13, striker.PlayerName); break;
					case 14: shot = string.Format(ScriptLocalization.SS_14, striker.PlayerName); break;
					case 15: shot = string.Format(ScriptLocalization.SS_15, striker.PlayerName); break;
					case 16: shot = string.Format(ScriptLocalization.SS_16, striker.PlayerName); break;
					case 17: shot = string.Format(ScriptLocalization.SS_17, striker.PlayerName); break;
					case 18: shot = string.Format(ScriptLocalization.SS_18, striker.PlayerName); break;
					case 19: shot = string.Format(ScriptLocalization.SS_19, striker.PlayerName); break;
					case 20: shot = string.Format(ScriptLocalization.SS_20, striker.PlayerName); break;
					case 21: shot = string.Format(ScriptLocalization.SS_21, striker.PlayerName); break;
					case 22: shot = string.Format(ScriptLocalization.SS_22, striker.PlayerName); break;
					case 23: shot = string.Format(ScriptLocalization.SS_23, striker.PlayerName); break;
					case 24: shot = string.Format(ScriptLocalization.SS_24, striker.PlayerName); break;
					case 25: shot = string.Format(ScriptLocalization.SS_25, striker.PlayerName); break;
					case 26: shot = string.Format(ScriptLocalization.SS_26, striker.PlayerName); break;
					case 27: shot = string.Format(ScriptLocalization.SS_27, striker.PlayerName); break;
					case 28: shot = string.Format(ScriptLocalization.SS_28, striker.PlayerName); break;
					case 29: shot = string.Format(ScriptLocalization.SS_29, striker.PlayerName); break;
					case 30: shot = string.Format(ScriptLocalization.SS_30, striker.PlayerName); break;
					case 31: shot = string.Format(ScriptLocalization.SS_31, striker.PlayerName); break;
					default:
					case 32: shot = string.Format(ScriptLocalization.SS_32, striker.PlayerName); break;
				}
				break;

			case ShotType.LongShot:
				// Draws 100 to 2098, giving indexes 1 to 20.
				int longShotIdx = UnityEngine.Random.Range(100, 2099) / 100;
				switch (longShotIdx)
				{
					case 1: shot = string.Format(ScriptLocalization.LS_1, striker.PlayerName); break;
					case 2: shot = string.Format(ScriptLocalization.LS_3, striker.PlayerName); break;
					case 3: shot = string.Format(ScriptLocalization.LS_3, striker.PlayerName); break;
					case 4: shot = string.Format(ScriptLocalization.LS_4, striker.PlayerName); break;
					case 5: shot = string.Format(ScriptLocalization.LS_5, striker.PlayerName); break;
					case 6: shot = string.Format(ScriptLocalization.LS_6, striker.PlayerName); break;
					case 7: shot = string.Format(ScriptLocalization.LS_7, striker.PlayerName); break;
					case 8: shot = string.Format(ScriptLocalization.LS_8, striker.PlayerName); break;
					case 9: shot = string.Format(ScriptLocalization.LS_9, striker.PlayerName); break;
					case 10: shot = string.Format(ScriptLocalization.LS_10, striker.PlayerName); break;
					case 11: shot = string.Format(ScriptLocalization.LS_11, striker.PlayerName); break;
					case 12: shot = string.Format(ScriptLocalization.LS_12, striker.PlayerName); break;
					case 13: shot = string.Format(ScriptLocalization.LS_13, striker.PlayerName); break;
					case 14: shot = string.Format(ScriptLocalization.LS_14, striker.PlayerName); break;
					case 15: shot = string.Format(ScriptLocalization.LS_15, striker.PlayerName); break;
					case 16: shot = string.Format(ScriptLocalization.LS_16, striker.PlayerName); break;
					case 17: shot = string.Format(ScriptLocalization.LS_17, striker.PlayerName); break;
					case 18: shot = string.Format(ScriptLocalization.LS_18, striker.PlayerName); break;
					case 19: shot = string.Format(ScriptLocalization.LS_19, striker.PlayerName); break;
					default:
					case 20: shot = string.Format(ScriptLocalization.LS_20, striker.PlayerName); break;
				}
				break;
			case ShotType.Cross:
			case ShotType.Corner:
				// Crosses and corners share one pool of 31 templates (100 to 3198 divided by 100).
				// Corners differ only in the delays set after the switch.
				int crossIdx = UnityEngine.Random.Range(100, 3199) / 100;

				switch (crossIdx)
				{
					// Two-name templates need a known crosser. With none recorded, each of these
					// cases falls back to a one-name template, so the striker is the only name
					// used.
					case 1:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_1, striker.PlayerName, lastCrosser.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_2, striker.PlayerName);
						}
						break;
					case 2: shot = string.Format(ScriptLocalization.CR_2, striker.PlayerName); break;
					case 3:
						if (lastCrosser != null)
						{
							// These templates take the crosser first and the striker second, the
							// reverse of cases 1, 8, 18, 19 and 20.
							shot = string.Format(ScriptLocalization.CR_3, lastCrosser.PlayerName, striker.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_4, striker.PlayerName);
						}
						break;
					case 4: shot = string.Format(ScriptLocalization.CR_4, striker.PlayerName); break;
					case 5: shot = string.Format(ScriptLocalization.CR_5, striker.PlayerName); break;
					case 6: shot = string.Format(ScriptLocalization.CR_6, striker.PlayerName); break;
					case 7: shot = string.Format(ScriptLocalization.CR_7, striker.PlayerName); break;
					case 8:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_8, striker.PlayerName, lastCrosser.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_9, striker.PlayerName);
						}
						break;
					case 9: shot = string.Format(ScriptLocalization.CR_9, striker.PlayerName); break;
					case 10: shot = string.Format(ScriptLocalization.CR_10, striker.PlayerName); break;
					case 11: shot = string.Format(ScriptLocalization.CR_11, striker.PlayerName); break;
					case 12:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_12, lastCrosser.PlayerName, striker.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_13, striker.PlayerName);
						}
						break;
					case 13: shot = string.Format(ScriptLocalization.CR_13, striker.PlayerName); break;
					case 14: shot = string.Format(ScriptLocalization.CR_14, striker.PlayerName); break;
					case 15: shot = string.Format(ScriptLocalization.CR_15, striker.PlayerName); break;
					case 16: shot = string.Format(ScriptLocalization.CR_16, striker.PlayerName); break;
					case 17: shot = string.Format(ScriptLocalization.CR_17, striker.PlayerName); break;
					case 18:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_18, striker.PlayerName, lastCrosser.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_21, striker.PlayerName);
						}
						break;
					case 19:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_19, striker.PlayerName, lastCrosser.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_21, striker.PlayerName);
						}
						break;
					case 20:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_20, striker.PlayerName, lastCrosser.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_21, striker.PlayerName);
						}
						break;
					case 21: shot = string.Format(ScriptLocalization.CR_21, striker.PlayerName); break;
					case 22: shot = string.Format(ScriptLocalization.CR_22, striker.PlayerName); break;
					case 23: shot = string.Format(ScriptLocalization.CR_23, striker.PlayerName); break;
					case 24: shot = string.Format(ScriptLocalization.CR_24, striker.PlayerName); break;
					case 25: shot = string.Format(ScriptLocalization.CR_25, striker.PlayerName); break;
					case 26: shot = string.Format(ScriptLocalization.CR_26, striker.PlayerName); break;
					case 27: shot = string.Format(ScriptLocalization.CR_27, striker.PlayerName); break;
					case 28: shot = string.Format(ScriptLocalization.CR_28, striker.PlayerName); break;
					case 29:
						if (lastCrosser != null)
						{
							shot = string.Format(ScriptLocalization.CR_29, lastCrosser.PlayerName, striker.PlayerName);
						}
						else
						{
							shot = string.Format(ScriptLocalization.CR_30, striker.PlayerName);
						}
						break;
					case 30: shot = string.Format(ScriptLocalization.CR_30, striker.PlayerName); break;
					default:
					case 31: shot = string.Format(ScriptLocalization.CR_31, striker.PlayerName); break;
				}
				break;
			case ShotType.Freekick:
				// Draws 100 to 1198, giving 1 to 11, and every index has a case, so shot is always
				// filled. FKS_3 takes no name.
				int freeKickIdx = UnityEngine.Random.Range(100, 1199) / 100;
				switch (freeKickIdx)
				{
					case 1: shot = string.Format(ScriptLocalization.FKS_1, striker.PlayerName); break;
					case 2: shot = string.Format(ScriptLocalization.FKS_2, striker.PlayerName); break;
					case 3: shot = string.Format(ScriptLocalization.FKS_3); break;
					case 4: shot = string.Format(ScriptLocalization.FKS_4, striker.PlayerName); break;
					case 5: shot = string.Format(ScriptLocalization.FKS_5, striker.PlayerName); break;
					case 6: shot = string.Format(ScriptLocalization.FKS_6, striker.PlayerName); break;
					case 7: shot = string.Format(ScriptLocalization.FKS_7, striker.PlayerName); break;
					case 8: shot = string.Format(ScriptLocalization.FKS_8, striker.PlayerName); break;
					case 9: shot = string.Format(ScriptLocalization.FKS_9, striker.PlayerName); break;
					case 10: shot = string.Format(ScriptLocalization.FKS_10, striker.PlayerName); break;
					case 11: shot = string.Format(ScriptLocalization.FKS_11, striker.PlayerName); break;
				}
				break;
			case ShotType.Penalty:
				// Draws 100 to 398, giving indexes 1 to 3.
				int penIdx = UnityEngine.Random.Range(100, 399) / 100;
				switch (penIdx)
				{
					case 1: shot = string.Format(ScriptLocalization.PE_1, striker.PlayerName); break;
					case 2: shot = string.Format(ScriptLocalization.PE_2, striker.PlayerName); break;
					default:
					case 3: shot = string.Format(ScriptLocalization.PE_3, striker.PlayerName); break;
				}

				break;
			case ShotType.Rebound:
				// Draws 100 to 698, giving indexes 1 to 6.
				int reboundIdx = UnityEngine.Random.Range(100, 699) / 100;
				switch (reboundIdx)
				{
					case 1: shot = string.Format(ScriptLocalization.RS_1, striker.PlayerName); break;
					case 2: shot = string.Format(ScriptLocalization.RS_2, striker.PlayerName); break;
					case 3: shot = string.Format(ScriptLocalization.RS_3, striker.PlayerName); break;
					case 4: shot = string.Format(ScriptLocalization.RS_4, striker.PlayerName); break;
					case 5: shot = string.Format(ScriptLocalization.RS_5, striker.PlayerName); break;
					default:
					case 6: shot = string.Format(ScriptLocalization.RS_6, striker.PlayerName); break;
				}

				break;

		}

		// shotDelay places the shot line and shotResultDelay places the result line after it. For
		// a penalty that is 0 then 1 s; for a corner 0.75 s then 1.5 s; for anything else 0 then
		// 0.5 s.
		float shotDelay = 0f;
		shotResultDelay = 0f;
		// There were problems with the Corner commentary not appearing, but no differences with the code.  It turns out there is a 0 delay before showing the commentary.  Because corners can come after a few seconds,
		// that commentary gets overwritten by the next commentary before being displayed.  So, we need to stagger the corner commentary to show at least for 0.75 secs before other commentary.
		if (shotType == ShotType.Penalty)
		{
			shotResultDelay = 1f;
		}
		else if (shotType == ShotType.Corner)
		{
			shotDelay = minMessageTime;
			shotResultDelay = 1.5f;
		}
		else
		{
			shotResultDelay = 0.5f;
		}

		// Queued in the striker's club colours; an empty shot text from an unlisted type is
		// skipped.
		if (shot != string.Empty)
		{
			AddCommentary(shot, striker.GetClub(), shotDelay);
		}

		if (!onTarget)
		{
			// Draws 100 to 2098, giving 1 to 20, and every index has a case. None of the miss
			// templates take a name.
			int missedIdx = UnityEngine.Random.Range(100, 2099) / 100;
			switch (missedIdx)
			{
				case 1: shot = string.Format(ScriptLocalization.MS_1); break;
				case 2: shot = string.Format(ScriptLocalization.MS_2); break;
				case 3: shot = string.Format(ScriptLocalization.MS_3); break;
				case 4: shot = string.Format(ScriptLocalization.MS_4); break;
				case 5: shot = string.Format(ScriptLocalization.MS_5); break;
				case 6: shot = string.Format(ScriptLocalization.MS_6); break;
				case 7: shot = string.Format(ScriptLocalization.MS_7); break;
				case 8: shot = string.Format(ScriptLocalization.MS_8); break;
				case 9: shot = string.Format(ScriptLocalization.MS_9); break;
				case 10: shot = string.Format(ScriptLocalization.MS_10); break;
				case 11: shot = string.Format(ScriptLocalization.MS_11); break;
				case 12: shot = string.Format(ScriptLocalization.MS_12); break;
				case 13: shot = string.Format(ScriptLocalization.MS_13); break;
				case 14: shot = string.Format(ScriptLocalization.MS_14); break;
				case 15: shot = string.Format(ScriptLocalization.MS_15); break;
				case 16: shot = string.Format(ScriptLocalization.MS_16); break;
				case 17: shot = string.Format(ScriptLocalization.MS_17); break;
				case 18: shot = string.Format(ScriptLocalization.MS_18); break;
				case 19: shot = string.Format(ScriptLocalization.MS_19); break;
				case 20: shot = string.Format(ScriptLocalization.MS_20); break;
			}

			if (shot != string.Empty)
			{
				// The miss line also uses the striker's club colours, not the defending side's.
				AddCommentary(shot, striker.GetClub(), shotResultDelay);
			}
		}
	}
	#endregion
	#region Goal

	private void GoalScored(Player scorer, ShotType shotType)
	{
		// Draws 100 to 1698, giving indexes 1 to 16. Only templates 5, 8, 10 and 15 take the
		// scorer's name.
		int goalScoredIdx = UnityEngine.Random.Range(100, 1699) / 100;
		string goalScored = string.Empty;

		switch (goalScoredIdx)
		{
			case 1: goalScored = string.Format(ScriptLocalization.GS_1); break;
			case 2: goalScored = string.Format(ScriptLocalization.GS_2); break;
			case 3: goalScored = string.Format(ScriptLocalization.GS_3); break;
			case 4: goalScored = string.Format(ScriptLocalization.GS_4); break;
			case 5: goalScored = string.Format(ScriptLocalization.GS_5, scorer.PlayerName); break;
			case 6: goalScored = string.Format(ScriptLocalization.GS_6); break;
			case 7: goalScored = string.Format(ScriptLocalization.GS_7); break;
			case 8: goalScored = string.Format(ScriptLocalization.GS_8, scorer.PlayerName); break;
			case 9: goalScored = string.Format(ScriptLocalization.GS_9); break;
			case 10: goalScored = string.Format(ScriptLocalization.GS_10, scorer.PlayerName); break;
			case 11: goalScored = string.Format(ScriptLocalization.GS_11); break;
			case 12: goalScored = string.Format(ScriptLocalization.GS_12); break;
			case 13: goalScored = string.Format(ScriptLocalization.GS_13); break;
			case 14: goalScored = string.Format(ScriptLocalization.GS_14); break;
			case 15: goalScored = string.Format(ScriptLocalization.GS_15, scorer.PlayerName); break;
			default:
			case 16: goalScored = string.Format(ScriptLocalization.GS_16); break;
		}

		// The goal line trails the shot line by 1 s after a penalty or corner and by 0.5 s
		// otherwise.
		float penDelay = 0f;
		if (shotType == ShotType.Penalty || shotType == ShotType.Corner)
		{
			penDelay = 1f;
		}
		else
		{
			penDelay = 0.5f;
		}

		// Queues the shot line first, with onTarget true so no miss line is added. This call also
		// overwrites shotResultDelay for any save line that follows.
		ShotMade(scorer, true, shotType);

		// For a corner, the shot line shows at 0.75 s and the goal line at 1 s, so the goal line
		// is visible for 0.25 s before it replaces the shot line.
		AddCommentary(goalScored, scorer.GetClub(), penDelay);
	}
	#endregion
	#region Fouls

	void FoulEvent(bool isPenalty, int card, Player challenger, Player victim)
	{
		// A penalty is checked first, so a penalty foul gets only the penalty lines whatever the
		// card value. A non-penalty foul with card 0 or below produces no commentary.
		if (isPenalty)
		{
			// Draws 100 to 598, giving indexes 1 to 5. Templates 2 and 3 take the victim first and
			// the challenger second.
			int penaltyFoulIdx = UnityEngine.Random.Range(100, 599) / 100;
			string penaltyFoul = string.Empty;

			switch (penaltyFoulIdx)
			{
				case 1: penaltyFoul = string.Format(ScriptLocalization.PF_1, challenger.PlayerName, victim.PlayerName); break;
				case 2: penaltyFoul = string.Format(ScriptLocalization.PF_2, victim.PlayerName, challenger.PlayerName); break;
				case 3: penaltyFoul = string.Format(ScriptLocalization.PF_3, victim.PlayerName, challenger.PlayerName); break;
				case 4: penaltyFoul = string.Format(ScriptLocalization.PF_4, challenger.PlayerName, victim.PlayerName); break;
				default:
				case 5: penaltyFoul = string.Format(ScriptLocalization.PF_5, challenger.PlayerName, victim.PlayerName); break;
			}

			// The foul line shows at once in the offending club's colours.
			AddCommentary(penaltyFoul, challenger.GetClub(), 0f);

			// The award line follows 1 s later in the fouled player's club colours, so the foul
			// line stays visible for at least that long.
			penaltyFoul = string.Format(ScriptLocalization.PEN_1);
			AddCommentary(penaltyFoul, victim.GetClub(), 1f);
		}
		else if (card == 1)
		{
			// Draws 100 to 598, giving 1 to 5; each yellow-card template takes only the
			// challenger.
			int yellowCardIdx = UnityEngine.Random.Range(100, 599) / 100;
			string yellowCard = string.Empty;

			switch (yellowCardIdx)
			{
				case 1: yellowCard = string.Format(ScriptLocalization.FKY_1, challenger.PlayerName); break;
				case 2: yellowCard = string.Format(ScriptLocalization.FKY_2, challenger.PlayerName); break;
				case 3: yellowCard = string.Format(ScriptLocalization.FKY_3, challenger.PlayerName); break;
				case 4: yellowCard = string.Format(ScriptLocalization.FKY_4, challenger.PlayerName); break;
				default:
				case 5: yellowCard = string.Format(ScriptLocalization.FKY_5, challenger.PlayerName); break;
			}

			AddCommentary(yellowCard, challenger.GetClub(), 0f);
		}
		else if (card >= 2)
		{
			// Any card value of 2 or more counts as red. Template 4 takes the challenger then the
			// victim, and template 5 takes them the other way round.
			int redCardIdx = UnityEngine.Random.Range(100, 599) / 100;
			string redCard = string.Empty;

			switch (redCardIdx)
			{
				case 1: redCard = string.Format(ScriptLocalization.FKR_1, challenger.PlayerName); break;
				case 2: redCard = string.Format(ScriptLocalization.FKR_2, challenger.PlayerName); break;
				case 3: redCard = string.Format(ScriptLocalization.FKR_3, challenger.PlayerName); break;
				case 4: redCard = string.Format(ScriptLocalization.FKR_4, challenger.PlayerName, victim.PlayerName); break;
				default:
				case 5: redCard = string.Format(ScriptLocalization.FKR_5, victim.PlayerName, challenger.PlayerName); break;
			}

			AddCommentary(redCard, challenger.GetClub(), 0f);
		}
	}
	#endregion

	private void GamePlanChanged(Club club, GamePlan gamePlan, bool areTied)
	{
		// Draws 0 to 499; each branch below takes a band of 100, giving five equally likely
		// templates per game plan.
		int commentaryIdx = UnityEngine.Random.Range(0, 500);

		string gpCommentary = string.Empty;
		// Only Cautious looks at areTied, choosing the CA set when the score is not level and the
		// CD set when it is. A game plan not listed leaves the text empty, and that empty text is
		// stored as-is.
		switch (gamePlan)
		{
			case GamePlan.VeryDefensive:
				if (commentaryIdx < 100)
				{
					gpCommentary = string.Format(ScriptLocalization.UD1, club.ClubName);
				}
				else if (commentaryIdx < 200)
				{
					// Some templates name the club's manager, taken from the club's staff, instead
					// of the club.
					gpCommentary = string.Format(ScriptLocalization.UD2, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 300)
				{
					gpCommentary = string.Format(ScriptLocalization.UD3, club.ClubName);
				}
				else if (commentaryIdx < 400)
				{
					gpCommentary = string.Format(ScriptLocalization.UD4, club.GetStaffMember(StaffType.Manager).Name);
				}
				else
				{
					gpCommentary = string.Format(ScriptLocalization.UD5, club.GetStaffMember(StaffType.Manager).Name);
				}
				break;
			case GamePlan.Cautious:
				if (areTied == false)
				{
					if (commentaryIdx < 100)
					{
						gpCommentary = string.Format(ScriptLocalization.CA1, club.ClubName);
					}
					else if (commentaryIdx < 200)
					{
						gpCommentary = string.Format(ScriptLocalization.CA2, club.GetStaffMember(StaffType.Manager).Name);
					}
					else if (commentaryIdx < 300)
					{
						gpCommentary = string.Format(ScriptLocalization.CA3, club.ClubName);
					}
					else if (commentaryIdx < 400)
					{
						gpCommentary = string.Format(ScriptLocalization.CA4, club.GetStaffMember(StaffType.Manager).Name);
					}
					else
					{
						gpCommentary = string.Format(ScriptLocalization.CA5, club.GetStaffMember(StaffType.Manager).Name);
					}
				}
				else
				{
					if (commentaryIdx < 100)
					{
						gpCommentary = string.Format(ScriptLocalization.CD1, club.ClubName);
					}
					else if (commentaryIdx < 200)
					{
						gpCommentary = string.Format(ScriptLocalization.CD2, club.ClubName);
					}
					else if (commentaryIdx < 300)
					{
						gpCommentary = string.Format(ScriptLocalization.CD3, club.GetStaffMember(StaffType.Manager).Name);
					}
					else if (commentaryIdx < 400)
					{
						gpCommentary = string.Format(ScriptLocalization.CD4, club.GetStaffMember(StaffType.Manager).Name);
					}
					else
					{
						gpCommentary = string.Format(ScriptLocalization.CD5, club.ClubName);
					}
				}
				break;
			case GamePlan.Normal:
				if (commentaryIdx < 100)
				{
					gpCommentary = string.Format(ScriptLocalization.NO1, club.ClubName);
				}
				else if (commentaryIdx < 200)
				{
					gpCommentary = string.Format(ScriptLocalization.NO2, club.ClubName);
				}
				else if (commentaryIdx < 300)
				{
					gpCommentary = string.Format(ScriptLocalization.NO3, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 400)
				{
					gpCommentary = string.Format(ScriptLocalization.NO4, club.GetStaffMember(StaffType.Manager).Name);
				}
				else
				{
					gpCommentary = string.Format(ScriptLocalization.NO5, club.ClubName);
				}
				break;
			case GamePlan.Attacking:
				if (commentaryIdx < 100)
				{
					gpCommentary = string.Format(ScriptLocalization.AT1, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 200)
				{
					gpCommentary = string.Format(ScriptLocalization.AT2, club.ClubName);
				}
				else if (commentaryIdx < 300)
				{
					gpCommentary = string.Format(ScriptLocalization.AT3, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 400)
				{
					gpCommentary = string.Format(ScriptLocalization.AT4, club.GetStaffMember(StaffType.Manager).Name);
				}
				else
				{
					gpCommentary = string.Format(ScriptLocalization.AT5, club.ClubName);
				}
				break;
			case GamePlan.AllOutAttack:
				if (commentaryIdx < 100)
				{
					gpCommentary = string.Format(ScriptLocalization.AOA1, club.ClubName);
				}
				else if (commentaryIdx < 200)
				{
					gpCommentary = string.Format(ScriptLocalization.AOA2, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 300)
				{
					gpCommentary = string.Format(ScriptLocalization.AOA3, club.GetStaffMember(StaffType.Manager).Name);
				}
				else if (commentaryIdx < 400)
				{
					gpCommentary = string.Format(ScriptLocalization.AOA4, club.GetStaffMember(StaffType.Manager).Name);
				}
				else
				{
					gpCommentary = string.Format(ScriptLocalization.AOA5, club.ClubName);
				}
				break;
		}

		// Not shown directly; the remark waits in its club's slot until the display is idle.
		AddGamePlanCommentary(club, gpCommentary);
	}
	#endregion

	private void AddGamePlanCommentary(Club club, string commentaryText)
	{
		// Keep a running list.  Assume only two in the array, so overwrite the existing one for the club, or find a free slot
		for (int i = 0; i < gamePlanCommentary.Length; ++i)
		{
			// Slot 0 is checked before slot 1. A club reuses its own slot, or else takes the first
			// empty one. A third distinct club finds neither and its remark is not stored.
			if (gamePlanCommentary[i].club == club || gamePlanCommentary[i].club == null)
			{
				gamePlanCommentary[i].club = club;
				gamePlanCommentary[i].commentary = commentaryText;
				break;
			}
		}

		// Tries to show the remark at once; otherwise Update keeps retrying every frame.
		ShowGamePlanCommentaryIfPossible();
	}

	private void ShowGamePlanCommentaryIfPossible()
	{
		// Queued event lines always come before game-plan remarks.
		if (upcomingCommentary.Count > 0)
		{
			return;
		}

		// Requires an empty display or 1.5 s since the last change, so a remark does not cut into
		// fresh event commentary.
		if (CanPostMiscCommentary())
		{
			for (int i = 0; i < gamePlanCommentary.Length; ++i)
			{
				// Slot 0 wins when both slots have text, and only one remark is shown per call.
				if (gamePlanCommentary[i].commentary != string.Empty && gamePlanCommentary[i].commentary.Length > 0)
				{
					if (!ShowCommentary(gamePlanCommentary[i].commentary, gamePlanCommentary[i].club))
					{
						break;
					}

					// Only the text is cleared; the club stays, so the slot remains bound to that
					// club.
					gamePlanCommentary[i].commentary = string.Empty;
					break;
				}
			}
		}
	}

	private void AddCommentary(string newCommentary, Club club, float delay)
	{
		// Everything is dropped while skipping, including clears.
		if (skipMatch)
		{
			return;
		}

		// Only non-empty lines are logged; empty clears happen silently.
		if (newCommentary != string.Empty)
		{
			Debug.Log("Adding - " + newCommentary + ", with delay " + delay.ToString());
		}

		// A zero or negative delay goes straight to the display; only if ShowCommentary reports
		// failure is the line queued for Update to retry.
		if (delay <= 0f)
		{
			// If showing the commentary fails, add it to the queue
			if (!ShowCommentary(newCommentary, club))
			{
				UpcomingCommentary upCom;
				upCom.commentary = newCommentary;
				// A delay of zero or less is stored as-is, so Update treats the line as due on the
				// next frame.
				upCom.delay = delay;
				upCom.club = club;
				upcomingCommentary.Add(upCom);
			}
		}
		else
		{
			// Add it to the queue for delayed commentary
			UpcomingCommentary upCom;
			// A positive delay always goes through the queue, even when the display is empty.
			upCom.commentary = newCommentary;
			upCom.delay = delay;
			upCom.club = club;
			upcomingCommentary.Add(upCom);
		}
	}

	private bool ShowCommentary(string newCommentary, Club club)
	{
		// Reports success without showing anything, so Update removes queued items while skipping
		// instead of holding them.
		if (skipMatch)
		{
			return true;
		}

		// The commentator animates while text is showing and stops when the text is cleared.
		if (newCommentary != string.Empty)
		{
			commentator.Speak(true);
		}
		else
		{
			commentator.Speak(false);
		}

		commentary.text = newCommentary;
		// Resetting here restarts every timing gate, including the 1-second auto-clear, and clears
		// count as changes too.
		timeSinceLastCommentary = 0f;
		if (club == null)
		{
			// Neutral lines use grey text on white; club lines use the club's two hex colours for
			// text and background.
			commentary.color = new Color(0.42745098f, 0.42745098f, 0.42745098f);
			background.color = Color.white;
		}
		else
		{
			commentary.color = Utils.HexToColor(club.Color1);
			background.color = Utils.HexToColor(club.Color2);
		}

		// Returns true on every path shown here.
		return true;
	}

	private bool CanPostMiscCommentary()
	{
		// True when nothing is displayed or when the current text has been up for more than 1.5 s.
		if (commentary.text == string.Empty || commentary.text.Length == 0 || timeSinceLastCommentary > 1.5f)
		{
			return true;
		}

		return false;
	}

	private void SetupAdditionallCommentary(MatchSquad homeSquad, MatchSquad awaySquad, int matchTicks)
	{
		// Skips slots whose 50-tick window has already passed. For example, at tick 260 with the
		// index at 0: 260 > 150, so the index becomes 1; 260 > 300 is false, so it stops at the
		// 250 slot.
		while (nextQuietCommentaryIdx < quietCommentaryTimes.Length && matchTicks > quietCommentaryTimes[nextQuietCommentaryIdx] + 50)
		{
			nextQuietCommentaryIdx++;
		}

		// Returns if every slot is used, if the next slot's tick has not been reached, or if
		// something changed on screen less than 1 s ago. A slot blocked only by the timer can
		// still fire on a later call within its window; at tick 260, for instance, it can retry
		// until tick 300.
		if (nextQuietCommentaryIdx >= quietCommentaryTimes.Length || matchTicks < quietCommentaryTimes[nextQuietCommentaryIdx] || timeSinceLastCommentary < 1f)
		{
			return;
		}

		// These two lists run in parallel: every Add to one is paired with an Add to the other, so
		// a picked index gives both the text and the club to colour it. An ID of -1 marks a
		// neutral line.
		List<string> additionalCommentary = new List<string>();
		List<int> commentaryClubIDs = new List<int>();

		// Each club is taken from its squad's first active player.
		Club homeClub = homeSquad._activePlayers[0].GetClub();
		Club awayClub = awaySquad._activePlayers[0].GetClub();

		// Each side's possession as a percentage of the combined total. Only one side can get the
		// possession lines, and the home side is checked first.
		float homePossession = (homeSquad._stats._possession / (homeSquad._stats._possession + awaySquad._stats._possession)) * 100f;
		float awayPossession = (awaySquad._stats._possession / (homeSquad._stats._possession + awaySquad._stats._possession)) * 100f;
		if (homePossession > 53)
		{
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_1, homeClub.ClubName));
			commentaryClubIDs.Add(homeClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_2, homeClub.ClubName));
			commentaryClubIDs.Add(homeClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_3, homeClub.ClubName));
			commentaryClubIDs.Add(homeClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_4, homeClub.ClubName));
			commentaryClubIDs.Add(homeClub.ClubID);
		}
		else if (awayPossession > 53)
		{
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_1, awayClub.ClubName));
			commentaryClubIDs.Add(awayClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_2, awayClub.ClubName));
			commentaryClubIDs.Add(awayClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_3, awayClub.ClubName));
			commentaryClubIDs.Add(awayClub.ClubID);
			additionalCommentary.Add(string.Format(ScriptLocalization.POS_4, awayClub.ClubName));
			commentaryClubIDs.Add(awayClub.ClubID);
		}

		if (pitchDisplay != null)
		{
			float homeThird = 0f;
			float middleThird = 0f;
			float awayThird = 0f;
			pitchDisplay.GetThirdsPosessions(out homeThird, out middleThird, out awayThird);

			// When the away-third figure exceeds the home-third figure by more than 2, the area
			// lines name the home club; the reverse names the away club. No lines are added when
			// the two are within 2 of each other.
			if (awayThird > homeThird + 2f)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_1, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_2, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_3, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_4, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
			}
			else if (homeThird > awayThird + 2f)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_1, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_2, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_3, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.AREAS_4, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
			}
		}

		// Play-style, score and shot remarks are only candidates when neither possession nor
		// territory produced a line.
		if (additionalCommentary.Count == 0)
		{
			PlayStyle homePlayStyle = homeSquad.GetPlayStyle(true);
			switch (homePlayStyle)
			{
				case PlayStyle.Possession:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_POS_1, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_POS_2, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					break;
				case PlayStyle.Direct:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_DIR_1, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_DIR_2, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					break;
				case PlayStyle.LongBall:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_LB_1, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_LB_2, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					break;
				case PlayStyle.Counter:
					// The counter-attack template names the club that plays on the counter and
					// then its opponent.
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_CO_1, homeClub.ClubName, awayClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_CO_2, homeClub.ClubName));
					commentaryClubIDs.Add(homeClub.ClubID);
					break;
			}

			PlayStyle awayPlayStyle = awaySquad.GetPlayStyle(true);
			switch (awayPlayStyle)
			{
				case PlayStyle.Possession:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_POS_1, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_POS_2, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					break;
				case PlayStyle.Direct:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_DIR_1, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_DIR_2, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					break;
				case PlayStyle.LongBall:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_LB_1, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_LB_2, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					break;
				case PlayStyle.Counter:
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_CO_1, awayClub.ClubName, homeClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					additionalCommentary.Add(string.Format(ScriptLocalization.PS_CO_2, awayClub.ClubName));
					commentaryClubIDs.Add(awayClub.ClubID);
					break;
			}

			// The SC_L_1 line names the losing club and is coloured for it, while the leader line
			// takes no argument but is coloured for the leading club. A draw adds neither.
			if (homeSquad._stats._goals > awaySquad._stats._goals)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.SC_L_1, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.SC_HW_1));
				commentaryClubIDs.Add(homeClub.ClubID);
			}
			else if (awaySquad._stats._goals > homeSquad._stats._goals)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.SC_L_1, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
				additionalCommentary.Add(string.Format(ScriptLocalization.SC_AW_1));
				commentaryClubIDs.Add(awayClub.ClubID);
			}

			if (homeSquad._stats._shotsOnTarget == 0)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.SH_Low_1, homeClub.ClubName));
				commentaryClubIDs.Add(homeClub.ClubID);
			}

			if (awaySquad._stats._shotsOnTarget == 0)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.SH_Low_1, awayClub.ClubName));
				commentaryClubIDs.Add(awayClub.ClubID);
			}

			// Adds a neutral line when both sides together have fewer than 8 shots on or off
			// target.
			if (homeSquad._stats._shotsOnTarget + homeSquad._stats._shotsOffTarget + awaySquad._stats._shotsOnTarget + awaySquad._stats._shotsOffTarget < 8)
			{
				additionalCommentary.Add(string.Format(ScriptLocalization.SH_Low_2));
				commentaryClubIDs.Add(-1);
			}
		}

		if (additionalCommentary.Count > 0)
		{
			// Integer Random.Range excludes its upper bound, so every candidate from 0 to Count-1
			// is equally likely.
			int idx = Random.Range(0, additionalCommentary.Count);
			// The stored ID picks the club colours; -1 matches neither club and falls through to
			// neutral colours.
			if (commentaryClubIDs[idx] == homeClub.ClubID)
			{
				AddCommentary(additionalCommentary[idx], homeClub, 0f);
			}
			else if (commentaryClubIDs[idx] == awayClub.ClubID)
			{
				AddCommentary(additionalCommentary[idx], awayClub, 0f);
			}
			else
			{
				AddCommentary(additionalCommentary[idx], null, 0f);
			}
		}

		// Uses up the slot even when no candidate was found, so each scheduled moment is tried at
		// most once after it fires.
		nextQuietCommentaryIdx++;
	}
}
