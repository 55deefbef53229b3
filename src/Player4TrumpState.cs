/*
 * Handles seat 4's turn in trump selection. Its prompt follows the pass counter, order-up below
 * four and suit selection from four, and exit hides the matching one. Ordering up makes Team24 the
 * attackers and records seat 3 as the alone player. Passing goes to nextTrumpState through the
 * manager, which counts the pass.
 */
using TMPro;
using UnityEngine;

public class Player4TrumpState : AbsTrumpState
{
    [SerializeField] private AbsTrumpState nextTrumpState;
    [SerializeField] private TrumpStateManager trumpStateManager;
    [SerializeField] private CardSuiteSetter cardSuiteSetter;
    public override void EnterState(TrumpStateManager trumpStateManager)
    {
        // Kept for OrderItUp and Pass, which receive no manager argument.
        this.trumpStateManager = trumpStateManager;
        trumpStateManager.GetWaitTime();
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.ShowPlayer4SuiteSelectionUI();
            return;
        }
        cardSuiteSetter.ShowPlayer4CurrentSuiteSelection();
    }

    /// <summary>
    /// Runs before SwitchState raises the counter, so it hides the prompt this turn showed.
    /// </summary>
    public override void ExitState(TrumpStateManager trumpStateManager)
    {
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.HidePlayer4SelectionUI();
            return;
        }
        cardSuiteSetter.HidePlayer4CurrentSuiteSelection();
    }

    public override void UpdateState(TrumpStateManager trumpStateManager)
    {
    }
    public override void Pass()
    {
        trumpStateManager.SwitchState(nextTrumpState);
    }

    public override void OrderItUp()
    {
        cardSuiteSetter.SetOtherPlayers(trumpStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer4());
        cardSuiteSetter.ShowPlayer4CardSwapperUI();
        trumpStateManager.SetCurrentCardSuite();
        // Team24 pairs this seat with player 2, matching the odd seats in GetAttackingTeam.
        trumpStateManager.SetAttackingTeam(AttackingTeam.Team24);
        trumpStateManager.GetGameStateManager().GetCurrentGameData().SetAlonePlayer(3);
    }
}
