using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Example;
using Models;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menu scene as the example builds it, with its own PlayerPrefs file, against the server
/// stand-in that .ci/run starts (localhost, port PORT or 3001). The server answers in real time, so
/// waits on it step frames until a condition holds.
/// </summary>
public sealed class Menu
{
    public const string Password = "Secret#123";
    public static readonly string Port = Environment.GetEnvironmentVariable("PORT") ?? "3001";
    public static readonly string ServerUrl = $"http://localhost:{Port}/v1/";

    public readonly Host Host = new Host();
    public readonly string Prefs;
    private readonly StringWriter output = new StringWriter();

    /// <summary>A fresh start of the menu (a restart when given the prefs file of an earlier one), past the splash.</summary>
    public Menu(string prefs = null)
    {
        Console.SetOut(output);
        // What a new process would have: no socket, no subscribers left from earlier scenes.
        MultiplayerManager.socketHandler?.Disconnect();
        MultiplayerManager.socketHandler = null;
        MultiplayerManager.OnRoomJoined = null;
        MultiplayerManager.OnRoomUpdate = null;
        SocketHandler.OnConnected = null;
        SocketHandler.OnDisconnected = null;
        PlayerPrefs.FilePath = Prefs = prefs ?? Path.Combine(Path.GetTempPath(), $"menu-prefs-{Guid.NewGuid():N}.json");
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(Prefs);
        Engine.Reset();
        Scenes.Register();
        SceneManager.SetCurrentRoot(MenuScene.Build());
        Get<MultiplayerManager>("MultiplayerManager").serverUrl = ServerUrl;
        Get<MultiplayerManager>("MultiplayerManager").socketUrl = $"ws://localhost:{Port}";
        Engine.Run(3.5f);
    }

    public T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public bool Shown(string name) => Host.Find(name).activeSelf;
    public string Text(string name) => Host.Find(name).GetComponentInChildren<TMP_Text>(true).text;
    public string Output => output.ToString();

    public void Do(string command)
    {
        Engine.Run(Math.Max(Host.Execute(command), 0.1f));
    }

    /// <summary>Steps frames until the condition holds, failing after ten seconds of real time.</summary>
    public static void Until(Func<bool> condition, string what = "the condition")
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), $"timed out waiting for {what}");
            Engine.Step(1f / 60f);
            Thread.Sleep(2);
        }
    }

    /// <summary>Steps frames for that much real time.</summary>
    public static void Pause(double seconds)
    {
        var clock = Stopwatch.StartNew();
        Until(() => clock.Elapsed.TotalSeconds >= seconds);
    }

    public static string NewName() => "u" + Guid.NewGuid().ToString("N").Substring(0, 10);

    public static WebResponse Post(string path, object body, string token = null)
    {
        Task<WebResponse> post = Web.PostAsync(ServerUrl + path, body, null, token);
        Until(() => post.IsCompleted, path);
        return post.Result;
    }

    /// <summary>A player who signs up and in on the server, not through this menu; returns the access token.</summary>
    public static string NewPlayer(string name)
    {
        Post("user/register-user", new UserRegister { userName = name, email = name + "@example.org", password = Password });
        return JObject.Parse(Post("user/login", new UserLogin(name, Password)).Content)["data"]["data"]["sessionJwt"].ToString();
    }

    /// <summary>Another player joins a room; returns the room.</summary>
    public static JToken Join(string name, string token) =>
        JObject.Parse(Post("playing-room/create-update", new User { userName = name }, token).Content)["data"]["data"];

    /// <summary>Fills the room that has a free seat, if any, so that the next player opens a room.</summary>
    public static void FillOpenRoom()
    {
        string filler = NewName(), token = NewPlayer(filler);
        while (Join(filler, token)["players"].Count() < 4) { }
    }

    /// <summary>Signs a new player in through the login form with remember me; returns the name.</summary>
    public string SignIn()
    {
        string name = NewName();
        NewPlayer(name);
        Do("SignInSignUpTab.InvokeOnLoginClick");
        Do($"type LoginEmail {name}@example.org");
        Do($"type LoginPassword {Password}");
        Do("toggle RememberMe on");
        Do("LoginTab.OnSend");
        Until(() => Shown("Home"), "home");
        return name;
    }
}

/// <summary>An HTTP server on a free local port that answers every request with one status and body.</summary>
public sealed class OneAnswerServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly string Url;

    public OneAnswerServer(int status, string body)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://localhost:{port}/v1/";
        listener.Prefixes.Add($"http://localhost:{port}/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                context.Response.StatusCode = status;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        });
    }

    public void Dispose() => listener.Close();
}
