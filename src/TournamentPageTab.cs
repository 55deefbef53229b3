/*
 * A UITabManager state that activates the tournament page object on entry and deactivates it on
 * exit; its per-frame update does nothing.
 */
using UnityEngine;

public class TournamentPageTab : AbsUITabManager
{
    [SerializeField] private GameObject tournamentPage;
    
    public override void EnterState(UITabManager manager)
    {
        tournamentPage.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        tournamentPage.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
}
