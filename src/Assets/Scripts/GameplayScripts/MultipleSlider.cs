using UnityEngine;
using UnityEngine.UI;

public class MultipleSlider : MonoBehaviour
{
    public Slider slider;
    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // The slider starts at the stored volume and is then handed to AudioManager.SetSlider.
        slider.value = AudioManager.Instance.volume;
        ChangeSlider();    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeSlider()
    {
        AudioManager.Instance.SetSlider(slider);
    }
}
