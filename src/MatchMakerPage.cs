/*
 * Tab state that turns its page object on when entered and off when exited, with no per-frame
 * work.
 */
using UnityEngine;

public class MatchMakerPage : AbsUITabManager
{
    [SerializeField] private GameObject page;

    public override void EnterState(UITabManager manager)
    {
        page.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        page.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
}
