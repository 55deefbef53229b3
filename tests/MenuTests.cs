using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menu's flows, each run through the menu scene against the server stand-in, and the
/// branches they rest on: the input rules, the sign-in and registration error texts, the session
/// refresh.
/// </summary>
public class MenuTests
{
    [Fact]
    public void SplashGoesToSignInWithoutASessionAndHomeAfterARememberedSignInAndARestart()
    {
        var menu = new Menu();
        Assert.False(menu.Shown("SplashScreen"));
        Assert.True(menu.Shown("SignInSignUp"));
        menu.SignIn();

        // Building the new menu from the first one's Prefs carries the remembered sign-in across,
        // so it opens on Home and never shows the sign-in choice.
        var restarted = new Menu(menu.Prefs);
        Assert.True(restarted.Shown("Home"));
        Assert.False(restarted.Shown("SignInSignUp"));
    }

    [Fact]
    public void ChoicesOpenLoginAndRegistrationAndTheHomeTabsOpenTheirPages()
    {
        var menu = new Menu();
        menu.Do("SignInSignUpTab.InvokeOnLoginClick");
        Assert.True(menu.Shown("Login"));
        Assert.False(menu.Shown("SignInSignUp"));
        menu.Do("UITabManager.SetToSignInSignUp");
        menu.Do("SignInSignUpTab.InvokeOnRegisterClick");
        Assert.True(menu.Shown("Registration"));
        menu.Do("UITabManager.SetToHome");
        foreach (string tab in new[] { "Bonus", "Tournament", "Chat", "Store" })
        {
            menu.Do($"UITabManager.SetTo{tab}");
            Assert.True(menu.Shown(tab));
            // Exactly one home page may be shown at a time; Count(menu.Shown) counts the page
            // names for which Shown is true.
            Assert.Equal(1, new[] { "Home", "Bonus", "Tournament", "Chat", "Store" }.Count(menu.Shown));
        }
    }

    [Fact]
    public void RegisterChecksTheFormThenRegistersAndATakenNameShowsTheServersMessage()
    {
        var menu = new Menu();
        string name = Menu.NewName();
        menu.Do("SignInSignUpTab.InvokeOnRegisterClick");
        // Typing with no text leaves the name empty, which fails the letter-count rule and gives
        // the first warning.
        menu.Do("type RegisterUserName");
        menu.Do($"type RegisterEmail {name}@example.org");
        menu.Do($"type RegisterPassword {Menu.Password}");
        menu.Do("RegistrationTab.OnSend");
        Assert.True(menu.Shown("RegisterUserNameWarning"));
        Assert.Equal("must contain 1 or more letters", menu.Text("RegisterUserNameWarning"));

        menu.Do($"type RegisterUserName {name}");
        // The name is now valid, so its warning hides, and an email with a dot but no @ gives the
        // email warning instead.
        menu.Do($"type RegisterEmail {name}.example.org");
        menu.Do("RegistrationTab.OnSend");
        Assert.False(menu.Shown("RegisterUserNameWarning"));
        Assert.Equal("must contain @", menu.Text("RegisterEmailWarning"));

        menu.Do($"type RegisterEmail {name}@example.org");
        // secret1# has a digit and a special character but no capital, so only the uppercase rule
        // fails.
        menu.Do("type RegisterPassword secret1#");
        menu.Do("RegistrationTab.OnSend");
        Assert.True(menu.Shown("RegisterPasswordWarning"));
        Assert.Equal("must contain a capital letter", menu.Text("RegisterPasswordWarning"));
        Assert.True(menu.Shown("Registration"));

        // Nothing was sent before: the name is still free.
        menu.Do($"type RegisterPassword {Menu.Password}");
        // Sent through the button this time, the now valid form registers and the menu moves to
        // the login page.
        menu.Do("click RegisterButton");
        Menu.Until(() => menu.Shown("Login"), "the login page");

        menu.Do("UITabManager.SetToRegistration");
        // The form still holds the same name, so sending it again asks the server to register a
        // name it already has.
        menu.Do("RegistrationTab.OnSend");
        Menu.Until(() => menu.Shown("RegisterUserNameWarning"), "the server's refusal");
        Assert.Equal("user name is already taken", menu.Text("RegisterUserNameWarning"));
        Assert.True(menu.Shown("Registration"));
    }

    [Fact]
    public void SignInWithRememberMeStoresTheTokensAndGoesHomeAndWrongOrEmptyInputWarns()
    {
        var menu = new Menu();
        string name = Menu.NewName();
        Menu.NewPlayer(name);
        menu.Do("SignInSignUpTab.InvokeOnLoginClick");
        menu.Do("LoginTab.OnSend");
        // With both fields empty, each field shows its own warning before anything is sent.
        Assert.True(menu.Shown("LoginEmailWarning"));
        Assert.True(menu.Shown("LoginPasswordWarning"));

        menu.Do($"type LoginEmail {name}");
        menu.Do("type LoginPassword wrong");
        menu.Do("LoginTab.OnSend");
        // A wrong password comes back as one server message on the email warning, with the
        // password warning hidden and no authorization.
        Menu.Until(() => menu.Text("LoginEmailWarning") == "wrong user name, email or password", "the server's refusal");
        Assert.True(menu.Shown("LoginEmailWarning"));
        Assert.False(menu.Shown("LoginPasswordWarning"));
        Assert.False(MultiplayerManager.authHandler.IsAuthorized);

        menu.Do($"type LoginPassword {Menu.Password}");
        menu.Do("toggle RememberMe on");
        menu.Do("click LoginButton");
        Menu.Until(() => menu.Shown("Home"), "home");
        Assert.False(menu.Shown("Login"));
        Assert.True(MultiplayerManager.authHandler.IsAuthorized);
        // With remember me on, the refresh token and a user record holding the name are kept in
        // PlayerPrefs.
        Assert.NotEqual("", PlayerPrefs.GetString("refreshToken"));
        Assert.Contains(name, PlayerPrefs.GetString("user"));
    }

    [Fact]
    public void RefreshSessionTokenStoresNewTokensWithAStoredOneAndFailsWithoutOrWithAStaleOne()
    {
        var menu = new Menu();
        // Before any sign-in there is no stored refresh token, so the refresh fails.
        Assert.False(Refresh());
        menu.SignIn();
        string access = PlayerPrefs.GetString("accessToken"), refresh = PlayerPrefs.GetString("refreshToken");
        Assert.True(Refresh());
        Assert.NotEqual(access, PlayerPrefs.GetString("accessToken"));
        Assert.NotEqual(refresh, PlayerPrefs.GetString("refreshToken"));
        Assert.NotEqual("", PlayerPrefs.GetString("accessToken"));

        // Putting back the refresh token that was just exchanged makes the next refresh fail: the
        // spent token is not taken again.
        PlayerPrefs.SetString("refreshToken", refresh);
        Assert.False(Refresh());
    }

    static bool Refresh()
    {
        Task<bool> refresh = MultiplayerManager.authHandler.RefreshSessionToken();
        // RefreshSessionToken runs asynchronously; Until polls until the task completes, so
        // reading Result afterwards does not block.
        Menu.Until(() => refresh.IsCompleted, "the refresh");
        return refresh.Result;
    }

    /// <summary>Signs in, opens a room with FindAndJoinMatch and waits for the socket; returns the player's name.</summary>
    static string OpenRoom(Menu menu, Func<bool> connected)
    {
        menu.SignIn();
        JoinNewRoom(menu, connected);
        return MultiplayerManager.player.userName;
    }

    /// <summary>Opens a room with FindAndJoinMatch and waits for the socket.</summary>
    static void JoinNewRoom(Menu menu, Func<bool> connected)
    {
        Menu.FillOpenRoom();
        menu.Do("MultiplayerManager.FindAndJoinMatch");
        Menu.Until(connected, "the socket");
        // The socket's joinedRoom reaches the server before anyone else joins.
        Menu.Pause(0.3);
    }

    [Fact]
    public void FindAndJoinMatchShowsEachPlayerInTheNextSlotAndCancelDisconnects()
    {
        var menu = new Menu();
        bool connected = false, disconnected = false;
        SocketHandler.OnConnected += () => connected = true;
        SocketHandler.OnDisconnected += () => disconnected = true;
        string player = OpenRoom(menu, () => connected);
        // OpenRoom has signed in and joined, so the player's own name sits in Slot1.
        Assert.Equal(player, menu.Text("Slot1"));

        for (int slot = 2; slot <= 4; slot++)
        {
            string other = Menu.NewName();
            // Each stranger who joins takes the next free slot, from 2 up to 4.
            Menu.Join(other, Menu.NewPlayer(other));
            Menu.Until(() => menu.Text($"Slot{slot}") == other, $"slot {slot}");
        }

        menu.Do("HomeTab.OnCancelClick");
        Menu.Until(() => disconnected, "the disconnection");
    }

    [Fact]
    public void CancelBeforeAMatchDoesNothingAndEachRoomJoinedAfterACancelFillsTheSlotsAgain()
    {
        var menu = new Menu();
        bool connected = false;
        SocketHandler.OnConnected += () => connected = true;
        menu.SignIn();
        menu.Do("HomeTab.OnCancelClick");
        // Cancelling while no room is open must not log an error.
        Assert.DoesNotContain("Error:", menu.Output);
        // The tab disabled and enabled again holds its handlers once.
        menu.Host.Find("HomeTab").SetActive(false);
        menu.Host.Find("HomeTab").SetActive(true);
        // Two rounds show that slots fill again after a cancel: each new room's first stranger
        // lands in Slot2.
        for (int room = 0; room < 2; room++)
        {
            connected = false;
            JoinNewRoom(menu, () => connected);
            string other = Menu.NewName();
            Menu.Join(other, Menu.NewPlayer(other));
            Menu.Until(() => menu.Text("Slot2") == other, $"slot 2 of room {room + 1}");
            menu.Do("HomeTab.OnCancelClick");
        }
        Assert.DoesNotContain("Exception:", menu.Output);
    }

    [Fact]
    public void PlayAnswersOrderOrPassWithOrderUpAndGoAloneOrTeamWithTeamPlay()
    {
        // The server prints the replies it gets into its log, which .ci/run names in SERVER_LOG.
        string log = Environment.GetEnvironmentVariable("SERVER_LOG");
        Assert.True(File.Exists(log), "SERVER_LOG names the server stand-in's output");
        var menu = new Menu();
        bool connected = false;
        SocketHandler.OnConnected += () => connected = true;
        OpenRoom(menu, () => connected);
        menu.Do("MultiplayerManager.Play");

        string roomId = null;
        for (int i = 0; i < 3; i++)
        {
            string other = Menu.NewName();
            // Three strangers make four players; the room id the last join returns is kept to find
            // the server's log lines for this room.
            roomId = Menu.Join(other, Menu.NewPlayer(other))["_id"].ToString();
        }
        Match orderUp = null;
        // The captured group names the player who ordered up; the next wait needs that same player
        // to answer GoAlone with false, that is, to play with the team.
        Menu.Until(() => (orderUp = Regex.Match(File.ReadAllText(log), $"OrderUp from (\\S+): .*\"roomId\":\"{roomId}\",\"upCard\":{{\"cardSuite\"")).Success, "OrderUp");
        Menu.Until(() => File.ReadAllText(log).Contains($"GoAlone from {orderUp.Groups[1].Value}: false"), "GoAlone");
    }

    [Fact]
    public void LoadSceneReportsProgressAndTheTableDeals()
    {
        var menu = new Menu();
        var progress = new List<float>();
        menu.Get<SceneLoader>("SceneLoader").OnSceneLoadProgress += progress.Add;
        menu.Do("SceneLoader.LoadScene 1");
        // The load is not immediate: straight after the call the menu root is still current, and
        // Engine.Run(3) lets it finish.
        Assert.Equal("Menu", SceneManager.CurrentRoot.name);
        Engine.Run(3);
        Assert.Equal("Table", SceneManager.CurrentRoot.name);
        Assert.True(progress.Count > 5);
        // Progress never goes down: the reported list equals its sorted copy.
        Assert.Equal(progress.OrderBy(p => p), progress);
        Assert.InRange(progress.Last(), 0.5f, 1f);
        for (int seat = 1; seat <= 4; seat++)
            Assert.Equal(5, menu.Get<Player>($"Player{seat}").GetCards().Count(c => c != null));
    }

    [Fact]
    public void ValidateInputAppliesItsRulesInOrder()
    {
        // " ab " has four characters yet fails a minimum of 3, so the spaces are not counted.
        Assert.Equal((false, "must contain 3 or more letters"), Web.ValidateInput(" ab ", new ValidationOptions { minLength = 3 }));
        Assert.Equal((false, "must contain 3 or less letters"), Web.ValidateInput("abcd", new ValidationOptions { maxLength = 3 }));
        Assert.Equal((false, "must contain numbers"), Web.ValidateInput("Abc#", new ValidationOptions { requiresNumbers = true, requiresUppercase = true }));
        Assert.Equal((false, "must contain a capital letter"), Web.ValidateInput("abc1", new ValidationOptions { requiresUppercase = true }));
        Assert.Equal((false, "must contain a lowercase letter"), Web.ValidateInput("ABC1", new ValidationOptions { requiresLowercase = true }));
        Assert.Equal((false, "must contain special characters"), Web.ValidateInput("Abc1", new ValidationOptions { requiresSpecialChars = true }));
        // A space counts as a special character.
        Assert.Equal((true, ""), Web.ValidateInput("Ab c1", new ValidationOptions { requiresSpecialChars = true }));
        // The message lists the whole required set, although only the dot is missing from "a@b".
        Assert.Equal((false, "must contain @ ."), Web.ValidateInput("a@b", new ValidationOptions { requiredCharsList = "@.".ToCharArray() }));
        // '#' is punctuation, not a symbol; '+' is one.
        Assert.Equal((false, "must conatin a symbol"), Web.ValidateInput("a#", new ValidationOptions { requiresSymbols = true }));
        Assert.Equal((true, ""), Web.ValidateInput("a+", new ValidationOptions { requiresSymbols = true }));
    }

    /// <summary>
    /// Each row is the status and body the server answers with and the text the callback must
    /// carry: an empty body shows the HTTP status line, a body's message wins over data.msg, and
    /// data.msg is used when message is absent.
    /// </summary>
    [Theory]
    [InlineData(false, 503, "", "HTTP/1.1 503 Service Unavailable")]
    [InlineData(false, 401, "{\"message\":\"bad password\",\"data\":{\"msg\":\"other\"}}", "bad password")]
    [InlineData(false, 401, "{\"data\":{\"msg\":\"no such user\"}}", "no such user")]
    [InlineData(true, 503, "", "HTTP/1.1 503 Service Unavailable")]
    [InlineData(true, 409, "{\"message\":\"name taken\",\"data\":{\"msg\":\"other\"}}", "name taken")]
    [InlineData(true, 409, "{\"data\":{\"msg\":\"email taken\"}}", "email taken")]
    public void SignInAndRegistrationErrorsShowTheTransportErrorThenMessageThenDataMsg(bool registration, int status, string body, string shown)
    {
        // With no Menu here, the engine is reset by hand before the handler is built.
        Engine.Reset();
        using var server = new OneAnswerServer(status, body);
        var auth = new AuthHandler(server.Url);
        (bool success, string message)? answer = null;
        if (registration) auth.SendRegistration("ann", "ann@example.org", Menu.Password, (ok, message) => answer = (ok, message));
        else auth.SendLogin("ann", Menu.Password, true, (ok, message) => answer = (ok, message));
        Menu.Until(() => answer != null, "the answer");
        // Every row is a failure, so success must be false whatever the message.
        Assert.Equal((false, shown), answer.Value);
    }
}
