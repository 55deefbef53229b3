/*
 * Handles a text button's pointer events and dresses the button from a UIPanelWithTextData asset.
 * Each pointer enter, exit, down and up, and each expand or collapse call, picks that state's
 * behaviour and plays its sound through the asset's mixer group. It then has UIFunctions animate
 * the main image's rect, swap the main and outline sprites and update the text, with a matching
 * allow flag gating each event. A leftPressed flag, set on press and cleared on release, keeps
 * hover-exit from running while the button is held. AddReference and SetupPanel build the outline
 * and text children, and InitializeButton applies the expand state without animation.
 */
using TMPro;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.ProceduralImage;

public class UIPanelButtonText:MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerDownHandler,IPointerUpHandler
{
    /// <summary>
    /// Every handler and initializer reads behaviours from this asset, so it must be assigned
    /// before any pointer event arrives.
    /// </summary>
    [SerializeField] private UIPanelWithTextData uiPanelWithTextData;
    [SerializeField] private TextMeshProUGUI text;
    /// <summary>
    /// AddReference and SetupPanel take mainImage from this object, while outlineImage lives on a
    /// stretched child. Both get their sprites from the current behaviour's graphics data.
    /// </summary>
    [SerializeField] private ProceduralImage mainImage,outlineImage;
    [SerializeField] private UniformModifier mainModifier,outlineModifier;
    /// <summary>
    /// Invoked on every allowed press, after the press behaviour has started.
    /// </summary>
    [SerializeField] private UnityEvent pressEvent;
    /// <summary>
    /// Invoked only when an allowed release happens with the pointer still inside this object's
    /// rect.
    /// </summary>
    [SerializeField] private UnityEvent releaseEvent;
    [SerializeField] private UnityEvent hoverEvent;
    [SerializeField] private UnityEvent hoverExitEvent;
    
    /// <summary>
    /// Each flag gates one handler; when a flag is false its handler skips both the visual
    /// behaviour and the UnityEvent, though pointer-up still clears leftPressed.
    /// </summary>
    [SerializeField] private bool allowHoverEnter = true;
    [SerializeField] private bool allowHoverExit = true;
    [SerializeField] private bool allowPress = true;
    [SerializeField] private bool allowRelease = true;
    [SerializeField] private bool allowCollapse = true;
    [SerializeField] private bool allowExpand = true;
    
    public  void SetAllowHoverEnter(bool allowHoverEnter)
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
    
    public void SetAllowCollapse(bool allowCollapse)
    {
        this.allowCollapse = allowCollapse;
    }
    
    public void SetAllowExpand(bool allowExpand)
    {
        this.allowExpand = allowExpand;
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

    public bool GetAllowCollapse()
    {
        return allowCollapse;
    }

    public bool GetAllowExpand()
    {
        return allowExpand;
    }

    /// <summary>
    /// Rebuilds the children from scratch, destroying any existing outline and text objects at once
    /// with DestroyImmediate and creating new ones. SetupPanel, by contrast, reuses children that
    /// already exist.
    /// </summary>
    public void AddReference()
    {
        mainImage = this.GetComponent<ProceduralImage>();
        if (!mainImage)
        {
            mainImage = this.gameObject.AddComponent<ProceduralImage>();
        }
        mainImage.transform.localScale = Vector3.one;
        
        if (outlineImage)
        {
            Debug.Log("Destroying");
            DestroyImmediate(outlineImage.gameObject);
        }
        
        
        GameObject outlineImageGameObject = new GameObject("OutlineImage");
        // Parented before its anchors are set, so the zero offsets stretch it over this object's
        // rect.
        outlineImageGameObject.transform.parent = transform;
        outlineImage = outlineImageGameObject.AddComponent<ProceduralImage>();
        RectTransform rectTransform = outlineImage.GetComponent<RectTransform>();
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.offsetMin = Vector2.zero;
        rectTransform.offsetMax = Vector2.zero;
        outlineImage.transform.localScale = Vector3.one;
        
        // The modifiers are read only after ModifierType is set on each image; both images use the
        // uniform modifier.
        mainImage.ModifierType = typeof(UniformModifier);
        outlineImage.ModifierType = typeof(UniformModifier);
        mainModifier = mainImage.GetComponent<UniformModifier>();
        outlineModifier = outlineImage.GetComponent<UniformModifier>();
        
        if(text)
        {
            DestroyImmediate(text.gameObject);
        }
        
        // The new text is stretched over the button, centered, and given placeholder text.
        GameObject textGameObject= new GameObject("Text");
        textGameObject.transform.parent = transform;
        textGameObject.transform.localScale = Vector3.one;
        textGameObject.transform.position = Vector3.zero;
        text = textGameObject.AddComponent<TextMeshProUGUI>();
        text.rectTransform.anchorMin = Vector2.zero;
        text.rectTransform.anchorMax = Vector2.one;
        text.rectTransform.offsetMin = Vector2.zero;
        text.rectTransform.offsetMax = Vector2.zero;
        text.alignment = TextAlignmentOptions.Center;
        text.text = "First";
    }

    /// <summary>
    /// Applies the expand behaviour instantly through the UIFunctions Set calls, with no sound, as
    /// the button's starting look.
    /// </summary>
    public void InitializeButton()
    {
        UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetExpandBehaviour();
        
        UIDataHolder uiDataHolder = uiBehaviour.GetUIDataHolder();
        UIFontData uiFontData = uiBehaviour.GetUIFontData();
        UIGraphicsData uiGraphicsData = uiBehaviour.GetUIGraphicsData();
        
        UIFunctions.SetTextData(text,uiBehaviour.GetUIFontData());
        UIFunctions.SetUISize(mainImage.rectTransform, uiDataHolder);
        UIFunctions.SetCurrentAndOutlineSprite(mainImage, outlineImage,uiGraphicsData);
        UIFunctions.SetTextData(text, uiFontData);
        UIFunctions.SetCurrentRotation(mainImage.rectTransform, uiDataHolder);
        UIFunctions.SetCurrentScale(mainImage.rectTransform, uiDataHolder);
    }
    
    /// <summary>
    /// The same instant application as InitializeButton, but for any given behaviour. Rotation and
    /// scale change mainImage's rect, which carries the children with it when mainImage is on this
    /// object.
    /// </summary>
    public void InitializeData(UIPanelBehaviourWithText behaviour)
    {
        UIDataHolder uiDataHolder = behaviour.GetUIDataHolder();
        UIFontData uiFontData = behaviour.GetUIFontData();
        UIGraphicsData uiGraphicsData = behaviour.GetUIGraphicsData();
        
        UIFunctions.SetTextData(text, behaviour.GetUIFontData());
        UIFunctions.SetUISize(mainImage.rectTransform, uiDataHolder);
        UIFunctions.SetCurrentAndOutlineSprite(mainImage, outlineImage, uiGraphicsData);
        UIFunctions.SetTextData(text, uiFontData);
        UIFunctions.SetCurrentRotation(mainImage.rectTransform, uiDataHolder);
        UIFunctions.SetCurrentScale(mainImage.rectTransform, uiDataHolder);
    }

    /// <summary>
    /// Returns to the expand look and re-enables press and release; the hover, expand and collapse
    /// flags are left as they were.
    /// </summary>
    public void ActivateButton()
    {
        InitializeData(uiPanelWithTextData.GetExpandBehaviour());
        allowPress = true;
        allowRelease = true;
    }

    /// <summary>
    /// The animated counterpart of InitializeData: when allowed, it runs the collapse behaviour
    /// with sound.
    /// </summary>
    public void CollapseEvent()
    {
        if (allowCollapse)
        {
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetCollapseBehaviour();
            PerformBehaviour(uiBehaviour, uiPanelWithTextData.GetAudioMixerGroup());
        }
        
    }
    
    public void ExpandEvent()
    {
        if (allowExpand)
        {
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetExpandBehaviour();
            PerformBehaviour(uiBehaviour, uiPanelWithTextData.GetAudioMixerGroup());
        }
    }

    /// <summary>
    /// True from an allowed press until the next pointer-up. While it is true, OnPointerExit
    /// returns early, so dragging off a held button skips the hover-exit behaviour and
    /// hoverExitEvent. Nothing replays that exit after release.
    /// </summary>
    private bool leftPressed = false;
    /// <summary>
    /// If allowPress is false, leftPressed stays false, so hover-exit is not suppressed for that
    /// press.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (allowPress)
        {
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetPressBehaviour();
            PerformBehaviour(uiBehaviour, uiPanelWithTextData.GetAudioMixerGroup());
            pressEvent.Invoke();
            leftPressed = true;
        }
        
    }
    
    /// <summary>
    /// There is no leftPressed check here, so re-entering while the button is held plays the hover
    /// behaviour again.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (allowHoverEnter)
        {
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetHoverBehaviour();
            PerformBehaviour(uiBehaviour, uiPanelWithTextData.GetAudioMixerGroup());
            hoverEvent.Invoke();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (allowHoverExit)
        {
            if (leftPressed)
            {
                return; 
            }
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetHoverExitBehaviour();
            PerformBehaviour(uiBehaviour,  uiPanelWithTextData.GetAudioMixerGroup());
            hoverExitEvent.Invoke();
        }
    }

    /// <summary>
    /// The release behaviour plays wherever the pointer is, but releaseEvent fires only if the
    /// release point lies in this rect as seen by the press camera. Pressing, dragging off and
    /// releasing gives the release look with no releaseEvent.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (allowRelease)
        {
            UIPanelBehaviourWithText uiBehaviour = uiPanelWithTextData.GetReleaseBehaviour();
            PerformBehaviour(uiBehaviour, uiPanelWithTextData.GetAudioMixerGroup());
            if (RectTransformUtility.RectangleContainsScreenPoint((RectTransform)transform, eventData.position, eventData.pressEventCamera))
            {
                releaseEvent.Invoke();
            }
        }
        // Cleared whether or not release is allowed, so later hover-exits are not suppressed.
        leftPressed = false;
    }

    /// <summary>
    /// The sound starts first. Rotation, sizing and scaling are then applied to mainImage's rect
    /// from the holder's targets, durations and eases, and the sprites and text are updated last.
    /// Every caller takes both arguments from the asset.
    /// </summary>
    public void PerformBehaviour(UIPanelBehaviourWithText uiPanelBehaviourWithText, AudioMixerGroup audioMixerGroup)
    {

        UIDataHolder uiDataHolder = uiPanelBehaviourWithText.GetUIDataHolder();
        UIAudioData uiAudioData = uiPanelBehaviourWithText.GetUIAudioData();
        UIFontData uiFontData = uiPanelBehaviourWithText.GetUIFontData();
        UIGraphicsData uiGraphicsData = uiPanelBehaviourWithText.GetUIGraphicsData();
        
        UIFunctions.PerformUISoundPlayer(uiAudioData, audioMixerGroup);
        
        // Only the main image is transformed; the outline and text follow as its children when
        // mainImage is this object's own image.
        RectTransform transformToAffect = mainImage.rectTransform;
        
        UIFunctions.PerformRotation(transformToAffect, uiDataHolder);
        UIFunctions.PerformSizing(transformToAffect, uiDataHolder);
        UIFunctions.PerformScaling(transformToAffect, uiDataHolder);
        UIFunctions.SetCurrentAndOutlineSprite(mainImage, outlineImage,uiGraphicsData);
        UIFunctions.PerformText(text, uiFontData);
    }

    /// <summary>
    /// Unlike AddReference, keeps any text and outline already assigned, creates only the missing
    /// ones, then resets their layout. The text is centered by alignment and anchored position but
    /// not stretched, and gets black placeholder text.
    /// </summary>
    public void SetupPanel()
    {
        if (!text)
        {
            GameObject textGameObject = new GameObject("Text");
            textGameObject.transform.parent = transform;
            text = textGameObject.AddComponent<TextMeshProUGUI>();
        }
        text.rectTransform.localScale = Vector3.one;
        text.text = "Test";
        
        text.horizontalAlignment = HorizontalAlignmentOptions.Center;
        text.verticalAlignment = VerticalAlignmentOptions.Middle;
        text.rectTransform.anchoredPosition = Vector2.zero;
        text.color = Color.black;

        // Prefers an image already on this object before adding one.
        if (!mainImage)
        {
            mainImage = this.GetComponent<ProceduralImage>();
            
            if (!mainImage)
            {
                mainImage = this.gameObject.AddComponent<ProceduralImage>();
            }
        }
        
        if (!outlineImage)
        {
            GameObject outlineGameObject = new GameObject("Outline");
            outlineGameObject.transform.parent = transform;
            outlineImage = outlineGameObject.AddComponent<ProceduralImage>();
        }

        // The outline is stretched to the parent's full rect with unit scale and no local rotation,
        // so it matches mainImage exactly.
        outlineImage.rectTransform.localRotation = Quaternion.identity;
        outlineImage.rectTransform.anchorMin = Vector2.zero;
        outlineImage.rectTransform.anchorMax = Vector2.one;
        outlineImage.rectTransform.offsetMax = Vector2.zero;
        outlineImage.rectTransform.offsetMin = Vector2.zero;
        outlineImage.rectTransform.localScale = Vector3.one;


        mainImage.ModifierType = typeof(UniformModifier);
        outlineImage.ModifierType = typeof(UniformModifier);
        mainModifier = mainImage.GetComponent<UniformModifier>();
        outlineModifier = outlineImage.GetComponent<UniformModifier>();
        
        // Moving the text to the last sibling makes it render after, and so over, the outline
        // child.
        text.transform.SetAsLastSibling();
    }
}
