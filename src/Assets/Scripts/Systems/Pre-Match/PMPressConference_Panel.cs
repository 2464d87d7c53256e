/*
 * Runs the post-match press conference screen: it shows one manager's name, avatar and the final
 * score, then types out that manager's two-part quote letter by letter while the avatar talks.
 * ConferenceBringIn reads today's fixture, fills the header and passes both teams' stats to
 * StartTickerTape, which builds the quote through SetDisplayText and starts the speech state
 * machine. Each frame, Update advances a per-state timer, and UpdateDisplayedText steps through
 * the delay, the first part, the pause, the second part and the finish, revealing characters at a
 * fixed rate. The first part of the quote is a localized line picked by result, a shot-based
 * score, the shootout outcome and manager morale. The second part is drawn from stat-based and
 * generic lines. OnAdvance shows the away manager after the home one, then hands over to the
 * results panel.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

//==============================================================================
//
// PMPressConference_Panel - View to present press conference
//
//==============================================================================

public class PMPressConference_Panel : MonoBehaviour 
{
	/// <summary>
	/// Speech runs startDelay, then speechPartOne, then either speechPause and speechPartTwo or
	/// straight on, ending at speechFinished; UpdateDisplayedText makes every transition except the
	/// first, which StartTickerTape sets.
	/// </summary>
	private enum SpeechState 
	{
		startDelay,
		speechPartOne,
		speechPause,
		speechPartTwo,
		speechFinished
	}
	

	/// <summary>
	/// Chooses whose manager ConferenceBringIn shows: true for the home club, false for the away
	/// club. It also decides which side counts as "our" side in SetDisplayText, and what OnAdvance
	/// does next.
	/// </summary>
	public bool 					homeTeamScreen;
	public Avatar					managerAvatar;
	public Text 					managerSpeech;
	public Text 					managerName;
	public Text 					resultText;
	public PMResults_Panel 			resultsPanel;
	/// <summary>
	/// Optional; ConferenceBringIn fires its "Play" trigger only when it is assigned.
	/// </summary>
	public Animator					managersName;

	/// <summary>
	/// Starts as speechFinished, so Update does nothing until StartTickerTape enters startDelay.
	/// </summary>
	private SpeechState 			speechState = SpeechState.speechFinished;	
	/// <summary>
	/// Seconds since the last SetState. Each state measures its timing from zero, and any time past
	/// a threshold in the frame that triggers a change is dropped.
	/// </summary>
	private float 					timeInState;
	/// <summary>
	/// Seconds of silence between StartTickerTape and the first revealed letter.
	/// </summary>
	private const float 			startDelay = 1.0f;
	/// <summary>
	/// Seconds per revealed character, so text appears at 40 characters a second; a 120-character
	/// part takes 3 seconds.
	/// </summary>
	private const float 			timeToNextLetter = 0.025f;	
	/// <summary>
	/// Seconds that part one stays fully shown, with the avatar quiet, before part two starts.
	/// </summary>
	private const float 			speechPauseDuration = 0.8f;
	/// <summary>
	/// The first part of the quote, chosen by GetMatchPointsText; its length sets how long
	/// speechPartOne lasts.
	/// </summary>
	private string  				displayText1;
	/// <summary>
	/// The second part of the quote, or string.Empty when a shootout had a winner; an empty value
	/// makes speechPartOne go straight to speechFinished.
	/// </summary>
	private string  				displayText2;	
	/// <summary>
	/// displayText1, a blank line and displayText2. The label always holds all of it, with the
	/// unrevealed tail drawn transparent, so layout and line wrapping stay fixed while letters
	/// appear.
	/// </summary>
	private string 					fullDisplayText;


    //-----------------------------------------------
    //
    //-----------------------------------------------
    public void SetNextTeam(bool homeTeam)
    {
        // Only stores the flag; it takes effect at the next ConferenceBringIn, so call it before
        // that.
        homeTeamScreen = homeTeam;
    }


    //-----------------------------------------------
    //
    //-----------------------------------------------
    public void ConferenceBringIn()
	{
        // Activates the panel first so that its Update runs and the speech can play.
        gameObject.SetActive(true);

        // Both teams' stats are fetched whichever manager is shown, because the score line and the
        // quote compare the two sides.
        Fixture			tempFixture = GameController.Instance.GetTodaysFixture();
        Club            displayClub;
        Staff           manager;
        MatchStats      homeMatchStats = tempFixture.GetTeamStats(true);
        MatchStats      awayMatchStats = tempFixture.GetTeamStats(false);

        if (homeTeamScreen)
        {
            displayClub = tempFixture._homeTeam;
        }
        else
        {
            displayClub = tempFixture._awayTeam;
        }

        // This staff member supplies the name and the avatar seed. Through GetMatchPointsText, the
        // manager's morale can also pick an unhappy quote.
        manager = displayClub.GetStaffMember(StaffType.Manager);

        managerName.text = manager.Name;
        managerAvatar.SetFromSeed(manager._avatarID);

        // Either side having more than zero penalties marks a shootout. The line then adds each
        // side's penalty total in brackets, e.g. "Home 1 (4) - Away 1 (3)"; otherwise it reads
        // "Home 2 - Away 1".
        if (tempFixture._homePenalties > 0 ||
            tempFixture._awayPenalties > 0)
        {
            resultText.text = string.Format("{0} {1} ({2}) - {3} {4} ({5})",
                tempFixture._homeTeam.ClubName,
                homeMatchStats._goals,
                tempFixture._homePenalties,
                tempFixture._awayTeam.ClubName,
                awayMatchStats._goals,
                tempFixture._awayPenalties);
        }
        else
        {
            resultText.text = string.Format("{0} {1} - {2} {3}",
                                                  tempFixture._homeTeam.ClubName,
                                                  homeMatchStats._goals,
                                                  tempFixture._awayTeam.ClubName,
                                                  awayMatchStats._goals);

        }

        // Runs after the header is filled; it clears the speech label and starts the timed reveal.
        StartTickerTape(homeMatchStats, awayMatchStats, tempFixture, manager);

		if (managersName != null)
		{
			managersName.SetTrigger("Play");
		}
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void  StartTickerTape(MatchStats homeTeamStats, MatchStats awayTeamStats, Fixture fixture, Staff manager)
	{
		// Clears text left by a previous conference so that nothing shows during the start delay.
		managerSpeech.text = "";
		managerAvatar.Speak(false);

		SetDisplayText(homeTeamScreen, homeTeamStats, awayTeamStats, fixture, manager);

		// Resets the timer so that the startDelay wait counts from here.
		SetState(SpeechState.startDelay);

		// With timeInState at zero the startDelay case changes nothing; this call only runs the
		// state logic once before the first Update.
		UpdateDisplayedText();
    }


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void 	StartAnim()
	{
		// Called as each speech part starts revealing; StopAnim is its pair once that part is
		// fully shown, so the avatar talks only while letters appear.
		managerAvatar.Speak(true);
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void 	StopAnim()
	{
		managerAvatar.Speak(false);
    }


    //-----------------------------------------------
    //
    //-----------------------------------------------
    public void Update () 
	{
		// Once speechFinished is reached the timer stops, and the label keeps its last text until
		// the next StartTickerTape.
		if (speechState != SpeechState.speechFinished)
		{
			timeInState += Time.deltaTime;

			UpdateDisplayedText();
		}
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void SetState(SpeechState newState)
	{
		speechState = newState;
		// Every transition restarts the clock, so reveal counts and pauses are measured from the
		// start of their own state.
		timeInState = 0.0f;
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void UpdateDisplayedText()
	{
		switch (speechState) 
		{
		case SpeechState.startDelay:
			{
				// After startDelay seconds the avatar starts talking and part one begins
				// revealing.
				if (timeInState > startDelay)
				{
					StartAnim();

					SetState(SpeechState.speechPartOne);
				}
			}
			break;

		case SpeechState.speechPartOne:
			{
				// Letters due so far, e.g. 0.5 s / 0.025 = 20 letters. The count is clamped to the
				// part's length so that Substring never reads past displayText1.
				float displayCount 		= timeInState / timeToNextLetter;
				int displayLength 		= displayText1.Length;

				if (displayCount > displayLength)
				{
					displayCount = displayLength;
				}

				int lettersLeft = displayLength - (int)displayCount;

				// When all of part one shows, the avatar stops and the machine moves to the pause,
				// or ends if there is no part two. The label is still redrawn below in this same
				// call, so the last letters appear.
				if (lettersLeft == 0)
				{
					StopAnim();

					if (displayText2 != string.Empty)
					{
						SetState(SpeechState.speechPause);
					}
					else
					{
						SetState(SpeechState.speechFinished);
					}
				}

				// The revealed text is wrapped in a rich-text tag with the label's own color. The
				// rest of fullDisplayText, including the blank line and all of part two, gets a
				// fully transparent color, so it takes space but cannot be seen.
				managerSpeech.text = "<color=#" 
									+ Utils.ColorToHex (managerSpeech.color)
									+ ">" 
									+ fullDisplayText.Substring(0, (int)displayCount) 
									+ "</color><color=#00000000>" 
									+ fullDisplayText.Substring((int)displayCount, fullDisplayText.Length - (int)displayCount) 
									+ "</color>";
			}
			break;

		case SpeechState.speechPause:
			{
				// Keeps part one on screen for speechPauseDuration seconds before the avatar
				// speaks again.
				if (timeInState > speechPauseDuration)
				{
					StartAnim();

					SetState(SpeechState.speechPartTwo);
				}
			}
			break;

		case SpeechState.speechPartTwo:
			{
				// Same timing as part one, but counted from the start of speechPartTwo, so part
				// two reveals from its first letter.
				float displayCount 		= timeInState / timeToNextLetter;
				int displayLength 		= displayText2.Length;

				if (displayCount > displayLength)
				{
					displayCount = displayLength;
				}

				// Letters of part two still hidden; because part two ends fullDisplayText, they
				// are exactly its last lettersLeft characters.
				int lettersLeft = displayLength - (int)displayCount;

				if (lettersLeft == 0)
				{
					StopAnim();

					SetState(SpeechState.speechFinished);
				}

				// Shows everything except the last lettersLeft characters, which keeps part one
				// and the blank line visible; e.g. a 50-character full text with 10 letters left
				// shows 40 and hides 10.
				managerSpeech.text = "<color=#" 
									+ Utils.ColorToHex (managerSpeech.color)
									+ ">" 
									+ fullDisplayText.Substring(0, (int)fullDisplayText.Length - lettersLeft) 
									+ "</color><color=#00000000>" 
									+ fullDisplayText.Substring(fullDisplayText.Length - lettersLeft, lettersLeft) 
									+ "</color>";
			}
			break;
		}
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private void SetDisplayText(bool isHomeManager, MatchStats homeTeamStats, MatchStats awayTeamStats, Fixture fixture, Staff manager)
	{
		// Shot score for the shown side: its shots on target plus a fifth of its shots off target,
		// minus the same sum for the opponent.
		float 		teamMatchPoints;

		if (isHomeManager)
		{
			// Example: 6 on and 10 off gives 8, against 2 on and 5 off giving 3, so the home side
			// scores 5 and the away side -5. The int cast truncates toward zero, so 4.8 becomes 4
			// and -4.8 becomes -4.
			teamMatchPoints = 		homeTeamStats._shotsOnTarget 		+ homeTeamStats._shotsOffTarget / 5f;
			teamMatchPoints -= 	(awayTeamStats._shotsOnTarget 	+ awayTeamStats._shotsOffTarget / 5f) ;

			displayText1 = GetMatchPointsText((int)teamMatchPoints,
											  homeTeamStats._goals,
											  awayTeamStats._goals, 
											  fixture._homePenalties,
											  fixture._awayPenalties,
											  manager);

			// A shootout with a winner gets only the first part of the quote. Equal penalty
			// counts, including no shootout at all, add a stats-based second part.
			if (fixture._homePenalties != fixture._awayPenalties)
			{
				displayText2 = string.Empty;
			}
			else
			{
				displayText2 = GetMatchStatsText(homeTeamStats, awayTeamStats);
			}
		}
		else
		{
			// Mirror of the home branch with the sides swapped, so every value passed on is from
			// the away manager's point of view.
			teamMatchPoints = 		awayTeamStats._shotsOnTarget 		+ awayTeamStats._shotsOffTarget / 5f;
			teamMatchPoints -= 	 (homeTeamStats._shotsOnTarget 	+ homeTeamStats._shotsOffTarget / 5f) ;

			displayText1 = GetMatchPointsText((int)teamMatchPoints,
											  awayTeamStats._goals,
											  homeTeamStats._goals, 
											  fixture._awayPenalties,
											  fixture._homePenalties,											  
											  manager);

			if (fixture._homePenalties != fixture._awayPenalties)
			{
				displayText2 = string.Empty;
			}
			else
			{
				displayText2 = GetMatchStatsText(awayTeamStats, homeTeamStats);
			}
		}

		// Built even when displayText2 is empty, so the full text then ends in an unseen blank
		// line.
		fullDisplayText = displayText1 + "\n\n" + displayText2;
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	string GetMatchPointsText(int matchPoints, int ourScore, int opponentScore, int ourPenalties, int opponentPenatlies, Staff manager)
	{
		// Priority order for the first part is: a shootout winner, then an unhappy line for a
		// low-morale manager, then a line by result and matchPoints band. -1 marks that no unhappy
		// roll was made, which also covers a null manager.
		int unhappyValue = -1;
		// Player unhappy games
		if (manager != null && manager.Morale  < 40.0f)
		{
			// Only managers with morale under 40 roll 0 to 99. Rolls of 0–10, 11–20 and 21–30 pick
			// the three unhappy lines, about a 31% chance in all, whatever the score.
			unhappyValue = UnityEngine.Random.Range(0, 100);
		}

		// Random.Range with ints excludes the upper bound, so tickerIndex is 0 to 3 and picks one
		// of the four lines in each band.
		int 		tickerIndex = UnityEngine.Random.Range(0, 4);

		// Penalty counts are checked before anything else. There are two lines each for a lost and
		// a won shootout, and tickerIndex 0–1 picks the first of them.
		if (ourPenalties != opponentPenatlies)
		{
			if (opponentPenatlies > ourPenalties)
			{
				if (tickerIndex < 2)
				{
					return ScriptLocalization.PostMatchLosePens1;
				}
				else
				{
					return ScriptLocalization.PostMatchLosePens2;
				}
			}
			else
			{
				if (tickerIndex < 2)
				{
					return ScriptLocalization.PostMatchWinPens1;
				}
				else
				{
					return ScriptLocalization.PostMatchWinPens2;
				}
			}
		}
		else if (unhappyValue != -1 && unhappyValue <= 10)
		{
			return ScriptLocalization.PostMatchLoseManUnhappy1;
		}
		else if (unhappyValue != -1 && unhappyValue <= 20)
		{
			return ScriptLocalization.PostMatchLoseManUnhappy2;
		}
		else if (unhappyValue != -1 && unhappyValue <= 30)
		{
			return ScriptLocalization.PostMatchLoseManUnhappy3;
		}
		else 
		{
			if (ourScore < opponentScore)
			{
				// Loss bands: -12 or less, -11 to -9, -8 to -6, -5 to -4, -3 to -2, -1 to 1, 2 to
				// 3, 4 to 5, 6 to 7, and 8 or more.
				if (matchPoints <= -12)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText1;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText2;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText3;
					else
						return ScriptLocalization.PostMatchLoseText4;
				}
				else if (matchPoints <= -9)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText5;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText6;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText7;
					else
						return ScriptLocalization.PostMatchLoseText8;
				}
				else if (matchPoints <= -6)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText9;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText10;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText11;
					else
						return ScriptLocalization.PostMatchLoseText12;
				}
				else if (matchPoints <= -4)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText13;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText14;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText15;
					else
						return ScriptLocalization.PostMatchLoseText16;
				}
				else if (matchPoints <= -2)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText17;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText18;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText19;
					else
						return ScriptLocalization.PostMatchLoseText20;
				}
				else if (matchPoints <= 1)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText21;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText22;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText23;
					else
						return ScriptLocalization.PostMatchLoseText24;
				}
				else if (matchPoints <= 3)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText25;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText26;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText27;
					else
						return ScriptLocalization.PostMatchLoseText28;
				}
				else if (matchPoints <= 5)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText29;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText30;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText31;
					else
						return ScriptLocalization.PostMatchLoseText32;
				}
				else if (matchPoints <= 7)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText33;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText34;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText35;
					else
						return ScriptLocalization.PostMatchLoseText36;
				}
				else 
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchLoseText37;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchLoseText38;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchLoseText39;
					else
						return ScriptLocalization.PostMatchLoseText40;
				}
			}
			else if (opponentScore == ourScore)
			{
				// Draw bands: -9 or less, -8 to -7, -6 to -4, -3 to -2, -1 to 0, 1 to 2, 3 to 4, 5
				// to 7, and 8 or more.
				if (matchPoints <= -9)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText1;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText2;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText3;
					else
						return ScriptLocalization.PostMatchDrawText4;
				}
				else if (matchPoints <= -7)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText5;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText6;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText7;
					else
						return ScriptLocalization.PostMatchDrawText8;
				}
				else if (matchPoints <= -4)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText9;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText10;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText11;
					else
						return ScriptLocalization.PostMatchDrawText12;
				}
				else if (matchPoints <= -2)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText13;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText14;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText15;
					else
						return ScriptLocalization.PostMatchDrawText16;
				}
				else if (matchPoints <= 0)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText17;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText18;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText19;
					else
						return ScriptLocalization.PostMatchDrawText20;
				}
				else if (matchPoints <= 2)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText21;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText22;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText23;
					else
						return ScriptLocalization.PostMatchDrawText24;
				}
				else if (matchPoints <= 4)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText25;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText26;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText27;
					else
						return ScriptLocalization.PostMatchDrawText28;
				}
				else if (matchPoints <= 7)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText29;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText30;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText31;
					else
						return ScriptLocalization.PostMatchDrawText32;
				}
				else 
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchDrawText33;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchDrawText34;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchDrawText35;
					else
						return ScriptLocalization.PostMatchDrawText36;
				}
			}
			else
			{
				// Win bands: -8 or less, -7 to -6, -5 to -4, -3 to -2, -1 to 0, 1 to 2, 3 to 5, 6
				// to 7, 8 to 10, and 11 or more.
				if (matchPoints <= -8)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText1;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText2;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText3;
					else
						return ScriptLocalization.PostMatchWinText4;
				}
				else if (matchPoints <= -6)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText5;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText6;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText7;
					else
						return ScriptLocalization.PostMatchWinText8;
				}
				else if (matchPoints <= -4)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText9;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText10;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText11;
					else
						return ScriptLocalization.PostMatchWinText12;
				}
				else if (matchPoints <= -2)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText13;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText14;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText15;
					else
						return ScriptLocalization.PostMatchWinText16;
				}
				else if (matchPoints <= 0)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText17;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText18;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText19;
					else
						return ScriptLocalization.PostMatchWinText20;
				}
				else if (matchPoints <= 2)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText21;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText22;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText23;
					else
						return ScriptLocalization.PostMatchWinText24;
				}
				else if (matchPoints <= 5)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText25;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText26;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText27;
					else
						return ScriptLocalization.PostMatchWinText28;
				}
				else if (matchPoints <= 7)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText29;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText30;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText31;
					else
						return ScriptLocalization.PostMatchWinText32;
				}
				else if (matchPoints <= 10)
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText33;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText34;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText35;
					else
						return ScriptLocalization.PostMatchWinText36;
				}
				else 
				{
					if (tickerIndex == 0)
						return ScriptLocalization.PostMatchWinText37;
					else if (tickerIndex == 1)
						return ScriptLocalization.PostMatchWinText38;
					else if (tickerIndex == 2)
						return ScriptLocalization.PostMatchWinText39;
					else
						return ScriptLocalization.PostMatchWinText40;
				}
			}
		}
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	private string GetMatchStatsText(MatchStats ourStats, MatchStats opponentsStats)
	{
		// Builds a pool of candidate second-part lines: first, lines tied to this match's stats,
		// each chosen to fit the result; then ten generic lines for the result. One line is drawn
		// at random, with a bias toward the stat lines.
		List<string>		possibleSentences = new List<string>();

		float				totalPossessions = ourStats._possession + opponentsStats._possession;
		int					ourGoals 		= ourStats._goals;
		int					opponentsGoals	= opponentsStats._goals;
		int 				redCardDiff 	= ourStats._redCards - opponentsStats._redCards;

		// Converts possession to this side's percentage of the total, e.g. 55 against 45 gives 55.
		// Below 46 or above 54 adds a line, while 46 to 54 adds none. If both values are zero the
		// division gives NaN and neither test passes.
		totalPossessions = ourStats._possession/totalPossessions;
		totalPossessions *= 100f;

		// More or less possession
		if (totalPossessions < 46.0f) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText1);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText2);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText3);
			}
		}
		else if (totalPossessions > 54.0f) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText4);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText5);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText6);
			}
		}

		// More or less accurate
		if (ourStats.GetPassAccuracy() > 74.0f) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText7);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText8);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText9);
			}
		}
		else if (ourStats.GetPassAccuracy() < 70.0f) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText10);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText11);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText12);
			}
		}

		// Shots on target of more than 7, 4 to 7, or fewer than 3 each add a line; exactly 3 adds
		// none.
		if (ourStats._shotsOnTarget > 7) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText13);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText14);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText15);
			}
		}
		else if (ourStats._shotsOnTarget > 3) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText16);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText17);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText18);
			}
		}
		else if (ourStats._shotsOnTarget < 3) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText19);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText20);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText21);
			}
		}

		// Shots off target above 14 or below 6 add a line; 6 to 14 adds none.
		if (ourStats._shotsOffTarget > 14) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText22);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText23);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText24);
			}
		}
		else if (ourStats._shotsOffTarget < 6) 
		{
			if (ourGoals == opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText25);
			}
			else if (ourGoals > opponentsGoals)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText26);
			}
			else
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText27);
			}
		}

		// A win with fewer red cards than the opponent, or a loss with more, adds a line; other
		// red-card differences add none.
		if (redCardDiff != 0)
		{
			if(ourGoals > opponentsGoals && redCardDiff < 0)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText28);
			}
			else if (ourGoals < opponentsGoals && redCardDiff > 0)
			{
				possibleSentences.Add (ScriptLocalization.MatchStatsText29);
			}
		}
		// Stat lines occupy the indexes below this count, and the generic lines follow them.
		int lastMatchOutcomeSentence = possibleSentences.Count;

		if (ourGoals == opponentsGoals)
		{
			possibleSentences.Add (ScriptLocalization.MatchStatsText30);
			possibleSentences.Add (ScriptLocalization.MatchStatsText31);
			possibleSentences.Add (ScriptLocalization.MatchStatsText32);
			possibleSentences.Add (ScriptLocalization.MatchStatsText33);
			possibleSentences.Add (ScriptLocalization.MatchStatsText34);
			possibleSentences.Add (ScriptLocalization.MatchStatsText35);
			possibleSentences.Add (ScriptLocalization.MatchStatsText36);
			possibleSentences.Add (ScriptLocalization.MatchStatsText37);
			possibleSentences.Add (ScriptLocalization.MatchStatsText38);
			possibleSentences.Add (ScriptLocalization.MatchStatsText39);
		}
		else if (ourGoals > opponentsGoals)
		{
			possibleSentences.Add (ScriptLocalization.MatchStatsText40);
			possibleSentences.Add (ScriptLocalization.MatchStatsText41);
			possibleSentences.Add (ScriptLocalization.MatchStatsText42);
			possibleSentences.Add (ScriptLocalization.MatchStatsText43);
			possibleSentences.Add (ScriptLocalization.MatchStatsText44);
			possibleSentences.Add (ScriptLocalization.MatchStatsText45);
			possibleSentences.Add (ScriptLocalization.MatchStatsText46);
			possibleSentences.Add (ScriptLocalization.MatchStatsText47);
			possibleSentences.Add (ScriptLocalization.MatchStatsText48);
			possibleSentences.Add (ScriptLocalization.MatchStatsText49);
		}
		else
		{
			possibleSentences.Add (ScriptLocalization.MatchStatsText50);
			possibleSentences.Add (ScriptLocalization.MatchStatsText51);
			possibleSentences.Add (ScriptLocalization.MatchStatsText52);
			possibleSentences.Add (ScriptLocalization.MatchStatsText53);
			possibleSentences.Add (ScriptLocalization.MatchStatsText54);
			possibleSentences.Add (ScriptLocalization.MatchStatsText55);
			possibleSentences.Add (ScriptLocalization.MatchStatsText56);
			possibleSentences.Add (ScriptLocalization.MatchStatsText57);
			possibleSentences.Add (ScriptLocalization.MatchStatsText58);
			possibleSentences.Add (ScriptLocalization.MatchStatsText59);
		}

		// Makes up to three draws, stopping at the first one that hits a stat line and otherwise
		// using the third. With 2 stat lines among 12, each draw hits one with chance 1/6. The
		// pool always holds the ten generic lines, so the index is never out of range.
		int textIndex = 0;
		for (int i = 0; i < 3; i++)
		{
			textIndex = UnityEngine.Random.Range(0, possibleSentences.Count);
			if (textIndex < lastMatchOutcomeSentence)
            {
                break;
            }
        }

		return possibleSentences[textIndex];
	}


	//-----------------------------------------------
	//
	//-----------------------------------------------
	public void OnAdvance ()
	{
        // The home screen leads to the away manager's conference on this same panel. The away
        // screen hands over to resultsPanel.LoadScene, if a results panel is assigned.
        if (homeTeamScreen)
        {
            SetNextTeam(false);
            ConferenceBringIn();
        }
        else
        {
            if (resultsPanel != null)
            {
                resultsPanel.LoadScene();
            }
        }
	}
}
