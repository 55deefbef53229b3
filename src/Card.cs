using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each pointer handler runs only while its allow flag is true. ThrowCards and DeactivateCard clear
/// all four, and ActivateCard sets them again.
/// </summary>
public class Card : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    // Not in CommonCardData scriptableObject as not needed by all card types
    [SerializeField]
    private bool allowHoverEnter = true;
    [SerializeField]
    private bool allowHoverExit = true;
    [SerializeField]
    private bool allowPress = true;
    [SerializeField]
    private bool allowRelease = true;

    [SerializeField]
    private CardData cardData;

    [SerializeField]
    private CommonCardData commonCardData;


    private Image image;

    [SerializeField]
    private CardDragEvent cardDragEvent;
    [SerializeField]
    private CardDragEvent cardReleaseEvent;
    [SerializeField]
    private CardThrowingEvent cardThrowingEvent;

    /// <summary>
    /// image is only cached in Start. Methods called before Start must use GetComponent, which
    /// ShowSide does.
    /// </summary>
    void Start()
    {
        image = GetComponent<Image>();
    }

    // True = front, false = back
    public void ShowSide(bool front)
    {
        if (front)
        {
            InitializeToNormal();
        }
        else
        {
            // Normal sizing runs first, then the back sprite and back size overwrite it. Reversing
            // the order would leave the front sprite in place.
            InitializeToNormal();
            // Show the back of the card sprite (hide image)
            GetComponent<Image>().sprite = commonCardData.GetBackSprite();
            GetComponent<RectTransform>().sizeDelta = commonCardData.GetNormalHolder().GetBackCardSize();
        }
    }

    public bool GetAllowHoverEnter()
    {
        return allowHoverEnter;
    }

    public bool GetAllowHoverExit()
    {
        return allowHoverExit;
    }

    public bool GetAllowPress()
    {
        return allowPress;
    }

    public bool GetAllowRelease()
    {
        return allowRelease;
    }

    public void SetAllowHoverEnter(bool allowHoverEnter)
    {
        this.allowHoverEnter = allowHoverEnter;
    }

    public void SetAllowHoverExit(bool allowHoverExit)
    {
        this.allowHoverExit = allowHoverExit;
    }

    public void SetAllowPress(bool allowPress)
    {
        this.allowPress = allowPress;
    }

    public void SetAllowRelease(bool allowRelease)
    {
        this.allowRelease = allowRelease;
    }

    public void SetCommonCardData(CommonCardData cardData)
    {
        commonCardData = cardData;
    }

    public void SetCardData(CardData cardData)
    {
        this.cardData = cardData;
    }

    public CommonCardData GetCommonCardData()
    {
        return commonCardData;
    }

    public CardData GetCardData()
    {
        return cardData;
    }

    public void InitializeToHover()
    {
        CardUIFunctions.InitializeCardSize(gameObject, commonCardData.GetHoverHolder(), cardData);
    }

    public void InitializeToSelected()
    {
        CardUIFunctions.InitializeCardSize(gameObject, commonCardData.GetSelectedHolder(), cardData);
    }

    public void InitializeToNormal()
    {
        CardUIFunctions.InitializeCardSize(gameObject, commonCardData.GetNormalHolder(), cardData);
    }

    public void InitializeToBackState()
    {
        ShowSide(false);
    }

    /// <summary>
    /// The deck size is applied after ShowSide(false), so it replaces the back-card size.
    /// </summary>
    public void InitializeToDealer()
    {
        ShowSide(false);
        GetComponent<RectTransform>().sizeDelta = commonCardData.GetNormalHolder().GetDeckHolderSize();
    }

    public void InitializeToDeactivate()
    {
        CardUIFunctions.InitializeCardSize(gameObject, commonCardData.GetDeactivationHolder(), cardData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!allowHoverExit)
        {
            return;
        }

        MouseCursorSetter.Instance.SetDefaultMouseCursor();

        // Set the size of the card
        // Performs the interpolation
        CardUIFunctions.PerformInterpolation(gameObject, commonCardData.GetNormalHolder(), cardData);

        // Return the card to the default sorting order
        GetComponentInParent<Canvas>().sortingOrder = 0;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!allowHoverEnter)
        {
            return;
        }

        MouseCursorSetter.Instance.SetHoverMouseCursor();

        // Set the size of the card
        CardUIFunctions.PerformInterpolation(gameObject, commonCardData.GetHoverHolder(), cardData);

        // Set the cards sorting order so that it is on top of other cards
        GetComponentInParent<Canvas>().sortingOrder = 1;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!allowPress)
        {
            return;
        }

        // Hand the card to the drag manager
        cardDragEvent.RaiseCardDragEvent(this);

        // Set the size of the card
        CardUIFunctions.PerformInterpolation(gameObject, commonCardData.GetSelectedHolder(), cardData);

        GetComponentInParent<Canvas>().sortingOrder = 1;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!allowRelease)
        {
            return;
        }

        // Raises the drag release and, for a click, the throw event before tweening back to normal
        // size, so listeners see the card still at selected size. A dragged card is thrown or
        // returned by the drag manager.
        MouseCursorSetter.Instance.SetDefaultMouseCursor();
        cardReleaseEvent.RaiseCardDragEvent(this);
        // Raise the throw event for this card
        if (eventData.position == eventData.pressPosition)
            cardThrowingEvent.RaiseCardThrowEvent(this);

        // Set the size of the card
        CardUIFunctions.PerformInterpolation(gameObject, commonCardData.GetNormalHolder(), cardData);

        // The order stays at 1 after release, so the card remains on top until a hover exit resets
        // it to 0.
        GetComponentInParent<Canvas>().sortingOrder = 1;
    }

    public void ActivateCard()
    {
        SetAllowHoverEnter(true);
        SetAllowHoverExit(true);
        SetAllowPress(true);
        SetAllowRelease(true);

        InitializeToNormal();
    }
    public void DeactivateCard()
    {
        SetAllowHoverEnter(false);
        SetAllowHoverExit(false);
        SetAllowPress(false);
        SetAllowRelease(false);

        InitializeToDeactivate();
    }
}
