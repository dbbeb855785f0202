using System;
using System.IO;

// Writes "<exe name>.started" beside itself, holding the arguments it was given.
static class Probe
{
    static void Main(string[] args)
    {
        string exe = typeof(Probe).Assembly.Location;
        File.WriteAllText(Path.ChangeExtension(exe, ".started"), string.Join("\n", args));
    }
}
