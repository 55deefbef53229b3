using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HorizontalFlex : LayoutGroup
{
    [SerializeField]
    [Tooltip("Whether to use custom width percentages or distribute equally")]
    private bool useCustomWidths = false;
    [SerializeField]
    [Tooltip("List of width percentages for each child. Leave empty for equal distribution.")]
    private List<float> childWidthPercentages = new List<float>();

    [SerializeField]
    [Tooltip("Spacing between children")]
    private float spacing = 0f;

    /// <summary>
    /// Equal shares are rebuilt only in automatic mode or when the list is empty, so a custom list
    /// of the wrong length stays as it is.
    /// </summary>
    private void UpdateChildWidthPercentages()
    {
        if (!useCustomWidths || childWidthPercentages.Count == 0)
        {
            // Clear and redistribute equal widths if using automatic distribution
            childWidthPercentages.Clear();
            for (int i = 0; i < rectChildren.Count; i++)
            {
                // Each child gets an equal fraction, e.g. 4 children get 0.25 each.
                childWidthPercentages.Add(1f / rectChildren.Count);
            }
        }
    }

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        // Validate if percentages are enabled but count mismatches child count
        if (rectChildren.Count != childWidthPercentages.Count)
        {
            UpdateChildWidthPercentages();
        }
    }

    public override void CalculateLayoutInputVertical()
    {
        // No manipulation needed in vertical layout
    }

    /// <summary>
    /// Horizontal and vertical passes both run the full placement because each child is sized on
    /// both axes at once.
    /// </summary>
    public override void SetLayoutHorizontal()
    {
        SetChildrenRect();
    }

    public override void SetLayoutVertical()
    {
        SetChildrenRect();
    }

    private void SetChildrenRect()
    {
        float parentWidth = rectTransform.rect.width;
        float parentHeight = rectTransform.rect.height;

        // Adjust for padding and spacing
        float availableWidth = parentWidth - padding.left - padding.right - (spacing * (rectChildren.Count - 1));
        float visibleHeight = parentHeight - padding.top - padding.bottom;

        float xPosition = padding.left;

        // Loop through each child based on percentage distribution
        for (int i = 0; i < Mathf.Min(rectChildren.Count, childWidthPercentages.Count); i++)
        {
            var child = rectChildren[i];

            // Calculate width and height for the child
            float childWidth = availableWidth * childWidthPercentages[i];
            float childHeight = visibleHeight;

            // Update child positioning and size
            SetChildAlongAxis(child, 0, xPosition, childWidth);
            SetChildAlongAxis(child, 1, padding.top, childHeight);

            xPosition += childWidth + spacing;
        }
    }
}
