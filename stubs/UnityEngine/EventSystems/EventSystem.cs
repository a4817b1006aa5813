// Stand-in for Unity's EventSystem: the current selection and the event data the pointer events carry.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    /// <summary>One is made by EngineDriver.Reset, on a GameObject named "EventSystem".</summary>
    public class EventSystem : MonoBehaviour
    {
        GameObject selected;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get { return selected; } }

        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) { this.selected = selected; }

        /// <summary>What every active raycaster hits at the event's position, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (var go in GraphicRaycaster.RaycastAll(eventData.position)) raycastResults.Add(new RaycastResult { gameObject = go });
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>Screen position of the pointer.</summary>
        public Vector2 position;
        /// <summary>-1 for the left mouse button.</summary>
        public int pointerId = -1;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
}
