/*
 * Colors a row of image segments: the first `active` segments get the active color, segments up to
 * `potential` get the potential color, and the rest get the inactive color. `Awake` applies the
 * serialized counts so the bar is colored before any caller sets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SegmentedProgressBar : MonoBehaviour
{
    [SerializeField]
    private Image[] _segments;
    [SerializeField]
    private int _activeCount, _potentialCount;
    public Color _activeColor = Color.green, _potentialColor = Color.yellow, _inactiveColor = Color.grey;

    private void Awake()
    {
        SetProgress(_activeCount, _potentialCount);
    }

    public void SetProgress(int active, int potential = 0)
    {
        // Out-of-range values are logged, and the previous colors and counts are kept.
        if (active > _segments.Length || potential > _segments.Length)
        {
            Debug.LogError("Segmented Progress bar value out of range");
            return;
        }
        _activeCount = active;
        _potentialCount = potential;
        // For example, `SetProgress(2, 4)` colors indexes 2 and 3 yellow. `SetProgress(3)` gives
        // no potential segments because potential is not above active.
        for (int i = 0; i < _segments.Length; i++)
        {
            if (i < _activeCount)
                _segments[i].color = _activeColor;
            else if (i < _potentialCount)
                _segments[i].color = _potentialColor;
            else
                _segments[i].color = _inactiveColor;
        }
    }
}
