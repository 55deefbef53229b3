/*
 * Base for trump-selection states: the trump state manager calls enter, per-frame update and exit,
 * and each state handles order-it-up and pass.
 */
using UnityEngine;

public abstract class AbsTrumpState : MonoBehaviour
{
    public abstract void EnterState(TrumpStateManager trumpStateManager);
    public abstract void UpdateState(TrumpStateManager trumpStateManager);
    public abstract void ExitState(TrumpStateManager trumpStateManager);

    public abstract void OrderItUp();
    public abstract void Pass();
    
}
