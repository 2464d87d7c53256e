/*
 * Fills a confirmation pop-up for one currency-priced item and carries out the purchase.
 * SetPurchaseType looks the item up in StoreManager and fills the name, description, price, info
 * text and icon. Investment items put the club's investment increase into the info text, and the
 * manager away trip shows the manager's avatar. PurchasePressed spends whatever item the last
 * SetPurchaseType call stored. On success it dismisses the pop-up and queues staff ticker-tape
 * messages; on failure it opens the buy-coins panel.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PurchasePopup : BasePanel
{
    /// <summary>
    /// Written by SetPurchaseType and read by PurchasePressed, so it stays null until the first
    /// SetPurchaseType call.
    /// </summary>
    StoreManager.CurrencyPurchase _purchase;

    public Text _nameText;
    public Text _descriptionText;
    public Text _infoText;
    public Text _costText;
    public Image _icon;
    /// <summary>
    /// Indexed by the icon switch: 0 fitness camp, 1 morale camp, 2 PR campaign, 3 fanbase
    /// increase, 4 every investment, 5 squad rehabilitation, 6 luxury retreat, 7 manager away trip,
    /// so at least eight entries are needed.
    /// </summary>
    public Sprite[] _sprites;
    /// <summary>
    /// Made visible only for the manager away trip, and only when a manager exists.
    /// </summary>
    public Avatar avatar;

    public void SetPurchaseType(StoreManager.PurchaseID type)
    {
        _purchase = StoreManager.GetPurchaseData(type);

        _nameText.text = _purchase._name;

        // Out targets for GetInvestmentIncrease; they stay zero for items that are not
        // investments.
        int min = 0;
        int max = 0;

        Club c = GameController.Instance.GetMyClub();
        // With no club, the info text and avatar keep whatever the previously shown item set.
        if (c != null)
        {
            switch (type)
            {
                case StoreManager.PurchaseID.BillionaireInvestment:
                    c._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Billionaire, out min, out max);
                    // Billionaire is the only item that formats both bounds: {0} receives max and
                    // {1} receives min.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(max), Utils.GetFormattedCurrency(min));
                    avatar.gameObject.SetActive(false);
                    break;
                case StoreManager.PurchaseID.GlobalInvestment:
                    c._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Global, out min, out max);
                    // Global and Local format only the maximum increase into {0}.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(max));
                    avatar.gameObject.SetActive(false);
                    break;
                case StoreManager.PurchaseID.LocalInvestment:
                    c._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Local, out min, out max);
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(max));
                    avatar.gameObject.SetActive(false);
                    break;
                case StoreManager.PurchaseID.SupportersInvestment:
                    c._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Supporters, out min, out max);
                    // Supporters and Celebrity format only the minimum increase into {0}.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(min));
                    avatar.gameObject.SetActive(false);
                    break;
                case StoreManager.PurchaseID.CelebrityInvestment:
                    c._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Celebrity, out min, out max);
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(min));
                    avatar.gameObject.SetActive(false);
                    break;
                case StoreManager.PurchaseID.ManagerAwayTrip:
                    // The info text is used unformatted. The avatar is switched on only if a
                    // manager is found; otherwise its previous active state stays.
                    _infoText.text = _purchase._info;
                    if (c != null)
                    {
                        Staff staff = c.GetStaffMember(StaffType.Manager);
                        if (staff != null)
                        {
                            avatar.SetFromSeed(staff._avatarID);
                            avatar.gameObject.SetActive(true);
                        }
                    }
                    break;
                default:
                    _infoText.text = _purchase._info;
                    avatar.gameObject.SetActive(false);
                    break;
            }
        }

        _descriptionText.text = _purchase._description;
        // Shown as a plain number with no group separators, unlike the "#,#" format used on the
        // shop buttons.
        _costText.text = "" + _purchase.GetPrice();

        // Several purchase IDs share sprite 4, so the icon alone does not tell investments apart.
        switch (type)
        {
            case StoreManager.PurchaseID.FitnessCamp:
                _icon.sprite = _sprites[0];
                break;
            case StoreManager.PurchaseID.MoraleCamp:
                _icon.sprite = _sprites[1];
                break;
            case StoreManager.PurchaseID.LuxuryRetreat:
                _icon.sprite = _sprites[6];
                break;
            case StoreManager.PurchaseID.SquadRehabilitation:
                _icon.sprite = _sprites[5];
                break;
            case StoreManager.PurchaseID.PRCampaign:
                _icon.sprite = _sprites[2];
                break;
            case StoreManager.PurchaseID.FanbaseIncrease:
                _icon.sprite = _sprites[3];
                break;
            case StoreManager.PurchaseID.BillionaireInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.GlobalInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.LocalInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.SupportersInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.CelebrityInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.ManagerAwayTrip:
                _icon.sprite = _sprites[7];
                break;
            default:
                // Only this branch touches enabled; the cases above set the sprite without turning
                // the Image back on.
                _icon.enabled = false;
                break;
        }
    }


    /// <summary>
    /// Spends the item stored by the most recent SetPurchaseType call.
    /// </summary>
    public void PurchasePressed()
    {
        // The boolean result chooses the branch: true dismisses the pop-up and queues follow-up
        // messages, false opens the coin shop.
        if (StoreManager.MakeCurrencyPurchase(_purchase))
        {
            Debug.Log("Purchase successful");
            // Dismissed before any messages are queued, so the messages appear after the pop-up
            // has closed.
            Dismiss();

            // Only these four items queue messages; every other item just dismisses.
            switch(_purchase._type)
            {
                case StoreManager.PurchaseID.SquadRehabilitation:

                    Club c = GameController.Instance.GetMyClub();
                    // Each case looks up the club and the needed staff member again, and skips its
                    // message quietly when either is missing.
                    if (c != null)
                    {
                        Staff physio = c.GetStaffMember(StaffType.Physiotherapist);
                        if (physio != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.SquadRehab, ScriptLocalization.ButtonOkay, ScriptLocalization.Physio, 2);
                        }
                    }

                    break;

                case StoreManager.PurchaseID.LuxuryRetreat:

                    Club c2 = GameController.Instance.GetMyClub();
                    if (c2 != null)
                    {
                        Staff sm = c2.GetStaffMember(StaffType.Manager);
                        if (sm != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(sm, TickerTapeEntry.TickerTapePanelType.StaffSquadLuxuryBreak, null, ScriptLocalization.ButtonOkay, 2);
                        }
                    }

                    break;

                case StoreManager.PurchaseID.MoraleCamp:

                    Club c3 = GameController.Instance.GetMyClub();
                    if (c3 != null)
                    {
                        Staff m = c3.GetStaffMember(StaffType.Manager);
                        if (m != null)
                        {
                            // Morale camp queues two messages from the manager: a thank-you first,
                            // then the camp message.
                            PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
                            PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.SquadMoraleCamp, null, ScriptLocalization.ButtonOkay, 2);
                        }
                    }

                    break;

                case StoreManager.PurchaseID.FitnessCamp:

                    Club c4 = GameController.Instance.GetMyClub();
                    if (c4 != null)
                    {
                        Staff manager = c4.GetStaffMember(StaffType.Manager);
                        if (manager != null)
                        {
                            // The manager's thank-you and the coach's recovery message are checked
                            // separately, so either one can appear without the other.
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, ScriptLocalization.ButtonOkay);
                        }

                        Staff coach = c4.GetStaffMember(StaffType.Coach);
                        if (coach != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(coach, TickerTapeEntry.TickerTapePanelType.SquadRecovery, null, ScriptLocalization.ButtonOkay, 2);
                        }
                    }

                    break;
            }
        }
        else
        {
            // The true argument is passed through to PanelManager when the purchase does not go
            // through.
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
