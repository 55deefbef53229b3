/*
 * Serializable TextMeshPro styling: the font asset, colour and size to apply, plus a duration and
 * DOTween ease for animating toward them.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class UIFontData
{
    [SerializeField] private Color fontColor = Color.white;
    [SerializeField] private float fontSize;
    [SerializeField] private TMP_FontAsset uiFont;

    [SerializeField] private float fontTime;
    [SerializeField] private Ease fontEase;

    public Color GetFontColor() => fontColor;
    public float GetFontSize() => fontSize;
    public TMP_FontAsset GetFontAsset() => uiFont;

    public float GetFontTime() => fontTime;

    public Ease GetFontEase() => fontEase;
}
