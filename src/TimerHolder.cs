/*
 * Runs one frame-based timer at a time as a coroutine on a shared instance. It reports progress
 * each frame and calls a completion callback at the end, and callers can poll TimerCompleted.
 */
using System;
using System.Collections;
using UnityEngine;

public class TimerHolder : MonoBehaviour
{
    private static TimerHolder instance;
    public static TimerHolder Instance => instance;

    [SerializeField] private bool timerCompleted;

    private Coroutine timerCoroutine;

    private void Awake()
    {
        // The last object to wake becomes the shared instance.
        instance = this;
    }

    public void StartTimer(float time, Action callEnd, Action<float> updateCall)
    {
        timerCompleted = false;
        
        // Restarting stops the old run, so that run's end callback never fires.
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
        timerCoroutine = StartCoroutine(TimerCoroutine(time, callEnd, updateCall));
    }

    private IEnumerator TimerCoroutine(float totalTime, Action callEnd, Action<float> updateCall)
    {
        float elapsed = 0;
        while (elapsed <= totalTime)
        {
            elapsed += Time.deltaTime;
            // Progress is elapsed over total and can pass 1 on the last frame: with a total of 1,
            // elapsed 0.99 plus a 0.02 frame reports 1.01.
            updateCall?.Invoke(elapsed / totalTime);
            yield return null;
        }
        
        callEnd?.Invoke();
        timerCoroutine = null;
        timerCompleted = true;
    }

    public bool TimerCompleted()
    {
        return timerCompleted;
    }
}
