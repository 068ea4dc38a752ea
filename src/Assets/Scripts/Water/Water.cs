/*
 * Hurts the player for 1 on entering the water, then 1 more for every damageTimer seconds (2 by
 * default) of continuous contact.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    public float damageTimer = 2;
    public float currentDamageTimer;
    void Start()
    {
        currentDamageTimer = damageTimer;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerHealthManager player = collision.gameObject.GetComponent<PlayerHealthManager>();
            if (player != null)
            {
                player.TakeDamage(1);
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Stay runs on physics steps, where deltaTime is the fixed step. The timer is not
            // reset on exit, so leaving after 1.5 s and coming back gives a hit on entry and
            // another after 0.5 s.
            currentDamageTimer -= Time.deltaTime;
            if (currentDamageTimer <= 0)
            {
                currentDamageTimer = damageTimer;
                PlayerHealthManager player = collision.gameObject.GetComponent<PlayerHealthManager>();
                if (player != null)
                {
                    player.TakeDamage(1);
                }
            }
        }
    }
}
