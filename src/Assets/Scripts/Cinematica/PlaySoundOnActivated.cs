/*
 * Plays Sound once each time instantiate becomes true; counter blocks repeats until instantiate
 * goes false and resets it to 0.
 */
using UnityEngine;

public class PlaySoundOnActivated : MonoBehaviour
{
    public string Sound;
    public bool instantiate;
    private int counter;
    private void Awake()
    {
        
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(instantiate && counter == 0)
        {
            AudioManager.Instance.Play(this.Sound);
            counter++;
        }
        if(!instantiate)
        {
            counter = 0;
        }
    }
}
