/*
 * One slider shows both sides: SetCelestial sets the value directly, while SetDemonic(0.3) sets
 * 0.7.
 */
using UnityEngine;

public class UIFactionGraph : MonoBehaviour
{
    public UISlider Slider;

    public void SetCelestial(float value)
    {
        Slider.value = value;
    }

    public void SetDemonic(float value)
    {
        Slider.value = 1f - value;
    }
}
