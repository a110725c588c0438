// The engine's part that Unity does from its scene files: the build settings, and each scene built in code
// with the names, tags, components and inspector values that the scripts look up. Levels share one layout.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// All thirty levels use the same Level builder, so a level scene's name equals its build
    /// index.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenesInBuild.Add(("Main_menu", MainMenu));
        for (int level = 1; level <= 30; level++) SceneManager.scenesInBuild.Add((level.ToString(), Level));
    }

    /// <summary>
    /// A canvas is a plain object whose active flag hides its children: they are not
    /// activeInHierarchy, so GameObject.Find and clicks miss them.
    /// </summary>
    static GameObject Canvas(string name, bool shown)
    {
        var canvas = new GameObject(name);
        canvas.SetActive(shown);
        return canvas;
    }

    /// <summary>
    /// The Collider2D is what lets Engine.Click reach the button; buttons[^1] returns the Buttons
    /// just added.
    /// </summary>
    static Buttons Button(string name, GameObject parent, List<Buttons> buttons)
    {
        var button = new GameObject(name, parent);
        button.AddComponent<Collider2D>();
        buttons.Add(button.AddComponent<Buttons>());
        return buttons[^1];
    }

    static void MainMenu()
    {
        // The Audio tag is how the music object is found again after scenes change.
        var music = new GameObject("Music") { tag = "Audio" };
        music.AddComponent<AudioSource>();
        music.AddComponent<DotnDestroy>();
        new GameObject("AdsCount").AddComponent<AdsCount>();
        GameObject main = Canvas("MainCan", true), images = Canvas("Images", true), packs = Canvas("LevelsPacksCan", false),
            first = Canvas("FirstLevelPackCan", false), second = Canvas("SecondLevelPackCan", false);
        var buttons = new List<Buttons>();
        // The order matters: Sound and DifficultyLevel land at indices 2 and 3, which the next
        // lines read.
        foreach (var name in new[] { "Play", "Rate", "Sound", "DifficultyLevel" }) Button(name, main, buttons);
        foreach (var name in new[] { "1pack", "2pack", "ArrowGoToMainMenu" }) Button(name, packs, buttons);
        Button("ArrowGoToLevelsPacks", first, buttons);
        Button("ArrowGoToLevelsPacks", second, buttons);
        GameObject sound = buttons[2].gameObject, difficulty = buttons[3].gameObject, soundText = new GameObject("SoundText", sound);
        soundText.AddComponent<Text>();
        difficulty.AddComponent<Text>();
        // Every Buttons component gets every canvas and sound reference, whichever button it sits
        // on.
        foreach (var button in buttons)
        {
            (button.MainCan, button.Images, button.LevelsPacksCan, button.FirstLevelPackCan, button.SecondLevelPackCan) = (main, images, packs, first, second);
            (button.Sound, button.SoundText, button.DifficultyLevel) = (sound, soundText, difficulty);
        }
        Sprite open = new Sprite { name = "open" }, closed = new Sprite { name = "closed" };
        for (int level = 1; level <= 30; level++)
        {
            // Levels 1 to 15 go under the first pack canvas and 16 to 30 under the second.
            var button = new GameObject(level.ToString(), level <= 15 ? first : second);
            button.AddComponent<Image>();
            button.AddComponent<Collider2D>();
            button.AddComponent<LevelButtons>();
            var opener = button.AddComponent<OpenLevels>();
            (opener.OpenLevel, opener.CloseLevel) = (open, closed);
            new GameObject("Label", button).AddComponent<Text>().text = level.ToString();
        }
    }

    static void Level()
    {
        // The ball starts at the origin. The exit's trigger at x 3 fires once the ball's position
        // comes within 1 unit of it on both x and y.
        new GameObject("Ball").AddComponent<Collider2D>();
        GameObject win = Canvas("CanWin", false), winImages = Canvas("WinImages", false), lose = Canvas("CanLose", false), pauseCan = Canvas("pauseCan", false);
        var exit = new GameObject("Exit").AddComponent<Collider2D>();
        (exit.isTrigger, exit.transform.position) = (true, new Vector3(3, 0, 0));
        var trigger = exit.gameObject.AddComponent<TriggerScript>();
        (trigger.CanWin, trigger.WinImages) = (win, winImages);
        // A prefab, held outside the scene.
        var arrow = new GameObject("Arrow");
        // Taken out of the scene's object list, the arrow is never found, updated or tested for
        // triggers, yet it can still be instantiated as a template.
        Engine.objects.Remove(arrow);
        arrow.AddComponent<Arrows>().Speed = 2;
        var control = new GameObject("GameCNTR").AddComponent<GameCNTR>();
        control.Arrow = arrow;
        // Four slots at x = -6, -4, -2 and 0, all at y = -4.
        for (int x = -6; x <= 0; x += 2) control.positions.Add(new Vector3(x, -4, 0));
        var timer = new GameObject("Timer").AddComponent<Timer>();
        (timer.time, timer.timer, timer.canLose) = (30, timer.gameObject.AddComponent<Text>(), lose);
        new GameObject("Text", pauseCan).AddComponent<Text>().text = "Paused";
        var buttons = new List<Buttons>();
        // Pause has no parent, so hiding pauseCan leaves it reachable.
        var pause = Button("Pause", null, buttons).gameObject;
        Button("resumePlay", pauseCan, buttons);
        // Each of the three canvases gets its own Home and Restart. A click by name reaches only
        // the copy whose canvas is active.
        foreach (var canvas in new[] { pauseCan, win, lose })
        {
            Button("Home", canvas, buttons);
            Button("Restart", canvas, buttons);
        }
        Button("NextLevel", win, buttons);
        // Every button shares the same pause canvas and Pause object.
        foreach (var button in buttons) (button.pauseCan, button.pauseIMG) = (pauseCan, pause);
    }
}
