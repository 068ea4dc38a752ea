/*
 * Timer-driven state machine for the second boss: it stays Idle for idleTime (3 s), then randomly
 * switches to Attacking or Defending, and returns to Idle when that timer runs out.
 * ShotPoint_BossLVL2 reads state through the static Instance to decide what to spawn.
 */
using UnityEngine;

public class BossLVL2 : MonoBehaviour
{
    public float currentIdleTime;
    private float idleTime = 3;

    private float attackingTime;
    public float currentAttackingTime;

    private float deffendingTime;
    public float currentDeffendingTime;

    private float randomState;

    public static BossLVL2 Instance;

    public State state;

    public enum State
    {
        Idle,
        Attacking,
        Defending,
    }

    private void Awake()
    {
        AudioManager.Instance.Play("Boss1Background");
        AudioManager.Instance.Play("AmbientB2");
    }

    private void Start()
    {
        // The first instance becomes the shared Instance and any later copy destroys itself; this
        // happens in Start, not Awake.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        state = State.Idle;
        currentIdleTime = idleTime;
    }

    // Update is called once per frame
    void Update()
    {
        // New durations are drawn every frame but only used on the frame idle ends; integer
        // Random.Range excludes its maximum, so attacks last 5 to 11 s and defences 5 to 7 s.
        attackingTime = Random.Range(5, 12);
        deffendingTime = Random.Range(5, 8);
        // Random.Range(0, 200) yields 0 to 199, so modulo 2 gives 0 (attack) or 1 (defend).
        randomState = Random.Range(0, 200) % 2;

        // Idle only counts down while neither the attack nor the defence timer is running.
        if (currentDeffendingTime <= 0 && currentAttackingTime <= 0 && currentIdleTime > 0)
        {
            currentIdleTime -= Time.deltaTime;
            state = State.Idle;
            if (currentIdleTime <= 0)

            {
                switch (randomState)
                {
                    case 0:
                        currentAttackingTime = attackingTime;
                        break;
                    case 1:
                        currentDeffendingTime = deffendingTime;
                        //random defense
                        break;
                }
            }
        }
        // Needs currentIdleTime <= 0, so an attack starts ticking on the same frame idle ends;
        // when it reaches zero, idleTime is restored. For example: idle 3 s, attack 7 s, idle 3 s.
        if (currentAttackingTime > 0 && currentIdleTime <= 0)
        {
            currentAttackingTime -= Time.deltaTime;
            state = State.Attacking;
            if (currentAttackingTime <= 0)
            {
                currentIdleTime = idleTime;
            }
        }

        if (currentDeffendingTime > 0 && currentIdleTime <= 0)
        {
            currentDeffendingTime -= Time.deltaTime;
            state = State.Defending;
            if (currentDeffendingTime <= 0)
            {
                currentIdleTime = idleTime;
            }
        }
    }
}
