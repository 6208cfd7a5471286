// The game's scenes, built in code with only the objects that the scripts look up or use. Each
// button is a collider bound to the script method that the scene's event system would call.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
        Engine.scenes[0] = ("LevelScreen1", Pages);
        Engine.scenes[1] = ("HomeScreen", Home);
        Engine.scenes[2] = ("LevelScreen2", Picker);
    }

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
        o.transform.localScale = new Vector3(2, 1, 1);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider>().onClick = click;
        return o;
    }

    /// <summary>An inactive panel in front of everything, its buttons in a row.</summary>
    static GameObject Dialog(string name, params (string name, Action click)[] buttons)
    {
        var dialog = Make(name, 0, 0, null, -6);
        for (int i = 0; i < buttons.Length; i++)
            Button(buttons[i].name, 3 * i - 4.5f, -2, buttons[i].click, dialog.transform);
        dialog.SetActive(false);
        return dialog;
    }

    static void Home()
    {
        var home = new GameObject("HomeScreen").AddComponent<HomeScreenScript>();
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
            int number = k + 1;
            var card = picker.Levels[k] = Button("Card" + number, 8 * k, 0, () => picker.LevelSelect(number), picker.LevelParent);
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
            int number = i + 1;
            pages.Buntchs[i] = Make("Page" + number, 0, 0);
            Button("Level" + number, 0, 1, () => pages.LevelSelect(number), pages.Buntchs[i].transform);
            pages.Buntchs[i].SetActive(i == 0);
        }
        Button("Next", 5, -3, pages.NextButton);
        Button("Prev", -5, -3, pages.PrvButton);
        Button("Home", 0, -3, pages.HomeButton);
    }
}
