/*
 * Runs this object's Animator only while the player is inside its trigger. Disabling it on exit
 * freezes the animation where it stopped.
 */
using UnityEngine;

public class AnimatorOnTrigger : MonoBehaviour
{
    private Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            anim.enabled = true;
        }

        
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // The Animator is re-enabled on every step, so it stays on for as long as the player
            // is inside.
            anim.enabled = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            anim.enabled = false;
        }
    }
}
