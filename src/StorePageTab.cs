/*
 * A UITabManager state that activates the store page object on entry and deactivates it on exit;
 * its per-frame update does nothing.
 */
using UnityEngine;

public class StorePageTab : AbsUITabManager
{
    [SerializeField] private GameObject storePageTab;
    
    public override void EnterState(UITabManager manager)
    {
        storePageTab.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        storePageTab.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
}
