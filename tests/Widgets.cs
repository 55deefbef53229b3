using System;
using System.Collections.Generic;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The widgets scene as the example builds it, driven by the host's commands in simulated time.
/// </summary>
public sealed class Widgets
{
    public readonly Host Host = new Host();
    private readonly StringWriter output = new StringWriter();

    public Widgets()
    {
        Console.SetOut(output);
        Engine.Reset();
        Scenes.Register();
        SceneManager.SetCurrentRoot(Scenes.Build("widgets"));
        Engine.Run(0.1f);
    }

    public T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public string Output => output.ToString();
    public RectTransform Rect(string name) => (RectTransform)Host.Find(name).transform;
    public List<string> Logs => (List<string>)SceneKit.Get(Get<DummyTextLogger>("DummyTextLogger"), "logs");

    /// <summary>Runs a command, then lets the given time pass (the looks' tweens take 0.15 s).</summary>
    public void Do(string command, float seconds = 0.5f) => Engine.Run(Math.Max(Host.Execute(command), seconds));

    /// <summary>A drag across the scroll view, from x to x at the view's height, then time to snap.</summary>
    public void Drag(float from, float to)
    {
        Do($"mouse {from} 140", 0);
        Do("press", 0);
        Do($"mouse {to} 140", 0);
        Do("release", 2);
    }
}
