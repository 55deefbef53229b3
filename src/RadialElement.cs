/*
 * Drives one ring segment: a ProceduralImage set to a clockwise Radial360 fill. Its fillAmount is
 * the stored percentage scaled from 0–100 to 0–1, so 25 gives 0.25. Initialization copies the
 * border width and corner radius from the parent's ProceduralImage and UniformModifier, so the
 * element must already sit under such an object. The data overload takes color, name and
 * percentage from a RadialLoadData and then runs the same setup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;

[RequireComponent(typeof(ProceduralImage))]
public class RadialElement:MonoBehaviour
{
    [SerializeField] private Color radialElementNormalColor = Color.white;
    [SerializeField] private Color radialElementHighlightColor = Color.white;
    [SerializeField] private float percentage;
    [SerializeField] private float radialElementThickness = 2f;
    [SerializeField] private string radialElementName;
    
    public void RadialElementChanged()
    {
        ProceduralImage image = GetComponent<ProceduralImage>();
        image.color = radialElementNormalColor;
        // Reapplies only color and fill, leaving border, modifier and fill method as
        // InitializeComponent set them.
        image.fillAmount = this.percentage * 0.01f;
    }

    /// <summary>
    /// The parent's border width is read after the thickness field is applied, so the parent's
    /// value is the one that stays. The parent must carry a ProceduralImage and a UniformModifier
    /// or these reads fail. The element's own modifier is fetched only after ModifierType is set to
    /// UniformModifier.
    /// </summary>
    public void InitializeComponent(float fillAmount = 20f)
    {
        percentage = fillAmount;
        ProceduralImage image = GetComponent<ProceduralImage>();
        image.BorderWidth = radialElementThickness;
        image.color = radialElementNormalColor;
        
        float parentDepth = transform.parent.GetComponent<ProceduralImage>().BorderWidth;
        image.BorderWidth = parentDepth;
        image.ModifierType = typeof(UniformModifier);
        UniformModifier modifier = GetComponent<UniformModifier>();
        image.type = Image.Type.Filled;
        image.fillMethod = Image.FillMethod.Radial360;
        modifier.Radius = transform.parent.GetComponent<UniformModifier>().Radius;
        image.fillAmount = this.percentage * 0.01f;
        image.fillClockwise = true;
    }

    /// <summary>
    /// A null argument falls back to the default 20 percent, keeping the current color and name.
    /// </summary>
    public void InitializeComponent(RadialLoadData radialData)
    {
        if (radialData == null)
        {
            InitializeComponent(20f);
            return;
        }
        float percentage = radialData.GetPercentageValue();
        Color color = radialData.GetDataColor();
        this.radialElementNormalColor = color;
        radialElementName = radialData.GetDataName();
        this.percentage = radialData.GetPercentageValue();
        InitializeComponent(percentage);
    }

    public float GetPercentage()
    {
        return percentage;
    }

    public void SetPercentage(float percentage)
    {
        this.percentage = percentage;
    }

    public Color GetRadialElementNormalColor()
    {
        return radialElementNormalColor;
    }

    public void SetRadialElementNormalColor(Color radialElementNormalColor)
    {
        this.radialElementNormalColor = radialElementNormalColor;
    }

    public Color GetRadialElementHighlightColor()
    {
        return radialElementHighlightColor;
    }

    public void SetRadialElementHighlightColor(Color radialElementHighlightColor)
    {
        this.radialElementHighlightColor = radialElementHighlightColor;
    }

    public string GetRadialElementName()
    {
        return radialElementName;
    }

    public void SetRadialElementName(string radialElementName)
    {
        this.radialElementName = radialElementName;
    }

    public float GetRadialElementThickness()
    {
        return radialElementThickness;
    }

    public void SetRadialElementThickness(float radialElementThickness)
    {
        this.radialElementThickness = radialElementThickness;
    }
}
