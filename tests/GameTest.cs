using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game at the main menu, as the start does, and reads what it prints.</summary>
public abstract class GameTest
{
    readonly StringWriter screen = new StringWriter();

    protected GameTest()
    {
        Engine.Out = screen;
        Program.Start();
    }

    /// <summary>The lines printed since the last call.</summary>
    protected string[] Screen()
    {
        var lines = screen.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
        screen.GetStringBuilder().Clear();
        return lines;
    }

    /// <summary>Runs the commands and returns the lines that they printed.</summary>
    protected string[] Do(params string[] commands)
    {
        Screen();
        foreach (var c in commands) Program.Command(c);
        return Screen();
    }
}
