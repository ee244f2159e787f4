/*
 * Keeps one static AudioManager, assigned in Awake, and plays clips chosen by SoundNames through
 * one AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public static AudioManager audioManager;
    public AudioSource audioSource;
    /// <summary>
    /// Indexed by the SoundNames integer value, so the clips must follow enum order, from Button at
    /// 0 to Light at 5.
    /// </summary>
    public AudioClip[] audioSounds;
    
    public enum SoundNames
    {
        Button,
        Walk,
        Jump,
        Alert,
        Door,
        Light,
    }

    public static AudioManager Instance()
    {
        if (audioManager != null)
            return audioManager;
        else
            return null;
    }

	// Use this for initialization
	void Awake () 
    {
        audioManager = this;
	}
	
	// Update is called once per frame
    void Update()
    {

	
	}

    public void PlaySound(SoundNames soundID)
    {
        // A request made while the source is still playing is dropped, not queued.
        if (audioSource.isPlaying != true)
        {
            audioSource.clip = audioSounds[(int)soundID];
            audioSource.PlayOneShot(audioSounds[(int)soundID]);
            return;
        }
    }
}
