/*
 * Exercises the home screen through the shared test harness. Each test feeds scripted taps, key
 * presses and waits to Run, which returns the log text those steps produced, and then checks that
 * text or scene objects found by name. State carries over between Run calls within a test, which
 * is what lets the sound-toggle and double-Escape tests work. The last two tests sample button
 * scale and colour over time instead of checking the log.
 */
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void PlayAsksForAnAdClicksAndOpensThePickerHalfASecondLater() =>
        AssertLoadsAfterAdAndClick("tap Play", "sound buttonClick3 volume 1", "LevelScreen2");

    [Fact]
    public void ShareOpensTheShareSheetWithTheStoreLink()
    {
        var shared = Run("tap Share");
        Assert.Contains("share sheet \"Share it With Your Frinds\"", shared);
        Assert.Contains("details?id=com.elvevia.criminalinvestigationagent", shared);
        Assert.Contains("sound buttonClick2", shared);
    }

    [Fact]
    public void SoundTurnsAllSoundOffAndOnAgain()
    {
        // The first Sound tap still logs its own click, so sound is cut only after that click
        // plays; the next taps log no "sound " line at all.
        Assert.Contains("sound buttonClick2", Run("tap Sound"));
        Assert.DoesNotContain("sound ", Run("tap Share", "tap Play"));
        // Turning sound back on is itself silent, and the Share tap afterwards logs its click
        // again.
        Assert.DoesNotContain("sound ", Run("tap Sound"));
        Assert.Contains("sound buttonClick2", Run("tap Share"));
    }

    [Fact]
    public void RateUsShowsTheRateDialogWithTheMarketLink()
    {
        var rated = Run("tap RateUs");
        Assert.Contains("rate dialog \"Rate Us\"", rated);
        Assert.Contains("[Rate: market://details?id=com.elvevia.criminalinvestigationagent]", rated);
        Assert.Contains("sound buttonClick2", rated);
    }

    [Fact]
    public void RateAndMoreGamesOpenTheirPages()
    {
        Assert.Contains("open url https://play.google.com/store/apps/details?id=com.elvevia.criminalinvestigationagent", Run("tap Rate"));
        Assert.Contains("open url https://play.google.com/store/apps/developer?id=ElveVia", Run("tap MoreGames"));
    }

    [Fact]
    public void EscapeQuitsOnTheSecondPress()
    {
        // One press followed by a second of waiting does not quit; the next press does, even after
        // that gap, and it also sets the engine's quit flag.
        Assert.DoesNotContain("application quit", Run("key Escape", "wait 1"));
        Assert.Contains("application quit", Run("key Escape"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void APunchedButtonReturnsToItsScale()
    {
        string[] buttons = { "Play", "Share", "Sound", "RateUs" };
        var punched = false;
        // Polls in 0.02 s steps for at most 130 frames (about 2.6 s) until any of the four buttons
        // leaves its resting x scale of 2. One second later, every button must be back at exactly
        // (2, 1, 1).
        for (int frame = 0; frame < 130 && !punched; frame++)
        {
            Run("wait 0.02");
            punched = System.Array.Exists(buttons, b => Find(b).transform.localScale.x != 2);
        }
        Assert.True(punched);
        Run("wait 1");
        foreach (var button in buttons)
            Assert.Equal(new Vector3(2, 1, 1), Find(button).transform.localScale);
    }

    [Fact]
    public void MoreGamesCyclesGreenYellowCyan()
    {
        var moreGames = Find("MoreGames").GetComponent<SpriteRenderer>();
        // Samples are taken at about 0.02 s, 1.02 s, 2.02 s and 3.02 s, so the colour steps
        // through three states roughly once a second and wraps back to green.
        Run("wait 0.02");
        Assert.Equal(Color.green, moreGames.color);
        Run("wait 1");
        Assert.Equal(Color.yellow, moreGames.color);
        Run("wait 1");
        Assert.Equal(Color.cyan, moreGames.color);
        Run("wait 1");
        Assert.Equal(Color.green, moreGames.color);
    }
}
