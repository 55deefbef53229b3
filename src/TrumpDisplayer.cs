/*
 * Shows the trump suit as an icon that grows into view. SetImageToSuite picks the suit's sprite
 * and tweens the image up from zero size using the color, size, ease and time of the holder from
 * GetActiveHolder. DeactivateSuite tweens the image to the settings of the holder from
 * GetDeactivateHolder. The component publishes itself through the static Instance when it wakes,
 * and the per-suit sprites can be replaced at runtime through the setters.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TrumpDisplayer : MonoBehaviour
{
    [SerializeField]
    private static TrumpDisplayer trumpDisplayer;
    public static TrumpDisplayer Instance { get { return trumpDisplayer; } }
    [SerializeField]
    private Image trumpImage;
    [SerializeField]
    private TrumpDisplayData trumpDisplayerData;

    [SerializeField]
    private Sprite spadeSprite;
    [SerializeField]
    private Sprite clubSprite;
    [SerializeField]
    private Sprite heartSprite;
    [SerializeField]
    private Sprite diamondSprite;

    
    /// <summary>
    /// Assigns the static reference without checks, so if several instances exist, the last one to
    /// wake is what Instance returns; before any Awake runs, Instance is null.
    /// </summary>
    void Awake()
    {
        trumpDisplayer = this;
    }

    void Start()
    {
        
    }

    public Sprite GetSpadeSprite()
    {
        return spadeSprite;
    }

    public Sprite GetClubSprite()
    {
        return clubSprite;
    }

    public Sprite GetDiamondSprite()
    {
        return diamondSprite;
    }

    public Sprite GetHeartSprite()
    {
        return heartSprite;
    }

    public void SetHeartSprite(Sprite heartSprite)
    {
        this.heartSprite = heartSprite;
    }

    public void SetClubSprite(Sprite clubSprite)
    {
        this.clubSprite = clubSprite;
    }

    public void SetSpadeSprite(Sprite spadeSprite)
    {
        this.spadeSprite = spadeSprite;
    }

    public void SetDiamondSprite(Sprite diamondSprite)
    {
        this.diamondSprite = diamondSprite;
    }

    public void SetImageToSuite(CardSuite cardSuite)
    {
        // Stays null for CardSuite.None or any value outside the four suits, so the Image is then
        // drawn without a sprite.
        Sprite sprite = null;

        switch (cardSuite)
        {
            case CardSuite.Spade:
                sprite = spadeSprite;
                break;
            case CardSuite.Club:
                sprite = clubSprite;
                break;
            case CardSuite.Heart:
                sprite = heartSprite;
                break;
            case CardSuite.Diamond:
                sprite = diamondSprite;
                break;
        }

        // Set the size to zero
        trumpImage.rectTransform.sizeDelta = Vector2.zero;
        
        // Get the trump holder
        TrumpHolder trumpHolder = trumpDisplayerData.GetActiveHolder();

        trumpImage.color = trumpHolder.GetTrumpColor();
        var ease = trumpHolder.GetTrumpEase();
        var size = trumpHolder.GetSize();
        float showTime = trumpHolder.GetShowTime();

        trumpImage.sprite = sprite;
        // The size is zeroed here and again when the tween starts, so the icon grows from zero to
        // the holder's size over showTime.
        trumpImage.rectTransform.DOSizeDelta(size, showTime)
                .SetEase(ease)
                .OnStart(() =>
                {
                    // Set the size to zero
                    trumpImage.rectTransform.sizeDelta = Vector2.zero;
                });
    }

    public void DeactivateSuite()
    {
        TrumpHolder trumpHolder = trumpDisplayerData.GetDeactivateHolder();

        var size = trumpHolder.GetSize();
        float showTime = trumpHolder.GetShowTime();
        Ease ease = trumpHolder.GetTrumpEase();

        trumpImage.color = trumpHolder.GetTrumpColor();

        // Unlike SetImageToSuite, this keeps the current sprite and tweens from whatever size the
        // image has now, not from zero.
        trumpImage.rectTransform.DOSizeDelta(size, showTime)
            .SetEase(ease);
    }
}
