/*
 * Serializable look for a ProceduralImage and its outline: a sprite and colour for each, plus
 * corner radius and border thickness. Both colours default to white, the radius to 10 and the
 * thickness to 2.
 */
using UnityEngine;

[System.Serializable]
public class UIGraphicsData
{
    [SerializeField] private Sprite uiSprite;
    /// <summary>
    /// When a main image and an outline image are styled together, both take this single radius.
    /// </summary>
    [SerializeField] private float outlineRadius = 10f;
    [SerializeField] private float outlineThickness = 2f;
    [SerializeField] private Color uiColor = Color.white;
    [SerializeField] private Sprite outlineSprite;
    [SerializeField] private Color outlineColor = Color.white;

    public Sprite GetOutlineSprite() => outlineSprite;
    public Color GetOutlineColor() => outlineColor;
    public Sprite GetUISprite() => uiSprite;
    public Color GetUIColor() => uiColor;
    public float GetOutlineThickness() => outlineThickness;
    public float GetOutlineRadius() => outlineRadius;
    
}
