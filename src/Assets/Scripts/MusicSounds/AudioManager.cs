/*
 * Persistent singleton that owns one AudioSource per Sound and plays or stops clips by name. Awake
 * builds the sources from the inspector settings. Update then overwrites every sound's volume with
 * the slider value each frame. SetSlider replaces the slider the volume is read from.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [HideInInspector] public float mainVolume;
    public float mainVolumeNull;
    [Range(0, 1f)] public float volume;

    public Sound[] sounds;

    public Slider volumeController;
    private GameObject volumeControllerObject;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        foreach (Sound s in sounds)
        {
            // All sources live on this GameObject, so they survive scene loads with it.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.isLooping;
        }
    }

    private void Update()
    {
        // The slider value replaces every per-sound volume each frame, so inspector volumes only
        // apply until the first Update; volumeController must be set in the inspector or through
        // SetSlider.
        volume = volumeController.value;
        volumeController.value = volume;
        foreach (Sound s in sounds)
        {
            s.volume = volume;
            s.source.volume = volume;
        }
    }

    public void Play(string name)
    {
        // Array.Find returns null for an unknown name, and s.source then throws; names must match
        // exactly, including case.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }

    public void Stop(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Stop();
    }

    public void SetSlider(Slider slider)
    {
        volumeController = slider;
    }

    public void StopAllSound()
    {
        foreach (Sound s in sounds)
        {
            s.source.Stop();
        }
    }
}
