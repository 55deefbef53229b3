/*
 * Sets the spacing of the HorizontalLayoutGroup on this object to the configured card gap when
 * OrganizeCards is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardLayouting : MonoBehaviour
{
    [SerializeField] private float cardGap = 10 ;
    [SerializeField] private float rotationOffset = 10;
    

    private void OnValidate()
    {
    }

    public void OrganizeCards()
    {
        List<Transform> cardTransform = new List<Transform>();

        foreach (Transform child in transform)
        {
            cardTransform.Add(child.transform);
        }
        
        // GetComponent looks only on this object, so the HorizontalLayoutGroup must be attached
        // here or this line throws.
        GetComponent<UnityEngine.UI.HorizontalLayoutGroup>().spacing = cardGap;
    }
}
