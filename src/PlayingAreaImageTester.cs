/*
 * Positions and sizes a UI Image from two inspector vectors each time the editor validates this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayingAreaImageTester : MonoBehaviour
{
    #region Serialized Fields
    [SerializeField]
    private Vector2 playingAreaPos;

    [SerializeField]
    private Vector2 imageSize = Vector2.one;
    [SerializeField]
    private Image testImage;
    #endregion Serialized Fields

    public void OnValidate()
    {
        // Falls back to the Image on this same object when none is assigned in the inspector.
        if (testImage == null) testImage = this.GetComponent<Image>();
        RectTransform rectTransform = testImage.GetComponent<RectTransform>();
        if (rectTransform != null) {
            rectTransform.anchoredPosition = playingAreaPos;
            rectTransform.sizeDelta = imageSize;
        }
    }
}
