/*
 * A serializable inspector record of one chart entry: a name, a color and a percentage.
 * RadialGraphDrawer copies these records and overwrites the copies' percentages with cumulative
 * fills.
 */
using System;
using UnityEngine;

[Serializable]
public class RadialLoadData
{
    [SerializeField] private string dataName = "First";
    /// <summary>
    /// Range limits only the inspector slider; SetPercentageValue stores any value, including fills
    /// below zero.
    /// </summary>
    [Range(0,100)][SerializeField] private float percentageValue = 10;
    [SerializeField] private Color dataColor = Color.white;
    

    public Color GetDataColor()
    {
        return dataColor;
    }

    public void SetDataColor(Color dataColor)
    {
        this.dataColor = dataColor;
    }

    public float GetPercentageValue()
    {
        return percentageValue;
    }

    public void SetPercentageValue(float percentageValue)
    {
        this.percentageValue = percentageValue;
    }

    public string GetDataName()
    {
        return dataName;
    }

    public void SetDataName(string dataName)
    {
        this.dataName = dataName;
    }
}
