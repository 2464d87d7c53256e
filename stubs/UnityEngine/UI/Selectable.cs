// Stand-in for Unity's UI controls (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup, Slider, Dropdown, InputField — values and events, nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler
    {
        static Selectable s_Selected;
        [SerializeField] bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool isSelected { get { return s_Selected == this; } }

        /// <summary>
        /// Only this control's own flag counts here. Unity also returns false when a parent
        /// CanvasGroup disallows interaction.
        /// </summary>
        public virtual bool IsInteractable() { return m_Interactable; }

        // Selecting makes this the selected control (and no other).
        public virtual void Select()
        {
            // No EventSystem is involved, so the previously selected control gets no OnDeselect
            // call as it would in Unity.
            OnSelect(null);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            s_Selected = this;
        }
    }

    /// <summary>
    /// Nothing here reacts to clicks or submit, so onClick fires only when invoked directly.
    /// Unity's Button invokes it on pointer click and submit.
    /// </summary>
    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null && IsActive())
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn) m_Group.NotifyToggleOn(this);
                }
            }
        }

        // Changing the value fires onValueChanged; turning on switches the others of the group off.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
                {
                    if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                    {
                        m_IsOn = true;
                        m_Group.NotifyToggleOn(this);
                    }
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group != null) m_Group.RegisterToggle(this);
        }

        protected override void OnDisable()
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            base.OnDisable();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

        /// <summary>
        /// There is no membership check here. Unity throws an ArgumentException when the toggle is
        /// not part of the group.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray())
                if (t != toggle) t.isOn = false;
        }

        public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] RectTransform m_FillRect;
        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; } }

        // Clamped to min..max; a change fires onValueChanged.
        public virtual float value { get { return m_Value; } set { Set(value); } }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == v) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            [SerializeField] Sprite m_Image;

            public OptionData() { }
            public OptionData(string text) { m_Text = text; }
            public OptionData(Sprite image) { m_Image = image; }
            public OptionData(string text, Sprite image) { m_Text = text; m_Image = image; }

            public string text { get { return m_Text; } set { m_Text = value; } }
            public Sprite image { get { return m_Image; } set { m_Image = value; } }
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] Text m_CaptionText;
        [SerializeField] int m_Value;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }

        // Kept within the options; a change fires onValueChanged.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            // A value at or past the option count shows an empty caption here, but Unity clamps
            // the index and shows the last option.
            if (m_CaptionText != null)
                m_CaptionText.text = m_Options.Count > 0 && m_Value < m_Options.Count ? m_Options[m_Value].text ?? "" : "";
        }

        public void AddOptions(List<OptionData> list) { m_Options.AddRange(list); RefreshShownValue(); }

        public void AddOptions(List<string> list)
        {
            foreach (string s in list) m_Options.Add(new OptionData(s));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";

        public bool isFocused { get; private set; }
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }

        /// <summary>
        /// Focus is set at once and never cleared here. Unity activates the field on its next
        /// update, so isFocused turns true a frame later.
        /// </summary>
        public void ActivateInputField() { isFocused = true; }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }
    }
}
