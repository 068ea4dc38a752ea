using UnityEngine;
using UnityEngine.UI;

public class SetText : MonoBehaviour
{
    Text text;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();   
    }

    // Update is called once per frame
    void Update()
    {

        // Rewritten every frame, so the label follows attemptsLeft. Example: 3 shows x3.
        text.text = "x" + GameManager.instance.attemptsLeft;
    }
}
