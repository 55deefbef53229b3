/*
 * Writes a fraction such as 30/100 into a TextMeshPro field as rich text, giving the numerator,
 * slash and denominator their own color and size tags. The animated variant uses DOTween to tween
 * a Vector2 from (0,0) to the target over lerpTime seconds. It rebuilds the whole string on every
 * update.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class RatioDisplayer : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI fractionText;
    [SerializeField] private Color numeratorColor = Color.white;
    [SerializeField] private Color denominatorColor = Color.red;
    [SerializeField] private Color seperatorColor = Color.blue;
    [SerializeField] private int numeratorValue = 30;
    [SerializeField] private int denominator = 100;
    [SerializeField] private float lerpTime = 0.2f;
    /// <summary>
    /// Size used for the slash between the two numbers.
    /// </summary>
    [SerializeField] private float numeratorDenominatorSize = 20f;
    [SerializeField] private float numeratorSize = 20f;
    [SerializeField] private float denominatorSize = 50f;

    public void SetNumeratorAndDenominatorTextValue(int numerator, int denominator)
    {
        string numeratorString = numerator.ToString();
        string denominatorString = denominator.ToString();
        
        // Both numbers are left-padded with spaces to the longer length, so 7 over 100 becomes "
        // 7" over "100" and both sides keep equal character counts.
        int numberOfSpacesToPad = Mathf.Max(numeratorString.Length, denominatorString.Length);
        numeratorString = numeratorString.PadLeft(numberOfSpacesToPad, ' ');
        denominatorString = denominatorString.PadLeft(numberOfSpacesToPad, ' ');
        
        string numeratorText = "<color=#" + ColorUtility.ToHtmlStringRGB(numeratorColor) + "><size=" +
                               numeratorSize + ">" + numeratorString + "</size></color>";
        string separator = "<color=#" + ColorUtility.ToHtmlStringRGB(seperatorColor) + "><size=" +
                           numeratorDenominatorSize + ">" + "/" + "</size></color>";
        string denominatorText = "<color=#" + ColorUtility.ToHtmlStringRGB(denominatorColor) + "><size=" +
                                 denominatorSize + ">" + denominatorString + "</size></color>";
        string fraction = numeratorText + separator + denominatorText;
        
        fractionText.text = fraction;
    }

    public void SetNumeratorDenominatorLerpedTextValue(int numerator, int denominator)
    {
        Vector2 vector = new Vector2(numerator, denominator);
        // Each step truncates the tweened components toward zero, so the text counts up in whole
        // numbers. Every call restarts from zero, whatever is currently shown.
        DOVirtual.Vector2(Vector2.zero, vector, lerpTime,  (x => SetNumeratorAndDenominatorTextValue((int)x.x, (int)x.y)));
    }
}
