// Stand-in for NGUI's UIButtonMessage: the editor's way of wiring a widget's click to a method of a
// script elsewhere in a prefab; a click sends the message functionName to the target, with the
// clicked object as its argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName))
            return;
        (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
