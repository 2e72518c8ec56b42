// Stand-in for Unity's UI (UnityEngine.UI.Text, Button, Slider) and UnityEngine.Events.UnityEvent.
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
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Derives from Component, so it has no enabled flag, unlike Unity's Text, which is a
    /// MonoBehaviour.
    /// </summary>
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>The value stays within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}
