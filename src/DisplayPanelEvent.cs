/*
 * An asset that relays show and close requests: any holder of it can raise them, and each
 * subscribed listener runs, while with no subscribers a raise does nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DisplayPanelEvent", menuName = "UIEvents/DisplayPanelEvent")]
public class DisplayPanelEvent : ScriptableObject
{
    public event System.Action ShowDisplayPanelEvent;
    public event System.Action CloseDisplayPanelEvent;

    public void RaiseShowDisplayPanel()
    {
        ShowDisplayPanelEvent?.Invoke();
    }
    
    public void RaiseCloseDisplayPanel()
    {
        CloseDisplayPanelEvent?.Invoke();
    }
}
