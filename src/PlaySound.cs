using UnityEngine;



/// <summary>
/// Plays the button click and mutes the plane, fly and music sources by the saved flags in
/// MyAudioSettings (1 on, 0 off).
/// </summary>
public class PlaySound : MonoBehaviour
{
    public static PlaySound instance;
    public AudioSource button_sound, plane_sound, fly_sound, bg_music;


    void Awake()
    {
        instance = this;
    }


    // The saved settings are applied once, after MyAudioSettings has read them.
    void Start()
    {
        PlaneSoundCheck();
        flySoundCheck();
        BgMusicCheck();
    }


    public void PlayButtonSound()
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            button_sound.Play();
        }
    }

    public void PlaneSoundCheck()
    {
        plane_sound.mute = MyAudioSettings.soundEffects == 0;
    }

    public void flySoundCheck()
    {
        fly_sound.mute = MyAudioSettings.soundEffects == 0;
    }

    public void BgMusicCheck()
    {
        bg_music.mute = MyAudioSettings.background == 0;
    }
}
