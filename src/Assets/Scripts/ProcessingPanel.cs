/*
 * Shows the current step of GameController's processing on a BasePanel, following the
 * ProcessingStageChanged event while the panel is enabled. Stages 0 to 4 show a localized step
 * label, stage 5 dismisses the panel, and any other value shows a generic wait message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProcessingPanel : BasePanel {

    public Text _currentStage;

    public void OnEnable() {
        GameController.ProcessingStageChanged += StageUpdated;
    }

    public void OnDisable() {
        GameController.ProcessingStageChanged -= StageUpdated;
    }

    /// <summary>
    /// Only a BringIn from the manager resets the label to stage 0; a direct call keeps the last
    /// label shown.
    /// </summary>
    public override void BringIn(bool calledByManager) {
        base.BringIn(calledByManager);
        if (calledByManager) {
            StageUpdated(0);
        }
    }

    public void StageUpdated(int stage) {
        switch(stage) {
            case 0:
                _currentStage.text = I2.Loc.ScriptLocalization.Preparing_Fixtures;
                break;
            case 1:
                _currentStage.text = I2.Loc.ScriptLocalization.Initialising_Budgets;
                break;
            case 2:
                _currentStage.text = I2.Loc.ScriptLocalization.Resolving_Contracts;
                break;
            case 3:
                _currentStage.text = I2.Loc.ScriptLocalization.Updating_Rosters;
                break;
            case 4:
                _currentStage.text = I2.Loc.ScriptLocalization.Cleaning_Up;
                break;
            case 5:
                Dismiss();
                break;
            default:
                _currentStage.text = I2.Loc.ScriptLocalization.Please_Wait_Processing;
                break;
        }
    }
}
