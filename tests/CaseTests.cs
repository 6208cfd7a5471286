/*
 * Plays level "2" through typed commands. Each test opens the scene fresh; Choose slides the main
 * button in, opens the panel and picks a box, and the tests then check the placed evidence, the
 * win and fail panels and their buttons. Checks come after waits long enough for the moves they
 * depend on.
 */
using UnityEngine;
using Xunit;

public class CaseTests : GameTest
{
    /// <summary>
    /// The base constructor starts a fresh game first, then level "2" is opened.
    /// </summary>
    public CaseTests() => Open("2");

    static float X(string name) => Find(name).transform.position.x;
    static bool ColliderOn(string name) => Find(name).GetComponent<Collider>().enabled;

    /// <summary>
    /// The waits match the first test's checks: the button is in place after 0.3 s, the boxes after
    /// 0.6 s; 2.5 s lets the answer finish.
    /// </summary>
    void Choose(string box) => Run("wait 0.3", "tap MainButton", "wait 0.6", "tap " + box, "wait 2.5");

    [Fact]
    public void TheMainButtonSlidesInAndOpensThePanelWithTheBoxes()
    {
        Run("wait 0.3");
        Assert.Equal(0, X("MainButton"));
        Run("tap MainButton");
        Assert.Null(Find("MainButton"));
        Assert.NotNull(Find("Panel"));
        Assert.False(ColliderOn("Box1"));
        Run("wait 0.6");
        Assert.Equal(-2.5f, X("Box1"));
        Assert.Equal(2.5f, X("Box2"));
        Assert.True(ColliderOn("Box1") && ColliderOn("Box2"));
    }

    [Fact]
    public void TheRightBoxSetsTheEvidenceOut()
    {
        Choose("Box1");
        Assert.Equal("Right", Find("Script1").GetComponent<Script1>().TextAnswer.text);
        Assert.Null(Find("TextAnswer"));
        Assert.Null(Find("Box2"));
        Assert.NotNull(Find("blankObject"));
        Assert.Equal(new Vector3(-6, -4, 0), Find("pepar_1").transform.position);
        Assert.True(ColliderOn("pepar_5"));
        // Once answered, tapping Box1 again must make no sound.
        Assert.DoesNotContain("sound", Run("tap Box1"));
    }

    [Fact]
    public void TheWrongBoxEndsInTheCaseFailPanel()
    {
        Choose("Box2");
        Assert.Equal(-14, X("Box1"));
        Assert.Equal(14, X("Box2"));
        Assert.Equal(Vector3.one, Find("caseFailParent").transform.localScale);
        Assert.Equal("Wrong", Find("Script1").GetComponent<Script1>().TextAnswer.text);
        // (14, 0) is where Box2 stood before the answer; tapping it must make no sound.
        Assert.DoesNotContain("sound", Run("tap 14 0"));
    }

    [Fact]
    public void EvidenceDroppedOnTheBlankIsPlacedAndAMissSnapsBack()
    {
        Choose("Box1");
        // A drop at (0, 2), away from the blank at (2.5, 0), is a miss: pepar_2 returns to its
        // slot at (-3, -4).
        Run("drag pepar_2 0 2", "wait 0.2");
        Assert.Equal(new Vector3(-3, -4, 0), Find("pepar_2").transform.position);
        Assert.Null(Find("Set2"));
        Run("drag pepar_2 blankObject");
        Assert.Null(Find("pepar_2"));
        Assert.NotNull(Find("Set2"));
    }

    [Fact]
    public void TheFifthPlacementWinsTheCase()
    {
        Choose("Box1");
        for (int i = 1; i <= 4; i++) Run("drag pepar_" + i + " blankObject", "wait 0.2");
        // Turned down first, so the check below proves the win sound plays at volume 1.
        SoundManager.instanse.Sfx.volume = 0.35f;
        var won = Run("drag pepar_5 blankObject", "wait 2");
        Assert.Contains("sound jailSound volume 1", won);
        Assert.Equal(Vector3.zero, Find("blankObject").transform.localScale);
        Assert.Equal(2.5f, X("Box1"));
        Assert.Equal(new Vector3(2.5f, 0, -5), Find("jail").transform.position);
        Assert.Null(Find("LevelCompliteUi"));
        Run("wait 1.7");
        // The xor requires exactly one of the two characters to have reached its spot.
        Assert.True(Find("tranChar1").transform.position.y == 0 ^ X("tranChar2") == -3.75f);
        Assert.NotNull(Find("LevelCompliteUi"));
    }

    [Fact]
    public void PanelButtonsRetryGoToTheLevelsOrAskForARating()
    {
        Choose("Box2");
        var rated = Run("tap RateUs");
        Assert.Contains("rate dialog \"Rate Us\"", rated);
        Assert.Contains("sound buttonClick2", rated);
        var retry = Run("tap Retry");
        Assert.Contains("ad: interstitial", retry);
        Assert.Contains("scene loaded: 2", retry);
        // Retry rebuilt the scene, so the case is played again before tapping Level.
        Choose("Box2");
        Assert.Contains("scene loaded: LevelScreen1", Run("tap Level"));
    }
}
