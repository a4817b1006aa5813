// Stand-in for Unity UI's selectables: Selectable, Button, Toggle, ToggleGroup, InputField.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>The Animator on the same object, or null.</summary>
        public Animator animator { get { return GetComponent<Animator>(); } }

        /// <summary>The previous active, interactable selectable in scene hierarchy order, or null.</summary>
        public Selectable FindSelectableOnUp() { return Neighbour(-1); }

        /// <summary>The next active, interactable selectable in scene hierarchy order, or null.</summary>
        public Selectable FindSelectableOnDown() { return Neighbour(1); }

        Selectable Neighbour(int step)
        {
            var all = new List<Selectable>();
            foreach (var go in Engine.SceneObjects())
            {
                foreach (var c in go.components)
                {
                    if (c is Selectable s && (ReferenceEquals(s, this) || (s.interactable && s.isActiveAndEnabled))) all.Add(s);
                }
            }
            int i = all.FindIndex(s => ReferenceEquals(s, this));
            int j = i + step;
            return i < 0 || j < 0 || j >= all.Count ? null : all[j];
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : MonoBehaviour { }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        /// <summary>Switching one toggle of a group on switches the others off.</summary>
        public ToggleGroup group;
        bool on;

        /// <summary>Raises onValueChanged when the value changes.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (value && group != null)
                {
                    foreach (var go in Engine.SceneObjects())
                    {
                        var other = go.GetComponent<Toggle>();
                        if (other != null && other != this && other.group == group) other.isOn = false;
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;

        /// <summary>Selects the field in EventSystem.current.</summary>
        public void OnPointerClick(PointerEventData eventData) { EventSystem.current.SetSelectedGameObject(gameObject); }
    }
}
