// Stand-in for Unity UI (UnityEngine.UI): Graphic, Image, the Selectable controls (Button, Toggle,
// Slider), ScrollRect, the layout groups, the canvas update at the end of each frame (layout pass,
// then the graphics are drawn) and, in UnityEngine, Canvas, Camera, RectOffset and
// RectTransformUtility. Nothing is drawn: a graphic keeps what it was asked to show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
    }

    /// <summary>A blank placeholder: screen-space overlay canvases need none.</summary>
    public class Camera : Behaviour { }

    [Serializable]
    public class RectOffset
    {
        [SerializeField] private int m_Left, m_Right, m_Top, m_Bottom;

        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { m_Left = left; m_Right = right; m_Top = top; m_Bottom = bottom; }

        public int left { get => m_Left; set => m_Left = value; }
        public int right { get => m_Right; set => m_Right = value; }
        public int top { get => m_Top; set => m_Top = value; }
        public int bottom { get => m_Bottom; set => m_Bottom = value; }
        public int horizontal => m_Left + m_Right;
        public int vertical => m_Top + m_Bottom;
    }

    /// <summary>Screen points are canvas units: the overlay canvas fills the screen unscaled, so cameras are ignored.</summary>
    public static class RectTransformUtility
    {
        /// <summary>The point relative to the rectangle's pivot, in the rectangle's own space.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Unity converts through the camera for camera-space canvases and takes the
            // rectangle's rotation and scale into account, returning false when the point misses
            // its plane; this stub ignores cam, only subtracts the world position and always
            // returns true.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            rect.WorldRect.Contains(screenPoint);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        private static readonly List<Graphic> live = new List<Graphic>();

        static Graphic() => Engine.ResetHooks += () => live.Clear();

        /// <summary>Every graphic made and not destroyed, in the order they were made.</summary>
        internal static IEnumerable<Graphic> Live
        {
            get
            {
                live.RemoveAll(g => g.destroyed);
                return live.ToArray();
            }
        }

        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        protected Graphic()
        {
            live.Add(this);
            CanvasUpdate.Hook();
        }

        public virtual Color color { get => m_Color; set { m_Color = value; SetVerticesDirty(); } }
        public bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => (RectTransform)transform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        /// <summary>True when the look changed since the graphic was last drawn; the stand-in never draws.</summary>
        public bool verticesDirty { get; private set; }

        public virtual void SetVerticesDirty() => verticesDirty = true;
        public virtual void SetAllDirty() => SetVerticesDirty();

        /// <summary>The canvas draws the graphic, after the layout pass; a graphic may record what it would draw.</summary>
        internal virtual void Draw() { }
    }

    /// <summary>Each frame, after LateUpdate: the layout groups lay out, then the active graphics are drawn.</summary>
    internal static class CanvasUpdate
    {
        internal static void Hook()
        {
            Engine.EndOfFrame -= Run;
            Engine.EndOfFrame += Run;
        }

        static void Run()
        {
            LayoutGroup.LayoutPass();
            foreach (Graphic g in Graphic.Live)
                if (g.isActiveAndEnabled) g.Draw();
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_FillClockwise = true;
        [SerializeField] private float m_AlphaHitTestMinimumThreshold;

        public Sprite sprite { get => m_Sprite; set { m_Sprite = value; SetAllDirty(); } }
        public Type type { get => m_Type; set { m_Type = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get => m_FillMethod; set { m_FillMethod = value; SetVerticesDirty(); } }
        public float fillAmount { get => m_FillAmount; set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public bool fillClockwise { get => m_FillClockwise; set { m_FillClockwise = value; SetVerticesDirty(); } }
        /// <summary>
        /// Only stored in this stub; Unity's Image uses it to reject raycasts on pixels whose alpha
        /// is below the threshold.
        /// </summary>
        public float alphaHitTestMinimumThreshold { get => m_AlphaHitTestMinimumThreshold; set => m_AlphaHitTestMinimumThreshold = value; }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [SerializeField] private UnityEvent m_OnClick = new UnityEvent();

        public UnityEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && isActiveAndEnabled && interactable) m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [SerializeField] private bool m_IsOn;
        [SerializeField] private UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();

        public UnityEvent<bool> onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                m_OnValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && isActiveAndEnabled && interactable) isOn = !isOn;
        }
    }

    /// <summary>A left-to-right slider: the value moves the right edge of the fill rectangle.</summary>
    public class Slider : Selectable
    {
        [SerializeField] private RectTransform m_FillRect;
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();

        public float value { get => m_Value; set => Set(value); }

        public float normalizedValue => m_MinValue == m_MaxValue ? 0 : Mathf.Clamp01((m_Value - m_MinValue) / (m_MaxValue - m_MinValue));

        void Set(float input)
        {
            float clamped = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            bool changed = m_Value != clamped;
            m_Value = clamped;
            // Unity returns early when the clamped value equals the current one and also moves the
            // handle and honours the slider's direction; this stub refits the fill on every set.
            UpdateFill();
            if (changed) m_OnValueChanged.Invoke(clamped);
        }

        void UpdateFill()
        {
            if (m_FillRect == null) return;
            m_FillRect.anchorMin = new Vector2(0, m_FillRect.anchorMin.y);
            m_FillRect.anchorMax = new Vector2(normalizedValue, m_FillRect.anchorMax.y);
        }
    }

    /// <summary>Dragging moves the content by the pointer's movement, on the enabled axes; no inertia.</summary>
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;

        private Vector2 pointerStartLocal;
        private Vector2 contentStartPosition;
        private bool dragging;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public float decelerationRate { get => m_DecelerationRate; set => m_DecelerationRate = value; }
        public Vector2 velocity { get; set; }
        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !isActiveAndEnabled || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerStartLocal);
            contentStartPosition = m_Content.anchoredPosition;
            dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || eventData.button != PointerEventData.InputButton.Left || !isActiveAndEnabled) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 local);
            Vector2 before = m_Content.anchoredPosition;
            SetContentAnchoredPosition(contentStartPosition + (local - pointerStartLocal));
            if (Time.deltaTime > 0) velocity = (m_Content.anchoredPosition - before) / Time.deltaTime;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            dragging = false;
            // Unity keeps the drag velocity here so inertia can carry the content on after
            // release; this stub zeroes it.
            velocity = Vector2.zero;
        }

        /// <summary>
        /// Empty in this stub: Unity's ScrollRect applies inertia, elastic return and clamping to
        /// the content bounds here.
        /// </summary>
        protected virtual void LateUpdate() { }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            Vector2 current = m_Content.anchoredPosition;
            if (!m_Horizontal) position.x = current.x;
            if (!m_Vertical) position.y = current.y;
            m_Content.anchoredPosition = position;
        }
    }

    /// <summary>
    /// A layout group lays out its active children each frame in the canvas update: input horizontal,
    /// input vertical, then set horizontal, set vertical.
    /// </summary>
    public abstract class LayoutGroup : MonoBehaviour
    {
        private static readonly List<LayoutGroup> groups = new List<LayoutGroup>();

        static LayoutGroup() => Engine.ResetHooks += () => groups.Clear();

        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();

        protected LayoutGroup()
        {
            groups.Add(this);
            CanvasUpdate.Hook();
        }

        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        protected RectTransform rectTransform => (RectTransform)transform;
        protected List<RectTransform> rectChildren => m_RectChildren;

        /// <summary>Collects the active child rectangles into rectChildren.</summary>
        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            // Unity leaves out children that ignore layout; this stub takes every active
            // RectTransform child.
            foreach (Transform child in transform)
                if (child is RectTransform rect && child.gameObject.activeInHierarchy) m_RectChildren.Add(rect);
        }

        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        /// <summary>
        /// Anchors the child at the parent's top-left corner and places it on the axis (0 across,
        /// 1 down): its near edge at pos from the parent's edge, its size along the axis size.
        /// </summary>
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null) return;
            rect.anchorMin = Vector2.up;
            rect.anchorMax = Vector2.up;
            Vector2 sizeDelta = rect.sizeDelta;
            Vector2 anchored = rect.anchoredPosition;
            if (axis == 0)
            {
                sizeDelta.x = size;
                anchored.x = pos + size * rect.pivot.x;
            }
            else
            {
                sizeDelta.y = size;
                anchored.y = -pos - size * (1f - rect.pivot.y);
            }
            rect.sizeDelta = sizeDelta;
            rect.anchoredPosition = anchored;
        }

        /// <summary>
        /// Unity rebuilds only layouts marked dirty; this stub lays out every active group every
        /// frame, in the order the groups were made.
        /// </summary>
        internal static void LayoutPass()
        {
            groups.RemoveAll(g => g.destroyed);
            foreach (LayoutGroup g in groups.ToArray())
            {
                if (!g.isActiveAndEnabled) continue;
                try
                {
                    g.CalculateLayoutInputHorizontal();
                    g.CalculateLayoutInputVertical();
                    g.SetLayoutHorizontal();
                    g.SetLayoutVertical();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    /// <summary>Children side by side from the left, each keeping its own size, spacing apart, top-aligned.</summary>
    public class HorizontalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float m_Spacing;

        public float spacing { get => m_Spacing; set => m_Spacing = value; }

        public override void CalculateLayoutInputVertical() { }

        public override void SetLayoutHorizontal()
        {
            float x = padding.left;
            foreach (RectTransform child in rectChildren)
            {
                float width = child.rect.width;
                SetChildAlongAxis(child, 0, x, width);
                x += width + m_Spacing;
            }
        }

        public override void SetLayoutVertical()
        {
            foreach (RectTransform child in rectChildren)
                SetChildAlongAxis(child, 1, padding.top, child.rect.height);
        }
    }
}
