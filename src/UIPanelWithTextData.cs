/*
 * An asset, created from the UserInterfaces menu, holding the per-state behaviours of a text
 * button plus one audio mixer group. UIPanelButtonText reads one behaviour per pointer event or
 * expand/collapse call and passes this mixer group along with each of them.
 */
using UnityEngine;
using UnityEngine.Audio;

[CreateAssetMenu(fileName = "UIPanelWithText", menuName = "UserInterfaces/UIPanelWithText")]
public class UIPanelWithTextData:ScriptableObject
{
    [SerializeField] private UIPanelBehaviourWithText collapseBehaviour;
    /// <summary>
    /// InitializeButton and ActivateButton apply this state instantly, so it serves as the button's
    /// resting look.
    /// </summary>
    [SerializeField] private UIPanelBehaviourWithText expandBehaviour;
    [SerializeField] private UIPanelBehaviourWithText hoverBehaviour;
    [SerializeField] private UIPanelBehaviourWithText hoverExitBehaviour;
    [SerializeField] private UIPanelBehaviourWithText pressBehaviour;
    [SerializeField] private UIPanelBehaviourWithText releaseBehaviour;
    /// <summary>
    /// One group is shared by every behaviour in this asset.
    /// </summary>
    [SerializeField] private AudioMixerGroup audioMixerGroup;

    public AudioMixerGroup GetAudioMixerGroup()
    {
        return audioMixerGroup;
    }

    public UIPanelBehaviourWithText GetCollapseBehaviour()
    {
        return collapseBehaviour;
    }

    public UIPanelBehaviourWithText GetExpandBehaviour()
    {
        return expandBehaviour;
    }

    public UIPanelBehaviourWithText GetHoverBehaviour()
    {
        return hoverBehaviour;
    }

    public UIPanelBehaviourWithText GetHoverExitBehaviour()
    {
        return hoverExitBehaviour;
    }

    public UIPanelBehaviourWithText GetPressBehaviour()
    {
        return pressBehaviour;
    }

    public UIPanelBehaviourWithText GetReleaseBehaviour()
    {
        return releaseBehaviour;
    }
    
}
