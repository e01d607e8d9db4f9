using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays commands through the example's host, as `dotnet run --project example` does.
static class Play
{
    static Play() => Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "slide-tests-prefs.txt"));

    // From the main menu, with ads on; returns what the game printed.
    public static string Menu(params string[] commands)
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        return Run(true, commands);
    }

    // Into the slide at the level (0: endless mode), past the loading screen.
    public static string Slide(int level, params string[] commands)
    {
        if (level > 1) PlayerPrefs.SetInt("Level" + level, 1);
        var start = level == 0 ? new[] { "click MainMenu.EndlessMode" }
            : new[] { "click MainMenu.LevelsMode", "click MainMenu.Level" + level, "click MainMenu.FinalPlay" };
        return Menu(start.Concat(new[] { "wait 5.07" }).Concat(commands).ToArray());
    }

    // Goes on in the scene that is loaded.
    public static string Then(params string[] commands) => Run(false, commands);

    static string Run(bool start, string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            if (start) Host.Start();
            foreach (var c in commands) Host.Run(c);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static GameObject[] All(string name) => UnityEngine.SceneManagement.SceneManager.sceneObjects.Where(o => o.name == name).ToArray();
    public static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();
}
