/*
 * Makes every child widget, inactive ones included, pulse in step with unscaled real time, since
 * each Update writes the same alpha to all of them.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

public class TweenAlphaSync : MonoBehaviour {
    private UIWidget[] widgets;

    public float speed = 1f;
    private void Awake()
    {
        widgets = GetComponentsInChildren<UIWidget>(true);
    }

    private void Update()
    {
        float currentTime = Time.realtimeSinceStartup * speed;
        int times = (int)currentTime;
        // With speed 1, at 2.3 s times is 2 (even), so alpha is 0.3. At 3.3 s times is odd, so
        // alpha is 0.7, and on this falling half it never drops below 0.1.
        bool isUp = ((times % 2) == 0);

        foreach (UIWidget widget in widgets)
        {
            if (isUp == true)
            {
                widget.alpha = currentTime - times;
            }
            else
            {
                widget.alpha = 1f - (currentTime - times);
                widget.alpha = Mathf.Max(widget.alpha, 0.1f);
            }
        }     
    }
}
