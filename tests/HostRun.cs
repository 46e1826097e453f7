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
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            var host = new Host(scene);
            foreach (string line in lines) { host.Run(line); }
            return (host, output.ToString());
        }
        finally { Console.SetOut(console); }
    }

    public static string[] Walkthrough(string scene) =>
        File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "walkthroughs", scene + ".txt"));
}
