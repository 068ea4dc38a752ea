/*
 * Persistent singleton for level-wide state: spawn point, checkpoint, attempts, boss kill count
 * and the previous scene for the death screen. Only the first instance runs InitGame, which places
 * the player at start and resets attempts. Other scripts call its methods to switch to the Death
 * scene, toggle the objective HUD by tag, or pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public Vector3 playerStartingPosition;
    public GameObject start;

    public Vector3 checkPoint;

    [SerializeField]
    public string previousSceneName;

    [Range(1, 5)]
    public int maximumAttempts;

    [SerializeField]
    public int attemptsLeft;
    [SerializeField]
    public bool levelPassed;

    [SerializeField]
    public GameObject canvasContainer;

    [HideInInspector]
    public GameObject objectiveHUD;

    public GameObject player;

    public int bossKilledCounter = 0;
    
    // Awake is called before Start
    private void Awake()
    {
        // The first instance initialises and survives scene loads; copies in reloaded scenes
        // destroy themselves, so their inspector references are discarded.
        if (instance == null)
        {
            instance = this;
            InitGame();
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
    }

    void InitGame()
    {
        // Needs start and player assigned; the checkpoint begins at the start position, so a
        // respawn before touching any CheckPoint uses the start.
        playerStartingPosition = start.transform.position;
        checkPoint = playerStartingPosition;
        player.transform.position = playerStartingPosition;
        // Attempts reset to maximumAttempts, which the inspector keeps between 1 and 5.
        attemptsLeft = maximumAttempts;
        levelPassed = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DeathMenu(string previousScene)
    {
        // Stores the scene name first so the Death scene can read which level to return to.
        previousSceneName = previousScene;
        SceneManager.LoadScene("Death");
    }

    public void ObjectiveMenuActivate()
    {
        // The HUD is looked up by tag on each call because it belongs to whichever scene is
        // loaded.
        objectiveHUD = GameObject.FindGameObjectWithTag("objectiveHUD");
        if (objectiveHUD != null)
        {
            objectiveHUD.SetActive(true);
        }
    }

    public void ObjectiveMenuDeactivate()
    {
        objectiveHUD = GameObject.FindGameObjectWithTag("objectiveHUD");
        if (objectiveHUD != null)
        {
            objectiveHUD.SetActive(false);
        }
    }

    public void PauseMenu()
    {
        canvasContainer = GameObject.FindGameObjectWithTag("canvasContainer");
        if (canvasContainer != null)
        {
            canvasContainer.GetComponent<CanvasContainerController>().OnPauseActivation();
            // Time is frozen only if the container was found; CinematicController.Start sets
            // timeScale back to 1.
            Time.timeScale = 0;
        }
    }

    public void BossKilled()
    {
        bossKilledCounter += 1;
    }
}
