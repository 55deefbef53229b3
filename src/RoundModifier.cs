using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Round corners modifier for the ProceduralImage component.
/// </summary>
[ModifierID("Round")]
public class RoundModifier : ProceduralImageModifier {

    /// <summary>
    /// Calculates the radius of the image.
    /// </summary>
    /// <returns>The radius of the image.</returns>
    /// <param name="imageRect">Rectangle of the image.</param>
    public override Vector4 CalculateRadius(Rect imageRect) {
        // Half the shorter side makes a pill or circle shape. For a 100x40 rect, the radius is 20.
        float radius = Mathf.Min(imageRect.width, imageRect.height) * 0.5f;
        return new Vector4(radius, radius, radius, radius);
    }
}
