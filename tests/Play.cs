using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with a PlayerPrefs file of its own and fails if a script threw: the engine
/// logs a script's exception and goes on, as Unity does.
/// </summary>
public abstract class Play : IDisposable
{
    static bool registered;
    readonly TextWriter error = Console.Error;
    protected readonly StringWriter Errors = new StringWriter();
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter output = Console.Out;

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
        Console.SetError(Errors);
        Console.SetOut(Output);
        if (!registered) Scenes.Register();
        registered = true;
    }

    public void Dispose()
    {
        Console.SetError(error);
        Console.SetOut(output);
        File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));
        Assert.Equal("", Errors.ToString());
    }

    /// <summary>Loads a scene as Application.LoadLevel does.</summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    protected static codeOnetPikachu Game { get { return (codeOnetPikachu)Scenes.Script; } }

    /// <summary>
    /// Opens the game scene on a saved game (the resume path of codeOnetPikachu.Start). The board's
    /// rows are given top first, split by '/', with '.' for an empty cell.
    /// </summary>
    protected static codeOnetPikachu Resume(int mode, string board, int level = 3, int finds = 3, int swaps = 5, int score = 0, float time = 0, int totaltime = 200)
    {
        string[] rows = board.Split('/').Reverse().ToArray();
        string[][] cells = rows.Select(r => r.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(c => c == "." ? "-1" : c).ToArray()).ToArray();
        PlayerPrefs.SetInt("lvlCur", 100);
        PlayerPrefs.SetInt("lvlcurr", level);
        PlayerPrefs.SetInt("gocontiniu", -1);
        PlayerPrefs.SetInt("intOld[0]", score);
        PlayerPrefs.SetInt("intOld[1]", cells.Length);
        PlayerPrefs.SetInt("intOld[2]", cells[0].Length);
        PlayerPrefs.SetInt("intOld[5]", finds);
        PlayerPrefs.SetInt("intOld[6]", swaps);
        PlayerPrefs.SetInt("intOld[8]", totaltime);
        PlayerPrefs.SetInt("intOld[9]", mode);
        PlayerPrefs.SetFloat("timing", time);
        PlayerPrefs.SetString("DataMapOld", string.Join(" ", cells.SelectMany(r => r)) + " ");
        Load(Scenes.Game);
        return Game;
    }

    /// <summary>The board on screen as Resume takes it: rows top first, '*' where a pulse runs.</summary>
    protected static string Board()
    {
        return string.Join("/", Host.Board().Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(line => string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries))));
    }

    /// <summary>A full board of rows x cols tiles, of this many kinds, each kind an even number of times.</summary>
    protected static void AssertFullBoardOfPairs(int rows, int cols, int kinds)
    {
        string[][] cells = Board().Split('/').Select(r => r.Split(' ')).ToArray();
        Assert.Equal(rows, cells.Length);
        Assert.All(cells, r => Assert.Equal(cols, r.Length));
        var groups = cells.SelectMany(r => r).GroupBy(c => c).ToArray();
        Assert.Equal(kinds, groups.Length);
        Assert.All(groups, k => Assert.Equal(0, k.Count() % 2));
    }

    protected static string Label(string name)
    {
        return Scenes.Root.GetComponentsInChildren<UILabel>().Single(l => l.name == name).text;
    }

    protected static bool Open(string window)
    {
        return Scenes.Windows.Any(w => w.name == window && w.activeInHierarchy);
    }
}
