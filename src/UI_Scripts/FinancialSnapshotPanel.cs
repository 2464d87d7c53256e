/*
 * Fills a small finance summary with annual net, balance, remaining wage and transfer budgets and
 * a health label for the user's club. If there is no club, every field shows the localized
 * not-applicable text instead.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class FinancialSnapshotPanel : MonoBehaviour
{
    [SerializeField] private Text _netText;
    [SerializeField] private Text _balanceText;
    [SerializeField] private Text _wageBudgetText;
    [SerializeField] private Text _transferBudgetText;
    [SerializeField] private Text _financialHealthText;

    public void RefreshPanel()
    {
        Club club = GameController.Instance.GetMyClub();
        if (club != null)
        {
            _netText.text = Utils.GetFormattedCurrency(club._financeController.GetAnnualNet());
            _balanceText.text = Utils.GetFormattedCurrency(club._financeController.Balance);
            // Both budget calls pass true; its meaning lies inside the finance controller and is
            // not interpreted here.
            _wageBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingWageBudget(true));
            _transferBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true));
            _financialHealthText.text = club._financeController.GetFinancialHealthString();
        }
        else
        {
            // All five fields are reset together, so no figure from an earlier club is left on
            // screen.
            _netText.text = ScriptLocalization.NotApplicable;
            _balanceText.text = ScriptLocalization.NotApplicable;
            _wageBudgetText.text = ScriptLocalization.NotApplicable;
            _transferBudgetText.text = ScriptLocalization.NotApplicable;
            _financialHealthText.text = ScriptLocalization.NotApplicable;
        }
    }
}
