using UnityEngine;

/// <summary>
/// Plays the music from the start and the sound effects, which are heard only while isSoundOn.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public static bool isSoundOn = true;
    public AudioSource audioSource;
    public AudioSource effectsSource;
    public AudioClip buttonClip;
    [HideInInspector]
    public float originalVolume;

    void Awake()
    {
        instance = this;
        originalVolume = audioSource.volume;
        audioSource.Play();
    }

    public void SetVolume(float v)
    {
        audioSource.volume = v;
    }

    public void ButtonSound()
    {
        Play(buttonClip);
    }

    public static void Play(AudioClip clip)
    {
        if (isSoundOn)
        {
            instance.effectsSource.PlayOneShot(clip);
        }
    }
}
