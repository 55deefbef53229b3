// Stand-in for the ProceduralImage component of the Procedural UI Image package
// (UnityEngine.UI.ProceduralImage.ProceduralImage). The modifiers and their base class are in the
// game's own files (src/), so the image finds its modifier by the base class's name. Nothing is drawn:
// the image records the corner radii it would draw with.

namespace UnityEngine.UI.ProceduralImage
{
    public class ProceduralImage : Image
    {
        private const string ModifierBaseName = "ProceduralImageModifier";

        [SerializeField] private float borderWidth;
        [SerializeField] private float falloffDistance = 1f;

        public float BorderWidth { get => borderWidth; set { borderWidth = value; SetVerticesDirty(); } }
        public float FalloffDistance { get => falloffDistance; set { falloffDistance = value; SetVerticesDirty(); } }

        /// <summary>
        /// The corner radii the image was last drawn with: what its modifier's CalculateRadius gives for
        /// the image's rectangle; zero without a modifier.
        /// </summary>
        [System.NonSerialized] public Vector4 drawnRadius;

        internal override void Draw()
        {
            Component modifier = Modifier;
            drawnRadius = modifier == null ? Vector4.zero
                : (Vector4)modifier.GetType().GetMethod("CalculateRadius").Invoke(modifier, new object[] { rectTransform.rect });
        }

        /// <summary>
        /// The type of the modifier on this object. Setting another type replaces the modifier with a
        /// new component of that type (an object holds one modifier).
        /// </summary>
        public System.Type ModifierType
        {
            get => Modifier?.GetType();
            set
            {
                Component current = Modifier;
                if (current != null && current.GetType() == value) return;
                if (current != null) DestroyImmediate(current);
                if (value != null) gameObject.AddComponent(value);
                SetAllDirty();
            }
        }

        Component Modifier
        {
            get
            {
                foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
                    for (System.Type t = m.GetType(); t != null; t = t.BaseType)
                        if (t.Name == ModifierBaseName && !m.destroyed) return m;
                return null;
            }
        }
    }
}
