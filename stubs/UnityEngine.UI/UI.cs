// Stand-in for Unity's UI (UnityEngine.UI Image, Text, Button and the UnityEvent behind
// Button.onClick). Not Unity: each keeps the state the scripts read or set, and ToString prints
// what a person would see of it.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f, alpha = 1f;

        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>Kept in 0 to 1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }

        /// <summary>Sets the drawn alpha at once; the fade's duration is not played.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;

        public override string ToString() =>
            string.Format("Image enabled {0}, sprite {1}, color {2}, fill {3:0.000}, alpha {4:0.00}",
                enabled, sprite ? sprite.name : "none", color, fill, alpha);
    }

    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString() => "Text enabled " + enabled + ", \"" + text + "\"";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public override string ToString() => "Button interactable " + interactable;
    }
}
