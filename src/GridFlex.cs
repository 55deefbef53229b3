/*
 * Arranges a UI layout group's children in a near-square grid, filled row by row from the top
 * left, and can stretch the cells to fill the parent. All sizing and placing happens in
 * CalculateLayoutInputHorizontal; the other layout passes are empty.
 */
using UnityEngine;
using UnityEngine.UI;

//this script assumes a pivot of 0,1 (top left). it will only work correctly in that format.
public class GridFlex : LayoutGroup
{
    public Vector2 cellSize = new Vector2(100, 100);
    public Vector2 spacing = new Vector2(5, 5);
    public bool fitX = true;
    public bool fitY = true;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        // Makes a near-square grid, e.g. 7 laid-out children give 3 rows and 3 columns.
        // With no such children this divides by zero.
        int rowCount = Mathf.CeilToInt(Mathf.Sqrt(rectChildren.Count));
        int columnCount = Mathf.CeilToInt((float)rectChildren.Count / rowCount);

        float parentW = rectTransform.rect.width;
        float parentH = rectTransform.rect.height;

        // Each cell gets an equal share of the width left after spacing and padding. For example,
        // width 320, 3 columns, spacing 5 and padding 10 per side give (320 - 10 - 20) / 3, about
        // 96.7.
        float childWidth = (parentW / columnCount) - (spacing.x / columnCount * (columnCount - 1)) - ((float)padding.left / columnCount) - ((float)padding.right / columnCount);
        float childHeight = (parentH / rowCount) - (spacing.y / rowCount * (rowCount - 1)) - ((float)padding.top / rowCount) - ((float)padding.bottom / rowCount);

        // With fitting on, the computed size overwrites the serialized cellSize; with it off, the
        // set size is kept.
        cellSize.x = fitX ? childWidth : cellSize.x;
        cellSize.y = fitY ? childHeight : cellSize.y;


        int cols = 0;
        int rows = 0;

        for (int i = 0; i < rectChildren.Count; i++)
        {
            // Children fill rows left to right; with 3 columns the fifth child (i = 4) lands at
            // row 1, column 1.
            rows = i / columnCount;
            cols = i % columnCount;

            var item = rectChildren[i];

            var xPos = (cellSize.x * cols) + (spacing.x * cols) + padding.left;
            var yPos = (cellSize.y * rows) + (spacing.y * rows) + padding.top;

            // Axis 0 places along x and axis 1 along y, both measured from the top-left corner.
            SetChildAlongAxis(item, 0, xPos, cellSize.x);
            SetChildAlongAxis(item, 1, yPos, cellSize.y);
        }
    }

    public override void CalculateLayoutInputVertical()
    {
    }

    public override void SetLayoutHorizontal()
    {
    }

    public override void SetLayoutVertical()
    {
    }
}
