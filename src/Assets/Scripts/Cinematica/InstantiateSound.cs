using UnityEngine;

/// <summary>
/// Holds one instantiate flag and runs no logic of its own.
/// </summary>
public class InstantiateSound : MonoBehaviour
{
    public bool instantiate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
