/*
 * Serializable clip, volume and pitch for a UI sound, with volume and pitch held to 0–1 in the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class UIAudioData
{
    [SerializeField] private AudioClip audioClip;
    [SerializeField, Range(0f, 1f)] private float audioVolume;
    [SerializeField, Range(0f, 1f)] private float audioPitch;

    public AudioClip GetAudioClip() => audioClip;

    public float GetAudioVolume() => audioVolume;

    public float GetAudioPitch() => audioPitch;
}
