using UnityEngine;
using UnityEngine.SceneManagement;

public class StopSounds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clears whatever the persistent AudioManager carried over, then restarts only the main
        // menu music.
        AudioManager.Instance.StopAllSound();
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            AudioManager.Instance.Play("MainMenuBackground");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
