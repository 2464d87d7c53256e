/*
 * Lets the user set an asking price for one of their players and either place him on the transfer
 * list or offer him straight to other clubs. SetPlayer must run before BringIn. When the manager
 * brings the pop-up in, it seeds the fee from the player's valuation and fixes a floor and ceiling
 * around it. The increase and decrease buttons then step the working fee within those bounds. The
 * fee that is shown and submitted is always the working fee rounded to the nearest 50.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TransferListPlayerPopUp : BasePanel
{
    public Text playerName;
    public Text recommendAskingPrice;
    public Text offerText;

    public PlayerInfo_Panel playerPanel;
    public NotificationPopUp notification;

    private Player player;
    /// <summary>
    /// Unrounded working fee; GetActualTransferFee derives the shown and submitted amount from it.
    /// </summary>
    private int transferFee;

    private int minFee;
    private int maxFee;

    /// <summary>
    /// startValue is stored as the fee, but BringIn replaces it with the valuation whenever
    /// calledByManager is true and a player is set.
    /// </summary>
    public void SetPlayer(Player newplayer, int startValue = -1)
    {
        player = newplayer;
        transferFee = startValue;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager && player != null)
        {
            int playerValuation = player.GetGenericPlayerValuation();
            transferFee = playerValuation;

            // The bounds are half and five times the valuation, each rounded to a significant
            // figure; a valuation of 1,000,000 gives about 500,000 to 5,000,000.
            minFee = (int)Utils.RoundToSignificantFigure((float)transferFee * 0.50f);
            maxFee = (int)Utils.RoundToSignificantFigure((float)transferFee * 5f);

            if (playerName != null)
            {
                playerName.text = player.PlayerName;
            }

            if (recommendAskingPrice != null)
            {
                recommendAskingPrice.text = string.Format(ScriptLocalization.OurRecommendenationAmount, Utils.GetFormattedCurrency(playerValuation));
            }

            UpdateTransferFeeText();
        }
    }

    void UpdateTransferFeeText()
    {
        offerText.text = Utils.GetFormattedCurrency(GetActualTransferFee());
    }

    /// <summary>
    /// Every amount the user sees or submits goes through here, so the display and the listing
    /// always agree.
    /// </summary>
    private int GetActualTransferFee()
    {
        return RoundTransferFee(transferFee);
    }

    private int RoundTransferFee(float fee)
    {
        // Snaps to the nearest multiple of 50: 1,234,567 / 50 = 24691.3, which rounds to 24691 and
        // gives 1,234,550. Mathf.Round sends exact halves to the even integer, so 125 becomes 100.
        fee = Mathf.Round(fee / 50f) * 50f;
        return (int)fee;
    }

    public void OnIncreaseFee()
    {
        // The step size depends on the current fee's magnitude, so larger fees move in larger
        // steps; the result is clamped to maxFee.
        int interval = (int)Utils.GetSignificantFigureInterval(transferFee, true);
        transferFee += interval;

        if (transferFee > maxFee)
        {
            transferFee = maxFee;
        }

        UpdateTransferFeeText();
    }

    public void OnDecreaseFee()
    {
        int interval = (int)Utils.GetSignificantFigureInterval(transferFee, false);
        transferFee -= interval;

        if (transferFee < minFee)
        {
            transferFee = minFee;
        }

        UpdateTransferFeeText();
    }

    public void OnAccept()
    {
        Club club = player.GetClub();
        // A club with fewer than 19 players gets a TransferListBlocked mail carrying the chosen
        // fee instead of a listing. Both branches then refresh the data card and dismiss.
        if (club != null && club._squadController.GetPlayerCount() < 19)
        {           
            string title = string.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.TransferListBlocked, title, 14, 0, -1, player, null, GameController.Instance.GetMyClub(), GetActualTransferFee());
        }
        else
        {
            player.TransferListPlayer(GetActualTransferFee());

            string title = string.Format(ScriptLocalization.The_Board);

            if (notification != null)
            {
                notification.SetMessageText(title, string.Format(ScriptLocalization.PlayerNameTransferListed, player.PlayerName));
                notification.BringIn();
            }
        }

        if (playerPanel != null)
        {
            playerPanel.RefreshPanelInfo();
        }

        Dismiss();
    }

    public void OnOfferToClubs()
    {
        // First-string players with more than 12 months left on their contract, and
        // transfer-locked players, cannot be offered.
        if ((player._squadStatus == SquadStatus.FirstString && player.GetRemainingContractMonths() > 12) ||
            player.IsTransferLocked())
        {
            PanelManager.Instance.ShowWarning(
                string.Format(ScriptLocalization.The_Board),
                string.Format(ScriptLocalization.TransferPlayerBlocked),
                Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));
        }
        else
        {
            // Buyers are searched only when no TransferOfferReceived1 mail already exists for this
            // player, so repeated presses start no new search. The same message appears either
            // way.
            if (!MailManager.DoesMailForPlayerExist(Mail.MailType.TransferOfferReceived1, player))
            {
                PanelManager.Instance.ShowWarning(
                    string.Format(ScriptLocalization.The_Board),
                    string.Format(ScriptLocalization.E_LoanAccepted),
                    Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));

                TransferMarket.FindImmediateBuyersForPlayer(player);
            }
            else
            {
                PanelManager.Instance.ShowWarning(
                    string.Format(ScriptLocalization.The_Board),
                    string.Format(ScriptLocalization.E_LoanAccepted),
                    Avatar.GetSeedForBoard(GameController.Instance.GetMyClub()));
            }
        }
        

        Dismiss();
    }



}
