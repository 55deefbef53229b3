/*
 * Runs a state machine with one active AbsGameState. Start enters firstState, each Update forwards
 * to the current state, and SwitchState exits the old state before entering the new one. The
 * manager passes itself to each call so states can reach CurrentGameData, which must be assigned
 * in the inspector.
 */
using UnityEngine;
using UnityEngine.InputSystem;

[RequireComponent(typeof(CurrentGameData))]
public class GameStateManager : MonoBehaviour {
    [SerializeField]
    private AbsGameState currentState;
    [SerializeField]
    private AbsGameState firstState;
    [SerializeField]
    private CurrentGameData currentGameData;

    public void Start() {
        currentState = firstState;
        currentState.EnterState(this);
    }

    public void Update() {
        currentState.UpdateState(this);
    }

    public void SwitchState(AbsGameState nextState) {
        currentState.ExitState(this);

        currentState = nextState;

        currentState.EnterState(this);
    }

    public AbsGameState GetCurrentState() {
        return currentState;
    }

    public CurrentGameData GetCurrentGameData() {
        return currentGameData;
    }
}
