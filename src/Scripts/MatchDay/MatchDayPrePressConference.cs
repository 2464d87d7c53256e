/*
 * Picks and plays a pre-match press conference for the user's club. ShowPressConference chooses
 * the question in this order: a big game when the round has one match or is a playoff, then a
 * question queued by SetPendingPreMatchQuestion, then calendar rules keyed to the month and the
 * fixture's index in it, and finally a random draw from morale and confidence alerts that each
 * have a four-week cooldown. BringIn then starts a timed state machine that Update advances every
 * frame: a delay, the intro typed out letter by letter, a pause, the typed question, and then a
 * wait for one of three response buttons. A response applies MoraleManager adjustments, types an
 * outro and, after a final delay, brings in the active match panel. The fields conferenceType,
 * state, timeInState and showText carry data between selection, animation and the response
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;


public class MatchDayPrePressConference : BasePanel
{
    /// <summary>
    /// Queues a question for the next call to ShowPressConference by storing it on the current user
    /// as an int. The optional param is stored beside it. For SoldFirstStringPlayer,
    /// GetQuestionText looks the param up as a player id. The default of -1 means there is no
    /// parameter.
    /// </summary>
    public static void SetPendingPreMatchQuestion(PreConferenceType question, int param = -1)
    {
        // The stored value is the enum's numeric value, so it is read back with a cast in
        // ShowPressConference. Zero (None) means nothing is queued.
        DataManager.Instance.CurrentUser.PendingPreMatchQuestion = (int)question;
        // ShowPressConference clears only the question afterwards. The param stays stored, so
        // GetQuestionText can still read it while the question is displayed.
        DataManager.Instance.CurrentUser.PendingPreMatchParam = param;
    }
    
    /// <summary>
    /// The numeric values are written to user data (the pending question), so existing members must
    /// keep their numbers. None = 0 doubles as "no question" in both the selection logic and the
    /// pending slot.
    /// </summary>
    public enum PreConferenceType
    {
        None = 0,
        ThoughtsOnManager = 1,
        General1 = 2,
        General2 = 3,
        General3 = 4,
        General4 = 5,
        General5 = 6,
        General6 = 7,
        ManagerLowerThanSquad = 8,
        ManagerHigherThanSquad = 9,
        FinancialIssues = 10,
        LowPlayerMorale1 = 11,
        LowPlayerMorale2 = 12,
        Points1 = 13,
        Points2 = 14,
        BoardConfInManager1 = 15,
        BoardConfInManager2 = 16,
        FansConfInYou = 17,
        BoardConf = 18,
        BehindExpectations = 19,
        ManagerMorale = 20,
        FansConfInManager1 = 21,
        FansConfInManager2 = 22,
        ManagerNoConfidence1 = 23,
        ManagerNoConfidence2 = 24,
        BigGame = 25,
        SoldFirstStringPlayer = 26,
        NoMajorAdditions = 27,
        ManagerChange = 28
    }

    /// <summary>
    /// Phases of the on-screen conference. SetState runs each phase's entry actions, and
    /// UpdateDisplayedText decides when to leave the timed phases. WaitForResponse and End have no
    /// timed exit. WaitForResponse is left only through the response handlers.
    /// </summary>
    public enum ConferenceState
    {
        /// <summary>
        /// A silent wait of startDelay seconds before the intro starts typing.
        /// </summary>
        StartDelay,
        Intro,
        IntroPause,
        Question,
        /// <summary>
        /// The question is fully shown and the buttons are interactable. Nothing happens here until
        /// OnPositiveResponse, OnNegativeResponse or OnNeutralResponse is called.
        /// </summary>
        WaitForResponse,
        Finish,
        EndDelay,
        /// <summary>
        /// A terminal phase. Update does nothing in it, and the panel stays idle until BringIn
        /// restarts it.
        /// </summary>
        End
    }

    /// <summary>
    /// The avatar that is animated as speaking while text types out, through StartAnim and
    /// StopAnim.
    /// </summary>
    public Avatar managerAvatar;
    /// <summary>
    /// The single text box that shows the intro, then the question, then the outro. Each phase
    /// replaces its contents.
    /// </summary>
    public Text introText;
    public Text positiveBtnText;
    public Text negativeBtnText;
    /// <summary>
    /// Holds the neutral button's label, which is the same for every question.
    /// </summary>
    public Text neutralBrnText;

    /// <summary>
    /// Brought in when EndDelay finishes. A null value is tolerated, and the conference then simply
    /// ends.
    /// </summary>
    public ActiveMatch_Panel activeMatchPanel;
    /// <summary>
    /// Each button's interactable flag is toggled by ShowBtns. They are enabled only in
    /// WaitForResponse.
    /// </summary>
    public Button[] responseBtns;
    /// <summary>
    /// The skip control is shown whenever the response buttons are disabled, and hidden while they
    /// are enabled.
    /// </summary>
    public GameObject skipThroughBtn;

    /// <summary>
    /// The question chosen by ShowPressConference. It selects the question text, the button labels
    /// and the response effects.
    /// </summary>
    private PreConferenceType conferenceType;
    /// <summary>
    /// Refreshed from GameController in both ShowPressConference and BringIn, so it follows the
    /// currently managed club.
    /// </summary>
    private Club myClub;
    private ConferenceState state;
    /// <summary>
    /// Seconds since the last SetState. It drives every timed transition and the typing progress.
    /// OnClickThrough overwrites it to skip ahead.
    /// </summary>
    private float timeInState;
    /// <summary>
    /// The string being typed in the current phase: the intro, then the question, then the outro.
    /// </summary>
    private string showText;

    private const float startDelay = 0.5f;
    /// <summary>
    /// One character appears every 0.016 s, about 62 characters per second. For example, 0.5 s into
    /// a phase shows 31 characters.
    /// </summary>
    private const float timeToNextLetter = 0.016f;
    private const float speechPauseDuration = 0.5f;
    private const float endDelay = 0.5f;

    /// <summary>
    /// Serves as the bucket width of 100 in the random question draw, and as the exclusive upper
    /// bound of the 50/50 intro and outro rolls.
    /// </summary>
    private const int multiplierForBetterRand = 100;

    /// <summary>
    /// Resets the conference to its start only when called by the manager. Other calls leave the
    /// state machine where it was. The question itself is not chosen here; it is whatever
    /// ShowPressConference last set.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Entering StartDelay clears all texts, silences the avatar and disables the buttons, so
        // nothing from a previous conference stays visible.
        if (calledByManager)
        {
            myClub = GameController.Instance.GetMyClub();

            SetState(ConferenceState.StartDelay);
        }
    }

    /// <summary>
    /// Finds today's position among the club's fixtures in the current month. The position is
    /// zero-based after sorting by match date, so the month's second match yields 1. It returns
    /// false, with fixtureNumber left at -1, when no fixture falls exactly on today's date.
    /// totalFixtures is the month's count in every case.
    /// </summary>
    public static bool GetFixtureNumberForMonth(Club club, out int fixtureNumber, out int totalFixtures)
    {
        DateTime date = DateManager.GetDate();

        // Filters by month number only, which is taken from the current game date.
        List<Fixture> fixtures = FixtureManager.GetFixturesForClubForMonth(club, date.Month);

        totalFixtures = fixtures.Count;
        // A preset of -1 matches none of the calendar checks in ShowPressConference, which ignores
        // the boolean result.
        fixtureNumber = -1;

        if (fixtures.Count > 0)
        {
            // The sort puts the fixtures in date order, so the index found below is the
            // chronological position within the month.
            fixtures.Sort((p1, p2) => p1._matchDate.CompareTo(p2._matchDate));

            for (int i = 0; i < fixtures.Count; i++)
            {
                // DateTime.Equals compares ticks, so the match date must equal the game date
                // exactly, including the time of day.
                if (fixtures[i]._matchDate.Equals(date))
                {
                    fixtureNumber = i;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Decides whether a press conference happens before today's match, and leaves the chosen
    /// question in conferenceType. It returns false when the result is None. It may consume the
    /// pending question and stamp the week on which an alert question was asked.
    /// </summary>
    public bool ShowPressConference()
    {
        // Reset first, so a false result never carries over a question from a previous call.
        conferenceType = PreConferenceType.None;

        Fixture todaysFixture = GameController.Instance.GetTodaysFixture();

        myClub = GameController.Instance.GetMyClub();

        // A round with only one match, or any playoff fixture, always gets the BigGame question.
        // This check runs before the pending and calendar logic, so a queued question stays queued
        // until a later non-big match.
        if (CompetitionManager.GetMatchCount(todaysFixture.CompetitionID, todaysFixture.Round) == 1 ||
            todaysFixture._fixtureType == FixtureType.Playoffs)
        {
            conferenceType = PreConferenceType.BigGame;
        }
        else
        {
            // Calendar questions are considered only when nothing is queued. A queued question
            // replaces them entirely.
            if (DataManager.Instance.CurrentUser.PendingPreMatchQuestion == (int)PreConferenceType.None)
            {
                int fixtureNumber, totalFixtures;
                // fixtureNumber is zero-based. A check below for 1 therefore means the month's
                // second fixture, and a check for 3 means the fourth.
                GetFixtureNumberForMonth(myClub, out fixtureNumber, out totalFixtures);

                DateTime date = DateManager.GetDate();

                // January's second fixture raises financial issues only when the remaining
                // transfer budget is under 1000. Otherwise no January question is set and the
                // random draw below decides.
                if (date.Month == 1 && fixtureNumber == 1 && myClub._financeController.GetRemainingTransferBudget(true) < 1000)
                {
                    conferenceType = PreConferenceType.FinancialIssues;
                }
                else if (date.Month == 2)
                {
                    // February has two hooks. The second fixture always gets General4. The fourth
                    // fixture gets BehindExpectations only when the current rank number is larger
                    // than the expected rank.
                    if (fixtureNumber == 1)
                    {
                        conferenceType = PreConferenceType.General4;
                    }
                    else if (fixtureNumber == 3 && myClub.GetCurrentRank() > myClub.ExpectedRank)
                    {
                        conferenceType = PreConferenceType.BehindExpectations;
                    }
                }
                else if (date.Month == 3 && fixtureNumber == 1)
                {
                    conferenceType = PreConferenceType.General1;
                }
                else if (date.Month == 9 && fixtureNumber == 1)
                {
                    // September's second fixture branches on transfer activity. Fewer than 3
                    // players bought this window gives NoMajorAdditions, and 3 or more gives
                    // General5.
                    if (TransferMarket.GetNumPlayersBoughtByUsThisWindow() < 3)
                        conferenceType = PreConferenceType.NoMajorAdditions;
                    else
                        conferenceType = PreConferenceType.General5;
                }
                else if (date.Month == 11 && fixtureNumber == 1)
                {
                    // November compares the manager's rating with the club's rating. A lower
                    // manager rating counts only when the club also ranks worse than expected, and
                    // a higher one needs no rank condition. Equal ratings give no question.
                    Staff staff = myClub.GetStaffMember(StaffType.Manager);

                    if (staff.Rating < myClub.GetClubRating() && myClub.GetCurrentRank() > myClub.ExpectedRank)
                        conferenceType = PreConferenceType.ManagerLowerThanSquad;
                    else if (staff.Rating > myClub.GetClubRating())
                        conferenceType = PreConferenceType.ManagerHigherThanSquad;
                }
                else if (date.Month == 12)
                {
                    // December's second fixture asks about the manager, and its fourth fixture
                    // gets General6.
                    if (fixtureNumber == 1)
                    {
                        conferenceType = PreConferenceType.ThoughtsOnManager;
                    }
                    else if (fixtureNumber == 3)
                    {
                        conferenceType = PreConferenceType.General6;
                    }

                }
            }
            else
            {
                // A queued question is used as is. Here no month or fixture checks apply, and the
                // random draw below is skipped because the type is no longer None.
                conferenceType = (PreConferenceType)DataManager.Instance.CurrentUser.PendingPreMatchQuestion;
                // The pending question is cleared so that it is asked only once.
                // PendingPreMatchParam is left as it is.
                DataManager.Instance.CurrentUser.PendingPreMatchQuestion = 0;
            }

            // The fallback draw runs only when neither the calendar nor a queued question produced
            // anything.
            if (conferenceType == PreConferenceType.None)
            {
                // The current week is the reference for the four-week cooldown of each alert
                // question.
                int currentWeek = DateManager.GetWeek();

                // Candidate alert questions are stored as enum ints. Their order of addition
                // decides which index each occupies in the draw below.
                List<int> potentialEventsBad = new List<int>();

                // The squad's average morale feeds the two morale alerts.
                List<Player> players = myClub._squadController.GetPlayers();
                float playerMorale = 0f;
                for (int i = 0; i < players.Count; i++)
                {
                    playerMorale += players[i].Morale;
                }

                // An empty squad gives 0/0 in float, which is NaN. NaN fails both comparisons
                // below, so no morale alert is added.
                playerMorale /= players.Count;

                // Every alert follows the same pattern. A threshold must be crossed, and the
                // question must never have been asked (a stored week of 0) or must have been asked
                // at least 4 weeks ago. For example, if it was asked in week 10, it is eligible
                // again from week 14.
                if (playerMorale < 50f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.LowPlayerMorale1);
                    }	
                }
                
                // Below 35 both morale alerts can be candidates together, because the check for 50
                // above also passes.
                if(playerMorale < 35f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.LowPlayerMorale2);
                    }	
                }
                
                // Board confidence in the manager has two tiers. Below 40 adds
                // BoardConfInManager2, and below 25 adds BoardConfInManager1 as well.
                if (DataManager.Instance.CurrentUser.BoardConfidenceInManager < 40f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.BoardConfInManager2);
                    }
                }
                
                if (DataManager.Instance.CurrentUser.BoardConfidenceInManager < 25f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.BoardConfInManager1);
                    }
                }
                // The three checks that follow cover fans' confidence in you (under 30), board
                // confidence in you (under 28) and, in two tiers, fans' confidence in the manager
                // (under 40 and under 25).
                if (DataManager.Instance.CurrentUser.FansConfidenceInYou < 30f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.FansConfInYou);
                    }
                }
                if (DataManager.Instance.CurrentUser.BoardConfidenceInYou < 28f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchBoardConfAsked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchBoardConfAsked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.BoardConf);
                    }
                }
                
                if (DataManager.Instance.CurrentUser.FansConfidenceInManager < 40f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.FansConfInManager1);
                    }
                }
                
                if (DataManager.Instance.CurrentUser.FansConfidenceInManager < 25f)
                {
                    if (DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked == 0 ||
                        DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked + 4 <= currentWeek)
                    {
                        potentialEventsBad.Add((int)PreConferenceType.FansConfInManager2);
                    }
                }

                // The draw maps a random integer onto 100-wide buckets, and bucket i selects
                // candidate i.
                int conferenceRand;
                // With fewer than 10 candidates, 0..999 divided by 100 gives a bucket from 0 to 9.
                // Each candidate then has a 10% chance, and the rest of the range gives no
                // question. For example, 3 candidates give a 30% chance of a conference. With 10
                // or more candidates the range shrinks to exactly count × 100, so some candidate
                // is always picked.
                if (potentialEventsBad.Count < 10)
                    conferenceRand = UnityEngine.Random.Range(0, 1000);
                else
                    conferenceRand = UnityEngine.Random.Range(0, potentialEventsBad.Count*multiplierForBetterRand);

                // Integer division turns the roll into a bucket index. For example, 437 becomes 4.
                conferenceRand = conferenceRand / multiplierForBetterRand;

                // A bucket past the end of the list means no question from the draw.
                if (conferenceRand < potentialEventsBad.Count)
                {
                    conferenceType = (PreConferenceType)potentialEventsBad[conferenceRand];
                }
            }

            // The current week is recorded against the chosen alert to start its cooldown. This
            // applies whichever path chose it, including a queued question.
            if (conferenceType == PreConferenceType.LowPlayerMorale1)
            {
                DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.LowPlayerMorale2)
            {
                DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.BoardConfInManager2)
            {
                DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.BoardConfInManager1)
            {
                DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.FansConfInYou)
            {
                DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.BoardConf)
            {
                DataManager.Instance.CurrentUser.PreMatchBoardConfAsked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.FansConfInManager1)
            {
                DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.FansConfInManager2)
            {
                DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked = DateManager.GetWeek();
            }
            else if (conferenceType == PreConferenceType.ManagerMorale)
            {
                DataManager.Instance.CurrentUser.PreMatchManagerMoraleQuestioned = DateManager.GetWeek();
            }
        }

        // A true result means conferenceType now holds a question for the panel to present.
        return (conferenceType != PreConferenceType.None);
    }

    /// <summary>
    /// Picks one of two localized intros. Range(1, 100) yields 1..99, so the first intro wins for
    /// 50 of the 99 values. The second intro is filled with the user's first and last name and the
    /// club name.
    /// </summary>
    private string GetIntroText()
    {
        if (UnityEngine.Random.Range(1, multiplierForBetterRand) <= 50)
        {
            return string.Format(ScriptLocalization.PressConfIntro1);
        }
        else
        {
            return string.Format(ScriptLocalization.PressConfIntro2, DataManager.Instance.CurrentUser.firstName, DataManager.Instance.CurrentUser.lastName, myClub.ClubName);
        }
    }

    /// <summary>
    /// Advances the clock for the current phase, then lets the state machine act on it.
    /// </summary>
    public override void Update()
    {
        timeInState += Time.deltaTime;

        UpdateDisplayedText();
    }

    /// <summary>
    /// Handles the timed phases: fixed delays, and the typing of showText one letter per
    /// timeToNextLetter seconds. WaitForResponse and End have no case here, so they stay until
    /// changed from outside.
    /// </summary>
    private void UpdateDisplayedText()
    {
        switch (state)
        {
            // Moves on to Intro once more than startDelay seconds have passed.
            case ConferenceState.StartDelay:


                if (timeInState > startDelay)
                {
                    SetState(ConferenceState.Intro);
                }
                break;
            case ConferenceState.Intro:
                // The character count grows with elapsed time. After 0.1 s, 0.1/0.016 = 6.25 gives
                // 6 characters, because the value is truncated when cast to int.
                float numCharactersToShow = timeInState / timeToNextLetter;

                int showTextLength = showText.Length;
                // The clamp keeps Substring within bounds once time passes the full length. It
                // also makes OnClickThrough's over-length time show the whole text.
                if (numCharactersToShow > showTextLength)
                {
                    numCharactersToShow = showTextLength;
                }

                // Once every character is visible the phase ends. The full text is still written
                // below in this same frame, before the new state takes over.
                int numCharsLeft = showTextLength - (int)numCharactersToShow;
                if (numCharsLeft == 0)
                {
                    SetState(ConferenceState.IntroPause);
                }

                // The shown part uses the text's own color. The rest is rendered fully transparent
                // (#00000000) rather than omitted, so the whole string is laid out from the first
                // frame and words do not jump between lines as they type.
                introText.text = "<color=#" + Utils.ColorToHex(introText.color) + ">"
                                    + showText.Substring(0, (int)numCharactersToShow)
                                    + "</color><color=#00000000>"
                                    + showText.Substring((int)numCharactersToShow, showText.Length - (int)numCharactersToShow)
                                    + "</color>";
                break;
            // The intro stays on screen, unchanged, during this pause, because IntroPause does not
            // touch the text.
            case ConferenceState.IntroPause:
                if (timeInState > speechPauseDuration)
                {
                    SetState(ConferenceState.Question);
                }
                break;
            // Types the question with the same method as the intro. Here showText was replaced
            // when Question was entered.
            case ConferenceState.Question:
                float numCharactersToShow2 = timeInState / timeToNextLetter;

                int showText2Length = showText.Length;
                if (numCharactersToShow2 > showText2Length)
                {
                    numCharactersToShow2 = showText2Length;
                }

                int numCharsLeft2 = showText2Length - (int)numCharactersToShow2;
                if (numCharsLeft2 == 0)
                {
                    SetState(ConferenceState.WaitForResponse);
                }

                introText.text = "<color=#" + Utils.ColorToHex(introText.color) + ">"
                                    + showText.Substring(0, (int)numCharactersToShow2)
                                    + "</color><color=#00000000>"
                                    + showText.Substring((int)numCharactersToShow2, showText.Length - (int)numCharactersToShow2)
                                    + "</color>";
                break;
            // Types the outro chosen when Finish was entered.
            case ConferenceState.Finish:

                float numCharactersToShow3 = timeInState / timeToNextLetter;

                int showTextLength3 = showText.Length;
                if (numCharactersToShow3 > showTextLength3)
                {
                    numCharactersToShow3 = showTextLength3;
                }

                int numCharsLeft3 = showTextLength3 - (int)numCharactersToShow3;
                if (numCharsLeft3 == 0)
                {
                    SetState(ConferenceState.EndDelay);
                }

                introText.text = "<color=#" + Utils.ColorToHex(introText.color) + ">"
                                    + showText.Substring(0, (int)numCharactersToShow3)
                                    + "</color><color=#00000000>"
                                    + showText.Substring((int)numCharactersToShow3, showText.Length - (int)numCharactersToShow3)
                                    + "</color>";

                break;
            // After the end delay the conference is finished, and the match panel is brought in if
            // one is assigned.
            case ConferenceState.EndDelay:
                if (timeInState > endDelay)
                {
                    SetState(ConferenceState.End);

                    // This runs only on the frame that enters End. Update no longer acts once the
                    // state is End, so the panel is brought in a single time.
                    if (activeMatchPanel != null)
                        activeMatchPanel.BringIn();
                }
                break;
        }
    }

    /// <summary>
    /// Runs the entry actions of newState, then records it and restarts the phase clock. Because
    /// the reset comes after the actions, each typed phase starts its text from zero characters.
    /// </summary>
    private void SetState(ConferenceState newState)
    {
        switch (newState)
        {
            // Clears every label and disables the buttons, so a restarted conference shows nothing
            // from the previous one.
            case ConferenceState.StartDelay:
                managerAvatar.Speak(false);
                positiveBtnText.text = "";
                negativeBtnText.text = "";
                neutralBrnText.text = "";
                introText.text = "";
                ShowBtns(false);
                break;
            case ConferenceState.Intro:
                // The intro is rolled fresh on each entry, so a restarted conference may show the
                // other variant.
                showText = GetIntroText();

                StartAnim();
                break;
            case ConferenceState.IntroPause:
                StopAnim();
                break;
            // Clearing the box removes the finished intro before the question starts typing.
            case ConferenceState.Question:
                StartAnim();
                    
                showText = GetQuestionText();
                    
                introText.text = "";
                break;
            // The labels are filled only once the question is fully typed, and the buttons become
            // usable together with them.
            case ConferenceState.WaitForResponse:
                
                positiveBtnText.text = GetPositiveBtnText();
                negativeBtnText.text = GetNegativeBtnText();
                neutralBrnText.text = GetNeutralBtnText();
                
                ShowBtns(true);
                
                StopAnim();
                break;
            // The buttons are disabled first, so a second response cannot fire while the outro is
            // playing.
            case ConferenceState.Finish:
                ShowBtns(false);

                introText.text = "";
                    
                showText = GetFinishText();

                StartAnim();
                break;
            case ConferenceState.EndDelay:
                StopAnim();
                break;
        }

        // Stored after the entry actions, so UpdateDisplayedText sees the new state from the next
        // Update onwards.
        state = newState;
        timeInState = 0;
    }

    /// <summary>
    /// Starts the avatar's speaking animation. It is paired with StopAnim at the end of each typed
    /// phase.
    /// </summary>
    private void StartAnim()
    {
        managerAvatar.Speak(true);
    }

    private void StopAnim()
    {
        managerAvatar.Speak(false);
    }

    /// <summary>
    /// Enables or disables the response buttons, and shows the skip control in the opposite case. A
    /// null or empty button array is tolerated.
    /// </summary>
    private void ShowBtns(bool show)
    {
        if (responseBtns != null && responseBtns.Length > 0)
        {
            for (int i = 0; i < responseBtns.Length; i++)
                responseBtns[i].interactable = show;
        }

        // The skip control is visible whenever the buttons are not, so there is always one way to
        // move forward.
        if (skipThroughBtn != null)
            skipThroughBtn.gameObject.SetActive(!show);
    }

    /// <summary>
    /// Builds the localized question for conferenceType. Questions about the manager fill in the
    /// manager's name. SoldFirstStringPlayer fills in the name of the player whose id matches
    /// PendingPreMatchParam.
    /// </summary>
    private string GetQuestionText()
    {
        switch (conferenceType)
        {
            case PreConferenceType.ThoughtsOnManager:
                Staff staff = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfThoughtsOnManagerQtn, staff.Name);
            case PreConferenceType.General1:
                return string.Format(ScriptLocalization.PressConfGeneral1Qtn);
            case PreConferenceType.General2:
                return string.Format(ScriptLocalization.PressConfGeneral2Qtn);
            case PreConferenceType.General3:
                return string.Format(ScriptLocalization.PressConfGeneral3Qtn);
            case PreConferenceType.General4:
                return string.Format(ScriptLocalization.PressConfGeneral4Qtn);
            case PreConferenceType.General5:
                return string.Format(ScriptLocalization.PressConfGeneral5Qtn);
            case PreConferenceType.General6:
                return string.Format(ScriptLocalization.PressConfGeneral6Qtn);
            case PreConferenceType.ManagerLowerThanSquad:
                Staff staff1 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadQtn, staff1.Name);
            case PreConferenceType.ManagerHigherThanSquad:
                Staff staff2 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadQtn, staff2.Name);
            case PreConferenceType.FinancialIssues:
                return string.Format(ScriptLocalization.PressConfFinancialIssuesQtn);
            case PreConferenceType.LowPlayerMorale1:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Qtn);
            case PreConferenceType.LowPlayerMorale2:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Qtn);
            case PreConferenceType.Points1:
                return string.Format(ScriptLocalization.PressConfPoints1Qtn);
            case PreConferenceType.Points2:
                return string.Format(ScriptLocalization.PressConfPoints2Qtn);
            case PreConferenceType.BoardConfInManager1:
                Staff staff3 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfBoardConfInManager1Qtn, staff3.Name);
            case PreConferenceType.BoardConfInManager2:
                Staff staff4 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfBoardConfInManager2Qtn, staff4.Name);
            case PreConferenceType.FansConfInYou:
                return string.Format(ScriptLocalization.PressConfFansConfInYouQtn);
            case PreConferenceType.BoardConf:
                return string.Format(ScriptLocalization.PressConfBoardConfQtn);
            case PreConferenceType.BehindExpectations:
                return string.Format(ScriptLocalization.PressConfBehindExpectationsQtn);
            case PreConferenceType.ManagerMorale:
                Staff staff5 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfManagerMoraleQtn, staff5.Name);
            case PreConferenceType.FansConfInManager1:
                return string.Format(ScriptLocalization.PressConfFansConfInManager1Qtn);
            case PreConferenceType.FansConfInManager2:
                return string.Format(ScriptLocalization.PressConfFansConfInManager2Qtn);
            case PreConferenceType.ManagerNoConfidence1:
                Staff staff6 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Qtn, staff6.Name);
            case PreConferenceType.ManagerNoConfidence2:
                Staff staff7 = myClub.GetStaffMember(StaffType.Manager);
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Qtn, staff7.Name);
            case PreConferenceType.BigGame:
                return string.Format(ScriptLocalization.PressConfBigGameQtn);
            case PreConferenceType.SoldFirstStringPlayer:
                // This searches every player in DataManager for the id stored with
                // SetPendingPreMatchQuestion.
                Player player = DataManager.Instance.Players.FirstOrDefault(p => p._pID == DataManager.Instance.CurrentUser.PendingPreMatchParam);
                
                if(player != null)
                    return string.Format(ScriptLocalization.PressConfSoldFirstStringPlayerQtn, player.PlayerName);
                
                // When no player has the stored id, control leaves the switch and null is
                // returned.
                break;
            case PreConferenceType.NoMajorAdditions:
                return string.Format(ScriptLocalization.PressConfNoMajorAdditionsQtn);
            case PreConferenceType.ManagerChange:
                return string.Format(ScriptLocalization.PressManagerChangeQtn);
        }

        // Reached for None, for an unmatched player id, and for any type without a case.
        return null;
    }

    /// <summary>
    /// Gives the positive button's localized label for conferenceType, or null when the type has no
    /// case.
    /// </summary>
    private string GetPositiveBtnText()
    {
        switch (conferenceType)
        {
            case PreConferenceType.ThoughtsOnManager:
                return string.Format(ScriptLocalization.PressConfThoughtsOnManagerPos);
            case PreConferenceType.General1:
                return string.Format(ScriptLocalization.PressConfGeneral1Pos);
            case PreConferenceType.General2:
                return string.Format(ScriptLocalization.PressConfGeneral2Pos);
            case PreConferenceType.General3:
                return string.Format(ScriptLocalization.PressConfGeneral3Pos);
            case PreConferenceType.General4:
                return string.Format(ScriptLocalization.PressConfGeneral4Pos);
            case PreConferenceType.General5:
                return string.Format(ScriptLocalization.PressConfGeneral5Pos);
            case PreConferenceType.General6:
                return string.Format(ScriptLocalization.PressConfGeneral6Pos);
            case PreConferenceType.ManagerLowerThanSquad:
                return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadPos);
            case PreConferenceType.ManagerHigherThanSquad:
                return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadPos);
            case PreConferenceType.FinancialIssues:
                return string.Format(ScriptLocalization.PressConfFinancialIssuesPos);
            case PreConferenceType.LowPlayerMorale1:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Pos);
            case PreConferenceType.LowPlayerMorale2:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Pos);
            case PreConferenceType.Points1:
                return string.Format(ScriptLocalization.PressConfPoints1Pos);
            case PreConferenceType.Points2:
                return string.Format(ScriptLocalization.PressConfPoints2Pos);
            case PreConferenceType.BoardConfInManager1:
                return string.Format(ScriptLocalization.PressConfBoardConfInManager1Pos);
            case PreConferenceType.BoardConfInManager2:
                return string.Format(ScriptLocalization.PressConfBoardConfInManager2Pos);
            case PreConferenceType.FansConfInYou:
                return string.Format(ScriptLocalization.PressConfFansConfInYouPos);
            case PreConferenceType.BoardConf:
                return string.Format(ScriptLocalization.PressConfBoardConfPos);
            case PreConferenceType.BehindExpectations:
                return string.Format(ScriptLocalization.PressConfBehindExpectationsPos);
            case PreConferenceType.ManagerMorale:
                return string.Format(ScriptLocalization.PressConfManagerMoralePos);
            case PreConferenceType.FansConfInManager1:
                return string.Format(ScriptLocalization.PressConfFansConfInManager1Pos);
            case PreConferenceType.FansConfInManager2:
                return string.Format(ScriptLocalization.PressConfFansConfInManager2Pos);
            case PreConferenceType.ManagerNoConfidence1:
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Pos);
            case PreConferenceType.ManagerNoConfidence2:
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Pos);
            case PreConferenceType.BigGame:
                return string.Format(ScriptLocalization.PressConfBigGamePos);
            case PreConferenceType.SoldFirstStringPlayer:
                return string.Format(ScriptLocalization.PressConfSoldFirstStringPlayerPos);
            case PreConferenceType.NoMajorAdditions:
                return string.Format(ScriptLocalization.PressConfNoMajorAdditionsPos);
            case PreConferenceType.ManagerChange:
                return string.Format(ScriptLocalization.PressManagerChangePos);
        }

        return null;
    }

    /// <summary>
    /// Gives the negative button's localized label, with the same set of cases as
    /// GetPositiveBtnText.
    /// </summary>
    private string GetNegativeBtnText()
    {
        switch (conferenceType)
        {
            case PreConferenceType.ThoughtsOnManager:
                return string.Format(ScriptLocalization.PressConfThoughtsOnManagerNeg);
            case PreConferenceType.General1:
                return string.Format(ScriptLocalization.PressConfGeneral1Neg);
            case PreConferenceType.General2:
                return string.Format(ScriptLocalization.PressConfGeneral2Neg);
            case PreConferenceType.General3:
                return string.Format(ScriptLocalization.PressConfGeneral3Neg);
            case PreConferenceType.General4:
                return string.Format(ScriptLocalization.PressConfGeneral4Neg);
            case PreConferenceType.General5:
                return string.Format(ScriptLocalization.PressConfGeneral5Neg);
            case PreConferenceType.General6:
                return string.Format(ScriptLocalization.PressConfGeneral6Neg);
            case PreConferenceType.ManagerLowerThanSquad:
                return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadNeg);
            case PreConferenceType.ManagerHigherThanSquad:
                return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadNeg);
            case PreConferenceType.FinancialIssues:
                return string.Format(ScriptLocalization.PressConfFinancialIssuesNeg);
            case PreConferenceType.LowPlayerMorale1:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Neg);
            case PreConferenceType.LowPlayerMorale2:
                return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Neg);
            case PreConferenceType.Points1:
                return string.Format(ScriptLocalization.PressConfPoints1Neg);
            case PreConferenceType.Points2:
                return string.Format(ScriptLocalization.PressConfPoints2Neg);
            case PreConferenceType.BoardConfInManager1:
                return string.Format(ScriptLocalization.PressConfBoardConfInManager1Neg);
            case PreConferenceType.BoardConfInManager2:
                return string.Format(ScriptLocalization.PressConfBoardConfInManager2Neg);
            case PreConferenceType.FansConfInYou:
                return string.Format(ScriptLocalization.PressConfFansConfInYouNeg);
            case PreConferenceType.BoardConf:
                return string.Format(ScriptLocalization.PressConfBoardConfNeg);
            case PreConferenceType.BehindExpectations:
                return string.Format(ScriptLocalization.PressConfBehindExpectationsNeg);
            case PreConferenceType.ManagerMorale:
                return string.Format(ScriptLocalization.PressConfManagerMoraleNeg);
            case PreConferenceType.FansConfInManager1:
                return string.Format(ScriptLocalization.PressConfFansConfInManager1Neg);
            case PreConferenceType.FansConfInManager2:
                return string.Format(ScriptLocalization.PressConfFansConfInManager2Neg);
            case PreConferenceType.ManagerNoConfidence1:
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Neg);
            case PreConferenceType.ManagerNoConfidence2:
                return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Neg);
            case PreConferenceType.BigGame:
                return string.Format(ScriptLocalization.PressConfBigGameNeg);
            case PreConferenceType.SoldFirstStringPlayer:
                return string.Format(ScriptLocalization.PressConfSoldFirstStringPlayerNeg);
            case PreConferenceType.NoMajorAdditions:
                return string.Format(ScriptLocalization.PressConfNoMajorAdditionsNeg);
            case PreConferenceType.ManagerChange:
                return string.Format(ScriptLocalization.PressManagerChangeNeg);
        }

        return null;
    }

    /// <summary>
    /// The neutral answer uses one shared localized label for every question.
    /// </summary>
    private string GetNeutralBtnText()
    {
        return ScriptLocalization.PressConfNeutral;
    }

    /// <summary>
    /// Picks one of two localized outros with the same 50-of-99 roll as GetIntroText. The first
    /// outro is filled with the user's first name.
    /// </summary>
    private string GetFinishText()
    {
        // Range(1, 100) yields 1..99, so values 1..50 select the first outro.
        int pressConfOutro = UnityEngine.Random.Range(1, multiplierForBetterRand);

        Club myClub = GameController.Instance.GetMyClub();

        if (pressConfOutro <= 50)
        {
            return string.Format(ScriptLocalization.PressConfOutro1, DataManager.Instance.CurrentUser.firstName);
        }
        else
        {
            return string.Format(ScriptLocalization.PressConfOutro2);
        }
    }

    /// <summary>
    /// Enters Finish, which disables the buttons, clears the box and starts typing the outro. All
    /// three response handlers end here.
    /// </summary>
    private void ShowFinish()
    {
        SetState(ConferenceState.Finish);
    }

    /// <summary>
    /// Lets the skip control jump to the end of the current timed phase. It sets timeInState at or
    /// past that phase's threshold, and the next Update performs the transition. WaitForResponse,
    /// EndDelay and End have no case, so clicking there does nothing.
    /// </summary>
    public void OnClickThrough()
    {
        switch (state)
        {
            // Update adds that frame's deltaTime before testing "> startDelay", so the delay ends
            // on the next frame with a nonzero deltaTime.
            case ConferenceState.StartDelay:
                timeInState = startDelay;
                break;
            case ConferenceState.Intro:
            case ConferenceState.Question:
            case ConferenceState.Finish:
                // One letter more than the text's length pushes the count past the end. The clamp
                // then shows the full string and ends the phase on the next frame. For example, 20
                // characters gives 21 × 0.016 = 0.336 s.
                timeInState = (showText.Length + 1) * timeToNextLetter;
                break;
            // The pause ends on the next frame, just as StartDelay does above.
            case ConferenceState.IntroPause:
                timeInState = speechPauseDuration;
                break;
        }
        
    }

    // Positive

    public void OnPositiveResponse()
    {
        // Applies the positive answer's effect through MoraleManager, then plays the outro. Most
        // answers adjust the manager's or all staff's morale and all players' morale by 2 or 5.
        // Some change board or fans' confidence in you instead. General1 and None have no case and
        // apply nothing.
        switch (conferenceType)
        {
            case PreConferenceType.ThoughtsOnManager:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                break;
            case PreConferenceType.General2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.General3:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.General4:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.General5:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.General6:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.ManagerLowerThanSquad:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                break;
            case PreConferenceType.ManagerHigherThanSquad:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.FinancialIssues:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
                break;
            case PreConferenceType.LowPlayerMorale1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.LowPlayerMorale2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.Points1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.Points2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.BoardConfInManager1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 5f);
                break;
            case PreConferenceType.BoardConfInManager2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 5f);
                break;
            case PreConferenceType.FansConfInYou:
                MoraleManager.AdjustFansConfidenceInYouByPercentage(5f);
                break;
            case PreConferenceType.BoardConf:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(5f);
                break;
            case PreConferenceType.BehindExpectations:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.ManagerMorale:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                break;
            // For both fans-confidence-in-manager questions, the positive answer lowers board
            // confidence in you (by 2 and 5), and OnNegativeResponse raises it by the same
            // amounts.
            case PreConferenceType.FansConfInManager1:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-2f);
                break;
            case PreConferenceType.FansConfInManager2:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.ManagerNoConfidence1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                break;
            case PreConferenceType.ManagerNoConfidence2:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
                break;
            // BigGame has the largest positive effect, 5 on all staff and all players. Its
            // negative answer still gives 2 to both.
            case PreConferenceType.BigGame:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 5f);
                break;
            case PreConferenceType.SoldFirstStringPlayer:
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 5f);
                break;
            case PreConferenceType.NoMajorAdditions:
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 5f);
                break;
            case PreConferenceType.ManagerChange:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
        }

        // The outro follows whatever the switch applied, including when it applied nothing.
        ShowFinish();
    }

    // Negative

    public void OnNegativeResponse()
    {
        // Applies the negative answer's effect, mostly reductions of 2 or 5. A few types still
        // gain here: ManagerHigherThanSquad, BigGame and the two fans-confidence-in-manager
        // questions.
        switch (conferenceType)
        {
            case PreConferenceType.ThoughtsOnManager:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                break;
            case PreConferenceType.General2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
                break;
            case PreConferenceType.General3:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.General4:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.General5:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.General6:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
                break;
            case PreConferenceType.ManagerLowerThanSquad:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                break;
            // The negative answer to ManagerHigherThanSquad applies the same +2 to the manager and
            // the players as the positive one.
            case PreConferenceType.ManagerHigherThanSquad:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.FinancialIssues:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.LowPlayerMorale1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.LowPlayerMorale2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
                break;
            case PreConferenceType.Points1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.Points2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.BoardConfInManager1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
                break;
            case PreConferenceType.BoardConfInManager2:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                break;
            case PreConferenceType.FansConfInYou:
                MoraleManager.AdjustFansConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.BoardConf:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.BehindExpectations:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, -5f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            case PreConferenceType.ManagerMorale:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                break;
            case PreConferenceType.FansConfInManager1:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
                break;
            case PreConferenceType.FansConfInManager2:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(5f);
                break;
            case PreConferenceType.ManagerNoConfidence1:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
                break;
            case PreConferenceType.ManagerNoConfidence2:
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.BigGame:
                MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
                break;
            case PreConferenceType.SoldFirstStringPlayer:
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                break;
            // NoMajorAdditions has the widest negative effect: 5 off player morale, off board
            // confidence in you and off fans' confidence in you.
            case PreConferenceType.NoMajorAdditions:
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
                MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
                MoraleManager.AdjustFansConfidenceInYouByPercentage(-5f);
                break;
            case PreConferenceType.ManagerChange:
                MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
                MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
                break;
        }

        // The outro and the rest of the end sequence run just as they do for the other responses.
        ShowFinish();
    }

    // Neutral

    public void OnNeutralResponse()
    {
        // The neutral answer changes no morale or confidence and goes straight to the outro.
        ShowFinish();
    }    
}
