/*
 * Button label for shadow quality. Each click advances ShadowSystem's quality, applies it and
 * refreshes the label, which is also refreshed whenever the object is enabled.
 */
using SytaVia;
using UnityEngine;

public class UIQualityToggle : MonoBehaviour 
{
    public UILabel QualityLabel;

    void OnEnable()
    {
        UpdateLabel();
    }

    void OnClick()
    {
        ShadowSystem.Instance.AddQuality();
        ShadowSystem.Instance.ChangeToQuality();
        UpdateLabel();
    }

    void UpdateLabel()
    {
        QualityLabel.text = ShadowSystem.Instance.Quality.ToString();
    }
}
