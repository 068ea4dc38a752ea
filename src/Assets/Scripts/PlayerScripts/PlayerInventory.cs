using System.Collections.Generic;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{

    [SerializeField] public List<GameObject> inventory;
    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any list assigned in the Inspector with an empty one.
        inventory = new List<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RemoveFromList(GameObject item)
    {
        // If item is absent, objectToRemove stays null and Remove is called with null.
        GameObject objectToRemove = null;
        foreach (GameObject inventoryItem in inventory)
        {
            if (inventoryItem == item)
            {
                objectToRemove = inventoryItem;
            }
        }
        inventory.Remove(objectToRemove);
    }
}
