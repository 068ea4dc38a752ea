/*
 * Inspector-editable settings for one named clip; AudioManager copies them onto the AudioSource it
 * creates and stores in source.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0, 1f)]
    public float volume;
    private float minVolume = 0;

    [Range(-1f, 3f)]
    public float pitch;

    public bool isLooping;

    [HideInInspector]
    public AudioSource source;

    /// <summary>
    /// Raises a negative volume to minVolume, which is 0, so -0.3 becomes 0.
    /// </summary>
    public void comproveMinVolume()
    {
        if (volume <= 0)
        {
            volume = minVolume;
        }
    }
}
