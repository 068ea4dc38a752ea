using UnityEngine;

public class PauseMenuController : MonoBehaviour
{
    public GameObject pauseCanvas;

    private void Awake()
    {
        // Survives scene loads, so Start runs once per instance and only then resets timeScale to
        // 1.
        DontDestroyOnLoad(gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        pauseCanvas.SetActive(false);
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPauseActivation()
    {
        
        // Only opens the canvas. A call while it is already open does nothing.
        if(!pauseCanvas.activeSelf)
        {
            pauseCanvas.SetActive(true);
        }
        

    }

}
