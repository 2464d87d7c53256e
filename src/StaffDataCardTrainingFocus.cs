using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The training focus part of the manager's card: the user picks what the squad works on
/// (User.TrainingFocus, read by the player ratings and changed by the manager before matches, Club.CheckTrainingFocus).
/// </summary>
public class StaffDataCardTrainingFocus : MonoBehaviour
{
    // the order is User.TrainingFocus's: Player reads 0 defending, 1 possession, 2 attacking, 3 finishing
    public enum TrainingFocus
    {
        Defending,
        Possession,
        Attacking,
        Finishing
    }

    public Text titleText;
    public Text focusText;
    // one highlight per focus, in TrainingFocus order
    public GameObject[] focusSelected;

    private void OnEnable()
    {
        UpdateDisplayData();
    }

    // the focus buttons pass their TrainingFocus index
    public void OnFocusSelected(int focus)
    {
        // Only indices 0 to 3 are stored, so a focus set from here is always a TrainingFocus
        // value.
        if (DataManager.Instance.CurrentUser == null || focus < 0 || focus > (int)TrainingFocus.Finishing)
        {
            return;
        }

        DataManager.Instance.CurrentUser.TrainingFocus = focus;
        UpdateDisplayData();
    }

    public void UpdateDisplayData()
    {
        if (DataManager.Instance == null || DataManager.Instance.CurrentUser == null)
        {
            return;
        }

        // The stored int is cast without a range check. A value outside 0 to 3 shows the "tap to
        // select" text and lights no highlight.
        TrainingFocus focus = (TrainingFocus)DataManager.Instance.CurrentUser.TrainingFocus;

        if (titleText != null)
        {
            titleText.text = I2.Loc.ScriptLocalization.TRAINING_FOCUS;
        }
        if (focusText != null)
        {
            focusText.text = GetFocusString(focus);
        }
        if (focusSelected != null)
        {
            for (int i = 0; i < focusSelected.Length; i++)
            {
                if (focusSelected[i] != null)
                {
                    // The highlight whose index equals the focus is switched on; entries beyond
                    // index 3 are always off.
                    focusSelected[i].SetActive(i == (int)focus);
                }
            }
        }
    }

    public static string GetFocusString(TrainingFocus focus)
    {
        switch (focus)
        {
            case TrainingFocus.Defending: return I2.Loc.ScriptLocalization.Defending;
            case TrainingFocus.Possession: return I2.Loc.ScriptLocalization.Possession;
            case TrainingFocus.Attacking: return I2.Loc.ScriptLocalization.Attacking;
            case TrainingFocus.Finishing: return I2.Loc.ScriptLocalization.Finishing;
            // Reached for any stored value that is not a TrainingFocus member.
            default: return I2.Loc.ScriptLocalization.Tap_to_select_training_focus;
        }
    }
}
