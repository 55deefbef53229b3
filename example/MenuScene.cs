/*
 * Builds the menu scene's object tree under a canvas, setting up each component the way the
 * inspector would: components are added, then their serialized fields are filled through Set by
 * field name, so each string must match the field's exact name. Every page object gets its own tab
 * component on a child of UITabManager, and the manager receives all of its states only after
 * every tab exists. Buttons and UnityEvents route each page's results to the manager's SetTo
 * methods. The root is activated only after every reference is in place.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
    /// <summary>
    /// The menu scene: the tab manager and its pages (splash, sign-in/sign-up, login, registration,
    /// home with its player slots and match-maker pop-up, bonus, tournament, chat, store), the
    /// MultiplayerManager that talks to the game's server and the SceneLoader. The pages start
    /// hidden; the splash is the first state.
    /// </summary>
    public static class MenuScene
    {
        public static GameObject Build()
        {
            GameObject root = Canvas("Menu");

            Child(root, "EventSystem").AddComponent<EventSystem>();
            var multiplayer = Child(root, "MultiplayerManager").AddComponent<MultiplayerManager>();
            // Assigned directly rather than through Set, so these members are publicly writable.
            multiplayer.serverUrl = "http://localhost:3001/v1/";
            multiplayer.socketUrl = "ws://localhost:3001";
            // Gives the command line an object to call, as "AuthHandler.RefreshSessionToken",
            // since Host.Call only reaches methods on MonoBehaviours.
            Child(root, "AuthHandler").AddComponent<AuthHandlerButtons>();
            var loader = Child(root, "SceneLoader").AddComponent<SceneLoader>();
            // What a loading screen would show.
            loader.OnSceneLoadProgress += progress => Debug.Log($"Loading scene: {progress:0.00}");

            // Tabs go on their own child objects below this one, so each tab type appears once and
            // Find can reach it by Parent/Child path.
            GameObject managerObject = Child(root, "UITabManager");
            var manager = managerObject.AddComponent<UITabManager>();

            // Splash.
            GameObject splashPage = Page(root, "SplashScreen");
            // Sized from Screen.width and Screen.height at build time; a later resolution change
            // doesn't resize it.
            Child(splashPage, "Background", 0, 0, Screen.width, Screen.height).AddComponent<Image>();
            Child(splashPage, "Joker", 0, 0, 300, 420).AddComponent<Image>();
            // Tab adds the component and assigns the page to the field name given, which differs
            // between tab types: "splashScreenTab" here, "tab" for the choice page.
            var splash = Tab<SplashScreenTab>(managerObject, "SplashScreenTab", "splashScreenTab", splashPage);
            Set(splash, "joker", splashPage.transform.Find("Joker").gameObject);
            Set(splash, "background", splashPage.transform.Find("Background").gameObject);

            // Sign in or sign up.
            GameObject choicePage = Page(root, "SignInSignUp");
            var choice = Tab<SignInSignUpPageTab>(managerObject, "SignInSignUpTab", "tab", choicePage);
            // Clicking a choice invokes these events, which switch the manager's state; the info
            // event has no listener, so its button changes nothing.
            Set(choice, "onLoginClick", Event(manager.SetToLogin));
            Set(choice, "onRegisterClick", Event(manager.SetToRegistration));
            Set(choice, "onInfoClick", Event());
            // The three choices are stacked 100 apart at y 100, 0 and -100.
            Button(choicePage, "LoginChoice", 0, 100, choice.InvokeOnLoginClick);
            Button(choicePage, "RegisterChoice", 0, 0, choice.InvokeOnRegisterClick);
            Button(choicePage, "InfoChoice", 0, -100, choice.InvokeOnInfoClick);

            // Login form.
            GameObject loginPage = Page(root, "Login");
            var login = Tab<LoginPageTab>(managerObject, "LoginTab", "loginTab", loginPage);
            // Each warning sits 40 above its field: the email field at y 100 has its warning at
            // 60, the password at 0 has its warning at -40.
            Set(login, "emailField", Field(loginPage, "LoginEmail", 100));
            Set(login, "passwordField", Field(loginPage, "LoginPassword", 0, TMP_InputField.ContentType.Password));
            Set(login, "emailWarning", Warning(loginPage, "LoginEmailWarning", 60));
            Set(login, "passwordWarning", Warning(loginPage, "LoginPasswordWarning", -40));
            Set(login, "rememberMeToggle", Child(loginPage, "RememberMe", 0, -100, 40, 40).AddComponent<Toggle>());
            // Set hands back the value it is given, so the new button is both wired to OnSend and
            // stored in sendButton.
            Set(login, "sendButton", Button(loginPage, "LoginButton", 0, -200, login.OnSend));
            Set(login, "onLoginDone", Event(manager.SetToHome));
            Set(login, "onLoginFailed", Event());

            // Registration form.
            GameObject registrationPage = Page(root, "Registration");
            var registration = Tab<RegistrationPageTab>(managerObject, "RegistrationTab", "registrationPage", registrationPage);
            Set(registration, "userNameField", Field(registrationPage, "RegisterUserName", 200));
            Set(registration, "emailField", Field(registrationPage, "RegisterEmail", 100));
            Set(registration, "passwordField", Field(registrationPage, "RegisterPassword", 0, TMP_InputField.ContentType.Password));
            Set(registration, "userNameWarning", Warning(registrationPage, "RegisterUserNameWarning", 160));
            Set(registration, "emailWarning", Warning(registrationPage, "RegisterEmailWarning", 60));
            Set(registration, "passwordWarning", Warning(registrationPage, "RegisterPasswordWarning", -40));
            Set(registration, "registerButton", Button(registrationPage, "RegisterButton", 0, -200, registration.OnSend));
            // These field names start with a capital letter, unlike the others on this tab, and
            // Set needs them exactly as written.
            Set(registration, "OnRegistrationDone", Event(manager.SetToLogin));
            Set(registration, "OnRegistrationFailed", Event());

            // Home: four player slots, the tab buttons and the match-maker pop-up.
            GameObject homePage = Page(root, "Home");
            GameObject players = Child(homePage, "Players", 0, 200, 800, 120);
            // Slot x is (slot - 1.5) * 200, giving -300, -100, 100 and 300, centered in the
            // 800-wide Players row.
            for (int slot = 0; slot < 4; slot++)
                Child(Child(players, $"Slot{slot + 1}", (slot - 1.5f) * 200, 0, 180, 120), "Name", 0, 0, 180, 40).AddComponent<TextMeshProUGUI>();
            // Starts inactive inside Home, so it can only show while the Home page is active.
            GameObject popUp = Child(homePage, "MatchMakerPopUp", 0, 0, 600, 400, active: false);
            var home = Tab<HomePageTab>(managerObject, "HomeTab", "homePage", homePage);
            Set(home, "matchMakerPopUp", popUp);
            Set(home, "playersUiParent", players);
            Button(popUp, "CancelButton", 0, -150, home.OnCancelClick);
            // The four tab buttons run along y -450 at x -450, -150, 150 and 450, 300 apart.
            Button(homePage, "BonusButton", -450, -450, manager.SetToBonus);
            Button(homePage, "TournamentButton", -150, -450, manager.SetToTournament);
            Button(homePage, "ChatButton", 150, -450, manager.SetToChat);
            Button(homePage, "StoreButton", 450, -450, manager.SetToStore);
            // The match maker's page is the pop-up nested in Home, not a full-screen page of its
            // own.
            var matchMaker = Tab<MatchMakerPage>(managerObject, "MatchMakerTab", "page", popUp);

            var bonus = Tab<BonusPageTab>(managerObject, "BonusTab", "bonusPage", Page(root, "Bonus"));
            var tournament = Tab<TournamentPageTab>(managerObject, "TournamentTab", "tournamentPage", Page(root, "Tournament"));
            var chat = Tab<ChatPageTab>(managerObject, "ChatTab", "chatPage", Page(root, "Chat"));
            var store = Tab<StorePageTab>(managerObject, "StoreTab", "storePageTab", Page(root, "Store"));

            // Current and first state are both the splash, so the manager starts there without a
            // transition.
            Set(manager, "currentState", splash);
            Set(manager, "firstState", splash);
            Set(manager, "splashScreenState", splash);
            Set(manager, "registrationState", registration);
            Set(manager, "homeState", home);
            Set(manager, "signInSignUpState", choice);
            Set(manager, "matchMakerPopUp", matchMaker);
            Set(manager, "loginState", login);
            Set(manager, "bonusState", bonus);
            Set(manager, "tournamentState", tournament);
            Set(manager, "chatState", chat);
            Set(manager, "storeState", store);
            // Activated once all references are assigned.
            root.SetActive(true);
            return root;
        }

        /// <summary>A full-screen page, hidden until its tab enters.</summary>
        static GameObject Page(GameObject root, string name) => Child(root, name, 0, 0, Screen.width, Screen.height, active: false);

        /// <summary>A tab state on its own object under the manager, showing the page it is given.</summary>
        static T Tab<T>(GameObject manager, string name, string pageField, GameObject page) where T : AbsUITabManager =>
            Set(Child(manager, name).AddComponent<T>(), pageField, page);

        /// <summary>
        /// Every field is 400 by 50 and centered horizontally; the Password content type masks what
        /// is typed.
        /// </summary>
        static TMP_InputField Field(GameObject page, string name, float y, TMP_InputField.ContentType type = TMP_InputField.ContentType.Standard)
        {
            var field = Child(page, name, 0, y, 400, 50).AddComponent<TMP_InputField>();
            field.contentType = type;
            return field;
        }

        /// <summary>A hidden warning with its text as a child.</summary>
        static GameObject Warning(GameObject page, string name, float y)
        {
            // Hidden when built; the TextMeshProUGUI child fills the warning's whole 400x30 box.
            GameObject warning = Child(page, name, 0, y, 400, 30, active: false);
            Child(warning, "Text", 0, 0, 400, 30).AddComponent<TextMeshProUGUI>();
            return warning;
        }

        static Button Button(GameObject parent, string name, float x, float y, UnityAction onClick)
        {
            var button = Child(parent, name, x, y, 200, 60).AddComponent<Button>();
            // Wired as a runtime listener, so Host's click command reaches the action through the
            // Button's click handler.
            button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>A UnityEvent with the listeners wired in the inspector.</summary>
        static UnityEvent Event(params UnityAction[] listeners)
        {
            // With no listeners this is an empty event that can still be invoked.
            var unityEvent = new UnityEvent();
            foreach (UnityAction listener in listeners) unityEvent.AddListener(listener);
            return unityEvent;
        }
    }

    /// <summary>
    /// The inspector's button for AuthHandler, which is no component: prints what
    /// RefreshSessionToken returns.
    /// </summary>
    public class AuthHandlerButtons : MonoBehaviour
    {
        /// <summary>
        /// Host.Call sees a void return and prints nothing; the log line appears once the awaited
        /// task completes, continuing on Engine.Context, which Execute made current.
        /// </summary>
        public async void RefreshSessionToken()
        {
            Debug.Log("RefreshSessionToken: " + await MultiplayerManager.authHandler.RefreshSessionToken());
        }
    }
}
