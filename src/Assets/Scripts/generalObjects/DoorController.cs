/*
 * Drives a door from a child trigger; the parent holds the sprite, the Animator's isOpened bool,
 * and the solid BoxCollider2D that blocks passage while the door is closed. A player press toggles
 * a "normalDoor". Any other door opens only when the inventory holds a matching key, which is then
 * removed. CloseDoor and OpenDoor let scripts such as SwitchCamera do the same from outside, and
 * GuardLimitDetection reads the same isOpened bool.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public Sprite interactedSprite;
    private Sprite baseSprite;

    [SerializeField] public Animator anim;

    private GameObject deleteItem;
    void Start()
    {
        deleteItem = new GameObject();
        baseSprite = transform.parent.GetComponent<SpriteRenderer>().sprite;
        // This is always replaced with the parent's Animator, whatever the inspector held.
        anim = transform.parent.GetComponent<Animator>();
    }
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            transform.parent.GetComponent<SpriteRenderer>().sprite = interactedSprite;
        }
    }
    public void CloseDoor()
    {
        // Nothing happens if the door is already closed, so repeated calls don't replay the sound;
        // OpenDoor works the same way in reverse.
        if (anim.GetBool("isOpened"))
        {
            transform.parent.GetComponent<BoxCollider2D>().enabled = true;
            anim.SetBool("isOpened", false);
            AudioManager.Instance.Play("CloseDoor");

        }
    }
    public void OpenDoor()
    {

        if (!anim.GetBool("isOpened"))
        {
            transform.parent.GetComponent<BoxCollider2D>().enabled = false;
            anim.SetBool("isOpened", true);
            AudioManager.Instance.Play("OpenDoor");
        }
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            // isInteract is set on every step the player is inside and cleared on exit.
            anim.SetBool("isInteract", true);
            if (collider.GetComponent<Movement>().isInteracting)
            {
                
                if (this.gameObject.tag == "normalDoor")
                {
                    if (anim.GetBool("isOpened"))
                    {
                        transform.parent.GetComponent<BoxCollider2D>().enabled = true;
                        anim.SetBool("isOpened", false);
                        AudioManager.Instance.Play("CloseDoor");

                    }
                    else
                    {
                        transform.parent.GetComponent<BoxCollider2D>().enabled = false;
                        anim.SetBool("isOpened", true);
                        AudioManager.Instance.Play("OpenDoor");

                    }
                }
                else
                {
                    // For example, a door whose parent is named "Door1" accepts an item whose tag
                    // contains "key" and whose name is "KeyDoor1". The test is a substring match,
                    // so "KeyDoor12" also fits.
                    foreach (GameObject obj in collider.GetComponent<PlayerInventory>().inventory )
                    {
                        if (obj.tag.Contains("key"))
                        {
                            if (obj.name.Contains(transform.parent.transform.name))
                            {
                                AudioManager.Instance.Play("OpenDoor");
                                transform.parent.GetComponent<BoxCollider2D>().enabled = false;
                                // Disabling this trigger as well stops further stay calls, so an
                                // opened key door can't be closed again by interaction.
                                this.GetComponent<BoxCollider2D>().enabled = false;
                                anim.SetBool("isOpened", true);
                                deleteItem = obj;
                            }
                            
                        }
                    }
                    // Removal waits until the loop has finished enumerating the inventory. With no
                    // matching key, deleteItem still holds its earlier value: the object made in
                    // Start on the first press, and null afterwards.
                    collider.GetComponent<PlayerInventory>().RemoveFromList(deleteItem);
                    deleteItem = null;
                }
                // This consumes the press, so one press acts once instead of on every physics
                // step.
                collider.gameObject.GetComponent<Movement>().isInteracting = false; 
            }
        }
        
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            anim.SetBool("isInteract", false);
            transform.parent.GetComponent<SpriteRenderer>().sprite = baseSprite;
        }
    }
}
