using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Last step of taking a club: the user picks how to hold the device (landscape or portrait scenes), then starts at the club
/// </summary>
public class OrientationSelectPanel : BasePanel
{
    public Text titleText;
    public Text orientationText;
    public Text landscapeAdviceText;
    public Text portraitAdviceText;

    public Club myClub;
    public bool customClub;
    public bool anyClub;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            titleText.text = ScriptLocalization.SelecPreferredOrientation;
            orientationText.text = ScriptLocalization.OrientationText;
            landscapeAdviceText.text = ScriptLocalization.OrientationadviceLand;
            portraitAdviceText.text = ScriptLocalization.OrientationadvicePort;
        }
    }

    public void OnLandscape()
    {
        TakeClub(true);
    }

    public void OnPortrait()
    {
        TakeClub(false);
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);

        if (calledByManager)
        {
            // backed out: the next club taken comes with its own mode
            customClub = false;
            anyClub = false;
        }
    }

    private void TakeClub(bool landscape)
    {
        if (myClub == null)
        {
            return;
        }

        DataManager.SwitchOrientation(landscape);
        GameController.Instance.SetClub(myClub, customClub, anyClub);
    }
}
