/*
 * Each frame casts a ray from the wall probe along its right direction for distance units against
 * the whatIsWall layers. Whether it hit is stored in wallContact, because a RaycastHit2D converts
 * to true only when a collider was hit.
 */
using UnityEngine;

public class PatrolContacts : MonoBehaviour
{
    [SerializeField] private Transform wall;
    [SerializeField] private float distance;
    [SerializeField] private LayerMask whatIsWall;
    
    [Header("Contacts")]
    public bool wallContact;
    
    void Start()
    {
        
    }

    void Update()
    {
        RaycastHit2D wallInfo = Physics2D.Raycast(wall.position, wall.right, distance, whatIsWall);
        wallContact = wallInfo;
    }
}
