using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a scene in the example host with the given commands and keeps what it printed.
/// </summary>
public static class HostRun
{
    public static (Host host, string output) Play(string scene, params string[] lines)
    {
        Host host = null;
        string output = Capture(() =>
        {
            host = new Host(scene);
            foreach (string line in lines) { host.Run(line); }
        });
        return (host, output);
    }

    /// <summary>
    /// What the host printed while action ran.
    /// </summary>
    public static string Capture(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string[] Walkthrough(string scene) =>
        File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "walkthroughs", scene + ".txt"));
}
