/*
 * Plays or stops the first three names in Sounds through AudioManager whenever the matching flag
 * is true, checking every frame. Once any flag is set, Sounds needs at least three entries.
 */
using UnityEngine;

public class Cinematic : MonoBehaviour
{
    public string[] Sounds;

    public bool playSound1;
    public bool playSound2;
    public bool playSound3;

    public bool stopSound1;
    public bool stopSound2;
    public bool stopSound3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Play is called on every frame the flag stays true, and AudioSource.Play restarts a clip
        // that is already playing; PlaySoundOnActivated uses a counter to play only once.
        if (playSound1)
        {
            AudioManager.Instance.Play(Sounds[0]);
        }
        if (stopSound1)
        {
            AudioManager.Instance.Stop(Sounds[0]);
        }
        
        if (playSound2)
        {
            AudioManager.Instance.Play(Sounds[1]);
        }
        if (stopSound2)
        {
            AudioManager.Instance.Stop(Sounds[1]);
        }

        if (playSound3)
        {
            AudioManager.Instance.Play(Sounds[2]);
        }
        if (stopSound3)
        {
            AudioManager.Instance.Stop(Sounds[2]);
        }
    }
}
