using UnityEngine;
using UnityEngine.InputSystem;

public class GhostInteraction : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Input System message, called by action name. It only logs.
    /// </summary>
    void OnInteract(InputValue v)
    {
        Debug.Log("I still interact");
    }
}
