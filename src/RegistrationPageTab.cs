/*
 * Registration tab that shows its page while active; OnSend validates user name, email and
 * password, warns per field, and only when all three pass hands them to
 * MultiplayerManager.authHandler.SendRegistration. Success raises OnRegistrationDone; failure
 * shows the returned message under the user name field.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class RegistrationPageTab : AbsUITabManager
{
    [SerializeField] private GameObject registrationPage;
    [SerializeField] private TMP_InputField userNameField;
    [SerializeField] private TMP_InputField emailField;
    [SerializeField] private TMP_InputField passwordField;
    [SerializeField] private Button registerButton;
    [SerializeField] private GameObject userNameWarning;
    [SerializeField] private GameObject emailWarning;
    [SerializeField] private GameObject passwordWarning;
    [SerializeField] private UnityEvent OnRegistrationDone;
    [SerializeField] private UnityEvent OnRegistrationFailed;

    public override void EnterState(UITabManager manager)
    {
        registrationPage.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        registrationPage.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }

    public void OnSend()
    {
        registerButton.interactable = false;
        var userNameValidation = Web.ValidateInput(userNameField.text, new ValidationOptions { minLength = 1 });
        Warn(userNameWarning, userNameValidation.message, !userNameValidation.success);

        // Email must be non-empty and is given '@' as a required character.
        var emailValidation = Web.ValidateInput(emailField.text, new ValidationOptions { minLength = 1, requiredCharsList = "@".ToCharArray() });
        Warn(emailWarning, emailValidation.message, !emailValidation.success);

        // Password must be at least eight characters and is checked for special characters, digits
        // and uppercase letters.
        var passwordValidation = Web.ValidateInput(passwordField.text, new ValidationOptions { minLength = 8, requiresSpecialChars = true, requiresNumbers = true, requiresUppercase = true });
        Warn(passwordWarning, passwordValidation.message, !passwordValidation.success);

        // All three fields are validated before this check, so every failing field shows its
        // warning together.
        if (!userNameValidation.success || !emailValidation.success || !passwordValidation.success)
        {
            registerButton.interactable = true;
            return;
        }

        HideAllWarnings();
        
        // The button stays disabled until this callback runs, so a second registration cannot be
        // sent while one is pending.
        MultiplayerManager.authHandler.SendRegistration(userNameField.text, emailField.text, passwordField.text, (success, message) =>
        {
            if (success)
            {
                OnRegistrationDone?.Invoke();
            }
            else
            {
                // Server-side failure messages go to the user name warning, whatever field they
                // concern.
                Warn(userNameWarning, message);
            }
            registerButton.interactable = true;
        });
    }

    private void Warn(GameObject warning, string message, bool doWarn = true)
    {
        // Searching inactive children too lets the text be set while the warning object is hidden.
        warning.GetComponentInChildren<TMP_Text>(true).text = message;
        warning.SetActive(doWarn);
    }

    private void HideAllWarnings()
    {
        userNameWarning.SetActive(false);
        emailWarning.SetActive(false);
        passwordWarning.SetActive(false);
    }
}
