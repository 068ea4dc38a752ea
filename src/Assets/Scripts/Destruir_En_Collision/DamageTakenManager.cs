/*
 * Applies contact damage according to this object's own tag when its trigger hits something.
 * RobertBullet hits objects tagged BossScream or boss1 through BossHealthManager. The scream and
 * bulletBossLv1 projectiles hit the Player through PlayerHealthManager; each hit deals 1 and
 * destroys the projectile. bulletExplosion also deals 1 but only turns off its collider, and
 * destroyEndAnimation destroys the object separately.
 */
using UnityEngine;

public class DamageTakenManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Entra en contacto con cualquier Trigger 2D
    void OnTriggerEnter2D(Collider2D collider)
    {

        // The switch tests this object's tag, not the collider's; any other tag does nothing.
        switch (gameObject.tag)
        {
            case "RobertBullet":

                // BossScream and boss1 are handled the same way; a target without
                // BossHealthManager takes no damage and the bullet survives.
                if (collider.gameObject.tag == "BossScream")
                {
                    BossHealthManager boss = collider.gameObject.GetComponent<BossHealthManager>();
                    if (boss != null)
                    {
                        boss.TakeDamage(1);
                        Destroy(gameObject);
                    }
                }

                if (collider.gameObject.tag == "boss1")
                {
                    BossHealthManager boss = collider.gameObject.GetComponent<BossHealthManager>();
                    if (boss != null)
                    {
                        boss.TakeDamage(1);
                        Destroy(gameObject);
                    }
                }

                return;

            case "bigScream":
                // Damage is always 1 here, whatever enemyProjectile.dmg holds.
                if (collider.gameObject.tag == "Player")
                {
                    PlayerHealthManager player = collider.gameObject.GetComponent<PlayerHealthManager>();

                    if (player != null)
                    {
                        player.TakeDamage(1);

                        Destroy(gameObject);
                    }
                }
                return;

            case "littleScream":

                if (collider.gameObject.tag == "Player")
                {
                    PlayerHealthManager player = collider.gameObject.GetComponent<PlayerHealthManager>();

                    if (player != null)
                    {
                        player.TakeDamage(1);

                        Destroy(gameObject);
                    }
                }
                return;

            case "bulletBossLv1":

                if (collider.gameObject.tag == "Player")
                {
                    PlayerHealthManager player = collider.gameObject.GetComponent<PlayerHealthManager>();

                    if (player != null)
                    {
                        player.TakeDamage(1);

                        Destroy(gameObject);
                    }
                }
                return;
            case "bulletExplosion":

                if (collider.gameObject.tag == "Player")
                {
                    PlayerHealthManager player = collider.gameObject.GetComponent<PlayerHealthManager>();

                    if (player != null)
                    {
                        player.TakeDamage(1);
                        // The explosion stays alive but cannot hit again after one hit;
                        // enemyProjectile.MiddleAnimationExplosion turns the same collider back
                        // on.
                        GetComponent<BoxCollider2D>().enabled = false;
                    }
                }

                return;
        }
    }

    public void destroyEndAnimation()
    {
        Destroy(gameObject);
    }
}
