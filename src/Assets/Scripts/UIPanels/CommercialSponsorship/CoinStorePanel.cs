/*
 * Shows the coin store: when the panel manager brings it in, the balance is refreshed, and six
 * parameterless button handlers each pass a fixed coin amount to one shared purchase method.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class CoinStorePanel : BasePanel
{
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        if (calledByManager)
        {
            UpdateBalance();
        }
    }

    public void UpdateBalance()
    {
        
    }
    
    
    public void OnPurchase1()
    {
        OnPurchaseCoins(1000);
    }
    
    public void OnPurchase2()
    {
        OnPurchaseCoins(2000);
    }
    
    public void OnPurchase3()
    {
        OnPurchaseCoins(3000);
    }
    
    public void OnPurchase4()
    {
        OnPurchaseCoins(4000);
    }
    
    public void OnPurchase5()
    {
        OnPurchaseCoins(5000);
    }
    
    /// <summary>
    /// The sixth tier passes 10000, not 6000.
    /// </summary>
    public void OnPurchase6()
    {
        OnPurchaseCoins(10000);
    }
    
    public void OnPurchaseCoins(int amount)
    { 
    }
    
}
