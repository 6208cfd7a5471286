/*
 * Plays a hidden-object level. The constructor opens scene "1" before every test. Tests tap
 * objects by name or at a world point, then read state straight off the MainScript component: its
 * object list, the names still to find, the panel entries and the hint counter. They cover what a
 * find does, how the five-name list refills and when the level completes, the countdown and its
 * failure, the hint budget, and which scene each dialog button or Escape loads.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    public LevelTests() => Open("1");

    /// <summary>
    /// Looked up again on every access, so it follows whichever scene Open loaded last.
    /// </summary>
    static MainScript Level => Find("MainScript").GetComponent<MainScript>();

    void FindAll(int from, int to)
    {
        // Both ends are inclusive, with one Run per tap; FindAll(6, 10) taps five objects.
        for (int i = from; i <= to; i++) Run("tap obj" + i);
    }

    [Fact]
    public void AFindHidesTheObjectPlaysTheParticleThereAndDimsItsEntry()
    {
        Assert.Contains("sound FindObject3", Run("tap obj2"));
        Assert.False(Level.ListOfObject[1].activeSelf);
        var particle = Find("ParticleComplite");
        // The completion particle is moved to the found object, and obj2 sits at (-3, 2), the same
        // point the hint test marks for obj2.
        Assert.Equal(new Vector3(-3, 2, -1), particle.transform.position);
        Assert.True(particle.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0.5f, Level.panelObjects[1].GetComponent<Renderer>().material.color.a);
        Assert.Equal(1, Level.panelObjects[0].GetComponent<Renderer>().material.color.a);
        // A tap at world point (0, 3.5) logs a vibrate, while a Hint tap neither vibrates nor
        // replays the find sound.
        Assert.Contains("vibrate", Run("tap 0 3.5"));
        var other = Run("tap Hint");
        Assert.DoesNotContain("vibrate", other);
        Assert.DoesNotContain("FindObject3", other);
    }

    [Fact]
    public void TheFifthFindRefillsTheListAndTheTenthCompletesTheLevel()
    {
        FindAll(1, 4);
        // After four finds the first slot still reads obj1, so found names stay listed until the
        // fifth find replaces all five slots with obj6 to obj10.
        Assert.Equal("obj1", Level.ObjectToFind[0]);
        FindAll(5, 5);
        Assert.Equal(new[] { "obj6", "obj7", "obj8", "obj9", "obj10" }, Level.ObjectToFind);
        FindAll(6, 10);
        // The completion dialog appears between 0.4 s and 0.5 s after the tenth find, and the
        // timer text no longer changes once it is shown.
        Run("wait 0.4");
        Assert.Null(Find("LevelCompliteDialog"));
        Run("wait 0.1");
        Assert.NotNull(Find("LevelCompliteDialog"));
        var time = Find("Timernew").GetComponent<TextMesh>().text;
        Run("wait 3");
        Assert.Equal(time, Find("Timernew").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void TheTimerCountsFrom122TurnsRedAndPulsesAt5AndFailsAt0()
    {
        var timer = Find("Timernew").GetComponent<TextMesh>();
        Assert.Equal("Time : 122", timer.text);
        // The display falls only from 122 to 6 over 139 s of waiting, so these waits pin the exact
        // timing. The text turns red at 5, pulses below scale 1 within 0.3 s, and the fail dialog
        // appears only at 0, after which taps stop vibrating.
        Run("wait 139");
        Assert.Equal("Time : 6", timer.text);
        Assert.Equal(Color.white, timer.color);
        Run("wait 1");
        Assert.Equal("Time : 5", timer.text);
        Assert.Equal(Color.red, timer.color);
        Run("wait 0.3");
        Assert.True(timer.transform.localScale.x < 1);
        Assert.Null(Find("LevelFaileDialog"));
        Run("wait 6");
        Assert.Equal("Time : 0", timer.text);
        Assert.NotNull(Find("LevelFaileDialog"));
        Assert.DoesNotContain("vibrate", Run("tap 0 3.5"));
    }

    [Fact]
    public void TwoHintsPointAtTheFirstObjectNotFoundThenNone()
    {
        // The first hint, after obj1 is found, marks obj2 at (-3, 2, -1) and leaves the counter at
        // 1. The second marks obj3 at (0, 2, -1). A third is silent, leaves the marker in place
        // and shows 0.
        Run("tap obj1");
        Assert.Contains("sound FindObject1", Run("tap Hint"));
        Assert.Equal(new Vector3(-3, 2, -1), Find("HintPArticle").transform.position);
        Assert.Equal("1", Level.HintText.text);
        Run("tap obj2", "tap Hint");
        Assert.Equal(new Vector3(0, 2, -1), Find("HintPArticle").transform.position);
        Run("tap obj4");
        Assert.DoesNotContain("sound", Run("tap Hint"));
        Assert.Equal(new Vector3(0, 2, -1), Find("HintPArticle").transform.position);
        Assert.Equal("0", Level.HintText.text);
    }

    [Fact]
    public void DialogButtonsLoadTheirScenesAfterAnAdAndAClick()
    {
        // Each pass needs all ten finds plus half a second for the dialog. Retry goes through the
        // ad-and-click path at volume 0.35, Level returns to the picker, Next loads "2", and
        // Escape on scene "3" goes straight to the picker.
        FindAll(1, 10);
        Run("wait 0.5");
        AssertLoadsAfterAdAndClick("tap Retry", "sound buttonClick3 volume 0.35", "1");
        Run("wait 0.02");
        FindAll(1, 10);
        Assert.Contains("scene loaded: LevelScreen2", Run("wait 0.5", "tap Level", "wait 0.5"));
        Open("1");
        FindAll(1, 10);
        Assert.Contains("scene loaded: 2", Run("wait 0.5", "tap Next", "wait 0.5"));
        Open("3");
        Assert.Contains("scene loaded: LevelScreen2", Run("key Escape"));
    }

    [Fact]
    public void ShareFromADialogShowsTheStoreLink()
    {
        // 147 s of waiting runs the timer past zero, so the Share tapped here is the one on the
        // failure dialog.
        Run("wait 147");
        var shared = Run("tap Share");
        Assert.Contains("share sheet", shared);
        Assert.Contains("https://play.google.com/store/apps/details?id=com.elvevia.criminalinvestigationagent", shared);
        Assert.Contains("sound buttonClick2", shared);
    }
}
