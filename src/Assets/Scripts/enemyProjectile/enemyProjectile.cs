/*
 * Enemy projectile that is launched left on Start, plays a sound chosen by its tag, and destroys
 * itself when ballLifeTime runs out. A littleScream is destroyed on touching a bigScream.
 * Animation events switch the BoxCollider2D off and then back on during the explosion.
 */
using UnityEngine;

public class enemyProjectile : MonoBehaviour
{
    public float speed = 500.0f;
    public int dmg = 2;
    public Rigidbody2D rb;

    public float ballLifeTime = 10f;

    public float preparationTime = 2;

    Vector3 rayPos;
    Vector3 MousePos;

    // Start is called before the first frame update
    void Start()
    {
        // Velocity is set once; with speed 500 the projectile moves 500 units per second to the
        // left.
        rb.velocity = Vector2.left * speed;
        switch (gameObject.tag)
        {
            case "bigScream":
                AudioManager.Instance.Play("Boss1Background");
                break;
            case "littleScream":
                AudioManager.Instance.Play("LittleScream");
                break;
            case "bulletExplosion":
                // The splash sound is delayed by preparationTime, 2 s by default.
                Invoke("SplashSound", preparationTime);
                break;

        }
    }

    // Update is called once per frame
    void Update()
    {
        //Destruirme a los x segundos;
        ballLifeTime -= Time.deltaTime;
        // Counts down scaled time, so with the default 10 the projectile disappears after 10 s.
        if (ballLifeTime <= 0) Destroy(gameObject);
    }

    private void SplashSound()
    {
        AudioManager.Instance.Play("Splash");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the littleScream is destroyed; the bigScream it hits keeps going.
        if (collision.CompareTag("bigScream") && gameObject.CompareTag("littleScream"))
        {
            Destroy(gameObject);
        }
    }

    // Animation events
    public void StartAnimationExplosion()
    {
        // The collider stays off early in the animation, so the explosion cannot hit yet.
        GetComponent<BoxCollider2D>().enabled = false;
    }

    public void MiddleAnimationExplosion()
    {
        // The collider turns back on partway through, and DamageTakenManager turns it off again
        // after one hit.
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
