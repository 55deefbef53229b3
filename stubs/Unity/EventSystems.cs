// Stand-in for Unity's event system (UnityEngine.EventSystems): the pointer handler interfaces, the
// pointer event data, and EventSystem.RaycastAll, which finds the graphics under a screen point.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        private readonly EventSystem eventSystem;

        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }

        /// <summary>Screen-space overlay canvases have no camera; the stand-in never has one.</summary>
        public Camera pressEventCamera => null;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public int sortingOrder;
        public int index;
        public Vector2 screenPosition;
    }

    public class EventSystem : MonoBehaviour
    {
        private static EventSystem instance;

        /// <summary>The enabled event system; one is made on first use if the scene has none.</summary>
        public static EventSystem current
        {
            get
            {
                if (!instance) instance = new GameObject("EventSystem").AddComponent<EventSystem>();
                return instance;
            }
            set => instance = value;
        }

        private void OnEnable() => instance = this;

        private void OnDisable()
        {
            if (instance == this) instance = null;
        }

        /// <summary>
        /// Every active graphic that is a raycast target and whose rectangle holds the point, topmost
        /// first: a higher sorting order of the nearest canvas first, then later in the hierarchy
        /// (depth first, children after their parent) first.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(UI.Graphic graphic, int order, List<int> path)>();
            var rootOrder = new Dictionary<Transform, int>();
            foreach (UI.Graphic g in UI.Graphic.Live)
            {
                Transform root = g.transform.root;
                if (!rootOrder.ContainsKey(root)) rootOrder[root] = rootOrder.Count;
                if (!g.isActiveAndEnabled || !g.raycastTarget) continue;
                if (!g.rectTransform.WorldRect.Contains(eventData.position)) continue;
                Canvas canvas = g.canvas;
                hits.Add((g, canvas ? canvas.sortingOrder : 0, HierarchyPath(g.transform, rootOrder[root])));
            }
            hits.Sort((a, b) =>
            {
                if (a.order != b.order) return b.order.CompareTo(a.order);
                return -ComparePaths(a.path, b.path);
            });
            for (int i = 0; i < hits.Count; i++)
                raycastResults.Add(new RaycastResult
                {
                    gameObject = hits[i].graphic.gameObject,
                    sortingOrder = hits[i].order,
                    index = i,
                    screenPosition = eventData.position,
                });
        }

        /// <summary>The root's place among the roots (the order their first graphics were made), then each sibling index down to the object.</summary>
        static List<int> HierarchyPath(Transform t, int rootIndex)
        {
            var path = new List<int>();
            for (; t.parent != null; t = t.parent) path.Insert(0, t.GetSiblingIndex());
            path.Insert(0, rootIndex);
            return path;
        }

        static int ComparePaths(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
    }
}
