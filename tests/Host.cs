/*
 * Runs the host as its own dotnet process for each test. Each run writes a command script to the
 * host's standard input and a prefs file into a directory, then keeps the whole output and that
 * directory for later checks. EngineTest instead resets the static engine for in-process calls and
 * captures what they print. Parallel test runs are turned off because Console.Out and that engine
 * are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the host in its own process: flags and commands in, output and prefs out.</summary>
public class HostRun
{
    public const string ToMenu = "click Continue\nclick 5 5\nframes 30\nwait 3\n";
    public static readonly string MenuPrefs = Int("DontShowOptions", 0);

    public string Output;
    public string Dir;

    public static string Int(string key, int value)
    {
        return "int\t" + key + "\t" + value + "\n";
    }

    public static HostRun Start(string commands, string prefs = "", string dir = null, params string[] flags)
    {
        HostRun run = new HostRun { Dir = dir ?? Directory.CreateTempSubdirectory("host").FullName };
        string prefsFile = Path.Combine(run.Dir, "prefs.txt");
        // An existing prefs file is kept when no prefs are given, so passing an earlier run's Dir
        // with empty prefs continues from that run's saved state.
        if (!File.Exists(prefsFile) || prefs != "") File.WriteAllText(prefsFile, prefs);
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "host.dll"), "--prefs", prefsFile, "--seed", "1" }.Concat(flags)) start.ArgumentList.Add(a);
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(commands);
            p.StandardInput.Close();
            // The output is read to the end before waiting, so a full pipe cannot block the host;
            // closing the input first lets the host see where the script ends.
            run.Output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000), "host did not end");
        }
        return run;
    }

    public string Prefs
    {
        get { return File.ReadAllText(Path.Combine(Dir, "prefs.txt")); }
    }

    /// <summary>What the n-th command starting with the given text printed (0 is the first).</summary>
    public string After(string command, int n = 0)
    {
        // Each line starting with "> " begins a new part, holding that echoed command and what it
        // printed; ElementAt throws when fewer than n + 1 parts start with the command.
        string[] parts = Regex.Split(Output, "^> ", RegexOptions.Multiline);
        return parts.Where(p => p.StartsWith(command)).ElementAt(n);
    }
}

/// <summary>Direct calls run with the engine reset: no objects, prefs, time or input.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        // xUnit builds a new instance for each test, so every test starts from a freshly reset
        // engine.
        Engine.Reset();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter capture = new StringWriter();
        Console.SetOut(capture);
        try
        {
            action();
        }
        finally
        {
            // This runs in finally, so a throwing action still leaves Console.Out as it was.
            Console.SetOut(old);
        }
        return capture.ToString();
    }
}
