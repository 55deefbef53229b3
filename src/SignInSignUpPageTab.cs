/*
 * Entry tab that shows its root object while active and forwards login, register and info button
 * clicks to inspector-assigned UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;

public class SignInSignUpPageTab : AbsUITabManager
{
    [SerializeField] private GameObject tab;
    [SerializeField] private UnityEvent onLoginClick;
    [SerializeField] private UnityEvent onRegisterClick;
    [SerializeField] private UnityEvent onInfoClick;

    public override void EnterState(UITabManager manager)
    {
        tab.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        tab.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }

    public void InvokeOnLoginClick()
    {
        // MonoBehaviour.print writes 'login' to the Unity console on each click before the event
        // fires.
        print("login");
        onLoginClick.Invoke();
    }

    public void InvokeOnRegisterClick()
    {
        onRegisterClick?.Invoke();
    }

    public void InvokeOnInfoClick()
    {
        onInfoClick?.Invoke();
    }
}
