/*
 * Runs a wage-and-term negotiation with the agent of a staff member or a player, either to renew a
 * deal with the user's club or to sign someone from outside it. A caller picks the subject with
 * SetStaffType, SetStaffMember or SetPlayer, and each of these clears the other subject field;
 * BringIn(true) then seeds the wage, the term limits and the agent's opening line. The plus and
 * minus buttons change wage and term and refresh the cost breakdown through UpdateWageText,
 * UpdateTermText and UpdateFinances. OnAccept sends the offer either to ProcessContractOffer (own
 * members) or to ProcessOffer (everyone else). Both of those move a small state machine through
 * SetState, which switches buttons on and off and sets the agent's next line. Update then reveals
 * that line letter by letter.
 */
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.UI;

public class StaffRenewContractPopUp : BasePanel
{
    /// <summary>
    /// Negotiation stages that SetState turns into button layouts and agent lines. OnAccept treats
    /// feeAgreed and consideringBids as finished and closes the panel. In ultimatum and finalOffer
    /// the next submission is accepted at the wage SetState proposed, except that
    /// WillPlayerAcceptOffer auto-accepts only in ultimatum.
    /// </summary>
    enum WageOfferState
    {
        makeInitialOffer,
        consideringBids,
        improveOffer,
        finalOffer,
        ultimatum,
        feeAgreed
    }

    /// <summary>
    /// Verdicts from WillStaffAcceptOffer and WillPlayerAcceptOffer, mapped to stages in
    /// ProcessOffer. None is only the starting value there, and it falls into the board-block
    /// default branch if neither subject is set.
    /// </summary>
    enum FreeAgentBidResponse
    {
        None,
        RejectOffer,
        RejectOfferForOtherBids,
        ConsideringOffer,
        ImproveOffer,
        FinalOffer,
        AcceptOffer,
        BoardBlockOffer,
        StaffPositionFilled
    }

    /// <summary>
    /// Seconds per revealed character, about 67 letters per second, so a 200-character line takes 3
    /// seconds to type out.
    /// </summary>
    const float timeToNextLetter = 0.015f;

    /// <summary>
    /// Inspector-assigned UI references. SetState and UpdateFinances use the buttons, their texts
    /// and the cost texts without null checks. titleText, memberName, the two detail texts and
    /// contractExpiryText are checked before use.
    /// </summary>
    public Text titleText;
    public Text availableWage;
    public Text memberName;
    public Text memberInterestText;
    public Text memberDetailsText1;
    public Text memberDetailsText2;
    public Text wageOffer;
    public Text termOffer;
    public Avatar avatar;
    public Text avatarText;
    public Text avatarName;
    public GameObject decreaseWageBtn;
    public GameObject increaseWageBtn;
    public GameObject decreaseTermBtn;
    public GameObject increaseTermBtn;
    public GameObject backBtn;
    public Text backBtnText;
    public GameObject acceptBtn;
    public Text acceptBtnText;
    /// <summary>
    /// Popup whose message is set by ProcessOffer or HandleBoardBlockOffer and which
    /// HandleBoardBlockOffer brings in after dismissing this panel.
    /// </summary>
    public NotificationPopUp notification;
    /// <summary>
    /// Brought back by OnAccept once the negotiation has finished.
    /// </summary>
    public HomeScreen_Panel homeScreen;
    /// <summary>
    /// Cost breakdown texts, all written by UpdateFinances from the rounded wage and the current
    /// term.
    /// </summary>
    public Text annualWage;
    public Text agentsFee;
    public Text signingFee;
    public Text year1Cost;
    public Text totalContractCost;
    public Text contractExpiryText;

    /// <summary>
    /// Negotiation subject. Every branch checks staff first, so a staff member takes priority if
    /// both fields were somehow set.
    /// </summary>
    Staff staff;
    Player player;
    /// <summary>
    /// Raw weekly wage chosen on the slider. It is always shown and submitted through
    /// GetActualWageOffer, so what the user sees is this value snapped to 50.
    /// </summary>
    int wage;
    int startingWage;
    /// <summary>
    /// Lower clamp applied by DecreaseWage.
    /// </summary>
    int minWage;
    /// <summary>
    /// Upper clamp for IncreaseWage, set in BringIn.
    /// </summary>
    int maxWage;
    /// <summary>
    /// Contract length in years, kept between minTerm and maxTerm by the term buttons.
    /// </summary>
    int term;
    int minTerm;
    int maxTerm;
    /// <summary>
    /// Last bid amount recorded on the transfer market for the subject. It is passed to Hire and
    /// quoted in the transfer-complete mail.
    /// </summary>
    int fee;

    /// <summary>
    /// Seconds since StartTickerTape last reset the reveal; Update adds frame time to it.
    /// </summary>
    float timeOnScreen;
    /// <summary>
    /// The agent's current line, written by BringIn and SetState and revealed by
    /// UpdateDisplayedText.
    /// </summary>
    string displayText;
    WageOfferState currentState;

    /// <summary>
    /// Count of improve-your-offer rounds, reset to 0 by BringIn. ProcessContractOffer switches to
    /// ultimatum once it reaches 2, and WillPlayerAcceptOffer returns RejectOffer once it reaches
    /// 3.
    /// </summary>
    int rejections;

    /// <summary>
    /// Renewal entry: takes whoever currently fills that role at the user's club and clears any
    /// player subject.
    /// </summary>
    public void SetStaffType(StaffType newStaffType)
    {
        Club myClub = GameController.Instance.GetMyClub();
        staff = myClub.GetStaffMember(newStaffType);
        player = null;
    }

    /// <summary>
    /// Signing entry for a staff member; fee is read from StaffTransferMarket's last recorded bid
    /// for this member.
    /// </summary>
    public void SetStaffMember(Staff newStaffMember, int compensationFee = 0)
    {
        fee = StaffTransferMarket.GetLastPlayerBidAmount(newStaffMember);
        staff = newStaffMember;
        player = null;
    }

    /// <summary>
    /// Signing or renewal entry for a player; fee is read from TransferMarket's last recorded bid
    /// for this player.
    /// </summary>
    public void SetPlayer(Player newplayer, int transferFee = 0)
    {
        fee = TransferMarket.GetLastPlayerBidAmount(newplayer);
        staff = null;
        player = newplayer;
    }

    /// <summary>
    /// Rebuilds the whole negotiation only when the panel manager calls it. Other calls just run
    /// the base transition and keep the current state and wage.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            Club biddingClub = GameController.Instance.GetMyClub();
            // Unity's bool conversion on the component, so an unassigned or destroyed label is
            // skipped.
            if (availableWage)
            {
                availableWage.text = string.Format(ScriptLocalization.AvailableWages, Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
            }
            if (staff != null)
            {
                // Locals filled by GetNewMinimumAndAgentDemands. The minimum is quoted in the
                // agent's line and feeds maxWage below.
                int minWage = 0;
                int agentMaxDemand = 0;
                // The agent's face and name come from the subject, so one agent appears
                // consistently for the same person.
                avatar.SetFromSeed(Utils.GetAgentAvatar(staff, false));
                avatarName.text = Utils.GetAgentName(staff, false);
                if (memberName != null)
                {
                    memberName.text = staff.Name;
                }
                startingWage = 0;

                // existing employee
                if (staff.GetClub() == biddingClub && biddingClub != null)
                {
                    startingWage = staff.Wage;
                    // The board's figure rounded to a significant figure; it is quoted only when
                    // the current wage does not exceed the agent's minimum.
                    int recommendedWage = (int)Utils.RoundToSignificantFigure(FinanceController.GetBoardRecommendWageForStaff(staff));
                    staff.GetNewMinimumAndAgentDemands(biddingClub, out minWage, out agentMaxDemand);
                    // The line quotes the agent's minimum and a term of 1 or 2 years from
                    // GetRandomAgentTerm.
                    displayText = string.Format(ScriptLocalization.ToAgreeNewDeal, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(staff));
                    if (memberDetailsText1 != null && memberDetailsText2 != null)
                    {
                        memberDetailsText1.text = displayText;
                        // Hint choice: a current wage of 5000 against a minimum of 4000 makes the
                        // hint quote 4000. A current wage of 3000 makes it quote the board
                        // recommendation instead.
                        if (startingWage > minWage)
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(minWage)));
                        }
                        else
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency(recommendedWage));
                        }
                    }
                    if (titleText != null)
                    {
                        titleText.text = ScriptLocalization.ContractExtensionOffer;
                    }
                }
                // Free agent
                else
                {
                    // Outsider: the opening wage is the board's recommendation rather than any
                    // current wage.
                    startingWage = (int)Utils.RoundToSignificantFigure(FinanceController.GetBoardRecommendWageForStaff(staff));
                    staff.GetNewMinimumAndAgentDemands(biddingClub, out minWage, out agentMaxDemand);
                    displayText = string.Format(ScriptLocalization.AgentWageDemand, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(staff));
                    if (memberDetailsText1 != null && memberDetailsText2 != null)
                    {
                        memberDetailsText1.text = displayText;
                        if (startingWage > minWage)
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(minWage)));
                        }
                        else
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(startingWage)));
                        }
                    }
                    // Mentions competing bids, so the user knows WillStaffAcceptOffer may hold the
                    // offer for review instead of accepting it.
                    if (StaffTransferMarket.HasOfferBeenMadeForStaffMember(staff))
                    {
                        displayText += " ";
                        displayText += string.Format(ScriptLocalization.RecivedOtherBids, staff.Name);
                    }
                    if (titleText != null)
                    {
                        titleText.text = ScriptLocalization.Contract_Offer;
                    }
                }
                // Seeds the wage and its ceiling at four times the larger of the opening wage and
                // the agent minimum. For example, start 2000 and minimum 3000 give max(8000,
                // 12000) = 12000, which is then rounded.
                if (wageOffer != null)
                {
                    wage = startingWage;
                    int minStep = (int)Utils.RoundToSignificantFigure(wage / 2);
                    maxWage = Mathf.Max(wage * 4, minWage * 4);
                    maxWage = (int)Utils.RoundToSignificantFigure(maxWage);
                    UpdateWageText();
                }

                // Staff terms always run from 1 to 3 years, starting at 2.
                if (termOffer != null)
                {
                    minTerm = 1;
                    maxTerm = 3;
                    term = 2;
                    UpdateTermText();
                }
            }
            else if (player != null)
            {
                int minWage = 0;
                int agentMaxDemand = 0;
                avatar.SetFromSeed(Utils.GetAgentAvatar(player, false));
                avatarName.text = Utils.GetAgentName(player, false);
                if (memberName != null)
                {
                    memberName.text = player.PlayerName;
                }
                startingWage = 0;

                // existing player
                if (player.GetClub() == biddingClub || (biddingClub != null && biddingClub._squadController.IsLoanedOutFromThisClub(player)))
                {
                    startingWage = player.Wage;
                    player.GetNewMinimumAndAgentDemands(biddingClub, out minWage, out agentMaxDemand);
                    displayText = string.Format(ScriptLocalization.ToAgreeNewDeal, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(player));
                    if (memberDetailsText1 != null && memberDetailsText2 != null)
                    {
                        memberDetailsText1.text = displayText;
                        if (startingWage > minWage)
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(minWage)));
                        }
                        else
                        {
                            // When the current wage does not exceed the agent minimum, the hint
                            // quotes the player's wage estimate for this club.
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(player.GetWageEstimateForClub(biddingClub))));
                        }
                    }
                    if (titleText != null)
                    {
                        titleText.text = ScriptLocalization.ContractExtensionOffer;
                    }
                }
                // Free agent
                else
                {
                    // Outsider: the opening wage is the player's wage estimate for the bidding
                    // club, rounded.
                    startingWage = (int)Utils.RoundToSignificantFigure(player.GetWageEstimateForClub(biddingClub));
                    player.GetNewMinimumAndAgentDemands(biddingClub, out minWage, out agentMaxDemand);
                    displayText = string.Format(ScriptLocalization.AgentWageDemand, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(player));
                    if (memberDetailsText1 != null && memberDetailsText2 != null)
                    {
                        memberDetailsText1.text = displayText;
                        if (startingWage > minWage)
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(minWage)));
                        }
                        else
                        {
                            memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency((int)Utils.RoundToSignificantFigure(startingWage)));
                        }
                    }
                    // Same competing-bid note as for staff, here from TransferMarket.
                    if (TransferMarket.HasOfferBeenMadeForPlayer(player))
                    {
                        displayText += " ";
                        displayText += string.Format(ScriptLocalization.RecivedOtherBids, player.PlayerName);
                    }
                    if (titleText != null)
                    {
                        titleText.text = ScriptLocalization.Contract_Offer;
                    }
                }
                if (wageOffer != null)
                {
                    wage = startingWage;
                    int minStep = wage / 2;
                    maxWage = Mathf.Max(wage * 4, minWage * 4);
                    maxWage = (int)Utils.RoundToSignificantFigure(maxWage);                    
                    UpdateWageText();
                }

                // Term limits by age: over 32 allows 1 year, 31–32 or under 21 allows 2, and 21–30
                // allows 3. The default term is 2 under 21, 3 at 21–22, 2 at 23–27 and 1 from 28.
                // Each default falls inside its limit; for example, age 31 gives maxTerm 2 and
                // term 1.
                if (termOffer != null)
                {
                    minTerm = 1;
                    if (player.GetAge() > 32)
                    {
                        maxTerm = 1;
                    }
                    else if (player.GetAge() > 30 || player.GetAge() < 21)
                    {
                        maxTerm = 2;
                    }
                    else
                    {
                        maxTerm = 3;
                    }
                    if (player.GetAge() < 21)
                    {
                        term = 2;
                    }
                    else if (player.GetAge() < 23)
                    {
                        term = 3;
                    }
                    else if (player.GetAge() < 28)
                    {
                        term = 2;
                    }
                    else
                    {
                        term = 1;
                    }
                    UpdateTermText();
                }
            }
            // Entering makeInitialOffer keeps the line built above and starts typing it out.
            rejections = 0;
            SetState(WageOfferState.makeInitialOffer);
        }
    }

    /// <summary>
    /// Applies a stage. Every case except makeInitialOffer replaces displayText, and the stage is
    /// recorded only after the switch. The Will*AcceptOffer checks therefore see the previous stage
    /// when ProcessOffer evaluates a submission. Each call restarts the typing effect.
    /// </summary>
    void SetState(WageOfferState newState)
    {
        switch (newState)
        {
            case WageOfferState.makeInitialOffer:
                decreaseWageBtn.SetActive(true);
                increaseWageBtn.SetActive(true);
                decreaseTermBtn.SetActive(true);
                increaseTermBtn.SetActive(true);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.No_Thanks;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SubmitOffer;
                break;
            case WageOfferState.consideringBids:
                displayText = string.Format(ScriptLocalization.ThanksForOfferReview);
                decreaseWageBtn.SetActive(false);
                increaseWageBtn.SetActive(false);
                decreaseTermBtn.SetActive(false);
                increaseTermBtn.SetActive(false);
                backBtn.SetActive(false);
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.ButtonOkay;
                break;
            case WageOfferState.improveOffer:
                displayText = string.Format(ScriptLocalization.ThanksOfferRejected);
                decreaseWageBtn.SetActive(true);
                increaseWageBtn.SetActive(true);
                decreaseTermBtn.SetActive(true);
                increaseTermBtn.SetActive(true);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.No_Thanks;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SubmitOffer;
                break;
            // Counter-offer: the agent asks for the maximum plus the shortfall. With a maximum of
            // 1000 and an offer of 900, 1000 − 900 + 1000 = 1100. That wage is not clamped to
            // maxWage and becomes what Accept submits.
            case WageOfferState.finalOffer:
                int agentMin = 0;
                int agentMax = 0;
                if (staff != null)
                {
                    staff.GetNewMinimumAndAgentDemands(GameController.Instance.GetMyClub(), out agentMin, out agentMax);
                }
                else if (player != null)
                {
                    player.GetNewMinimumAndAgentDemands(GameController.Instance.GetMyClub(), out agentMin, out agentMax);
                }
                int wageOffset = agentMax - GetActualWageOffer();
                wageOffset += agentMax;
                wage = RoundWage(wageOffset);
                UpdateWageText();
                displayText = string.Format(ScriptLocalization.AgreeToProceed, Utils.GetFormattedCurrency(GetActualWageOffer()));
                decreaseWageBtn.SetActive(false);
                increaseWageBtn.SetActive(false);
                decreaseTermBtn.SetActive(false);
                increaseTermBtn.SetActive(false);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;
                break;
            // Ultimatum: the wage is reset to the agent minimum snapped to 50, so 1234 becomes
            // 1250, and the wage buttons are hidden.
            case WageOfferState.ultimatum:
                int ultimatumAgentMin = 0;
                int ultimatumAgentMax = 0;
                if (staff != null)
                {
                    staff.GetNewMinimumAndAgentDemands(GameController.Instance.GetMyClub(), out ultimatumAgentMin, out ultimatumAgentMax);
                }
                else if (player != null)
                {
                    player.GetNewMinimumAndAgentDemands(GameController.Instance.GetMyClub(), out ultimatumAgentMin, out ultimatumAgentMax);
                }
                wage = RoundWage(ultimatumAgentMin);
                UpdateWageText();
                displayText = string.Format(ScriptLocalization.SorryOfferTooLow, Utils.GetFormattedCurrency(GetActualWageOffer()));
                decreaseWageBtn.SetActive(false);
                increaseWageBtn.SetActive(false);
                decreaseTermBtn.SetActive(false);
                increaseTermBtn.SetActive(false);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;
                break;
            // Deal done; only OK remains, and OnAccept then closes the panel.
            case WageOfferState.feeAgreed:
                displayText = string.Format(ScriptLocalization.GreatOfferAgreed);
                decreaseWageBtn.SetActive(false);
                increaseWageBtn.SetActive(false);
                decreaseTermBtn.SetActive(false);
                increaseTermBtn.SetActive(false);
                backBtn.SetActive(false);
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.ButtonOkay;
                break;
            default:
                break;
        }
        currentState = newState;
        StartTickerTape();
    }

    /// <summary>
    /// Resets the reveal and draws the first, fully hidden frame. It also starts the avatar's
    /// talking animation, which UpdateDisplayedText stops once the line is complete.
    /// </summary>
    void StartTickerTape()
    {
        timeOnScreen = 0;
        UpdateDisplayedText();
        avatar.Speak(true);
    }

    /// <summary>
    /// Advances the reveal every frame, even after the line is fully shown.
    /// </summary>
    public override void Update()
    {
        base.Update();
        timeOnScreen += Time.deltaTime;
        UpdateDisplayedText();
    }

    /// <summary>
    /// Always renders the whole string so the layout does not shift. The revealed prefix uses the
    /// label's own colour and the rest is drawn fully transparent. After 0.03 s, 2 letters show. A
    /// null or empty line returns early and leaves the previous text on screen.
    /// </summary>
    void UpdateDisplayedText()
    {
        if (displayText == null || displayText.Length == 0) return;
        float letters = timeOnScreen / timeToNextLetter;
        int maxLength = displayText.Length;
        // Clamps the reveal at the end of the line; from then on Speak(false) is sent every frame.
        if (letters > maxLength)
        {
            letters = maxLength;
            avatar.Speak(false);
        }
        // Length of the hidden tail, so the second Substring runs exactly to the end of the
        // string.
        int letterSpaces = maxLength - (int)letters;
        avatarText.text = "<color=#" + Utils.ColorToHex(avatarText.color) + ">" + displayText.Substring(0, (int)letters) + "</color><color=#00000000>" + displayText.Substring((int)letters, letterSpaces) + "</color>";
    }

    /// <summary>
    /// Judges an outside staff bid in a fixed order: board budget, then whether the role is filled,
    /// then the stage, then the offer against the agent's maximum. With a maximum of 1000, offers
    /// of 700, 800, 950 and 1000 give RejectOffer, ImproveOffer, FinalOffer and AcceptOffer.
    /// Competing bids turn every non-accept verdict into RejectOfferForOtherBids and an accept into
    /// ConsideringOffer.
    /// </summary>
    FreeAgentBidResponse WillStaffAcceptOffer(Staff staffMember, Club biddingClub, int wageOffer, int termOffer)
    {
        bool staffPositionFilled = true;

        Staff staffInPosition = biddingClub.GetStaffMember(staffMember.Position);
        // The role counts as vacant when the club has nobody in it or the holder has StaffID −1.
        if (staffInPosition == null || staffInPosition.StaffID == -1) staffPositionFilled = false;

        bool hasOffBeenMadeForStaffMember = false;
        int agentMinLimit = 0;
        int agentMaxLimit = 0;
        float agentFactor;
        if (biddingClub != null)
        {
            // Check if the board can accept the wage offer.
            float wageBudget = biddingClub._financeController.GetWeeklyWageBudget();
            // Staff bids may take the wage bill to 125% of the weekly budget. With a budget of
            // 10000 the cap is 12500, so a bill of 11000 plus an offer of 2000 (13000) is blocked.
            wageBudget *= 1.25f;
            if (biddingClub._financeController.GetTotalWageBill(true) + wageOffer > wageBudget)
            {
                return FreeAgentBidResponse.BoardBlockOffer;
            }
        }

        // Checked after the budget, so a budget block is reported before a filled role.
        if (staffPositionFilled) return FreeAgentBidResponse.StaffPositionFilled;

        hasOffBeenMadeForStaffMember = StaffTransferMarket.HasOfferBeenMadeForStaffMember(staffMember);
        
        agentMinLimit = 0;
        agentMaxLimit = 0;
        staffMember.GetNewMinimumAndAgentDemands(biddingClub, out agentMinLimit, out agentMaxLimit);

        agentFactor = agentMaxLimit;

        // Once the agent has named a wage, any submission is accepted regardless of competing
        // bids.
        if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
        {
            return FreeAgentBidResponse.AcceptOffer;
        }
        // Offer is less than 75% of max - agent rejects out of hand
        else if (wageOffer < agentFactor * 0.75f)
        {
            if (hasOffBeenMadeForStaffMember) return FreeAgentBidResponse.RejectOfferForOtherBids;
            return FreeAgentBidResponse.RejectOffer;
        }
        // Offer is less than 90% of max - agent has to do a bit of ducking and diving.
        else if (wageOffer < agentFactor * 0.9f)
        {
            if (hasOffBeenMadeForStaffMember) return FreeAgentBidResponse.RejectOfferForOtherBids;
            return FreeAgentBidResponse.ImproveOffer;
        } 
        else if (wageOffer < agentFactor) // Offer is less than 100% of max - agent considers the offer and another final offer might be required
        {
            if (hasOffBeenMadeForStaffMember) return FreeAgentBidResponse.RejectOfferForOtherBids;
            return FreeAgentBidResponse.FinalOffer;
        }

        // all conditions are met for a decent offer
        if (hasOffBeenMadeForStaffMember) return FreeAgentBidResponse.ConsideringOffer;
        return FreeAgentBidResponse.AcceptOffer;
    }

    /// <summary>
    /// Same ladder as WillStaffAcceptOffer, with three differences. The budget allowance is only
    /// 105%, there is no role check, and only ultimatum auto-accepts. A finalOffer submission goes
    /// through the thresholds again, but its counter wage of at least the maximum normally lands on
    /// AcceptOffer, or on ConsideringOffer if there are competing bids.
    /// </summary>
    FreeAgentBidResponse WillPlayerAcceptOffer(Player player, Club biddingClub, int wageOffer, int termOffer)
    {
        bool hasOffBeenMadeForPlayer = false;
        int agentMinLimit = 0;
        int agentMaxLimit = 0;       
        float agentFactor;


        if (biddingClub != null)
        {
            // Check if the board can accept the wage offer.
            float wageBudget = biddingClub._financeController.GetWeeklyWageBudget();
            wageBudget *= 1.05f;
            if (biddingClub._financeController.GetTotalWageBill(true) + wageOffer > wageBudget)
            {
                return FreeAgentBidResponse.BoardBlockOffer;
            }
        }

        hasOffBeenMadeForPlayer = TransferMarket.HasOfferBeenMadeForPlayer(player);

        agentMinLimit = 0;
        agentMaxLimit = 0;
        player.GetNewMinimumAndAgentDemands(biddingClub, out agentMinLimit, out agentMaxLimit);

        agentFactor = agentMaxLimit;

        if (currentState == WageOfferState.ultimatum)
        {
            return FreeAgentBidResponse.AcceptOffer;
        }
        // Offer is less than 75% of max - agent rejects out of hand
        else if (wageOffer < agentFactor * 0.75f)
        {
            if (hasOffBeenMadeForPlayer) return FreeAgentBidResponse.RejectOfferForOtherBids;
            return FreeAgentBidResponse.RejectOffer;
        }
        // Offer is less than 90% of max - agent has to do a bit of ducking and diving.
        else if (wageOffer < agentFactor * 0.9f)
        {
            if (hasOffBeenMadeForPlayer) return FreeAgentBidResponse.RejectOfferForOtherBids;
            // Improve rounds are capped: after three, an offer in the 75–90% band gets
            // RejectOffer, which ProcessOffer turns into an ultimatum.
            if (rejections >= 3) return FreeAgentBidResponse.RejectOffer;
            rejections++;
            return FreeAgentBidResponse.ImproveOffer;
        }
        else if (wageOffer < agentFactor) // Offer is less than 100% of max - agent considers the offer and another final offer might be required
        {
            if (hasOffBeenMadeForPlayer) return FreeAgentBidResponse.RejectOfferForOtherBids;
            return FreeAgentBidResponse.FinalOffer;
        }

        // all conditions are met for a decent offer
        if (hasOffBeenMadeForPlayer) return FreeAgentBidResponse.ConsideringOffer;
        return FreeAgentBidResponse.AcceptOffer;
    }

    /// <summary>
    /// Convenience overload using the player's age and remaining contract months.
    /// </summary>
    public static int GetRandomAgentTerm(Player contractPlayer)
    {
        return GetRandomAgentTerm(contractPlayer.GetAge(), contractPlayer.GetRemainingContractMonths());
    }

    public static int GetRandomAgentTerm(Staff contractStaff)
    {
        return GetRandomAgentTerm(contractStaff.GetAge(), contractStaff.GetRemainingContractMonths());
    }

    /// <summary>
    /// Anyone over 21 always asks for 2 years. Otherwise a roll of 0–99 picks 1 year for rolls up
    /// to 40 (41%) when 12 or fewer months remain, or up to 60 (61%) when more remain, and 2 years
    /// otherwise.
    /// </summary>
    public static int GetRandomAgentTerm(int age, int monthsRemaining)
    {               
        if (age > 21) return 2;
        
        int testVal = UnityEngine.Random.Range(0, 100);
        if (monthsRemaining <= 12)
        {
            if (testVal <= 40) return 1;
            return 2;
        }

        if (testVal <= 60) return 1;
        return 2;
    }

    /// <summary>
    /// Renewal path for the user's own members. The budget test counts only the rise over the
    /// current wage against 105% of the weekly budget. For example, a wage of 1000 raised to 1200,
    /// a bill of 9900 and a budget of 10000 give 10100 against 10500, so it passes. The offer is
    /// then placed against the agent's maximum to pick the next stage or accept.
    /// </summary>
    void ProcessContractOffer()
    {
        Club club = GameController.Instance.GetMyClub();
        float wageOffer = GetActualWageOffer();
        if (staff != null)
        {
            int minWage = 0;
            int agentMaxDemand = 0;
            staff.GetNewMinimumAndAgentDemands(club, out minWage, out agentMaxDemand);
            Debug.Log($"wageOffer for {staff.Name} = {wageOffer}, agentDemands = {minWage}, minWage = {agentMaxDemand}");
            if (club != null)
            {
                float wageBudget = club._financeController.GetWeeklyWageBudget();
                wageBudget *= 1.05f;
                if (club._financeController.GetTotalWageBill(true) + (wageOffer - staff.Wage) > wageBudget)
                {
                    HandleBoardBlockOffer();
                    return;
                }
            }

            // After a counter-offer or ultimatum, whatever wage SetState set is signed at once.
            if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
            {
                AcceptContractOffer(staff, (int)wageOffer, term);
                SetState(WageOfferState.feeAgreed);
                return;
            }
            else if (wageOffer < agentMaxDemand * 0.75f)
            {
                SetState(WageOfferState.ultimatum);
            }
            else if (wageOffer < agentMaxDemand * 0.9f) // Offer is just below lowest acceptable wage for agent
            {
                // The 75–90% band allows two improve rounds; the third such offer turns into an
                // ultimatum.
                if (rejections >= 2)
                {
                    SetState(WageOfferState.ultimatum);
                }
                else
                {
                    SetState(WageOfferState.improveOffer);
                    rejections++;
                }
            }
            else if (wageOffer < agentMaxDemand) // Offer is adequate but not best
            {
                SetState(WageOfferState.finalOffer);
            }
            else
            {
                AcceptContractOffer(staff, (int)wageOffer, term);
                SetState(WageOfferState.feeAgreed);
            }
        }
        else if (player != null)
        {
            int minWage = 0;
            int agentMaxDemand = 0;
            player.GetNewMinimumAndAgentDemands(club, out minWage, out agentMaxDemand);
            Debug.Log($"wageOffer for {player.PlayerName} = {wageOffer}, agentDemands = {minWage}, minWage = {agentMaxDemand}");
            if (club != null)
            {
                float wageBudget = club._financeController.GetWeeklyWageBudget();
                wageBudget *= 1.05f;
                if (club._financeController.GetTotalWageBill(true) + (wageOffer - player.Wage) > wageBudget)
                {
                    HandleBoardBlockOffer();
                    return;
                }
            }

            if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
            {
                AcceptContractOffer(player, (int)wageOffer, term);
                SetState(WageOfferState.feeAgreed);
                return;
            }
            else if (wageOffer < agentMaxDemand * 0.75f)
            {
                SetState(WageOfferState.ultimatum);
            }
            else if (wageOffer < agentMaxDemand * 0.9f) // Offer is just below lowest acceptable wage for agent
            {
                if (rejections >= 2)
                {
                    SetState(WageOfferState.ultimatum);
                }
                else
                {
                    SetState(WageOfferState.improveOffer);
                    rejections++;
                }
            }
            else if (wageOffer < agentMaxDemand) // Offer is adequate but not best
            {
                SetState(WageOfferState.finalOffer);
            }
            else
            {
                AcceptContractOffer(player, (int)wageOffer, term);
                SetState(WageOfferState.feeAgreed);
            }
        }
    }

    /// <summary>
    /// Applies an agreed player renewal: sends board mail, sets the wage, extends the contract by
    /// term years and updates morale. A headline is queued only for deals longer than a year where
    /// the rounded rating beats the club rating by more than 4; for example, rating 75 against club
    /// 70 qualifies.
    /// </summary>
    public static void AcceptContractOffer(Player player, int wageOffer, int term)
    {
        string boardName = string.Format(ScriptLocalization.The_Board);
        MailManager.AddMail(Mail.MailType.ContractRenewalAccepted, boardName, 14, 0, -2, player, null, null, term, null, wageOffer);

        player.Wage = wageOffer;
        player.ExtendContract(term);
        MoraleManager.UpdatePlayerMoraleAfterGettingNewContract(player);

        if (term > 1 && player.GetRoundedOverallRating() > player.GetClub().GetClubRating() + 4)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.MajorRenewalPlayer, player._pID, null, term, 1);
        }
    }

    /// <summary>
    /// Staff counterpart of the player overload, using the staff Rating and the staff headline.
    /// </summary>
    public static void AcceptContractOffer(Staff staffMember, int wageOffer, int term)
    {
        string boardName = string.Format(ScriptLocalization.The_Board);
        MailManager.AddMail(Mail.MailType.ContractRenewalAccepted, boardName, 7, 0, -2, null, staffMember, null, term, null, wageOffer);

        staffMember.Wage = wageOffer;
        staffMember.ExtendContract(term);
        MoraleManager.UpdateStaffMoraleAfterGettingNewContract(staffMember);

        if (term > 1 && staffMember.Rating > staffMember.GetClub().GetClubRating() + 4)
        {
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.MajorRenewalStaff, staffMember.StaffID, null, term, 1);
        }
    }

    /// <summary>
    /// Signing path for outsiders and free agents. It gets a verdict and, on the first submission
    /// only, records the wage proposal and counts an offer on the market. It then maps the verdict
    /// to a stage, a competing offer, a hire, a warning or a board block.
    /// </summary>
    void ProcessOffer()
    {
        Club biddingClub = GameController.Instance.GetMyClub();

        FreeAgentBidResponse offerResponse = FreeAgentBidResponse.None;
        bool otherClubsCurrentMember = false;

        if (staff != null)
        {
            offerResponse = WillStaffAcceptOffer(staff, biddingClub, GetActualWageOffer(), term);
            // Someone employed elsewhere gets a transfer-complete mail on success instead of a
            // new-contract mail.
            if (staff.GetClub() != null && staff.GetClub() != biddingClub) otherClubsCurrentMember = true;

            if (currentState == WageOfferState.makeInitialOffer)
            {
                // A board-blocked bid is not recorded as a wage proposal but still counts as an
                // offer made; None and a filled role count as neither.
                if (offerResponse != FreeAgentBidResponse.BoardBlockOffer) StaffTransferMarket.PlayerWagesProposed(staff, false);
                if ((offerResponse != FreeAgentBidResponse.None) && (offerResponse != FreeAgentBidResponse.StaffPositionFilled)) TransferMarket.PlayerOrStaffOfferMade();
            }
        }
        else if (player != null)
        {
            offerResponse = WillPlayerAcceptOffer(player, biddingClub, GetActualWageOffer(), term);
            if (player.GetClub() != null && player.GetClub() != biddingClub) otherClubsCurrentMember = true;
            if (currentState == WageOfferState.makeInitialOffer)
            {
                if (offerResponse != FreeAgentBidResponse.BoardBlockOffer) TransferMarket.PlayerWagesProposed(player, false);
                if ((offerResponse != FreeAgentBidResponse.None) && (offerResponse != FreeAgentBidResponse.StaffPositionFilled)) TransferMarket.PlayerOrStaffOfferMade();
            }
        }

        switch (offerResponse)
        {
            // Flat rejection becomes an ultimatum at the agent's minimum.
            case FreeAgentBidResponse.RejectOffer:
                SetState(WageOfferState.ultimatum);
                break;
            // Competing bids: the offer is lodged on the market with a wage only and no linked
            // request, and the panel waits for the user to close it.
            case FreeAgentBidResponse.RejectOfferForOtherBids: // fall through
            case FreeAgentBidResponse.ConsideringOffer:
                if (staff != null)
                {
                    StaffTransferOffer offer = new StaffTransferOffer();
                    offer._linkedRequest = null;
                    offer._linkedRequestID = -1;
                    offer._club = biddingClub;
                    offer._clubID = biddingClub.ClubID;
                    offer._wageAmount = GetActualWageOffer();
                    offer._feeAmount = 0;
                    StaffTransferMarket.MakeOffer(staff, offer);
                    SetState(WageOfferState.consideringBids);
                }
                else if (player != null)
                {
                    PlayerTransferOffer offer = new PlayerTransferOffer();
                    offer._linkedRequest = null;
                    offer._linkedRequestID = -1;
                    offer._club = biddingClub;
                    offer._clubID = biddingClub.ClubID;
                    offer._wageAmount = GetActualWageOffer();
                    TransferMarket.MakeOffer(player, offer);
                    SetState(WageOfferState.consideringBids);
                }
                break;
            case FreeAgentBidResponse.ImproveOffer:
                SetState(WageOfferState.improveOffer);
                break;
            case FreeAgentBidResponse.FinalOffer:
                SetState(WageOfferState.finalOffer);
                break;
            // Acceptance hires with the stored fee and chosen term, then clears the market bid and
            // any contract-interest mail for the subject.
            case FreeAgentBidResponse.AcceptOffer:
                if (staff != null)
                {
                    string boardName;
                    if (otherClubsCurrentMember)
                    {
                        boardName = string.Format(ScriptLocalization.The_Board);
                        MailManager.AddMail(Mail.MailType.StaffTransferComplete, boardName, 14, 0, -2, null, staff, null, 0, null, 0);
                    }
                    else
                    {
                        boardName = string.Format(ScriptLocalization.The_Board);
                        MailManager.AddMail(Mail.MailType.NewContractOfferConfirmed, boardName, 14, 0, -2, null, staff, null, 0, null, 0);
                    }
                    AssignStaffToClub(biddingClub, staff, GetActualWageOffer(), fee, term);
                    StaffTransferMarket.ClearPlayerBid(staff);
                    MailManager.ClearMailForStaff(Mail.MailType.ContractOfferInterested, staff);
                }
                else if (player != null)
                {
                    string boardName;
                    if (otherClubsCurrentMember)
                    {
                        boardName = string.Format(ScriptLocalization.The_Board);
                        MailManager.AddMail(Mail.MailType.YourTransferCompleted, boardName, 14, 0, -2, player, null, biddingClub, fee, null, 0);
                        // The notification is titled with an agent name derived from the player's
                        // preferred play style.
                        notification.SetMessageText($"{Utils.GetAgentName((PlayStyle)(int)player.PreferredPlaystyle, false)}", ScriptLocalization.Offerreceived);

                    }
                    else
                    {
                        boardName = string.Format(ScriptLocalization.The_Board);
                        MailManager.AddMail(Mail.MailType.NewContractOfferConfirmed, boardName, 14, 0, -2, player, null, null, 0, null, 0);
                        notification.SetMessageText($"{Utils.GetAgentName((PlayStyle)(int)player.PreferredPlaystyle, false)}", ScriptLocalization.Offerreceived);
                    }
                    AssignPlayerToClub(biddingClub, player, GetActualWageOffer(), fee, term);
                    MailManager.ClearMailForPlayer(Mail.MailType.ContractOfferInterested, player);
                    TransferMarket.ClearPlayerBid(player);
                }
                SetState(WageOfferState.feeAgreed);
                break;
            // Only a warning is shown and the stage is unchanged, so the user can return and
            // submit again after freeing the role.
            case FreeAgentBidResponse.StaffPositionFilled:
                if (staff != null)
                {
                    PanelManager.Instance.ShowWarning(ScriptLocalization.The_Board, string.Format(ScriptLocalization.FireBeforeHire, StaffController.GetStaffRoleString(staff.Position)),Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()), false, false);
                }
                break;
            // Budget blocks and any unmatched verdict, None included, end the negotiation.
            case FreeAgentBidResponse.BoardBlockOffer:
            default:
                HandleBoardBlockOffer();
                break;
        }
    }

    /// <summary>
    /// Ends a blocked negotiation. A subject with no club or at the user's club gets a budget-block
    /// mail, and anyone at another club gets a transfer-blocked mail. The panel is then dismissed
    /// and the notification shown. ProcessContractOffer also calls this.
    /// </summary>
    void HandleBoardBlockOffer()
    {
        if (staff != null)
        {
            string boardName = string.Format(ScriptLocalization.The_Board);
            if (staff.GetClub() == null || staff.GetClub() == GameController.Instance.GetMyClub())
            {
                MailManager.AddMail(Mail.MailType.BoardBlocksContractBudget, boardName, 14, 0, -2, null, staff, null, 0, null, 0);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.YourTransferBlocked, boardName, 14, 0, -2, null, staff, null, 0, null, 0);
            }
            notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
        }
        else if (player != null)
        {
            string boardName = string.Format(ScriptLocalization.The_Board);
            if (player.GetClub() == null || player.GetClub() == GameController.Instance.GetMyClub())
            {
                MailManager.AddMail(Mail.MailType.BoardBlocksContractBudget, boardName, 14, 0, -2, player, null, null, 0, null, 0);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.YourTransferBlocked, boardName, 14, 0, -2, player, null, null, 0, null, 0);
            }
            notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
        }
        Dismiss();
        notification.BringIn();
    }

    /// <summary>
    /// Hiring goes through the squad controller with the agreed wage, fee and term.
    /// </summary>
    void AssignPlayerToClub(Club club, Player player, int wage, int fee, int term)
    {
        club._squadController.Hire(player, wage, fee, term);
    }

    /// <summary>
    /// Staff hiring goes through the staff controller with the same arguments.
    /// </summary>
    void AssignStaffToClub(Club club, Staff staff, int wage, int fee, int term)
    {
        club._staffController.Hire(staff, wage, fee, term);
        
    }

    /// <summary>
    /// Snaps to the nearest 50 with a floor of 50. 1234 gives 1250 and 1224 gives 1200. Mathf.Round
    /// rounds halves to even, so 1225 (24.5) gives 1200. 10 gives 0, which is lifted to 50.
    /// </summary>
    int RoundWage(float wage)
    {
        wage = Mathf.Round(wage / 50f) * 50f;
        wage = Mathf.Max(wage, 50f);
        return (int)wage;
    }

    /// <summary>
    /// Shows the snapped wage and refreshes the cost breakdown to match.
    /// </summary>
    private void UpdateWageText()
    {
        wageOffer.text = string.Format("{0}", Utils.GetFormattedCurrency(GetActualWageOffer()));
        UpdateFinances();
    }

    /// <summary>
    /// Updates the years label and the expiry preview. Own members extend their current expiry by
    /// term years. Anyone else gets a fixed mid-year day in the year that is term years after the
    /// current game year. The else branch assumes a player when staff is null.
    /// </summary>
    private void UpdateTermText()
    {
        termOffer.text = string.Format(ScriptLocalization.NumYears, term);
        if (contractExpiryText != null)
        {
            Club club = GameController.Instance.GetMyClub();
            if (staff != null)
            {
                if (staff.GetClub() == club)
                {
                    DateTime contractExpiry = staff.GetContractExpiry();
                    contractExpiry = contractExpiry.AddYears(term);
                    contractExpiryText.text = ScriptLocalization.ContractWillExpire + " " + contractExpiry.ToShortDateString();
                }
                else
                {
                    DateTime newContractExpiry = new DateTime(DateManager.GetDate().Year + term, 7, 1);
                    contractExpiryText.text = ScriptLocalization.ContractWillExpire + " " + newContractExpiry.ToShortDateString();
                }
            }
            else
            {
                if (player.GetClub() == club)
                {
                    DateTime contractExpiry = player.GetContractExpiry();
                    contractExpiry = contractExpiry.AddYears(term);
                    contractExpiryText.text = ScriptLocalization.ContractWillExpire + " " + contractExpiry.ToShortDateString();
                }
                else
                {
                    DateTime newContractExpiry = new DateTime(DateManager.GetDate().Year + term, 7, 1);
                    contractExpiryText.text = ScriptLocalization.ContractWillExpire + " " + newContractExpiry.ToShortDateString();
                }
            }
        }

        UpdateFinances();
    }

    /// <summary>
    /// Derives the costs from the snapped weekly wage. Annual equals weekly × 52, and contract
    /// wages equal annual × term; for example, 1000 a week for 3 years gives 52000 and 156000. The
    /// first-year cost and the total add the agent fee and the signing fee, and the signing fee
    /// depends on whether the subject is at another club.
    /// </summary>
    void UpdateFinances()
    {
        Club myClub = GameController.Instance.GetMyClub();

        bool bidFromOtherClub;
        
        int annualWageOfferAmount = GetActualWageOffer() * 52;
        int totalWageOfferAmount = annualWageOfferAmount * term;

        if (staff != null)
        {
            if (staff.GetClub() == GameController.Instance.GetMyClub() || staff.GetClub() == null)
            {
                bidFromOtherClub = false;
            }
            else
            {
                bidFromOtherClub = true;
            }
        }
        else
        {
            // A player loaned out by the user's club, or one with no club, is not treated as a bid
            // from another club.
            if (player.GetClub() == GameController.Instance.GetMyClub() || (GameController.Instance.GetMyClub() != null && GameController.Instance.GetMyClub()._squadController.IsLoanedOutFromThisClub(player)) || player.GetClub() == null)
            {
                bidFromOtherClub = false;
            }
            else
            {
                bidFromOtherClub = true;
            }
        }

        int signingOnFee = myClub._financeController.GetSigningOnFee(GetActualWageOffer(), term, bidFromOtherClub);
        int agentFee = myClub._financeController.GetAgentFee(GetActualWageOffer(), term);

        annualWage.text = Utils.GetFormattedCurrency(annualWageOfferAmount);
        agentsFee.text = Utils.GetFormattedCurrency(agentFee);
        signingFee.text = Utils.GetFormattedCurrency(signingOnFee);
        year1Cost.text = Utils.GetFormattedCurrency(annualWageOfferAmount + agentFee + signingOnFee);
        totalContractCost.text = Utils.GetFormattedCurrency(totalWageOfferAmount + agentFee + signingOnFee);
    }

    /// <summary>
    /// Steps up by an interval from Utils.GetSignificantFigureInterval, which is computed from the
    /// current raw wage, and clamps at maxWage.
    /// </summary>
    public void IncreaseWage()
    {
        int interval = (int)Utils.GetSignificantFigureInterval(wage, true);        
        wage += interval;
        if (wage > maxWage)
        {
            wage = maxWage;
        }
        UpdateWageText();
    }

    /// <summary>
    /// Steps down by the downward interval and clamps at minWage.
    /// </summary>
    public void DecreaseWage()
    {
        int interval = (int)Utils.GetSignificantFigureInterval(wage, false);
        wage -= interval;
        if (wage < minWage)
        {
            wage = minWage;
        }
        UpdateWageText();
    }

    /// <summary>
    /// The single point where the raw wage becomes an offer, so every shown and submitted amount
    /// lies on the 50 grid.
    /// </summary>
    int GetActualWageOffer()
    {
        return RoundWage(wage);
    }

    /// <summary>
    /// Adds a year, capped at maxTerm, then refreshes the expiry preview and costs.
    /// </summary>
    public void IncreaseTerm()
    {
        term++;
        if (term > maxTerm)
        {
            term = maxTerm;
        }
        UpdateTermText();
    }

    /// <summary>
    /// Removes a year, floored at minTerm, then refreshes the expiry preview and costs.
    /// </summary>
    public void DecreaseTerm()
    {
        term--;
        if (term < minTerm)
        {
            term = minTerm;
        }
        UpdateTermText();
    }

    /// <summary>
    /// Serves as both the submit and the close button. In a finished stage it returns to the home
    /// screen. Otherwise own members go to ProcessContractOffer, which includes staff at the user's
    /// club and players loaned out by it, and everyone else goes to ProcessOffer. A staff member
    /// needs a non-null club to count as own.
    /// </summary>
    public void OnAccept()
    {
        if (currentState == WageOfferState.feeAgreed || currentState == WageOfferState.consideringBids)
        {
            homeScreen.BringIn();
            Dismiss();
            return;
        }
        if (staff != null)
        {
            if (staff.GetClub() == GameController.Instance.GetMyClub() && staff.GetClub() != null)
            {
                ProcessContractOffer();
            }
            else
            {
                ProcessOffer();
            }
        }
        else if (player != null)
        {
            if (player.GetClub() == GameController.Instance.GetMyClub() || (GameController.Instance.GetMyClub() != null && GameController.Instance.GetMyClub()._squadController.IsLoanedOutFromThisClub(player)))
            {
                ProcessContractOffer();
            }
            else
            {
                ProcessOffer();
            }
        }
    }
}
