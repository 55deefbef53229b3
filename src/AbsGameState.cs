/*
 * Base for game-level states. GameStateManager calls EnterState once, UpdateState every frame, and
 * ExitState before it switches state.
 */
using UnityEngine;

public abstract class AbsGameState : MonoBehaviour {
    public abstract void EnterState(GameStateManager state);

    public abstract void UpdateState(GameStateManager state);

    public abstract void ExitState(GameStateManager state);
}
