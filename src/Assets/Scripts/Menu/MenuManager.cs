/*
 * Callbacks for UI buttons: load a scene and toggle the objective HUD for MainMenu or LVL1, play
 * the button sound, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadScene(string sceneName)
    {
        // Only MainMenu and LVL1 trigger a HUD toggle; other scene names just load.
        SceneManager.LoadScene(sceneName);
        switch (sceneName)
        {
            case "MainMenu":
                GameManager.instance.ObjectiveMenuDeactivate();
                break;
            case "LVL1":
                GameManager.instance.ObjectiveMenuActivate();
                break;
        }
    }

    public void PlayHudSound()
    {
        AudioManager.Instance.Play("MainMenuButton");
    }

    public void ApplicationQuit()
    {
        // Has no effect when running inside the editor.
        Application.Quit();
    }
}
