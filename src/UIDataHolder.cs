/*
 * A serializable bundle of animation settings for one button state: target scale, rotation, size
 * and position delta, each with a duration and a DOTween Ease. UIPanelButtonText passes it to
 * UIFunctions for both the instant Set calls and the animated Perform calls. Only allowSizeChange
 * can be changed after load; the rest is read through getters.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class UIDataHolder
{
    /// <summary>
    /// Defaults to one, so an unedited holder leaves the element at its normal size.
    /// </summary>
    [SerializeField] private Vector3 scale = Vector3.one;
    [SerializeField] private float scaleTime;
    [SerializeField] private Ease scaleEase;
    
    [SerializeField] private Vector3 rotation;
    [SerializeField] private float rotationTime;
    [SerializeField] private Ease rotationEase;
    
    [SerializeField] private Vector3 uiSize;
    [SerializeField] private float uiSizeTime;
    [SerializeField] private Ease sizeEase;
    /// <summary>
    /// Defaults to true, and it is the only setting here with a setter.
    /// </summary>
    [SerializeField] private bool allowSizeChange = true;
    
    [SerializeField] private Vector3 positionDelta;
    [SerializeField] private float positionDeltaTime;
    [SerializeField] private Ease positionDeltaEase;

    public Vector3 GetScale()
    {
        return scale;
    }

    public float GetScaleTime()
    {
        return scaleTime;
    }

    public Ease GetScaleEase()
    {
        return scaleEase;
    }

    public Vector3 GetRotation()
    {
        return rotation;
    }

    public float GetRotationTime()
    {
        return rotationTime;
    }

    public Ease GetRotationEase()
    {
        return rotationEase;
    }

    public Vector3 GetUiSize()
    {
        return uiSize;
    }

    public float GetUiSizeTime()
    {
        return uiSizeTime;
    }

    public Ease GetSizeEase()
    {
        return sizeEase;
    }
    
    public Vector3 GetPositionDelta()
    {
        return positionDelta;
    }

    public float GetPositionDeltaTime()
    {
        return positionDeltaTime;
    }

    public Ease GetPositionDeltaEase()
    {
        return positionDeltaEase;
    }

    public bool GetAllowSizeChange()
    {
        return allowSizeChange;
    }

    public void SetAllowSizeChange(bool allowSizeChange)
    {
        this.allowSizeChange = allowSizeChange;
    }
}
