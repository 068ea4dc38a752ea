using UnityEngine;

public class AlertSign : MonoBehaviour
{
    public float alertTime = 1f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts down in seconds; the sign destroys itself at zero.
        alertTime -= Time.deltaTime;

        if (alertTime <= 0)
        {
            Destroy(gameObject);
        }
    }
}
