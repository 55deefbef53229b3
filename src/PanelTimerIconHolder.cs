/*
 * Groups a panel timer sprite with blink settings, a frequency, an off colour and two alternating
 * colours, all set in the inspector and read through getters.
 */
using UnityEngine;

/// <summary>
/// Serializable, so its fields show up when nested inside an asset.
/// </summary>
[System.Serializable]
public class PanelTimerIconHolder
{
    [SerializeField] private Sprite panelTimerSprite;
    
    /// <summary>
    /// No defaults are given, so the frequency starts at zero and each colour at transparent black
    /// until set in the inspector.
    /// </summary>
    [SerializeField] private float blinkingFrequency;
    [SerializeField] private Color blinkingOffColor;
    [SerializeField] private Color blinkingColorA;
    [SerializeField] private Color blinkingColorB;

    public Sprite GetPanelTimerSprite()
    {
        return panelTimerSprite;
    }

    public float GetBlinkingFrequency()
    {
        return blinkingFrequency;
    }

    public Color GetBlinkingOffColor()
    {
        return blinkingOffColor;
    }

    public Color GetBlinkingColorA()
    {
        return blinkingColorA;
    }

    public Color GetBlinkingColorB()
    {
        return blinkingColorB;
    }
}
