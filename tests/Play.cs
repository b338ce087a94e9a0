using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game as the start builds it, with prefs of its own, and reads the ads'
// lines from the console.
public abstract class Play : IDisposable
{
    protected readonly string Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Console.SetOut(printed);
        Game.Launch(Prefs, 7);
    }

    protected int Printed(string line) => Regex.Matches(printed.ToString(), Regex.Escape(line)).Count;

    // Runs the commands and returns the last screen.
    protected static string Do(params string[] commands)
    {
        string screen = null;
        foreach (var command in commands) screen = Game.Run(command);
        return screen;
    }

    // Plays on, untouched, to the frame of the next crash, and returns that screen.
    protected static string Crash()
    {
        for (int i = 0; i < 3600 && !Game.Screen().Contains("GAME OVER"); i++) Engine.Frame();
        return Game.Screen();
    }

    protected static float RunnerY(string screen) =>
        float.Parse(Regex.Match(screen, @"runner x \S+ y (\S+)").Groups[1].Value, CultureInfo.InvariantCulture);

    protected static T Runner<T>() => GameObject.FindWithTag("Player").GetComponent<T>();

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(Prefs);
    }
}
