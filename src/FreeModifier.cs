using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Free corners modifier for the ProceduralImage component.
/// </summary>
[ModifierID("Free")]
public class FreeModifier : ProceduralImageModifier {
    /// <summary>
    /// Radius of the image.
    /// </summary>
    [SerializeField]
    private Vector4 radius;

    /// <summary>
    /// Gets or sets the radius of the image.
    /// </summary>
    /// <value>The radius.</value>
    public Vector4 Radius {
        get {
            return radius;
        }
        set {
            radius = value;
            _Graphic.SetVerticesDirty();
        }
    }

    /// <summary>
    /// Calculates the radius of the image.
    /// </summary>
    /// <returns>The radius of the image.</returns>
    /// <param name="imageRect">Rectangle of the image.</param>
    public override Vector4 CalculateRadius(Rect imageRect) {
        return radius;
    }

    /// <summary>
    /// Raises the validate event.
    /// </summary>
    protected void OnValidate() {
        // Keeps each corner at zero or more, since a negative radius has no meaning as a corner.
        radius.x = Mathf.Max(0, radius.x);
        radius.y = Mathf.Max(0, radius.y);
        radius.z = Mathf.Max(0, radius.z);
        radius.w = Mathf.Max(0, radius.w);
    }
}
