/*
 * Handles seat 1's turn in trump selection, driven by TrumpStateManager through entry, exit and
 * the two choices. Entry shows the order-up prompt while fewer than four passes are counted, and
 * the suit-selection prompt after that. OrderItUp hands player 1 to the card swapper, sets Team13
 * as attackers and records seat 0 as the alone player, but it does not leave the state. Pass asks
 * the manager to move on.
 */
using TMPro;
using UnityEngine;

public class Player1TrumpState : AbsTrumpState
{
    [SerializeField] private AbsTrumpState nextTrumpState;
    [SerializeField] private TrumpStateManager trumpStateManager;
    [SerializeField] private CardSuiteSetter cardSuiteSetter;
    public override void EnterState(TrumpStateManager trumpStateManager)
    {
        // The manager passed in replaces the serialized reference, and OrderItUp and Pass use it.
        this.trumpStateManager = trumpStateManager;
        trumpStateManager.GetWaitTime();
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.ShowPlayer1SuiteSelectionUI();
            return;
        }
        cardSuiteSetter.ShowPlayer1CurrentSuiteSelection();
    }

    /// <summary>
    /// Runs before SwitchState raises the counter, so it hides the prompt this turn showed.
    /// </summary>
    public override void ExitState(TrumpStateManager trumpStateManager)
    {
        if (trumpStateManager.GetCounter() >= 4)
        {
            cardSuiteSetter.HidePlayer1SelectionUI();
            return;
        }
        cardSuiteSetter.HidePlayer1CurrentSuiteSelection();
    }

    public override void UpdateState(TrumpStateManager trumpStateManager)
    {
    }

    public override void OrderItUp()
    {
        // Call the method to set player 1's cards
        cardSuiteSetter.SetPlayer(trumpStateManager.GetGameStateManager().GetCurrentGameData().GetPlayer1());
        cardSuiteSetter.ShowPlayer1CardSwapperUI();
        trumpStateManager.SetCurrentCardSuite();
        trumpStateManager.SetAttackingTeam(AttackingTeam.Team13);
        trumpStateManager.GetGameStateManager().GetCurrentGameData().SetAlonePlayer(0);
    }


    public override void Pass()
    {
        trumpStateManager.SwitchState(nextTrumpState);
    }
}
