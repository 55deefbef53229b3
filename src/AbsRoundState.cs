/*
 * Base for round-level states. Each method receives the RoundStateManager on entering, on each
 * update and on leaving.
 */
using UnityEngine;

public abstract class AbsRoundState : MonoBehaviour {
    public abstract void EnterState(RoundStateManager roundStateManager);

    public abstract void UpdateState(RoundStateManager roundStateManager);

    public abstract void ExitState(RoundStateManager roundStateManager);
}
