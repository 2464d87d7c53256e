/*
 * Drives the game's staff and youth-academy features through HostGame.Run command strings, then
 * checks the model objects behind the screens. A command opens a panel, sets one of its fields,
 * presses a handler or returns a screen's text. Each test first runs "new Sallormar Rovers", so it
 * relies on that club's starting staff, ratings and prospects. The helpers chain into flows:
 * Search fills the staff filter and runs it, and FirstRow maps the first list row back to a Staff
 * by name. Pressing that row and the approach button then leads either to the terms pop-up, which
 * AgreeTerms handles, or to the compensation pop-up. Most assertions compare wages, budgets,
 * coins, mail or youth lists read before and after the flow.
 */
using System.Linq;
using Xunit;

// Staff from the host: the staff market, hiring, sacking, approaches with compensation; and the youth academy.
public class StaffTests
{
    /// <summary>
    /// Read anew on every use, so after a new game it gives the current club rather than one
    /// captured earlier.
    /// </summary>
    static Club MyClub => GameController.Instance.GetMyClub();

    /// <summary>
    /// Gets the live panel from the host's screen registry so tests can read or set its fields
    /// directly; the cast throws InvalidCastException if the registry returns another type.
    /// </summary>
    static T Screen<T>() where T : BasePanel => (T)Host.Screens.GetScreen(typeof(T));

    /// <summary>
    /// Keeps only the digits of a displayed amount and parses them, so "£12,500" gives 12500 and
    /// "1.5M" gives 15. A string with no digits makes int.Parse throw FormatException.
    /// </summary>
    static int Money(string shown) => int.Parse(new string(shown.Where(char.IsDigit).ToArray()));

    // the staff market refined by role (the filter's order: Manager .. U23 Manager) and contract (0 all, 1 under contract, 2 free)
    static string Search(int role, int contract, bool interestedOnly)
    {
        // The interest flag is inverted: interestedOnly true writes 0 to _interestedInClub. The
        // commands run in order, so the filter panel is open before its fields are set and the
        // search is pressed.
        return HostGame.Run("open StaffTransferMarket_Panel", "open StaffTransferFilter_Panel", "set StaffTransferFilter_Panel _staffPosition " + role,
            "set StaffTransferFilter_Panel _contractStatus " + contract, "set StaffTransferFilter_Panel _interestedInClub " + (interestedOnly ? 0 : 1),
            "press StaffTransferFilter_Panel UpdateSearch_Pressed");
    }

    // the staff member in the market's first row
    static Staff FirstRow()
    {
        string name = HostGame.Run("show StaffTransferMarket_ListItem").Split('\n')[1].Trim();
        return DataManager.Instance.Staff.First(s => s.Name == name);
    }

    // personal terms: the user raises the wage to the agent's demand, then submits
    static void AgreeTerms(Staff staff)
    {
        // Only the agent's demand is used as the target wage; the minimum is not checked.
        staff.GetNewMinimumAndAgentDemands(MyClub, out int least, out int demand);
        StaffRenewContractPopUp popup = Screen<StaffRenewContractPopUp>();
        // Money re-reads the pop-up's text on each pass. The 20-press cap means the loop cannot
        // hang, but a demand more than 20 steps away is submitted below it.
        for (int i = 0; i < 20 && Money(popup.wageOffer.text) < demand; i++)
        {
            HostGame.Run("press StaffRenewContractPopUp IncreaseWage");
        }
        HostGame.Run("press StaffRenewContractPopUp OnAccept");
    }

    // the own staff card of that role (the scene has one card per role), then its "terminate" and the pop-up's accept
    static void Sack(StaffType role)
    {
        HostGame.Run("open StaffDataCard");
        // Set after opening and before the terminate press, so the press acts on the given role
        // rather than the one the card last showed.
        Screen<StaffDataCard>()._staffType = role;
        HostGame.Run("press StaffDataCard OnClickTerminateContract", "press StaffTerminateContractPopUp OnAccept");
    }

    [Fact]
    public void TheStaffMarketIsSearchedByRoleAndContract()
    {
        HostGame.Run("new Sallormar Rovers");
        // Role 2 with contract 2 and all clubs included; the checks below confirm that index 2
        // gives StaffType.Coach and that free means no club.
        Search(2, 2, false);
        var found = StaffTransferMarket.GetAvailableStaff(StaffTransferMarket_Panel._filter);
        Assert.NotEmpty(found);
        Assert.All(found, s => { Assert.Equal(StaffType.Coach, s.Position); Assert.Null(s.GetClub()); });
        // The list shows the Coach role as "Head Coach".
        Assert.Contains("Head Coach", HostGame.Run("show StaffTransferMarket_ListItem"));
    }

    [Fact]
    public void AFreeAgentIsHiredIntoAnEmptyRoleOnTheAgreedWage()
    {
        HostGame.Run("new Sallormar Rovers");
        // Precondition: the starting club has no academy manager, so the hire fills an empty role
        // and gets no refusal warning.
        Assert.Null(MyClub.GetStaffMember(StaffType.AcademyManager));
        int wages = MyClub._staffController.GetTotalStaffWage();
        int agentCosts = MyClub._financeController._twAgentCosts;

        Search(4, 2, true);
        // Read before the presses, so the same Staff object can be compared once he is signed.
        Staff hired = FirstRow();
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        AgreeTerms(hired);

        Assert.Same(hired, MyClub.GetStaffMember(StaffType.AcademyManager));
        Assert.Same(MyClub, hired.GetClub());
        // The club's total staff wage rises by exactly the new contract's wage.
        Assert.Equal(wages + hired.Wage, MyClub._staffController.GetTotalStaffWage());
        // his agent's fee, once
        Assert.Equal(agentCosts + MyClub._financeController.GetAgentFee(hired.Wage, hired.GetContractExpiryYear() - DateManager.GetDate().Year), MyClub._financeController._twAgentCosts);
    }

    [Fact]
    public void AnApproachForAFilledRoleIsRefusedUntilTheHolderGoes()
    {
        HostGame.Run("new Sallormar Rovers");
        // Free coaches are searched while the club still has its head coach, so the approach is
        // expected to raise the warning.
        Search(2, 2, false);
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        Assert.Contains("release your current Head Coach", HostGame.Run("show WarningsPopUp"));
    }

    [Fact]
    public void SackingTheManagerPaysHisSeveranceAndEmptiesTheRole()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff manager = MyClub.GetStaffMember(StaffType.Manager);
        // Both baselines are taken before the sack, while the manager is still on the club.
        int severance = MyClub._staffController.GetDefaultSeverence(manager);
        int budget = MyClub._financeController.GetRemainingTransferBudget(true);

        Sack(StaffType.Manager);

        Assert.Null(manager.GetClub());
        // Either an empty role or an entry whose StaffID is -1 counts as the role being empty.
        Assert.True(MyClub.GetStaffMember(StaffType.Manager) == null || MyClub.GetStaffMember(StaffType.Manager).StaffID == -1);
        // The severance comes out of the remaining transfer budget, read with the same true
        // argument.
        Assert.Equal(budget - severance, MyClub._financeController.GetRemainingTransferBudget(true));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.TerminateContractAgreed && m.GetStaff() == manager);
    }

    [Fact]
    public void TheBoardWillNotSackSomeoneRatedTwoAboveTheManager()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff coach = MyClub.GetStaffMember(StaffType.Coach);
        // The test relies on the starting coach being rated at least two above the manager, and
        // fails here rather than at the sack if the starting data changes.
        Assert.True(coach.Rating >= MyClub.GetStaffMember(StaffType.Manager).Rating + 2);

        Sack(StaffType.Coach);

        // The board's refusal leaves the coach in his role.
        Assert.Same(coach, MyClub.GetStaffMember(StaffType.Coach));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.TerminateContractBoardRefusal1 && m.GetStaff() == coach);
    }

    [Fact]
    public void AnotherClubsManagerIsApproachedAndTheCompensationAgreed()
    {
        HostGame.Run("new Sallormar Rovers");
        // The manager is sacked first so the Manager role is empty and the approach is not refused
        // as in the filled-role test.
        Sack(StaffType.Manager);
        // Role 0 (Manager) with contract 1, so only staff under contract at other clubs are
        // listed.
        Search(0, 1, true);
        Staff target = FirstRow();
        // For someone under contract, the approach opens the compensation pop-up instead of the
        // terms pop-up.
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach", "press StaffAgreeCompensationPopUp OnAccept");

        Assert.True(StaffTransferMarket.HasHadBidAccepted(target));
        // The recorded bid equals his compensation value as computed for our club.
        Assert.Equal(target.GetCompensationValue(MyClub), StaffTransferMarket.GetLastPlayerBidAmount(target));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.StaffOfferAccepted && m.GetStaff() == target);
    }

    [Fact]
    public void OnceHisClubAgreesTheCompensationApproachingAgainSignsHimOnTerms()
    {
        HostGame.Run("new Sallormar Rovers");
        Sack(StaffType.Manager);
        // Taken after the sack, so the later check counts only the new manager's wage.
        int wages = MyClub._staffController.GetTotalStaffWage();
        Search(0, 1, true);
        // the lowest rated first, whom his club lets go (one rated above the club's rating + 10 is refused)
        HostGame.Run("open StaffTransferFilter_Panel", "set StaffTransferFilter_Panel _sortValues 1", "press StaffTransferFilter_Panel UpdateSearch_Pressed");
        Staff target = FirstRow();
        Club oldClub = target.GetClub();
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach", "press StaffAgreeCompensationPopUp OnAccept");
        // Both are read after the compensation is agreed but before the signing, so the income
        // check below shows the fee arrives only when he signs.
        int fee = StaffTransferMarket.GetLastPlayerBidAmount(target);
        int received = oldClub._financeController._twTransferFeesIncome;
        // a second bid for the role is still refused
        Assert.Contains("already made an offer for a Manager", HostGame.Run("press StaffTransferMarket_ListItem#2 Pressed", "press StaffSearchDataCard OnMakeApproach", "show WarningsPopUp"));

        // A second approach to the same man, whose club has now agreed, opens the terms pop-up.
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        AgreeTerms(target);

        Assert.Same(MyClub, target.GetClub());
        Assert.Same(target, MyClub.GetStaffMember(StaffType.Manager));
        Assert.Equal(received + fee, oldClub._financeController._twTransferFeesIncome);
        Assert.Equal(wages + target.Wage, MyClub._staffController.GetTotalStaffWage());
    }

    // youth academy

    [Fact]
    public void ANewJobBringsThreeProspectsAndOneIsPromoted()
    {
        HostGame.Run("new Sallormar Rovers");
        // _youthPlayers keeps empty slots as nulls, so only the filled ones are counted; a new job
        // starts with three.
        Player[] prospects = YouthManager._youthPlayers.Where(p => p != null).ToArray();
        Assert.Equal(3, prospects.Length);
        Assert.All(prospects, p => Assert.Equal(-10, p.ClubID));
        // The academy panel's list shows the first prospect by name.
        Assert.Contains(prospects[0].PlayerName, HostGame.Run("open AcademyManager_Panel", "show ProspectListEntry"));

        // Renewing a prospect's contract from his info panel promotes him into the squad.
        HostGame.Run("press ProspectListEntry#1 Pressed", "press PlayerInfo_Panel OnClickRenewContract");

        Assert.Same(MyClub, prospects[0].GetClub());
        Assert.Contains(prospects[0], MyClub._squadController.GetPlayers());
        // Promotion removes him from the academy list as well as adding him to the squad.
        Assert.DoesNotContain(prospects[0], YouthManager._youthPlayers);
    }

    [Fact]
    public void AnIntakeAddsOneProspectAndAFullAcademyKeepsTen()
    {
        HostGame.Run("new Sallormar Rovers");
        // One intake takes three prospects to four; eight more would make twelve, but the count
        // stays at ten.
        YouthManager.GenerateNewYouth(false);
        Assert.Equal(4, YouthManager._youthPlayers.Count(p => p != null));
        for (int i = 0; i < 8; i++)
        {
            YouthManager.GenerateNewYouth(false);
        }
        Assert.Equal(10, YouthManager._youthPlayers.Count(p => p != null));
        // Assert.All runs over every slot, nulls included, so this also requires that no slot is
        // left empty.
        Assert.All(YouthManager._youthPlayers, p => Assert.Equal(-10, p.ClubID));
    }

    // a staff card's list of players (the scene keeps these parts on the staff cards, shown with them)
    static string[] Listed<T>(StaffType role) where T : StaffDataCardExtraBase
    {
        UnityEngine.GameObject go = new UnityEngine.GameObject(typeof(T).Name, typeof(UnityEngine.RectTransform));
        // The object is inactive while the part is added, so its Awake and OnEnable wait until
        // _staffType is set and Host.Screens.Fill has run.
        go.SetActive(false);
        T part = go.AddComponent<T>();
        part._staffType = role;
        Host.Screens.Fill(part);
        go.SetActive(true);
        // GetComponentsInChildren skips inactive children by default, so only the rows actually
        // shown are returned.
        return go.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void TheScoutsAndTheAcademyManagersCardsListTheirPlayers()
    {
        HostGame.Run("new Sallormar Rovers");
        // Two players of other clubs, in data order; the indexing below throws if fewer than two
        // exist.
        Player[] others = DataManager.Instance.Players.Where(p => p.GetClub() != null && p.GetClub() != MyClub).Take(2).ToArray();
        TransferMarket.AddShortlistedPlayer(others[0], StaffType.Scout); // as a finished scout search does
        TransferMarket.AddShortlistedPlayer(others[1], StaffType.Max);   // the user's own pick
        // An injured player of our own, used to check that neither list includes him.
        MyClub._squadController.GetPlayers()[3].InjurePlayer(5);

        string[] scouted = Listed<StaffDataCardScoutedPlayers>(StaffType.Scout);
        Assert.Contains(others[0].PlayerName, scouted);
        // Only the Scout shortlist is listed; the user's own pick under StaffType.Max is left out.
        Assert.DoesNotContain(others[1].PlayerName, scouted);
        Assert.DoesNotContain(MyClub._squadController.GetPlayers()[3].PlayerName, scouted);

        string[] youth = Listed<StaffDataCardYouthPlayers>(StaffType.AcademyManager);
        // Every filled academy slot must appear by name on the academy manager's card.
        Assert.All(YouthManager._youthPlayers.Where(p => p != null), p => Assert.Contains(p.PlayerName, youth));
        Assert.DoesNotContain(MyClub._squadController.GetPlayers()[3].PlayerName, youth);
    }

    // the own staff card of that role
    static void Card(StaffType role)
    {
        // Same as Sack up to the terminate press: it opens the card and points it at the role.
        HostGame.Run("open StaffDataCard");
        Screen<StaffDataCard>()._staffType = role;
    }

    [Fact]
    public void AnotherClubIsGrantedAnApproachForOurCoachAndPaysHisCompensation()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff coach = MyClub.GetStaffMember(StaffType.Coach);
        // The first club in our country with a higher club rating than ours; First throws if there
        // is none.
        Club buyer = DataManager.Instance.Clubs.First(c => c != MyClub && c.Country == MyClub.Country && c.GetClubRating() > MyClub.GetClubRating());
        int fee = coach.GetCompensationValue(buyer);
        // the approach as StaffTransferMarket.ProcessSearches sends it when the club's search lands on our coach
        MailManager.AddMail(Mail.MailType.StaffApproachRequest, Mail.GetManagerAtClubAddressLine(buyer), 14, 0, -1, null, coach, buyer, fee, null, StaffController.GetWageEstimateForClub(coach, buyer));
        // Single also asserts that exactly one approach request exists.
        Mail approach = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.StaffApproachRequest);
        int budget = MyClub._financeController.TransferBudget;

        HostGame.Run("open MailBox_Panel");
        // The row is the mail's 1-based position among active EmailEntry objects; if no entry
        // holds the mail, FindIndex gives -1 and the row becomes 0.
        int row = UnityEngine.Object.FindObjectsOfType<EmailEntry>().Where(e => e.gameObject.activeInHierarchy).ToList().FindIndex(e => e.GetMail() == approach) + 1;
        HostGame.Run("press EmailEntry#" + row + " Pressed", "press MailDisplay_Panel OnAccept");

        Assert.Same(buyer, coach.GetClub());
        // Only a rise in the budget is checked, not that it rose by the fee.
        Assert.True(MyClub._financeController.TransferBudget > budget);
    }

    [Fact]
    public void ATrainingCourseIsPaidInCoinsAndTheCourseRuns()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff physio = MyClub.GetStaffMember(StaffType.Physiotherapist);
        User me = DataManager.Instance.CurrentUser;
        int coins = me.GetCoinBalance();
        Card(StaffType.Physiotherapist);
        HostGame.Run("press StaffDataCard OnClickTraining");
        // The pop-up names the physio's next qualification.
        Assert.Contains(Staff.GetNextQualification(physio), HostGame.Run("show StaffTrainingPopUp"));
        HostGame.Run("press StaffTrainingPopUp PurchasePressed");

        Assert.Equal(coins - StoreManager.GetStaffTrainingPrice(physio), me.GetCoinBalance());
        // The course shows as in progress on the ticker tape.
        Assert.True(TickerTapeList.IsStaffTrainingInProgress(physio));
    }

    [Fact]
    public void ThePhysiosRehabHalvesAnInjuredPlayersTimeOut()
    {
        HostGame.Run("new Sallormar Rovers");
        Player injured = MyClub._squadController.GetPlayers()[3];
        injured.InjurePlayer(5);
        // The estimate is read after the injury and before the rehab is bought.
        int days = injured.GetEstimatedDaysLeftUntilRecovery();
        int coins = DataManager.Instance.CurrentUser.GetCoinBalance();
        // the physio card's row of the injured player (InjuredPlayerBtn.OnClick)
        HostGame.Run("open PhysioPopUp");
        Screen<PhysioPopUp>().ShowInjuredPlayer(injured);
        HostGame.Run("press PhysioPopUp PurchasePressed");

        // Integer division: an estimate of 7 days must become 3.
        Assert.Equal(days / 2, injured.GetEstimatedDaysLeftUntilRecovery());
        Assert.Equal(coins - StoreManager.GetPlayerRehabPrice(injured), DataManager.Instance.CurrentUser.GetCoinBalance());
    }

    [Fact]
    public void TheManagerIsToldHowToPlay()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff manager = MyClub.GetStaffMember(StaffType.Manager);
        // The test relies on the starting manager's Personality being at most 3.
        Assert.True(manager.Personality <= 3);
        Card(StaffType.Manager);
        // The in-possession mentality of 2 lands in manager.Mentality and the out-of-possession
        // value of 0 in manager.Tactic.
        HostGame.Run("press StaffDataCard OnClickForceTactics", "set ForceTacticsPopUp inPosMentality 2", "set ForceTacticsPopUp outPosMentality 0", "press ForceTacticsPopUp OnAccept");

        Assert.Equal(2, manager.Mentality);
        Assert.Equal(0, manager.Tactic);
        // The manager's agreement waits on the ticker tape.
        Assert.True(TickerTapeList.IsTickerTapePending(TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsAgree));
    }

    [Fact]
    public void ACareerAgentIsHiredForCoins()
    {
        HostGame.Run("new Sallormar Rovers");
        User me = DataManager.Instance.CurrentUser;
        int coins = me.GetCoinBalance();
        HostGame.Run("open HireAgentPopUp", "press HireAgentPopUp OnAgentSelected 1");
        Assert.Equal(1, me.GetAgent());
        // The coins drop by the cost of agent 1.
        Assert.Equal(coins - Utils.GetAgentCost(1), me.GetCoinBalance());
    }

    [Fact]
    public void TalkingToTheManagerHeIsAskedToPlayYourStyle()
    {
        HostGame.Run("new Sallormar Rovers", "press Newspaper OnDismiss");
        // The ticker is cleared so the pop-up read later holds only the talk's messages.
        TickerTapeList.ClearAllMessages();
        Staff manager = MyClub.GetStaffMember(StaffType.Manager);
        // The formula gives a style different from the manager's: 1 becomes 2, 3 becomes 4 and 4
        // becomes 1.
        DataManager.Instance.CurrentUser.PreferredPlaystyle = (sbyte)(manager.PreferredPlaystyle % 4 + 1);
        Card(StaffType.Manager);
        HostGame.Run("press StaffDataCard OnClickTalkToManager", "open HomeScreen_Panel", "press Newspaper OnDismiss", "open HomeScreen_Panel");
        Assert.Contains("talk to the manager about", HostGame.Run("press TickerTapePopUp OnClickThrough", "show TickerTapePopUp"));
        // The first message asks about the talk; accepting option 1 brings the manager's reply
        // that he will play that style.
        Assert.Contains("I will play", HostGame.Run("press TickerTapePopUp OnAccept 1", "press TickerTapePopUp OnClickThrough", "show TickerTapePopUp"));

        HostGame.Run("press TickerTapePopUp OnAccept 1");
        // Accepting his reply sets the flag to 1.
        Assert.Equal(1, DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle);
    }

    [Fact]
    public void AHiredU23ManagerRecommendsAYoungPlayerWhoseCardTheMailOpens()
    {
        HostGame.Run("new Sallormar Rovers");
        // Role 9 is the U23 Manager, the last in the filter's order, searched among free agents
        // interested in the club.
        Search(9, 2, true);
        Staff u23 = FirstRow();
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        AgreeTerms(u23);
        // Seeding Unity's random generator makes the recommended player the same on every run.
        UnityEngine.Random.InitState(1);
        TransferMarket.FindU23PlayerToRecommend(true); // as the day loop calls it, at the U23 manager's interval

        Mail tip = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.U23ManagerSigningReq);
        // The recommended player is under 24.
        Assert.True(tip.GetPlayer().GetAge() < 24);
        HostGame.Run("open MailBox_Panel");
        int row = UnityEngine.Object.FindObjectsOfType<EmailEntry>().Where(e => e.gameObject.activeInHierarchy).ToList().FindIndex(e => e.GetMail() == tip) + 1;
        HostGame.Run("press EmailEntry#" + row + " Pressed", "press MailDisplay_Panel OnAccept");
        // Accepting the tip opens the recommended player's info panel.
        Assert.Contains(tip.GetPlayer().PlayerName, HostGame.Run("show PlayerInfo_Panel"));
    }
}
