/*
 * Drives the game scene from a text script on standard input, stepping the engine one frame at a
 * time and printing game state. Main loads the scene once, and each input line then becomes a
 * command: frames, tap, hold, key or click. Every step goes through Frames, which reloads the
 * scene when the tutorial asks and then calls Report. Report writes a line on each state change
 * and a summary once per simulated second.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game scene frame by frame with commands read from standard input (see README.md).
/// </summary>
public static class Program
{
    /// <summary>
    /// Time is counted in frames, not measured: for example, frame 90 prints as 1.50s.
    /// </summary>
    private const int FramesPerSecond = 60;

    private static GameScene _scene;
    private static string _lastState;
    private static int _frame;

    public static void Main(string[] args)
    {
        // The argument after --prefs is the preferences file path; a trailing --prefs with nothing
        // after it is ignored.
        var prefs = Array.IndexOf(args, "--prefs");
        if (prefs >= 0 && prefs + 1 < args.Length)
        {
            EngineHost.UsePrefsFile(args[prefs + 1]);
        }

        GameScene.SetUpPhysics();
        _scene = new GameScene();
        // The scene is loaded before any input is read, and the Report after it prints frame 0.
        _scene.Load();
        Report();

        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            // Spaces and tabs both separate arguments, and repeated separators give no empty
            // arguments.
            Run(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        EngineHost.Quit();
    }

    private static void Run(string[] command)
    {
        // Blank lines and lines whose first word starts with # are skipped.
        if (command.Length == 0 || command[0].StartsWith("#"))
        {
            return;
        }

        // Arguments are not checked: a missing argument or one that fails to parse throws out of
        // Run and ends the program.
        switch (command[0])
        {
            case "frames":
                Frames(int.Parse(command[1]));
                break;
            case "tap":
            case "hold":
                var position = new Vector2(Number(command[1]), Number(command[2]));
                var finger = EngineHost.BeginTouch(position);
                // A tap holds for one frame, and a hold for at least one frame (hold 5 5 0 still
                // holds one). The release then gets its own frame, so a tap takes two frames in
                // all.
                Frames(command[0] == "hold" ? Math.Max(1, int.Parse(command[3])) : 1);
                EngineHost.EndTouch(finger);
                Frames(1);
                break;
            case "key":
                // Key names parse as Unity KeyCode names, ignoring case.
                EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), command[1], true));
                Frames(1);
                break;
            case "click":
                // First throws when no boost button's type name matches the argument, ignoring
                // case.
                var button = _scene.BoostButtons.First(b =>
                    string.Equals(b.Type.ToString(), command[1], StringComparison.OrdinalIgnoreCase));
                button.GetComponent<Core.UI.AeroButton>().Press();
                Frames(1);
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", command));
                break;
        }
    }

    private static float Number(string text)
    {
        // Invariant culture, so "1.5" parses the same under any machine locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            EngineHost.Step();
            _frame++;
            // Checked after each step, so a reload happens mid-command and any remaining frames
            // run on the new scene.
            if (_scene.ReloadRequested)
            {
                Console.WriteLine("scene loaded again");
                _scene.Load();
            }

            Report();
        }
    }

    private static void Report()
    {
        // Read on each call because Load replaces Contexts.sharedInstance.
        var contexts = Contexts.sharedInstance;
        var state = contexts.state.hasState ? contexts.state.state.GameState.ToString() : "none";
        // _lastState starts null, so the first call always prints the state line.
        if (state != _lastState)
        {
            _lastState = state;
            Console.WriteLine("[{0:0.00}s] state {1}", _frame / (float)FramesPerSecond, state);
        }

        // The summary line prints only on whole seconds: frames 0, 60, 120 and so on.
        if (_frame % FramesPerSecond != 0)
        {
            return;
        }

        var game = contexts.game;
        var player = game.playerEntity;
        var storage = _scene.ItemStorage;
        // The score column shows TimeSinceMatchStarted, or 0 while no time entity exists. Health
        // shows "-" unless a player with health exists.
        Console.WriteLine(
            "[{0:0.00}s] {1} score {2} health {3} enemies {4} bullets {5} pickups {6} coins {7} boosts shield {8} bullet {9} lightning {10}",
            _frame / (float)FramesPerSecond, state,
            contexts.time.hasTime ? contexts.time.time.TimeSinceMatchStarted : 0,
            player != null && player.hasHealth ? player.health.value.ToString(CultureInfo.InvariantCulture) : "-",
            game.GetGroup(GameMatcher.Enemy).count,
            game.GetGroup(GameMatcher.Bullet).count,
            game.GetGroup(GameMatcher.Pickup).count,
            _scene.CoinCount.GetValue(),
            storage.GetItemCount("shield-boost"), storage.GetItemCount("bullet-boost"), storage.GetItemCount("lightning-boost"));
    }
}
