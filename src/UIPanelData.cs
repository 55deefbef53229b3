/*
 * Defines the data a UIPanel reads. UIPanelData is an asset made from the Create menu. It holds
 * one UIPanelBehaviour for each interaction (collapse, expand, hover, hover exit, press, release
 * and deactivate), plus the audio mixer group that UIPanel passes along with every behaviour's
 * audio. A UIPanelBehaviour bundles a UIDataHolder, which supplies size, scale and rotation, a
 * UIGraphicsData for sprites, colours and outline, and a UIAudioData. UIPanelBehaviourWithText
 * carries the same three plus a UIFontData.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[CreateAssetMenu(fileName = "UserPanelData", menuName = "UserInterfaces/UserPanelData")]
public class UIPanelData : ScriptableObject
{
    /// <summary>
    /// Each getter returns its field unchanged. UIPanel picks one behaviour per event, and every
    /// panel that shares this asset gets the same looks and sounds.
    /// </summary>
    [SerializeField] private UIPanelBehaviour collapseBehaviour;
    [SerializeField] private UIPanelBehaviour expandBehaviour;
    [SerializeField] private UIPanelBehaviour hoverBehaviour;
    [SerializeField] private UIPanelBehaviour hoverExitBehaviour;
    [SerializeField] private UIPanelBehaviour pressBehaviour;
    [SerializeField] private UIPanelBehaviour releaseBehaviour;
    [SerializeField] private UIPanelBehaviour deactivateBehaviour;
    [SerializeField] private AudioMixerGroup audioMixerGroup;

    public AudioMixerGroup GetAudioMixerGroup()
    {
        return audioMixerGroup;
    }
    
    public UIPanelBehaviour GetReleaseBehaviour()
    {
        return releaseBehaviour;
    }
    
    public UIPanelBehaviour GetHoverBehaviour()
    {
        return hoverBehaviour;
    }
    
    public UIPanelBehaviour GetPressBehaviour()
    {
        return pressBehaviour;
    }
    
    public UIPanelBehaviour GetExpandBehaviour()
    {
        return expandBehaviour;
    }

    public UIPanelBehaviour GetCollapseBehaviour()
    {
        return collapseBehaviour;
    }

    public UIPanelBehaviour GetHoverExitBehaviour()
    {
        return hoverExitBehaviour;
    }

    public UIPanelBehaviour GetDeactivateBehaviour()
    {
        return deactivateBehaviour;
    }
}

[System.Serializable]
public class MyClass
{
    [SerializeField] private float a = 0f;
    [SerializeField] private int b;
    [SerializeField] private bool c = false;
}

[System.Serializable]
public class UIPanelBehaviour
{
    [SerializeField] private UIDataHolder uiDataHolder;
    [SerializeField] private UIGraphicsData uiGraphicsData;
    [SerializeField] private UIAudioData uiAudioData;
    public UIDataHolder GetUIDataHolder()
    {
        return uiDataHolder;
    }

    public UIGraphicsData GetUIGraphicsData()
    {
        return uiGraphicsData;
    }

    public UIAudioData GetUIAudioData()
    {
        return uiAudioData;
    }
}

[System.Serializable]
public class UIPanelBehaviourWithText
{
    [SerializeField] private UIDataHolder uiDataHolder;
    [SerializeField] private UIGraphicsData uiGraphicsData;
    [SerializeField] private UIFontData uiFontData;
    [SerializeField] private UIAudioData uiAudioData;
    public UIDataHolder GetUIDataHolder()
    {
        return uiDataHolder;
    }

    public UIGraphicsData GetUIGraphicsData()
    {
        return uiGraphicsData;
    }

    public UIAudioData GetUIAudioData()
    {
        return uiAudioData;
    }

    public UIFontData GetUIFontData()
    {
        return uiFontData;
    }
}
