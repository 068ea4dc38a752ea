/*
 * Keeps one persistent instance that tracks the active scene's name. It raises the loaded event
 * about a second after another script sets sceneIsLoaded following a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
public class SceneLoader : MonoBehaviour
{
    private Movement player;
    public static SceneLoader instance;
    public bool sceneIsLoaded;
    private Transform savedTransform;
    private GameManager gm;
    public Scene currentScene;
    public string sceneName;
    public UnityEvent loaded = new UnityEvent();
    // Start is called before the first frame update
    void Start()
    {
        sceneIsLoaded = false;

    }

    private void Awake()
    {
        // The first instance survives scene loads, and any copy arriving with a new scene destroys
        // itself, so only one exists.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            return;
        }
        if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (sceneIsLoaded)
        {
            // Another delayed call is scheduled every frame while the flag is set, so many calls
            // queue up. The check in setFalse lets only the first of them fire the event.
            Invoke("setFalse", 1f);
        }
        currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;

    }
    void setFalse()
    {
        if (sceneIsLoaded)
        {
            // The flag is cleared after invoking, so the event runs once per load.
            loaded.Invoke();
            sceneIsLoaded = false;
        }
    }
}
