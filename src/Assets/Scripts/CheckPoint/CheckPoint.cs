using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Every Player entry overwrites the respawn point, so the checkpoint touched last
            // wins.
            gm.checkPoint = transform.position;
        }
    }
}
