/*
 * Fills the finances screen for the user's club each time the panel manager brings it in. The
 * finance controller supplies every figure: headline numbers, budgets, and this-year and last-year
 * income for sponsorship, TV, gate receipts, merchandise, commercial sales and competitions,
 * formatted as currency. Four categories also get a year-on-year percentage change. Four board and
 * policy figures are filled only when their fields are assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinancesPanel : BasePanel
{
    /// <summary>
    /// Fields from netText through the competition income rows are written without null checks and
    /// must be assigned; the badge and the board, fair play, transfer and ticket fields are
    /// optional.
    /// </summary>
    public Text netText;
    public Text balanceText;
    public Text wageBudgetText;
    public Text revenueText;
    public Text transferBudgetText;
    public Text financialHealthText;
    public Text annualSponsorshipRevenue;
    public Text annualSponsorshipRevenueLastYear;
    public Text annualTVRevenue;
    public Text annualTVRevenueLastYear;
    public Text gateReciptsThisYear;
    public Text gateReciptsLastYear;
    public Text gateReciptsDiff;
    public Text MerchandiseThisYear;
    public Text MerchandiseLastYear;
    public Text MerchandiseDiff;
    public Text CommercialSalesThisYear;
    public Text CommercialSalesLastYear;
    public Text CommercialSalesDiff;
    public Text CompetitionIncomeThisYear;
    public Text CompetitionIncomeLastYear;
    public Text CompetitionIncomeDiff;
    
    public ClubBadge _badge;

    public Text boardConfidence;
    public Text financialFairPlay;
    public Text transferDealings;
    public Text ticketPrices;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        if (calledByManager)
        {
            // The club is used without a null check, so this path requires GetMyClub to return a
            // club.
            Club _userClub = GameController.Instance.GetMyClub();

            // Net, revenue, wage and transfer budget figures come from finance controller methods,
            // while the per-category figures below are read straight from its fields.
            netText.text = Utils.GetFormattedCurrency(_userClub._financeController.GetAnnualNet());
            balanceText.text = Utils.GetFormattedCurrency(_userClub._financeController.Balance);
            revenueText.text = Utils.GetFormattedCurrency(_userClub._financeController.GetAnnualIncome());
            wageBudgetText.text = Utils.GetFormattedCurrency(_userClub._financeController.GetRemainingWageBudget(true));
            transferBudgetText.text = Utils.GetFormattedCurrency(_userClub._financeController.GetRemainingTransferBudget(true));
            financialHealthText.text = _userClub._financeController.GetFinancialHealthString();

            annualSponsorshipRevenue.text = Utils.GetFormattedCurrency(_userClub._financeController._netSponsorshipIncome);
            // The formatted previous-year amount is passed as the only argument to the localized
            // PreviousYearAmount format string.
            annualSponsorshipRevenueLastYear.text = string.Format(I2.Loc.ScriptLocalization.PreviousYearAmount,
                Utils.GetFormattedCurrency(_userClub._financeController._lastYearsSponsorshipRevenue));
            
            // TV money is truncated to int before formatting.
            annualTVRevenue.text = Utils.GetFormattedCurrency((int) _userClub._financeController._tvMoney);
            annualTVRevenueLastYear.text = string.Format(I2.Loc.ScriptLocalization.PreviousYearAmount,
                Utils.GetFormattedCurrency(_userClub._financeController._lastYearsTVRevenue));

            gateReciptsThisYear.text = Utils.GetFormattedCurrency(_userClub._financeController._netGateIncome);
            gateReciptsLastYear.text = Utils.GetFormattedCurrency(_userClub._financeController._lastYearsGateReceipts);

            // A zero last-year figure shows "-" instead of a percentage, avoiding a division by
            // zero; the same guard is repeated for merchandise, commercial sales and competition
            // income.
            if (_userClub._financeController._lastYearsGateReceipts == 0)
            {
                gateReciptsDiff.text = "-";
            }
            else
            {
                // Change is (this year - last year) / last year, made float by the cast on the
                // divisor. Example: 120000 against 100000 gives 0.2, times 100 is 20, shown as
                // "20%"; 90000 against 100000 gives "-10%".
                float gateReceiptsChange = (_userClub._financeController._netGateIncome - _userClub._financeController._lastYearsGateReceipts) / (float) _userClub._financeController._lastYearsGateReceipts;
                gateReceiptsChange *= 100;
                // The int cast truncates toward zero, so 12.7 shows as 12% and -12.7 as -12%.
                gateReciptsDiff.text = string.Format("{0}%", (int) gateReceiptsChange);
            }
            
            MerchandiseThisYear.text = Utils.GetFormattedCurrency(_userClub._financeController._netMerchIncome);
            MerchandiseLastYear.text = Utils.GetFormattedCurrency(_userClub._financeController._lastYearsMerchandiseRevenue);

            if (_userClub._financeController._lastYearsMerchandiseRevenue == 0)
            {
                MerchandiseDiff.text = "-";
            }
            else
            {
                float merchandiseChange = (_userClub._financeController._netMerchIncome - _userClub._financeController._lastYearsMerchandiseRevenue) / (float) _userClub._financeController._lastYearsMerchandiseRevenue;
                merchandiseChange *= 100;
                MerchandiseDiff.text = string.Format("{0}%", (int) merchandiseChange);
            }
            
            CommercialSalesThisYear.text = Utils.GetFormattedCurrency(_userClub._financeController._netCommercialIncome);
            CommercialSalesLastYear.text = Utils.GetFormattedCurrency(_userClub._financeController._lastYearsCommercialSalesRevenue);

            if (_userClub._financeController._lastYearsCommercialSalesRevenue == 0)
            {
                CommercialSalesDiff.text = "-";
            }
            else
            {
                float commercialChange = (_userClub._financeController._netCommercialIncome - _userClub._financeController._lastYearsCommercialSalesRevenue) / (float) _userClub._financeController._lastYearsCommercialSalesRevenue;
                commercialChange *= 100;
                CommercialSalesDiff.text = string.Format("{0}%", (int) commercialChange);
            }
            
            CompetitionIncomeThisYear.text = Utils.GetFormattedCurrency(_userClub._financeController._netCompetitionIncome);
            CompetitionIncomeLastYear.text = Utils.GetFormattedCurrency(_userClub._financeController._lastYearsCompetitionIncome);
            
            if (_userClub._financeController._lastYearsCompetitionIncome == 0)
            {
                CompetitionIncomeDiff.text = "-";
            }
            else
            {
                float competitionChange = (_userClub._financeController._netCompetitionIncome - _userClub._financeController._lastYearsCompetitionIncome) / (float) _userClub._financeController._lastYearsCompetitionIncome;
                competitionChange *= 100;
                CompetitionIncomeDiff.text = string.Format("{0}%", (int) competitionChange);
            }

            if (_badge != null)
            {
                _badge.SetBadge(_userClub);
            }
            
            //Board confidence
            //Financial Fair Play
            //Transfer Dealings
            //Ticket Prices
            if (boardConfidence != null)
            {
                // Board confidence is shown as a whole number with any fraction dropped.
                boardConfidence.text = ((int) DataManager.Instance.CurrentUser.BoardConfidenceInYou).ToString();
            }
            if (financialFairPlay != null)
            {
                // Whatever GetFinancialFairPlay returns is concatenated with a percent sign, with
                // no further formatting.
                financialFairPlay.text = _userClub._financeController.GetFinancialFairPlay() + "%";
            }
            if (transferDealings != null)
            {
                transferDealings.text = Utils.GetFormattedCurrency(_userClub._financeController.GetTransferProfitLoss());
            }
            if (ticketPrices != null)
            {
                // The user's stored GatePrice is cast to the User.GatePriceEnum level, turned into
                // an actual price by FinanceController, and truncated to int before currency
                // formatting.
                ticketPrices.text = Utils.GetFormattedCurrency((int) FinanceController.GetActualTicketPrice((User.GatePriceEnum) DataManager.Instance.CurrentUser.GatePrice));
            }
        }
    }
}
