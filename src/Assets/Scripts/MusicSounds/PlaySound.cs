using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public string[] sound;
    public string soundToStop;

    // Start is called before the first frame update
    void Start()
    {
        // An empty soundToStop skips the stop. Otherwise the stop runs before the listed sounds
        // start, in order.
        if (soundToStop != "")
        {
            AudioManager.Instance.Stop(soundToStop);
        }
        for (int i = 0; i < sound.Length; i++)
        {
            AudioManager.Instance.Play(sound[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
