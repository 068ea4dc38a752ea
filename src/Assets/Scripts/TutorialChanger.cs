/*
 * Shows the gamepad or the keyboard tutorial object to match the PlayerInput component's current
 * control scheme, checked every frame.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class TutorialChanger : MonoBehaviour
{
    [SerializeField]
    private GameObject Pad;

    [SerializeField]
    private GameObject Keyboard;

    private PlayerInput playerInput;

    // Start is called before the first frame update
    void Start()
    {
        playerInput = GetComponent<PlayerInput>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only "Gamepad" and "Pc-Mouse" are handled. Any other scheme, or none, leaves both
        // objects as they were.
        switch (playerInput.currentControlScheme)
        {
            case "Gamepad":
                Pad.SetActive(true);
                Keyboard.SetActive(false);
                break;
            case "Pc-Mouse":
                Keyboard.SetActive(true);
                Pad.SetActive(false);
                break;
        }

    }
}
