using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Uniform corner modifier for the ProceduralImage component.
/// </summary>
[ModifierID("Uniform")]
public class UniformModifier : ProceduralImageModifier {
    /// <summary>
    /// Radius of the image.
    /// </summary>
    [SerializeField]
    private float radius;

    /// <summary>
    /// Gets or sets the radius of the image.
    /// </summary>
    /// <value>The radius.</value>
    public float Radius {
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
        // The radius is passed through unchanged; no clamping is done here.
        return new Vector4(radius, radius, radius, radius);
    }
}
