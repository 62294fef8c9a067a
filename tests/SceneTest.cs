using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player does, runs its typed commands and keeps what it prints.
/// </summary>
public abstract class SceneTest {
    readonly StringWriter output = new StringWriter();

    protected SceneTest() {
        Console.SetOut(output);
        foreach (var axis in new[] { "Horizontal 1", "Vertical 1", "Horizontal 2", "Vertical 2" }) Input.SetAxis(axis, 0);
        Program.Start();
    }

    protected string Printed { get { return output.ToString(); } }
    protected static void Run(string line) { Program.Run(line); }
    protected static void Frames(int count) { Program.Run("frames " + count); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
}

/// <summary>
/// Starts the match from the title, as a click on Play does.
/// </summary>
public abstract class MatchTest : SceneTest {
    protected MatchTest() {
        Run("mouse up Play");
        Frames(2);
    }

    protected static PlayerTurn Turn { get { return Find("Gameplay").GetComponent<PlayerTurn>(); } }
    protected static GameMode Mode { get { return Find("Gameplay").GetComponent<GameMode>(); } }
    protected static GameObject Ball(int player) { return Turn.players[player]; }
    protected static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }
}
