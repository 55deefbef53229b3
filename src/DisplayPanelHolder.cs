/*
 * Shows and hides a panel in response to a shared DisplayPanelEvent asset. Showing activates the
 * object and tweens the background colour from startColor to endColor over backgroundImageLerpTime
 * with DOTween. Hiding deactivates it and runs the tween in the other direction. The title text is
 * set separately through SetDisplayPanelTitle.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.UI.ProceduralImage;

public class DisplayPanelHolder : MonoBehaviour
{
    [SerializeField] private UIPanelWithTextData textData;
    [SerializeField] private TextMeshProUGUI displayPanelText;
    
    [SerializeField] private DisplayPanelEvent displayPanelEvent;
    [SerializeField] private Image backgroundImage;
    
    /// <summary>
    /// Tween length in seconds; with the default start and end colours both black, the tween leaves
    /// the colour unchanged.
    /// </summary>
    [SerializeField] private float backgroundImageLerpTime = 0.2f;
    [SerializeField] private Color startColor = Color.black;
    [SerializeField] private Color endColor = Color.black;

    void Start()
    {
        // The subscription happens in Start, so events raised before this object's first Start are
        // missed. The handlers are removed when the holder is destroyed.
        displayPanelEvent.ShowDisplayPanelEvent += ShowDisplayPanel;
        displayPanelEvent.CloseDisplayPanelEvent += HideDisplayPanel;
    }

    void OnDestroy()
    {
        displayPanelEvent.ShowDisplayPanelEvent -= ShowDisplayPanel;
        displayPanelEvent.CloseDisplayPanelEvent -= HideDisplayPanel;
    }

    /// <summary>
    /// Can also be called directly; the tween starts again from startColor each time, so showing a
    /// panel that is already visible replays the fade.
    /// </summary>
    public void ShowDisplayPanel()
    {
        Debug.Log("Showing display Panel");
        gameObject.SetActive(true);
        DOVirtual.Color(startColor, endColor, backgroundImageLerpTime, x => { backgroundImage.color = x; });
    }

    public void HideDisplayPanel()
    {
        Debug.Log("Hiding display Panel");
        gameObject.SetActive(false);
        DOVirtual.Color(endColor, startColor, backgroundImageLerpTime, x => { backgroundImage.color = x; });
    }

    public void SetDisplayPanelTitle(string displayPanelTitle)
    {
        displayPanelText.text = displayPanelTitle;
    }
}
