/*
 * Styles a card GameObject from a CardHolder and a CardData. InitializeCardSize applies the
 * holder's size and color and the data's sprite at once, and resets the scale to one.
 * PerformInterpolation tweens color and size toward the same targets over the holder's lerp time,
 * and plays the holder's card sound with its volume, pitch and mixer group. Both need Image and
 * RectTransform components on the card.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public static class CardUIFunctions {
    public static void InitializeCardSize(GameObject card, CardHolder cardHolder, CardData cardData) {
        Vector2 size = cardHolder.GetCardSize();
        Color cardColor = cardHolder.GetCardColor();
        Image cardImage = card.GetComponent<Image>();
        RectTransform cardRectTransform = card.GetComponent<RectTransform>();
        cardImage.sprite = cardData.GetCardSprite();
        cardRectTransform.sizeDelta = size;
        cardImage.color = cardColor;
        card.transform.localScale = Vector3.one;
    }

    public static void PerformInterpolation(GameObject card, CardHolder cardHolder, CardData cardData) {
        Vector2 size = cardHolder.GetCardSize();
        Color cardColor = cardHolder.GetCardColor();
        float lerpTime = cardHolder.GetLerpTime();
        Ease lerpEase = cardHolder.GetLerpEase();

        Image cardImage = card.GetComponent<Image>();

        // Color always eases with OutQuart, and only the size tween uses the holder's ease. The
        // sprite swaps when the tween starts, not after it ends.
        cardImage.DOColor(cardColor, lerpTime).SetEase(Ease.OutQuart);
        cardImage.sprite = cardData.GetCardSprite();

        cardImage.GetComponent<RectTransform>().DOSizeDelta(size, lerpTime, false).SetEase(lerpEase);

        MMSoundManagerPlayOptions options;
        options = default(MMSoundManagerPlayOptions);
        options.Volume = cardHolder.GetCardVolume();
        options.Pitch = cardHolder.GetCardPitch();
        options.AudioGroup = cardHolder.GetAudioMixerGroup();

        MMSoundManager.Instance.PlaySound(cardHolder.GetCardAudio(), options);
    }
}
