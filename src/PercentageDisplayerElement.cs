/*
 * Formats two numbers into one TextMeshPro rich-text line: the first value rounded to a whole
 * number, a percent sign and a space, then the second value with an explicit sign. Each of the
 * three pieces gets its own size and color tags from the serialized fields. The signed part's
 * color depends on whether that value is below zero.
 */
using TMPro;
using UnityEngine;

public class PercentageDisplayerElement : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI fractionText;
    [SerializeField] private float firstTextSize = 20f;
    [SerializeField] private Color firstTextColor = Color.white;
    [SerializeField] private float percentageSize = 20f;
    [SerializeField] private Color percentageColor = Color.white;
    [SerializeField] private Color positiveSecondChangeColor = Color.white;
    [SerializeField] private Color negativeSecondChangeColor = Color.white;
    [SerializeField] private float secondTextSize = 15f;

    public void SetPercentageText(float firstPartText, float secondPartText)
    {
        // F0 rounds to no decimals, so 42.6 shows as 43.
        string firstTextNumber = firstPartText.ToString("F0");
        // Zero counts as a positive change and takes the positive color.
        Color secondTextColor = secondPartText >= 0f? positiveSecondChangeColor : negativeSecondChangeColor;
        // A custom format with two sections. Zero or more uses the first, so 2 becomes +2.00.
        // Negatives use the second, which writes its own sign character, so -1.5 becomes −1.50.
        string secondTextValue = secondPartText.ToString("+#0.00;−#0.00");
        string firstPartString = "<size=" + firstTextSize + ">" + "<color=#" + ColorUtility.ToHtmlStringRGB(firstTextColor) +
                                 ">" + firstTextNumber + "</color>" + "</size>";
        string percentageSymbol = "<size=" + percentageSize + ">" + "<color=#" + ColorUtility.ToHtmlStringRGB(percentageColor) +
                                  ">" + "%" + "</color>" + "</size> ";
        string secondPartString = "<size=" + secondTextSize + ">" + "<color=#" + ColorUtility.ToHtmlStringRGB(secondTextColor) +
                                  ">" + secondTextValue + "</color>" + "</size>";

        string combinedText = firstPartString + percentageSymbol + secondPartString;
      
        fractionText.text = combinedText;
    }
}
