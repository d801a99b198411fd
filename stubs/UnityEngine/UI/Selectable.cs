// Stand-in for UnityEngine.UI's controls (Selectable, Button, Toggle, Slider, InputField): values held and
// events fired as in Unity. Click() and Submit(line) are the host's way to click or type into a control;
// as from Unity's event system, an exception in a listener is logged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;

        internal bool Usable => interactable && isActiveAndEnabled;

        internal static void Logged(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        public void Click() { if (Usable) Logged(onClick.Invoke); }
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public void Click() { if (Usable) Logged(() => isOn = !isOn); }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue;
        public float maxValue = 1;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (current == v) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Password }

        string current = "";
        ContentType type;
        public Text textComponent;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text
        {
            get => current;
            set
            {
                value ??= "";
                if (current == value) return;
                current = value;
                UpdateLabel();
                onValueChanged.Invoke(value);
            }
        }

        public ContentType contentType { get => type; set { type = value; UpdateLabel(); } }

        /// <summary>
        /// Both bodies are empty, so the field gets no focus or caret, unlike Unity, which starts
        /// or ends editing.
        /// </summary>
        public void ActivateInputField() { }
        public void DeactivateInputField() { }

        public void Submit(string line)
        {
            if (Usable) Logged(() => { text = line; onEndEdit.Invoke(current); });
        }

        void UpdateLabel()
        {
            if (textComponent != null) textComponent.text = type == ContentType.Password ? new string('*', current.Length) : current;
        }
    }
}
