/*
 * Turns a patrolling guard around when its detection trigger touches a "guardLimit" marker or a
 * closed door. It does this by rotating the parent 180° about Y, which flips the sign of the
 * parent's transform.right.x.
 */
using UnityEngine;

public class GuardLimitDetection : MonoBehaviour
{
    public GameObject lanternLight;
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "guardLimit")
        {
            this.transform.parent.transform.Rotate(new Vector3(0, 180, 0));
        }

        if (collider.gameObject.tag.Contains("door") || collider.gameObject.tag.Contains("Door")){
            // A door counts as closed only if it has an Animator whose isOpened bool is false.
            // Open doors, and doors without an Animator, let the guard pass.
            if (collider.GetComponent<Animator>() != null && (!collider.GetComponent<Animator>().GetBool("isOpened")))
            {
                this.transform.parent.transform.Rotate(new Vector3(0, 180, 0));
            }
            else
            {
                return;
            }
            
        }
    }
}
