/*
 * Drives the menu without a screen. Console output is captured so Lines can count what was
 * printed. Each test builds the scene with Launch and presses its public button methods and Back.
 * Engine.Advance runs 0.01 s frames for a given time and is used where timing matters. Engine.Run
 * runs frames until no Invoke or coroutine is pending. PlayerPrefs set before Launch act as the
 * saved data the scene starts with.
 */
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
    /// <summary>
    /// Every Console line, including ad, sound, URL and quit messages, lands here for Lines to
    /// count.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    Menu_Manager menu;

    public MenuTests()
    {
        Console.SetOut(log);
        // A file saved by an earlier test, as the quit test does, would otherwise be read by
        // Engine.Reset and leak its values in.
        File.Delete(PlayerPrefs.file);
        NewStart();
    }

    static void NewStart()
    {
        Engine.Reset();
        // Statics that Engine.Reset leaves alone; 1 means on for both sound effects and music.
        MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
        Game_Manager.isLevel_Continue = false;
        // Pins English whatever the machine's UI culture would choose.
        Constant.Language = "en";
    }

    // Builds the scene and runs its first frame: Awake, then Start.
    void Launch(params string[] switches)
    {
        menu = new MenuScene(switches).manager;
        // One frame only: Start runs, but any Invoke or coroutine it queues stays pending until a
        // test runs more frames.
        Engine.Frame();
    }

    static void Back()
    {
        // The key counts only during the next frame. Run always runs at least one, so Update sees
        // it, then continues until the pending transition work is done.
        Engine.Press(KeyCode.Escape);
        Engine.Run();
    }

    /// <summary>
    /// Only the start of each line is compared, so a trailing "\r" does not stop a match.
    /// </summary>
    int Lines(string start) => log.ToString().Split('\n').Count(line => line.StartsWith(start));

    [Fact]
    public void launch_shows_level_1_its_price_and_the_banner_with_only_level_1_unlocked()
    {
        Launch();
        Assert.Equal("1", menu.level_Number_Text.text);
        // With empty prefs, level 1 is the next level to buy, so its price shows.
        Assert.Equal("Level Price : 10000", menu.missions_Text.text);
        Assert.True(menu.levels_buttons[0].activeSelf && menu.locked_levels.activeSelf);
        Assert.False(menu.levels_buttons[1].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("level_Unlocked"));
        Assert.Equal(1, Lines("Ad: banner at top"));
    }

    [Fact]
    public void no_ad_is_asked_for_unless_AdStatus_is_true()
    {
        // With the string "false" saved, neither launch, play nor Back prints any line starting
        // with "Ad:".
        PlayerPrefs.SetString("AdStatus", "false");
        Launch();
        menu.play();
        Engine.Run();
        Back();
        Assert.Equal(0, Lines("Ad:"));
    }

    [Fact]
    public void return_from_a_level_opens_the_store_at_once_and_the_slider_after_1_01_s()
    {
        Game_Manager.isLevel_Continue = true;
        // Set before Launch so Start sees them: the return flag opens the store, and owning
        // plane_1 clears the price at index 1 while index 0 still shows 5000.
        PlayerPrefs.SetInt("plane_1", 1);
        Launch();
        Assert.True(menu.store_obj.activeSelf);
        Assert.False(menu.menu.activeSelf || menu.static_plane.activeSelf);
        Assert.Equal("Plane Price : 5000", Store_Manager.instance.plane_price_texts[0].text);
        Assert.Equal("", Store_Manager.instance.plane_price_texts[1].text);
        // The slider container appears between 0.95 s and 1.05 s after launch, bracketing 1.01 s.
        Engine.Advance(0.95f);
        Assert.False(menu.container_Slider.activeSelf);
        Engine.Advance(0.1f);
        Assert.True(menu.container_Slider.activeSelf);
    }

    [Fact]
    public void play_opens_the_store_behind_the_overlay_with_an_interstitial_and_locks_Back_4_s()
    {
        Launch();
        // Lets the launch's pending work finish so the timings below count from play.
        Engine.Run();
        menu.play();
        // The menu animation is set to run backwards at once, before any frame.
        Assert.Equal(-1, menu.menu.GetComponent<Animation>()["menu_anim"].speed);
        Assert.Equal("Plane Price : 5000", Store_Manager.instance.plane_price_texts[0].text);
        // At about 1.05 s the store and its temploading overlay are up. The slider container
        // follows by 2.05 s, and the overlay is gone by 3.05 s.
        Engine.Advance(1.05f);
        Assert.True(menu.store_obj.activeSelf && menu.temploading.activeSelf);
        Assert.False(menu.menu.activeSelf || menu.container_Slider.activeSelf);
        Engine.Advance(1f);
        Assert.True(menu.container_Slider.activeSelf);
        Assert.Equal(1, Lines("Ad: interstitial"));
        Engine.Advance(1f);
        Assert.False(menu.temploading.activeSelf);
        // This Back comes just after 3.05 s, inside the 4 s lock, so the store stays open.
        Back();
        Assert.True(menu.store_obj.activeSelf);
    }

    [Fact]
    public void store_button_opens_the_store_with_its_background_and_no_overlay()
    {
        Launch();
        menu.store_View();
        // The same 1.05 s wait as play, but with the store background and no overlay; the slider
        // container still needs Run.
        Engine.Advance(1.05f);
        Assert.True(menu.store_obj.activeSelf && menu.bg_Store_Sprite.activeSelf);
        Assert.False(menu.menu.activeSelf || menu.bg_Menu_Sprite.activeSelf || menu.temploading.activeSelf);
        Engine.Run();
        Assert.True(menu.container_Slider.activeSelf);
    }

    [Fact]
    public void store_to_level_select_shows_the_chosen_planes_accessories()
    {
        // Only accessories index 2 show, as active_plane_acessaries compares each index with
        // selected_plane.
        PlayerPrefs.SetInt("selected_plane", 2);
        Launch();
        menu.store_View();
        Engine.Run();
        menu.select_level_dialogue();
        Assert.True(menu.levelsDialogue.activeSelf && Store_Manager.instance.plane_acessaries[2].activeSelf);
        Assert.False(menu.store_obj.activeSelf || Store_Manager.instance.plane_acessaries[0].activeSelf);
    }

    [Fact]
    public void a_locked_level_shows_its_group_and_text_and_offers_the_video()
    {
        Launch();
        menu.select_level_dialogue();
        // Level 2 is locked and not yet for sale. Its number shows with no price, and only
        // mission[1] is enabled. Start gives way to start_disable and the video offer.
        menu.level2_Button();
        Assert.Equal("2", menu.level_Number_Text.text);
        Assert.Equal("", menu.missions_Text.text);
        Assert.True(menu.levels_buttons[1].activeSelf && menu.levels_disable_buttons[0].activeSelf);
        Assert.False(menu.levels_buttons[0].activeSelf);
        Assert.Equal(menu.all_objective_text[1], menu.mission[1].text);
        Assert.False(menu.mission[0].enabled);
        Assert.True(menu.start_disable.activeSelf && menu.video_panel.activeSelf);
        Assert.False(menu.start.activeSelf);
        // Level 1 is unlocked, so start returns.
        menu.level1_Button();
        Assert.True(menu.start.activeSelf);
        Assert.False(menu.start_disable.activeSelf);
    }

    [Fact]
    public void the_price_shows_only_for_the_next_level_to_buy()
    {
        // With two levels played, level 3 is next to buy: level 1 shows no price, and level 3
        // shows 20000.
        PlayerPrefs.SetInt("level_played", 2);
        Launch();
        Assert.Equal("", menu.missions_Text.text);
        menu.level3_Button();
        Assert.Equal("Level Price : 20000", menu.missions_Text.text);
    }

    [Fact]
    public void the_video_is_offered_only_for_the_next_locked_level()
    {
        // Level 3 is locked, but level 2 is the next locked one, so no video is offered.
        Launch();
        menu.level3_Button();
        Assert.True(menu.start_disable.activeSelf);
        Assert.False(menu.video_panel.activeSelf);
    }

    [Fact]
    public void levels_4_to_6_type_their_text_letter_by_letter()
    {
        Launch();
        menu.select_level_dialogue();
        menu.level4_Button();
        // After 0.5 s the text is a non-empty proper beginning of the objective; StartsWith takes
        // the expected beginning first. Run lets the typing finish.
        Engine.Advance(0.5f);
        Assert.NotEqual("", menu.mission[3].text);
        Assert.StartsWith(menu.mission[3].text, menu.all_objective_text[3]);
        Assert.NotEqual(menu.all_objective_text[3], menu.mission[3].text);
        Engine.Run();
        Assert.Equal(menu.all_objective_text[3], menu.mission[3].text);
    }

    [Fact]
    public void Chinese_shows_the_Chinese_text()
    {
        Constant.Language = "zh";
        Launch();
        menu.level1_Button();
        Assert.Equal(menu.zh_all_objective_text[0], menu.mission[0].text);
    }

    [Fact]
    public void with_enough_cash_the_level_loads_after_2_s_and_startLevel_loads_scene_1()
    {
        // 10000 is enough and 9999 is not: enough cash loads scene 2, too little loads scene 3.
        PlayerPrefs.SetInt("health_Index", 10000);
        Launch();
        menu.level1_Button();
        menu.load_level();
        Assert.True(menu.loading.activeSelf);
        // At 1.9 s the active scene is still 0, where Engine.Reset starts it; Run lets the 2 s
        // wait end.
        Engine.Advance(1.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // Loads finish immediately here, so scene 1 is active at once.
        menu.startLevel();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void with_too_little_cash_scene_3_loads()
    {
        PlayerPrefs.SetInt("health_Index", 9999);
        Launch();
        menu.level1_Button();
        menu.load_level();
        Engine.Run();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void back_buttons_return_level_select_to_store_store_to_menu_and_settings_to_menu()
    {
        // Returning from the store shows only plane index 1, through enable_plane_OnBack.
        PlayerPrefs.SetInt("selected_plane", 1);
        Launch();
        menu.store_View();
        Engine.Run();
        menu.select_level_dialogue();
        // Level select goes back to the store, not the menu; each Run lets a transition finish
        // before the next button.
        menu.levelToMenu();
        Engine.Run();
        Assert.True(menu.store_obj.activeSelf);
        Assert.False(menu.levelsDialogue.activeSelf);
        menu.storeToMenu();
        Engine.Run();
        Assert.True(menu.menu.activeSelf && menu.static_plane.activeSelf && Store_Manager.instance.planes[1].activeSelf);
        Assert.False(menu.store_obj.activeSelf || Store_Manager.instance.planes[0].activeSelf);
        menu.setting();
        menu.backToMenu();
        Engine.Run();
        Assert.True(menu.menu.activeSelf);
        Assert.False(menu.settingDialogue.activeSelf);
    }

    [Fact]
    public void Back_opens_and_closes_the_quit_dialogue_and_leaves_each_panel()
    {
        Launch();
        Engine.Run();
        // From the menu, Back opens the quit dialogue and asks once for the quit video; another
        // Back closes it. From level select, Back goes to the store, then to the menu.
        Back();
        Assert.True(menu.quitDialogue.activeSelf);
        Assert.False(menu.menu.activeSelf);
        Assert.Equal(1, Lines("Ad: quit video"));
        Back();
        Assert.True(menu.menu.activeSelf);
        Assert.False(menu.quitDialogue.activeSelf);
        menu.store_View();
        Engine.Run();
        menu.select_level_dialogue();
        Back();
        Assert.True(menu.store_obj.activeSelf);
        Back();
        Assert.True(menu.menu.activeSelf);
        menu.setting();
        Back();
        Assert.True(menu.menu.activeSelf);
        Assert.False(menu.settingDialogue.activeSelf || menu.quitDialogue.activeSelf);
    }

    [Fact]
    public void Back_closes_the_video_offer_and_the_dialogues_before_the_quit_dialogue()
    {
        Launch();
        menu.store_View();
        Engine.Run();
        menu.select_level_dialogue();
        menu.level2_Button();
        // Back closes the video offer first and leaves level select open.
        Back();
        Assert.True(menu.levelsDialogue.activeSelf);
        Assert.False(menu.video_panel.activeSelf);
        menu.levelToMenu();
        menu.storeToMenu();
        Engine.Run();
        // Each dialogue opened here takes one Back to close before Back reaches the quit dialogue.
        menu.inapp_cash_dialogue.SetActive(true);
        Back();
        menu.ad_life_dialogue.SetActive(true);
        Back();
        Assert.False(menu.inapp_cash_dialogue.activeSelf || menu.ad_life_dialogue.activeSelf || menu.quitDialogue.activeSelf);
        Back();
        Assert.True(menu.quitDialogue.activeSelf);
    }

    [Fact]
    public void a_second_Back_while_a_transition_runs_does_nothing()
    {
        Launch();
        Engine.Run();
        // The first Back starts a transition that is still running 1.5 s later. The second Back is
        // ignored, so the quit dialogue ends up open.
        Engine.Press(KeyCode.Escape);
        Engine.Advance(1.5f);
        Back();
        Assert.True(menu.quitDialogue.activeSelf);
        Assert.False(menu.menu.activeSelf);
    }

    [Fact]
    public void No_returns_to_the_menu_and_Yes_quits_saving_the_prefs()
    {
        Launch();
        Engine.Run();
        Back();
        menu.noButton();
        Engine.Run();
        Assert.True(menu.menu.activeSelf);
        Assert.False(menu.quitDialogue.activeSelf);
        // Application.Quit saves PlayerPrefs, so the file deleted at construction now exists.
        menu.yesButton();
        Assert.Equal(1, Lines("Application.Quit"));
        Assert.True(File.Exists(PlayerPrefs.file));
    }

    [Fact]
    public void settings_switches_save_and_mute_and_are_kept_after_a_restart()
    {
        Launch();
        menu.setting();
        Assert.True(menu.settingDialogue.activeSelf);
        Assert.False(menu.menu.activeSelf);
        // sound() swaps the icons without saving SFX; the click methods save 0 and mute the plane,
        // fly and music sources.
        menu.sound();
        Assert.True(menu.soundOff.activeSelf);
        Assert.False(menu.soundOn.activeSelf || PlayerPrefs.HasKey("SFX"));
        menu.MenuSound_click(false);
        menu.MenuMusic_click(false);
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
        Assert.True(PlaySound.instance.plane_sound.mute && PlaySound.instance.fly_sound.mute && PlaySound.instance.bg_music.mute);
        // NewStart keeps the prefs file and reloads it, so the off icons and mutes come back only
        // from saved values.
        NewStart();
        Launch();
        Assert.True(menu.soundOff.activeSelf && menu.musicOff.activeSelf);
        Assert.True(PlaySound.instance.plane_sound.mute && PlaySound.instance.bg_music.mute);
        menu.MenuSound_click(true);
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
        Assert.False(PlaySound.instance.plane_sound.mute);
    }

    [Fact]
    public void links_open_their_pages_and_share_only_clicks()
    {
        Launch();
        // Five clicks give five button sounds; three open an https page, and the two shares open
        // none.
        menu.more();
        menu.link_modrenGalaxy();
        menu.link_VrXracer();
        menu.share();
        menu.fbShare();
        Assert.Equal(3, Lines("Open URL: https://"));
        Assert.Equal(5, Lines("Sound: button_click"));
    }

    [Fact]
    public void video_for_a_level_asks_for_a_rewarded_video_and_closing_clears_the_flag()
    {
        Launch();
        menu.level2_Button();
        // Sets a static flag that NewStart never resets; closing the panel clears it.
        menu.watch_video();
        Assert.True(Menu_Manager.is_videoForlevel);
        Assert.Equal(1, Lines("Ad: rewarded video"));
        menu.close_videoPanel();
        Assert.False(Menu_Manager.is_videoForlevel || menu.video_panel.activeSelf);
    }

    [Fact]
    public void switches_unlock_all_levels_and_delete_the_saved_data()
    {
        // The switch is set before wake, so all six levels unlock and level 6 can start.
        Launch("unlock_All_levels");
        Assert.Equal(6, PlayerPrefs.GetInt("level_Unlocked"));
        Assert.False(menu.locked_levels.activeSelf);
        menu.level6_Button();
        Assert.True(menu.start.activeSelf);
        // Set after launch, deletePrefs takes effect on the next frame and removes the saved
        // level.
        menu.deletePrefs = true;
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("level_Unlocked"));
    }
}
