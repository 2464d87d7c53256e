/*
 * Runs a transfer-fee negotiation for one player with the manager of that player's club. SetPlayer
 * must be called before BringIn, which sets the offer bounds from the player's valuation and the
 * remaining transfer budget and then picks a starting state. SetupState sets the manager's line
 * and the visible buttons for each state, and Update types that line out letter by letter. The
 * increase and decrease buttons step the raw offer within its bounds. OnAccept hands the rounded
 * offer to ProcessOffer, which compares it with the selling club's minimum fee and the budget and
 * moves on to a counter-offer, a rejection or an agreed fee.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TransfersMakeOfferPopUp : BasePanel
{
    private enum TransferOfferState
    {
        makeInitialOffer = 0,
        improveOffer,
        finalOffer,
        ultimatum,
        ultimatumStarPlayer,
        feeAgreed,
        agentRejected,
        waitToDismiss
    };

    /// <summary>
    /// Seconds per revealed letter, which is about 67 letters a second.
    /// </summary>
    private const float timeToNextLetter = 0.015f;

    public Text teamName;
    public Text playerName;
    public Text transferText;
    public Text offerText;
    public Text _availableFunds;
    public Avatar avatar;
    public Text avatarText;
    public Text avatarName;
    public Text avatarClubName;

    // Offer change buttons
    public GameObject decreaseOfferBtn;
    public GameObject increaseOfferBtn;

    // Buttons to dismiss or move on
    public GameObject backBtn;
    public Text backBtnText;
    public GameObject acceptBtn;
    public Text acceptBtnText;

    public NotificationPopUp notification;

    public PlayerInfo_Panel playerInfoPanel;

    private Player player;
    /// <summary>
    /// The raw, unrounded offer. Its displayed and submitted value always passes through
    /// GetActualOffer.
    /// </summary>
    private int offer;
    /// <summary>
    /// The step used by the latest increase or decrease.
    /// </summary>
    private int offerIntervals;
    /// <summary>
    /// Offer bounds, set in BringIn. The stepping methods clamp to them, but the states that set
    /// the fee themselves do not.
    /// </summary>
    private int minOffer;
    private int maxOffer;
    private float timeOnScreen;
    private string displayText;
    private TransferOfferState currentState;

    /// <summary>
    /// A startValue of -1 tells BringIn to open at the player's rounded valuation, capped at
    /// maxOffer.
    /// </summary>
    public void SetPlayer(Player newplayer, int startValue = -1)
    {
        player = newplayer;
        offer = startValue;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Setup runs only when BringIn is called by the manager and a player has been set.
        // Otherwise the panel keeps its previous values.
        if (calledByManager && player != null)
        {
            // Get manager details
            Club targetClub = player.GetClub();

            if (targetClub != null)
            {
                Staff manager = targetClub.GetStaffMember(StaffType.Manager);

                if (manager != null)
                {
                    avatar.SetFromSeed(manager._avatarID);
                    avatarName.text = manager.Name;
                    avatarClubName.text = targetClub.ClubName;
                }
            }

            Club myClub = GameController.Instance.GetMyClub();
            int val = player.GetGenericPlayerValuation();

            // Rounding
            val = RoundTransferFee(val);

            // Example: a valuation of 1,000,000 gives a minOffer of 500,000 and a maxOffer of
            // 2,000,000, each then capped at the remaining transfer budget.
            minOffer = (int)((float)val * 0.5f);

            if (minOffer > myClub._financeController.GetRemainingTransferBudget(true))
            {
                minOffer = myClub._financeController.GetRemainingTransferBudget(true);
            }

            maxOffer = (int)((float)val * 2f);

            if (maxOffer > myClub._financeController.GetRemainingTransferBudget(true))
            {
                maxOffer = myClub._financeController.GetRemainingTransferBudget(true);
            }

            // turn the offer into significant figures
            int val2 = (int)Utils.RoundToSignificantFigure(maxOffer);

            if (val2 > maxOffer)
            {
                maxOffer = val2 - (int)Utils.GetSignificantFigureInterval(val2, false);

                if (maxOffer < 0)
                {
                    maxOffer = 0;
                }
            }
            else
            {
                maxOffer = val2;
            }

            if (offer == -1)
                offer = Mathf.Min(val, maxOffer);

            UpdateOfferText();

            if (teamName != null)
            {
                if (targetClub != null)
                {
                    teamName.text = string.Format("{0}", targetClub.ClubName);
                }
                else
                {
                    teamName.text = string.Format("");
                }
            }

            if (playerName != null)
                playerName.text = string.Format("{0}", player.PlayerName);

            if (transferText != null)
                transferText.text = string.Format(ScriptLocalization.PlayerValuation, targetClub != null ? targetClub.ClubName : string.Empty, Utils.GetFormattedCurrency(player.GetGenericPlayerValuation()));
            if (_availableFunds != null)
                _availableFunds.text = Utils.GetFormattedCurrency(GameController.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true));

            // Star players skip the bargaining and open straight on a fixed ultimatum at the
            // minimum fee.
            if (player.IsStarPlayer())
            {
                SetupState(TransferOfferState.ultimatumStarPlayer);
            }
            else
            {
                SetupState(TransferOfferState.makeInitialOffer);
            }
        }
    }

    private void SetupState(TransferOfferState newState)
    {
        // Every branch sets displayText and the button layout. The states that fix a fee overwrite
        // offer and hide the increase and decrease buttons, so that fee can only be accepted or
        // refused.
        switch (newState)
        {
            case TransferOfferState.makeInitialOffer:
                switch (player._squadStatus)
                {
                    case SquadStatus.Surplus:
                    case SquadStatus.Reserves:
                        {
                            displayText = string.Format(ScriptLocalization.MakeOfferReserves, player.PlayerName);
                            break;
                        }
                    case SquadStatus.Prospects:
                        {
                            displayText = string.Format(ScriptLocalization.MakeOfferProspects, player.PlayerName);
                            break;
                        }
                    default:
                        {
                            displayText = string.Format(ScriptLocalization.MakeOfferFirstString, player.PlayerName);
                            break;
                        }
                }

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.Back;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SUBMIT_OFFER;
                decreaseOfferBtn.SetActive(true);
                increaseOfferBtn.SetActive(true);
                break;
            case TransferOfferState.improveOffer:
                displayText = string.Format(ScriptLocalization.ImproveOffer);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.Back;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SUBMIT_OFFER;
                decreaseOfferBtn.SetActive(true);
                increaseOfferBtn.SetActive(true);
                break;
            case TransferOfferState.finalOffer:
                // The counter-offer mirrors the last offer around the minimum fee, as
                // GetFinalOfferAmount shows.
                offer = GetFinalOfferAmount(offer);
                UpdateOfferText();
                displayText = string.Format(ScriptLocalization.FinalOffer, Utils.GetFormattedCurrency((int)GetActualOffer()));
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;
                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);
                break;
            case TransferOfferState.ultimatum:
                offer = GetMinUltimatumFee();
                UpdateOfferText();
                displayText = string.Format(ScriptLocalization.Ultimatum, Utils.GetFormattedCurrency(GetActualOffer()));
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;
                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);
                break;
            case TransferOfferState.ultimatumStarPlayer:
                offer = GetMinUltimatumStarPlayerFee();
                UpdateOfferText();
                displayText = string.Format(ScriptLocalization.UltimatumStarPlayer, player.PlayerName, Utils.GetFormattedCurrency(GetActualOffer()));
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;
                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);
                break;
            case TransferOfferState.feeAgreed:
                displayText = string.Format(ScriptLocalization.FeeAgreed);
                backBtn.SetActive(false);
                acceptBtn.SetActive(false);
                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);
                // Refreshes the player info panel so it shows the agreed fee.
                if (playerInfoPanel != null)
                {
                    playerInfoPanel.RefreshPanelInfo();
                }
                break;
            case TransferOfferState.agentRejected:
                displayText = string.Format(ScriptLocalization.AgentRejected);
                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.ButtonOkay;
                acceptBtn.SetActive(false);
                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);
                break;
        }

        // The state is stored only after the switch, and StartTickerTape then restarts the typing
        // of the new line.
        currentState = newState;
        StartTickerTape();
    }

    private int GetFinalOfferAmount(int lastOffer)
    {
        // This works out to twice the minimum fee minus the last offer. Example: a minimum of
        // 1,000,000 and an offer of 900,000 give 1,100,000, so the shortfall is added on top of
        // the minimum.
        return player.GetMinFeeThatTheClubWillAccept() - lastOffer + player.GetMinFeeThatTheClubWillAccept();
    }

    private void StartTickerTape()
    {
        timeOnScreen = 0.0f;
        UpdateDisplayedText();
        avatar.Speak(true);
    }

    /// <summary>
    /// Typing advances every frame. Only feeAgreed closes itself, once the whole line has shown and
    /// two more seconds have passed. For example, a 100-letter line closes after 1.5 + 2 = 3.5
    /// seconds.
    /// </summary>
    public override void Update()
    {
        base.Update();

        timeOnScreen += Time.deltaTime;
        UpdateDisplayedText();

        switch (currentState)
        {
            case TransferOfferState.feeAgreed:
                {
                    if (timeOnScreen > ((displayText.Length * timeToNextLetter) + 2.0f))
                    {
                        Dismiss();
                    }
                    break;
                }
        }
    }

    private void UpdateDisplayedText()
    {
        if (displayText == null || displayText.Length == 0)
            return;

        // Gives the number of letters revealed so far. For example, 0.3 seconds reveals 20
        // letters.
        float val = timeOnScreen / timeToNextLetter;
        int displayTextLength = displayText.Length;

        // Once the whole line shows, the count is clamped to the text length and the avatar stops
        // its speaking animation.
        if (val > displayTextLength)
        {
            val = displayTextLength;
            avatar.Speak(false);
        }

        int greyLength = displayTextLength - (int)val;

        // The revealed part uses the text's own colour and the rest uses fully transparent black,
        // so the hidden letters still take up their space and the line does not reflow while
        // typing.
        avatarText.text = "<color=#" + Utils.ColorToHex(avatarText.color) + ">" + displayText.Substring(0, (int)val) + "</color><color=#00000000>" +
            displayText.Substring((int)val, greyLength) + "</color>";
    }

    public static int RoundTransferFee(int transferFee)
    {
        return (int)Utils.RoundToSignificantFigure(transferFee);
    }

    private int GetActualOffer()
    {
        return RoundTransferFee(offer);
    }

    public void IncreaseOffer()
    {
        // The step comes from the current offer's size. The true flag here and the false flag in
        // DecreaseOffer pick the interval used for each direction, and the result is clamped to
        // maxOffer.
        offerIntervals = (int)Utils.GetSignificantFigureInterval(offer, true);

        offer += offerIntervals;

        if (offer > maxOffer)
        {
            offer = maxOffer;
        }

        UpdateOfferText();
    }

    public void DecreaseOffer()
    {
        offerIntervals = (int)Utils.GetSignificantFigureInterval(offer, false);

        offer -= offerIntervals;

        if (offer < minOffer)
        {
            offer = minOffer;
        }

        UpdateOfferText();
    }

    public void OnAccept()
    {
        // Actual action depends on state
        ProcessOffer();
    }

    public void OnBack()
    {
        // Pulling out of an ultimatum stops further bids for this player in the current window.
        // Backing out of any other state only closes the panel.
        switch (currentState)
        {
            case TransferOfferState.ultimatum:
                {
                    TransferMarket.StopPlayerTransferBidsThisWindow(player);
                    break;
                }
        }

        // Back is dismiss window
        Dismiss();
    }

    private void ProcessOffer()
    {
        Club myClub = GameController.Instance.GetMyClub();

        float minFee = player.GetMinFeeThatTheClubWillAccept();

        // The budget check allows 1% over the remaining budget. For example, a budget of
        // 10,000,000 accepts offers up to 10,100,000.
        int currentBalanceInlcudingTolerance = (int)((myClub._financeController.GetRemainingTransferBudget(true)) * 1.01f);

        switch (currentState)
        {
            // With a minimum fee of 2,000,000, an offer below 1,500,000 leads to an ultimatum at
            // the rounded 2,500,000 if that fits the budget, or else to a rejection. An offer from
            // 1,500,000 up to below 2,000,000 asks for an improved offer, and 2,000,000 or more is
            // sent as acceptable. Bids recorded from this state pass true as the last argument.
            case TransferOfferState.makeInitialOffer:
                TransferMarket.PlayerOrStaffOfferMade();
                // An offer over budget is blocked: the board mails a notice, the bid is recorded,
                // and the panel closes.
                if (GetActualOffer() > currentBalanceInlcudingTolerance)           
                {
                    //send a mail to say you are short
                    string from = string.Format(ScriptLocalization.The_Board);
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, from, 3, 0, 
                        -2, player, null, null, GetActualOffer());
                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);
                    Dismiss();
                }
                else if (GetActualOffer() < minFee * 0.75f)
                {
                    if (GetMinUltimatumFee() <= currentBalanceInlcudingTolerance)
                    {
                        // SetupState runs before the bid is recorded here, so when the ultimatum
                        // is chosen the recorded fee is the ultimatum fee.
                        SetupState(TransferOfferState.ultimatum);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }

                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);
                }
                else if (GetActualOffer() < minFee)
                {
                    SetupState(TransferOfferState.improveOffer);
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), true, notification);
                    SetupState(TransferOfferState.feeAgreed);
                }

                break;

            // Works like the initial offer, but the bid is recorded before the state changes, and
            // an offer just short of the minimum leads to a final counter-offer instead of another
            // round.
            case TransferOfferState.improveOffer:
                if (GetActualOffer() > currentBalanceInlcudingTolerance)
                {
                    //send a mail to say you are short
                    string from = string.Format(ScriptLocalization.The_Board);
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, from, 3, 0, 
                        -2, player, null, null, GetActualOffer());
                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    Dismiss();
                }
                else if (GetActualOffer() < (minFee * 0.75f))
                {
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    if (GetMinUltimatumFee() <= currentBalanceInlcudingTolerance)
                    {
                        SetupState(TransferOfferState.ultimatum);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }                    
                }
                else if (GetActualOffer() < minFee)
                {
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    // The counter-offer is worked out from the raw offer, not the rounded one, and
                    // is allowed only if it fits the budget with tolerance.
                    if (GetFinalOfferAmount(offer) <= currentBalanceInlcudingTolerance)
                    {
                        SetupState(TransferOfferState.finalOffer);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), false, notification);
                    SetupState(TransferOfferState.feeAgreed);
                }
                break;

            // Here the fee was set by the other side, so only the budget is checked before the fee
            // is agreed. No notification is passed in this case.
            case TransferOfferState.ultimatum:
            case TransferOfferState.finalOffer:
            case TransferOfferState.ultimatumStarPlayer:
                if (GetActualOffer() > currentBalanceInlcudingTolerance)
                {
                    //send a mail to say you are short
                    string from = string.Format(ScriptLocalization.The_Board);
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, from, 3, 0, 
                        -2, player, null, null, GetActualOffer());
                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    Dismiss();
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), false);
                    SetupState(TransferOfferState.feeAgreed);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Whether the move goes ahead depends on the player, not the fee. If the player is attracted
    /// to the club or can be persuaded, the agent sends an interested mail and the bid is recorded
    /// with true as the third argument. Otherwise the agent and the board each send a rejection
    /// mail and the bid is recorded with false. The notification is optional, and when it is given
    /// it shows the board's message either way.
    /// </summary>
    public static void SendAcceptableOffer(Player player, int actualOffer, bool firstBid, NotificationPopUp notification = null)
    {
        bool interested = player.IsPlayerAttractedToClub(GameController.Instance.GetMyClub());

        bool willingToMove = player.CanPlayerBePersuadedToJoinClub(GameController.Instance.GetMyClub());

        if (interested || willingToMove)
        {
            string from = string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle));
            MailManager.AddMail(Mail.MailType.ContractOfferInterested, from, 3, 0, 
                -1, player, null, null, actualOffer);
            TransferMarket.PlayerTransferBidMade(player, actualOffer, true, firstBid);
        }
        else
        {
            string from = string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle));
            MailManager.AddMail(Mail.MailType.NewContractOfferRejected, from, 7, 0, 
                -2, player);

            from = string.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.YourTransferFailed, from, 7, 0, 
                -2, player);
            TransferMarket.PlayerTransferBidMade(player, actualOffer, false, firstBid);
        }

        if (notification != null)
        {
            notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
        }
    }

    private void UpdateOfferText()
    {
        offerText.text = Utils.GetFormattedCurrency(GetActualOffer());
    }

    private int GetMinUltimatumFee()
    {
        // Example: a minimum fee of 2,000,000 gives 2,500,000 before rounding.
        return RoundTransferFee((int)(player.GetMinFeeThatTheClubWillAccept() * 1.25f));
    }

    private int GetMinUltimatumStarPlayerFee()
    {
        return RoundTransferFee((int)((float)player.GetMinFeeThatTheClubWillAccept()));
    }

    public void OnClickThrough()
    {
        // Pushes the elapsed time past the last letter, so the next text update shows the whole
        // line. In feeAgreed the click also closes the panel at once instead of waiting.
        timeOnScreen = (displayText.Length+1) * timeToNextLetter;
        switch (currentState)
        {
            case TransferOfferState.feeAgreed:
                {
                    Dismiss();
                    break;
                }
        }
    }
}
