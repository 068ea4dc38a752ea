/*
 * Tracks one boss's health, updates its animator and hurt particles on each hit, and runs a death
 * sequence once health first reaches zero. Background music and the death steps branch on the
 * GameObject's tag, "BossScream" or "boss1", and any other tag gets neither. TakeDamage invokes
 * damageRecieved before checking for death.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BossHealthManager : MonoBehaviour
{
    [Range(1f, 200f)] public float bossMaxHealth;
    private float bossCurrentHealth;

    public ParticleSystem confeti;

    public float healthFraction;

    public GameObject exitPainting;

    public GameObject player;

    public Animator anim;

    public ParticleSystem hurtParticles;

    void Awake()
    {
        PlayBossSong();
    }

    // Start is called before the first frame update
    void Start()
    {
        bossCurrentHealth = bossMaxHealth;
        // Health is reset to the maximum here, so the fraction starts at 1.
        healthFraction = bossCurrentHealth / bossMaxHealth;
        
        PlayBossSong();

        anim.SetFloat("Health", bossCurrentHealth);

        // For a "BossScream" boss, Boss0Background is requested three times: in Awake, in Start
        // through PlayBossSong, and here.
        if (this.gameObject.tag == "BossScream") AudioManager.Instance.Play("Boss0Background");
    }

    public UnityEvent damageRecieved = new UnityEvent();

    public void TakeDamage(float amount)
    {
        bossCurrentHealth -= amount;

        // Overkill makes this negative; for example, max 100 and health -5 give -0.05.
        healthFraction = bossCurrentHealth / bossMaxHealth;

        anim.SetTrigger("Hurt");

        anim.SetFloat("Health", bossCurrentHealth);

        hurtParticles.Play();

        if (damageRecieved != null)
        {
            damageRecieved.Invoke();
        }

        // Only the hit that crosses from above zero fires Die. With health 5, a hit of 10 gives -5
        // and Die runs; a further hit of 3 gives -8, and -5 is not above zero, so Die does not run
        // again.
        if (bossCurrentHealth <= 0 && bossCurrentHealth + amount > 0) Die();
    }

    private void Die()
    {
        GameManager.instance.BossKilled();
        AudioManager.Instance.StopAllSound();

        confeti.gameObject.SetActive(true);
        exitPainting.SetActive(true);
        GameObject objectiveHUD = GameObject.FindGameObjectWithTag("objectiveHUD");

        switch (this.gameObject.tag)
        {
            case "BossScream":
                AudioManager.Instance.Play("DeathB1");
                GetComponent<BossLVL1>().bossStatus = "death";
                AudioManager.Instance.Stop("Boss0Background");

                objectiveHUD.GetComponent<ObjectiveHUDController>().animScream.SetBool("isScreamDead", true);
                break;
            case "boss1":
                AudioManager.Instance.Stop("Boss1Background");

                AudioManager.Instance.Play("DeathB2");
                anim.SetFloat("Health", bossCurrentHealth);

                objectiveHUD.GetComponent<ObjectiveHUDController>().animWanderer.SetBool("isWandererDead", true);

                break;
        }
        // Unparents the player's transform so it stops following its former parent.
        player.transform.parent = null;
    }

    private void PlayBossSong()
    {
        switch (this.gameObject.tag)
        {
            case "BossScream":
                AudioManager.Instance.Play("Boss0Background");
                break;
            case "boss1":
                AudioManager.Instance.Play("Boss1Background");
                AudioManager.Instance.Play("AmbientB2");
                break;
        }
    }

    public void EndHurtAnim()
    {
        // Clears a Hurt trigger set by TakeDamage that the animator has not consumed.
        anim.ResetTrigger("Hurt");
    }
}
