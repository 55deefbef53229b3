/*
 * ScriptableObject asset of settings shared by player panels: blink timing and colours, timer
 * slider size with active and deactivated colours, and font size, asset, colour and style. It also
 * tracks one current section in an enum field; Timer, Dealer, Panel and Font select it, and the
 * matching Get methods report whether it is selected.
 */
using TMPro;
using UnityEngine;

[CreateAssetMenu(fileName = "PlayerCommonData", menuName = "PlayerPanel/PlayerCommonData")]
public class PlayerPanelCommonData : ScriptableObject
{
    /// <summary>
    /// Not serialized, so it is not saved with the asset and starts at the enum's first value,
    /// Timer, making GetTimer true until another section is picked.
    /// </summary>
    private PlayerPanelCommonDataEnum current;
    
    [SerializeField] private float blinkingFrequency;
    [SerializeField] private Color blinkingOffColor;
    [SerializeField] private Color blinkingColorA;
    [SerializeField] private Color blinkingColorB;
    
    [SerializeField] private Vector2 timerSliderSize;
    [SerializeField] private Color deactivatebackgroundColor;
    [SerializeField] private Color deactivateFillColor;
    [SerializeField] private Color backgroundColor;
    [SerializeField] private Color fillColor;
    
    [SerializeField] private float fontSize;
    [SerializeField] private TMP_FontAsset fontAsset;
    [SerializeField] private Color fontColor;
    [SerializeField] private FontStyles fontStyles;

    #region Setter Getter

    public enum PlayerPanelCommonDataEnum
    {
        Timer, Dealer, Panel, Font, Settings
    }
    
    public void Timer()
    {
        current = PlayerPanelCommonDataEnum.Timer;
    }
    
    public void Dealer()
    {
        current = PlayerPanelCommonDataEnum.Dealer;
    }
    
    public void Panel()
    {
        current = PlayerPanelCommonDataEnum.Panel;
    }
    
    public void Font()
    {
        current = PlayerPanelCommonDataEnum.Font;
    }

    /// <summary>
    /// Each query compares against the single current value, so at most one of GetTimer, GetDealer,
    /// GetPanel and GetFont is true at a time.
    /// </summary>
    public bool GetTimer()
    {
        return current == PlayerPanelCommonDataEnum.Timer;
    }

    public bool GetDealer()
    {
        return current == PlayerPanelCommonDataEnum.Dealer;
    }

    public bool GetPanel()
    {
        return current == PlayerPanelCommonDataEnum.Panel;
    }

    public bool GetFont()
    {
        return current == PlayerPanelCommonDataEnum.Font;
    }
    
    

    public float GetBlinkingFrequency()
    {
        return blinkingFrequency;
    }
    

    /// <summary>
    /// Setters write to the shared asset, so every panel that references it sees the new value.
    /// </summary>
    public void SetBlinkingFrequency(float blinkingFrequency)
    {
        this.blinkingFrequency = blinkingFrequency;
    }

    public void SetBlinkingColorA(Color blinkingColorA)
    {
        this.blinkingColorA = blinkingColorA;
    }

    public void SetBlinkingColorB(Color blinkingColorB)
    {
        this.blinkingColorB = blinkingColorB;
    }

    public Color GetBlinkingColorA()
    {
        return blinkingColorA;
    }

    public Color GetBlinkingColorB()
    {
        return blinkingColorB;
    }

    public Vector2 GetTimerSliderSize()
    {
        return timerSliderSize;
    }

    public Color GetDeactivateBackgroundColor()
    {
        return deactivatebackgroundColor;
    }

    public Color GetDeactivateFillColor()
    {
        return deactivateFillColor;
    }
    
    public Color GetBackgroundColor()
    {
        return backgroundColor;
    }

    public Color GetFillColor()
    {
        return fillColor;
    }

    public float GetFontSize()
    {
        return fontSize;
    }

    public Color GetFontColor()
    {
        return fontColor;
    }

    public TMP_FontAsset GetFontAsset()
    {
        return fontAsset;
    }
    
    /// <summary>
    /// FontStyles is a flags enum in TextMeshPro, so the value may combine several styles such as
    /// bold and italic.
    /// </summary>
    public FontStyles GetFontStyle()
    {
        return fontStyles;
    }
    

    #endregion
    
    
}
