/*
 * Spawns the second boss's attacks according to BossLVL2.Instance.state. While Attacking, each
 * expired shot cooldown fires the Attack trigger and calls InstantiateBullet 1 s later. While
 * Defending, each expired explosion cooldown fires Barrier and spawns an explosion at a platform
 * point. After either action, the Idle trigger follows once timeToIdle has passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShotPoint_BossLVL2 : MonoBehaviour
{
    public Vector3 offset;

    public List<GameObject> Projectiles;
    public List<GameObject> Explosions;
    public GameObject AlertSign;
    public float alertTime = 2;
    public float currentAlertTime;

    public List<Transform> shotPoint;
    public List<Transform> plattformPoint;
    private Transform currentShotPoint;
    private Transform currentPlattformPoint;

    public Animator anim;

    public float prepareTime;

    public float projectileSpeed;

    public float shotCooldown;
    public float explosionCooldown;

    private float currentShotCooldown;
    private float currentExplosionCooldown;

    private float shotCounter = 0;
    private float explosionCounter = 0;

    private bool acting;
    private float timeToIdle = 1;
    private float currentTimeToIdle = 1;

    private bool valueSet;

    private void Awake()
    {
        // currentExplosionCooldown starts at 0, so the first Defending frame explodes at once,
        // while the first shot waits a full shotCooldown.
        currentShotCooldown = shotCooldown;
        offset = new Vector3(0, 10, 0);
        currentAlertTime = alertTime;
        currentTimeToIdle = timeToIdle;
    }

    // Update is called once per frame
    void Update()
    {
        // In Idle no timer advances here except the return-to-idle countdown below.
        switch (BossLVL2.Instance.state){
            case BossLVL2.State.Attacking:
                if (currentShotCooldown <= 0)
                {
                    anim.SetTrigger("Attack");
                    currentShotCooldown = shotCooldown;

                    // Invoke finds InstantiateBullet by its string name, so renaming that method
                    // stops the shots without a compile error.
                    Invoke("InstantiateBullet", 1);
                    acting = true;
                }
                else
                {
                    currentShotCooldown -= Time.deltaTime;
                }
                break;
            case BossLVL2.State.Defending:

                if (!valueSet)
                {
                //Set random point
                    currentPlattformPoint = plattformPoint[Random.Range(0, plattformPoint.Count)];
                    valueSet = true;
                }

                if (currentExplosionCooldown <= 0)
                {
                    anim.SetTrigger("Barrier");
                    currentExplosionCooldown = explosionCooldown;
                    InstantiateExplosion();
                    valueSet = false;
                    acting = true;
                }
                else
                {
                    currentExplosionCooldown -= Time.deltaTime;
                }

                break;
        }

        // The countdown is not restarted when another action begins, so Idle fires 1 s after the
        // first action of a run.
        if (acting)
        {
            
            if (currentTimeToIdle <= 0)
            {
                currentTimeToIdle = timeToIdle;
                anim.SetTrigger("Idle");
                acting = false;
                return;
            }
            currentTimeToIdle -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Chooses shot points from a running count, always using Projectiles[0], and needs at least
    /// four shot points. Shots 1 and 2 use point 0, 3 uses 1, 4 uses 2, 5 uses 3. Shot 12 fires
    /// from both 1 and 2, 15 from 1 and 3, and 60 from 1, 2 and 3.
    /// </summary>
    void InstantiateBullet()
    {
        Debug.Log("Shot n: " + shotCounter);
        shotCounter += 1;
        // The sound plays once per call, however many projectiles spawn.
        AudioManager.Instance.Play("BulletBoss1");
        if (shotCounter % 3 == 0)
        {
            currentShotPoint = shotPoint[1];
            GameObject projectilePrefab =
                        Instantiate(Projectiles[0], currentShotPoint.position, transform.rotation);
            projectilePrefab.transform.parent = currentShotPoint;
        }
        if (shotCounter % 4 == 0)
        {
            currentShotPoint = shotPoint[2];
            GameObject projectilePrefab =
                        Instantiate(Projectiles[0], currentShotPoint.position, transform.rotation);
            projectilePrefab.transform.parent = currentShotPoint;
        }
        if (shotCounter % 5 == 0)
        {
            currentShotPoint = shotPoint[3];
            GameObject projectilePrefab =
                        Instantiate(Projectiles[0], currentShotPoint.position, transform.rotation);
            projectilePrefab.transform.parent = currentShotPoint;
        }
        // Point 0 is used only when no divisor above matched.
        if (shotCounter % 5 != 0 && shotCounter % 4 != 0 && shotCounter % 3 != 0)
        {
            currentShotPoint = shotPoint[0];
            GameObject projectilePrefab =
                        Instantiate(Projectiles[0], currentShotPoint.position, transform.rotation);
            projectilePrefab.transform.parent = currentShotPoint;
        }
    }
    void InstantiateExplosion()
    {
        Debug.Log("Explosion n: " + explosionCounter);
        explosionCounter += 1;
        // Needs three platform points. The else-if chain gives one point per explosion: counts 3,
        // 6 and 12 use point 1, counts 4 and 8 use point 2, and the rest use point 0.
        if (explosionCounter % 3 == 0)
        {
            currentPlattformPoint = plattformPoint[1];
        }
        else if (explosionCounter % 4 == 0)
        {
            currentPlattformPoint = plattformPoint[2];
        }
        else
        {
            currentPlattformPoint = plattformPoint[0];
        }

        // The explosion prefab is picked at random and parented to the chosen platform point.
        GameObject explodePrefab =
                               Instantiate(Explosions[Random.Range(0, Explosions.Count)], currentPlattformPoint.position, transform.rotation);
        explodePrefab.transform.parent = currentPlattformPoint;
    }
    void Explode()
    {
    }

    void DestroyAlert()
    {
        Destroy(this.AlertSign);
    }
}
