using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the main menu, then the branches the jobs rest on, grouped by job. The engine's
/// state is static: each test starts from a fresh scene, empty PlayerPrefs and the game's statics as
/// a new start has them.
/// </summary>
public class MenuTests
{
    readonly StringWriter log = new StringWriter();
    Menu_Manager menu;

    public MenuTests()
    {
        Console.SetOut(log);
        File.Delete(PlayerPrefs.file);
        NewStart();
    }

    static void NewStart()
    {
        Engine.Reset();
        MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
        Game_Manager.isLevel_Continue = false;
        Constant.Language = "en";
    }

    // Builds the scene and runs its first frame: Awake, then Start.
    void Launch(params string[] switches)
    {
        menu = new MenuScene(switches).manager;
        Engine.Frame();
    }

    static void Back()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Run();
    }

    int Lines(string start) => log.ToString().Split('\n').Count(line => line.StartsWith(start));

    [Fact]
    public void J1_launch_shows_level_1_its_price_and_the_banner_with_only_level_1_unlocked()
    {
        Launch();
        Assert.Equal("1", menu.level_Number_Text.text);
        Assert.Equal("Level Price : 10000", menu.missions_Text.text);
        Assert.True(menu.levels_buttons[0].activeSelf && menu.locked_levels.activeSelf);
        Assert.False(menu.levels_buttons[1].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("level_Unlocked"));
        Assert.Equal(1, Lines("Ad: banner at top"));
    }
}
