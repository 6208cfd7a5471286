/*
 * Plays every clip through the one Sfx source, which the toggle mutes; Awake publishes the
 * instance and keeps its object alive across scene loads.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager instanse;
    public AudioSource Sfx;

    void Awake () {
        instanse = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayButtonSound(AudioClip clip)
    {
        Sfx.PlayOneShot(clip);
    }

    public void PlayOtherSound(AudioClip clip)
    {
        Sfx.PlayOneShot(clip);
    }

    /// <summary>While the sound is off nothing plays.</summary>
    public void toggleSoundOnOff()
    {
        Sfx.mute = !Sfx.mute;
    }
}
