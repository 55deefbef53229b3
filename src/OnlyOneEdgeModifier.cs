using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Only one edge corner modifier for the ProceduralImage component.
/// </summary>
[ModifierID("Only One Edge")]
public class OnlyOneEdgeModifier : ProceduralImageModifier {
    /// <summary>
    /// Procedural image edge enumeration.
    /// </summary>
    public enum ProceduralImageEdge {
        Top,
        Bottom,
        Left,
        Right,
    }

    /// <summary>
    /// The radius.
    /// </summary>
    [SerializeField]
    private float radius;

    /// <summary>
    /// The edge.
    /// </summary>
    [SerializeField]
    private ProceduralImageEdge side;

    /// <summary>
    /// Gets or sets the radius.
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
    /// Gets or sets the edge.
    /// </summary>
    /// <value>The edge.</value>
    public ProceduralImageEdge Side {
        get {
            return side;
        }
        set {
            side = value;
            _Graphic.SetVerticesDirty();
        }
    }

    /// <summary>
    /// Calculates the radius of the image.
    /// </summary>
    /// <returns>The radius of the image.</returns>
    /// <param name="imageRect">Rectangle of the image.</param>
    public override Vector4 CalculateRadius(Rect imageRect) {
        // Each edge rounds the two corners that touch it, in the same corner order the Vector4
        // uses.
        switch (side) {
            case ProceduralImageEdge.Top:
                return new Vector4(radius, radius, 0, 0);
            case ProceduralImageEdge.Right:
                return new Vector4(0, radius, radius, 0);
            case ProceduralImageEdge.Bottom:
                return new Vector4(0, 0, radius, radius);
            case ProceduralImageEdge.Left:
                return new Vector4(radius, 0, 0, radius);
            // Reached only if side holds a value outside the enum, for example from a cast; it
            // gives square corners.
            default:
                return new Vector4(0, 0, 0, 0);
        }
    }

}
