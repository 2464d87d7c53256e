/*
 * Counts Show and Hide calls so the panel plays its bring-in transition on the first Show and
 * dismisses only after matching Hides.
 */
using UnityEngine;

[RequireComponent(typeof(TransitionManager))]
public class PanelBackground : MonoBehaviour
{
	TransitionManager m_transMan;
	int m_showCount;
	bool m_active;

	void Awake()
	{
		m_transMan = GetComponent<TransitionManager>();
	}

	public void Show()
	{
		++m_showCount;

		if (m_active == false)
		{
			// Empty callback: nothing waits for the transition to finish.
			m_transMan.PlayTransition(TransitionPlacement.BringIn, () => { });

			m_active = true;
		}
	}

	public void Hide()
	{
		--m_showCount;

		if (m_active && m_showCount <= 0)
		{
			m_transMan.PlayTransition(TransitionPlacement.Dismiss, () => { });

			m_active = false;
		}
	}
}
