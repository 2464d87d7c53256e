// Stand-in for Unity's assets and device components (UnityEngine): Sprite, Font, AudioSource, Animator, Canvas, CanvasGroup — state only, nothing drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        // The delay is in samples at 44.1 kHz; nothing is played.
        public void Play(ulong delay = 0) { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        // The triggers set, in order.
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
    }
}
