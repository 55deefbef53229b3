/*
 * Tab state that activates the chat page object when entered and deactivates it when exited, with
 * an empty update.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatPageTab : AbsUITabManager
{
    [SerializeField] private GameObject chatPage;

    public override void EnterState(UITabManager manager)
    {
        chatPage.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        chatPage.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
    
}
