/*
 * ScriptableObject asset describing a player panel's two looks, active and deactivated, each as a
 * sprite group (size, tint, image) and a rect group (anchors, pivot, position, size), plus a link
 * to a shared PlayerPanelCommonData asset. PlayerSpriteHolder and PanelHolder are serializable
 * value groups edited inline in the inspector; only the common data has a getter on the asset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "PlayerPanelData", menuName = "PlayerPanel/PlayerPanelData")]
public class PlayerPanelData : ScriptableObject
{
    [SerializeField] private PlayerSpriteHolder activeSpriteHolder;
    [SerializeField] private PanelHolder activePanelHolder;
    [SerializeField] private PlayerSpriteHolder deactivateSpriteHolder;
    [SerializeField] private PanelHolder deactivatePanelHolder;
    [SerializeField] private PlayerPanelCommonData commonData;

    private float fg;

    public PlayerPanelCommonData GetCommonData()
    {
        return commonData;
    }
}

[Serializable]
public class PlayerSpriteHolder
{
    [SerializeField] private Vector2 playerSize;
    /// <summary>
    /// Defaults to white so the sprite shows its own colours when used as an Image tint, which
    /// multiplies the sprite colour.
    /// </summary>
    [SerializeField] private Color playerSpriteColor = Color.white;
    [SerializeField] private Sprite playerSprite;
    
    public Vector2 GetPlayerSize()
    {
        return playerSize;
    }

    public Color GetPlayerSpriteColor()
    {
        return playerSpriteColor;
    }

    public Sprite GetPlayerSprite()
    {
        return playerSprite;
    }
}
[Serializable]
public class PanelHolder
{
    /// <summary>
    /// Anchors and pivot follow RectTransform's normalized 0 to 1 fractions; for example min (0,0)
    /// and max (1,1) stretch across the whole parent.
    /// </summary>
    [SerializeField] private Vector2 anchorMin;
    [SerializeField] private Vector2 anchorMax;
    [SerializeField] private Vector2 panelSize;
    [SerializeField] private Vector2 pivot;
    [SerializeField] private Vector2 anchoredPosition;

    public Vector2 GetAnchorMin()
    {
        return anchorMin;
    }

    public Vector2 GetAnchorMax()
    {
        return anchorMax;
    }

    public Vector2 GetPivot()
    {
        return pivot;
    }

    public Vector2 GetAnchoredPosition()
    {
        return anchoredPosition;
    }

    public Vector2 GetPanelSize()
    {
        return panelSize;
    }

    public void SetAnchorMin(Vector2 anchorMin)
    {
        this.anchorMin = anchorMin;
    }

    public void SetAnchorMax(Vector2 anchorMax)
    {
        this.anchorMax = anchorMax;
    }

    public void SetPivot(Vector2 pivot)
    {
        this.pivot = pivot;
    }

    public void SetAnchoredPosition(Vector2 anchoredPosition)
    {
        this.anchoredPosition = anchoredPosition;
    }

    public void SetPanelSize(Vector2 panelSize)
    {
        this.panelSize = panelSize;
    }
}
