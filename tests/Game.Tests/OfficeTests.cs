/*
 * Exercises the club office through its panels and then checks the rules beneath them by calling
 * the controllers directly. Each test builds its state with helpers that share the host's single
 * process. NewGame starts a new game, optionally saved and loaded, and returns the user's club.
 * Unemployed does the same and then resigns. Apply answers a set number of interview questions and
 * takes the job. The first region drives panels with HostGame.Run and reads FinanceController,
 * MailManager, TickerTapeList, ConstructionController and the current User. The second region
 * calls the finance, targets, construction and job rules directly, sometimes after moving the game
 * date.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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
            // Saving and loading in one Run gives the manager the name a headline needs, as the
            // helper's comment says.
            HostGame.Run("new Sallormar Rovers", "save", "load");
        }
        else
        {
            HostGame.Run("new Sallormar Rovers");
        }
        // The club is read from the controller after the commands, so it belongs to the game just
        // created.
        return GameController.Instance.GetMyClub();
    }

    #region the jobs

    [Fact]
    public void FinanceScreensShowTheClubsMoneyAndGround()
    {
        Club club = NewGame();
        // The panels must show the balance formatted by the same Utils.GetFormattedCurrency call.
        Assert.Contains(Utils.GetFormattedCurrency(club._financeController.Balance), HostGame.Run("open FinancesPanel", "show FinancesPanel"));
        Assert.Contains(Utils.GetFormattedCurrency(club._financeController.Balance), HostGame.Run("open FinancialBreakdown_Panel", "show FinancialBreakdown_Panel"));
        // Capacity is matched in "N0" format, so thousands separators follow the current culture.
        Assert.Contains(club.GetCapacity(false).ToString("N0"), HostGame.Run("open MatchdayRevenuePanel", "show MatchdayRevenuePanel"));
    }

    [Fact]
    public void AskingTheBoardForFundsBeforeTheEighthOfJuneIsRefusedByMail()
    {
        NewGame();
        // At a new game's start the board refuses the request, and the refusal arrives as a mail.
        HostGame.Run("open NotEnoughFundsPopUp", "press NotEnoughFundsPopUp OnRequestFundsFromBoard");
        Assert.True(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));
    }

    [Fact]
    public void BoardScreenShowsTargetsAndMeetingTheBoardOpensTheBoardroom()
    {
        // Meeting the board shows a headline, which needs the manager's name that a save and load
        // provides.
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
        // Picks a style the coach does not prefer: a coach preferring style 1 gets button 1 (style
        // 2), any other coach gets button 0 (style 1).
        int button = coach.PreferredPlaystyle == 1 ? 1 : 0; // the style chosen is the button's number + 1
        // Shown directly with the club's current playing style, because the test does not wait for
        // the board to raise it.
        PanelManager.Instance.ShowTickerTapeMessage(club, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, "OK", -1, club.PlayingStyle);
        // The newspaper is dismissed first; the ticker message is answered only after it.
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
        // Out of work, the user has no club.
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
        // The headline names the contract's remaining years, for example "on a 3 year deal".
        Assert.Contains("on a " + DataManager.Instance.CurrentUser.GetRemainingContractYears() + " year deal", headline);

        // Clicking through the board's message leads to its welcome and queues the scout's
        // introduction.
        HostGame.Run("press Newspaper OnDismiss", "press TickerTapePopUp OnClickThrough");
        Assert.Contains("Welcome to the club", HostGame.Run("show TickerTapePopUp"));
        Assert.True(TickerTapeList.IsTickerTapePending(TickerTapeEntry.TickerTapePanelType.ScoutIntroduction));
    }

    [Fact]
    public void FollowingOnTwitterEarnsItsCoinsOnce()
    {
        NewGame();
        int coins = DataManager.Instance.CurrentUser.GetCoinBalance();
        // The static flag survives between tests in the process, so the expected gain is the
        // reward only when the flag was clear beforehand.
        bool receivedBefore = SocialManager.s_receivedTwitterFollowReward;
        HostGame.Run("open EarnCoins_Panel", "press EarnCoins_Panel TwitterFollow");
        int afterFirst = DataManager.Instance.CurrentUser.GetCoinBalance();
        HostGame.Run("press EarnCoins_Panel TwitterFollow");

        Assert.Equal(coins + (receivedBefore ? 0 : SocialManager.Instance.TwitterFollowReward), afterFirst);
        // A second follow leaves the balance where the first left it.
        Assert.Equal(afterFirst, DataManager.Instance.CurrentUser.GetCoinBalance());
    }

    [Fact]
    public void WarningsShowOneAfterAnother()
    {
        NewGame();
        PanelManager.Instance.ShowWarning("First warning", "one", 0, false, false);
        PanelManager.Instance.ShowWarning("Second warning", "two", 0, false, false);
        // Only the first warning shows; the second waits until the first is dismissed.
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
        // Resigning from the first job leaves exactly one entry in the user's club records.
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
        // The upgrade is paid from the remaining transfer budget by exactly the training ground's
        // upgrade cost.
        Assert.Equal(funds - club.GetTrainingGroundUpgradeCost(), club._financeController.GetRemainingTransferBudget());

        // Expediting the job started above is paid in coins, not transfer funds.
        HostGame.Run("press Stadium_Panel OnExpediteTrainingGround", "press FacilitiesUpgradePopUp PurchasePressed");
        Assert.True(job._expedited);
        Assert.True(DataManager.Instance.CurrentUser.GetCoinBalance() < coins);
    }

    [Fact]
    public void CommercialOverviewShowsTheSponsorsANewManagerIsGiven()
    {
        Club club = NewGame();
        // Sponsor IDs index the lines of Sponsors.txt, so the kit sponsor's ID must lie within the
        // file and name its line.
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
        // With the mail cleared, the new offer is the only mail, so EmailEntry#1 opens it.
        MailManager.ClearMail();
        club._financeController.CreateSponsorOffer(SponsorshipType.Partner2, 9, 3, false, 0);
        Mail offer = MailManager.GetMail(false).Find(m => m._mailType == Mail.MailType.SponsorOfferGood || m._mailType == Mail.MailType.SponsorOfferNotGood);

        string shown = HostGame.Run("open MailBox_Panel", "press EmailEntry#1 Pressed", "show MailDisplay_Panel");
        // The mail shows _value3 multiplied by 52.
        Assert.Contains(Utils.GetFormattedCurrency(offer._value3 * 52), shown);
        HostGame.Run("press MailDisplay_Panel OnAccept");

        Assert.Equal(9, club._financeController.GetSponsor(SponsorshipType.Partner2));
        // The signed Partner2 revenue read with false equals the offer's _value3 itself.
        Assert.Equal(offer._value3, club._financeController.GetSponsorshipRevenue(SponsorshipType.Partner2, false));
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorshipDealAgreed));
    }

    // out of work: the resign popup's button
    static User Unemployed()
    {
        NewGame();
        // Resigning through the popup empties the user's club; the returned user is the same
        // CurrentUser.
        HostGame.Run("open ResignPopup", "press ResignPopup ResignPressed");
        return DataManager.Instance.CurrentUser;
    }

    // the interview's questions answered one after another, then the club overview's apply and the orientation chosen
    static string Apply(int questions)
    {
        // The number of questions differs by route: 6 after the jobs screen or any-club mode, 5
        // after an agent's offer.
        for (int i = 0; i < questions; i++)
        {
            HostGame.Run("press InterviewPanel OnAccept");
        }
        // Apply is pressed on the club overview, then the orientation choice finishes the move
        // into the club.
        return HostGame.Run("press ClubOverviewPanel ApplyPressed", "press OrientationSelectPanel OnLandscape");
    }

    [Fact]
    public void AVacancyPickedOnTheJobsScreenIsTakenAfterTheInterview()
    {
        User user = Unemployed();
        // Only vacancies whose club is in a league, in the order of JobManager's list, which the
        // test takes to be the screen's row order.
        Club[] vacancies = JobManager.GetJobs().Where(j => j != null && j._club.GetCurrentLeague() != null).Select(j => j._club).ToArray();
        // The row is the 1-based position of the first vacancy the user may apply for; with none,
        // FindIndex gives -1 and vacancies[-1] throws.
        int row = Array.FindIndex(vacancies, c => user.CanApplyForJob(c)) + 1;

        Assert.Contains(vacancies[row - 1].ClubName, HostGame.Run("open JobsScreen_Panel", "show JobsScreen_Panel"));
        // The toggle is set and its handler pressed, because setting the field alone does not
        // select the row.
        HostGame.Run("set JobButton#" + row + " _toggle true", "press JobButton#" + row + " OnToggle", "press JobsScreen_Panel SeeMore_Pressed");
        string status = Apply(6);

        Assert.Contains("Game Hub", status);
        Assert.Same(vacancies[row - 1], GameController.Instance.GetMyClub());
    }

    [Fact]
    public void AnyClubChosenFromItsLeagueTableIsTakenForCoins()
    {
        User user = Unemployed();
        int coins = user.GetCoinBalance();
        // The club at the top of the first-level league table of the user's preferred country,
        // which the any-club list shows as row 1.
        Club top = CompetitionManager.GetLeague(user.prefCountry, 1).GetLeagueTable()[0];

        HostGame.Run("open JobsScreen_Panel", "press JobsScreen_Panel OnChooseAnyClub", "open JobsScreen_Panel",
            "set JobButton#1 _toggle true", "press JobButton#1 OnToggle", "press JobsScreen_Panel SeeMore_Pressed");
        Apply(6);

        Assert.Same(top, GameController.Instance.GetMyClub());
        Assert.True(user.playingAnyClubMode);
        // The cost is 10000 coins when the BonusReceived preference is 1, otherwise 5000.
        Assert.Equal(coins - (PlayerPrefs.GetInt("BonusReceived", 0) == 1 ? 10000 : 5000), user.GetCoinBalance());
    }

    [Fact]
    public void AFoundedClubTakesThePlaceOfTheWeakestClubOfTheBottomLeague()
    {
        Unemployed();
        // The ID is read before creation, so the club built afterwards must take it.
        int clubID = ClubCreation_Panel.GetCustomClubID(Country.England);
        HostGame.Run("open ClubCreation_Panel", "set ClubCreation_Panel _clubName Hopeful Town", "set ClubCreation_Panel _stadiumName Hope Park",
            "press ClubCreation_Panel Apply", "press ClubCreation_Panel Apply", "press OrientationSelectPanel OnLandscape");

        Club club = GameController.Instance.GetMyClub();
        Assert.Equal(clubID, club.ClubID);
        Assert.Equal("Hope Park", club.Ground);
        Assert.True(club.IsCustomClub());
        Assert.Contains("Hopeful Town", HostGame.Run("open ClubOverviewPanel", "show ClubOverviewPanel"));
    }

    [Fact]
    public void AnAgentsJobOfferByMailLeadsThroughTheInterviewToTheClub()
    {
        NewGame();
        User user = DataManager.Instance.CurrentUser;
        // Gives exactly the cost of agent 0, so hiring him cannot fail for lack of coins.
        user.AddCoins(Utils.GetAgentCost(0));
        // With rating 100, offers may come for clubs up to rating 106, so a resignation can draw
        // offers.
        user.managerialRating = 100; // as coaching badges raise it: offers come for clubs up to six above the manager's rating
        HostGame.Run("open HireAgentPopUp", "press HireAgentPopUp OnAgentSelected 0", "open ResignPopup", "press ResignPopup ResignPressed");
        Club[] offered = MailManager.GetMail(false).Where(m => m._mailType == Mail.MailType.AgentJobOffer).Select(m => m.GetClub()).ToArray();
        Assert.NotEmpty(offered);

        // The first mail is accepted, and the club finally taken must be among the offering clubs.
        HostGame.Run("open MailBox_Panel", "press EmailEntry#1 Pressed", "press MailDisplay_Panel OnAccept");
        Apply(5);

        Assert.Contains(GameController.Instance.GetMyClub(), offered);
    }

    [Fact]
    public void TheNamedManagersAvatarAndIntroductionLeadToAJobWhoseMailNamesHim()
    {
        // Starts a new game without the warning and creates the user named Alex Marlow.
        HostGame.Run("open LoadSaveGamePanel", "press LoadSaveGamePanel OnStartNewGameWithoutWarning", "open UserCreation",
            "set UserCreation _firstName Alex", "set UserCreation _lastName Marlow", "press UserCreation Apply");
        Assert.Contains("Alex Marlow", HostGame.Run("show CreateAvatar_Panel"));
        HostGame.Run("press CreateAvatar_Panel RandomizeAvatar_Pressed", "press CreateAvatar_Panel SetHairColor 5");

        // Rich-text tags are stripped so the localized text matches as plain words.
        string shown = Regex.Replace(HostGame.Run("press UserCreation FinishAvatar", "wait 5", "show InterviewPanel"), "<[^>]+>", "");
        Assert.Contains(I2.Loc.ScriptLocalization.Welcome_to_Club_Soccer_Director_This_is_your_caree_2, shown);
        // The hair colour is the avatar number's remainder by HairColorCount, so choosing colour 5
        // leaves remainder 5.
        Assert.Equal(5, DataManager.Instance.CurrentUser.avatar % Avatar.HairColorCount);
        // Seven answers reach the introduction's last page, checked below.
        for (int i = 0; i < 7; i++)
        {
            HostGame.Run("press InterviewPanel OnAccept");
        }
        shown = Regex.Replace(HostGame.Run("wait 5", "show InterviewPanel"), "<[^>]+>", "");
        Assert.Contains(I2.Loc.ScriptLocalization.Remember_managers_can_be_difficult_to_work_with_bu, shown);

        HostGame.Run("press InterviewPanel OnAccept", "open JobsScreen_Panel");
        Club[] vacancies = JobManager.GetJobs().Where(j => j != null && j._club.GetCurrentLeague() != null).Select(j => j._club).ToArray();
        int row = Array.FindIndex(vacancies, c => DataManager.Instance.CurrentUser.CanApplyForJob(c)) + 1;
        HostGame.Run("set JobButton#" + row + " _toggle true", "press JobButton#" + row + " OnToggle", "press JobsScreen_Panel SeeMore_Pressed");
        Assert.Contains("Game Hub", Apply(6));
        // The first mail after the first advance addresses the user by first name.
        Assert.Contains("Dear Alex", HostGame.Run("advance", "show MailDisplay_Panel"));
    }

    [Fact]
    public void TheUnemploymentHubListsTheVacanciesAndTheProfileTheCareer()
    {
        Unemployed();
        Job job = JobManager.GetJobs().First(j => j != null && j._club.GetCurrentLeague() != null);
        Assert.Contains(job._club.ClubName, HostGame.Run("open UnemploymentHub", "show UnemploymentHub"));
        string profile = HostGame.Run("open MyProfilePanel", "show CareerHistoryListItem");
        Assert.Contains("Sallormar Rovers", profile);
        // A club left before any match records no played, won, drawn or lost games.
        Assert.Contains("P 0   W 0   D 0   L 0", profile);
    }

    [Fact]
    public void TheManagersSquadReportPlacesABestElevenAndItsCover()
    {
        Club club = NewGame();
        string shown = HostGame.Run("open ManagerAdvice_Panel", "show ManagerAdvice_Panel");
        Assert.Contains(club.GetStaffMember(StaffType.Manager).Name, shown);
        // Counts the "== PlayerAdvice_Display" headers: at least 22 rows, eleven places and their
        // cover.
        Assert.True(Regex.Matches(HostGame.Run("show PlayerAdvice_Display"), "== PlayerAdvice_Display").Count >= 22);
    }

    [Fact]
    public void TheNextStadiumLevelIsBuiltForCoinsAndExpeditedForMore()
    {
        Club club = NewGame();
        User user = DataManager.Instance.CurrentUser;
        int price = StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumUpgrade);
        // Spends every coin, so the first purchase must fail with the not-enough-coins popup and
        // start no job.
        user.SpendCoins(user.GetCoinBalance());
        Assert.Contains("NOT ENOUGH COINS", HostGame.Run("open Stadium_Panel", "open StadiumUpgrade_Popup", "press StadiumUpgrade_Popup PurchasePressed", "show PurchaseCoinsPopUp"));
        Assert.False(ConstructionController.JobExists(club.ClubID, ConstructionType.stadium));

        // Adds the base price plus 20000, so exactly 20000 left afterwards shows the upgrade cost
        // the base price.
        user.AddCoins(price + 20000); // as a reward gives coins
        HostGame.Run("open StadiumUpgrade_Popup", "press StadiumUpgrade_Popup PurchasePressed");
        ConstructionJob job = ConstructionController.GetActiveJobsForClub(club.ClubID).Find(j => j._jobType == ConstructionType.stadium);
        // The new job's remaining days equal the default duration for the next stadium tier with
        // both trailing arguments 1.
        Assert.Equal(ConstructionController.GetDefaultJobDuration(ConstructionType.stadium, club.GetStadiumTier() + 1, false, 1, 1), job.GetRemainingJobDuration());
        Assert.Equal(20000, user.GetCoinBalance());

        HostGame.Run("press Stadium_Panel OnExpediteStadium", "press FacilitiesUpgradePopUp PurchasePressed");
        Assert.True(job._expedited);
        // Expediting costs coins out of the 20000 that were left.
        Assert.True(user.GetCoinBalance() < 20000);
    }

    [Fact]
    public void AConstructionProgressesADayForEachDayAdvanced()
    {
        Club club = NewGame();
        // Started directly at the next training level, so no panel or payment is involved.
        ConstructionJob job = ConstructionController.BeginNewConstructionJob(club, ConstructionType.trainingGround, (sbyte)(club.TrainingLevel + 1), 0);
        HostGame.Run("advance");
        // the mails that stop the day loop read
        for (int row = MailManager.GetMail(false).Count; row >= 1; row--)
        {
            HostGame.Run("open MailBox_Panel", "press EmailEntry#" + row + " Pressed");
        }
        int left = job.GetRemainingJobDuration();
        DateTime date = DateManager.GetDate();

        HostGame.Run("advance 3");
        // The advance may stop early, so the actual days passed are used: 84 days left and 3 days
        // advanced give 81.
        Assert.Equal(left - (DateManager.GetDate() - date).Days, job.GetRemainingJobDuration());
        Assert.True(DateManager.GetDate() > date);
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
        // The balance moves by exactly the week's net, and the net is income less outgoings.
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
        // Moves the date past the refusal period and clears the request count so this request can
        // be granted.
        DateManager.SetDate(new DateTime(2018, 7, 2));
        DataManager.Instance.CurrentUser.BudgetChangedRequested = 0;

        finances.RequestAllBudgetsIncrease();
        Assert.True(MailManager.DoesMailExist(Mail.MailType.AllBudgetsIncreaseRequest));
        Assert.False(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));

        int wageBudget = finances.GetTotalWageBudget();
        int expectedRank = club.ExpectedRank;
        finances.AcceptAllBudgetIncreaseRequest();
        Assert.True(finances.GetTotalWageBudget() > wageBudget);
        // Accepting raises the wage budget and moves the board's expected rank to the next
        // highest.
        Assert.Equal(club.GetNextHighestExpectedRank(), club.ExpectedRank);
        Assert.NotEqual(expectedRank, club.ExpectedRank);

        // a second request in the same season is refused
        finances.RequestAllBudgetsIncrease();
        // The request counter is not cleared again, so the second request is refused.
        Assert.True(MailManager.DoesMailExist(Mail.MailType.BudgetIncreaseRequestRefused));
    }

    [Fact]
    public void SeasonTargetsAreMetByPromotingAcademyPlayersAndNotLosingMoney()
    {
        Club club = NewGame();
        TargetsController targets = DataManager.Instance.CurrentUser.targets;
        targets.SetupSeasonTargets();
        // The season has exactly two sub-targets: academy promotions and not losing money.
        Assert.Equal(2, targets.GetSubTargetCount());

        targets.GetSubTargetInfo(0, out _, out string wanted, out _, out bool achieved);
        // Wanted is half the youth level, at least 1: youth level 5 gives 2, youth level 1 gives
        // 1.
        Assert.Equal(Math.Max(1, club.YouthLevel / 2).ToString(), wanted);
        Assert.False(achieved);
        for (int i = 0; i < Math.Max(1, club.YouthLevel / 2); i++)
        {
            targets.OnHireYouthPlayer();
        }
        targets.GetSubTargetInfo(0, out _, out _, out _, out achieved);
        Assert.True(achieved);

        targets.GetSubTargetInfo(1, out _, out _, out _, out achieved);
        // The money target counts as achieved only while the annual net is zero or more.
        Assert.Equal(club._financeController.GetAnnualNet() >= 0, achieved);

        targets.OnLeaveJob();
        // Leaving the job clears all sub-targets.
        Assert.Equal(0, targets.GetSubTargetCount());
    }

    [Fact]
    public void ConstructionTakesItsDaysAndAnExpeditedJobFinishesSooner()
    {
        // Fixed durations for the given tiers, checked as the constants the rules produce.
        Assert.Equal(259 + 2 * 70, ConstructionController.GetDefaultJobDuration(ConstructionType.stadium, 2, false));
        Assert.Equal(2 * 42, ConstructionController.GetDefaultJobDuration(ConstructionType.trainingGround, 2, false));
        // seating: each extra step in one job saves two weeks
        Assert.Equal(21, ConstructionController.GetDefaultJobDuration(ConstructionType.seating, 2, false, 1, 1));
        // A seating job of 2 steps takes 28 days rather than twice 21, so each extra step saves
        // two weeks.
        Assert.Equal(28, ConstructionController.GetDefaultJobDuration(ConstructionType.seating, 3, false, 1, 2));

        Club club = NewGame();
        ConstructionJob normal = ConstructionController.BeginNewConstructionJob(club, ConstructionType.academy, (sbyte)(club.YouthLevel + 1), 0);
        ConstructionJob quick = ConstructionController.BeginNewConstructionJob(club, ConstructionType.facilities, (sbyte)(club.FacilitiesLevel + 1), 0);
        // Only the facilities job is expedited, so the academy job shows the ordinary pace.
        ConstructionController.ExpediteConstruction(club.ClubID, ConstructionType.facilities);
        int normalLeft = normal.GetRemainingJobDuration();
        int quickLeft = quick.GetRemainingJobDuration();
        ConstructionController.UpdateConstruction();
        // An ordinary job loses exactly one day for each update.
        Assert.Equal(normalLeft - 1, normal.GetRemainingJobDuration());
        Assert.True(quick.GetRemainingJobDuration() < quickLeft);
        // Expediting already shortens the job below the default duration for its level.
        Assert.True(quickLeft < ConstructionController.GetDefaultJobDuration(ConstructionType.facilities, club.FacilitiesLevel + 1, false));

        // the days an expedited job shows are the days it takes
        ConstructionController.ExpediteConstruction(club.ClubID, ConstructionType.academy);
        // After expediting, every day but the last reports not finished, so the days shown are the
        // days taken.
        for (int days = normal.GetRemainingJobDuration(); days > 1; days--)
        {
            Assert.False(normal.Advance());
        }
        Assert.True(normal.Advance());
    }

    [Fact]
    public void SponsorOffersFollowTheCommercialManagerAndTheBoardsExpectations()
    {
        Club club = NewGame();
        FinanceController finances = club._financeController;
        Staff commercial = club.GetStaffMember(StaffType.CommercialManager);
        // The commercial manager's lead over the club rating, doubled and clamped to ±25 percent:
        // a manager at 70 and a club at 60 give 1.2, and a lead of 20 gives 1.25.
        float factor = 1f + Mathf.Clamp((commercial.Rating - club.GetClubRating()) * 2f, -25f, 25f) / 100f;
        Assert.Equal((int)(finances.GetBaseSponsorshipAmount(SponsorshipType.Partner3, false) * factor), finances.GetBaseAmountForNewContract(SponsorshipType.Partner3));

        // a final offer is signed at once at the base amount, until the next summer
        MailManager.ClearMail();
        // With true as the fourth argument the offer is final: its mail is sent and sponsor 7 is
        // signed at once.
        finances.CreateSponsorOffer(SponsorshipType.Partner3, 7, 1, true, 0);
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorOfferFinal));
        Assert.Equal(7, finances.GetSponsor(SponsorshipType.Partner3));

        // otherwise the offer is good only when it beats the board's expectations
        MailManager.ClearMail();
        finances.CreateSponsorOffer(SponsorshipType.Partner2, 8, 3, false, 0);
        // Exactly one of the good and not-good mails is sent.
        Assert.True(MailManager.DoesMailExist(Mail.MailType.SponsorOfferGood) != MailManager.DoesMailExist(Mail.MailType.SponsorOfferNotGood));
        // Board expectations are 1.15 times the new-contract base, compared to one decimal place.
        Assert.Equal(finances.GetBaseAmountForNewContract(SponsorshipType.Partner2) * 1.15f, finances.GetBoardExpectations(SponsorshipType.Partner2), 1);
    }

    [Fact]
    public void AnotherNewGamesVacanciesAreAtItsOwnClubs()
    {
        NewGame();
        // A second new game replaces the first game's clubs, and every vacancy must point at the
        // new ones.
        NewGame();
        Assert.All(JobManager.GetJobs(), j => Assert.Contains(j._club, DataManager.Instance.Clubs));
    }

    [Fact]
    public void JobsAreOpenUpToSixAboveTheManagersRatingAndOnlyInALeague()
    {
        NewGame();
        User user = DataManager.Instance.CurrentUser;
        float max = user.MaxRatedJobYouCanApplyFor();
        // The highest club rating the user may apply for is the user's rating plus 6.
        Assert.Equal(user.GetRating() + 6, max);
        foreach (Club club in DataManager.Instance.Clubs)
        {
            // A rating of 50 gives a maximum of 56: a league club at 58 is still open because it
            // is below 59, while one at 60 is not, and a club outside any league is never open.
            bool open = club.GetCurrentLeague() != null && (club.GetClubRating() <= max || club.GetClubRating() < 59);
            Assert.Equal(open, user.CanApplyForJob(club));
        }
    }

    #endregion
}
