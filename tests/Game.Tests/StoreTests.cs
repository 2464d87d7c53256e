/*
 * Drives the game's coin store through the host's text commands and checks each outcome on the
 * user's balance, the club and the store's recorded requests. Every test starts a new game for the
 * same club and reads the current user from the data manager. Coins are set to an exact amount
 * through a helper before a purchase. The app store's paid answer is switched on only inside
 * try/finally, so every other command gets the unpaid answer.
 */
using UnityEngine;
using Xunit;

// Coins and the store, the coaching-badge purchase and the achievements, through the host's commands.
public class StoreTests
{
    const string Club = "Sallormar Rovers";

    static User Me
    {
        get { return DataManager.Instance.CurrentUser; }
    }

    // leaves the user exactly that many coins
    static void CoinsLeft(int coins)
    {
        // Spending the whole balance first brings it to zero, so CoinsLeft(5) leaves exactly 5
        // whatever the starting balance was.
        Me.SpendCoins(Me.GetCoinBalance());
        Me.AddCoins(coins);
    }

    [Fact]
    public void SpendingCoinsOnServicesAppliesEachEffect()
    {
        HostGame.Run("new " + Club);
        Club club = GameController.Instance.GetMyClub();
        // The balance is set to the two prices added together, so it is 0 once both purchases are
        // made.
        CoinsLeft(StoreManager.GetBasePrice(StoreManager.PurchaseID.FanbaseIncrease) + StoreManager.GetBasePrice(StoreManager.PurchaseID.LocalInvestment));
        int fans = club.Fanbase;
        int funds = club._financeController.GetRemainingTransferBudget();

        HostGame.Run("open PurchasePopup", "press PurchasePopup SetPurchaseType FanbaseIncrease", "press PurchasePopup PurchasePressed");
        // The fanbase grows by a tenth, using integer division: 1234 fans become 1234 + 123 =
        // 1357.
        Assert.Equal(fans + fans / 10, club.Fanbase);
        Assert.Equal(StoreManager.GetBasePrice(StoreManager.PurchaseID.LocalInvestment), Me.GetCoinBalance());

        HostGame.Run("open PurchasePopup", "press PurchasePopup SetPurchaseType LocalInvestment", "press PurchasePopup PurchasePressed");
        Assert.True(club._financeController.GetRemainingTransferBudget() > funds);
        Assert.Equal(0, Me.GetCoinBalance());
    }

    [Fact]
    public void APurchaseIsRefusedWhenTheCoinsAreTooFew()
    {
        HostGame.Run("new " + Club);
        Club club = GameController.Instance.GetMyClub();
        // One coin short of the price, so the purchase must be turned down.
        CoinsLeft(StoreManager.GetBasePrice(StoreManager.PurchaseID.FanbaseIncrease) - 1);
        int fans = club.Fanbase;

        HostGame.Run("open PurchasePopup", "press PurchasePopup SetPurchaseType FanbaseIncrease", "press PurchasePopup PurchasePressed");

        Assert.Equal(fans, club.Fanbase);
        Assert.Equal(StoreManager.GetBasePrice(StoreManager.PurchaseID.FanbaseIncrease) - 1, Me.GetCoinBalance());
        Assert.Contains("NOT ENOUGH COINS", HostGame.Run("show PurchaseCoinsPopUp"));
    }

    [Fact]
    public void BuyingCoinsWithRealMoneyIsAnsweredUnpaid()
    {
        HostGame.Run("new " + Club);
        int coins = Me.GetCoinBalance();

        HostGame.Run("open NotEnoughFundsPopUp", "press NotEnoughFundsPopUp OnGlobalInvestment");

        // Reads the last request sent to the app store.
        Assert.Equal("CoinPack5", AppStore.Requests[AppStore.Requests.Count - 1]);
        // A save and load round trip shows that no coins were credited, even after the balance is
        // reloaded.
        HostGame.Run("save", "load");
        Assert.Equal(coins, Me.GetCoinBalance());
    }

    [Fact]
    public void TheCoachingBadgeIsUpgradedOnlyWhenTheStoreAnswersPaid()
    {
        HostGame.Run("new " + Club, "open UpgradeCoachingBadgePopUp");
        int level = Me.GetCoachingLevel();
        Assert.True(level < 3);

        HostGame.Run("press StoreManager InitiatePurchase UEfaB");
        Assert.Equal("UEfaB", AppStore.Requests[AppStore.Requests.Count - 1]);
        Assert.Equal(level, Me.GetCoachingLevel());
        Assert.DoesNotContain("not showing", HostGame.Run("show UpgradeCoachingBadgePopUp"));

        // Turned on only around the one press and switched off in finally, so an exception cannot
        // leave later tests getting paid answers.
        AppStore.AnswerPaidForTests(true);
        try
        {
            HostGame.Run("press StoreManager InitiatePurchase UEfaB");
        }
        finally
        {
            AppStore.AnswerPaidForTests(false);
        }
        Assert.Equal(3, Me.GetCoachingLevel());
        Assert.Contains("not showing", HostGame.Run("show UpgradeCoachingBadgePopUp"));
        // Puts the stored Badge preference back to 0, because PlayerPrefs persists beyond this
        // test.
        PlayerPrefs.SetInt("Badge", 0);
    }

    [Fact]
    public void NoCommandReachesTheUpgradeThatOnlyTheStoresPaidAnswerMakes()
    {
        HostGame.Run("new " + Club, "open UpgradeCoachingBadgePopUp");
        int level = Me.GetCoachingLevel();
        // The host command must refuse the direct upgrade handler and leave the level unchanged.
        Assert.Contains("only on the store's paid answer", HostGame.Run("press UpgradeCoachingBadgePopUp OnDoUpgrade 6"));
        Assert.Equal(level, Me.GetCoachingLevel());
    }

    [Fact]
    public void AnAchievementUnlockedInPlayPaysItsRewardOnceAndNamesItself()
    {
        HostGame.Run("new " + Club, "open Stadium_Panel", "press Stadium_Panel OnUpgradeAcademy", "press FacilitiesUpgradePopUp PurchasePressed");
        int coins = Me.GetCoinBalance();
        // The panel's rows are taken as 1-based and in the enum's order.
        int entry = (int)AchievementManager.Achievement.UpgradeYouth + 1;

        // The reward is claimed twice to check that it is paid only once.
        HostGame.Run("open AchievementPanel", "press AchievementEntry#" + entry + " OnRewardClaimed", "press AchievementEntry#" + entry + " OnRewardClaimed");

        Assert.Equal(coins + (int)AchievementManager.Instance.GetAchievementRewardAmount(AchievementManager.Achievement.UpgradeYouth), Me.GetCoinBalance());
        // Brings up the queued reward so its popup can be shown.
        RewardsList.ShowNextReward();
        Assert.Contains(AchievementManager.Instance.GetAchievementWonString(AchievementManager.Achievement.UpgradeYouth), HostGame.Run("show BadgeAchievementRewardPopUp"));
    }

    [Fact]
    public void ALockedAchievementPaysNothing()
    {
        HostGame.Run("new " + Club);
        int coins = Me.GetCoinBalance();
        int entry = (int)AchievementManager.Achievement.SignPlayer50Mil + 1;

        HostGame.Run("open AchievementPanel", "press AchievementEntry#" + entry + " OnRewardClaimed");

        Assert.Equal(coins, Me.GetCoinBalance());
        // The reward flag stays unset because the achievement was never unlocked.
        Assert.False(Me.achievementAwardGiven[(int)AchievementManager.Achievement.SignPlayer50Mil]);
    }

    [Fact]
    public void ACoinPackPaidForInPlayIsCreditedAtOnce()
    {
        HostGame.Run("new " + Club);
        int coins = Me.GetCoinBalance();

        AppStore.AnswerPaidForTests(true);
        try
        {
            HostGame.Run("open NotEnoughFundsPopUp", "press NotEnoughFundsPopUp OnGlobalInvestment");
        }
        finally
        {
            AppStore.AnswerPaidForTests(false);
        }
        // A paid answer for this pack credits 100000 coins straight away.
        Assert.Equal(coins + 100000, Me.GetCoinBalance());
    }
}
