/*
 * Acts as a security camera's view trigger. The player's first contact, while not already caught,
 * plays the camera sound and sets their caught flags. The parent camera's Animator is paused while
 * the player stays inside and resumed when they leave.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UIElements;

public class SecurityCameraController : MonoBehaviour
{
    [HideInInspector]
    public GameManager gm;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = transform.parent.GetComponent<Animator>();


    }


    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any player collider counts, trigger or not. Unlike PatrolCollide, this sets no
        // playerStatus and stops no guard.
        if (collision.gameObject.transform.tag == "Player" && !collision.gameObject.GetComponent<Movement>().anim.GetBool("isCaught"))
        {
            AudioManager.Instance.Play("Camera");
            collision.GetComponent<Movement>().anim.SetBool("isCaught", true);
            collision.GetComponent<Movement>().anim.SetBool("caughtActivated", true);
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        // When the parent has no Animator, anim is null and nothing pauses.
        if (collision.gameObject.transform.tag == "Player" && anim != null)
        {
            anim.enabled = false;
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.transform.tag == "Player" && anim != null)
        {
            anim.enabled = true; 
        }
    }
}
