/*
 * Player panel component that references its PlayerPanelData asset, a TimerSlider, a relative
 * RectTransform and the player Image, and exposes public entry points for dealer, turn, image and
 * timer display.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPanel : MonoBehaviour
{
    [SerializeField] private PlayerPanelData playerPanelData;
    [SerializeField] private TimerSlider timerSlider;

    [SerializeField] private RectTransform relativeTransform;
    
    [SerializeField] private Image playerImage;
    

    public void SetPositionAndRect()
    {
        
    }

    public void SetImage()
    {
        
    }
    
    private void Start()
    {
        
    }

    private void Update()
    {
        // Called every frame, so whatever SetPositionAndRect applies is redone each frame rather
        // than once.
        SetPositionAndRect();
    }

    private void OnValidate()
    {
        
    }

    public void ShowDealer()
    {
        
    }

    public void HideDealer()
    {
        
    }

    public void ShowPlayerTurn()
    {
        
    }

    public void HidePlayerTurn()
    {
        
    }

    public void ActivatePlayerImage()
    {
        
    }

    public void DeactivatePlayerImage()
    {
        
    }

    public void ActivateTimerUI()
    {
        
    }

    public void DeactivateTimerUI()
    {
        
    }
}
