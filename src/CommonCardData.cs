/*
 * Shared asset that every Card points at for its back sprite and for the four CardHolder settings
 * it switches between: normal, hover, selected and deactivation. It also keeps one current-state
 * value, set by the parameterless state methods and read by the Show and Get...Color queries.
 * Because that value lives on the asset, every object referencing the same asset sees the same
 * state.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="CommonCardData", menuName = "CardGame/CommonCardData")]
public class CommonCardData : ScriptableObject
{
    // The different types of states the cards can have
    public enum CommonCardDataEnum
    {
        Normal,
        Hover,
        Selected,
        Deactivate,
        Settings
    }

    // The current state for the card data
    private CommonCardDataEnum cardDataEnum = CommonCardDataEnum.Normal;

    [SerializeField]
    private Sprite backSprite;

    [SerializeField]
    private Color selectedColor = Color.green;
    [SerializeField]
    private Color normalColor = Color.white;

    [SerializeField]
    private float alphaThreshold = 0.1f;

    // Used to determine whether the card should display information
    public void Normal()
    {
        cardDataEnum = CommonCardDataEnum.Normal;
    }

    public void Hover()
    {
        cardDataEnum = CommonCardDataEnum.Hover;
    }
    public void Selected()
    {
        cardDataEnum = CommonCardDataEnum.Selected;
    }

    public void Deactivate()
    {
        cardDataEnum = CommonCardDataEnum.Deactivate;
    }

    public void Settings()
    {
        cardDataEnum = CommonCardDataEnum.Settings;
    }

    /// <summary>
    /// Each Show query tests for exactly one state, so only one of ShowNormal, ShowHover,
    /// ShowSelected, ShowDeactivate and ShowSettings is true at a time.
    /// </summary>
    public bool ShowNormal()
    {
        return (cardDataEnum == CommonCardDataEnum.Normal);
    }

    public bool ShowHover()
    {
        return (cardDataEnum == CommonCardDataEnum.Hover);
    }

    public bool ShowSelected()
    {
        return (cardDataEnum == CommonCardDataEnum.Selected);
    }
    public bool ShowDeactivate()
    {
        return (cardDataEnum == CommonCardDataEnum.Deactivate);
    }

    public bool ShowSettings()
    {
        // Show settings is for settings only dont display anything else
        if (cardDataEnum == CommonCardDataEnum.Settings)
        {
            return true;
        }

        return false;
    }

    // Settings only shows in settings
    public bool ShowCommonAttributes()
    {
        // The inverse of ShowSettings: true in each of the other four states.
        if (cardDataEnum == CommonCardDataEnum.Settings)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each Get...Color returns selectedColor when the current state matches the getter's own state
    /// and normalColor otherwise. For example, in Hover state GetHoverColor gives selectedColor
    /// (green by default) while the other four give normalColor (white).
    /// </summary>
    public Color GetSelectedColor()
    {
        if (cardDataEnum == CommonCardDataEnum.Selected)
        {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetNormalColor()
    {
        if (cardDataEnum == CommonCardDataEnum.Normal)
        {
            return selectedColor;
        }

        return normalColor;
    }
    public Color GetHoverColor()
    {
        if (cardDataEnum == CommonCardDataEnum.Hover)
        {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetDeactivateColor()
    {
        if (cardDataEnum == CommonCardDataEnum.Deactivate)
        {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetSettingsColor()
    {
        if (cardDataEnum == CommonCardDataEnum.Settings)
        {
            return selectedColor;
        }

        return normalColor;
    }

    public float GetAlphaThreshold()
    {
        return alphaThreshold;
    }

    // Returns the sprite that is currently being used by the back of the card
    public Sprite GetBackSprite()
    {
        return backSprite;
    }

    public CardHolder GetNormalHolder()
    {
        return normalHolder;
    }

    public CardHolder GetHoverHolder()
    {
        return hoverHolder;
    }

    public CardHolder GetSelectedHolder()
    {
        return selectedHolder;
    }

    public CardHolder GetDeactivationHolder()
    {
        return deactivationHolder;
    }

    /// <summary>
    /// The holders are declared after their getters, which makes no difference to Unity
    /// serialization. Card dereferences them through the getters without null checks, so each must
    /// be assigned in the asset.
    /// </summary>
    [SerializeField]
    private CardHolder normalHolder;
    [SerializeField]
    private CardHolder hoverHolder;
    [SerializeField]
    private CardHolder selectedHolder;
    [SerializeField]
    private CardHolder deactivationHolder;
}
