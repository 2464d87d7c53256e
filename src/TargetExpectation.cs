/*
 * Fills one row of the club's target list with a label, the expected value, the current value and
 * one of three state markers. Slot 0 uses the club's league position against its expected finish,
 * and every other slot reads sub-target slot - 1 from the current user's targets. Both paths only
 * switch between onTarget and belowTarget, and levelWithTarget is never shown by this method.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetExpectation : MonoBehaviour
{
    public Text targetType;
    public Text targetExpectation;
    public Text targetCurrentValue;

    public GameObject onTarget;
    public GameObject levelWithTarget;
    public GameObject belowTarget;

    public void UpdateTarget(int slot)
    {
        Club myClub = GameController.Instance.GetMyClub();

        // If there is no club, the row is left exactly as it was.
        if (myClub != null)
        {
            if (slot == 0) // league position is always the first entry
            {
                targetType.text = I2.Loc.ScriptLocalization.League;
                targetExpectation.text = myClub.GetExpectedFinishAsString();
                targetCurrentValue.text = myClub.GetCurrentPositionString();

                // A lower rank number is a higher league place. With an expected lower bound of 6,
                // rank 4 shows onTarget and rank 8 shows belowTarget.
                if (myClub.GetCurrentRank() <= myClub.GetExpectedFinishLowerBound())
                {
                    onTarget.SetActive(true);
                    levelWithTarget.SetActive(false);
                    belowTarget.SetActive(false);
                }
                else
                {
                    onTarget.SetActive(false);
                    levelWithTarget.SetActive(false);
                    belowTarget.SetActive(true);
                }
            }
            else
            {
                bool achievedTarget;
                string subTargetTitle, subTargetExpectation, subTargetResult;
                // Slot 1 maps to sub-target index 0, because slot 0 is taken by the league row.
                DataManager.Instance.CurrentUser.targets.GetSubTargetInfo(slot - 1, out subTargetTitle, out subTargetExpectation, out subTargetResult, out achievedTarget);

                targetType.text = subTargetTitle;
                targetExpectation.text = subTargetExpectation;
                targetCurrentValue.text = subTargetResult;

                // The success flag comes straight from the sub-target lookup, not from comparing
                // the expectation and result strings here.
                if (achievedTarget)
                {
                    onTarget.SetActive(true);
                    levelWithTarget.SetActive(false);
                    belowTarget.SetActive(false);
                }
                else
                {
                    onTarget.SetActive(false);
                    levelWithTarget.SetActive(false);
                    belowTarget.SetActive(true);
                }
            }
        }
    }
}
