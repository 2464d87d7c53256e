using UnityEngine;

[System.Serializable]
public class Transition
{
	public Tweener.Type m_easing;

	public enum TransitionType
	{
		Translate,
		Scale,
		Fade
	}
	public TransitionType m_type;

	//Vec2 -> Position, Size
	public Vector2 m_startVec2;
	public Vector2 m_endVec2;

	//Value -> Fading
	public float m_startValue;
	public float m_endValue;

	//Values -> Color
	public Color m_startColor;
	public Color m_endColor;

	//Time -> Controls
	public float m_time;
	public float m_delay;

	Vector3 currentVec3;

	/// <summary>
	/// Returns true when finished. time counts from the manager's start and m_delay is taken off
	/// first, so nothing is written during the delay. Example: with delay 0.2 and m_time 0.5, it
	/// finishes after 0.7.
	/// </summary>
	public bool UpdateTransition(RectTransform transform, CanvasGroup canvasGroup, float time)
	{
		switch (m_type)
		{
		case TransitionType.Translate:
			if ((time -= m_delay) >= 0.0f)
			{
				//Check if we're finished
				if (time >= m_time)
				{
					time = m_time;
					transform.localPosition = m_endVec2;
					return true;
				}

				//Convert input in range to out range
				float t = Tweener.Tween(m_easing, time, 0.0f, 1.0f, m_time);

				//Lerp betweem the vectors
				transform.localPosition = m_startVec2 + (m_endVec2 - m_startVec2) * t;

				return false;
			}
			return false;

		case TransitionType.Scale:
			if ((time -= m_delay) >= 0.0f)
			{
				//Check if we're finished
				if (time > m_time)
				{
					time = m_time;
					transform.localScale = m_endVec2;
					return true;
				}

				float t = Tweener.Tween(m_easing, time, 0.0f, 1.0f, m_time);

				//Lerp betweem the vectors
				transform.localScale = m_startVec2 + (m_endVec2 - m_startVec2) * t;

				return false;
			}
			return false;

		case TransitionType.Fade:
			if ((time -= m_delay) >= 0.0f)
			{
				//Check if we're finished
				if (time > m_time)
				{
					time = m_time;
					canvasGroup.alpha = m_endValue;
					return true;
				}

				float t = Tweener.Tween(m_easing, time, 0.0f, 1.0f, m_time);

				//Lerp betweem the vectors
				canvasGroup.alpha = m_startValue + (m_endValue - m_startValue) * t;

				return false;
			}
			return false;
		}

		// An unhandled type reports itself finished at once.
		return true;
	}
}
