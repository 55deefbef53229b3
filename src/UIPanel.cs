/*
 * Drives one interactive UI panel from a UIPanelData asset, which holds a UIPanelBehaviour for
 * each interaction. Pointer enter, down, up and exit come from the event system; each handler
 * checks its own allow flag, then PerformUIOperations hands the chosen behaviour to UIFunctions.
 * AddReference or GenerateNewPanel must run first. They create the main image, a stretched child
 * "Outline" image and a UniformModifier on each, all of which the Initialize methods use directly.
 * InitializeToBehaviour sets a look without sound or transforms, and DeactivateButton uses it
 * before turning press and release off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI.ProceduralImage;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPanel : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    [SerializeField] private bool allowSizeChange = true;
    [SerializeField] private UIPanelData uiPanelData;
    /// <summary>
    /// Each allow flag gates one handler or method below; when a flag is false, that method returns
    /// before it touches the panel or fires an event.
    /// </summary>
    [SerializeField] private bool allowCollapse;
    [SerializeField] private bool allowHover;
    [SerializeField] private bool allowHoverExit;
    [SerializeField] private bool allowPress;
    [SerializeField] private bool allowExpand;
    [SerializeField] private bool allowRelease;

    /// <summary>
    /// Each event is invoked after its matching behaviour is applied; the release event fires only
    /// when the pointer comes up inside this panel's rectangle.
    /// </summary>
    [SerializeField] private UnityEvent hoverEvent;
    [SerializeField] private UnityEvent pressEvent;
    [SerializeField] private UnityEvent releaseEvent;
    
    /// <summary>
    /// These are filled by AddReference or GenerateNewPanel. The modifiers are the UniformModifier
    /// components that appear on each image's object once its ModifierType is set.
    /// </summary>
    [SerializeField] private ProceduralImage mainImage;
    [SerializeField] private ProceduralImage outlineImage;
    [SerializeField] private UniformModifier mainModifier;
    [SerializeField] private UniformModifier outlineModifier;

    public void SetUIPanelData(UIPanelData uiPanelData)
    {
        this.uiPanelData = uiPanelData;
    }

    public UIPanelData GetUIPanelData()
    {
        return uiPanelData;
    }

    public ProceduralImage GetOutlineImage()
    {
        return outlineImage;
    }

    public void SetCollapse(bool collapse)
    {
        allowCollapse = collapse;
    }

    public void SetHover(bool hover)
    {
        allowHover = hover;
    }

    public void SetHoverExit(bool hoverExit)
    {
        allowHoverExit = hoverExit;
    }

    public void SetPress(bool press)
    {
        allowPress = press;
    }

    public void SetExpand(bool expand)
    {
        allowExpand = expand;
    }

    public void SetRelease(bool release)
    {
        allowRelease = release;
    }

    public bool GetCollapse()
    {
        return allowCollapse;
    }
    
    public bool GetPress()
    {
        return allowPress;
    }
    
    public bool GetHover()
    {
        return allowHover;
    }
    
    public bool GetHoverExit()
    {
        return allowHoverExit;
    }
    
    public bool GetExpand()
    {
        return allowExpand;
    }
    
    public bool GetRelease()
    {
        return allowRelease;
    }

    /// <summary>
    /// Reuses mainImage if it is set, or else takes or adds a ProceduralImage on this object. Any
    /// existing outline object is destroyed first, so repeated calls leave a single Outline child.
    /// DestroyImmediate removes it at once, which also works in edit mode.
    /// </summary>
    public void AddReference()
    {
        if(mainImage == null)
        {
            mainImage = GetComponent<ProceduralImage>();
            if (!mainImage)
            {
                mainImage = gameObject.AddComponent<ProceduralImage>();
            }
        }

        if (outlineImage != null)
        {
            DestroyImmediate(outlineImage.gameObject);
        }

        var outlineObject = new GameObject("Outline");
        outlineObject.transform.parent = transform;
        outlineObject.transform.localScale = Vector3.one;
        outlineImage = outlineObject.AddComponent<ProceduralImage>();
        var rectTransformOutline = outlineImage.GetComponent<RectTransform>();
        // Anchors at 0 and 1 with zero offsets stretch the outline to fill the panel exactly, so
        // it follows any later size change.
        rectTransformOutline.anchorMax = Vector2.one;
        rectTransformOutline.anchorMin = Vector2.zero;
        rectTransformOutline.offsetMin = Vector2.zero;
        rectTransformOutline.offsetMax = Vector2.zero;
        mainImage.ModifierType = typeof(UniformModifier);
        outlineImage.ModifierType = typeof(UniformModifier);
        mainModifier = mainImage.GetComponent<UniformModifier>();
        outlineModifier = outlineImage.GetComponent<UniformModifier>();
    }

    /// <summary>
    /// Does the same setup as AddReference, but the previous outline is not removed, so each call
    /// adds one more Outline child and the fields point only at the newest.
    /// </summary>
    public void GenerateNewPanel()
    {
        if (mainImage == null)
        {
            mainImage = GetComponent<ProceduralImage>();
            if (!mainImage)
            {
                mainImage = gameObject.AddComponent<ProceduralImage>();
            }
        }

        mainImage.ModifierType = typeof(UniformModifier);
        // Setting the modifier type adds the UniformModifier to mainImage's object, wherever it is.
        mainModifier = mainImage.GetComponent<UniformModifier>();

        var outlineObject = new GameObject("Outline");
        outlineImage = outlineObject.AddComponent<ProceduralImage>();
        outlineImage.ModifierType = typeof(UniformModifier);
        outlineModifier = outlineImage.GetComponent<UniformModifier>();
        outlineObject.transform.parent = transform;
        outlineObject.transform.localScale = Vector3.one;
        var rectTransformOutline = outlineObject.GetComponent<RectTransform>();
        rectTransformOutline.anchorMin = Vector2.zero;
        rectTransformOutline.anchorMax = Vector2.one;
        rectTransformOutline.offsetMin = Vector2.zero;
        rectTransformOutline.offsetMax = Vector2.zero;
    }

    /// <summary>
    /// Applies the release behaviour's look through InitializeToBehaviour, with no sound, scaling
    /// or rotation.
    /// </summary>
    public void InitializeToRelease()
    {
        var releaseBehaviour = uiPanelData.GetReleaseBehaviour();
        InitializeToBehaviour(releaseBehaviour);
    }

    /// <summary>
    /// Applies the expand behaviour's look. Unlike InitializeToBehaviour, it writes sizeDelta
    /// without checking the holder's allow-size-change flag.
    /// </summary>
    public void InitializePanelWithData()
    {
        var expandBehaviour = uiPanelData.GetExpandBehaviour();
        var uiDataHolder = expandBehaviour.GetUIDataHolder();
        var uiGraphicsState = expandBehaviour.GetUIGraphicsData();
        Vector2 mainSize = uiDataHolder.GetUiSize();
        Sprite mainSprite = uiGraphicsState.GetUISprite();
        Color mainColor = uiGraphicsState.GetUIColor();
        float outlineThickness = uiGraphicsState.GetOutlineThickness();
        float outlineRadius = uiGraphicsState.GetOutlineRadius();
        Sprite outlineSprite = uiGraphicsState.GetOutlineSprite();
        Color outlineColor = uiGraphicsState.GetOutlineColor();
        mainImage.rectTransform.sizeDelta = mainSize;
        mainImage.sprite = mainSprite;
        mainImage.color = mainColor;
        outlineImage.sprite = outlineSprite;
        outlineImage.color = outlineColor;
        outlineImage.BorderWidth = outlineThickness;
        // One radius drives both modifiers, so the outline's corners match the main image's.
        mainModifier.Radius = outlineRadius;
        outlineModifier.Radius = outlineRadius;
        UIFunctions.SetUISize(GetComponent<RectTransform>(), uiDataHolder);
    }

    public void InitializeToBehaviour(UIPanelBehaviour panelBehaviour)
    {
        var uiDataHolder = panelBehaviour.GetUIDataHolder();
        var uiGraphicsState = panelBehaviour.GetUIGraphicsData();
        Sprite mainSprite = uiGraphicsState.GetUISprite();
        Color mainColor = uiGraphicsState.GetUIColor();
        float outlineThickness = uiGraphicsState.GetOutlineThickness();
        float outlineRadius = uiGraphicsState.GetOutlineRadius();
        Sprite outlineSprite = uiGraphicsState.GetOutlineSprite();
        Color outlineColor = uiGraphicsState.GetOutlineColor();
        // Size is written only when the behaviour has a holder that allows size change; sprites,
        // colours, border width and radius are always applied.
        if (uiDataHolder != null && uiDataHolder.GetAllowSizeChange())
        {
            mainImage.rectTransform.sizeDelta = uiDataHolder.GetUiSize();
        }

        mainImage.sprite = mainSprite;
        mainImage.color = mainColor;
        outlineImage.sprite = outlineSprite;
        outlineImage.color = outlineColor;
        outlineImage.BorderWidth = outlineThickness;
        mainModifier.Radius = outlineRadius;
        outlineModifier.Radius = outlineRadius;
        UIFunctions.SetUISize(GetComponent<RectTransform>(), uiDataHolder);
    }

    public void CollapsePanel()
    {
        // This is not an event-system callback. It runs only when called directly, and only while
        // collapse is allowed.
        if (!allowCollapse)
        {
            return;
        }
        
        var collapseBehaviour = uiPanelData.GetCollapseBehaviour();
        PerformUIOperations(collapseBehaviour);
    }

    public void ExpandPanel()
    {
        if (!allowExpand)
        {
            return;
        }
        var expandBehaviour = uiPanelData.GetExpandBehaviour();
        PerformUIOperations(expandBehaviour);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!allowHover)
        {
            return;
        }
        var hoverBehaviour = uiPanelData.GetHoverBehaviour();
        PerformUIOperations(hoverBehaviour);
        hoverEvent.Invoke();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!allowPress)
        {
            return;
        }
        var pressBehaviour = uiPanelData.GetPressBehaviour();
        PerformUIOperations(pressBehaviour);
        pressEvent.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!allowRelease)
        {
            return;
        }
        var releaseBehaviour = uiPanelData.GetReleaseBehaviour();
        PerformUIOperations(releaseBehaviour);
        // The behaviour is applied on every allowed release, but releaseEvent needs the release
        // point to fall inside this panel. The point is converted with the camera that saw the
        // press. Dragging off before letting go applies the look without firing the event.
        if (RectTransformUtility.RectangleContainsScreenPoint((RectTransform)transform, eventData.position, eventData.pressEventCamera))
        {
            releaseEvent.Invoke();
        }
    }

    /// <summary>
    /// Every pointer handler uses this, and so do collapse and expand. The steps run in a fixed
    /// order on this object's RectTransform and the two images: scale, rotate, play sound through
    /// the data asset's mixer group, swap sprites, then resize.
    /// </summary>
    public void PerformUIOperations(UIPanelBehaviour panelBehaviour)
    {
        var uiGraphicsState = panelBehaviour.GetUIGraphicsData();
        var uiAudioData = panelBehaviour.GetUIAudioData();
        var uiDataHolder = panelBehaviour.GetUIDataHolder();
        var mainRectTransform = GetComponent<RectTransform>();
        UIFunctions.PerformScaling(mainRectTransform, uiDataHolder);
        UIFunctions.PerformRotation(mainRectTransform, uiDataHolder);
        UIFunctions.PerformUISoundPlayer(uiAudioData, uiPanelData.GetAudioMixerGroup());
        UIFunctions.SetCurrentAndOutlineSprite(mainImage, outlineImage, uiGraphicsState);
        UIFunctions.PerformSizing(mainRectTransform, uiDataHolder);
    }

    public void SetUIState(UIPanelBehaviour panelBehaviour)
    {
        
    }

    /// <summary>
    /// Unlike hover, leaving the panel invokes no UnityEvent.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!allowHoverExit)
        {
            return;
        }
        var hoverExitBehaviour = uiPanelData.GetHoverExitBehaviour();
        PerformUIOperations(hoverExitBehaviour);
    }

    /// <summary>
    /// Shows the deactivate look, then turns press and release off.
    /// </summary>
    public void DeactivateButton()
    {
        var deactivateBehaviour = uiPanelData.GetDeactivateBehaviour();
        InitializeToBehaviour(deactivateBehaviour);
        // Hover and hover exit stay enabled, while the press and release handlers return early
        // until SetPress and SetRelease turn them back on.
        allowPress = false;
        allowRelease = false;
    }
}
