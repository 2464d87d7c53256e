using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class TransitionManager : MonoBehaviour
{
	//Use the unscaledDeltaTime instead of the regular time for pause menus
	public bool m_unscaledTime = false;

	//Check if this manager is transitioning
	bool m_bIsTransitioning;

	//How long has this manager been transitioning for
	float m_activeTime;

	//Transitions
	List<Transition> m_activeTransitions = new List<Transition>();
	[HideInInspector]
	public TransitionCollection[] m_transitions = new TransitionCollection[2];

	//Transform
	RectTransform m_transform;
	CanvasGroup m_canvasGroup;

	//Transition complete event
	Action TransitionCompleteEvent;

	//Check if the manager is transitioning
	public bool IsTransitioning()
	{
		return m_bIsTransitioning;
	}

	void Awake()
	{
		m_transform = GetComponent<RectTransform>();
		m_canvasGroup = GetComponent<CanvasGroup>();
	}

	public CanvasGroup GetCanvasGroup()
	{
		return m_canvasGroup;
	}

	public void ForceEndTransitions()
	{
		for (int i = 0; i < m_activeTransitions.Count; ++i)
		{
			// A time past delay plus duration makes each transition write its end value and report
			// finished. The extra 1.0 also satisfies the strict greater-than checks.
			if (m_activeTransitions[i].UpdateTransition(m_transform, m_canvasGroup, m_activeTransitions[i].m_time + m_activeTransitions[i].m_delay + 1.0f))
			{
				// Step i back after RemoveAt so the element that shifted into slot i is not
				// skipped.
				m_activeTransitions.RemoveAt(i);
				--i;
			}
		}

		if (m_activeTransitions.Count == 0 && TransitionCompleteEvent != null)
		{
			TransitionCompleteEvent();
			TransitionCompleteEvent = null;
		}
	}

	public void PlayTransition(TransitionPlacement placement, Action TransitionComplete)
	{
		//Check if there are any transitions at the placement
		if (m_transitions[(int)placement].transitions.Count > 0)
		{
			// Copying keeps removals from emptying the serialized collection. Any running
			// transitions and their pending callback are dropped without being called.
			m_activeTransitions = new List<Transition>(m_transitions[(int)placement].transitions);
			m_bIsTransitioning = true;
			m_activeTime = 0.0f;

			TransitionCompleteEvent = TransitionComplete;
		}
		else
		{
			// With nothing configured, the callback runs immediately, so callers still get
			// completion.
			if (TransitionComplete != null)
			{
				TransitionComplete();
			}

			Debug.LogWarning("No Transition exists on panel: " + gameObject.name + " for placement: " + placement);
		}
	}

	void Update()
	{
		if (m_bIsTransitioning)
		{
			//Update how long this has been transitioning for
			if (m_unscaledTime)
			{
				// Unscaled time keeps transitions moving while timeScale is 0.
				m_activeTime += Time.unscaledDeltaTime;
			}
			else
			{
				m_activeTime += Time.deltaTime;
			}
			

			//Update the active transitions
			for (int i = 0; i < m_activeTransitions.Count; ++i)
			{
				if (m_activeTransitions[i].UpdateTransition(m_transform, m_canvasGroup, m_activeTime))
				{
					m_activeTransitions.RemoveAt(i);
					--i;
				}
			}

			//Check if the transition has completed
			if (m_activeTransitions.Count == 0)
			{
				m_bIsTransitioning = false;
				if (TransitionCompleteEvent != null)
				{
					TransitionCompleteEvent();
					// Cleared after the call so it fires only once.
					TransitionCompleteEvent = null;
				}
			}
		}
	}

	[Serializable]
	public class TransitionCollection
	{
		public List<Transition> transitions = new List<Transition>();
	}
}
