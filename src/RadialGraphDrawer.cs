/*
 * Builds a ring chart from the serialized data list by stacking one RadialElement child per entry.
 * Each child is filled to a cumulative percentage, so each shorter ring drawn on top leaves the
 * tail of the ring beneath visible as its own slice. LoadData clears the old children, copies the
 * entries, replaces their percentages with cumulative fills and creates children from the last
 * entry to the first. OnValidate pushes the inspector's outline, size, falloff and background
 * color to this object's ProceduralImage and RectTransform, and the outline to every listed child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.ProceduralImage;


public class RadialGraphDrawer : MonoBehaviour
{
    [SerializeField] private float elementSize = 10f;

    [Range(0, 1)][SerializeField] private float fallOff = 0.1f;
    [SerializeField] private List<RadialElement> radialElements = new List<RadialElement>();

    [Range(0, 20)][SerializeField] private float outlineThickness = 0f;

    [SerializeField] private Color backgroundColor = Color.white;
    [SerializeField] private List<RadialLoadData> data = new List<RadialLoadData>();

    private void OnValidate()
    {
        for (int i = 0; i < radialElements.Count; i++)
        {
            radialElements[i].GetComponent<ProceduralImage>().BorderWidth = outlineThickness;
        }

        this.GetComponent<ProceduralImage>().BorderWidth = outlineThickness;
        // Both axes get elementSize, so the drawer stays square.
        this.GetComponent<RectTransform>().sizeDelta = Vector2.one * elementSize;
        this.GetComponent<ProceduralImage>().FalloffDistance = fallOff;
        this.GetComponent<ProceduralImage>().color = backgroundColor;
    }

    public void AddRadialElement()
    {
        GameObject radialElementGameObject = new GameObject("Radial Element");
        RadialElement radialElement = radialElementGameObject.AddComponent<RadialElement>();
        radialElements.Add(radialElement);
        // Parenting comes before InitializeComponent because that call reads the parent's
        // ProceduralImage border and UniformModifier radius.
        radialElementGameObject.transform.parent = transform;
        RectTransform rt = radialElementGameObject.GetComponent<RectTransform>();
        radialElementGameObject.GetComponent<RadialElement>().InitializeComponent();
        // Anchors from zero to one with zero offsets stretch the element over the drawer's full
        // rect.
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
    }

    public void RemoveRadialElementAtIndex()
    {
           
    }

    
    
    public void AddRadialElementWithPercentage(RadialLoadData radialLoadData)
    {
        GameObject radialElementGameObject = new GameObject("Radial Element");
        RadialElement radialElement = radialElementGameObject.AddComponent<RadialElement>();
        radialElements.Add(radialElement);
        radialElementGameObject.transform.parent = transform;
        // Matching position, rotation and unit scale aligns the new child with the drawer rather
        // than keeping the world transform it was created with.
        radialElementGameObject.transform.position = this.transform.position;
        radialElementGameObject.transform.rotation = this.transform.rotation;
        radialElementGameObject.transform.localScale = Vector3.one;
        RectTransform rt = radialElementGameObject.GetComponent<RectTransform>();
        radialElementGameObject.GetComponent<RadialElement>().InitializeComponent(radialLoadData);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
    }
    
    public void DeleteAllRadialElements()
    {
        // Removes from the front until the list is empty. Entries already destroyed test false and
        // are only dropped from the list. DestroyImmediate lets this run in the editor outside
        // play mode.
        while (radialElements.Count>0)
        {
            RadialElement radElement = radialElements[0];
            radialElements.RemoveAt(0);
            if (radElement)
            {
                DestroyImmediate(radElement.gameObject);
            }
        }
        radialElements = new List<RadialElement>();
    }

    public void LoadData()
    {
        DeleteAllRadialElements();
        // With no data the chart is left with no segments.
        if (data.Count == 0)
        {
            return;
        }
        List<float> fillPercentages = new List<float>();
        List<RadialLoadData> radialLoadData = new List<RadialLoadData>();

        for (int i = 0; i < data.Count; i++)
        {
            // The entries are copied because their percentages are overwritten with fills below,
            // which would otherwise change the serialized data.
            RadialLoadData tempLoadData = new RadialLoadData();
            tempLoadData.SetDataName(data[i].GetDataName());
            tempLoadData.SetDataColor(data[i].GetDataColor());
            tempLoadData.SetPercentageValue(data[i].GetPercentageValue());
            radialLoadData.Add(tempLoadData);
        }
    
        for (int i = 0; i < radialLoadData.Count; i++)
        {
            fillPercentages.Add(0);
        }

        // Example for percentages 20, 30, 50: the total starts at 50 and the last fill is 100.
        // Index 1 gets 100−50=50 and the total becomes 80; index 0 gets 100−80=20. The fills are
        // 20, 50, 100, showing slices 0–20, 20–50 and 50–100. The last entry's own value only
        // seeds the total, and that entry fills the rest of the ring. If the values sum past 100,
        // the early fills drop below zero.
        float totalPercentage = radialLoadData[radialLoadData.Count - 1].GetPercentageValue();
        Debug.Log(totalPercentage);
        fillPercentages[fillPercentages.Count - 1] = 100;
        for (int i = data.Count - 2; i >= 0; i--)
        {
            fillPercentages[i] = 100 - totalPercentage;
            
            totalPercentage += radialLoadData[i].GetPercentageValue();
            Debug.Log(fillPercentages[i]);
        }

        Debug.Log("Fill Percentages Debug");
        for (int i = 0; i < fillPercentages.Count; i++)
        {
            Debug.Log(fillPercentages[i]);
        }

        for (int i = 0; i < data.Count; i++)
        {
            radialLoadData[i].SetPercentageValue(fillPercentages[i]);
        }
        
        // Created from last to first, so the first entry becomes the last sibling and is drawn
        // over the larger rings beneath it.
        for (int i = data.Count - 1; i >=  0; i--)
        {
            AddRadialElementWithPercentage(radialLoadData[i]);
        } 
    }
}
