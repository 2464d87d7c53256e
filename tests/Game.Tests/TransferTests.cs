/*
 * Drives the transfer screens through the host's text commands, which open, press, set and show
 * screens and advance days, then checks the game's state directly. Every test starts a new game
 * for Sallormar Rovers, and shared state lives in the game's singletons and statics: the data
 * manager, TransferMarket, MailManager and the ticker list. Helpers choose suitable players (a
 * target, a free agent, an own player) and each one requires that the player's name matches only
 * his own. That lets OpenCard search by name and open row 1, expecting it to be him. AgreeTerms
 * and the AnswerMail helpers finish off the popups and mails that approaches, renewals and window
 * days produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Transfers from the host: the hub and its history, the market and its filters, the shortlist, bids, terms and signings.
public class TransferTests
{
    static Club MyClub => GameController.Instance.GetMyClub();

    static Player Named(string name) => DataManager.Instance.Players.First(p => p.PlayerName == name);

    // the player's card as the user reaches it: a new search by name in the market, then his row
    static string OpenCard(Player player, params string[] then)
    {
        // Dismisses the market first so the search starts fresh, then opens the first result row,
        // and any extra commands run after it.
        return HostGame.Run(new[] { "press TransferMarket_Panel Dismiss", "open PlayerSearchPanel", "set PlayerSearchPanel inputField " + player.PlayerName,
            "press PlayerSearchPanel OnSubmitPlayerSearch", "press TransferMarketListItem#1 Pressed" }.Concat(then).ToArray());
    }

    // a player at another club who would come and whose club takes less than his value (the starting world has no
    // squad statuses, so the sellers' are allocated first, as the start of a season does)
    static Player ATarget()
    {
        Club my = MyClub;
        // Only players at another club who are attracted to the user's club are considered.
        foreach (Player p in DataManager.Instance.Players.Where(p => p.GetClub() != null && p.GetClub() != my && p.IsPlayerAttractedToClub(my)))
        {
            if (p._squadStatus == SquadStatus.None)
            {
                p.GetClub()._squadController.UpdateSquadStatuses();
            }
            int value = p.GetGenericPlayerValuation();
            // The uniqueness test uses Contains, so a name that is part of another player's name
            // also rules a player out, because the search would list both.
            if (!p.IsStarPlayer() && value > 0 && p.GetMinFeeThatTheClubWillAccept() <= value && value <= my._financeController.GetRemainingTransferBudget(true)
                && DataManager.Instance.Players.Count(q => q.PlayerName.Contains(p.PlayerName)) == 1)
            {
                return p;
            }
        }
        // Returns null when no player meets every condition.
        return null;
    }

    static Player AFreeAgent()
    {
        Club my = MyClub;
        // First throws if no player meets the conditions.
        return DataManager.Instance.Players.First(p => p.ClubID == 159 && p.IsPlayerAttractedToClub(my) && !p.IsRetiring()
            && DataManager.Instance.Players.Count(q => q.PlayerName.Contains(p.PlayerName)) == 1);
    }

    /// <summary>
    /// Casts the screen that the host holds for the type T.
    /// </summary>
    static T Screen<T>() where T : BasePanel => (T)Host.Screens.GetScreen(typeof(T));

    /// <summary>
    /// Keeps only the digits of the shown text, so "£1,250" parses as 1250.
    /// </summary>
    static int Money(string shown) => int.Parse(new string(shown.Where(char.IsDigit).ToArray()));

    // personal terms: the user raises the wage to the agent's demand, then submits
    static void AgreeTerms(Player player)
    {
        // The agent's demand is the target wage.
        player.GetNewMinimumAndAgentDemands(MyClub, out int least, out int demand);
        StaffRenewContractPopUp popup = Screen<StaffRenewContractPopUp>();
        // Capped at 20 presses so the loop ends even if the shown wage never reaches the demand.
        for (int i = 0; i < 20 && Money(popup.wageOffer.text) < demand; i++)
        {
            HostGame.Run("press StaffRenewContractPopUp IncreaseWage");
        }
        HostGame.Run("press StaffRenewContractPopUp OnAccept");
    }

    [Fact]
    public void TheMarketsFirstSearchListsPlayersAndItsFiltersNarrowIt()
    {
        HostGame.Run("new Sallormar Rovers");
        string shown = HostGame.Run("open TransferMarket_Panel", "show TransferMarketListItem");
        Assert.Contains("== TransferMarketListItem #1", shown);

        // The asserts below expect position 3 to give CB, age 3 to give 21 to 25, and the contract
        // and interest filters to give players without a club.
        HostGame.Run("press TransferMarket_Panel BringInFilters", "set TransferFilter_Panel _playerPosition 3", "set TransferFilter_Panel _playerAge 3",
            "set TransferFilter_Panel _contractStatus 1", "set TransferFilter_Panel _interestedInClub 1", "set TransferFilter_Panel _playStyle 2",
            "press TransferFilter_Panel UpdateSearch_Pressed");
        // Reads the market with the panel's static filter, the same one the screen uses.
        List<Player> found = TransferMarket.GetAvailablePlayers(TransferMarket_Panel._filter);
        Assert.NotEmpty(found);
        Assert.All(found, p =>
        {
            Assert.Equal(PlayingPosition.CB, p.Position);
            Assert.InRange(p.GetAge(), 21, 25);
            Assert.Null(p.GetClub());
            Assert.Equal((int)PlayStyle.Direct, p.PreferredPlaystyle);
        });
    }

    [Fact]
    public void APlayerIsFoundByName()
    {
        HostGame.Run("new Sallormar Rovers");
        // No uniqueness check here, because the asserts only look for the name in the shown text.
        Player wanted = DataManager.Instance.Players.First(p => p.GetClub() != null && p.GetClub() != MyClub);
        string shown = HostGame.Run("open PlayerSearchPanel", "set PlayerSearchPanel inputField " + wanted.PlayerName,
            "press PlayerSearchPanel OnSubmitPlayerSearch", "show TransferMarket_Panel");
        Assert.Contains(wanted.PlayerName, shown);
        Assert.Contains(wanted.PlayerName, HostGame.Run("show TransferMarketListItem"));
    }

    [Fact]
    public void TheShortlistTakesPlayersFiltersThemAndDropsThem()
    {
        HostGame.Run("new Sallormar Rovers");
        Player keeper = DataManager.Instance.Players.First(p => p.GetClub() != null && p.GetClub() != MyClub && p.Position == PlayingPosition.GK);
        Player striker = DataManager.Instance.Players.First(p => p.GetClub() != null && p.GetClub() != MyClub && p.Position == PlayingPosition.CF);
        OpenCard(keeper, "press PlayerInfo_Panel OnShortlist");
        OpenCard(striker, "press PlayerInfo_Panel OnShortlist");
        Assert.True(TransferMarket.IsShortlisted(keeper));
        // A player the user shortlists is expected to report StaffType.Max as the one who
        // shortlisted him.
        Assert.Equal(StaffType.Max, TransferMarket.GetShortlistedBy(striker));

        // The refine filter with position 1 must still list the keeper.
        HostGame.Run("press TransferMarket_Panel Dismiss", "open TransferMarketShortlist_Panel", "press TransferMarketShortlist_Panel BringInFilters",
            "set TransferFilter_Panel _playerPosition 1", "set TransferFilter_Panel _interestedInClub 1", "press TransferFilter_Panel RefineShortlistedPressed");
        Assert.Contains(keeper.PlayerName, HostGame.Run("show TransferMarketListItem"));

        // A second press on the shortlist button takes the player off the list and leaves the
        // striker on it.
        OpenCard(keeper, "press PlayerInfo_Panel OnShortlist");
        Assert.False(TransferMarket.IsShortlisted(keeper));
        Assert.True(TransferMarket.IsShortlisted(striker));
    }

    [Fact]
    public void ABidIsAcceptedAndTheSigningMovesThePlayerTheFeeAndTheWage()
    {
        HostGame.Run("new Sallormar Rovers");
        Player target = ATarget();
        Club seller = target.GetClub();
        int budget = MyClub._financeController.GetRemainingTransferBudget(true);
        int sellerIncome = seller._financeController.GetTransferProfitLoss();
        int wageBill = MyClub._financeController.GetTotalWageBill();

        // Makes the approach, accepts the offer as first set, then clicks through.
        OpenCard(target, "press PlayerInfo_Panel OnClickMakeApproach", "press TransfersMakeOfferPopUp OnAccept", "press TransfersMakeOfferPopUp OnClickThrough");
        Assert.True(TransferMarket.HasHadBidAccepted(target));
        int fee = TransferMarket.GetLastPlayerBidAmount(target);
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.ContractOfferInterested && m.GetPlayer() == target);

        // the agent's mail opens the card; the approach goes on to personal terms
        HostGame.Run("open MailBox_Panel", "press EmailEntry#1 Pressed", "press MailDisplay_Panel OnAccept", "press PlayerInfo_Panel OnClickMakeApproach");
        AgreeTerms(target);

        Assert.Same(MyClub, target.GetClub());
        Assert.DoesNotContain(target, seller._squadController.GetPlayers());
        Assert.True(fee > 0);
        // The assert only requires that the budget fell by at least the fee.
        Assert.True(MyClub._financeController.GetRemainingTransferBudget(true) <= budget - fee);
        Assert.True(seller._financeController.GetTransferProfitLoss() > sellerIncome);
        // The wage bill grows by exactly the signed player's wage.
        Assert.Equal(wageBill + target.Wage, MyClub._financeController.GetTotalWageBill());
    }

    [Fact]
    public void TheHubListsTheClubsSigningsAndARowOpensHisCard()
    {
        HostGame.Run("new Sallormar Rovers");
        Player free = AFreeAgent();
        OpenCard(free, "press PlayerInfo_Panel OnClickMakeApproach");
        AgreeTerms(free);
        Assert.Same(MyClub, free.GetClub());

        string shown = HostGame.Run("open TransferMarketMain_Panel", "show TransferEntryListItem");
        Assert.Contains(free.PlayerName, shown);
        // The card is dismissed so that row 1 of the hub, the only signing, can be pressed.
        HostGame.Run("press PlayerInfo_Panel Dismiss", "press TransferEntryListItem#1 Pressed");
        Assert.Same(free, Screen<PlayerInfo_Panel>()._player);
        Assert.Contains(free.PlayerName, HostGame.Run("show PlayerInfo_Panel"));
    }

    [Fact]
    public void ABidUnderTheSellersPriceIsRefusedAndCounted()
    {
        HostGame.Run("new Sallormar Rovers");
        Player target = ATarget();
        OpenCard(target, "press PlayerInfo_Panel OnClickMakeApproach");
        // Twelve decreases take the offer below what the seller accepts, and the refused bid is
        // still counted as one.
        for (int i = 0; i < 12; i++)
        {
            HostGame.Run("press TransfersMakeOfferPopUp DecreaseOffer");
        }
        HostGame.Run("press TransfersMakeOfferPopUp OnAccept");
        Assert.False(TransferMarket.HasHadBidAccepted(target));
        Assert.Equal(1, TransferMarket.GetNumPlayerBids(target));
        Assert.NotSame(MyClub, target.GetClub());
    }

    // the user's own player, found as any other (the market's search, then his row opens the own-player card)
    static Player OwnPlayer(Func<Player, bool> suits)
    {
        // First throws if no own player meets the condition and has a unique name.
        return MyClub._squadController.GetPlayers().First(p => suits(p) && DataManager.Instance.Players.Count(q => q.PlayerName.Contains(p.PlayerName)) == 1);
    }

    [Fact]
    public void APlayerIsTransferListedAndTakenOffTheList()
    {
        HostGame.Run("new Sallormar Rovers");
        Player listed = OwnPlayer(p => !p.IsTransferLocked());
        OpenCard(listed, "press PlayerInfo_Panel OnClickTransferListPlayer", "press TransferListPlayerPopUp OnAccept");
        Assert.True(listed.IsTransferListed());

        // Pressing the same button on a listed player takes him off the list.
        HostGame.Run("press PlayerInfo_Panel OnClickTransferListPlayer");
        Assert.False(listed.IsTransferListed());
    }

    [Fact]
    public void AContractIsRenewedOnTheAgentsTerms()
    {
        HostGame.Run("new Sallormar Rovers");
        // Picks a player whose contract is close enough to its end, who is open to a new contract
        // and whose renewal deadline has not passed.
        Player renewed = OwnPlayer(p => p.GetRemainingContractMonths() <= 18 && p.IsPlayerAttractedToNewContract() && !p.GetWontRenewContract()
            && p.GetRemainingContractDays() >= p.GetDaysToContractDeadline());
        int before = renewed.GetRemainingContractDays();

        OpenCard(renewed, "press PlayerInfo_Panel OnClickRenewContract");
        AgreeTerms(renewed);

        Assert.True(renewed.GetRemainingContractDays() > before);
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.ContractRenewalAccepted && m.GetPlayer() == renewed);
    }

    [Fact]
    public void ATerminatedPlayerLeavesWithHisSeveranceButAFirstStringerIsKept()
    {
        HostGame.Run("new Sallormar Rovers");
        // Squad statuses are allocated first so that FirstString and the other statuses exist.
        MyClub._squadController.UpdateSquadStatuses();
        Player starter = OwnPlayer(p => p._squadStatus == SquadStatus.FirstString);
        // Terminating a first-choice player is refused by the board's mail, and he stays at the
        // club.
        OpenCard(starter, "press PlayerInfo_Panel OnClickTerminateContract", "press StaffTerminateContractPopUp OnAccept");
        Assert.Same(MyClub, starter.GetClub());
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.TerminateContractBoardRefusal1 && m.GetPlayer() == starter);

        Player released = OwnPlayer(p => p._squadStatus == SquadStatus.Surplus || p._squadStatus == SquadStatus.Reserves);
        // The severance is read before the termination so it can be checked against the budget
        // afterwards.
        int severance = MyClub._squadController.GetDefaultSeverence(released);
        int budget = MyClub._financeController.GetRemainingTransferBudget(true);
        OpenCard(released, "press PlayerInfo_Panel OnClickTerminateContract", "press StaffTerminateContractPopUp OnAccept");
        Assert.Null(released.GetClub());
        // The budget falls by exactly the default severance.
        Assert.Equal(budget - severance, MyClub._financeController.GetRemainingTransferBudget(true));
    }

    [Fact]
    public void NoMoreThanThreePlayersComeOnLoan()
    {
        HostGame.Run("new Sallormar Rovers");
        // Four low-wage players at other clubs: three fill the loan places and the fourth must be
        // refused.
        Player[] loanees = DataManager.Instance.Players.Where(p => p.GetClub() != null && p.GetClub() != MyClub && !p.IsOnLoan() && p.Wage <= 600
            && DataManager.Instance.Players.Count(q => q.PlayerName.Contains(p.PlayerName)) == 1).Take(4).ToArray();
        for (int i = 0; i < 3; i++)
        {
            OpenCard(loanees[i], "press PlayerInfo_Panel OnClickLoanPlayer");
            // The shown texts are joined into the assert message so a failed loan shows what the
            // screens said.
            string shown = HostGame.Run("show LoanAgreement_Popup") + HostGame.Run("press LoanAgreement_Popup OnAgreeClick") + HostGame.Run("show WarningsPopUp");
            Assert.True(loanees[i].IsOnLoan(), shown);
        }
        // No loan places are left after three loans.
        Assert.Equal(0, MyClub._squadController.GetAvailableLoanCount());

        OpenCard(loanees[3], "press PlayerInfo_Panel OnClickLoanPlayer");
        Assert.False(loanees[3].IsOnLoan());
        Assert.Contains("three", HostGame.Run("show WarningsPopUp"));
    }

    [Fact]
    public void AScoutSearchStartsOnceForAPositionFromTheScoutScreensSlot()
    {
        HostGame.Run("new Sallormar Rovers");
        int active = TransferMarket.GetActiveScoutSearchCount();
        // The active search count is pressed as the slot index, so the search goes into the next
        // free slot. Position 3 is the one read back as CDM below.
        HostGame.Run("open ScoutPanel", "press ScoutPanel SearchPressed " + active, "set ScoutSearch_Panel _posDD 3", "press ScoutSearch_Panel SearchClicked");
        Assert.True(TransferMarket.DoesScoutSearchAlreadyExist((PlayingPosition)3));
        Assert.Equal(active + 1, TransferMarket.GetActiveScoutSearchCount());

        // Searching the same position again does not add a search.
        HostGame.Run("open ScoutSearch_Panel", "press ScoutSearch_Panel SearchClicked");
        Assert.Equal(active + 1, TransferMarket.GetActiveScoutSearchCount());

        // the active search's slot shows it and leads to the shortlist
        Assert.Contains("\n" + PlayingPosition.CDM + "\n", HostGame.Run("open ScoutPanel", "show ScoutPanel").Replace("\r", ""));
        Assert.DoesNotContain("not showing", HostGame.Run("press ScoutPanel SearchPressed 0", "show TransferMarketShortlist_Panel"));
    }

    // answers each mail in the box (accepting each that asks), as the mail screens do
    static void AnswerMail()
    {
        HostGame.Run("open MailBox_Panel");
        // Walks the rows from 14 down to 1. A press whose answer contains "showing" is taken as no
        // row there. Otherwise the mail is accepted and the box is reopened, so the next press
        // acts on a fresh list.
        for (int k = 14; k >= 1; k--)
        {
            if (!HostGame.Run("press EmailEntry#" + k + " Pressed").Contains("showing"))
            {
                HostGame.Run("press MailDisplay_Panel OnAccept", "press MailBox_Panel Dismiss", "open MailBox_Panel");
            }
        }
        HostGame.Run("press MailBox_Panel Dismiss");
    }

    static void AnswerMail(Mail mail, string handler)
    {
        HostGame.Run("open MailBox_Panel");
        // Finds the mail's position among the active entries; the +1 turns it into the 1-based
        // row, and a mail that is not found gives row 0.
        int row = UnityEngine.Object.FindObjectsOfType<EmailEntry>().Where(e => e.gameObject.activeInHierarchy).ToList().FindIndex(e => e.GetMail() == mail) + 1;
        HostGame.Run("press EmailEntry#" + row + " Pressed", "press MailDisplay_Panel " + handler);
    }

    // the hub shows the next ticker (the new job's tickers cleared first, the headline put away)
    static string HubTicker()
    {
        return HostGame.Run("open HomeScreen_Panel", "press Newspaper OnDismiss", "open HomeScreen_Panel", "press TickerTapePopUp OnClickThrough", "show TickerTapePopUp");
    }

    [Fact]
    public void APlayerIsLoanedOutFromTheMailAndRecalled()
    {
        // One advance, then every mail is answered, so the squad starts from a settled state.
        HostGame.Run("new Sallormar Rovers", "advance");
        AnswerMail();
        MyClub._squadController.UpdateSquadStatuses();
        Player loanee = OwnPlayer(p => p._squadStatus == SquadStatus.Reserves && p.GetRoundedOverallRating() < 60);
        // Seeding Random makes the enquiry that the next advance produces repeatable.
        UnityEngine.Random.InitState(1);
        OpenCard(loanee, "press PlayerInfo_Panel OnClickLoanOutPlayer", "press WarningsPopUp Dismiss", "press PlayerInfo_Panel Dismiss");

        // The advance's report must name a loan enquiry.
        Assert.Contains("LoanEnquiryPlayer", HostGame.Run("advance"));
        Mail enquiry = MailManager.GetMail(false).First(m => m._mailType == Mail.MailType.LoanEnquiryPlayer && m.GetPlayer() == loanee);
        AnswerMail(enquiry, "OnAccept");
        Assert.Same(enquiry.GetClub(), loanee.GetClub());
        Assert.True(loanee.IsOnLoan());

        // Pressing loan-out again for a loaned player brings him back and ends the loan.
        OpenCard(loanee, "press PlayerInfo_Panel OnClickLoanOutPlayer");
        Assert.Same(MyClub, loanee.GetClub());
        Assert.False(loanee.IsOnLoan());
    }

    [Fact]
    public void AListedPlayerOfferedToClubsDrawsBidsAndAcceptingOneSellsHim()
    {
        HostGame.Run("new Sallormar Rovers");
        MyClub._squadController.UpdateSquadStatuses();
        Player sold = OwnPlayer(p => p._squadStatus != SquadStatus.FirstString && !p.IsTransferLocked());
        // The buyer's rating is within 2 of the player's and its wage budget covers his wage.
        Club buyer = DataManager.Instance.Clubs.First(c => c != MyClub && Math.Abs(c.GetClubRating() - sold.GetRoundedOverallRating()) <= 2
            && c._financeController.GetRemainingWageBudget() >= sold.GetWageEstimateForClub(c));
        // before the window no club searches for his position: no bid
        Assert.DoesNotContain("failed", OpenCard(sold, "press PlayerInfo_Panel OnClickTransferListPlayer", "press TransferListPlayerPopUp OnOfferToClubs"));
        Assert.DoesNotContain(MailManager.GetMail(false), m => m._mailType == Mail.MailType.TransferOfferReceived1);

        // the buyer's search for his position, as its squad makes it in the window (SquadController.TransferWindowUpdate)
        TransferMarket.AddSearchRequest(new PlayerSearchRequest(buyer, sold.Position, sold.Position, TransferPrio.Reserve, 0, 99, int.MaxValue));
        UnityEngine.Random.InitState(3);

        OpenCard(sold, "press PlayerInfo_Panel OnClickTransferListPlayer", "press TransferListPlayerPopUp OnOfferToClubs");
        // Single requires exactly one such bid for this player.
        Mail bid = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.TransferOfferReceived1 && m.GetPlayer() == sold);
        int budget = MyClub._financeController.TransferBudget;
        AnswerMail(bid, "OnAccept");

        Assert.Same(buyer, sold.GetClub());
        Assert.True(bid._value1 > 0);
        Assert.True(MyClub._financeController.TransferBudget > budget);
    }

    [Fact]
    public void TheAgentsBribeBuysAnApproachToAPlayerWhoWouldNotCome()
    {
        HostGame.Run("new Sallormar Rovers", "press Newspaper OnDismiss");
        // Clearing the ticker lets HubTicker show the message this test produces.
        TickerTapeList.ClearAllMessages();
        // A player who would not come on his own but can be persuaded, so the approach goes
        // through the bribe offer.
        Player wanted = DataManager.Instance.Players.First(p => p.ClubID == 159 && !p.IsPlayerAttractedToClub(MyClub) && p.CanPlayerBePersuadedToJoinClub(MyClub)
            && !p.IsRetiring() && DataManager.Instance.Players.Count(q => q.PlayerName.Contains(p.PlayerName)) == 1);
        User me = DataManager.Instance.CurrentUser;
        int coins = me.GetCoinBalance();

        OpenCard(wanted, "press PlayerInfo_Panel OnClickMakeApproach", "press WarningsPopUp OnWarningBypass");
        Assert.Contains("1000 coins", HubTicker());
        // Accepting the ticker's offer takes the bribe's price in coins and opens personal terms.
        HostGame.Run("press TickerTapePopUp OnAccept 1");

        Assert.Equal(coins - StoreManager.GetBasePrice(StoreManager.PurchaseID.AgentBribe), me.GetCoinBalance());
        Assert.Contains(wanted.PlayerName, HostGame.Run("show StaffRenewContractPopUp"));
    }

    [Fact]
    public void AQuickScoutSearchIsRefusedWithTooFewCoinsAndOtherwiseBringsTheResultsForward()
    {
        HostGame.Run("new Sallormar Rovers", "press Newspaper OnDismiss");
        TickerTapeList.ClearAllMessages();
        User me = DataManager.Instance.CurrentUser;
        // Spends the whole balance so the quick search cannot be paid for.
        me.SpendCoins(me.GetCoinBalance());
        HostGame.Run("open ScoutSearch_Panel", "set ScoutSearch_Panel _posDD 3", "press ScoutSearch_Panel SearchClicked");
        Assert.Contains("500 coins", HubTicker());

        HostGame.Run("press TickerTapePopUp OnAccept 1");
        Assert.Contains("NOT ENOUGH COINS", HostGame.Run("show PurchaseCoinsPopUp"));
        // The search duration stays 0 after the refusal.
        Assert.Equal(0, TransferMarket.s_scoutSearches[PlayingPosition.CDM]._searchDuration);

        // Adds exactly the price, so the balance is 0 after paying.
        me.AddCoins(StoreManager.GetBasePrice(StoreManager.PurchaseID.SpeedUpScout));
        HostGame.Run("press PurchaseCoinsPopUp Dismiss", "press TickerTapePopUp OnAccept 1");
        Assert.Equal(0, me.GetCoinBalance());
        // Paying takes the search duration to one less than the full search duration.
        Assert.Equal(TransferMarket.GetSearchDuration() - 1, TransferMarket.s_scoutSearches[PlayingPosition.CDM]._searchDuration);
    }

    [Fact]
    public void APotentialReportIsBoughtWithCoins()
    {
        HostGame.Run("new Sallormar Rovers");
        Player young = OwnPlayer(p => !p.CanSeePotential());
        User me = DataManager.Instance.CurrentUser;
        int coins = me.GetCoinBalance();
        OpenCard(young, "press PlayerInfo_Panel OnPotentialReport", "press PotentialReportPopUp OnAccept");
        Assert.True(young.CanSeePotential());
        Assert.Equal(coins - StoreManager.GetBasePrice(StoreManager.PurchaseID.PotentialReport), me.GetCoinBalance());
    }

    // the whole pre-season: the day loop to July, each mail answered from the mail screens
    [Fact]
    public void InTheWindowTheOtherClubsTradeAndTheRumoursBarTellsOfIt()
    {
        HostGame.Run("new Sallormar Rovers");
        // Runs at most 40 rounds of "advance 40" and stops once the date reaches the target date.
        // Mails are answered whenever an advance reports that one needs an answer.
        for (int i = 0; i < 40 && DateManager.GetDate() < new DateTime(2018, 7, 5); i++)
        {
            if (HostGame.Run("advance 40").Contains("mail needs an answer"))
            {
                AnswerMail();
            }
        }
        List<TransferHistory> moves = TransferMarket.GetGlobalTransferHistory();
        Assert.NotEmpty(moves);
        string hub = HostGame.Run("open HomeScreen_Panel", "show HomeScreen_Panel");
        // At least one global transfer must appear on the hub as "name joins club".
        Assert.Contains(moves, m => hub.Contains(m.playerName + " joins " + m.to.ClubName));
    }
}
