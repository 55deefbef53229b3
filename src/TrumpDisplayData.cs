/*
 * ScriptableObject asset holding two TrumpHolder settings groups, one for the active and one for
 * the deactivated trump display, each with a DOTween ease, show time, size and colour.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "TrumpDisplayData", menuName = "Game/Trump/TrumpDisplayData")]
public class TrumpDisplayData : ScriptableObject
{
    [SerializeField] private TrumpHolder activeHolder;
    [SerializeField] private TrumpHolder deactivateHolder;

    
    public TrumpHolder GetActiveHolder()
    {
        return activeHolder;
    }

    public TrumpHolder GetDeactivateHolder()
    {
        return deactivateHolder;
    }

    /// <summary>
    /// TrumpHolder is a class, so the asset keeps a reference to the passed object and later edits
    /// to that object are visible here.
    /// </summary>
    public void SetActiveHolder(TrumpHolder holder)
    {
        activeHolder = holder;
    }

    public void SetDeactivateHolder(TrumpHolder holder)
    {
        deactivateHolder = holder;
    }
}
[Serializable]
public class TrumpHolder
{
    
    /// <summary>
    /// DOTween Ease value naming the easing curve to use for the trump tween.
    /// </summary>
    [SerializeField] private Ease trumpEase;
    [SerializeField] private float showTime;
    [SerializeField] private Vector2 size;
    [SerializeField] private Color trumpColor;

    
    public Ease GetTrumpEase()
    {
        return trumpEase;
    }

    public Vector2 GetSize()
    {
        return size;
    }

    public float GetShowTime()
    {
        return showTime;
    }

    public Color GetTrumpColor()
    {
        return trumpColor;
    }

    public void SetTrumpEase(Ease trumpEase)
    {
        this.trumpEase = trumpEase;
    }

    public void SetSize(Vector2 size)
    {
        this.size = size;
    }

    public void SetShowTime(float showTime)
    {
        this.showTime = showTime;
    }

    
}
