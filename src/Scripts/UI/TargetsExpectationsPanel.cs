using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board's targets and expectations on the board screen: the league finish first, then each of the season's other targets
/// </summary>
public class TargetsExpectationsPanel : MonoBehaviour
{
    public TargetExpectation targetPrefab;
    public RectTransform targetsParent;

    private List<TargetExpectation> _targetRows = new List<TargetExpectation>();

    public void UpdatePanel()
    {
        int rowCount = 1 + DataManager.Instance.CurrentUser.targets.GetSubTargetCount();

        while (_targetRows.Count < rowCount)
        {
            TargetExpectation newRow = Instantiate(targetPrefab, targetsParent);
            _targetRows.Add(newRow);
        }

        for (int i = 0; i < _targetRows.Count; i++)
        {
            if (i < rowCount)
            {
                _targetRows[i].gameObject.SetActive(true);
                _targetRows[i].UpdateTarget(i);
            }
            else
            {
                _targetRows[i].gameObject.SetActive(false);
            }
        }
    }
}
