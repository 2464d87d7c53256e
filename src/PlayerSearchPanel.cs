/*
 * Passes the typed name to the transfer market panel and shows that panel in search mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerSearchPanel : BasePanel
{
    public InputField inputField;
    public TransferMarket_Panel transferMarketPanel;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
	}

    public void OnSubmitPlayerSearch()
    {
        // If either reference is missing, submitting does nothing.
        if (inputField != null && transferMarketPanel != null)
        {
            transferMarketPanel.SetPlayerSearchString(inputField.text);
            transferMarketPanel.BringIn();
        }
    }

    public void OnBack()
    {
        GoToLastPanel();
    }
}
