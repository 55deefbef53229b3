/*
 * Bundles the look, sound and timing for one card state: base sizes with multipliers, color, audio
 * clip with mixer group, volume, pitch, and tween time and ease. CommonCardData keeps one instance
 * per state (normal, hover, selected, deactivation), and Card passes the matching one to
 * CardUIFunctions when it resizes or tweens. As a plain serializable class it is stored inline
 * inside that asset, not as an asset of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class CardHolder
{
    [SerializeField]
    private AudioClip cardAudio;

    [SerializeField]
    private AudioMixerGroup audioMixerGroup;

    [SerializeField, Range(0f, 1f)]
    private float cardVolume = 1f;

    [SerializeField, Range(0f, 1f)]
    private float cardPitch = 1f;

    /// <summary>
    /// The Range attributes only bound the inspector sliders, so values set from code are not
    /// clamped.
    /// </summary>
    [SerializeField, Range(0f, 5)]
    private float frontSizeMultiplier = 1f;
    [SerializeField, Range(0f, 5)]
    private float backSizeMultiplier = 1f;
    [SerializeField, Range(0f, 5)]
    private float deckSizeMultiplier = 1f;

    [SerializeField]
    private Vector2 frontSize = new Vector2(100f, 100f);
    [SerializeField]
    private Vector2 backSize = new Vector2(100f, 100f);
    [SerializeField]
    private Vector2 deckSize = new Vector2(100f, 100f);

    [SerializeField]
    private Color cardColor = Color.white;

    [SerializeField]
    private float lerpTime = 0.5f;

    [SerializeField]
    private Ease lerpEase = Ease.OutQuart;

    public AudioClip GetCardAudio()
    {
        return cardAudio;
    }

    /// <summary>
    /// Each size getter scales its base size: frontSize (100, 100) with frontSizeMultiplier 1.5
    /// gives (150, 150), and a multiplier of 0 collapses the card to zero size.
    /// </summary>
    public Vector2 GetCardSize()
    {
        return frontSize * frontSizeMultiplier;
    }

    public Vector2 GetBackCardSize()
    {
        return backSize * backSizeMultiplier;
    }

    public Vector2 GetDeckHolderSize()
    {
        return deckSize * deckSizeMultiplier;
    }

    public float GetCardVolume()
    {
        return cardVolume;
    }

    public float GetCardPitch()
    {
        return cardPitch;
    }

    public Color GetCardColor()
    {
        return cardColor;
    }

    public float GetLerpTime()
    {
        return lerpTime;
    }

    public Ease GetLerpEase()
    {
        return lerpEase;
    }

    public AudioMixerGroup GetAudioMixerGroup()
    {
        return audioMixerGroup;
    }
}
