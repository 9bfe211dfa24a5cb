// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// texts, images, input fields, buttons and their events, and the pointer handlers that Engine.Click calls.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T>(T value);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();

        public void AddListener(UnityAction<T> call) => calls.Add(call);

        public void Invoke(T value)
        {
            foreach (UnityAction<T> call in calls.ToArray())
                call(value);
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        bool isInteractable = true;

        public bool interactable
        {
            get => isInteractable;
            set => Engine.Change(ref isInteractable, value, name, "interactable " + Engine.Format(value));
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set => Engine.Change(ref shown, value, name, "text \"" + value + "\"");
        }
    }

    public class Image : Behaviour
    {
        Sprite shown;
        Color tint = Color.white;
        public bool preserveAspect;

        public Sprite sprite
        {
            get => shown;
            set => Engine.Change(ref shown, value, name, "sprite " + (value == null ? "none" : value.name));
        }

        public Color color
        {
            get => tint;
            set => Engine.Change(ref tint, value, name, "color " + value);
        }
    }

    public class InputField : Selectable
    {
        string shown = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text
        {
            get => shown;
            set => Engine.Change(ref shown, value, name, "text \"" + value + "\"");
        }

        /// <summary>
        /// Only a line is shown and no focus is given, unlike Unity, which selects the field for
        /// typing.
        /// </summary>
        public void ActivateInputField() => Engine.Show(name, "ready to type");
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class EventSystem
    {
        /// <summary>
        /// current is never null here, unlike Unity, where it is null while no EventSystem is
        /// enabled.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject() => Engine.pointerOverUI;
    }
}
