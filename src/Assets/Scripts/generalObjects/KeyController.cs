/*
 * Lets the player pick up a key: the sprite changes while the player is inside, and a press adds
 * this GameObject to the player's inventory and deactivates it.
 */
using UnityEngine;

public class KeyController : MonoBehaviour
{
    public bool used;
    public Sprite interactSprite;
    public Sprite inventorySprite;
    private Sprite baseSprite;

    void Start()
    {
        used = false;
        baseSprite = GetComponent<SpriteRenderer>().sprite;
    }
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            GetComponent<SpriteRenderer>().sprite = interactSprite;
        }
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && collider.gameObject.GetComponent<Movement>().isInteracting)
        {
            // For DoorController to accept this key, its tag must contain "key" and its name must
            // contain the target door's name.
            collider.GetComponent<PlayerInventory>().inventory.Add(this.gameObject);
            // Deactivating the object ends the trigger callbacks, so the key is added once. The
            // press flag itself is not cleared here.
            this.gameObject.SetActive(false);
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            GetComponent<SpriteRenderer>().sprite = baseSprite;
        }
    }
}
