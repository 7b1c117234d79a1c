// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): Image, Text, Button, InputField.
// Nothing is drawn: each keeps its state, and the host presses buttons and types into fields.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Each control only stores its values, an event calls its listeners in the order added over a
    /// copy of the list, and a cloned Button gets an empty onClick; TextAnchor lists three names,
    /// so their numbers differ from Unity's.
    /// </summary>
    public enum TextAnchor { UpperCenter, MiddleLeft, MiddleCenter }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override Component Clone()
        {
            Button b = (Button)base.Clone();
            b.onClick = new ButtonClickedEvent();
            return b;
        }
    }

    public class InputField : Selectable
    {
        string value = "";
        public int characterLimit { get; set; }
        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();

        /// <summary>As typed: cut to characterLimit when one is set; a change is reported.</summary>
        public string text
        {
            get => value;
            set
            {
                string cut = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
                if (cut == this.value) return;
                this.value = cut;
                onValueChanged.Invoke(cut);
            }
        }
    }
}
