using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// Pop-up of the load screen: warns that starting a new game replaces the current save before it is started.
public class StartNewGameWarning : BasePanel
{
    public Text titleText;
    public Text warningText;

    public LoadSaveGamePanel loadSaveGamePanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (titleText != null)
            {
                titleText.text = ScriptLocalization.Start_New_Game;
            }
            if (warningText != null)
            {
                warningText.text = ScriptLocalization.StartGameWarning;
            }
        }
    }

    public void OnStartNewGame()
    {
        Dismiss();

        if (loadSaveGamePanel != null)
        {
            loadSaveGamePanel.OnStartNewGameWithoutWarning();
        }
    }

    public void OnCancel()
    {
        Dismiss();
    }
}
