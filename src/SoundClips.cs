/*
 * Holds the game's sound clips and publishes the last woken instance in instanse.
 */
using UnityEngine;

public class SoundClips : MonoBehaviour {

    public static SoundClips instanse;
    public AudioClip buttonClick2, buttonClick3, FindObject1, FindObject3, jailSound;

    void Awake () {
        instanse = this;
    }
}
