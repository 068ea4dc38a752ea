/*
 * When this trigger touches something tagged enemyProjectile, destroys the assigned projectile
 * object, not this one.
 */
using UnityEngine;

public class DestroyProjectileOnCollision : MonoBehaviour
{
    public GameObject projectile;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("enemyProjectile"))
        {
            Destroy(projectile);
        }
    }
}
