/*
 * Redraws the player and boss health bars on every hit by subscribing OnHit to each health
 * manager's damageRecieved event. The player's manager is found through the "Player" tag, and the
 * boss's is assigned in the inspector.
 */
using UnityEngine;

public class BossFightHUD : MonoBehaviour
{
    public PlayerHealthManager playerHealth;
    public BossHealthManager bossHealth;
    public PlayerHealthBar playerHealthBar;
    public BossHealthBar bossHealthBar;
    void Start()
    {
        playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealthManager>();
        if (playerHealth != null)
        {
            playerHealth.damageRecieved.AddListener(OnHit);
        }
        if (bossHealth != null)
        {
            // The boss bar starts at the current fraction; the player bar is only drawn after the
            // first hit.
            bossHealthBar.SetValue(bossHealth.healthFraction);
            bossHealth.damageRecieved.AddListener(OnHit);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnHit()
    {
        if(playerHealth != null)
        {
            Debug.Log(playerHealth.playerCurrentHealth);
            // The player bar gets the raw current health, not a fraction as the boss bar does.
            playerHealthBar.SetValue(playerHealth.playerCurrentHealth);
        }
        if(bossHealth != null)
        {
            if (bossHealth.healthFraction <= 0)
            {
                // Destroy is deferred to the end of the frame, so the SetValue call below still
                // runs on this bar.
                bossHealthBar.DestroyItself();

            }
            bossHealthBar.SetValue(bossHealth.healthFraction);
        }
        
    }
    
}
