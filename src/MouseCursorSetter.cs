/*
 * Swaps the hardware cursor between a normal and a pressed texture, each paired with its hotspot
 * in a serialized MouseTextureData. Whichever instance wakes last becomes the static Instance and
 * applies the normal cursor straight away.
 */
using System;
using UnityEngine;

public class MouseCursorSetter : MonoBehaviour
{
    private static MouseCursorSetter instance;
    
    
    [SerializeField]
    private MouseTextureData normalMouseData;

    [SerializeField]
    private MouseTextureData pressedMouseData;

    private void Awake()
    {
        // No check for an existing instance, so a later Awake replaces the earlier reference.
        instance = this;
        SetDefaultMouseCursor();
    }

    public static MouseCursorSetter Instance => instance;


    public void SetDefaultMouseCursor()
    {
        Cursor.SetCursor(normalMouseData.GetMouseTexture(), normalMouseData.GetPosition(), CursorMode.Auto);
    }

    public void SetHoverMouseCursor()
    {
        Cursor.SetCursor(pressedMouseData.GetMouseTexture(), pressedMouseData.GetPosition(), CursorMode.Auto);
    }
}

[Serializable]
public class MouseTextureData
{
    [SerializeField] private Texture2D mouseTexture;

    /// <summary>
    /// Hotspot passed to Cursor.SetCursor, an offset in pixels from the texture's top-left corner.
    /// </summary>
    [SerializeField] private Vector2 position;

    public Texture2D GetMouseTexture()
    {
        return mouseTexture;
    }

    public Vector2 GetPosition()
    {
        return position;
    }
    
    public void SetMouseTexture(Texture2D mouseTexture)
    {
        this.mouseTexture = mouseTexture;
    }

    public void SetPosition(Vector2 position)
    {
        this.position = position;
    }
}
