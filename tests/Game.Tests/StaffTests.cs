using System.Linq;
using Xunit;

// Staff from the host: the staff market, hiring, sacking, approaches with compensation; and the youth academy.
public class StaffTests
{
    static Club MyClub => GameController.Instance.GetMyClub();

    static T Screen<T>() where T : BasePanel => (T)Host.Screens.GetScreen(typeof(T));

    static int Money(string shown) => int.Parse(new string(shown.Where(char.IsDigit).ToArray()));

    // the staff market refined by role (the filter's order: Manager .. U23 Manager) and contract (0 all, 1 under contract, 2 free)
    static string Search(int role, int contract, bool interestedOnly)
    {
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
        staff.GetNewMinimumAndAgentDemands(MyClub, out int least, out int demand);
        StaffRenewContractPopUp popup = Screen<StaffRenewContractPopUp>();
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
        Screen<StaffDataCard>()._staffType = role;
        HostGame.Run("press StaffDataCard OnClickTerminateContract", "press StaffTerminateContractPopUp OnAccept");
    }

    [Fact]
    public void TheStaffMarketIsSearchedByRoleAndContract()
    {
        HostGame.Run("new Sallormar Rovers");
        Search(2, 2, false);
        var found = StaffTransferMarket.GetAvailableStaff(StaffTransferMarket_Panel._filter);
        Assert.NotEmpty(found);
        Assert.All(found, s => { Assert.Equal(StaffType.Coach, s.Position); Assert.Null(s.GetClub()); });
        Assert.Contains("Head Coach", HostGame.Run("show StaffTransferMarket_ListItem"));
    }

    [Fact]
    public void AFreeAgentIsHiredIntoAnEmptyRoleOnTheAgreedWage()
    {
        HostGame.Run("new Sallormar Rovers");
        Assert.Null(MyClub.GetStaffMember(StaffType.AcademyManager));
        int wages = MyClub._staffController.GetTotalStaffWage();

        Search(4, 2, true);
        Staff hired = FirstRow();
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        AgreeTerms(hired);

        Assert.Same(hired, MyClub.GetStaffMember(StaffType.AcademyManager));
        Assert.Same(MyClub, hired.GetClub());
        Assert.Equal(wages + hired.Wage, MyClub._staffController.GetTotalStaffWage());
    }

    [Fact]
    public void AnApproachForAFilledRoleIsRefusedUntilTheHolderGoes()
    {
        HostGame.Run("new Sallormar Rovers");
        Search(2, 2, false);
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach");
        Assert.Contains("release your current Head Coach", HostGame.Run("show WarningsPopUp"));
    }

    [Fact]
    public void SackingTheManagerPaysHisSeveranceAndEmptiesTheRole()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff manager = MyClub.GetStaffMember(StaffType.Manager);
        int severance = MyClub._staffController.GetDefaultSeverence(manager);
        int budget = MyClub._financeController.GetRemainingTransferBudget(true);

        Sack(StaffType.Manager);

        Assert.Null(manager.GetClub());
        Assert.True(MyClub.GetStaffMember(StaffType.Manager) == null || MyClub.GetStaffMember(StaffType.Manager).StaffID == -1);
        Assert.Equal(budget - severance, MyClub._financeController.GetRemainingTransferBudget(true));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.TerminateContractAgreed && m.GetStaff() == manager);
    }

    [Fact]
    public void TheBoardWillNotSackSomeoneRatedTwoAboveTheManager()
    {
        HostGame.Run("new Sallormar Rovers");
        Staff coach = MyClub.GetStaffMember(StaffType.Coach);
        Assert.True(coach.Rating >= MyClub.GetStaffMember(StaffType.Manager).Rating + 2);

        Sack(StaffType.Coach);

        Assert.Same(coach, MyClub.GetStaffMember(StaffType.Coach));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.TerminateContractBoardRefusal1 && m.GetStaff() == coach);
    }

    [Fact]
    public void AnotherClubsManagerIsApproachedAndTheCompensationAgreed()
    {
        HostGame.Run("new Sallormar Rovers");
        Sack(StaffType.Manager);
        Search(0, 1, true);
        Staff target = FirstRow();
        HostGame.Run("press StaffTransferMarket_ListItem#1 Pressed", "press StaffSearchDataCard OnMakeApproach", "press StaffAgreeCompensationPopUp OnAccept");

        Assert.True(StaffTransferMarket.HasHadBidAccepted(target));
        Assert.Equal(target.GetCompensationValue(MyClub), StaffTransferMarket.GetLastPlayerBidAmount(target));
        Assert.Contains(MailManager.GetMail(), m => m._mailType == Mail.MailType.StaffOfferAccepted && m.GetStaff() == target);
    }

    // youth academy

    [Fact]
    public void ANewJobBringsThreeProspectsAndOneIsPromoted()
    {
        HostGame.Run("new Sallormar Rovers");
        Player[] prospects = YouthManager._youthPlayers.Where(p => p != null).ToArray();
        Assert.Equal(3, prospects.Length);
        Assert.All(prospects, p => Assert.Equal(-10, p.ClubID));
        Assert.Contains(prospects[0].PlayerName, HostGame.Run("open AcademyManager_Panel", "show ProspectListEntry"));

        HostGame.Run("press ProspectListEntry#1 Pressed", "press PlayerInfo_Panel OnClickRenewContract");

        Assert.Same(MyClub, prospects[0].GetClub());
        Assert.Contains(prospects[0], MyClub._squadController.GetPlayers());
        Assert.DoesNotContain(prospects[0], YouthManager._youthPlayers);
    }

    [Fact]
    public void AnIntakeAddsOneProspectAndAFullAcademyKeepsTen()
    {
        HostGame.Run("new Sallormar Rovers");
        YouthManager.GenerateNewYouth(false);
        Assert.Equal(4, YouthManager._youthPlayers.Count(p => p != null));
        for (int i = 0; i < 8; i++)
        {
            YouthManager.GenerateNewYouth(false);
        }
        Assert.Equal(10, YouthManager._youthPlayers.Count(p => p != null));
        Assert.All(YouthManager._youthPlayers, p => Assert.Equal(-10, p.ClubID));
    }
}
