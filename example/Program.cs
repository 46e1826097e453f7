// dotnet run --project example -- <scene> [offline]: builds the scene, runs its Start, then one command a line from standard input.
using System;
using System.Linq;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || !Host.SceneNames.Contains(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- <" + string.Join("|", Host.SceneNames) + "> [offline]");
            return 2;
        }
        var host = new Host(args[0], args.Length > 1 && args[1] == "offline");
        string line;
        while ((line = Console.ReadLine()) != null) { host.Run(line); }
        return 0;
    }
}
