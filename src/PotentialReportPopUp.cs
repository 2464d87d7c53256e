/*
 * Two coin-priced confirmation pop-ups, each given its player through SetPlayer before it is
 * shown. The potential report pop-up charges through StoreManager, reveals potential on the parent
 * panel and closes on success. If the purchase fails, it opens the coin store and stays open. The
 * specialist training pop-up only shows its price and closes when accepted.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class PotentialReportPopUp : BasePanel
{
    public Avatar avatar;
    public Text coinCost;

    private Player player;
    private PlayerInfo_Panel _parent;

    /// <summary>
    /// parent is optional; without it, a successful purchase just closes the pop-up.
    /// </summary>
    public void SetPlayer(Player reportPlayer, PlayerInfo_Panel parent = null)
    {
        player = reportPlayer;
        _parent = parent;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (coinCost != null)
            {
                coinCost.text = string.Format("{0}", StoreManager.GetBasePrice(StoreManager.PurchaseID.PotentialReport).ToString());
            }
        }
    }

    public void OnAccept()
    {
        // A failed purchase leaves this pop-up open behind the coin store.
        if (StoreManager.PurchasePotentialReport(player))
        {
            if (_parent != null)
            {
                _parent.ShowPotential();
            }

            Dismiss();
        }
        else
        {
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}

public class SpecialistTrainingPopUp : BasePanel
{
    public Avatar avatar;
    public Text coinCost;

    private Player player;

    public void SetPlayer(Player reportPlayer)
    {
        player = reportPlayer;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (coinCost != null)
            {
                coinCost.text = string.Format("x {0}", StoreManager.GetBasePrice(StoreManager.PurchaseID.PlayerTraining));
            }
        }
    }

    public void OnAccept()
    {
        // Accepting only closes the pop-up; nothing is charged here.
        Dismiss();
    }
}
