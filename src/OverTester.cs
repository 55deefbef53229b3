/*
 * Logs a message when the pointer enters or leaves this object, through the EventSystem's pointer
 * enter and exit callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OverTester : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private float threshold;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("Entering over the area");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("Exiting over the area.");
    }
}
