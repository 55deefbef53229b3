/*
 * Builds a stacked horizontal bar chart from UI images. OnValidate styles this object's
 * ProceduralImage as the background and keeps one stretched child "Outline" image over it.
 * LoadHorizontalBarData clears the current bars, turns each entry's barPercentage into a
 * cumulative fill, and creates one filled child per entry under horizontalBarHolder through
 * AddHorizontalElement. Those children are tracked in barElements so the next load can delete
 * them. HorizontalBarLoadData is the per-segment record; the load writes its fillPercentage and
 * HorizontalBarElement reads it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;

[RequireComponent(typeof(ProceduralImage))]
public class ProceduralUIHorizontalBar : MonoBehaviour
{
    [SerializeField] private GameObject horizontalBarHolder;
    [SerializeField] private Color outlineColor = Color.white;
    /// <summary>
    /// Becomes the outline's BorderWidth, while outlineRadius is the corner radius of both the
    /// background and the outline.
    /// </summary>
    [SerializeField] private float outlineThickness = 0.05f;
    [SerializeField] private float outlineRadius = 0.5f;
    [SerializeField] private Color backgroundColor = Color.white;
    [SerializeField] private Vector2 barSize = new Vector2(100f, 50f);
    /// <summary>
    /// With anchors stretched from 0 to 1, offsetMin (2, 2) and offsetMax (-2, -2) inset each bar 2
    /// units from every edge of horizontalBarHolder.
    /// </summary>
    [SerializeField] private Vector2 anchorMaxOffset = new Vector2(-2, -2);
    [SerializeField] private Vector2 anchorMinOffset = new Vector2(2, 2);
    [SerializeField] private ProceduralImage outlineImage;
    /// <summary>
    /// Holds the bars made by the data overload of AddHorizontalElement;
    /// DeleteAllHorizontalBarElements destroys their objects before each load.
    /// </summary>
    [SerializeField] private List<HorizontalBarElement> barElements = new List<HorizontalBarElement>();
    /// <summary>
    /// SetDummyData passes these entries to LoadHorizontalBarData, which overwrites their
    /// fillPercentage values.
    /// </summary>
    [SerializeField] private List<HorizontalBarLoadData> barLoadData = new List<HorizontalBarLoadData>();

    public void AddHorizontalElement()
    {
        GameObject horizontalBarObject = new GameObject("Horizontal Bar");
        horizontalBarObject.transform.parent = horizontalBarHolder.transform;
        horizontalBarObject.transform.position = transform.position;
        horizontalBarObject.transform.rotation = Quaternion.identity;
        horizontalBarObject.transform.localScale = Vector3.one;
        // Adding HorizontalBarElement also adds the ProceduralImage that its RequireComponent
        // attribute asks for, which is why the GetComponent calls below find one.
        horizontalBarObject.AddComponent<HorizontalBarElement>();
        var rectTransformHorizontalBar = horizontalBarObject.GetComponent<ProceduralImage>().rectTransform;
        rectTransformHorizontalBar.anchorMin = Vector2.zero;
        rectTransformHorizontalBar.anchorMax = Vector2.one;
        rectTransformHorizontalBar.offsetMax = anchorMaxOffset;
        rectTransformHorizontalBar.offsetMin = anchorMinOffset;
        var image = horizontalBarObject.GetComponent<ProceduralImage>();
        // A filled, horizontal image draws only fillAmount of its width, which is how each bar
        // shows its cumulative share.
        image.type = Image.Type.Filled;
        image.fillMethod = Image.FillMethod.Horizontal;
    }

    public void AddHorizontalElement(HorizontalBarLoadData data)
    {
        GameObject horizontalBarObject = new GameObject("Horizontal Bar");
        horizontalBarObject.transform.parent = horizontalBarHolder.transform;
        horizontalBarObject.transform.position = transform.position;
        horizontalBarObject.transform.rotation = Quaternion.identity;
        horizontalBarObject.transform.localScale = Vector3.one;
        horizontalBarObject.AddComponent<HorizontalBarElement>();
        var rectTransformHorizontalBar = horizontalBarObject.GetComponent<ProceduralImage>().rectTransform;
        rectTransformHorizontalBar.anchorMin = Vector2.zero;
        rectTransformHorizontalBar.anchorMax = Vector2.one;
        rectTransformHorizontalBar.offsetMax = anchorMaxOffset;
        rectTransformHorizontalBar.offsetMin = anchorMinOffset;
        var image = horizontalBarObject.GetComponent<ProceduralImage>();
        image.type = Image.Type.Filled;
        image.fillMethod = Image.FillMethod.Horizontal;
        horizontalBarObject.GetComponent<HorizontalBarElement>().InitializeElement(data);
        barElements.Add(horizontalBarObject.GetComponent<HorizontalBarElement>());
    }

    public void DeleteAllHorizontalBarElements()
    {
        // Entries whose objects were already destroyed compare equal to null under Unity's object
        // equality, so they are only removed from the list.
        while (barElements.Count > 0)
        {
            var bar = barElements[0];
            if (bar != null)
            {
                DestroyImmediate(bar.gameObject);
            }
            barElements.RemoveAt(0);
        }
        barElements = new List<HorizontalBarElement>();
    }

    /// <summary>
    /// The last entry gets a fill of 100, and each earlier entry gets 100 minus the shares of all
    /// the entries after it. With shares 30, 20 and 50, index 2 fills 100, index 1 fills 50 and
    /// index 0 fills 30. The list must hold at least one entry.
    /// </summary>
    public void LoadHorizontalBarData(List<HorizontalBarLoadData> data)
    {
        DeleteAllHorizontalBarElements();
        data[data.Count - 1].SetFillPercentage(100);
        var totalPercentage = data[data.Count - 1].GetBarPercentage();
        for (int i = data.Count - 2; i >= 0; i--)
        {
            data[i].SetFillPercentage(100 - totalPercentage);
            totalPercentage += data[i].GetBarPercentage();
        }

        // Bars are created starting from the last entry, so shorter fills become later siblings
        // and draw on top of longer ones. In the example above this leaves visible bands 0–30,
        // 30–50 and 50–100.
        for (int i = data.Count - 1; i >= 0; i--)
        {
            AddHorizontalElement(data[i]);
        }
    }

    public void SetDummyData()
    {
        LoadHorizontalBarData(barLoadData);
    }
    
    /// <summary>
    /// Runs in the editor whenever a serialized value changes, reapplying the size, background
    /// colour and corner radius to this object's image.
    /// </summary>
    public void OnValidate()
    {
        var image = GetComponent<ProceduralImage>();
        if (!image)
        {
            image = GetComponent<ProceduralImage>();
        }

        image.rectTransform.sizeDelta = barSize;
        image.color = backgroundColor;
        // Assigning ModifierType puts a UniformModifier on this object, so the GetComponent call
        // on the next line can set its radius.
        image.ModifierType = typeof(UniformModifier);
        GetComponent<UniformModifier>().Radius = outlineRadius;
        
        // The outline child is created only while this field is empty; after that it is reused, so
        // later edits restyle it instead of adding more children.
        if (outlineImage == null)
        {
            GameObject outlineObject = new GameObject("Outline");
            outlineObject.transform.parent = transform;
            outlineObject.transform.position = transform.position;
            outlineObject.transform.rotation = transform.rotation;
            outlineObject.transform.localScale = Vector3.one;
            outlineImage = outlineObject.AddComponent<ProceduralImage>();
        }
        outlineImage.rectTransform.anchorMin = Vector2.zero;
        outlineImage.rectTransform.anchorMax = Vector2.one;
        outlineImage.rectTransform.offsetMin = Vector2.zero;
        outlineImage.rectTransform.offsetMax = Vector2.zero;
        outlineImage.color = outlineColor;
        outlineImage.ModifierType = typeof(UniformModifier);
        outlineImage.BorderWidth = outlineThickness;
        outlineImage.GetComponent<UniformModifier>().Radius = outlineRadius;
    }
}

[System.Serializable]
public class HorizontalBarLoadData
{
    [SerializeField] private string barName = "FirstString";
    [Range(0, 100)]
    [SerializeField] private float barPercentage = 30f;
    [SerializeField] private Color barColor = Color.white;
    [SerializeField] private Color barSelectedColor = Color.white;
    [Range(0, 100)]
    [SerializeField] private float fillPercentage = 0f;

    public string GetBarName()
    {
        return barName;
    }

    public void SetBarName(string barName)
    {
        this.barName = barName;
    }

    public Color GetBarColor()
    {
        return barColor;
    }

    public void SetBarColor(Color barColor)
    {
        this.barColor = barColor;
    }
    
    public Color GetBarSelectedColor()
    {
        return barSelectedColor;
    }

    public void SetBarSelectedColor(Color barSelectedColor)
    {
        this.barSelectedColor = barSelectedColor;
    }

    public float GetBarPercentage()
    {
        return barPercentage;
    }

    public void SetBarPercentage(float barPercentage)
    {
        this.barPercentage = barPercentage;
    }

    public void SetFillPercentage(float fillPercentage)
    {
        this.fillPercentage = fillPercentage;
    }

    public float GetFillPercentage()
    {
        return fillPercentage;
    }
}
