using UnityEngine;
using UnityEngine.SceneManagement;

public class CinematicController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // timeScale persists across scene loads, and GameManager.PauseMenu sets it to 0. Resetting
        // it here lets the cinematic run at normal speed.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartCinematic()
    {
    }

    public void EndIntro()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void EndCinematic()
    {
        SceneManager.LoadScene("LVL1");
    }
}
