/*
 * Handles seat 2's turn in trump selection, for player index 1. With the pass counter below 4 it
 * shows player 2's order-up prompt, and from 4 on the suit-selection prompt; exit hides whichever
 * one matches. Ordering up gives player 2 to the swapper as another player, makes Team24 the
 * attackers and records seat 1 as the alone player. Passing hands the switch to the manager.
 */
using UnityEngine;

public class Player2TrumpState : AbsTrumpState
{
    [SerializeField] private AbsTrumpState nextTrumpState;
    [SerializeField] private TrumpStateManager trumpStateManager;
    [SerializeField] private CardSuiteSetter cardSuiteSetter;
    public override void EnterState(TrumpStateManager trumpStateManager)
    {
        // Cached so that OrderItUp and Pass, which take no arguments, can reach the manager.
        this.trumpStateManager = trumpStateManager;
        trumpStateManager.GetWaitTime();
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.ShowPlayer2SuiteSelectionUI();
            return;
        }
        cardSuiteSetter.ShowPlayer2CurrentSuiteSelection();
    }

    /// <summary>
    /// Runs before SwitchState raises the counter, so it hides the prompt this turn showed.
    /// </summary>
    public override void ExitState(TrumpStateManager trumpStateManager)
    {
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.HidePlayer2SelectionUI();
            return;
        }
        cardSuiteSetter.HidePlayer2CurrentSuiteSelection();
    }

    public override void UpdateState(TrumpStateManager trumpStateManager)
    {
    }

    public override void OrderItUp()
    {
        cardSuiteSetter.SetOtherPlayers(trumpStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer2());
        cardSuiteSetter.ShowPlayer2CardSwapperUI();
        trumpStateManager.SetCurrentCardSuite();
        trumpStateManager.SetAttackingTeam(AttackingTeam.Team24); // Update to Team24 for Player 2
        trumpStateManager.GetGameStateManager().GetCurrentGameData().SetAlonePlayer(1);
    }

    public override void Pass()
    {
        trumpStateManager.SwitchState(nextTrumpState);
    }
}
