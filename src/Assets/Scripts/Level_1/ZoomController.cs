/*
 * Keeps a single scene-wide instance that holds the onAlert flag AlertOn writes. A later copy
 * destroys its own GameObject in Awake, and the instance is not kept across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZoomController : MonoBehaviour
{
    public static ZoomController instance;
    public bool onAlert;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {

    }

    void Update()
    {
        
    }
}
