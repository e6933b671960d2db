/*
 * Keeps the sound-effect and music switches as static 0/1 flags loaded from PlayerPrefs, with
 * toggle helpers that save the flipped value and return it for the caller to assign.
 */
using UnityEngine;



public class MyAudioSettings : MonoBehaviour
{
    public static int background = 1;  
    public static int soundEffects = 1;


    // Use this for initialization
    void Awake()
    {
        // The listener is muted while the settings load and is set back to full volume afterward.
        AudioListener.volume = 0;


        if (PlayerPrefs.HasKey("SFX"))

        {
            soundEffects = PlayerPrefs.GetInt("SFX");

        }


        if (PlayerPrefs.HasKey("BackgroundSound"))
        {

            background = PlayerPrefs.GetInt("BackgroundSound");

        }



        AudioListener.volume = 1;
    }


    public static int ToggleSaveSoundEffectsSettings()
    {

        PlayerPrefs.SetInt("SFX", 1 - soundEffects);
        PlayerPrefs.Save();
        return         PlayerPrefs.GetInt("SFX");
    }

    public static int ToggleSaveBackgroundSoundSettings()
    {

        PlayerPrefs.SetInt("BackgroundSound", 1 - background);
        PlayerPrefs.Save();
        return     PlayerPrefs.GetInt("BackgroundSound");
    }
}
