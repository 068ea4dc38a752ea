/*
 * Sets the shared ZoomController.instance.onAlert flag every physics step the player stays in this
 * trigger, and clears it when a collider leaves.
 */
using UnityEngine;

public class AlertOn : MonoBehaviour
{
    public bool onAlert;
    private int counter;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            
            ZoomController.instance.onAlert = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // This runs for any collider that leaves, not only the player.
        ZoomController.instance.onAlert = false;
    }
}
