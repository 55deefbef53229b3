using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The table scene as the example builds it, driven by the host's commands in simulated time.
/// </summary>
public sealed class Table
{
    public readonly Host Host = new Host();
    private readonly StringWriter output = new StringWriter();

    public Table(int dealer = 0)
    {
        Console.SetOut(output);
        Engine.Reset();
        Scenes.Register();
        SceneManager.SetCurrentRoot(TableScene.Build());
        SceneKit.Set(Get<InitializeGameState>("InitializeGameState"), "overrideStarting", true);
        SceneKit.Set(Get<InitializeGameState>("InitializeGameState"), "dealer", dealer);
        Engine.Run(3);
    }

    public T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public CurrentGameData Data => Get<CurrentGameData>("GameStateManager");
    public Player Seat(int seat) => Get<Player>($"Player{seat + 1}");
    public string Output => output.ToString();

    /// <summary>Runs a command, then a few frames; returns what it printed.</summary>
    public string Do(string command, float seconds = 0.1f)
    {
        int mark = output.GetStringBuilder().Length;
        float wait = Host.Execute(command);
        Engine.Run(Math.Max(wait, seconds));
        return output.ToString().Substring(mark).Trim();
    }

    /// <summary>The answer of a getter, its last printed line.</summary>
    public string Ask(string command) => Do(command, 0).Split('\n').Last().Trim();

    public CardData Card(string name) =>
        ((System.Collections.Generic.List<CardData>)SceneKit.Get(Get<CardShuffler>("CardShuffler"), "totalCards")).First(c => c.name == name);

    /// <summary>Replaces the dealt hands and the up-card, as a stacked deck would have dealt them.</summary>
    public void Arrange(string upCard, params string[][] hands)
    {
        for (int seat = 0; seat < 4; seat++)
            for (int i = 0; i < 5; i++)
            {
                Card card = Seat(seat).GetCards()[i];
                card.SetCardData(Card(hands[seat][i]));
                card.name = hands[seat][i];
            }
        Data.GetMiddleCards()[0] = Card(upCard);
    }

    /// <summary>Throws the named card of the seat whose turn it is, through its panel button.</summary>
    public void Throw(string cardName, float seconds = 1.5f)
    {
        int seat = Get<RoundStateManager>("RoundStateManager").GetCurrentPlayer();
        int index = Seat(seat).GetCards().FindIndex(c => c != null && c.name == cardName);
        Assert.True(index >= 0, $"seat {seat} holds no {cardName}");
        Do($"GameFlowTool.ThrowPlayer{seat + 1}Card{index}", seconds);
    }
}
