/*
 * Builds the menu scene in an order the scripts depend on. Sound and slider objects come first.
 * Menu_Manager is added to an inactive object so its Awake waits, and its public GameObject fields
 * are filled by reflection with new objects named after them. Its arrays, texts, clips and the
 * Store_Manager are filled next. Switches are applied last, and activation wakes the manager with
 * every field set. Status later reads the same objects back through the manager and the panels
 * array.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Does the scene's part: builds the objects that the menu scene holds, sets every field that the
/// menu's scripts use, then wakes Menu_Manager. The Inspector switches named in switches
/// (unlock_All_levels, deletePrefs) are turned on before it wakes.
/// </summary>
public class MenuScene
{
    public readonly Menu_Manager manager;
    readonly GameObject[] panels;

    // The Menu_Manager objects that the scene starts with hidden; the others start shown.
    static readonly string[] hidden =
    {
        "quitDialogue", "levelsDialogue", "settingDialogue", "store_obj", "bg_Store_Sprite", "loading",
        "temploading", "container_Slider", "health_dialogue", "inapp_cash_dialogue", "ad_life_dialogue",
        "video_panel", "start_disable", "soundOff", "musicOff"
    };


    public MenuScene(params string[] switches)
    {
        // Added to an active object, so its Awake runs here, before PlaySound and Menu_Manager
        // wake.
        new GameObject("MyAudioSettings").AddComponent<MyAudioSettings>();

        // Awake sets PlaySound.instance at once while its sources are still null; they are set
        // before the first frame, when Start applies the mute flags.
        PlaySound sound = new GameObject("PlaySound").AddComponent<PlaySound>();
        sound.button_sound = Add<AudioSource>("button_click");
        sound.plane_sound = Add<AudioSource>("plane_sound");
        sound.fly_sound = Add<AudioSource>("fly_sound");
        sound.bg_music = Add<AudioSource>("bg_music");

        sliderMgr slider = new GameObject("SliderMgr").AddComponent<sliderMgr>();
        slider.slider = Add<Slider>("loading_slider");
        // Hidden until sliderMgr.enableSlider turns it on.
        slider.slider.gameObject.SetActive(false);

        GameObject menuObject = new GameObject("Menu_Manager");
        // Inactive before AddComponent, so Menu_Manager's Awake is held back until the final
        // activation, when every field below is set.
        menuObject.SetActive(false);
        manager = menuObject.AddComponent<Menu_Manager>();
        // Only fields of type GameObject get an object, named after the field: quitDialogue gets
        // an object named "quitDialogue".
        foreach (FieldInfo field in typeof(Menu_Manager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            GameObject panel = new GameObject(field.Name);
            // Shown unless listed in hidden: "menu" starts shown, "loading" starts hidden.
            panel.SetActive(!hidden.Contains(field.Name));
            field.SetValue(manager, panel);
        }
        // Named level_button_1 to level_button_6; index 0 is level 1, as the tests read
        // levels_buttons[1] for level 2.
        manager.levels_buttons = Objects("level_button", 6);
        manager.levels_disable_buttons = Objects("level_disable_button", 6);
        manager.plane_images = Objects("plane_image", 3);
        manager.missions_Text = Add<Text>("missions_Text");
        manager.level_Number_Text = Add<Text>("level_Number_Text");
        manager.mission = Enumerable.Range(1, 6).Select(i => Add<Text>("mission_" + i)).ToArray();
        // Entry i is the objective of level i+1, shown in mission[i]; the Chinese array keeps the
        // same order.
        manager.all_objective_text = new[]
        {
            "Fly through the rings", "Shoot down five drones", "Land on the carrier",
            "Escort the cargo plane", "Destroy the radar", "Beat the enemy ace"
        };
        manager.zh_all_objective_text = new[]
        {
            "穿过所有圆环", "击落五架无人机", "降落在航母上", "护送运输机", "摧毁雷达站", "击败敌方王牌"
        };
        // Each panel gets an Animation with one 1 s clip under exactly this name; the indexer
        // gives null for any other name.
        Clip(manager.menu, "menu_anim");
        Clip(manager.store_obj, "store_anim");
        Clip(manager.quitDialogue, "quit_anim");
        Clip(manager.levelsDialogue, "levels_anim");
        Clip(manager.settingDialogue, "setting_anim 1");

        // store_manager_ is not in hidden, so this Awake sets Store_Manager.instance here, before
        // the arrays below are filled.
        Store_Manager store = manager.store_manager_.AddComponent<Store_Manager>();
        store.planes = Objects("plane", 3);
        store.plane_acessaries = Objects("plane_acessaries", 3);
        store.plane_price_texts = Enumerable.Range(1, 3).Select(i => Add<Text>("plane_price_" + i)).ToArray();
        // Index-aligned with planes: an unowned plane 0 shows "Plane Price : 5000".
        store.plane_prices = new[] { 5000, 15000, 30000 };

        // The panels Status reports, in this order, by object name, so the slider appears as
        // "loading_slider".
        panels = new[]
        {
            manager.menu, manager.store_obj, manager.levelsDialogue, manager.settingDialogue, manager.quitDialogue,
            manager.video_panel, manager.temploading, manager.loading, slider.slider.gameObject, manager.container_Slider,
            manager.inapp_cash_dialogue, manager.ad_life_dialogue
        };

        // Each switch must name a public bool field; an unknown name leaves GetField null and
        // SetValue throws. They are set before activation so Awake and Start see them.
        foreach (string name in switches)
        {
            typeof(Menu_Manager).GetField(name).SetValue(manager, true);
        }
        // Wakes Menu_Manager; its Start follows on the next Engine.Frame.
        menuObject.SetActive(true);
    }


    /// <summary>
    /// One line of what is shown: panels, level label, price label, mission text, icons, and what
    /// PlaySound mutes.
    /// </summary>
    public string Status()
    {
        string shown = string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name));
        // Enabled entries only, joined with no separator; a disabled entry drops out even if it
        // still holds text.
        string mission = string.Concat(manager.mission.Where(t => t.enabled).Select(t => t.text));
        GameObject[] icons = { manager.soundOn, manager.soundOff, manager.musicOn, manager.musicOff };
        return "shown: " + shown + " | level " + manager.level_Number_Text.text + " | " + manager.missions_Text.text
            + " | mission: " + mission + " | icons: " + string.Join(" ", icons.Where(i => i.activeSelf).Select(i => i.name))
            + " | music muted: " + PlaySound.instance.bg_music.mute + " | plane muted: " + PlaySound.instance.plane_sound.mute;
    }


    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Names count from 1: Objects("plane", 3) gives plane_1 to plane_3, all active.
    /// </summary>
    static GameObject[] Objects(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new GameObject(name + "_" + i)).ToArray();
    }

    static void Clip(GameObject panel, string name)
    {
        panel.AddComponent<Animation>().AddClip(name, 1f);
    }
}
