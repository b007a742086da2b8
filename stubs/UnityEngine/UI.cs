// Stands in for Unity's UI (Text, Image, Button) and UnityEvent: a plain stand-in that keeps their
// state; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => calls.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();

        /// <summary>A tap: it reaches the button only when every CanvasGroup on it and on its parents is interactable and blocks raycasts.</summary>
        public bool Click()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !(group.interactable && group.blocksRaycasts)) return false;
            onClick.Invoke();
            return true;
        }
    }
}
