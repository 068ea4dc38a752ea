/*
 * Carries the player by parenting it to this platform while the two triggers overlap and
 * unparenting it on exit. Once the object tagged boss1 reports healthFraction <= 0, the platform's
 * Animator is disabled.
 */
using UnityEngine;

public class MovingPlattform : MonoBehaviour
{
    public GameObject player;
    private GameObject boss;
    public Animator anim;

    Vector3 nextPos;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        boss = GameObject.FindGameObjectWithTag("boss1");
    }

    // Update is called once per frame
    void Update()
    {
        // Fetches the boss's BossHealthManager every frame, so the boss1 object must still exist.
        if (boss.GetComponent<BossHealthManager>().healthFraction <= 0)
        {
            GetComponent<Animator>().enabled = false;
        }
    }

    private void OnDrawGizmos()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Parents the player object set in the inspector, not the collider that entered.
            player.transform.parent = gameObject.transform;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Re-applied on every stay step, so the parenting returns if something clears it while
            // the player is on the platform.
            player.transform.parent = gameObject.transform;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // A null parent puts the player back at the scene root.
            player.transform.parent = null;
        }
    }
}
