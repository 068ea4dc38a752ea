/*
 * Drives the first boss's Animator from the string in bossStatus, which ShotPoint rewrites every
 * frame. Update turns idle, littleScream, bigScream and death into animator bools. The remaining
 * public methods clear single bools or handle death: startScreamDeath disables the collider and
 * stops the background music, and finishScreamDeath destroys the boss.
 */
using UnityEngine;

public class BossLVL1 : MonoBehaviour
{
    [SerializeField]
    public Animator anim;
    [SerializeField]
    public string bossStatus;
    void Awake()
    {
        // Runs in Awake, before anim is fetched in Start, and relies on AudioManager.Instance
        // already being set.
        AudioManager.Instance.Play("Boss0Background");
    }
    void Start()
    {
        anim = GetComponent<Animator>();
        bossStatus = "idle";
    }

    // Update is called once per frame
    void Update()
    {
        // A status string matching no case leaves every bool as it was; death clears both scream
        // bools before setting isDying.
        switch (bossStatus)
        {
            case "idle":
                anim.SetBool("isLittleScream", false);
                anim.SetBool("isLargeScream", false);
                break;

            case "littleScream":
                anim.SetBool("isLittleScream", true);
                break;

            case "bigScream":
                anim.SetBool("isLargeScream", true);
                break;

            case "death":
                anim.SetBool("isLittleScream", false);
                anim.SetBool("isLargeScream", false);

                anim.SetBool("isDying", true);
                break;
        }
        Debug.Log("Status: " + bossStatus);
    }
    public void finishLittleScream()
    {
        anim.SetBool("isLittleScream", false);
    }
    public void finishLargeScream()
    {
        anim.SetBool("isLargeScream", false);
    }
    public void startScreamDeath()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        AudioManager.Instance.Stop("Boss0Background");
    }

    public void finishScreamDeath()
    {
        Debug.Log("Dead");
        Destroy(gameObject);
    }
}
