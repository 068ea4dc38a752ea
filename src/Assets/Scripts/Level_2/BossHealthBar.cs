/*
 * Shows a boss health fraction on a slider and tints the first Image on the slider or its children
 * with the gradient colour at that fraction. For example, 0.25 picks the colour a quarter of the
 * way along the gradient.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHealthBar : MonoBehaviour
{
    public Slider _slider;
    public Gradient colorGradient;

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    public void SetValue(float f)
    {
        // Without a slider, the call does nothing.
        if(_slider != null)
        {
            _slider.value = f;
            _slider.GetComponentInChildren<Image>().color = colorGradient.Evaluate(f);
        }
    }
    public void DestroyItself()
    {
        Destroy(gameObject);
    }
}
