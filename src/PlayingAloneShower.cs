/*
 * Records in CurrentGameData whether the player chose to play alone or in a team. It then calls
 * back whoever registered through SetModeSelectedAction.
 */
using System;
using TMPro;
using UnityEngine;

public class PlayingAloneShower : MonoBehaviour {
    [SerializeField]
    private CurrentGameData currentGameData;
    [SerializeField]
    private Action moveToNextState;

    /// <summary>
    /// The flag is written before the callback runs, so the next step already sees the choice. With
    /// no callback set, only the flag changes.
    /// </summary>
    public void PlayAlone() {
        currentGameData.SetIsPlayingAlone(true);
        moveToNextState?.Invoke();
    }

    public void PlayInTeam() {
        currentGameData.SetIsPlayingAlone(false);
        moveToNextState?.Invoke();
    }

    public void SetModeSelectedAction(Action moveToNextState) {
        this.moveToNextState = moveToNextState;
    }

    public void ShowPlayer1UI() { }

    public void ShowPlayer2UI() { }

    public void ShowPlayer3UI() { }

    public void ShowPlayer4UI() { }

    public void HidePlayer1UI() { }

    public void HidePlayer2UI() { }

    public void HidePlayer3UI() { }

    public void HidePlayer4UI() { }
}
