/*
 * Runs the app's screens as a state machine of AbsUITabManager objects. The serialized
 * currentState is entered in Start and gets UpdateState every frame. SwitchState exits the current
 * state, replaces it and enters the new one. The parameterless Set methods each switch to one
 * serialized state.
 */
using UnityEngine;

public class UITabManager : MonoBehaviour
{
    [SerializeField] private AbsUITabManager currentState;
    [SerializeField] private AbsUITabManager firstState;
    [SerializeField] private AbsUITabManager splashScreenState;
    [SerializeField] private AbsUITabManager registrationState;
    [SerializeField] private AbsUITabManager homeState;
    [SerializeField] private AbsUITabManager signInSignUpState;
    [SerializeField] private AbsUITabManager matchMakerPopUp;
    [SerializeField] private AbsUITabManager loginState;
    [SerializeField] private AbsUITabManager bonusState;
    [SerializeField] private AbsUITabManager tournamentState;
    [SerializeField] private AbsUITabManager chatState;
    [SerializeField] private AbsUITabManager storeState;

    void Start()
    {
        currentState.EnterState(this);
    }

    void Update()
    {
        currentState.UpdateState(this);
    }

    /// <summary>
    /// Switching to the current state exits it and enters it again. An unassigned target throws on
    /// EnterState after the old state has already exited.
    /// </summary>
    public void SwitchState(AbsUITabManager nextState)
    {
        currentState.ExitState(this);
        currentState = nextState;
        currentState.EnterState(this);
    }

    #region Section Triggers

    public void SetToRegistration()
    {
        SwitchState(registrationState); 
    }
    
    public void SetToLogin()
    {
        SwitchState(loginState); 
    }

    public void SetToSignInSignUp()
    {
        SwitchState(signInSignUpState); 
    }

    public void SetToHome()
    {
        SwitchState(homeState); 
    }

    public void SetToBonus()
    {
        SwitchState(bonusState);
    }

    public void SetToTournament()
    {
        SwitchState(tournamentState);
    }

    public void SetToChat()
    {
        SwitchState(chatState);
    }
    
    public void SetToStore()
    {
        SwitchState(storeState);
    }

    #endregion
}
