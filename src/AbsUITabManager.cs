/*
 * Base for tab states that a UITabManager enters, updates and exits, each call receiving that
 * manager.
 */
using UnityEngine;

public abstract class AbsUITabManager : MonoBehaviour
{
    public abstract void EnterState(UITabManager manager);
    public abstract void ExitState(UITabManager manager);
    public abstract void UpdateState(UITabManager manager);
}
