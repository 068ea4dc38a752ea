/*
 * Shows the prompt object that matches the active PlayerInput control scheme. On the Skip action
 * it loads LVL1 and stops the three cinematic sounds.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class SkipKinematic : MonoBehaviour
{
    [SerializeField]
    GameObject Pad;
    [SerializeField]
    GameObject Keyboard;
    private PlayerInput playerInput;
    // Start is called before the first frame update
    void Start()
    {
        playerInput = GetComponent<PlayerInput>();
    }

    // Update is called once per frame
    void Update()
    {
        // Any scheme other than Pad or Keyboard leaves both prompts as they are.
        switch (playerInput.currentControlScheme)
        {
            case "Pad":
                Pad.SetActive(true);
                Keyboard.SetActive(false);
                break;
            case "Keyboard":
                Keyboard.SetActive(true);
                Pad.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// PlayerInput reaches this by its On-plus-action-name message convention.
    /// </summary>
    private void OnSkip()
    {
        SceneManager.LoadScene("LVL1");
        // These calls still work after LoadScene because AudioManager persists across scene loads.
        AudioManager.Instance.Stop("CinematicMusic2");
        AudioManager.Instance.Stop("CinematicMusic1");
        AudioManager.Instance.Stop("Disc");
    }
}
