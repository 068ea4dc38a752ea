/*
 * Catches the player for a patrol guard. Bodily contact, or the player's solid collider entering
 * this trigger, sets the player's caught animator flags, marks them "outside" and halts the linked
 * PatrolGuard. While the player lingers, the alert sign shows. When they leave, the exclamation
 * children hide and the guard gets its saved speed back.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PatrolCollide : MonoBehaviour
{
    private GameManager gameManager;
    public PatrolGuard patrol;
    public SpriteRenderer alertSign;

    void Start()
    {
        
    }


    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        //si se ha chocado con el jugador se ejecuta lo siguiente

        if (collision.gameObject.tag == "Player" && !collision.gameObject.GetComponent<Movement>().anim.GetBool("isCaught"))
        {
            // The isCaught test above means a second contact while the player is already caught
            // changes nothing.
            collision.gameObject.GetComponent<Movement>().anim.SetBool("isCaught", true);
            collision.gameObject.GetComponent<Movement>().anim.SetBool("caughtActivated", true);

            collision.gameObject.GetComponent<Movement>().playerStatus = "outside";

            patrol.StopMoving();
        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the player's non-trigger collider counts, so a trigger collider on the player
        // raises no suspicion.
        if(collision.gameObject.tag == "Player" && !collision.isTrigger)
        {
            // The suspicion sound depends on the parent's tag. Any other tag plays nothing, but
            // the catch below still happens.
            switch (gameObject.transform.parent.tag)
            {
                case "GuardBoy":
                    AudioManager.Instance.Play("Guard_suspicion");
                    break;
                case "GuardGirl":
                    AudioManager.Instance.Play("Guard_Suspicion_Girl");
                    break;
            }

            // GetComponentInChildren<Transform>() returns this object's own Transform, and
            // enumerating a Transform yields its direct children. So only direct children tagged
            // "Exclamation" are shown.
            foreach (Transform child in this.gameObject.GetComponentInChildren<Transform>())
            {
                if (child.tag == "Exclamation")
                {
                    child.gameObject.SetActive(true);
                }
            }

            // This is the same catch as on collision, skipped when the player is already caught.
            if (!collision.gameObject.GetComponent<Movement>().anim.GetBool("isCaught"))
            {
                collision.gameObject.GetComponent<Movement>().anim.SetBool("isCaught", true);
                collision.gameObject.GetComponent<Movement>().anim.SetBool("caughtActivated", true);
                collision.gameObject.GetComponent<Movement>().playerStatus = "outside";

                patrol.StopMoving();
            }
        }
    }

    void OnTriggerStay2D (Collider2D collision)
    {
        if (collision.tag == "Player" && !collision.isTrigger)
        {
           alertSign.enabled = true;

        }

        // The stop is re-applied on every step while a caught player remains inside.
        if (collision.tag == "Player" && collision.gameObject.GetComponent<Movement>().anim.GetBool("isCaught")) 
        { 
            patrol.StopMoving();
        }
        // Any trigger collider staying inside hides the sign, the player's own trigger included.
        // With several colliders present, the sign's state depends on which stay call runs last.
        if (collision.isTrigger)
        {
            alertSign.enabled = false;
        }
    }
     void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player" && !collision.isTrigger)
        {
            alertSign.enabled = false;
            foreach (Transform child in this.gameObject.GetComponentInChildren<Transform>())
            {
                if (child.tag == "Exclamation")
                {
                    child.gameObject.SetActive(false);
                }
            }
            // This restores savedSpeed and clears the stopped and running flags, even if the
            // player is still caught.
            patrol.RecoverSpeed();
        }
    }
}
