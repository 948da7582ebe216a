// Stand-in for the UGUI controls (UnityEngine.UI.Selectable, Button, Toggle, ToggleGroup, Slider, InputField, Dropdown): state and events, no visuals.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Base of the controls a user can operate.</summary>
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		/// <summary>
		/// Reads only the interactable flag; Unity also refuses interaction when an enclosing
		/// CanvasGroup has interactable turned off.
		/// </summary>
		public virtual bool IsInteractable()
		{
			return m_Interactable;
		}
	}

	/// <summary>Invokes onClick when clicked while active and interactable.</summary>
	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			if (!IsActive() || !IsInteractable())
				return;
			m_OnClick.Invoke();
		}
	}

	/// <summary>An on/off switch. onValueChanged fires only when isOn really changes. In a group, turning one on turns
	/// the others off; turning the last one off is refused unless the group allows switching off.</summary>
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();

		[SerializeField] private ToggleGroup m_Group;
		[SerializeField] private bool m_IsOn;

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null)
					m_Group.UnregisterToggle(this);
				m_Group = value;
				if (m_Group != null)
				{
					m_Group.RegisterToggle(this);
					if (m_IsOn)
						m_Group.NotifyToggleOn(this);
				}
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set { Set(value, true); }
		}

		/// <summary>Sets isOn without firing onValueChanged (the group still switches the others off).</summary>
		public void SetIsOnWithoutNotify(bool value)
		{
			Set(value, false);
		}

		void Set(bool value, bool sendCallback)
		{
			bool was = m_IsOn;
			if (was == value)
				return;
			m_IsOn = value;
			if (m_Group != null && IsActive())
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this, sendCallback);
				}
			}
			if (sendCallback && m_IsOn != was)
				onValueChanged.Invoke(m_IsOn);
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			InternalToggle();
		}

		/// <summary>What a click does: flips isOn while active and interactable.</summary>
		internal void InternalToggle()
		{
			if (!IsActive() || !IsInteractable())
				return;
			isOn = !isOn;
		}
	}

	/// <summary>Keeps at most one of its toggles on.</summary>
	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] private bool m_AllowSwitchOff;
		private readonly List<Toggle> m_Toggles = new List<Toggle>();

		public bool allowSwitchOff
		{
			get { return m_AllowSwitchOff; }
			set { m_AllowSwitchOff = value; }
		}

		internal void RegisterToggle(Toggle toggle)
		{
			if (!m_Toggles.Contains(toggle))
				m_Toggles.Add(toggle);
		}

		internal void UnregisterToggle(Toggle toggle)
		{
			m_Toggles.Remove(toggle);
		}

		/// <summary>Turns every other toggle of the group off.</summary>
		public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
		{
			// Any toggle is accepted, even one never registered here; Unity throws an
			// ArgumentException for a toggle outside the group.
			foreach (Toggle other in m_Toggles.ToArray())
			{
				if (other == toggle)
					continue;
				if (sendCallback)
					other.isOn = false;
				else
					other.SetIsOnWithoutNotify(false);
			}
		}

		public bool AnyTogglesOn()
		{
			return m_Toggles.Find(t => t.isOn) != null;
		}

		public IEnumerable<Toggle> ActiveToggles()
		{
			return m_Toggles.FindAll(t => t.isOn);
		}

		public void SetAllTogglesOff(bool sendCallback = true)
		{
			bool oldAllowSwitchOff = m_AllowSwitchOff;
			m_AllowSwitchOff = true;
			foreach (Toggle t in m_Toggles.ToArray())
			{
				if (sendCallback)
					t.isOn = false;
				else
					t.SetIsOnWithoutNotify(false);
			}
			m_AllowSwitchOff = oldAllowSwitchOff;
		}
	}

	/// <summary>A value between minValue and maxValue; onValueChanged fires when it changes.</summary>
	public class Slider : Selectable
	{
		/// <summary>
		/// This slider has no pointer handling, so nothing here drags the handle; Unity's Slider
		/// sets its value from pointer presses and drags.
		/// </summary>
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private float m_MinValue = 0;
		[SerializeField] private float m_MaxValue = 1;
		[SerializeField] private bool m_WholeNumbers;
		[SerializeField] protected float m_Value;
		[SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

		public SliderEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public float minValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; Set(m_Value, true); }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; Set(m_Value, true); }
		}

		public bool wholeNumbers
		{
			get { return m_WholeNumbers; }
			set { m_WholeNumbers = value; Set(m_Value, true); }
		}

		public virtual float value
		{
			get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
			set { Set(value, true); }
		}

		public float normalizedValue
		{
			get { return m_MinValue == m_MaxValue ? 0 : (value - m_MinValue) / (m_MaxValue - m_MinValue); }
			set { this.value = m_MinValue + (m_MaxValue - m_MinValue) * Mathf.Clamp01(value); }
		}

		public virtual void SetValueWithoutNotify(float input)
		{
			Set(input, false);
		}

		protected virtual void Set(float input, bool sendCallback)
		{
			float newValue = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
			if (m_WholeNumbers)
				newValue = Mathf.Round(newValue);
			if (m_Value == newValue)
				return;
			m_Value = newValue;
			if (sendCallback)
				m_OnValueChanged.Invoke(newValue);
		}
	}

	/// <summary>An editable text field. Setting text fires onValueChanged when it changes; onEndEdit fires when editing
	/// ends (the stand-in's "type" command).</summary>
	public class InputField : Selectable
	{
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected Text m_TextComponent;
		[SerializeField] protected Graphic m_Placeholder;
		[SerializeField] private int m_CharacterLimit;
		[SerializeField] private bool m_ReadOnly;
		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public Text textComponent
		{
			get { return m_TextComponent; }
			set { m_TextComponent = value; UpdateLabel(); }
		}

		public Graphic placeholder
		{
			get { return m_Placeholder; }
			set { m_Placeholder = value; UpdateLabel(); }
		}

		/// <summary>Longest text kept; 0 means no limit.</summary>
		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set { m_CharacterLimit = Math.Max(0, value); }
		}

		public bool readOnly
		{
			get { return m_ReadOnly; }
			set { m_ReadOnly = value; }
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
		}

		public OnChangeEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public string text
		{
			get { return m_Text; }
			set { SetText(value, true); }
		}

		public void SetTextWithoutNotify(string input)
		{
			SetText(input, false);
		}

		/// <summary>
		/// Only null, the character limit and equality are handled here; Unity's input field also
		/// strips newlines and tabs on a single-line field and runs character validation.
		/// </summary>
		void SetText(string value, bool sendCallback)
		{
			value = value ?? string.Empty;
			if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit)
				value = value.Substring(0, m_CharacterLimit);
			if (m_Text == value)
				return;
			m_Text = value;
			UpdateLabel();
			if (sendCallback)
				m_OnValueChanged.Invoke(m_Text);
		}

		/// <summary>Ends editing: fires onEndEdit with the current text.</summary>
		public void DeactivateInputField()
		{
			// Fires onEndEdit on every call; Unity does nothing here unless the field is being
			// edited.
			m_OnEndEdit.Invoke(m_Text);
		}

		/// <summary>Shows the text in the text component and the placeholder only while the text is empty.</summary>
		void UpdateLabel()
		{
			if (m_TextComponent != null)
				m_TextComponent.text = m_Text;
			if (m_Placeholder != null)
				m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
		}
	}

	/// <summary>A choice among options; value is the chosen index.</summary>
	public class Dropdown : Selectable
	{
		/// <summary>
		/// Clicking never opens an option list here, as it does in Unity, so choices are made only
		/// through value.
		/// </summary>
		[Serializable]
		public class OptionData
		{
			[SerializeField] private string m_Text;
			[SerializeField] private Sprite m_Image;

			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public OptionData(Sprite image) { this.image = image; }
			public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

			public string text { get { return m_Text; } set { m_Text = value; } }
			public Sprite image { get { return m_Image; } set { m_Image = value; } }
		}

		[Serializable]
		public class OptionDataList
		{
			[SerializeField] private List<OptionData> m_Options = new List<OptionData>();

			public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		[SerializeField] private Text m_CaptionText;
		[SerializeField] private Image m_CaptionImage;
		[SerializeField] private int m_Value;
		[SerializeField] private OptionDataList m_Options = new OptionDataList();
		[SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

		public Text captionText
		{
			get { return m_CaptionText; }
			set { m_CaptionText = value; RefreshShownValue(); }
		}

		public Image captionImage
		{
			get { return m_CaptionImage; }
			set { m_CaptionImage = value; RefreshShownValue(); }
		}

		public List<OptionData> options
		{
			get { return m_Options.options; }
			set { m_Options.options = value; RefreshShownValue(); }
		}

		public DropdownEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		/// <summary>Index of the chosen option. Ignored while there are no options or when unchanged; kept within the options.</summary>
		public int value
		{
			get { return m_Value; }
			set
			{
				if (value == m_Value || options.Count == 0)
					return;
				m_Value = Mathf.Clamp(value, 0, options.Count - 1);
				RefreshShownValue();
				m_OnValueChanged.Invoke(m_Value);
			}
		}

		/// <summary>Shows the chosen option in the caption text/image.</summary>
		public void RefreshShownValue()
		{
			OptionData data = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)] : null;
			if (m_CaptionText != null)
				m_CaptionText.text = data != null && data.text != null ? data.text : string.Empty;
			if (m_CaptionImage != null)
			{
				m_CaptionImage.sprite = data != null ? data.image : null;
				m_CaptionImage.enabled = m_CaptionImage.sprite != null;
			}
		}

		public void AddOptions(List<OptionData> options)
		{
			this.options.AddRange(options);
			RefreshShownValue();
		}

		public void AddOptions(List<string> options)
		{
			foreach (string text in options)
				this.options.Add(new OptionData(text));
			RefreshShownValue();
		}

		public void ClearOptions()
		{
			options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}
	}
}
