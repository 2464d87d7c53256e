/*
 * Shows the user's club's full weekly and annual income, costs, net result and balances on a panel
 * that fills its text fields when the panel manager brings it in. Every figure is read from the
 * club's _financeController and passed through Utils.GetFormattedCurrency, so the panel keeps no
 * totals of its own. The opening balance is the only figure worked out here. It is derived by
 * taking the last week's net back off the live balance, so that the opening balance plus the
 * weekly net equals the closing balance shown at the bottom.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class FinancialBreakdown_Panel : BasePanel
{
    /// <summary>
    /// Optional: it is null-checked before use, so the panel still fills its figures when no badge
    /// is wired in the scene.
    /// </summary>
    public ClubBadge _badge;
    /// <summary>
    /// Filled with Balance minus GetLastWeekNet(), not a stored value; for example a balance of
    /// 1,000,000 after a week netting 50,000 shows an opening balance of 950,000.
    /// </summary>
    public UnityEngine.UI.Text _openingBalanceText;
    
    // Income text
    public UnityEngine.UI.Text _twGateIncomeText;
    /// <summary>
    /// Each _tw income text is filled from the matching _lw field on the finance controller, one
    /// row per category.
    /// </summary>
    public UnityEngine.UI.Text _twMerchIncomeText;
    public UnityEngine.UI.Text _twSponsorshipIncomeText;
    public UnityEngine.UI.Text _twTVIncomeText;
    public UnityEngine.UI.Text _twCommercialIncomeText;
    public UnityEngine.UI.Text _twCompetitionIncomeText;
    public UnityEngine.UI.Text _twTransferIncomeText;
    public UnityEngine.UI.Text _twOtherIncomeText;
    /// <summary>
    /// Filled from GetLastWeekIncome() rather than added up from the rows above, so the rows and
    /// the total come from separate controller reads.
    /// </summary>
    public UnityEngine.UI.Text _twTotalIncomeText;
    /// <summary>
    /// The _ann income texts mirror the _tw rows one for one but read the controller's _net fields
    /// and GetAnnualIncome().
    /// </summary>
    public UnityEngine.UI.Text _annGateIncomeText;
    public UnityEngine.UI.Text _annMerchIncomeText;
    public UnityEngine.UI.Text _annSponsorshipIncomeText;
    public UnityEngine.UI.Text _annTVIncomeText;
    public UnityEngine.UI.Text _annCommercialIncomeText;
    public UnityEngine.UI.Text _annCompetitionIncomeText;
    public UnityEngine.UI.Text _annTransferIncomeText;
    public UnityEngine.UI.Text _annOtherIncomeText;
    public UnityEngine.UI.Text _annTotalIncomeText;
    
    // Outgoings text
    public UnityEngine.UI.Text _twDevelopmentCostsText;
    /// <summary>
    /// The _tw cost texts follow the same pattern as income: each reads one _lw cost field, and the
    /// total comes from GetLastWeekOutgoings().
    /// </summary>
    public UnityEngine.UI.Text _twTransferFeeCostsText;
    public UnityEngine.UI.Text _twAgentCostsText;
    public UnityEngine.UI.Text _twPlayerWageCostsText;
    public UnityEngine.UI.Text _twOtherWageCostsText;
    public UnityEngine.UI.Text _twOperatingCostsText;
    public UnityEngine.UI.Text _twStadiumCostsText;
    public UnityEngine.UI.Text _twCommercialCostsText;
    public UnityEngine.UI.Text _twTrainingGroundCostsText;
    public UnityEngine.UI.Text _twAcademyCostsText;
    public UnityEngine.UI.Text _twTotalCostsText;
    /// <summary>
    /// The _ann cost texts read the _net cost fields, with the total from GetAnnualOutgoings().
    /// </summary>
    public UnityEngine.UI.Text _annDevelopmentCostsText;
    public UnityEngine.UI.Text _annTransferFeeCostsText;
    public UnityEngine.UI.Text _annAgentCostsText;
    public UnityEngine.UI.Text _annPlayerWageCostsText;
    public UnityEngine.UI.Text _annOtherWageCostsText;
    public UnityEngine.UI.Text _annOperatingCostsText;
    public UnityEngine.UI.Text _annStadiumCostsText;
    public UnityEngine.UI.Text _annCommercialCostsText;
    public UnityEngine.UI.Text _annTrainingGroundCostsText;
    public UnityEngine.UI.Text _annAcademyCostsText;
    public UnityEngine.UI.Text _annTotalCostsText;
    
    // Net and balance
    public UnityEngine.UI.Text _lwNetText;
    /// <summary>
    /// Net figures come straight from GetLastWeekNet() and GetAnnualNet(); nothing here subtracts
    /// costs from income.
    /// </summary>
    public UnityEngine.UI.Text _annNetText;
    public UnityEngine.UI.Text _closingBalanceText;

    /// <summary>
    /// Calls the base panel behaviour first, then refreshes every figure only when the panel
    /// manager is the caller. Other callers only get the base behaviour and see whatever figures
    /// were last written.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        if(calledByManager)
        {
            // The club is dereferenced with no check on the lines below, so this path needs
            // GetMyClub() to return a club. The text fields, apart from the badge, are likewise
            // used without null checks and must all be assigned.
            Club myClub = GameController.Instance.GetMyClub();

            if (_badge != null)
            {
                _badge.SetBadge(myClub);
            }
            
            // Set opening balance
            _openingBalanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance - myClub._financeController.GetLastWeekNet());
            
            // Set income values
            _twGateIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwGateIncome);
            _twMerchIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwMerchIncome);
            _twSponsorshipIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwSponsorshipIncome);
            _twTVIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTVIncome);
            _twCommercialIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCommercialIncome);
            _twCompetitionIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCompetitionIncome);
            _twTransferIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTransferFeesIncome);
            _twOtherIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOtherIncome);
            _twTotalIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekIncome());
            
            _annGateIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netGateIncome);
            _annMerchIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netMerchIncome);
            _annSponsorshipIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netSponsorshipIncome);
            _annTVIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netTVIncome);
            _annCommercialIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netCommercialIncome);
            _annCompetitionIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netCompetitionIncome);
            _annTransferIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netTransferFeesIncome);
            _annOtherIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netOtherIncome);
            _annTotalIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualIncome());
            
            // Set outgoing values
            _twDevelopmentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwDevCosts);
            _twTransferFeeCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTransferCosts);
            _twAgentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwAgentCosts);
            _twPlayerWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwWageCosts);
            _twOtherWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOtherWageCosts);
            _twOperatingCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOperatingCosts);
            _twStadiumCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwStadCosts);
            _twCommercialCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCommercialCosts);
            _twTrainingGroundCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTrainingCosts);
            _twAcademyCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwAcademyCosts);
            _twTotalCostsText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekOutgoings());
            
            _annDevelopmentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netDevCosts);
            _annTransferFeeCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netTransferCosts);
            _annAgentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netAgentCosts);
            _annPlayerWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netWageCosts);
            _annOtherWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netOtherWageCosts);
            _annOperatingCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netOperatingCosts);
            _annStadiumCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netStadCosts);
            _annCommercialCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netCommercialCosts);
            _annTrainingGroundCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netTrainingCosts);
            _annAcademyCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netAcademyCosts);
            _annTotalCostsText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualOutgoings());
            
            // Set net and balance
            _lwNetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekNet());
            _annNetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet());
            // Closing balance is the live Balance. With the example above, 950,000 opening plus
            // 50,000 net gives the 1,000,000 shown here.
            _closingBalanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
        }
    }
}
