/*
 * Holds the death and pause canvases, hides both when the scene starts, and offers methods that
 * only ever show them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasContainerController : MonoBehaviour
{
    public GameObject deathCanvas;
    public GameObject pauseCanvas;
    void Awake()
    {
        
    }
    void Start()
    {
        // The death canvas is optional, but the pause canvas must be assigned.
        if(deathCanvas != null)
        {
            deathCanvas.SetActive(false);
        }
        pauseCanvas.SetActive(false);
        // Time.timeScale is global and survives scene loads, so this clears any time scale left
        // over from a previous scene.
        Time.timeScale = 1f;
    }
    void Update()
    {
        
    }
    public void OnDeathActivation()
    {
        
        if (deathCanvas != null && !deathCanvas.activeSelf)
        {
            deathCanvas.SetActive(true);

        }
    }
    public void OnPauseActivation()
    {
        if (!pauseCanvas.activeSelf)
        {
            pauseCanvas.SetActive(true);
        }
    }
    
}
