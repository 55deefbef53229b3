/*
 * ScriptableObject asset for timer slider appearance: one size, an active and a deactivated
 * TimerSliderHolder of sprites and colours, and the oscillation colours, frequency and threshold
 * that TimerSlider reads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "TimerSliderData", menuName = "PlayerPanel/TimerSliderData")]
public class TimerSliderData : ScriptableObject
{
    [SerializeField] private Vector2 timerSliderSize;
    [SerializeField] private TimerSliderHolder activateHolder;
    [SerializeField] private TimerSliderHolder deactivateHolder;

    [SerializeField] private Color oscillatingColorA;
    [SerializeField] private Color oscillatingColorB;
    /// <summary>
    /// Multiplies elapsed seconds inside Mathf.Sin, so it is an angular rate; 1 gives one colour
    /// cycle every 2π, about 6.28 seconds.
    /// </summary>
    [SerializeField] private float frequency = 1;
    /// <summary>
    /// Slider values at or below this, 0.2 by default, start the fill colour oscillating in
    /// TimerSlider.SetTimeSlider.
    /// </summary>
    [SerializeField] private float threshold = 0.2f;
    

    public Color GetOscillatingColorA()
    {
        return oscillatingColorA;
    }

    public Color GetOscillatingColorB()
    {
        return oscillatingColorB;
    }

    public float GetFrequency()
    {
        return frequency;
    }
    
    public float GetThreshold()
    {
        return threshold;
    }

    public Vector2 GetTimerSliderSize()
    {
        return timerSliderSize;
    }

    public TimerSliderHolder GetActiveHolder()
    {
        return activateHolder;
    }


    public TimerSliderHolder GetDeactivateHolder()
    {
        return deactivateHolder;
    }
}
[Serializable]
public class TimerSliderHolder
{
    [SerializeField] private Sprite backgroundSprite;
    /// <summary>
    /// White defaults leave sprite colours unchanged when applied as Image tints.
    /// </summary>
    [SerializeField] private Color fillSpriteColor = Color.white;
    [SerializeField] private Color backgroundSpriteColor = Color.white;
    [SerializeField] private Sprite fillSprite;

    public Color GetFillColor()
    {
        return fillSpriteColor;
    }

    public Color GetBackgroundColor()
    {
        return backgroundSpriteColor;
    }

    public Sprite GetBackgroundSprite()
    {
        return backgroundSprite;
    }

    public Sprite GetFillSprite()
    {
        return fillSprite;
    }
}
