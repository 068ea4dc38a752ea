using UnityEngine;

public class ObjectiveHUDController : MonoBehaviour
{
    public Animator animScream;
    public Animator animWanderer;

    // Start is called before the first frame update
    void Start()
    {
        animScream.SetBool("isScreamDead", false);
        // Persists across scene loads, so these animators outlive the level that created them.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

        // isShown is only ever set to true here. Nothing in this class sets it back.
        if (SceneLoader.instance.sceneIsLoaded == true && SceneLoader.instance.sceneName == "LVL2")
        {
            animWanderer.SetBool("isShown", true);
        }
    }
}
