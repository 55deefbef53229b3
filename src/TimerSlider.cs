/*
 * Drives a turn timer Slider and its fill and background images from a TimerSliderData asset.
 * SetTimeSlider writes a value and starts fill colour oscillation once it reaches the threshold;
 * ResetTimeSlider refills to 1, stops oscillation and applies the active or deactivated look.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerSlider : MonoBehaviour
{
    [SerializeField] private TimerSliderData timerSliderData;
    [SerializeField] private Image backgroundImage;
    [SerializeField] private Image fillImage;
    [SerializeField] private Slider slider;

    [SerializeField] private bool allowOscillation;

   

    public void SetTimeSlider(float value)
    {
        float threshold = timerSliderData.GetThreshold();
        slider.value = value;
        // Example with the default threshold 0.2: 0.5 leaves oscillation off, while 0.2 or 0.1
        // turns it on.
        if (value <= threshold)
        {
            allowOscillation = true;
            return;
        }

        allowOscillation = false;
    }

    public void ResetTimeSlider(bool active)
    {
        allowOscillation = false;
        slider.value = 1;
        if (active)
        {
            ActivateSlider();
            return;
        }

        DeactivateSlider();
    }

    public void ActivateSlider()
    {
        Vector2 newSize = timerSliderData.GetTimerSliderSize();
        TimerSliderHolder holder = timerSliderData.GetActiveHolder();
        Color fillColor = holder.GetFillColor();
        Sprite fillSprite = holder.GetFillSprite();
        Color backgroundColor = holder.GetBackgroundColor();
        Sprite backgroundSprite = holder.GetBackgroundSprite();
        fillImage.color = fillColor;
        fillImage.sprite = fillSprite;
        backgroundImage.sprite = backgroundSprite;
        backgroundImage.color = backgroundColor;
        // Both looks set this RectTransform to the asset's one slider size, so the size is the
        // same in either state.
        GetComponent<RectTransform>().sizeDelta = newSize;
    }

    public void DeactivateSlider()
    {
        Vector2 newSize = timerSliderData.GetTimerSliderSize();
        TimerSliderHolder holder = timerSliderData.GetDeactivateHolder();
        Color fillColor = holder.GetFillColor();
        Sprite fillSprite = holder.GetFillSprite();
        Color backgroundColor = holder.GetBackgroundColor();
        Sprite backgroundSprite = holder.GetBackgroundSprite();
        fillImage.color = fillColor;
        fillImage.sprite = fillSprite;
        backgroundImage.sprite = backgroundSprite;
        backgroundImage.color = backgroundColor;
        GetComponent<RectTransform>().sizeDelta = newSize;
    }

    private float t;
    private void Update()
    {
        if (allowOscillation)
        {
            t += Time.deltaTime;
            Color colorA = timerSliderData.GetOscillatingColorA();
            Color colorB = timerSliderData.GetOscillatingColorB();
            float frequency = timerSliderData.GetFrequency();
            // Sin runs from -1 to 1 and Color.Lerp clamps to 0..1, so the fill holds colorA for
            // half of each cycle and sweeps to colorB and back in the other half; at frequency 1 a
            // full cycle takes about 6.28 seconds.
            fillImage.color = Color.Lerp(colorA, colorB, Mathf.Sin(t * frequency));
        }
    }
}
