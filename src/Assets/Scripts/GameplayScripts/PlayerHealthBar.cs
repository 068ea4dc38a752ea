using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBar : MonoBehaviour
{
    private Animator anim;
    public int hp;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Starts the bar at 5, the top of PlayerHealthManager's maxHealth range, whatever hp
        // holds.
        SetValue(5);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetValue(int amount)
    {
        // The Animator picks the bar frame from CurrentHP. Nothing here clamps amount.
        anim.SetInteger("CurrentHP", amount);
    }
}
