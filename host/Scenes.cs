// The game's scenes, built in code with only the objects that the scripts look up or use. Each
// button is a collider bound to the script method that the scene's event system would call.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
    /// <summary>
    /// Keys are build indexes, and Engine matches a wanted scene by name or index: LoadLevel("1")
    /// builds key 3, while LoadLevel(1) builds HomeScreen. Levels "1" and "3" share one builder.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = ("LevelScreen1", Pages);
        Engine.scenes[1] = ("HomeScreen", Home);
        Engine.scenes[2] = ("LevelScreen2", Picker);
        Engine.scenes[3] = ("1", HiddenObjects);
        Engine.scenes[4] = ("2", Case);
        Engine.scenes[5] = ("3", HiddenObjects);
    }

    /// <summary>
    /// The parent is set before the place, so x, y and z are offsets from the parent; scale stays
    /// one.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Button(string name, float x, float y, Action click, Transform parent = null)
    {
        var o = Make(name, x, y, parent);
        // The hit test uses the object's scale as its box, so a button catches taps within 1 left
        // or right and 0.5 up or down.
        o.transform.localScale = new Vector3(2, 1, 1);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider>().onClick = click;
        return o;
    }

    /// <summary>An inactive panel in front of everything, its buttons in a row.</summary>
    static GameObject Dialog(string name, params (string name, Action click)[] buttons)
    {
        // At z -6 its buttons win over anything under them, since the nearest collider takes the
        // click. Buttons are 3 apart from x -4.5: three sit at -4.5, -1.5 and 1.5.
        var dialog = Make(name, 0, 0, null, -6);
        for (int i = 0; i < buttons.Length; i++)
            Button(buttons[i].name, 3 * i - 4.5f, -2, buttons[i].click, dialog.transform);
        // While inactive the panel hides its buttons from taps and Find alike.
        dialog.SetActive(false);
        return dialog;
    }

    static void Home()
    {
        var home = new GameObject("HomeScreen").AddComponent<HomeScreenScript>();
        // Four of the six buttons go in Buttons; Rate and MoreGames do not.
        home.Buttons = new[]
        {
            Button("Play", 0, 1, home.PlayButton).transform,
            Button("Share", -3, -1, home.ShareButton).transform,
            Button("Sound", 0, -1, home.SoundButton).transform,
            Button("RateUs", 3, -1, home.RateUs).transform,
        };
        Button("Rate", -3, -3, home.RateButton);
        Button("MoreGames", 3, -3, home.ButtonMoreGames).AddComponent<MoreGameButton>();
    }

    /// <summary>LevelScreen2: three cards 8 apart under LevelParent, dimmed and off until Start focuses one.</summary>
    static void Picker()
    {
        var picker = new GameObject("LevelScreen").AddComponent<LevelScreenScript1>();
        picker.LevelParent = Make("LevelParent", 0, 0).transform;
        picker.Levels = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            // A copy per pass: without it every lambda would share k and see its value after the
            // loop.
            int number = k + 1;
            // Cards sit at x 0, 8 and 16 relative to LevelParent, so moving the parent moves all
            // three.
            var card = picker.Levels[k] = Button("Card" + number, 8 * k, 0, () => picker.LevelSelect(number), picker.LevelParent);
            // Back to a 1 by 1 box after Button's 2 by 1.
            card.transform.localScale = Vector3.one;
            card.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            card.GetComponent<Collider>().enabled = false;
        }
        picker.NextButton1 = Button("Next", 5, 0, picker.NextButton);
        picker.PrvButton1 = Button("Prev", -5, 0, picker.PrvButton);
        Button("Home", 0, -4, picker.HomeButton);
    }

    /// <summary>LevelScreen1: three pages, only the first active, each with the button of one level.</summary>
    static void Pages()
    {
        var pages = new GameObject("LevelScreen").AddComponent<LevelScreenScript>();
        pages.Buntchs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Same per-pass copy as in Picker, for the same reason.
            int number = i + 1;
            pages.Buntchs[i] = Make("Page" + number, 0, 0);
            // The level button is a child of its page and is hidden with it.
            Button("Level" + number, 0, 1, () => pages.LevelSelect(number), pages.Buntchs[i].transform);
            pages.Buntchs[i].SetActive(i == 0);
        }
        Button("Next", 5, -3, pages.NextButton);
        Button("Prev", -5, -3, pages.PrvButton);
        Button("Home", 0, -3, pages.HomeButton);
    }

    /// <summary>Levels "1" and "3": ten objects to find, a panel entry of the same name for each, the timer, hints and dialogs.</summary>
    static void HiddenObjects()
    {
        // Camera.main looks for an active object with a Camera, so each level makes its own.
        new GameObject("Main Camera").AddComponent<Camera>();
        var level = new GameObject("MainScript").AddComponent<MainScript>();
        level.ListOfObject = new List<GameObject>();
        level.ObjectToFind = new List<string>();
        level.panelObjects = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var name = "obj" + (i + 1);
            // Two rows of five, 3 apart: obj1 to obj5 at y 2, obj6 to obj10 at y -1; obj7 (i 6)
            // lands at (-3, -1).
            var found = Make(name, 3 * (i % 5) - 6, 2 - 3 * (i / 5));
            // This collider has no onClick, so a tap invokes nothing through it; Physics.Raycast
            // still finds it.
            found.AddComponent<Collider>();
            level.ListOfObject.Add(found);
            // Only the first five names are listed to find.
            if (i < 5) level.ObjectToFind.Add(name);
            // The panel entry shares its object's name but is made after it, so GameObject.Find
            // returns the scene object while that one is active. Entries run from x -6.75 to 6.75
            // along y -4.
            level.panelObjects[i] = Make(name, 1.5f * i - 6.75f, -4);
            level.panelObjects[i].AddComponent<SpriteRenderer>();
        }
        var timer = Make("Timernew", 6, 4);
        timer.AddComponent<TextMesh>();
        timer.AddComponent<ScalingScaleOut>().enabled = false;
        Make("ParticleComplite", 0, 0).AddComponent<ParticleSystem>();
        Make("HintPArticle", 0, 0).AddComponent<ParticleSystem>();
        level.HintText = Make("HintText", -6, 3).AddComponent<TextMesh>();
        Button("Hint", -6, 4, level.ButtonHint);
        level.LevelFaileDialog = Dialog("LevelFaileDialog", ("Retry", level.RetertButton), ("Level", level.LevelButton), ("Share", level.ShareButton));
        level.LevelCompliteDialog = Dialog("LevelCompliteDialog", ("Retry", level.RetertButton), ("Level", level.LevelButton),
            ("Next", level.NextLevelButton), ("Share", level.ShareButton));
    }

    /// <summary>Level "2": the main button off screen, the panel with the two boxes, five items to drag onto the blank, the win and fail panels.</summary>
    static void Case()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        var game = new GameObject("Script1").AddComponent<Script1>();
        // Starts off screen at x -12; the tests expect it at x 0 after 0.3 s.
        game.MainButton = Button("MainButton", -12, -3, game.MainButtonClick);
        game.Panel = Make("Panel", 0, 0);
        // The boxes start at x -14 and 14, outside the view; Box1 passes 0 and Box2 passes 1.
        game.Box1 = Button("Box1", -14, 0, () => game.ChouseRight(0), game.Panel.transform).transform;
        game.Box2 = Button("Box2", 14, 0, () => game.ChouseRight(1), game.Panel.transform).transform;
        foreach (var box in new[] { game.Box1, game.Box2 })
        {
            // A 4 by 3 box, unclickable until its collider is enabled.
            box.localScale = new Vector3(4, 3, 1);
            box.GetComponent<Collider>().enabled = false;
        }
        game.TextAnswer = Make("TextAnswer", 0, 3, game.Panel.transform).AddComponent<TextMesh>();
        // Hiding the panel hides both boxes and TextAnswer with it.
        game.Panel.SetActive(false);
        game.blankObject = Make("blankObject", 2.5f, 0, null, -4.5f);
        game.blankObject.transform.localScale = new Vector3(2, 2, 1);
        game.blankObject.AddComponent<SpriteRenderer>();
        game.blankObject.SetActive(false);
        game.dragObject = new Transform[5];
        game.posObjects = new Transform[5];
        game.SetObject = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Slots at x -6 to 6, 3 apart, on y -4; each item starts 6 below its slot with its
            // collider off.
            game.posObjects[i] = Make("pos" + (i + 1), 3 * i - 6, -4).transform;
            var item = Make("pepar_" + (i + 1), 3 * i - 6, -10);
            item.AddComponent<Collider>().enabled = false;
            game.dragObject[i] = item.transform;
            // The Set objects line up from x 1.5 to 3.5 at z -5, hidden.
            game.SetObject[i] = Make("Set" + (i + 1), 0.5f * i + 1.5f, 0, null, -5);
            game.SetObject[i].SetActive(false);
        }
        // jail waits at y 10, straight above the blank's x of 2.5.
        game.jail = Make("jail", 2.5f, 10, null, -5).transform;
        game.tranChar1 = Make("tranChar1", 0, -10).transform;
        game.tranChar2 = Make("tranChar2", 12, 0).transform;
        game.caseFailParent = Dialog("caseFailParent", ("Retry", game.RetertButton), ("Level", game.LevelButton), ("RateUs", game.RateUs)).transform;
        game.LevelCompliteUi = Dialog("LevelCompliteUi", ("Retry", game.RetertButton), ("Level", game.LevelButton), ("RateUs", game.RateUs));
    }
}
