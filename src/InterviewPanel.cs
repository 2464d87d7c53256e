/*
 * Runs a scripted board dialogue with a talking avatar. There are two kinds: a job interview about
 * a club, or the game's opening introduction. StartInterview or StartGameIntroduction stores the
 * club and the interview type and then brings the panel in. BringIn picks the matching first
 * state, and SetState builds that state's text, sets up the two action buttons and restarts the
 * letter-by-letter reveal. OnAccept moves through the states, often by adding one to the enum
 * value. It ends by opening the club overview, the coaching badge popup or the career options
 * panel. Update advances the reveal each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InterviewPanel : BasePanel 
{
    /// <summary>
    /// Set by the caller. It picks the intro wording and decides whether the funds step is shown.
    /// </summary>
    public enum InterviewType
    {
        Standard,
        EmailJob1,
        EmailJob2,
        EmailJob3BestInLeague,
        EmailJob3PlusFive,
        EmailJob4,
        EmailJob5,
        GameIntroduction,
        AnyClub
    }
    /// <summary>
    /// OnAccept moves to the next step with currentState + 1. The order of intro through summary,
    /// and of GameIntro1 through GameIntro8, therefore decides the dialogue order, and reordering
    /// these members changes the flow.
    /// </summary>
    private enum InterviewState
    {
        checkTier,
        intro,
        clubInfo,
        currentManager,
        squadDetails,
        funds,
        summary,
        GameIntro1,
        GameIntro2,
        GameIntro3,
        GameIntro4,
        GameIntro5,
        GameIntro6,
        GameIntro7,
        GameIntro8
    }

    /// <summary>
    /// Seconds per revealed character, about 66 characters a second.
    /// </summary>
    const float timeToNextLetter = 0.015f;
    public Avatar avatar;
    public Text messageText;
    public GameObject[] actionBtns;
    public Text[] actionBtnsText;
    public Text mainText;
    public ClubOverviewPanel jobTargetPanel;
    public UserCreation userCreation;
    public UpgradeTierPopUp upgradeTier;
    public UpgradeCoachingBadgePopUp coachingBadgePopUp;
    public BasePanel careerOptionsPanel;
    /// <summary>
    /// Null during the game introduction. The club-based text and avatar code runs only for
    /// interviews.
    /// </summary>
    private Club interviewingForClub;

    private InterviewState currentState;
    /// <summary>
    /// Seconds since the current text began to reveal. StartTickerTape resets it and Update adds to
    /// it.
    /// </summary>
    private float timeOnScreen;
    private InterviewType interviewType;
    /// <summary>
    /// The full text for the current state. Only the part revealed so far is shown in full colour.
    /// </summary>
    private string displayText = string.Empty;

    public override void BringIn(bool calledByManager) 
    {
        base.BringIn(calledByManager);
        
        if (calledByManager)
        {
            // Interviews use the club board's avatar seed. The introduction uses a random seed
            // instead.
            if (interviewType != InterviewType.GameIntroduction)
            {
                avatar.SetFromSeed(Avatar.GetSeedForBoard(interviewingForClub));
                StartInterviewDialog();
            }
            else
            {
                avatar.SetFromSeed(Avatar.GetRandomSeed(3, 3));
                StartGameIntroDialog();
            }
        }
    }

    public void BringInBadgeWarning()
    {
        BringIn();
        // This skips the intro and goes straight to the checkTier message, which names the badge
        // the player needs.
        avatar.SetFromSeed(Avatar.GetSeedForBoard(interviewingForClub));
        StartBadgeDialog();
    }

    private string GetDesiredCoachingBadge()
    {
        // The required badge grows with the gap between the target rating (club rating minus 6)
        // and the user's rating. It never falls below the user's current managerial rating.
        // Example: club 70 gives a target of 64. A user rated 60 gives (4*2)+2 = 10 for
        // managerialRating 2. A user rated 66 gives -4+2 = -2, which is raised to 2.
        int currentTarget = interviewingForClub.GetClubRating() - 6;
        int difference = currentTarget - (int)DataManager.Instance.CurrentUser.GetRating();
        difference *= 2;
        difference += DataManager.Instance.CurrentUser.managerialRating;
        if (difference < DataManager.Instance.CurrentUser.managerialRating)
        {
            difference = DataManager.Instance.CurrentUser.managerialRating;
        }
        return Staff.GetCoachingQualification(difference);
    }

    private string GetDisplayText()
    {
        switch (currentState)
        {
            case InterviewState.intro:
                // GameIntroduction has no case here, so it falls through to the null at the end.
                switch (interviewType)
                {
                    case InterviewType.Standard:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoStandard);
                    case InterviewType.EmailJob1:
                    case InterviewType.EmailJob2:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob1);
                    case InterviewType.EmailJob3BestInLeague:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJobBestInLeague);
                    case InterviewType.EmailJob3PlusFive:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJobPlusFive);
                    case InterviewType.EmailJob4:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob4);
                    case InterviewType.EmailJob5:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob5);
                    case InterviewType.AnyClub:
                        return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJobanyclub);
                }
                break;
            case InterviewState.clubInfo:
                DateTime date = DateManager.GetDate();
                // Months October to April get the late-season text, which shows the current
                // position. Other months get the early text, which shows the playing style.
                if (date.Month > 9 || date.Month < 5)
                {
                    return string.Format(I2.Loc.ScriptLocalization.InterviewClubInfoLate, interviewingForClub.GetExpectedFinishAsString(), interviewingForClub.GetCurrentPositionString());
                }
                else
                {
                    return string.Format(I2.Loc.ScriptLocalization.InterviewClubInfoEarly, Utils.GetPlayingStyleString((int)interviewingForClub.PlayingStyle), interviewingForClub.GetExpectedFinishAsString());
                }
            case InterviewState.currentManager:
                Staff manager = interviewingForClub.GetStaffMember(StaffType.Manager);
                // A StaffID of -1 is treated the same as having no manager.
                if (manager == null || manager.StaffID == -1)
                {
                    return string.Format(I2.Loc.ScriptLocalization.InterviewCurrentManagerNone);
                }
                else
                {
                    string managerString;
                    // The wording depends on the manager's rating compared with the club rating.
                    // Example: with a club rated 70, a manager rated 80 is good, 74 is average and
                    // 71 is poor.
                    if (manager.Rating > (interviewingForClub.GetClubRating() + 6))
                    {
                        managerString = I2.Loc.ScriptLocalization.InterviewCurrentManagerGood;
                    }
                    else if (manager.Rating > (interviewingForClub.GetClubRating() + 1))
                    {
                        managerString = I2.Loc.ScriptLocalization.InterviewCurrentManagerAverage;
                    }
                    else
                    {
                        managerString = I2.Loc.ScriptLocalization.InterviewCurrentManagerPoor;
                    }
                    return string.Format(I2.Loc.ScriptLocalization.InterviewCurrentManager, manager.Name, managerString);
                }
            case InterviewState.squadDetails:
                // A copy of the league table is sorted by club rating, highest first, so the
                // league's own list keeps its order.
                List<Club> leagueTable = new List<Club>(CompetitionManager.GetLeague(interviewingForClub.Country, interviewingForClub.GetTier()).GetLeagueTable());
                leagueTable.Sort((Club x, Club y) => y.GetClubRating().CompareTo(x.GetClubRating()));
                for (int i = 0; i < leagueTable.Count; i++)
                {
                    if (leagueTable[i] == interviewingForClub)
                    {
                        // i is the 0-based strength position and ExpectedRank counts from 1.
                        // Example: with an expected rank of 5, positions 0–3 count as strong, 4–6
                        // as good and 7 or higher as not strong.
                        if (i < (interviewingForClub.ExpectedRank - 1))
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSquadStrong);
                        }
                        else if (i > (interviewingForClub.ExpectedRank + 1))
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSquadNotStrong);
                        }
                        else
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSquadGood);
                        }
                    }
                }
                // If the club is not in its own league's table, no text is chosen and null is
                // returned.
                break;
            case InterviewState.funds:
                return string.Format(I2.Loc.ScriptLocalization.InterviewFunds);
            case InterviewState.summary:
                if (interviewType == InterviewType.AnyClub)
                {
                    return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryContractanyclub);
                }
                else
                {
                    // Each path has a November/December variant. Players who fail CanApplyForJob
                    // also get the needed coaching badge added to their text.
                    if (DataManager.Instance.CurrentUser.CanApplyForJob(interviewingForClub))
                    {
                        DateTime mydate = DateManager.GetDate();
                        if (mydate.Month == 11 || mydate.Month == 12)
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryEndYearContract);
                        }
                        else
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryContract);
                        }
                    }
                    else
                    {
                        DateTime mydate = DateManager.GetDate();
                        if (mydate.Month == 11 || mydate.Month == 12)
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryEndYearContractQualifications, GetDesiredCoachingBadge());
                        }
                        else
                        {
                            return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryContractQualifications, GetDesiredCoachingBadge());
                        }
                    }
                }
            case InterviewState.checkTier:
                {
                    return string.Format(I2.Loc.ScriptLocalization.InterviewCheckTier, GetDesiredCoachingBadge());
                }
            case InterviewState.GameIntro1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Welcome_to_Club_Soccer_Director_This_is_your_caree_2);
                }
            case InterviewState.GameIntro2:
                {
                    return string.Format(I2.Loc.ScriptLocalization.You_are_responsible_for_everything_The_manager_the);
                }
            case InterviewState.GameIntro3:
                {
                    return string.Format(I2.Loc.ScriptLocalization.I_have_been_a_Director_of_Football_at_several_top_);
                }
            case InterviewState.GameIntro4:
                {
                    return string.Format(I2.Loc.ScriptLocalization.You_have_three_important_ratings_your_overall_rati);
                }
            case InterviewState.GameIntro5:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Your_reputation_rating_is_important_as_this_will_b);
                }
            case InterviewState.GameIntro6:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Lastly_your_tactical_knowledge_which_also_boosts_y_2);
                }
            case InterviewState.GameIntro7:
                {
                    return string.Format(I2.Loc.ScriptLocalization.To_be_successful_you_must_establish_your_own_way_o);
                }
            case InterviewState.GameIntro8:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Remember_managers_can_be_difficult_to_work_with_bu);
                }
        }

        return null;
    }

    private void SetState(InterviewState newState)
    {
        currentState = newState;
        // The text is built first. The button setup below and the reveal then use the new state.
        displayText = GetDisplayText();
        switch (currentState)
        {
            case InterviewState.intro:
            case InterviewState.clubInfo:
            case InterviewState.currentManager:
            case InterviewState.squadDetails:
            case InterviewState.funds:
                // Button 0 is the decline or back or skip button and button 1 is the accept
                // button. Their labels are rewritten for each state because the same two objects
                // serve every step.
                actionBtns[0].SetActive(false);
                actionBtns[1].SetActive(true);
                actionBtnsText[1].text = I2.Loc.ScriptLocalization.ButtonOkay;
                break;
            case InterviewState.summary:
                actionBtns[0].SetActive(true);
                actionBtns[1].SetActive(true);
                actionBtnsText[0].text = I2.Loc.ScriptLocalization.DeclineRole;
                actionBtnsText[1].text = I2.Loc.ScriptLocalization.ViewDetails;
                break;
            case InterviewState.checkTier:
                actionBtns[0].SetActive(true);
                actionBtns[1].SetActive(true);
                actionBtnsText[0].text = I2.Loc.ScriptLocalization.Back;
                actionBtnsText[1].text = I2.Loc.ScriptLocalization.ViewCoachingBadges;
                break;
            case InterviewState.GameIntro1:
            case InterviewState.GameIntro2:
            case InterviewState.GameIntro3:
            case InterviewState.GameIntro4:
            case InterviewState.GameIntro5:
            case InterviewState.GameIntro6:
            case InterviewState.GameIntro7:
                actionBtns[0].SetActive(true);
                actionBtns[1].SetActive(true);
                actionBtnsText[0].text = I2.Loc.ScriptLocalization.Skip_Intro;
                actionBtnsText[1].text = I2.Loc.ScriptLocalization.ButtonOkay;
                break;
            case InterviewState.GameIntro8:
                actionBtns[0].SetActive(false);
                actionBtns[1].SetActive(true);
                actionBtnsText[1].text = I2.Loc.ScriptLocalization.ButtonOkay;
                break;
        }

        // This restarts the reveal from the start for each new state.
        StartTickerTape();
    }

    public void StartGameIntroduction()
    {
        interviewingForClub = null;
        interviewType = InterviewType.GameIntroduction;
        BringIn();
    }

    public void StartInterview(Club club, InterviewType jobInterviewType = InterviewType.Standard)
    {
        interviewingForClub = club;
        interviewType = jobInterviewType;

        BringIn();
    }

    public void StartInterviewDialog()
    {
        SetState(InterviewState.intro);
    }

    public void StartGameIntroDialog()
    {
        SetState(InterviewState.GameIntro1);
    }

    public void StartBadgeDialog()
    {
        SetState(InterviewState.checkTier);
    }

    public void OnAccept()
    {
        switch (currentState)
        {
            case InterviewState.intro:
            case InterviewState.clubInfo:
            case InterviewState.currentManager:
            case InterviewState.funds:
                // Adding one moves intro to clubInfo, then to currentManager and on in enum order.
                // From funds it goes on to summary.
                SetState(currentState + 1);
                break;
            case InterviewState.squadDetails:
                // Only Standard and AnyClub interviews show the funds step. Email job types go
                // straight from squadDetails to summary.
                if ((interviewType == InterviewType.Standard) || (interviewType == InterviewType.AnyClub))
                {
                    SetState(currentState + 1);
                }
                else
                {
                    SetState(InterviewState.summary);
                }
                break;
            case InterviewState.summary:
                Dismiss();
                // The overview panel is given the club ID and the interview type before BringIn,
                // so it shows this club rather than the player's own.
                jobTargetPanel.ShowClubJobID(interviewingForClub.ClubID, interviewType);
                jobTargetPanel.BringIn();
                break;
            case InterviewState.checkTier:
                // With no badge popup assigned, accepting here does nothing and the panel stays
                // open.
                if(coachingBadgePopUp != null)
                {
                    Dismiss();
                    coachingBadgePopUp.BringIn();
                }
                break;
            case InterviewState.GameIntro1:
            case InterviewState.GameIntro2:
            case InterviewState.GameIntro3:
            case InterviewState.GameIntro4:
            case InterviewState.GameIntro5:
            case InterviewState.GameIntro6:
            case InterviewState.GameIntro7:
                SetState(currentState + 1);
                break;
            case InterviewState.GameIntro8:
                Dismiss();
                careerOptionsPanel.BringIn();
                break;
        }
    }

    public void OnDecline()
    {
        // During the introduction, the decline button works as Skip Intro and opens career
        // options. In interviews it only closes the panel.
        if (interviewType == InterviewType.GameIntroduction)
        {
            Dismiss();
            careerOptionsPanel.BringIn();
        }
        else
        {
            Dismiss();
        }
    }
    private void StartTickerTape()
    {
        timeOnScreen = 0;
        UpdateDisplayedText();
        avatar.Speak(true);
    }

    public override void Update()
    {
        timeOnScreen += Time.deltaTime;
        UpdateDisplayedText();
    }

    private void UpdateDisplayedText()
    {
        // Example: after 0.3 s, 0.3/0.015 = 20 characters are visible. Once this count goes past
        // the text length it is held there and the avatar stops speaking.
        float charactersOnScreen = timeOnScreen / timeToNextLetter;
        int charactersInText = 0;
        if (!String.IsNullOrEmpty(displayText))
        {
            charactersInText = displayText.Length;
        }
        if (charactersOnScreen > charactersInText)
        {
            charactersOnScreen = charactersInText;
            avatar.Speak(false);
        }

        int emptyCharacters = charactersInText - (int)charactersOnScreen;

        // The hidden part is still written, but with a fully transparent colour. That keeps the
        // layout of the text steady while it is revealed.
        messageText.text = "<color=#" + Utils.ColorToHex(messageText.color) + ">"
            + displayText.Substring(0, (int)charactersOnScreen) + "</color><color=#00000000>"
            + displayText.Substring((int)charactersOnScreen, emptyCharacters) + "</color>";
    }

    public void OnSkipThrough()
    {

    }
}
