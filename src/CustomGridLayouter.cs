/*
 * Holds inspector settings for a grid layout: a list of rows, an elements-per-row count limited to
 * 1 through 100, and padding. GridPadding keeps four offsets that its getters return. RowGrid and
 * ColumnGrid have no members, and Update and OnValidate have empty bodies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class CustomGridLayouter : MonoBehaviour
{
    [SerializeField] private List<RowGrid> rows = new List<RowGrid>();

    [Range(1, 100)]
    [SerializeField] private int elementsPerRow = 10;
    
    [SerializeField] private GridPadding gridPadding;

    void Update()
    {
    }

    private void OnValidate()
    {
        
    }
}

public class GridPadding
{
    [SerializeField] private float leftOffset;
    [SerializeField] private float rightOffset;
    [SerializeField] private float topOffset;
    [SerializeField] private float bottomOffset;

    public float GetLeftOffset()
    {
        return leftOffset;
    }

    public float GetRightOffset()
    {
        return rightOffset;
    }

    public float GetTopOffset()
    {
        return topOffset;
    }

    public float GetBottomOffset()
    {
        return bottomOffset;
    }
}

public class RowGrid
{
    
}

public class ColumnGrid
{
    
}
