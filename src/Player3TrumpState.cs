/*
 * Handles seat 3's turn in trump selection. Entry picks the prompt by the manager's pass counter:
 * order-up below four passes and suit selection from four, and exit hides the same one. Ordering
 * up routes player 3 through SetOtherPlayers and sets Team13, which player 3 shares with player 1.
 * It also records seat 2 as the alone player. Pass delegates to the manager's SwitchState.
 */
using UnityEngine;

public class Player3TrumpState : AbsTrumpState
{
    [SerializeField] private AbsTrumpState nextTrumpState;
    [SerializeField] private TrumpStateManager trumpStateManager;
    [SerializeField] private CardSuiteSetter cardSuiteSetter;
    public override void EnterState(TrumpStateManager trumpStateManager)
    {
        // OrderItUp and Pass use this stored manager, which is set again on each entry.
        this.trumpStateManager = trumpStateManager;
        trumpStateManager.GetWaitTime();
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.ShowPlayer3SuiteSelectionUI();
            return;
        }
        cardSuiteSetter.ShowPlayer3CurrentSuiteSelection();
    }

    /// <summary>
    /// Runs before SwitchState raises the counter, so it hides the prompt this turn showed.
    /// </summary>
    public override void ExitState(TrumpStateManager trumpStateManager)
    {
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.HidePlayer3SelectionUI();
            return;
        }
        cardSuiteSetter.HidePlayer3CurrentSuiteSelection();
    }

    public override void UpdateState(TrumpStateManager trumpStateManager)
    {
    }

    public override void OrderItUp()
    {
        cardSuiteSetter.SetOtherPlayers(trumpStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer3());
        cardSuiteSetter.ShowPlayer3CardSwapperUI();
        trumpStateManager.SetCurrentCardSuite();
        trumpStateManager.SetAttackingTeam(AttackingTeam.Team13);
        trumpStateManager.GetGameStateManager().GetCurrentGameData().SetAlonePlayer(2);
    }

    public override void Pass()
    {
        trumpStateManager.SwitchState(nextTrumpState);
    }
}
