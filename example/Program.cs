/*
 * Runs the game as a console program. Start registers the two scene builders as levels 0 and 1 and
 * loads level 0, then Main feeds each input line to Run until input ends. Run turns a line into
 * one command: set an axis, queue a button press, send a mouse message to an object found by name,
 * step frames, or print the active objects. Any line it cannot parse prints the command list
 * instead.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the two scenes, loads the title and runs the typed commands.
/// </summary>
public static class Program {
    const string Commands = "commands:\n  axis VALUE NAME\n  press NAME\n  mouse enter|down|up|exit OBJECT\n  frames N\n  show";

    public static void Main() {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start() {
        Engine.levels[0] = TitleScene.Build;
        Engine.levels[1] = GameScene.Build;
        Engine.Load(0);
    }

    public static void Run(string line) {
        // The split stops at three words, so the last word keeps its spaces: "mouse down Title
        // Ball" targets the object named Title Ball.
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        var verb = words.Length > 0 ? words[0] : "";
        var rest = line.Trim().Substring(verb.Length).Trim();
        if (verb == "axis" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            Input.SetAxis(words[2], value);
        else if (verb == "press" && rest != "")
            Input.Press(rest);
        else if (verb == "mouse" && words.Length == 3 && "enter down up exit".Split(' ').Contains(words[1]) && GameObject.Find(words[2]))
            GameObject.Find(words[2]).SendMessage("OnMouse" + char.ToUpper(words[1][0]) + words[1].Substring(1));
        else if (verb == "frames" && int.TryParse(rest, out var count))
            for (var i = 0; i < count; i++) Engine.Frame();
        else if (verb == "show")
            Show();
        else
            Console.WriteLine(Commands);
    }

    static void Show() {
        foreach (var o in Engine.Objects) {
            Engine.Print("  " + o.name + " [" + o.tag + "] at " + o.transform.position + " scale " + o.transform.localScale);
            var text = o.GetComponent<GUIText>();
            if (text && text.text != "") Engine.Print("    \"" + text.text.Replace("\n", "\\n") + "\" " + text.material.color);
        }
    }
}
