/*
 * Flies a shot left or right by the sign of its parent's scale at spawn, detaches from the parent,
 * and removes itself after two seconds or on touching a boss barrier.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float speed = 50f;
    public int dmg = 2;
    public Rigidbody2D rb;
    float ballLifeTime = 2f;
    Vector3 rayPos;
    Vector3 MousePos;
    SpriteRenderer sprite;
    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        if (transform.parent.transform.localScale.x < 0 )
        {
            rb.velocity = Vector2.left * speed;
        }
        else
        {
            rb.velocity = Vector2.right * speed;
        }
        // Detaching after the velocity is set keeps the shot from moving with the player.
        transform.parent = null;
    }

    private void Update()
    {
        ballLifeTime -= Time.deltaTime;
        if(ballLifeTime <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bossBarrier"))
        {
            Destroy(gameObject);
        }
    }
}
