/*
 * Handlers for death-screen buttons: show the cursor, load a named scene while toggling the
 * objective menu, retry a boss fight by the recorded previous scene name, play a click sound, or
 * quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathCanvas : MonoBehaviour
{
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
        SceneManager.LoadScene(sceneName);
        if(sceneName == "MainMenu") { GameManager.instance.ObjectiveMenuDeactivate(); }
        if(sceneName == "SampleScene"){ GameManager.instance.ObjectiveMenuActivate(); }
        
    }
    public void LoadBoss()
    {
        string bossSceneName = GameManager.instance.previousSceneName;
        // Only the two boss scene names start a load; any other previous scene name, including
        // null, does nothing.
        switch (bossSceneName)
        {
            case "BossLVL1":
                SceneManager.LoadScene("BossLVL1");
                break;
            case "BossLVL2":
                SceneManager.LoadScene("BossLVL2");
                break;
            default:
                break;
        }
    }

    public void PlayHudSound()
    {
        AudioManager.Instance.Play("MainMenuButton");
    }

    public void ApplicationQuit()
    {
        Application.Quit();
    }
}
