using UnityEngine;
using UnityEngine.EventSystems;

public class FirstSelectedEvent : MonoBehaviour
{
    public EventSystem eventSystem;
    public GameObject pauseButton;
    public GameObject dieButton;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The pause button gets focus first while the player is alive; at zero or less health, the
        // death button does.
        if (PlayerHealthManager.Instance.playerCurrentHealth > 0)
        {
            eventSystem.firstSelectedGameObject = pauseButton;
        }
        else
        {
            eventSystem.firstSelectedGameObject = dieButton;
        }
    }
}
