using UnityEngine;

/// <summary>
/// Turns the round object on only while round play runs, so its Update drives turns only in this
/// state.
/// </summary>
public class RoundState : AbsGameState
{
    [SerializeField] private RoundStateManager roundStateManager;

    // Enter is called when the state is entered
    public override void EnterState(GameStateManager state)
    {
        DummyTextLogger.Instance.AddLog("Entering Round State");
        roundStateManager.gameObject.SetActive(true);
        roundStateManager.EnterStateMachine();
    }
    
    // Exit is called when the state exits
    public override void ExitState(GameStateManager state)
    {
        roundStateManager.gameObject.SetActive(false);
    }

    // Update is called once every frame
    public override void UpdateState(GameStateManager state)
    {

    }
}
