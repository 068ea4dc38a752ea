/*
 * Runs the first boss's attacks. A cooldown counts down while the parent BossLVL1 is set to idle.
 * When it expires, a random prefab from Projectiles is spawned at a random shot point and parented
 * to it. The parent's status switches to the scream matching the prefab's tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShotPoint : MonoBehaviour
{
    public static ShotPoint instance;
    public float offset;

    public List<GameObject> Projectiles;
    public List<Transform> shotPoint;
    private Transform currentShotPoint;

    public float prepareTime;

    public float projectileSpeed;

    public float shotCooldown;
    private float currentShotCooldown;

    private void Awake()
    {
        currentShotCooldown = shotCooldown;
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A new point is drawn every frame, but it is only used on a firing frame.
        currentShotPoint = shotPoint[Random.Range(0, shotPoint.Count)];

        // With shotCooldown 2, there are about 2 s of idle frames, then one firing frame that
        // resets the timer.
        if (currentShotCooldown <= 0)
        {
            currentShotCooldown = shotCooldown;
            GameObject projectile = Projectiles[Random.Range(0, Projectiles.Count)];
            // The scream status lasts for the firing frame only, because every other frame writes
            // idle; tags other than the two screams leave the status unchanged.
            switch (projectile.tag)
            {
                case "bigScream":
                    transform.parent.GetComponent<BossLVL1>().bossStatus = "bigScream";
                    break;

                case "littleScream":
                    transform.parent.GetComponent<BossLVL1>().bossStatus = "littleScream";
                    break;
            }

            GameObject projectilePrefab =
                        Instantiate(projectile, currentShotPoint.position, transform.rotation);
            // Parenting to the shot point makes the projectile move with that point.
            projectilePrefab.transform.parent = currentShotPoint;
        }
        else
        {
            transform.parent.GetComponent<BossLVL1>().bossStatus = "idle";
            currentShotCooldown -= Time.deltaTime;
        }
    }
}
