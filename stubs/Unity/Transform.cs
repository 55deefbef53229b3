// Stand-in for Unity's Transform and RectTransform. Every GameObject carries a RectTransform. Positions
// follow the rectangle layout (anchors, pivot, anchoredPosition, sizeDelta inside the parent's rect);
// rotation is kept as quaternions; scale is kept but does not move children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal List<Transform> Children => children;
        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null) t = t.parentTransform;
                return t;
            }
        }

        public virtual Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // World position is only the sum of local positions up the chain: a parent's rotation
            // does not turn its children's offsets, unlike Unity, so rotation changes no position
            // here.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        /// <summary>A point in this object's space to world space (an offset from its position, as children are placed).</summary>
        public Vector3 TransformPoint(Vector3 point) => position + point;
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            AttachTo(newParent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.HierarchyActiveChanged(gameObject, !wasActive);
        }

        internal void AttachTo(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal virtual void CopyLayoutFrom(Transform other)
        {
            localRotation = other.localRotation;
            localScale = other.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        Vector2 ParentSize => parent is RectTransform p ? p.rect.size : Vector2.zero;
        Vector2 ParentMin => parent is RectTransform p ? p.rect.min : Vector2.zero;

        /// <summary>The rectangle in this object's own space, its origin at the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta + ParentSize * (anchorMax - anchorMin);
                Vector2 min = -(pivot * size);
                return new Rect(min.x, min.y, size.x, size.y);
            }
        }

        Vector2 AnchorReference => ParentMin + ParentSize * (anchorMin + (anchorMax - anchorMin) * pivot);

        public override Vector3 localPosition
        {
            get => (Vector3)(AnchorReference + anchoredPosition);
            // The z part of a set position is dropped and the getter always gives z as 0, where
            // Unity's RectTransform keeps localPosition.z.
            set => anchoredPosition = (Vector2)value - AnchorReference;
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - sizeDelta * pivot;
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += offset * (Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + sizeDelta * (Vector2.one - pivot);
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += offset * pivot;
            }
        }

        /// <summary>The rectangle in screen (world) coordinates.</summary>
        internal Rect WorldRect
        {
            get
            {
                Rect r = rect;
                Vector2 p = position;
                return new Rect(p.x + r.x, p.y + r.y, r.width, r.height);
            }
        }

        internal override void CopyLayoutFrom(Transform other)
        {
            base.CopyLayoutFrom(other);
            var o = (RectTransform)other;
            anchorMin = o.anchorMin;
            anchorMax = o.anchorMax;
            pivot = o.pivot;
            anchoredPosition = o.anchoredPosition;
            sizeDelta = o.sizeDelta;
        }
    }
}
