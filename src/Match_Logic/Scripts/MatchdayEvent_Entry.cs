/*
 * Displays one match event row, setting its text and icon sprite together in SetEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchdayEvent_Entry : MonoBehaviour {

	public Text m_eventText;
    public Image m_eventIcon;

    public void SetEvent(string text, Sprite icon)
	{
        m_eventText.text = text;
        m_eventIcon.sprite = icon;
	}

}
