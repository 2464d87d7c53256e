/*
 * Displays one substitution row, writing the incoming and outgoing player texts in SetEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubEvent_Entry : MonoBehaviour {

	public Text m_playerOnText;
	public Text m_playerOffText;

	public void SetEvent(string playerOn, string playerOff)
	{
		m_playerOnText.text = playerOn;
        m_playerOffText.text = playerOff;
	}
}
