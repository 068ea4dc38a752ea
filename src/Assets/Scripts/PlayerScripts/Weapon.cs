/*
 * Fires projectiles at shotPoint, parented to the player, when the parent Movement reports an
 * attack, with a cooldown between shots.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public float offset;
    public GameObject projectile;
    public Transform shotPoint;
    bool attack;
    public float shotCooldown;
    public float currentShotCooldown;

    // Update is called once per frame
    void Update()
    {
        attack = Movement.instance.isAttacking;

        // The cooldown keeps falling while idle, so after a pause the next attack fires at once.
        // Firing clears isAttacking, so one press gives one shot.
        if (currentShotCooldown <= 0 && transform.parent.GetComponent<Movement>().isAttacking && Movement.instance.lastAxisX > 0)
        {
            currentShotCooldown = shotCooldown;
            Instantiate(projectile, shotPoint.position, transform.rotation, transform.parent);
            transform.parent.GetComponent<Movement>().isAttacking = false;
        } //timing of weapon shoot
        else
        {
            currentShotCooldown -= Time.deltaTime;
        }
    }
}
