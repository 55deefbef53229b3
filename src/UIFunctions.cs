/*
 * Static helpers that push serialized UI settings onto components. They play sounds through
 * MMSoundManager, copy sprite, colour and corner radius onto ProceduralImages, and apply scale,
 * rotation, size and text styling from UIDataHolder and UIFontData. Set methods apply values at
 * once. Perform methods start DOTween tweens from the current values that run on unscaled time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI.ProceduralImage;
using MoreMountains.Tools;
using DG.Tweening;
using UnityEngine.Audio;

public class UIFunctions
{
    public static void PerformUISoundPlayer(UIAudioData audioData, AudioMixerGroup audioMixerGroup)
    {
        // A missing data object, mixer group or clip makes the call return without playing
        // anything.
        if (audioData == null || audioMixerGroup == null)
        {
            return;
        }
        var clip = audioData.GetAudioClip();

        if (clip == null)
        {
            return;
        }
        var volume = audioData.GetAudioVolume();
        var pitch = audioData.GetAudioPitch();

        // Volume and pitch are passed as set in the Inspector, each within 0 to 1.
        var audioPlayOptions = new MMSoundManagerPlayOptions()
        {
            Pitch = pitch,
            Volume = volume,
            AudioGroup = audioMixerGroup
        };

        MMSoundManager.Instance.PlaySound(clip, audioPlayOptions);
    }

    /// <summary>
    /// Copies colour, sprite and corner radius from the data onto a single ProceduralImage, with no
    /// outline involved.
    /// </summary>
    public static void SetCurrentSprite(UIGraphicsData graphicsData, ProceduralImage proceduralImage)
    {
        if (graphicsData == null || proceduralImage == null)
        {
            return;
        }

        var currentSprite = graphicsData.GetUISprite();
        var currentColor = graphicsData.GetUIColor();
        proceduralImage.color = currentColor;
        
        proceduralImage.sprite = currentSprite;
        // The radius is set on the image's UniformModifier, so that component has to be on the
        // same object.
        var modifier = proceduralImage.GetComponent<UniformModifier>();
        modifier.Radius = graphicsData.GetOutlineRadius();
    }
    
    /// <summary>
    /// Styles a main image and its outline image from the same data and gives both the same corner
    /// radius, so their rounded corners line up.
    /// </summary>
    public static void SetCurrentAndOutlineSprite(ProceduralImage mainImage, ProceduralImage outlineImage, UIGraphicsData graphicsData)
    {
        if (graphicsData == null || mainImage == null || outlineImage == null)
        {
            return;
        }

        var currentSprite = graphicsData.GetUISprite();
        var currentColor = graphicsData.GetUIColor();
        var outlineThickness = graphicsData.GetOutlineThickness();
        var outlineRadius = graphicsData.GetOutlineRadius();
        var outlineSprite = graphicsData.GetOutlineSprite();
        var outlineColor = graphicsData.GetOutlineColor();
        mainImage.sprite = currentSprite;
        mainImage.color = currentColor;
        outlineImage.sprite = outlineSprite;
        outlineImage.color = outlineColor;
        var mainModifier = mainImage.GetComponent<UniformModifier>();
        var outlineModifier = outlineImage.GetComponent<UniformModifier>();
        mainModifier.Radius = outlineRadius;
        outlineModifier.Radius = outlineRadius;
        
        // Only the outline image receives the border width from the data. The main image's border
        // width is left as it was.
        outlineImage.BorderWidth = outlineThickness;
    }

    /// <summary>
    /// Applies the scale at once with no tween. PerformScaling animates toward the same value.
    /// </summary>
    public static void SetCurrentScale(RectTransform rect, UIDataHolder dataHolder)
    {
        var currentScale = dataHolder.GetScale();
        rect.localScale = currentScale;
    }
    
    public static void SetCurrentRotation(RectTransform rect, UIDataHolder dataHolder)
    {
        var currentRot = dataHolder.GetRotation();
        // The stored rotation is Euler angles in degrees. It is converted here and set as a
        // world-space rotation, not a local one.
        rect.rotation = Quaternion.Euler(currentRot);
    }

    public static void SetUISize(RectTransform rectTransform, UIDataHolder uiDataHolder)
    {
        if (rectTransform == null || uiDataHolder == null)
        {
            return;
        }

        // When the holder disallows size changes, the rect keeps its current size.
        if (uiDataHolder.GetAllowSizeChange() == false)
        {
            return;
        }

        var uiSize = uiDataHolder.GetUiSize();
        rectTransform.sizeDelta = uiSize;
    }
    
    /// <summary>
    /// Applies font, colour and size immediately and does not use the data's time or ease.
    /// </summary>
    public static void SetTextData(TextMeshProUGUI text, UIFontData fontData)
    {
        var curFont = fontData.GetFontAsset();
        var fontColor = fontData.GetFontColor();
        var fontSize = fontData.GetFontSize();
        
        text.font = curFont;
        text.color = fontColor;
        text.fontSize = fontSize;

    }
    
    public static void PerformRotation(RectTransform rectTransform, UIDataHolder uiDataHolder)
    {
        var rotationTobe = uiDataHolder.GetRotation();
        var rotationTime = uiDataHolder.GetRotationTime();
        var rotationEase = uiDataHolder.GetRotationEase();
        
        // SetUpdate(true) makes the tween use unscaled time, so it keeps running while
        // Time.timeScale is 0, as in a paused menu.
        rectTransform.DORotate(rotationTobe, rotationTime).SetEase(rotationEase).SetUpdate(true);
    }

    public static void PerformScaling(RectTransform rectTransform, UIDataHolder uiDataHolder)
    {
        var scaleTobe = uiDataHolder.GetScale();
        var scaleTime = uiDataHolder.GetScaleTime();
        var scaleEase = uiDataHolder.GetScaleEase();
        
        // Uses the same unscaled-time pattern as rotation, with the holder's scale time and ease.
        rectTransform.DOScale(scaleTobe, scaleTime).SetEase(scaleEase).SetUpdate(true);
    }

    public static void PerformSizing(RectTransform rectTransform, UIDataHolder uiDataHolder)
    {
        if (rectTransform == null || uiDataHolder == null)
        {
            return;
        }
        
        if (uiDataHolder.GetAllowSizeChange() == false)
        {
            return;
        }
        
        var sizeTobe = uiDataHolder.GetUiSize();
        var sizeTime = uiDataHolder.GetUiSizeTime();
        var sizeEase = uiDataHolder.GetSizeEase();
        // Tweens sizeDelta toward the stored size and obeys the same size-change switch as
        // SetUISize.
        rectTransform.DOSizeDelta(sizeTobe, sizeTime).SetEase(sizeEase).SetUpdate(true);
    }

    /// <summary>
    /// Switches the font at once, then tweens colour and size over the font time on unscaled time,
    /// each through a setter lambda on the text.
    /// </summary>
    public static void PerformText(TextMeshProUGUI text, UIFontData uiFontData)
    {
        var textFont = uiFontData.GetFontAsset();
        var targetColor = uiFontData.GetFontColor();
        var targetSize = uiFontData.GetFontSize();
        var fontTime = uiFontData.GetFontTime();
        // Size and colour are read before anything changes, so they serve as the starting points
        // of both tweens.
        var currentSize = text.fontSize;
        var currentColor = text.color;
        text.font = textFont;
        DOVirtual.Color(currentColor, targetColor, fontTime, x => text.color = x).SetUpdate(true);
        DOVirtual.Float(currentSize, targetSize, fontTime, x => text.fontSize = x).SetUpdate(true);
        text.fontSize = targetSize;
    }

}
