/*
 * Moves a guard horizontally along its facing and lets other scripts stop it, double its speed or
 * restore the speed captured at Start. Each of these keeps the animator's isStopped and isRunning
 * flags in step.
 */
using UnityEngine;

public class PatrolGuard : MonoBehaviour
{

    private Rigidbody2D rb2d;
    private GameManager gameManager;
    private PatrolContacts patrolContacts;
    public float speed;
    public float savedSpeed;
    private GameObject exclamation;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        patrolContacts = GetComponent<PatrolContacts>();
        // Captured once here; RecoverSpeed always returns to this value.
        savedSpeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Speed is scaled by fixedDeltaTime. For example, speed 100 with a 0.02 s step and right.x = 1
    /// gives 2 units/s, while a guard turned 180° has right.x = -1 and moves at -2. Vertical
    /// velocity is kept, so gravity still acts.
    /// </summary>
    private void FixedUpdate()
    {
        //Movimiento del guardia
        rb2d.velocity = new Vector2(Time.fixedDeltaTime * speed * transform.right.x, rb2d.velocity.y);
    }
    public void StopMoving()
    {
        anim.SetBool("isStopped", true);
        speed = 0f;
    }
    public void DuplicateSpeed()
    {
        // This doubles the current speed, so two calls give 4x the speed and a call after
        // StopMoving leaves it at 0.
        speed *= 2;
        anim.SetBool("isRunning", true);
    }
    public void RecoverSpeed()
    {
        anim.SetBool("isStopped", false);
        speed = savedSpeed;
        anim.SetBool("isRunning", false);
    }
}
