/*
 * Drives the main menu scene: it seeds default PlayerPrefs, switches between the menu, store,
 * level-select, settings and quit panels, and starts a level after a price check. Panel changes
 * share one pattern: an Animation clip is played backward from its end, then an Invoke one second
 * later swaps which GameObjects are active and puts the clip speed back to 1. The anim_played flag
 * and delayed anim_played_set calls block the Escape key while those transitions run. Level
 * buttons store the chosen level in level_number, which level_selection_pannel, print_text,
 * disable_text and load_level all read. Audio choices are saved through MyAudioSettings, and ad
 * calls go through AdsManager.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class Menu_Manager : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this object's Start has run.
    /// </summary>
    public static Menu_Manager instance;
    public static bool show_Admob_Once = true;

    /// <summary>
    /// isEscape becomes true when Escape hides the menu to open the quit dialogue, and the next
    /// Escape press then runs play_quit. isSound and isMusic track the on/off icons that sound and
    /// music flip.
    /// </summary>
    bool isEscape, isSound = true, isMusic = true;
    public GameObject store_manager_,
        player, static_plane, menu, quitDialogue, levelsDialogue;               //canvases
    /// <summary>
    /// Two groups of three: indices 0 to 2 serve levels 1 to 3 and indices 3 to 5 serve levels 4 to
    /// 6, so level_selection_pannel needs six entries in each array.
    /// </summary>
    public GameObject[] levels_buttons, levels_disable_buttons;
    /// <summary>
    /// Currently selected level, 1 to 6. print_text, disable_text and the objective arrays are
    /// indexed with level_number - 1.
    /// </summary>
    int level_number = 1;
    public Text missions_Text;
    public GameObject[] plane_images;

    public GameObject settingDialogue, soundOn, soundOff, musicOn, musicOff,
        store_obj,
        bg_Menu_Sprite, bg_Store_Sprite;
    /// <summary>
    /// While deletePrefs is set, Update clears all PlayerPrefs on every frame. While
    /// unlock_All_levels is set, Awake stores 6 as the highest unlocked level.
    /// </summary>
    public bool deletePrefs,
     unlock_All_levels;
    int levelUnlocked;
    /// <summary>
    /// Highest unlocked level, read from the level_Unlocked preference. Level N can start only when
    /// this is at least N.
    /// </summary>
    int level_unlocked = 1;
    public static bool isPlay;


    public GameObject start, start_disable, locked_levels, loading, temploading;



    public Text level_Number_Text;
    /// <summary>
    /// True while Escape input is accepted. It is cleared when a transition starts and set back by
    /// a delayed anim_played_set.
    /// </summary>
    bool anim_played = true;
    Animation menu_ani, store_ani, quit_ani, level_ani, setting_ani;

    public GameObject container_Slider;

    public GameObject    health_dialogue,
                        inapp_cash_dialogue,
                        ad_life_dialogue;


    /// <summary>
    /// One objective string per level, indexed by level_number - 1. Awake copies one of the two
    /// arrays into obj_text based on Constant.Language.
    /// </summary>
    public string[] all_objective_text,
       zh_all_objective_text;
    string[] obj_text, empty_array;
    /// <summary>
    /// Per-level objective Text slots, six expected. Only the slot for the selected level stays
    /// enabled.
    /// </summary>
    public Text[] mission;
    /// <summary>
    /// Seconds waited between letters when print_text types an objective out for levels 4 to 6.
    /// </summary>
    public float letterPause = 0.2f;
    /// <summary>
    /// Index of the level whose price is shown. level_selection_pannel and load_level compare it
    /// with level_number - 1.
    /// </summary>
    int level_played = 0;

    public GameObject video_panel;

    /// <summary>
    /// Set by watch_video before a rewarded ad is requested, and cleared by close_videoPanel and by
    /// Start.
    /// </summary>
    public static bool is_videoForlevel = false;
    void Awake()
    {


        // Ads default to enabled. showAdmobBanner, showAdmobIntestital and show_aplovinVid act
        // only when this string equals "true".
        if (!PlayerPrefs.HasKey("AdStatus"))
        {
            PlayerPrefs.SetString("AdStatus", "true");

        }


        // A fresh install starts with only level 1 unlocked.
        if (!PlayerPrefs.HasKey("level_Unlocked"))
        {
            PlayerPrefs.SetInt("level_Unlocked", 1);
        }




        // Overwrites the stored progress on each Awake while the flag is set, which opens all six
        // levels.
        if (unlock_All_levels)
        {
            
           
            PlayerPrefs.SetInt("level_Unlocked", 6);
        }


        if (!PlayerPrefs.HasKey("level_played"))
        {
            PlayerPrefs.SetInt("level_played", level_played);
        }
        // Read after the default is written, so a missing key yields 0 and the first level's price
        // is shown.
        level_played = PlayerPrefs.GetInt("level_played");



        level_unlocked_refresh();


        // Each of these objects needs an Animation component. Otherwise the cached reference is
        // null and the later reverse-play code throws.
        store_ani = store_obj.GetComponent<Animation>();
        quit_ani = quitDialogue.GetComponent<Animation>();
        level_ani = levelsDialogue.GetComponent<Animation>();
        setting_ani = settingDialogue.GetComponent<Animation>();
        menu_ani = menu.GetComponent<Animation>();


        // Any language other than "zh" uses all_objective_text.
        if (Constant.Language != "zh")
        {
            obj_text = all_objective_text;
        }
        else
        {
            print("123");
            obj_text = zh_all_objective_text;
        }


        Debug.Log("主界面");

    }


    /// <summary>
    /// Reloads level_Unlocked, resets the displayed level number to 1, and hides the locked_levels
    /// cover once more than three levels are open. For example, a stored 4 hides the cover while a
    /// stored 3 leaves it as it was. Nothing here shows the cover again.
    /// </summary>
    public void level_unlocked_refresh()
    {
        if (PlayerPrefs.HasKey("level_Unlocked"))
        {
            level_unlocked = PlayerPrefs.GetInt("level_Unlocked");

            level_Number_Text.text = "1";

            if (level_unlocked > 3)
            {
                locked_levels.SetActive(false);
            }

        }
    }




    // Use this for initialization
    void Start()
    {
        instance = this;
        // Forces normal time scale so the Invoke delays and animations in this script run at their
        // usual speed.
        Time.timeScale = 1;
        level_number = 1;

        isEscape = false;
        isPlay = false;
        is_videoForlevel = false;


        // The icons follow the saved values. A value other than 0 or 1 leaves both icons as they
        // were set in the scene.
        if (MyAudioSettings.background == 1)
        {
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else if (MyAudioSettings.background == 0)
        {
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }


        if (MyAudioSettings.soundEffects == 1)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (MyAudioSettings.soundEffects == 0)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        // The local flags start from the saved settings, so the first sound or music toggle flips
        // from the real state.
        isMusic = MyAudioSettings.background == 1;
        isSound = MyAudioSettings.soundEffects == 1;


        // When this flag is set, the menu is skipped and the store opens directly. The slider
        // appears once the store has been up for about a second.
        if (Game_Manager.isLevel_Continue)
        {
            menu.SetActive(false);
            store_obj.SetActive(true);
            isPlay = true;
            static_plane.SetActive(false);

            // Needs Store_Manager.instance to be assigned before this Start runs.
            Store_Manager.instance.plane_price_refresh();

            Invoke("activate_container_Slider", 1.01f);

        }
        else
        {
            // Normal entry shows level 1 in the selection panel, since level_number was just set
            // to 1.
            level_selection_pannel();
        }





        // This runs after the Invoke above is scheduled but before it fires, so on the continue
        // path the slider still appears 1.01 s later.
        container_Slider.SetActive(false);
        // Keeps the screen from dimming while the menu sits idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        hideAdmobInt();
        Invoke("hideAdmobInt", 0.5f);


        showAdmobBanner();


    }


    /// <summary>
    /// Shows the top banner only when ads are enabled in preferences.
    /// </summary>
    void showAdmobBanner()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            AdsManager.Instance.ShowBannerAtTop();

        }
    }


    void hideAdmobBanner()
    {

        AdsManager.Instance.HideBanner();
    }

    void hideAdmobInt()
    {

    }

    /// <summary>
    /// Shows the interstitial only when ads are enabled. play schedules this call 1.2 s after the
    /// Play button is pressed.
    /// </summary>
    void showAdmobIntestital()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }



    void show_Mediation()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (deletePrefs == true)
        {
            PlayerPrefs.DeleteAll();
        }



        // Escape acts only when no transition is running. anim_played is cleared here and set back
        // two seconds later by the Invoke at the end of this block.
        if (Input.GetKeyDown(KeyCode.Escape) && anim_played == true)
        {
            // Every branch except the main-menu one flips isEscape back. As a result, isEscape
            // stays true only while the quit dialogue is opened from the menu, and the next press
            // falls to play_quit.
            isEscape = !isEscape;
            anim_played = false;


            if (isEscape)
            {
                // The checks run in order. Each panel branch skips itself while a cash, ad-life or
                // temporary loading overlay is open, so the overlay branches further down close
                // that overlay first.
                if (menu.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
                {
                    ad_life_dialogue.SetActive(false);
                    inapp_cash_dialogue.SetActive(false);
                    // A negative speed with time set to the clip length plays menu_anim backward
                    // from its end. play_click_anim_active swaps to the quit dialogue a second
                    // later.
                    menu_ani["menu_anim"].speed = -1;
                    menu_ani["menu_anim"].time = menu_ani["menu_anim"].length;
                    menu_ani.Play("menu_anim");

                    Invoke("play_click_anim_active", 1f);

                    showAdmobBanner();
                }


                else if (levelsDialogue.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
                {

                    isEscape = !isEscape;
                    // An open video offer is closed first, and a second press then leaves the
                    // level panel.
                    if (video_panel.activeSelf)
                    {
                        close_videoPanel();
                    }
                    else
                    {
                        level_2_menu();
                        ad_life_dialogue.SetActive(false);
                        inapp_cash_dialogue.SetActive(false);
                    }

                }

                else if (store_obj.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
                {

                    isEscape = !isEscape;

                    storeToMenu_anim_play();

                    inapp_cash_dialogue.SetActive(false);
                    ad_life_dialogue.SetActive(false);
                }
                else if (settingDialogue.activeInHierarchy)
                {
                    isEscape = !isEscape;
                    back_2_menu();
                }
                else if (inapp_cash_dialogue.activeSelf)
                {
                    isEscape = !isEscape;
                    inapp_cash_dialogue.SetActive(false);
                }
                else if (temploading.activeSelf == true)
                {
                    isEscape = !isEscape;

                    temploading.SetActive(false);
                }

                // Checked after the chain, so any Escape press closes the ad-life dialogue and
                // resets isEscape to false.
                if (ad_life_dialogue.activeSelf)
                {
                    isEscape = false;
                    ad_life_dialogue.SetActive(false);
                }

            }
            else
            {
                play_quit();
            }

            Invoke("anim_played_set", 2f);

        }
    }

    /// <summary>
    /// Runs one second after the menu clip starts backward. It shows the quit dialogue, hides the
    /// menu and restores forward speed so the next forward play of menu_anim works. An ad request
    /// follows 0.8 s later.
    /// </summary>
    void play_click_anim_active()
    {
        quitDialogue.SetActive(true);
        menu.SetActive(false);
        menu_ani["menu_anim"].speed = 1;

        Invoke("show_aplovinVid", 0.8f);
    }


    /// <summary>
    /// Requests the ad only when the AdStatus preference is "true".
    /// </summary>
    void show_aplovinVid()
    {

        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            AdsManager.Instance.showHezap_elseAplovin();
        }
    }


    /// <summary>
    /// Target of the delayed Invokes that re-enable Escape handling after a transition.
    /// </summary>
    void anim_played_set()

    {
        anim_played = true;
    }


    /// <summary>
    /// Plays the quit clip backward, and quit_reverse_anim brings the menu back a second later.
    /// </summary>
    void play_quit()
    {
        quit_ani["quit_anim"].speed = -1;
        quit_ani["quit_anim"].time = quit_ani["quit_anim"].length;
        quit_ani.Play("quit_anim");

        Invoke("quit_reverse_anim", 1f);
    }

    /// <summary>
    /// Restoring speed to 1 is needed so the quit clip plays forward the next time the dialogue
    /// opens.
    /// </summary>
    void quit_reverse_anim()
    {
        quitDialogue.SetActive(false);
        menu.SetActive(true);
        quit_ani["quit_anim"].speed = 1;


    }
    /// <summary>
    /// Play button. It locks Escape for 4 s, refreshes store prices and plays the menu out.
    /// Timeline after the call: the menu swaps to the store at 1 s, the temporary loading overlay
    /// shows from 1 s to 3 s, the interstitial fires at 1.2 s and the slider appears at 2.01 s.
    /// </summary>
    public void play()
    {
        click_sound();

        isPlay = true;


        anim_played = false;
        Invoke("anim_played_set", 4f);



        static_plane.SetActive(false);
        // Needs Store_Manager.instance to be assigned.
        Store_Manager.instance.plane_price_refresh();


        play_click_anim();

        Invoke("activate_container_Slider", 2.01f);
        Invoke("activate_temploading", 1f);
        Invoke("deactivate_temploading", 3f);


        Invoke("showAdmobIntestital", 1.2f);

        Debug.Log("选飞机");
    }

    /// <summary>
    /// Target of delayed Invokes from Start, play and store_View.
    /// </summary>
    void activate_container_Slider()
    {
        container_Slider.SetActive(true);
    }


    /// <summary>
    /// The swap Invoke and the backward play start from the same call, so delay_play lands one
    /// second into the reversed clip.
    /// </summary>
    void play_click_anim()
    {
        Invoke("delay_play", 1f);
        menu_ani["menu_anim"].speed = -1;
        menu_ani["menu_anim"].time = menu_ani["menu_anim"].length;
        menu_ani.Play("menu_anim");
    }


    /// <summary>
    /// Swaps the menu for the store and restores forward speed on menu_anim for the next
    /// transition.
    /// </summary>
    void delay_play()
    {
        menu.SetActive(false);
        store_obj.SetActive(true);
        menu_ani["menu_anim"].speed = 1;
    }


    /// <summary>
    /// Moves from the store to the level panel at once, with no animation or Escape lock.
    /// </summary>
    public void select_level_dialogue()
    {

        click_sound();



        store_obj.SetActive(false);
        levelsDialogue.SetActive(true);


        Store_Manager.instance.active_plane_acessaries();


        Debug.Log("选关");
    }


    public void more()
    {

        click_sound();

        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio&hl=en");

    }


    public void share()
    {

        click_sound();

    }
    public void fbShare()
    {
        click_sound();
    }


    public void link_modrenGalaxy()
    {
        click_sound();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trafficgame");
    }

    public void link_VrXracer()
    {
        click_sound();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckgame");
    }

    /// <summary>
    /// Swaps the menu for settings at once. Closing settings goes through back_2_menu.
    /// </summary>
    public void setting()
    {
        click_sound();
        menu.SetActive(false);
        settingDialogue.SetActive(true);


        showAdmobBanner();
        Debug.Log("设置");
    }


    /// <summary>
    /// Works like play but with a 2 s Escape lock, a background swap, and no loading overlay or
    /// interstitial.
    /// </summary>
    public void store_View()
    {

        click_sound();

        isPlay = true;


        anim_played = false;
        Invoke("anim_played_set", 2f);


        play_click_anim();

        bg_Store_Sprite.SetActive(true);
        bg_Menu_Sprite.SetActive(false);

        Store_Manager.instance.plane_price_refresh();

        Invoke("activate_container_Slider", 2.01f);
    }



    /// <summary>
    /// Settings close button. It resets isEscape and plays the settings clip backward before
    /// returning to the menu.
    /// </summary>
    public void backToMenu()
    {
        click_sound();

        isEscape = false;


        back_2_menu();


        static_plane.SetActive(true);

        isPlay = false;
    }

    void back_2_menu()
    {
        // The clip name includes a space and must match the clip on the settings Animation
        // exactly.
        setting_ani["setting_anim 1"].speed = -1;
        setting_ani["setting_anim 1"].time = setting_ani["setting_anim 1"].length;
        setting_ani.Play("setting_anim 1");

        Invoke("back_2_menu_anim", 1f);
    }

    /// <summary>
    /// Also hides levelsDialogue, so the swap lands on the menu whichever of the two panels was
    /// open.
    /// </summary>
    void back_2_menu_anim()
    {
        menu.SetActive(true);
        levelsDialogue.SetActive(false);
        settingDialogue.SetActive(false);
        setting_ani["setting_anim 1"].speed = 1;
    }


    /// <summary>
    /// Plays the levels clip backward. level_2_menu_activation then shows store_obj, not the menu.
    /// </summary>
    public void levelToMenu()
    {

        click_sound();



        isEscape = false;


        level_2_menu();

        static_plane.SetActive(true);
        isPlay = false;
        Debug.Log("levelToMenu");
    }

    void level_2_menu()
    {
        level_ani["levels_anim"].speed = -1;
        level_ani["levels_anim"].time = level_ani["levels_anim"].length;
        level_ani.Play("levels_anim");

        Invoke("level_2_menu_activation", 1f);
    }

    void level_2_menu_activation()
    {
        levelsDialogue.SetActive(false);
        store_obj.SetActive(true);
        level_ani["levels_anim"].speed = 1;
    }

    /// <summary>
    /// Store back button. It plays the store out, restores the menu background and static plane,
    /// and clears isPlay. store_2_menu shows the menu after one second.
    /// </summary>
    public void storeToMenu()
    {
        click_sound();

        storeToMenu_anim_play();


        bg_Store_Sprite.SetActive(false);
        bg_Menu_Sprite.SetActive(true);

        static_plane.SetActive(true);

        Store_Manager.instance.enable_plane_OnBack();

        isPlay = false;


        Debug.Log("storeToMenu");
    }

    /// <summary>
    /// The swap is scheduled before the reverse play starts, so both are timed from this call.
    /// </summary>
    void storeToMenu_anim_play()
    {
        Invoke("store_2_menu", 1f);
        store_ani["store_anim"].speed = -1;
        store_ani["store_anim"].time = store_ani["store_anim"].length;
        store_ani.Play("store_anim");
    }

    void store_2_menu()
    {
        store_obj.SetActive(false);
        menu.SetActive(true);
        store_ani["store_anim"].speed = 1;
    }

    /// <summary>
    /// Quit dialogue No button. It clears isEscape so the next Escape opens the quit flow again.
    /// </summary>
    public void noButton()
    {
        click_sound();

        isEscape = false;
        play_quit();
    }

    public void yesButton()
    {

        click_sound();


        Application.Quit();


    }



    /// <summary>
    /// Looks up the SliderMgr object by name on each call, so that object must exist in the scene.
    /// </summary>
    public void startLevel()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
    }



    /// <summary>
    /// Only flips the local flag and icons. Nothing is saved here, unlike MenuSound_click.
    /// </summary>
    public void sound()
    {
        isSound = !isSound;

        if (isSound)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
    }

    public void music()
    {
        isMusic = !isMusic;

        if (isMusic)
        {
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else
        {
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
    }



    /// <summary>
    /// Sets MyAudioSettings.soundEffects to the opposite of status and lets the toggle flip it back
    /// while saving, so the result equals status. Trace: status true sets 0,
    /// ToggleSaveSoundEffectsSettings stores 1 - 0 = 1 and returns 1. Status false ends at 0.
    /// </summary>
    public void MenuSound_click(bool status)
    {
        soundOff.SetActive(!status);
        soundOn.SetActive(status);

        if (status == true)
        {
            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        else
        {
            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        // The sound players re-read the setting only after it has been saved.
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();
    }


    /// <summary>
    /// Uses the same round trip as MenuSound_click: status true ends with background 1 saved, and
    /// false ends with 0.
    /// </summary>
    public void MenuMusic_click(bool status)
    {
        musicOff.SetActive(!status);
        musicOn.SetActive(status);

        if (status == true)
        {
            MyAudioSettings.background = 0;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        else
        {
            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }

        PlaySound.instance.BgMusicCheck();

    }







    //----Levels_Selection_Region Start---



    //Select Level Section
    public void level1_Button()
    {
        level_number = 1;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        // StopAllCoroutines halts any earlier print_text that is still typing, and any other
        // coroutine on this behaviour, before the new objective starts.
        StopAllCoroutines();
        StartCoroutine(print_text());

        // Level 1 has no disabled branch. Start is enabled whenever level_unlocked is at least 1.
        if (level_unlocked >= 1)
        {
            start.SetActive(true);
            start_disable.SetActive(false);

        }
        click_sound();
    }

    public void level2_Button()
    {
        level_number = 2;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        StopAllCoroutines();
        StartCoroutine(print_text());


        // A locked level disables start. The video offer appears only for the level right after
        // the highest unlocked one. Example: level_unlocked 1 shows the offer for level 2, while
        // pressing level 3 with level_unlocked 1 only shows the disabled start.
        if (level_unlocked >= 2)
        {
            start.SetActive(true);
            start_disable.SetActive(false);
        }
        else
        {
            start.SetActive(false);
            start_disable.SetActive(true);
            if (level_unlocked == 1)
            {
                video_panel.SetActive(true);
            }
        }
        click_sound();
    }

    public void level3_Button()
    {
        level_number = 3;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        StopAllCoroutines();
        StartCoroutine(print_text());


        if (level_unlocked >= 3)
        {
            start.SetActive(true);
            start_disable.SetActive(false);
            // Opening level 3 when it is unlocked also hides the locked_levels cover.
            locked_levels.SetActive(false);
        }
        else
        {
            start.SetActive(false);
            start_disable.SetActive(true);
            if (level_unlocked == 2)
            {
                video_panel.SetActive(true);
            }
        }
        click_sound();
    }

    public void level4_Button()
    {
        level_number = 4;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        StopAllCoroutines();
        StartCoroutine(print_text());


        if (level_unlocked >= 4)
        {
            start.SetActive(true);
            start_disable.SetActive(false);
        }

        else
        {
            start.SetActive(false);
            start_disable.SetActive(true);
            if (level_unlocked == 3)
            {
                video_panel.SetActive(true);
            }
        }
        click_sound();
    }

    public void level5_Button()
    {
        level_number = 5;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        StopAllCoroutines();
        StartCoroutine(print_text());


        if (level_unlocked >= 5)
        {
            start.SetActive(true);
            start_disable.SetActive(false);
        }

        else
        {
            start.SetActive(false);
            start_disable.SetActive(true);
            if (level_unlocked == 4)
            {
                video_panel.SetActive(true);
            }
        }
        click_sound();
    }


    public void level6_Button()
    {
        level_number = 6;
        level_Number_Text.text = level_number + "";
        level_selection_pannel();

        StopAllCoroutines();
        StartCoroutine(print_text());


        if (level_unlocked >= 6)
        {
            start.SetActive(true);
            start_disable.SetActive(false);
        }

        else
        {
            start.SetActive(false);
            start_disable.SetActive(true);
            if (level_unlocked == 5)
            {
                video_panel.SetActive(true);
            }
        }



        click_sound();
    }




    //Objective Setting Section 
    IEnumerator print_text()
    {

        // Clears every slot first, so switching levels leaves no text from the previous one.
        foreach (Text _text in mission)
        {
            _text.text = string.Empty;
        }
        switch (level_number)
        {
            case 1:




                // Levels 1 to 3 set the whole objective at once. The trailing waits only delay the
                // end of the coroutine.
                mission[0].gameObject.SetActive(true);
                mission[0].enabled = true;

                // Called after the chosen slot is enabled, because disable_text turns off all the
                // others.
                disable_text();

                // obj_text needs an entry at level_number - 1, which means six strings for six
                // levels.
                mission[0].text = obj_text[level_number - 1];
                yield return 0;
                yield return new WaitForSeconds(letterPause);
                break;
            case 2:


                mission[1].gameObject.SetActive(true);
                mission[1].enabled = true;

                disable_text();


                mission[1].text = obj_text[level_number - 1];
                yield return 0;
                yield return new WaitForSeconds(letterPause);
                break;

            case 3:



                mission[2].gameObject.SetActive(true);
                mission[2].enabled = true;

                disable_text();


                mission[2].text = obj_text[level_number - 1];
                yield return 0;
                yield return new WaitForSeconds(letterPause);
                break;
            case 4:


                mission[3].gameObject.SetActive(true);
                mission[3].enabled = true;

                disable_text();




                // Levels 4 to 6 type the objective one letter per frame plus letterPause. With
                // letterPause 0.2, a 10-letter text takes a little over 2 s. Letters are appended
                // only while levelsDialogue is active, but the loop keeps running either way.
                foreach (char letter in obj_text[level_number - 1])
                {
                    if (levelsDialogue.activeInHierarchy)
                    {
                        mission[3].text += letter;
                    }
                    yield return 0;
                    yield return new WaitForSeconds(letterPause);
                }
                break;


            case 5:

                mission[4].gameObject.SetActive(true);
                mission[4].enabled = true;

                disable_text();


                foreach (char letter in obj_text[level_number - 1])
                {
                    if (levelsDialogue.activeInHierarchy)
                    {
                        mission[4].text += letter;
                    }
                    yield return 0;
                    yield return new WaitForSeconds(letterPause);
                }
                break;
            case 6:

                mission[5].gameObject.SetActive(true);
                mission[5].enabled = true;

                disable_text();




                foreach (char letter in obj_text[level_number - 1])
                {
                    if (levelsDialogue.activeInHierarchy)
                    {
                        mission[5].text += letter;
                    }
                    yield return 0;
                    yield return new WaitForSeconds(letterPause);
                }
                break;
        }

    }


    /// <summary>
    /// Disables every mission Text except the one at level_number - 1, comparing references.
    /// </summary>
    void disable_text()
    {

        foreach (Text _text in mission)
        {
            if (_text != mission[level_number - 1])
            {
                _text.enabled = false;
            }
        }
    }

    /// <summary>
    /// Highlights the selected level inside its group of three buttons. It shows the price line
    /// only when level_played equals level_number - 1. Example: level_played 2 with level_number 3
    /// shows "Level Price : 20000", and any other pairing clears the text.
    /// </summary>
    void level_selection_pannel()
    {
        switch (level_number)
        {
            case 1:

                levels_buttons[0].SetActive(true);
                levels_buttons[1].SetActive(false);
                levels_buttons[2].SetActive(false);

                levels_disable_buttons[0].SetActive(false);
                levels_disable_buttons[1].SetActive(true);
                levels_disable_buttons[2].SetActive(true);

                // Only the level 1 case switches plane_images.
                plane_images[0].SetActive(true);
                plane_images[1].SetActive(false);
                plane_images[2].SetActive(false);



                if (level_played == 0)
                {
                    missions_Text.text = "Level Price : " + 10000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }






                break;


            case 2:
                levels_buttons[0].SetActive(false);
                levels_buttons[1].SetActive(true);
                levels_buttons[2].SetActive(false);

                levels_disable_buttons[0].SetActive(true);
                levels_disable_buttons[1].SetActive(false);
                levels_disable_buttons[2].SetActive(true);


                if (level_played == 1)
                {
                    missions_Text.text = "Level Price : " + 10000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }


                break;

            case 3:

                levels_buttons[0].SetActive(false);
                levels_buttons[1].SetActive(false);
                levels_buttons[2].SetActive(true);

                levels_disable_buttons[0].SetActive(true);
                levels_disable_buttons[1].SetActive(true);
                levels_disable_buttons[2].SetActive(false);



                if (level_played == 2)
                {
                    missions_Text.text = "Level Price : " + 20000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }



                break;

            case 4:
                // Levels 4 to 6 touch only indices 3 to 5 and leave the first group as it was.
                levels_buttons[3].SetActive(true);
                levels_buttons[4].SetActive(false);
                levels_buttons[5].SetActive(false);

                levels_disable_buttons[3].SetActive(false);
                levels_disable_buttons[4].SetActive(true);
                levels_disable_buttons[5].SetActive(true);



                if (level_played == 3)
                {
                    missions_Text.text = "Level Price : " + 30000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }


                break;


            case 5:
                levels_buttons[3].SetActive(false);
                levels_buttons[4].SetActive(true);
                levels_buttons[5].SetActive(false);

                levels_disable_buttons[3].SetActive(true);
                levels_disable_buttons[4].SetActive(false);
                levels_disable_buttons[5].SetActive(true);



                if (level_played == 4)
                {
                    missions_Text.text = "Level Price : " + 40000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }


                break;


            case 6:
                levels_buttons[3].SetActive(false);
                levels_buttons[4].SetActive(false);
                levels_buttons[5].SetActive(true);

                levels_disable_buttons[3].SetActive(true);
                levels_disable_buttons[4].SetActive(true);
                levels_disable_buttons[5].SetActive(false);




                if (level_played == 5)
                {
                    missions_Text.text = "Level Price : " + 50000;
                }
                else
                {
                    missions_Text.text = string.Empty;
                }


                break;
        }



    }




    /// <summary>
    /// Shows the loading overlay at once and calls one of level1 to level6 two seconds later. When
    /// level_played equals level_number - 1, the health_Index preference must reach that level's
    /// price; otherwise level2 is scheduled, and a missing key reads as 0. Example: level 4 with
    /// level_played 3 and health_Index 25000 is below 30000, so level2 runs.
    /// </summary>
    public void load_level()
    {



        switch (level_number)
        {
            case 1:


                if (level_played == 0)//first level price is 10000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 10000)
                    {
                        activate_loading();
                        Invoke("level1", 2f);
                    }
                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level1", 2f);
                }

                break;
            case 2:


                if (level_played == 1)//second level price is 10000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 10000)
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level2", 2f);
                }
                break;
            case 3:



                if (level_played == 2)//3rd level price is 20000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 20000)

                    {
                        activate_loading();
                        Invoke("level3", 2f);
                    }

                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level3", 2f);
                }
                break;
            case 4:



                if (level_played == 3)//4th level price is 30000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 30000)
                    {
                        activate_loading();
                        Invoke("level4", 2f);
                    }
                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level4", 2f);
                }
                break;

            case 5:
                if (level_played == 4)//5th level price is 40000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 40000)
                    {
                        activate_loading();
                        Invoke("level5", 2f);
                    }
                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level5", 2f);
                }
                break;

            case 6:


                if (level_played == 5)//6th level is 50000
                {
                    if (PlayerPrefs.GetInt("health_Index") >= 50000)
                    {
                        activate_loading();
                        Invoke("level6", 2f);
                    }
                    else
                    {
                        activate_loading();
                        Invoke("level2", 2f);
                    }
                }
                else
                {

                    activate_loading();
                    Invoke("level6", 2f);
                }
                break;
        }



        click_sound();
    }

    void activate_loading()
    {
        loading.SetActive(true);
    }

    void activate_temploading()
    {
        temploading.SetActive(true);
    }

    void deactivate_temploading()
    {
        temploading.SetActive(false);
    }


    /// <summary>
    /// Each levelN passes N + 1 to enableSlider, so startLevel passes 1 and level6 passes 7.
    /// </summary>
    public void level1()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(2);
    }

    public void level2()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(3);
    }

    public void level3()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(4);
    }
    public void level4()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(5);
    }
    public void level5()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(6);
    }
    public void level6()
    {
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(7);
    }

    //Ads


    public void watch_video()
    {
        // The flag is raised before the rewarded ad request, and close_videoPanel lowers it.
        is_videoForlevel = true;

        AdsManager.Instance.showRewarded_UnityElseApplovin();

    }

    /// <summary>
    /// Also called by the Escape handler while the video offer is open.
    /// </summary>
    public void close_videoPanel()
    {
        is_videoForlevel = false;
        video_panel.SetActive(false);
    }


    /// <summary>
    /// Requires PlaySound.instance to exist. Most button handlers here call this.
    /// </summary>
    void click_sound()
    {
        PlaySound.instance.PlayButtonSound();
    }

}
