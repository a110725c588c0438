/*
 * Plays the game through the example's scenes with the same Engine calls the console host makes,
 * and checks menus, sound, difficulty, unlocking, arrows, timer, winning, pausing and ads through
 * object names, labels, PlayerPrefs and printed output. The constructor gives each test a fresh
 * run. It registers the build settings once, clears the in-memory prefs, resets AdsCount's static
 * flag by reflection, captures the console and launches the main menu. Tests share static engine
 * state, which is why parallel runs are turned off. The helpers look objects up among active ones
 * only, so anything under a hidden canvas counts as not shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game through the example's scenes, driven as the example drives the player loop.</summary>
public class GameTests
{
    /// <summary>
    /// Collects everything printed, including the OpenURL and "Ad shown" lines the assertions
    /// search.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The build list is static and Register appends to it, so it is filled only by the first
        // test to run.
        if (SceneManager.scenesInBuild.Count == 0) Scenes.Register();
        PlayerPrefs.DeleteAll();
        // Each test starts the game as a new run would, before AdsCount has set its flag.
        typeof(AdsCount).GetField("GameLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Console.SetOut(output);
        // Launch clears all objects and resets the time scale, undoing a frozen game left by an
        // earlier test.
        Engine.Launch("Main_menu");
    }

    static void Click(params string[] names)
    {
        // Engine.Click returns false when no active object has the name, which is passed as the
        // failure message. Each click also runs one frame.
        foreach (var name in names) Assert.True(Engine.Click(name), name);
    }

    static bool Shown(string name) => GameObject.Find(name) != null;
    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Single fails if a scene load has left a second tagged music object.
    /// </summary>
    static AudioSource Music => GameObject.FindGameObjectsWithTag("Audio").Single().GetComponent<AudioSource>();

    static void Play(string level)
    {
        // Levels up to 15 sit in the first pack, so "16" goes through 2pack.
        Click("Play", int.Parse(level) <= 15 ? "1pack" : "2pack", level);
        Assert.Equal(level, Scene);
    }

    static void Win()
    {
        // Hovering moves the ball one unit per half second, as the arrow test shows, so two
        // seconds carry it from x 0 into the exit's range around x 3.
        Engine.Hover("ArrowRight(Clone)");
        Engine.Run(2);
    }

    [Fact]
    public void MenuNavigationShowsAndHidesCanvases()
    {
        Click("Play");
        Assert.True(Shown("LevelsPacksCan") && !Shown("MainCan") && !Shown("Images"));
        Click("1pack");
        Assert.True(Shown("FirstLevelPackCan") && !Shown("LevelsPacksCan"));
        Click("ArrowGoToLevelsPacks", "2pack");
        Assert.True(Shown("SecondLevelPackCan") && !Shown("FirstLevelPackCan"));
        Click("ArrowGoToLevelsPacks");
        Assert.True(Shown("LevelsPacksCan") && !Shown("SecondLevelPackCan"));
        Click("ArrowGoToMainMenu");
        Assert.True(Shown("MainCan") && Shown("Images") && !Shown("LevelsPacksCan"));
    }

    [Fact]
    public void RateOpensTheStore()
    {
        Click("Rate");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.exit", output.ToString());
    }

    [Fact]
    public void SoundTogglesLabelPrefAndMusic()
    {
        Assert.Equal(("Sound on", "yes", true), (Label("SoundText"), PlayerPrefs.GetString("Sound"), Music.isPlaying));
        Click("Sound");
        Assert.Equal(("Sound off", "no", false), (Label("SoundText"), PlayerPrefs.GetString("Sound"), Music.isPlaying));
        Click("Sound");
        Assert.Equal(("Sound on", "yes", true), (Label("SoundText"), PlayerPrefs.GetString("Sound"), Music.isPlaying));
    }

    [Fact]
    public void MusicIsKeptAcrossScenesWithoutDuplicates()
    {
        var music = Music;
        Play("1");
        Assert.Same(music, Music);
        Click("Pause", "Home");
        Assert.Equal("Main_menu", Scene);
        Assert.Same(music, Music);
    }

    [Fact]
    public void DifficultyCyclesAndOddStoredSettingsStartAsEasyAndSoundOn()
    {
        foreach (var level in new[] { "Medium", "Hard", "Easy" })
        {
            Click("DifficultyLevel");
            Assert.Equal(level, PlayerPrefs.GetString("DifficultyLevel"));
            Assert.Equal("Difficulty level: " + level, Label("DifficultyLevel"));
        }
        PlayerPrefs.SetString("DifficultyLevel", "Insane");
        PlayerPrefs.SetString("Sound", "maybe");
        Engine.Launch("Main_menu");
        Assert.Equal(("Easy", "Difficulty level: Easy"), (PlayerPrefs.GetString("DifficultyLevel"), Label("DifficultyLevel")));
        Assert.Equal(("yes", "Sound on"), (PlayerPrefs.GetString("Sound"), Label("SoundText")));
    }

    [Fact]
    public void LockedLevelsIgnoreClicksAndOpenOnesLoad()
    {
        Click("Play", "1pack");
        Assert.Equal("open", GameObject.Find("1").GetComponent<Image>().sprite.name);
        Assert.Equal("closed", GameObject.Find("2").GetComponent<Image>().sprite.name);
        Click("2");
        Assert.Equal("Main_menu", Scene);
        Click("1");
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void LevelSetUpPlacesFourTurnedArrowsInDifferentSlots()
    {
        Play("1");
        var turns = new[] { ("Up", 0), ("Down", 180), ("Right", 270), ("Left", 90) };
        var arrows = turns.Select(turn => GameObject.Find("Arrow" + turn.Item1 + "(Clone)").transform).ToList();
        Assert.Equal(turns.Select(turn => Quaternion.AngleAxis(turn.Item2, Vector3.forward)), arrows.Select(arrow => arrow.rotation));
        // Sorted, so only the set of slots is checked, not which arrow took which.
        Assert.Equal(new float[] { -6, -4, -2, 0 }, arrows.Select(arrow => arrow.position.x).Order());
        Assert.All(arrows, arrow => Assert.Equal(-4, arrow.position.y));
    }

    [Fact]
    public void ArrowsMoveTheBallWhileThePointerRests()
    {
        Play("1");
        var ball = GameObject.Find("Ball").transform;
        foreach (var (arrow, way) in new[] { ("Up", Vector3.up), ("Left", Vector3.left), ("Down", Vector3.down), ("Right", Vector3.right) })
        {
            Engine.Hover("Arrow" + arrow + "(Clone)");
            var from = ball.position;
            Engine.Run(0.5f);
            Engine.Leave("Arrow" + arrow + "(Clone)");
            // The half second after leaving checks that the ball stops, since the total move is
            // exactly one unit.
            Engine.Run(0.5f);
            // The 0.01 tolerance absorbs float drift from summing per-frame steps.
            Assert.Equal(from.x + way.x, ball.position.x, 0.01);
            Assert.Equal(from.y + way.y, ball.position.y, 0.01);
        }
    }

    [Theory]
    [InlineData("Easy", "50")]
    [InlineData("Medium", "36")]
    [InlineData("Hard", "30")]
    public void TimerStartsFromTheDifficultysTime(string difficulty, string start)
    {
        PlayerPrefs.SetString("DifficultyLevel", difficulty);
        Play("1");
        Assert.Equal(start, Label("Timer"));
    }

    [Fact]
    public void CountdownEndsInALoss()
    {
        Play("1");
        Engine.Run(1);
        Assert.Equal("49", Label("Timer"));
        // 1 + 49 seconds uses up the 50 that Easy starts with, the default once the prefs are
        // cleared.
        Engine.Run(49);
        Assert.True(Shown("CanLose"));
        // Ads starts at 1, as the ad test asserts, so a finished level, lost or won, raises it to
        // 2.
        Assert.Equal(("0", 2), (Label("Timer"), PlayerPrefs.GetInt("Ads")));
        // Compared against a tiny bound rather than zero, so the test does not depend on an exact
        // float.
        Assert.True(Time.timeScale < 1e-6);
    }

    [Fact]
    public void ReachingTheExitWinsAndUnlocksTheNextLevel()
    {
        Play("1");
        Win();
        Assert.True(Shown("CanWin") && Shown("WinImages") && !Shown("Ball"));
        Assert.Equal(("Complete", 2), (PlayerPrefs.GetString("2"), PlayerPrefs.GetInt("Ads")));
        Assert.True(Time.timeScale < 1e-6);
        // Level 2 now opens because winning level 1 stored "Complete" under "2".
        Click("Home", "Play", "1pack", "2");
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void PauseFreezesPlayAndLabelsTheLevelOnce()
    {
        Play("1");
        Click("Pause");
        Engine.Run(2);
        Assert.True(Shown("pauseCan") && !Shown("Pause"));
        // The timer still reads 50 after two paused seconds, and the label gains the level suffix
        // after two spaces.
        Assert.Equal(("Paused  lev1", "50"), (Label("Text"), Label("Timer")));
        // Pausing a second time leaves the label as it was instead of appending again.
        Click("resumePlay", "Pause");
        Assert.Equal("Paused  lev1", Label("Text"));
        Click("resumePlay");
        Engine.Run(1);
        Assert.Equal("49", Label("Timer"));
    }

    [Fact]
    public void PauseLabelCountsFromIndex15InTheSecondPack()
    {
        // Marking 16 complete opens it; its label still reads lev1 because the count starts from
        // index 15 in that pack.
        PlayerPrefs.SetString("16", "Complete");
        Play("16");
        Click("Pause");
        Assert.Equal("Paused  lev1", Label("Text"));
    }

    [Fact]
    public void HomeRestartAndNextLevelLoadAtNormalSpeed()
    {
        Play("1");
        Click("Pause", "Restart");
        Assert.Equal(("1", 1f, "50"), (Scene, Time.timeScale, Label("Timer")));
        Win();
        Click("NextLevel");
        Assert.Equal(("2", 1f), (Scene, Time.timeScale));
        Click("Pause", "Home");
        Assert.Equal(("Main_menu", 1f), (Scene, Time.timeScale));
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("yes", 0)]
    public void AnAdFollowsFiveFinishedLevelsUnlessNoAds(string noAds, int ads)
    {
        PlayerPrefs.SetString("NoAds", noAds);
        Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
        Play("1");
        for (int level = 1; level <= 5; level++)
        {
            Assert.DoesNotContain("Ad shown", output.ToString());
            Win();
            if (level < 5) Click("NextLevel");
        }
        // Splitting on the phrase gives one more piece than there are occurrences.
        Assert.Equal(ads, output.ToString().Split("Ad shown").Length - 1);
        // Each finished level adds one to Ads. With ads on, the fifth win shows the ad and brings
        // the count back to 1. With NoAds it climbs to 6.
        Assert.Equal(ads == 1 ? 1 : 6, PlayerPrefs.GetInt("Ads"));
    }
}
