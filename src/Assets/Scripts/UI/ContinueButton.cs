/*
 * Resumes play from pause by hiding the menu and this button's parent, restoring normal time scale
 * and hiding the cursor.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour
{
    public GameObject pauseMenu;
    void Start()
    {
        
    }

    
    void Update()
    {

    }
    public void StopPause()
    {
        pauseMenu.SetActive(false);
        this.transform.parent.gameObject.SetActive(false);
        Time.timeScale = 1f;
        Cursor.visible = false;
    }
}
