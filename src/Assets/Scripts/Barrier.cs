using UnityEngine;

public class Barrier : MonoBehaviour
{
    public ParticleSystem particle;
    public Animator barrier;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Boss states other than these two leave the On flag unchanged.
        if (BossLVL2.Instance.state == BossLVL2.State.Defending)
        {
            barrier.SetBool("On", true);
        }
        if (BossLVL2.Instance.state == BossLVL2.State.Attacking)
        {
            barrier.SetBool("On", false);
        }
    }

    /// <summary>
    /// Any colliding object not tagged Player is destroyed outright.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag != "Player")
        {
            Destroy(collision.gameObject);
        }
    }
}
