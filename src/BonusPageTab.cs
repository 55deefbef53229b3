/*
 * Tab state that shows its bonus page object on entry and hides it on exit, with no per-frame
 * work.
 */
using UnityEngine;

public class BonusPageTab : AbsUITabManager
{
    [SerializeField] private GameObject bonusPage;
    
    public override void EnterState(UITabManager manager)
    {
        bonusPage.SetActive(true);
    }
    public override void ExitState(UITabManager manager)
    {
        bonusPage.SetActive(false);
    }
    public override void UpdateState(UITabManager manager)
    {
    }

   
}
