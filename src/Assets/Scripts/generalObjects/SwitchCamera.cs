/*
 * Links a wall switch to a camera's BoxCollider2D. While the player stands at it, the switch
 * highlights. A press plays a sound, finds the camera's light, then acts by this object's tag. A
 * "doorCamera" switch toggles the camera and flips the linked door through DoorController.
 * "staticCamera" and "animatedCamera" switches only turn an active camera off, and the latter also
 * stops its movement Animator.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    public BoxCollider2D camera;
    public Animator cameraMovement;
    public GameObject door;
    private int interactCounter;
    private GameObject light;

    public Sprite interactSprite;
    private Sprite basicSprite;
    public bool canSwitchAgain;

    void Start()
    {
        basicSprite = GetComponent<SpriteRenderer>().sprite;
    }
    void OnTriggerEnter(Collider other)
    {
        
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Door switches always highlight. Camera switches highlight only while their camera is
            // still on, so a spent switch stays plain.
            if (this.gameObject.tag == "doorCamera")
            {
                GetComponent<SpriteRenderer>().sprite = interactSprite;
            }
            else
            {
                if(camera.enabled == true)
                {
                    GetComponent<SpriteRenderer>().sprite = interactSprite;
                }
            }
            if (collision.gameObject.GetComponent<Movement>().isInteracting)
            {
                // GetComponentInChildren<Transform>(true) returns the camera's own Transform, so
                // the loop walks its direct children and keeps the last one tagged "cameraLight".
                // If no child matches, light keeps its value from an earlier press.
                AudioManager.Instance.Play("Switch");
                //busca la luz entre los hijos de la camara
                foreach (Transform child in (camera.GetComponentInChildren<Transform>(true)).gameObject.transform)
                {
                    if (child.tag == "cameraLight")
                    {
                        light = child.gameObject;
                    }
                }
                //cambia el tipo de camara
                switch (this.gameObject.tag)
                {
                    // The light's parent is the camera object searched above. So this case
                    // deactivates or reactivates the whole camera GameObject, collider included,
                    // as well as setting the collider's enabled flag.
                    case "doorCamera":
                        //busca si las cámaras están activas y se desactivan
                        if (camera.enabled)
                        {
                            camera.enabled = false;
                            if (light != null)
                            {
                                light.transform.parent.gameObject.SetActive(false);
                                Debug.Log(light.activeSelf);
                            }
                           
                        }
                        else  //si no se activan
                        {
                            
                            camera.enabled = true;
                            if (light != null)
                            {
                                light.transform.parent.gameObject.SetActive(true);
                            }
                            
                        }//esto afecta a la puerta relacionada

                        Debug.Log(door.GetComponent<DoorController>().anim.GetBool("isOpened"));

                        //si la puerta está abierta se cierra
                        if (door.GetComponent<DoorController>().anim.GetBool("isOpened"))
                        {
                            // The door is flipped by its own state, not the camera's: an open door
                            // closes and a closed one opens.
                            door.GetComponent<DoorController>().CloseDoor();
                        }
                        else //si esta cerrada se abre
                        {

                            door.GetComponent<DoorController>().OpenDoor();
                        }
                        // This consumes the press so it acts once; a tag not handled below leaves
                        // the press set.
                        collision.gameObject.GetComponent<Movement>().isInteracting = false;
                        break;
                    // This is one-way: once the camera is off, later presses here only reset the
                    // sprite and clear the press.
                    case "staticCamera":
                        if (camera.enabled == true)
                        {
                            if (light != null)
                            {
                                light.SetActive(false);
                            }
                            camera.enabled = false;
                            camera.gameObject.SetActive(false);
                        }
                        GetComponent<SpriteRenderer>().sprite = basicSprite;
                        collision.gameObject.GetComponent<Movement>().isInteracting = false;
                        break;
                    // This works like the static case but also disables the movement Animator, so
                    // the camera stops moving.
                    case "animatedCamera":
                        if (camera.enabled == true)
                        {
                            if (light != null)
                            {
                                light.SetActive(false);
                            }
                            camera.enabled = false;
                            camera.gameObject.SetActive(false);
                            cameraMovement.enabled = false;

                        }
                        GetComponent<SpriteRenderer>().sprite = basicSprite;
                        collision.gameObject.GetComponent<Movement>().isInteracting = false;
                        break;
                }
                
            }
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Any collider leaving restores the plain sprite, not only the player.
        GetComponent<SpriteRenderer>().sprite = basicSprite;
        interactCounter = 0;
    }
}
