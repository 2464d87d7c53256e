using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// One arrow object is reused for every event. Each SetEvent call re-parents it under the given
/// transform and centres it there.
/// </summary>
public class DisplayArrow : MonoBehaviour {

    /// <summary>
    /// The text on the top of the display arrow
    /// i.e. Attacking, possession
    /// </summary>
    public Text _eventText = null;

    /// <summary>
    /// The color ontop of the display arrow, correlates to the team color
    /// </summary>
    public Image _color = null;

    /// <summary>
    /// Text on the bottom of the display arrow
    /// Team in possession
    /// </summary>
    public Text _teamText = null;

    /// <summary>
    /// Rect transform
    /// </summary>
    public RectTransform _self = null;

    public enum DisplayEvent
    {
        Possession,
        Attacking,
        Shot,
        Save,
        Miss,
        Corner,
        FreeKick,
        PenaltyGiven,
        PenaltyTaken,
        Goal
    }

    /// <summary>
    /// Sets the team name
    /// </summary>
    /// <param name="teamName"></param>
    public void SetTeam (string teamName)
    {
        _teamText.text = teamName;
    }

    /// <summary>
    /// Sets the event name and colour, also resets it to be centered
    /// </summary>
    public void SetEvent(Transform parent, DisplayEvent newEvent, string extraText)
    {
        // Setting an event is enough to show the arrow again after Hide.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // FreeKick has no case, so for it only extraText is lost and the previous text and colour
        // stay on the arrow.
        switch (newEvent)
        {
            case DisplayEvent.Possession:
                _eventText.text = ScriptLocalization.Possession + extraText;
                _color.color = new Color(19F / 255F, 158F / 255F, 37F / 255F);
                break;
            case DisplayEvent.Attacking:
                _eventText.text = ScriptLocalization.Attacking + extraText;
                _color.color = new Color(210F / 255F, 78F / 255F, 6F / 255F);
                break;
            case DisplayEvent.Shot:
                _eventText.text = ScriptLocalization.Chance + extraText;
                _color.color = new Color(163F / 255F, 0F, 0F);
                break;
            case DisplayEvent.Miss:
                _eventText.text = ScriptLocalization.Off_Target + extraText;
                _color.color = new Color(0f, 0f, 150f / 255f);
                break;
            case DisplayEvent.Save:
                _eventText.text = ScriptLocalization.Saved + extraText;
                _color.color = new Color(0f, 0f, 150f / 255f);
                break;
            case DisplayEvent.Goal:
                _eventText.text = ScriptLocalization.Goal + extraText;
                _color.color = new Color(19F / 255F, 158F / 255F, 37F / 255F);
                break;
            case DisplayEvent.Corner:
                _eventText.text = ScriptLocalization.Corner + extraText;
                _color.color = new Color(3f / 255f, 81f / 255f, 0);
                break;
            case DisplayEvent.PenaltyGiven:
                _eventText.text = ScriptLocalization.Penalty + extraText;
                _color.color = new Color(0, 0, 0);
                break;
            case DisplayEvent.PenaltyTaken:
                _eventText.text = ScriptLocalization.Shot + extraText;
                _color.color = new Color(0, 0, 0);
                break;
        }
        // SetParent keeps the world position by default, so the anchored position must be zeroed
        // after re-parenting, not before, to centre the arrow in its new parent.
        transform.SetParent(parent);
        _self.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// Hides the instance 
    /// </summary>
    public void Hide()
    {
        // The check means Hide can be called repeatedly without toggling anything.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
