/*
 * Holds dealer display settings, a sprite, a size, a deactivated colour, a frequency and two
 * colours, read through getters.
 */
using UnityEngine;

public class PanelDealerHolder
{
    [SerializeField] private Sprite dealerActiveSprite;
    /// <summary>
    /// Not serialized, so every instance uses 100 by 100 and GetDealerSize always returns that.
    /// </summary>
    private Vector2 dealerSize = new Vector2(100, 100);
    /// <summary>
    /// Multiplying Color.white by 0.8 scales every channel, alpha included, giving (0.8, 0.8, 0.8,
    /// 0.8).
    /// </summary>
    [SerializeField] private Color dealerDeactivateColor = Color.white * 0.8f;
    [SerializeField] private float dealerFrequency = 1f;
    [SerializeField] private Color dealerColorA = Color.white;
    [SerializeField] private Color dealerColorB = Color.white;

    
    
    
    #region Setters Getter

    public Vector2 GetDealerSize()
    {
        return dealerSize;
    }

    public Color GetDealerDeactivateColor()
    {
        return dealerDeactivateColor;
    }

    public float GetDealerFrequency()
    {
        return dealerFrequency;
    }
    
    public Color GetDealerColorA()
    {
        return dealerColorA;
    }

    public Color GetDealerColorB()
    {
        return dealerColorB;
    }


    #endregion
    
}
