/*
 * Shows the board's confidence in the user and in the manager as whole numbers, each with a colour
 * swatch set by HintsAndTipsPanel.SetConfidenceImage. The values are read from DataManager's
 * current user only when RefreshPanel is called.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class BoardSnapshotPanel : MonoBehaviour {

	[SerializeField] private Text BoardConfidenceYou;
	[SerializeField] private Image BoardConfidenceYouImg;
	[SerializeField] private Text BoardConfidenceManager;
	[SerializeField] private Image BoardConfidenceManagerImg;

	//---------------------------------------------------------------------

	public void RefreshPanel () {

		// Values are truncated, so 70.9 shows 70. That gets the yellow Okay colour, because only
		// values above 70 are Good.
		int confidenceInYou = GetBoardConfidenceInYou();
		int confidenceInManager = GetBoardConfidenceInManager();

		BoardConfidenceYou.text = confidenceInYou.ToString();
		HintsAndTipsPanel.SetConfidenceImage(confidenceInYou, BoardConfidenceYouImg);

		BoardConfidenceManager.text = confidenceInManager.ToString();
		HintsAndTipsPanel.SetConfidenceImage(confidenceInManager, BoardConfidenceManagerImg);
	}

    private int GetBoardConfidenceInYou() {
        return (int)DataManager.Instance.CurrentUser.BoardConfidenceInYou;
    }

    private int GetBoardConfidenceInManager () {
        return (int)DataManager.Instance.CurrentUser.BoardConfidenceInManager;
    }
}
