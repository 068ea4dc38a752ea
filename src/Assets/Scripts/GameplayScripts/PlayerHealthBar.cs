using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBar : MonoBehaviour
{
    private Animator ator;
    public int hp;

    // Start is called before the first frame update
    void Start()
    {
        ator = GetComponent<Animator>();
        SetValue(5);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetValue(int amount)
    {
        ator.SetInteger("CurrentHP", amount);
    }
}
