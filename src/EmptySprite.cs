using UnityEngine;

/// <summary>
/// Lazily caches the sprite loaded from Resources, so the load only runs once.
/// </summary>
public static class EmptySprite {

    private static Sprite instance;

    /// <summary>
    /// returns a blank (empty) white 1x1 Sprite useful for rendering without textures
    /// </summary>
    public static Sprite Get() {
        // If the resource is missing, this stays null and the load is retried on every call.
        if (instance == null) instance = Resources.Load<Sprite>("procedural_ui_image_default_sprite");
        return instance;
    }

    /// <summary>
    /// returns true if this is an instance of this empty sprite
    /// </summary>
    public static bool IsEmptySprite(Sprite s) {
        if (EmptySprite.Get() == s) return true;
        return false;
    }

}
