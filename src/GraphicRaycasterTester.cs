/*
 * Each frame, raycasts from the mouse position through the current EventSystem and logs the name
 * of every UI object hit. A public method applies a serialized alpha threshold to one Image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GraphicRaycasterTester : MonoBehaviour
{

    [SerializeField] private Image currentImage;
    [SerializeField] private float alphaThreshold; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetImageThreshold()
    {
        // Pixels of this image with alpha below the threshold no longer count as hits for
        // raycasts.
        currentImage.alphaHitTestMinimumThreshold = alphaThreshold;
    }

    private void Update()
    {
        var pd = new PointerEventData(EventSystem.current);
        pd.position = Input.mousePosition;
        var results = new List<RaycastResult>();
        // RaycastAll fills the list from every active raycaster.
        EventSystem.current.RaycastAll(pd, results);
        if (results.Count > 0)
        {
            foreach (var r in results)
            {
                Debug.Log(r.gameObject.name);
            }
        }
    }
}
