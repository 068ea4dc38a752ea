/*
 * Mirrors the player's inventory into HUD slot images every frame. Start collects the child
 * transforms tagged as inventory icons, in hierarchy order. Update then gives slot i the sprite of
 * inventory item i and resets the remaining slots to the base sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class IconInventory : MonoBehaviour
{
    List<Transform> iconsList;
    public PlayerInventory inventoryPlayer;
    public Sprite baseSprite;
    // Start is called before the first frame update
    void Start()
    {
        iconsList = new List<Transform>();

        foreach (Transform child in gameObject.transform)
        {

            // Child order decides which slot shows which item, because slot i follows inventory
            // index i.
            if (child.tag == "InventoryIcon")
            {
                iconsList.Add(child);
            }
        } 
    }

    // Update is called once per frame
    void Update()
    {
        if (inventoryPlayer.inventory.Count > 0)
        {
            for (int i = 0; i < inventoryPlayer.inventory.Count; i++)
            {
                if (inventoryPlayer.inventory[i].GetComponent<SpriteRenderer>() != null)
                {
                    iconsList[i].GetComponent<Image>().sprite = inventoryPlayer.inventory[i].GetComponent<KeyController>().inventorySprite;
                }
            }
            if (inventoryPlayer.inventory.Count > 0)
            {
                // Starts at the item count, so with 2 items and 5 slots, slots 2 to 4 get the base
                // sprite.
                for (int i = inventoryPlayer.inventory.Count; i < iconsList.Count; i++)
                {
                    iconsList[i].GetComponent<Image>().sprite = baseSprite;
                }

            }
        }
        else
        {
            for (int i = 0; i < iconsList.Count; i++)
            {
                iconsList[i].GetComponent<Image>().sprite = baseSprite;
            }
        }
    }
}
