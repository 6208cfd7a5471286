using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program as the host does and types its commands.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        LevelScreenScript1.LastLevel = 0;
        Engine.Out = output;
        Game.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Game.Run(command);
        return output.ToString();
    }

    /// <summary>Loads the scene as the scripts do and runs its first frame.</summary>
    protected void Open(string scene)
    {
        Application.LoadLevel(scene);
        Run("wait 0.04");
    }

    /// <summary>The tap asks for an ad and plays the click at once, and the scene loads 0.5 s later.</summary>
    protected void AssertLoadsAfterAdAndClick(string tap, string click, string scene)
    {
        var tapped = Run(tap, "wait 0.45");
        Assert.Contains("ad: interstitial", tapped);
        Assert.Contains(click, tapped);
        Assert.DoesNotContain("scene loaded", tapped);
        Assert.Contains("scene loaded: " + scene, Run("wait 0.05"));
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
}
