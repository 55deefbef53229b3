/*
 * Login tab that shows its root object while active; OnSend checks that email and password are
 * non-empty, shows or hides a warning per field, then asks MultiplayerManager.authHandler to log
 * in. Success raises onLoginDone; failure shows the returned message under the email field and
 * raises onLoginFailed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class LoginPageTab : AbsUITabManager
{
    [SerializeField] private GameObject loginTab;
    [SerializeField] private TMP_InputField emailField;
    [SerializeField] private TMP_InputField passwordField;
    [SerializeField] private Button sendButton;
    [SerializeField] private GameObject emailWarning;
    [SerializeField] private GameObject passwordWarning;
    [SerializeField] private Toggle rememberMeToggle;
    [SerializeField] private UnityEvent onLoginDone;
    [SerializeField] private UnityEvent onLoginFailed;

    public override void EnterState(UITabManager manager)
    {
        loginTab.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        loginTab.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }

    public void OnSend()
    {
        // Disabled first so a second request cannot be sent while one is pending; both the
        // validation failure path and the login callback turn it back on.
        sendButton.interactable = false;
        // Each warning is hidden when its input is valid.
        var emailValidation = Web.ValidateInput(emailField.text, new ValidationOptions { minLength = 1 });
        Warn(emailWarning, emailValidation.message, !emailValidation.success);

        var passwordValidation = Web.ValidateInput(passwordField.text, new ValidationOptions { minLength = 1 });
        Warn(passwordWarning, passwordValidation.message, !passwordValidation.success);

        // Both fields are validated and warned about before returning, so the user sees every
        // problem at once.
        if (!emailValidation.success || !passwordValidation.success)
        {
            sendButton.interactable = true;
            return;
        }

        MultiplayerManager.authHandler.SendLogin(emailField.text, passwordField.text, rememberMeToggle.isOn, (success, message) =>
        {
            sendButton.interactable = true;
            if (success)
            {
                onLoginDone?.Invoke();
            }
            else
            {
                // A server-side failure message reuses the email warning, whatever field it
                // concerns.
                Warn(emailWarning, message);
                onLoginFailed?.Invoke();
            }
        });
    }

    public void ToggleShowPassword()
    {
        if (passwordField.contentType == TMP_InputField.ContentType.Password)
        {
            passwordField.contentType = TMP_InputField.ContentType.Standard;
        }
        else
        {
            passwordField.contentType = TMP_InputField.ContentType.Password;
        }
        passwordField.ForceLabelUpdate();
    }

    private void Warn(GameObject warning, string message, bool doWarn = true)
    {
        // Passing true lets GetComponentInChildren find the text even while the warning object is
        // inactive, which it is when hidden.
        warning.GetComponentInChildren<TMP_Text>(true).text = message;
        warning.SetActive(doWarn);
    }
}
