using UnityEngine;

public class CanvasEndEnabled : MonoBehaviour
{
    [SerializeField]
    private GameObject EndCanvas;

    [SerializeField]
    private bool EndAviable = false;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager.Instance.Play("FinalSong");
    }

    // Update is called once per frame
    void Update()
    {
        // Activates the end canvas again every frame while the flag is set, so hiding it elsewhere
        // won't stick.
        if (EndAviable)
        {
            EndCanvas.SetActive(true);
        }
    }
}
