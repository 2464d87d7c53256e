/*
 * Shows the fans' confidence in the user and in the manager: RefreshPanel reads both values from
 * the current user, writes each as whole-number text and lets HintsAndTipsPanel pick the matching
 * confidence image. The panel updates only when RefreshPanel is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FansSnapshotPanel : MonoBehaviour
{
    [SerializeField]
    private Text chairmanConfidence;
    [SerializeField]
    private Image chairmanConfidenceImg;
    [SerializeField]
    private Text managerConfidence;
    [SerializeField]
    private Image managerConfidenceImg;

    public void RefreshPanel()
    {
        int confidenceInYou = GetFansConfidenceInYou();
        int confidenceInManager = GetFansConfidenceInManager();
        chairmanConfidence.text = confidenceInYou.ToString();
        HintsAndTipsPanel.SetConfidenceImage(confidenceInYou, chairmanConfidenceImg);
        managerConfidence.text = confidenceInManager.ToString();
        HintsAndTipsPanel.SetConfidenceImage(confidenceInManager, managerConfidenceImg);
    }

    private int GetFansConfidenceInYou()
    {
        Club _myClub = GameController.Instance.GetMyClub();

        // The int cast drops any fraction, so 72.9 shows as 72.
        return (int) DataManager.Instance.CurrentUser.FansConfidenceInYou;

    }
    
    private int GetFansConfidenceInManager()
    {
        Club _myClub = GameController.Instance.GetMyClub();

        return (int) DataManager.Instance.CurrentUser.FansConfidenceInManager;

    }
}
