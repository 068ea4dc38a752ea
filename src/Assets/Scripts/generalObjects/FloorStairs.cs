/*
 * When the player inside this trigger has asked to use the stairs, lines them up with it, starts
 * their stairs animation and hands them the destination object's position. This happens once per
 * request.
 */
using UnityEngine;

public class FloorStairs : MonoBehaviour
{
    public GameObject destination;
    private GameObject player;
    void Start()
    {

    }

    void Update()
    {
        
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player" && collider.gameObject.GetComponent<Movement>().isGoingUpstairs)
        {
            Debug.Log("escaleras");
            // Only x and z come from the stairs; the player's height is kept.
            collider.transform.position = new Vector3(this.transform.position.x, collider.transform.position.y, this.transform.position.z);
            collider.gameObject.GetComponent<Movement>().anim.SetBool("enteringStairs", true);
            collider.gameObject.GetComponent<Movement>().destination = destination.transform.position;
            // Clearing the request stops this from repeating on later physics steps.
            collider.gameObject.GetComponent<Movement>().isGoingUpstairs = false;
            
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        
    }
}
