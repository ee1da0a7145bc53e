// The tests' one helper: a fresh start of the game through the host, with a PlayerPrefs file of its own,
// a fixed Random seed and a fixed culture, catching every printed line. The game's state is static, so
// all tests run in one collection, one at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    /// <summary>
    /// A new GUID for each Game, so no two instances ever share a save file.
    /// </summary>
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "cartoonwood-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    public readonly List<string> Printed = new List<string>();
    readonly int seed;

    public Game(string scene = "Splash", int seed = 1)
    {
        this.seed = seed;
        Restart(scene);
    }

    // As the game would start again on the same device: statics anew, the same PlayerPrefs file.
    public void Restart(string scene = "Splash")
    {
        // Both the current and the default thread culture are set, so labels such as "5,010" come
        // out the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Start(Prefs, seed, Printed.Add, scene);
    }

    // Runs host commands (one a line, as typed on stdin) and returns the lines they printed.
    public List<string> Run(params string[] commands)
    {
        // Lines from before the call are left out of what is returned.
        int from = Printed.Count;
        foreach (var c in commands)
            foreach (var line in c.Split('\n'))
                if (!Engine.QuitRequested) Host.Execute(line);
        return Printed.GetRange(from, Printed.Count - from);
    }

    // A story's two steps read to its end.
    public const string ReadStory = "tap TalkingWindow Next\ntap TalkingWindow Next";

    // The main scene's opening: the banner closed, the first cartoonist's story read and the first series named.
    public void Named()
    {
        Run("wait 0.5", "tap MainPublisher CloseBanner", ReadStory, "type default_name Saga", "tap MainPublisher Name_Accept");
    }

    // The first cartoonist's episode ends on the next frame: gold and likes paid, HonorCheck run.
    public void Episode()
    {
        var first = MainPublisher.me.cartoonists[0];
        first.time_now = first.time_max;
        Run("wait");
    }

    public void Dispose()
    {
        // Output printed after disposal goes nowhere instead of into this instance's list.
        Engine.Print = s => { };
        File.Delete(Prefs);
        // The snapshots folder beside the save file exists only sometimes, so its removal is
        // checked first.
        if (Directory.Exists(Prefs + ".snapshots")) Directory.Delete(Prefs + ".snapshots", true);
    }
}
