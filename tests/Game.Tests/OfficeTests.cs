using System;
using System.IO;
using UnityEngine;
using Xunit;

// The club office: finances, board, morale and advice, news and ticker messages, warnings, career, stadium, sponsors.
public class OfficeTests
{
    // a new game; throughSave: saved and loaded once, which gives the manager the (empty) name a headline needs
    static Club NewGame(bool throughSave = false)
    {
        if (throughSave)
        {
            HostGame.Run("new Sallormar Rovers", "save", "load");
        }
        else
        {
            HostGame.Run("new Sallormar Rovers");
        }
        return GameController.Instance.GetMyClub();
    }

    #region the jobs

    [Fact]
    public void FinanceScreensShowTheClubsMoneyAndGround()
    {
        Club club = NewGame();
        Assert.Contains(Utils.GetFormattedCurrency(club._financeController.Balance), HostGame.Run("open FinancesPanel", "show FinancesPanel"));
        Assert.Contains(Utils.GetFormattedCurrency(club._financeController.Balance), HostGame.Run("open FinancialBreakdown_Panel", "show FinancialBreakdown_Panel"));
        Assert.Contains(club.GetCapacity(false).ToString("N0"), HostGame.Run("open MatchdayRevenuePanel", "show MatchdayRevenuePanel"));
    }

    [Fact]
    public void AskingTheBoardForFundsBeforeTheEighthOfJuneIsRefusedByMail()
    {
        NewGame();
        HostGame.Run("open NotEnoughFundsPopUp", "press NotEnoughFundsPopUp OnRequestFundsFromBoard");
        Assert.True(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));
    }

    [Fact]
    public void BoardScreenShowsTargetsAndMeetingTheBoardOpensTheBoardroom()
    {
        Club club = NewGame(throughSave: true);
        string shown = HostGame.Run("open BoardOfDirectorsPanel", "show BoardOfDirectorsPanel");
        Assert.Contains(club.GetExpectedFinishAsString(), shown);
        Assert.Contains("Academy Player", shown);

        HostGame.Run("press BoardOfDirectorsPanel MeetTheBoard");
        Assert.True(TickerTapeList.IsTickerTapePending(TickerTapeEntry.TickerTapePanelType.TalkToBoardIntro));
    }

    [Fact]
    public void ChoosingAPhilosophyTheCoachDoesNotPlayAsksHimToAdoptIt()
    {
        Club club = NewGame(throughSave: true);
        Staff coach = club.GetStaffMember(StaffType.Coach);
        int button = coach.PreferredPlaystyle == 1 ? 1 : 0; // the style chosen is the button's number + 1
        PanelManager.Instance.ShowTickerTapeMessage(club, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, "OK", -1, club.PlayingStyle);
        HostGame.Run("press Newspaper OnDismiss", "press TickerTapePopUp OnAccept " + button);

        Assert.Equal(button + 1, DataManager.Instance.CurrentUser.PreferredPlaystyle);
        Assert.True(TickerTapeList.IsTickerTapePending(TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle));
    }

    [Fact]
    public void SackedByTheBoardTheManagerIsOutOfWork()
    {
        Club club = NewGame(throughSave: true);
        // as the board does when its confidence in the manager falls too low (MoraleManager)
        PanelManager.Instance.ShowTickerTapeMessage(club, TickerTapeEntry.TickerTapePanelType.BoardSacksYou, null, "OK", -1);
        string status = HostGame.Run("press Newspaper OnDismiss", "press TickerTapePopUp OnAccept 0");

        Assert.Contains("Unemployment", status);
        Assert.Null(GameController.Instance.GetMyClub());
    }

    [Fact]
    public void ClubHealthCheckRatesTheClub()
    {
        NewGame();
        string shown = HostGame.Run("open HintsAndTipsPanel", "show HintsAndTipsPanel");
        Assert.Contains("squad", shown);
        Assert.Contains("The club is", shown);
    }

    [Fact]
    public void TheNewJobsHeadlineNamesTheContractThenTheBoardSpeaks()
    {
        Club club = NewGame(throughSave: true);
        HostGame.Run("open BoardOfDirectorsPanel", "press BoardOfDirectorsPanel MeetTheBoard");
        string headline = HostGame.Run("show Newspaper");
        Assert.Contains("on a " + DataManager.Instance.CurrentUser.GetRemainingContractYears() + " year deal", headline);

        HostGame.Run("press Newspaper OnDismiss", "press TickerTapePopUp OnClickThrough");
        Assert.Contains("Welcome to the club", HostGame.Run("show TickerTapePopUp"));
        Assert.True(TickerTapeList.IsTickerTapePending(TickerTapeEntry.TickerTapePanelType.ScoutIntroduction));
    }

    [Fact]
    public void FollowingOnTwitterEarnsItsCoinsOnce()
    {
        NewGame();
        int coins = DataManager.Instance.CurrentUser.GetCoinBalance();
        bool receivedBefore = SocialManager.s_receivedTwitterFollowReward;
        HostGame.Run("open EarnCoins_Panel", "press EarnCoins_Panel TwitterFollow");
        int afterFirst = DataManager.Instance.CurrentUser.GetCoinBalance();
        HostGame.Run("press EarnCoins_Panel TwitterFollow");

        Assert.Equal(coins + (receivedBefore ? 0 : SocialManager.Instance.TwitterFollowReward), afterFirst);
        Assert.Equal(afterFirst, DataManager.Instance.CurrentUser.GetCoinBalance());
    }

    [Fact]
    public void WarningsShowOneAfterAnother()
    {
        NewGame();
        PanelManager.Instance.ShowWarning("First warning", "one", 0, false, false);
        PanelManager.Instance.ShowWarning("Second warning", "two", 0, false, false);
        Assert.Contains("First warning", HostGame.Run("show WarningsPopUp"));
        HostGame.Run("press WarningsPopUp OnDismiss");
        Assert.Contains("Second warning", HostGame.Run("show WarningsPopUp"));
    }

    [Fact]
    public void ResigningLeadsToTheUnemploymentHubAndTheCareerHistory()
    {
        NewGame();
        string status = HostGame.Run("open ResignPopup", "press ResignPopup ResignPressed");
        Assert.Contains("Unemployment", status);
        Assert.Null(GameController.Instance.GetMyClub());
        Assert.Single(DataManager.Instance.CurrentUser._playerClubRecords);
    }

    [Fact]
    public void ClubOverviewShowsTheUsersClub()
    {
        Club club = NewGame();
        string shown = HostGame.Run("open ClubOverviewPanel", "show ClubOverviewPanel");
        Assert.Contains(club.ClubName, shown);
        Assert.Contains(club.GetGroundName(), shown);
    }

    [Fact]
    public void UpgradingTheTrainingGroundSpendsTransferFundsAndExpeditingSpendsCoins()
    {
        Club club = NewGame();
        int funds = club._financeController.GetRemainingTransferBudget();
        int coins = DataManager.Instance.CurrentUser.GetCoinBalance();

        HostGame.Run("open Stadium_Panel", "press Stadium_Panel OnUpgradeTrainingGround", "press FacilitiesUpgradePopUp PurchasePressed");
        ConstructionJob job = ConstructionController.GetActiveJobsForClub(club.ClubID).Find(j => j._jobType == ConstructionType.trainingGround);
        Assert.NotNull(job);
        Assert.Equal(funds - club.GetTrainingGroundUpgradeCost(), club._financeController.GetRemainingTransferBudget());

        HostGame.Run("press Stadium_Panel OnExpediteTrainingGround", "press FacilitiesUpgradePopUp PurchasePressed");
        Assert.True(job._expedited);
        Assert.True(DataManager.Instance.CurrentUser.GetCoinBalance() < coins);
    }

    [Fact]
    public void CommercialOverviewShowsTheSponsorsANewManagerIsGiven()
    {
        Club club = NewGame();
        string[] names = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "Sponsors.txt"));
        int kit = club._financeController.GetSponsor(SponsorshipType.Kit);
        Assert.InRange(kit, 0, names.Length - 1);
        Assert.Equal(names[kit], SponsorshipManager.GetSponsorName(kit));

        string shown = HostGame.Run("open CommercialSponsorshipPanel", "show CommercialSponsorshipPanel");
        Assert.Contains(Utils.GetFormattedCurrency(club._financeController.GetSponsorshipRevenue(SponsorshipType.Kit, true)), shown);
    }

    [Fact]
    public void ASponsorshipOfferByMailIsSignedByAcceptingIt()
    {
        Club club = NewGame();
        MailManager.ClearMail();
        club._financeController.CreateSponsorOffer(SponsorshipType.Partner2, 9, 3, false, 0);
        Mail offer = MailManager.GetMail(false).Find(m => m._mailType == Mail.MailType.SponsorOfferGood || m._mailType == Mail.MailType.SponsorOfferNotGood);

        string shown = HostGame.Run("open MailBox_Panel", "press EmailEntry#1 Pressed", "show MailDisplay_Panel");
        Assert.Contains(Utils.GetFormattedCurrency(offer._value3 * 52), shown);
        HostGame.Run("press MailDisplay_Panel OnAccept");

        Assert.Equal(9, club._financeController.GetSponsor(SponsorshipType.Partner2));
        Assert.Equal(offer._value3, club._financeController.GetSponsorshipRevenue(SponsorshipType.Partner2, false));
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorshipDealAgreed));
    }

    #endregion

    #region the rules

    [Fact]
    public void AWeeksFinancesMoveTheBalanceByTheWeeksNet()
    {
        Club club = NewGame();
        FinanceController finances = club._financeController;
        int balance = finances.Balance;
        finances.UpdateWeeklyFinances();
        Assert.Equal(balance + finances.GetLastWeekNet(), finances.Balance);
        Assert.Equal(finances.GetLastWeekIncome() - finances.GetLastWeekOutgoings(), finances.GetLastWeekNet());
        Assert.True(finances.GetLastWeekIncome() > 0);
    }

    [Fact]
    public void ABudgetIncreaseIsOfferedAfterTheEighthOfJuneAndRaisesTheTargetWhenAccepted()
    {
        Club club = NewGame();
        FinanceController finances = club._financeController;
        Assert.True(finances.CanIncreaseBudgets());
        DateManager.SetDate(new DateTime(2018, 7, 2));
        DataManager.Instance.CurrentUser.BudgetChangedRequested = 0;

        finances.RequestAllBudgetsIncrease();
        Assert.True(MailManager.DoesMailExist(Mail.MailType.AllBudgetsIncreaseRequest));
        Assert.False(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));

        int wageBudget = finances.GetTotalWageBudget();
        int expectedRank = club.ExpectedRank;
        finances.AcceptAllBudgetIncreaseRequest();
        Assert.True(finances.GetTotalWageBudget() > wageBudget);
        Assert.Equal(club.GetNextHighestExpectedRank(), club.ExpectedRank);
        Assert.NotEqual(expectedRank, club.ExpectedRank);

        // a second request in the same season is refused
        finances.RequestAllBudgetsIncrease();
        Assert.True(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));
    }

    [Fact]
    public void SeasonTargetsAreMetByPromotingAcademyPlayersAndNotLosingMoney()
    {
        Club club = NewGame();
        TargetsController targets = DataManager.Instance.CurrentUser.targets;
        targets.SetupSeasonTargets();
        Assert.Equal(2, targets.GetSubTargetCount());

        targets.GetSubTargetInfo(0, out _, out string wanted, out _, out bool achieved);
        Assert.Equal(Math.Max(1, club.YouthLevel / 2).ToString(), wanted);
        Assert.False(achieved);
        for (int i = 0; i < Math.Max(1, club.YouthLevel / 2); i++)
        {
            targets.OnHireYouthPlayer();
        }
        targets.GetSubTargetInfo(0, out _, out _, out _, out achieved);
        Assert.True(achieved);

        targets.GetSubTargetInfo(1, out _, out _, out _, out achieved);
        Assert.Equal(club._financeController.GetAnnualNet() >= 0, achieved);

        targets.OnLeaveJob();
        Assert.Equal(0, targets.GetSubTargetCount());
    }

    [Fact]
    public void ConstructionTakesItsDaysAndAnExpeditedJobFinishesSooner()
    {
        Assert.Equal(259 + 2 * 70, ConstructionController.GetDefaultJobDuration(ConstructionType.stadium, 2, false));
        Assert.Equal(2 * 42, ConstructionController.GetDefaultJobDuration(ConstructionType.trainingGround, 2, false));
        // seating: each extra step in one job saves two weeks
        Assert.Equal(21, ConstructionController.GetDefaultJobDuration(ConstructionType.seating, 2, false, 1, 1));
        Assert.Equal(28, ConstructionController.GetDefaultJobDuration(ConstructionType.seating, 3, false, 1, 2));

        Club club = NewGame();
        ConstructionJob normal = ConstructionController.BeginNewConstructionJob(club, ConstructionType.academy, (sbyte)(club.YouthLevel + 1), 0);
        ConstructionJob quick = ConstructionController.BeginNewConstructionJob(club, ConstructionType.facilities, (sbyte)(club.FacilitiesLevel + 1), 0);
        ConstructionController.ExpediteConstruction(club.ClubID, ConstructionType.facilities);
        int normalLeft = normal.GetRemainingJobDuration();
        int quickLeft = quick.GetRemainingJobDuration();
        ConstructionController.UpdateConstruction();
        Assert.Equal(normalLeft - 1, normal.GetRemainingJobDuration());
        Assert.True(quick.GetRemainingJobDuration() < quickLeft);
        Assert.True(quickLeft < ConstructionController.GetDefaultJobDuration(ConstructionType.facilities, club.FacilitiesLevel + 1, false));
    }

    [Fact]
    public void SponsorOffersFollowTheCommercialManagerAndTheBoardsExpectations()
    {
        Club club = NewGame();
        FinanceController finances = club._financeController;
        Staff commercial = club.GetStaffMember(StaffType.CommercialManager);
        float factor = 1f + Mathf.Clamp((commercial.Rating - club.GetClubRating()) * 2f, -25f, 25f) / 100f;
        Assert.Equal((int)(finances.GetBaseSponsorshipAmount(SponsorshipType.Partner3, false) * factor), finances.GetBaseAmountForNewContract(SponsorshipType.Partner3));

        // a final offer is signed at once at the base amount, until the next summer
        MailManager.ClearMail();
        finances.CreateSponsorOffer(SponsorshipType.Partner3, 7, 1, true, 0);
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorOfferFinal));
        Assert.Equal(7, finances.GetSponsor(SponsorshipType.Partner3));

        // otherwise the offer is good only when it beats the board's expectations
        MailManager.ClearMail();
        finances.CreateSponsorOffer(SponsorshipType.Partner2, 8, 3, false, 0);
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorOfferGood) != MailManager.DoesMailExist(Mail.MailType.SponsorOfferNotGood));
        Assert.Equal(finances.GetBaseAmountForNewContract(SponsorshipType.Partner2) * 1.15f, finances.GetBoardExpectations(SponsorshipType.Partner2), 1);
    }

    [Fact]
    public void JobsAreOpenUpToSixAboveTheManagersRatingAndOnlyInALeague()
    {
        NewGame();
        User user = DataManager.Instance.CurrentUser;
        float max = user.MaxRatedJobYouCanApplyFor();
        Assert.Equal(user.GetRating() + 6, max);
        foreach (Club club in DataManager.Instance.Clubs)
        {
            bool open = club.GetCurrentLeague() != null && (club.GetClubRating() <= max || club.GetClubRating() < 59);
            Assert.Equal(open, user.CanApplyForJob(club));
        }
    }

    #endregion
}
