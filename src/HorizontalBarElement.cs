/*
 * Applies one bar segment's data to this object's ProceduralImage, setting its colour and turning
 * the 0–100 fill percentage into a 0–1 fill amount, so 45 gives 0.45.
 */
using UnityEngine;
using UnityEngine.UI.ProceduralImage;

[RequireComponent(typeof(ProceduralImage))]
public class HorizontalBarElement : MonoBehaviour
{
    [SerializeField] private HorizontalBarLoadData loadData;

    public void InitializeElement(HorizontalBarLoadData loadData)
    {
        this.loadData = loadData;
        var barColor = loadData.GetBarColor();
        ProceduralImage image = GetComponent<ProceduralImage>();
        image.color = barColor;
        image.fillAmount = loadData.GetFillPercentage() * 0.01f;
    }
}
