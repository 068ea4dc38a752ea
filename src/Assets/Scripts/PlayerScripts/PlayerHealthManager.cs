/*
 * Holds the player's health and reacts to hits. Start keeps one static instance, fills health to
 * the maximum and, outside boss fights while the level is not passed, moves the player to the
 * GameManager checkpoint. TakeDamage lowers health, raises the hurt and death animator flags and
 * fires damageRecieved, and Update shows the impact object for impactTime seconds. Die spends an
 * attempt and opens the death menu; on the last attempt it resets the checkpoint and loads the
 * game over scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class PlayerHealthManager : MonoBehaviour
{
    public static PlayerHealthManager Instance;
    [Range(1, 5)] public int playerMaxHealth;
    public int playerCurrentHealth;
    public UnityEvent damageRecieved = new UnityEvent();
    public float healthFraction;
    public float impactTime = 0.5f;
    public GameObject impact;
    bool impacted;
    float currentImpactTime;


    void Start()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        playerCurrentHealth = playerMaxHealth;
        currentImpactTime = impactTime;
        GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        if(gameObject.GetComponent<Movement>().playerStatus != "fighting" && GM.levelPassed == false)
        {
            gameObject.transform.position = GM.checkPoint;
        }
        
    }
    void Update()
    {
        if(impacted == true)
        {
            impact.SetActive(true);
            // Counts down from impactTime, so at 0.5 the impact object stays on for about half a
            // second. A new hit during that time sets impacted again but does not restart the
            // countdown.
            currentImpactTime -= Time.deltaTime;
            
            if(currentImpactTime <= 0f)
            {
                currentImpactTime = impactTime;
                impact.SetActive(false);
                impacted = false;
            }
        }

    }

    //TakePhysicalDamage
    public void TakeDamage(int amount)
    {
        AudioManager.Instance.Play("PlayerHurt");
        impacted = true;
        playerCurrentHealth -= amount; //pas attacked
        GetComponent<Movement>().anim.SetBool("isHurt", true);
        if (damageRecieved != null) { damageRecieved.Invoke(); } 


        // Health is not clamped, so 1 health minus 2 damage gives -1, and any value at or below
        // zero flags death.
        if (playerCurrentHealth <= 0)
        {
            AudioManager.Instance.Play("RobDeath");
            GetComponent<Movement>().anim.SetBool("isDead", true);
        }

        Debug.Log("Current health: " + playerCurrentHealth);
        
    }


  

    void FinishHurt()
    {
        GetComponent<Movement>().anim.SetBool("isJumping", false); //behavioural patch
        GetComponent<Movement>().anim.SetBool("isHurt", false); 

    }

    public void StartDeath()
    {
        GetComponent<Movement>().anim.SetBool("isDead", false);
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        GetComponent<BoxCollider2D>().enabled = false;
    }

    void Die()
    {
        GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();


       // With 2 attempts left, a death drops the count to 1 and opens the death menu. With 1 left,
       // it goes to game over without decrementing.
       if(GM.attemptsLeft > 1)
       {
            GM.attemptsLeft -= 1;
            GM.levelPassed = false;
            GameManager.instance.DeathMenu(SceneManager.GetActiveScene().name);

       }
        else
       {
            GM.checkPoint = GM.playerStartingPosition;
            SceneManager.LoadScene("GameOver");
            GameManager.instance.ObjectiveMenuDeactivate();
            SceneLoader.instance.sceneIsLoaded = true;
        }
    }
}
