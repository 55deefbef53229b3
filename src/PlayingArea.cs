/*
 * Serves as the drop zone for thrown cards: it tests whether the pointer is over this exact UI
 * object, picks random target points inside its rect, and plays a short nudge-and-spin animation
 * on a card. A separate state value, set by the ...Button methods and read by the matching Get...
 * and Get...Color methods, plays no part in the throwing logic. ThrowCards locks the card's input
 * flags before animating; Card.ActivateCard is what sets them back.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayingArea : MonoBehaviour
{
    public enum PlayingAreaEnum
    {
        Offsets,
        Throwing,
        Audio,
        Settings
    }
    
    /// <summary>
    /// Not serialized, so it starts at the enum's first value, Offsets, and is not saved.
    /// </summary>
    private PlayingAreaEnum areaEnum;
    
    [SerializeField]
    private Color selectedColor = Color.green;
    [SerializeField]
    private Color normalColor = Color.white;

    [SerializeField]
    private float outerOffset = 20f;
    [SerializeField]
    private float innerOffset = 10f;
    [SerializeField]
    private float cardInnerOffset;
    /// <summary>
    /// Inset from the outer edge on the side a direction aims at, while innerOffset keeps points
    /// away from the centre line.
    /// </summary>
    [SerializeField]
    private float pullInwardOffset;

    [SerializeField]
    private float positionOffset = 5f;
    [SerializeField]
    private Vector2 rotationRange = new Vector2(40, 60f);
    [SerializeField]
    private float timeTaken = .05f;
    [SerializeField]
    private Ease positionEase = Ease.OutQuart;

    [SerializeField]
    private AudioClip throwClip;
    [Range(0, 1)]
    [SerializeField]
    private float throwVolume = 1;
    [Range(0, 1)]
    [SerializeField]
    private float throwPitch = 1f;

    public void OffsetsButton()
    {
        areaEnum = PlayingAreaEnum.Offsets;
    }

    public void ThrowingButton()
    {
        areaEnum = PlayingAreaEnum.Throwing;
    }
    public void AudioButton()
    {
        areaEnum = PlayingAreaEnum.Audio;
    }
    public void SettingsButton()
    {
        areaEnum = PlayingAreaEnum.Settings;
    }

    public bool GetOffsets()
    {
        return areaEnum == PlayingAreaEnum.Offsets;
    }
    public bool GetThrowing()
    {
        return areaEnum == PlayingAreaEnum.Throwing;
    }
    public bool GetAudio()
    {
        return areaEnum == PlayingAreaEnum.Audio;
    }
    public bool GetSettings()
    {
        return areaEnum == PlayingAreaEnum.Settings;
    }

    /// <summary>
    /// Each Get...Color returns selectedColor only while areaEnum equals its own value, so exactly
    /// one of the four is highlighted.
    /// </summary>
    public Color GetOffsetsColor()
    {
        if (areaEnum == PlayingAreaEnum.Offsets)
        {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetThrowingColor()
    {
        if (areaEnum == PlayingAreaEnum.Throwing) {
            return selectedColor;
        }

        return normalColor;
    }
    public Color GetAudioColor()
    {
        if (areaEnum == PlayingAreaEnum.Audio)
        {
            return selectedColor;
        }

        return normalColor;
    }
    public Color GetSettingsColor()
    {
        if (areaEnum == PlayingAreaEnum.Settings)
        {
            return selectedColor;
        }

        return normalColor;
    }

    /// <summary>
    /// Raycasts every UI raycaster at the current mouse position rather than using a live event's
    /// pointer data, and returns true only if this exact GameObject is among the hits; a hit on a
    /// child alone does not count.
    /// </summary>
    public bool IsOverPlayingArea()
    {
        EventSystem current = EventSystem.current;

        List<RaycastResult> results = new List<RaycastResult>();

        PointerEventData pointerEventData = new PointerEventData(current);

        pointerEventData.position = Input.mousePosition;

        current.RaycastAll(pointerEventData, results);

        Debug.Log(string.Format("Number of results: {0}", results.Count));

        if (results.Count > 0)
        {
            // Loop over each result
            for (int i = 0; i < results.Count; i++)
            {
                // Was the object our playing area
                if (results[i].gameObject == gameObject)
                {
                    // It is therefore we are over the playing area
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a point measured from 0 up to width and height, not from the rect's own origin,
    /// inset by cardInnerOffset on every side. A 400 by 300 rect with offset 20 gives x from 20 to
    /// 380 and y from 20 to 280.
    /// </summary>
    public Vector2 GetRandomPoint()
    {
        // Get the rect transform associated
        RectTransform rectTransform = GetComponent<RectTransform>();

        // Get the size of the rect transform
        float width = rectTransform.rect.width;
        float height = rectTransform.rect.height;

        float x = Random.Range(0 + cardInnerOffset, width - cardInnerOffset);
        float y = Random.Range(0 + cardInnerOffset, height - cardInnerOffset);

        return new Vector2(x,y);
    }

    public Vector2 GetRandomPoint(CardThrowDirection cardThrowDirection)
    {
        RectTransform rect = GetComponent<RectTransform>();

        float width = rect.rect.width;
        float height = rect.rect.height;

        Vector2 value = Vector2.zero;

        // Each direction confines one axis to one half of the rect and spans the other axis inset
        // by outerOffset. With height 600, innerOffset 10 and pullInwardOffset 30, Down picks y
        // from 310 to 570 and Up from 30 to 290. Any value outside the four cases returns
        // Vector2.zero.
        switch (cardThrowDirection)
        {
            case CardThrowDirection.Down:
                {
                    float x = Random.Range(0 + outerOffset, width - outerOffset);
                    float y = Random.Range(height / 2 + innerOffset, height - pullInwardOffset);

                    value = new Vector2(x,y);
                }
                break;
            case CardThrowDirection.Left:
                {
                    float x = Random.Range(0 + pullInwardOffset, width / 2 - innerOffset);
                    float y = Random.Range(outerOffset, height - outerOffset);

                    value = new Vector2(x, y);
                }
                break;
            case CardThrowDirection.Up:
                {
                    float x = Random.Range(0 + outerOffset, width - outerOffset);
                    float y = Random.Range(pullInwardOffset, height / 2 - innerOffset);

                    value = new Vector2(x, y);
                }
                break;
            case CardThrowDirection.Right:
                {
                    float x = Random.Range(width / 2 + innerOffset, width - pullInwardOffset);
                    float y = Random.Range(outerOffset, height - outerOffset);

                    value = new Vector2(x, y);
                }
                break;
        }


        return value;
    }

    public void ThrowCards(Card card, CardThrowDirection cardThrowDirection)
    {
        // Dont allow input
        card.SetAllowHoverEnter(false);
        card.SetAllowHoverExit(false);
        card.SetAllowPress(false);
        card.SetAllowRelease(false);

        // Set the pivot to the middle of the image
        RectTransform cardRect = card.GetComponent<RectTransform>();

        // Rotation turns about the pivot, so centring it makes the card spin about its middle.
        // anchoredPosition is left as is, so if the pivot was elsewhere the rect shifts by that
        // pivot change times its size.
        cardRect.pivot = Vector2.one * 0.5f;

        Vector2 pos = cardRect.anchoredPosition;

        Vector2 direction = Vector2.zero;

        // Determine the direction to move
        switch (cardThrowDirection)
        {
            case CardThrowDirection.Up:
                direction = Vector2.up;
                break;
            case CardThrowDirection.Down:
                direction = Vector2.down;
                break;
            case CardThrowDirection.Right:
                direction = Vector2.right;
                break;
            case CardThrowDirection.Left:
                direction = Vector2.left;
                break;
        }

        // The card moves only positionOffset units from its current spot: Up with the default 5
        // turns (120, -40) into (120, -35). A direction outside the four cases leaves direction at
        // zero, so the card stays in place.
        Vector2 newPos = (direction * positionOffset) + pos;

        // Move the image
        cardRect.DOAnchorPos(newPos, timeTaken)
            .SetEase(positionEase);

        Debug.Log("Moving forward");

        // Quaternion.Euler gives an absolute target about the z axis, so the card ends at this
        // angle whatever its prior rotation. Both tweens share timeTaken and positionEase, so they
        // run together.
        float randomRotationAmount = Random.Range(rotationRange.x, rotationRange.y);

        Vector3 euler = Vector3.forward * randomRotationAmount;

        card.transform.DORotateQuaternion(Quaternion.Euler(euler), timeTaken)
            .SetEase(positionEase);
    }
}
