using UnityEngine;
using UnityEngine.SceneManagement;

public class DisableOutOfLevels : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Update stops once SetActive(false) deactivates this object, so it cannot reactivate
        // itself later.
        Scene scene = SceneManager.GetActiveScene();
        switch (scene.name)
        {
            case "SampleScene":
                gameObject.SetActive(true);
                break;
            case "LVL1":
                gameObject.SetActive(true);
                break;
            default:
                gameObject.SetActive(false);
                break;
        }
    }
}
