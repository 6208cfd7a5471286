/*
 * Checks the two level pickers. On LevelScreen2 the cards hang under LevelParent and slide 8 units
 * per step. The helpers expect the focused card at scale 3, fully opaque and tappable, and every
 * other card at scale 1, half transparent and untappable; an arrow that is off is likewise half
 * transparent with its collider disabled. Tests cover reopening on the last chosen card, ignoring
 * taps mid-slide, loading only from the focused card and leaving by Home or Escape. LevelScreen1
 * instead swaps whole pages of level buttons with Prev and Next.
 */
using UnityEngine;
using Xunit;

public class PickerTests : GameTest
{
    static void AssertFocused(string card, bool focused)
    {
        var o = Find(card);
        Assert.Equal(focused ? 3 : 1, o.transform.localScale.x);
        Assert.Equal(focused ? 1 : 0.5f, o.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(focused, o.GetComponent<Collider>().enabled);
    }

    static void AssertArrow(string arrow, bool on)
    {
        Assert.Equal(on ? 1 : 0.5f, Find(arrow).GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(on, Find(arrow).GetComponent<Collider>().enabled);
    }

    [Fact]
    public void OpensOnTheCardLastChosen()
    {
        Open("LevelScreen2");
        // Choosing Card3 after two slides is remembered across scene loads, so the reopened picker
        // starts with LevelParent at -16, two 8-unit steps left, and Next is already off.
        Run("tap Next", "wait 0.5", "tap Next", "wait 0.5", "tap Card3", "wait 0.5");
        Open("LevelScreen2");
        AssertFocused("Card3", true);
        AssertFocused("Card1", false);
        Assert.Equal(-16, Find("LevelParent").transform.position.x);
        AssertArrow("Next", false);
        AssertArrow("Prev", true);
    }

    [Fact]
    public void NextAndPrevSlideTheCardsAndIgnorePressesMidSlide()
    {
        Open("LevelScreen2");
        AssertArrow("Prev", false);
        // The second Next, 0.1 s into the first slide, is dropped. Card2 stays untappable until
        // the slide ends, and the row stops at -8 after one step, not at -16.
        Run("tap Next", "wait 0.1", "tap Next");
        Assert.False(Find("Card2").GetComponent<Collider>().enabled);
        Run("wait 0.4");
        Assert.Equal(-8, Find("LevelParent").transform.position.x);
        AssertFocused("Card1", false);
        AssertFocused("Card2", true);
        AssertArrow("Prev", true);
        Run("tap Next", "wait 0.5");
        AssertArrow("Next", false);
        AssertFocused("Card3", true);
        Run("tap Prev", "wait 0.5", "tap Prev", "wait 0.5");
        Assert.Equal(0, Find("LevelParent").transform.position.x);
        AssertFocused("Card1", true);
        AssertArrow("Prev", false);
        AssertArrow("Next", true);
    }

    [Fact]
    public void TheFocusedCardLoadsItsLevelAndAnOffCardTakesNoTap()
    {
        Open("LevelScreen2");
        // A tap 8 units right of centre, one card step away, logs nothing while that card is
        // unfocused.
        Assert.Equal("", Run("tap 8 0"));
        AssertLoadsAfterAdAndClick("tap Card1", "sound buttonClick2", "1");
    }

    [Fact]
    public void HomeAndEscapeLeaveThePicker()
    {
        Open("LevelScreen2");
        Assert.Contains("scene loaded: HomeScreen", Run("tap Home", "wait 0.5"));
        Open("LevelScreen2");
        Assert.Contains("scene loaded: HomeScreen", Run("key Escape"));
    }

    [Fact]
    public void PagesFlipAndTheirButtonsLoadLevelsOrGoHome()
    {
        Open("LevelScreen1");
        // Prev on the first page keeps Level1 shown. Three Nexts reach a page with Level3 where
        // Page2 is gone, and one Prev removes Level3 again.
        Run("tap Prev");
        Assert.NotNull(Find("Level1"));
        Run("tap Next", "tap Next", "tap Next");
        Assert.Null(Find("Page2"));
        Assert.NotNull(Find("Level3"));
        Run("tap Prev");
        Assert.Null(Find("Level3"));
        // Unlike the card picker, a page button loads its scene within the same Run, with no wait
        // step.
        Assert.Contains("scene loaded: 2", Run("tap Level2"));
        Open("LevelScreen1");
        Assert.Contains("scene loaded: HomeScreen", Run("tap Home"));
        Open("LevelScreen1");
        Assert.Contains("scene loaded: HomeScreen", Run("key Escape"));
    }
}
