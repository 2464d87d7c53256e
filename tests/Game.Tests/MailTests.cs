using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The mail box, reading and answering mail, through the host's screens (MailBox_Panel, EmailEntry rows, MailDisplay_Panel).
public class MailTests
{
    // the first advance of a new game stops on the board's pre-season friendlies mail, with the season's first mail in the box
    static string NewGameAtFirstMail()
    {
        HostGame.Run("new Sallormar Rovers");
        return HostGame.Run("advance 40");
    }

    static List<EmailEntry> Rows()
    {
        // Only rows active in the hierarchy count, so EmailEntry objects that are hidden or under
        // a closed panel are left out.
        return Object.FindObjectsOfType<EmailEntry>().Where(e => e.gameObject.activeInHierarchy).ToList();
    }

    // the press command's row number of the mail
    static int RowOf(Mail mail)
    {
        // Row numbers start at 1, to match "press EmailEntry#n". A mail with no row gives 0,
        // because FindIndex returns -1.
        return Rows().FindIndex(e => e.GetMail() == mail) + 1;
    }

    static string HubMailCount()
    {
        HomeScreen_Panel home = Object.FindObjectsOfType<HomeScreen_Panel>().Single();
        // Reads the private _mailCount field by reflection. If that field is renamed, GetField
        // returns null and this line throws.
        return ((Text)typeof(HomeScreen_Panel).GetField("_mailCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(home)).text;
    }

    // reads every mail in the box, as pressing each row does
    static void ReadAll()
    {
        HostGame.Run("open MailBox_Panel");
        // Rows are numbered from 1, like the press command. The count is read again on each pass.
        for (int row = 1; row <= Rows().Count; row++)
        {
            HostGame.Run("press EmailEntry#" + row + " Pressed");
        }
    }

    static Mail WaitingMail(Mail.MailType type)
    {
        // Single throws unless exactly one waiting mail has that type, so a second mail of the
        // type also fails here.
        return MailManager.GetMail(false).Single(m => m._mailType == type);
    }

    [Fact]
    public void TheMailBoxListsTheNewGamesMailNewestFirstUnreadWithTheHubsCount()
    {
        Assert.Contains("mail needs an answer: Friendlies from The Board", NewGameAtFirstMail());
        HostGame.Run("open HomeScreen_Panel");

        string shown = HostGame.Run("open MailBox_Panel", "show MailBox_Panel");

        // Expected order: latest _appearDate first, with ties broken by the higher _mailID.
        List<Mail> newestFirst = MailManager.GetMail(false).OrderByDescending(m => m._appearDate).ThenByDescending(m => m._mailID).ToList();
        Assert.Equal(newestFirst, Rows().Select(e => e.GetMail()));
        // unread but the one the Advance button opened
        Assert.All(Rows(), e => Assert.Equal(e.GetMail()._mailType != Mail.MailType.Friendlies, e._unreadIcon.activeSelf));
        Assert.Contains("The Board\nFriendlies\n" + WaitingMail(Mail.MailType.Friendlies)._sendDate, shown.Replace("\r", ""));
        // The hub counts every mail but the one the advance opened, e.g. 6 in the box shows "5".
        Assert.Equal((newestFirst.Count - 1).ToString(), HubMailCount());
    }

    [Fact]
    public void PressingARowShowsTheMailWithItsValuesAndOnceReadItNoLongerStopsAdvance()
    {
        NewGameAtFirstMail();
        HostGame.Run("open HomeScreen_Panel", "open MailBox_Panel");
        Mail friendlies = WaitingMail(Mail.MailType.Friendlies);
        // Friendlies was already read when this was counted, so of the two presses below only
        // TVMoney's lowers it.
        int unread = MailManager.GetMail(true).Count;

        string shown = HostGame.Run("press EmailEntry#" + RowOf(friendlies) + " Pressed", "show MailDisplay_Panel");

        Assert.Contains("The Board\nFriendlies\n" + friendlies._sendDate, shown.Replace("\r", ""));
        // The friendlies mail carries its three fixture IDs in _value1 to _value3.
        foreach (int fixtureID in new[] { friendlies._value1, friendlies._value2, friendlies._value3 })
        {
            Fixture fixture = FixtureManager.GetFixture(fixtureID);
            Assert.Contains(fixture.GameDate + ": " + fixture._homeTeam.ClubName + " v " + fixture._awayTeam.ClubName, shown);
        }
        Assert.False(friendlies.IsUnread());
        Assert.False(Rows().Single(e => e.GetMail() == friendlies)._unreadIcon.activeSelf);
        HostGame.Run("press EmailEntry#" + RowOf(WaitingMail(Mail.MailType.TVMoney)) + " Pressed");
        Assert.Equal((unread - 1).ToString(), HubMailCount());
        Assert.DoesNotContain("Friendlies", HostGame.Run("advance"));
    }

    // an AI club's offer for one of the user's players, made as the transfer market makes it from the club's search (TransferMarket.MakeOffer)
    static (Player player, Club buyer) OfferForMyPlayer()
    {
        Club myClub = GameController.Instance.GetMyClub();
        // The player is not on loan, has at least 91 days in the job, and is the lowest rated.
        // First throws if the squad has none.
        Player player = myClub._squadController.GetPlayers().Where(p => !p.IsOnLoan() && p.GetTimeInJob() >= 91).OrderBy(p => p.GetRoundedOverallRating()).First();
        // The buyer is another club of the same country, rated no more than 8 above the user's
        // club. First throws if there is none.
        Club buyer = DataManager.Instance.Clubs.First(c => c != myClub && c.Country == myClub.Country && c.GetClubRating() <= myClub.GetClubRating() + 8);
        PlayerSearchRequest search = new PlayerSearchRequest(buyer, player.Position, player.Position, default(TransferPrio), 0, 99, int.MaxValue);
        TransferMarket.AddSearchRequest(search);
        // The offer names the search both by reference and by _requestID, and offers three times
        // the player's wage.
        TransferMarket.MakeOffer(player, new PlayerTransferOffer { _club = buyer, _clubID = buyer.ClubID, _wageAmount = player.Wage * 3, _linkedRequest = search, _linkedRequestID = search._requestID });
        return (player, buyer);
    }

    [Fact]
    public void AcceptingAnOfferForOneOfYourPlayersSellsHimAndAdvanceGoesOn()
    {
        NewGameAtFirstMail();
        // Everything already in the box is read first, so the next advance can stop only on the
        // offer.
        ReadAll();
        var (player, buyer) = OfferForMyPlayer();
        Mail offer = WaitingMail(Mail.MailType.TransferOfferReceived1);
        Assert.Contains("mail needs an answer: TransferOfferReceived1", HostGame.Run("advance"));
        // The budget is taken after the advance, so only the sale is compared against it.
        int budget = GameController.Instance.GetMyClub()._financeController.TransferBudget;

        HostGame.Run("open MailBox_Panel");
        string shown = HostGame.Run("press EmailEntry#" + RowOf(offer) + " Pressed", "show MailDisplay_Panel");
        Assert.Contains(player.PlayerName, shown);
        Assert.Contains(buyer.ClubName, shown);
        HostGame.Run("press MailDisplay_Panel OnAccept");

        Assert.Equal(buyer, player.GetClub());
        Assert.True(GameController.Instance.GetMyClub()._financeController.TransferBudget > budget);
        // An accepted offer leaves the box.
        Assert.DoesNotContain(offer, MailManager.GetMail(false));
        Assert.DoesNotContain("TransferOfferReceived1", HostGame.Run("advance"));
    }

    [Fact]
    public void DecliningAnOfferKeepsThePlayerAndWithdrawsTheOffer()
    {
        NewGameAtFirstMail();
        var (player, buyer) = OfferForMyPlayer();
        Mail offer = WaitingMail(Mail.MailType.TransferOfferReceived1);
        int budget = GameController.Instance.GetMyClub()._financeController.TransferBudget;

        HostGame.Run("open MailBox_Panel");
        // Backing out of the offer mail declines it: the player and budget stay as they were, and
        // the mail is gone.
        HostGame.Run("press EmailEntry#" + RowOf(offer) + " Pressed", "press MailDisplay_Panel OnBack");

        Assert.Equal(GameController.Instance.GetMyClub(), player.GetClub());
        Assert.Equal(budget, GameController.Instance.GetMyClub()._financeController.TransferBudget);
        Assert.DoesNotContain(offer, MailManager.GetMail(false));
    }

    [Fact]
    public void AMailKeepsItsPlayerAndClubThroughASave()
    {
        NewGameAtFirstMail();
        var (player, buyer) = OfferForMyPlayer();

        // The load builds new objects. Assert.Same below checks that the mail resolves to the
        // loaded player and club found by ID.
        HostGame.Run("save", "load");

        Mail offer = WaitingMail(Mail.MailType.TransferOfferReceived1);
        Assert.Same(DataManager.Instance.Players.Single(p => p._pID == player._pID), offer.GetPlayer());
        Assert.Same(DataManager.Instance.Clubs.Single(c => c.ClubID == buyer.ClubID), offer.GetClub());
        Assert.Equal(0, offer._requiresAction);
        // The stored unread counter must agree with the unread mails counted after the load.
        Assert.Equal(MailManager.GetMail(false).Count(m => m.IsUnread()), MailManager._unreadMail);
    }
}
