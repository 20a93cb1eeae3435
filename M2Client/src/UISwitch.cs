/*
 * Cycles the children of this object, showing one per second of real time, with TweenAlphaChildren
 * cross-fades. Awake records the children once. Update derives the index from whole seconds modulo
 * the child count, and when it changes it tweens the chosen child to alpha 1 and every other child
 * to 0. ResetAlpha stops those tweens and forces full alpha on each child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2Client;


public class UISwitch : MonoBehaviour{

    public float alphaDuration = 0.2f;
    List<GameObject> children = new List<GameObject>();

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            children.Add(child);
        }
    }

    private int lastActive = -1;
    void Update () 
    {
        // For example, 3 children at 7.4 s give 7 % 3 = 1. With no children, the integer modulo
        // throws DivideByZeroException.
        int active = (int)Time.realtimeSinceStartup % children.Count;
        if (lastActive != active)
        {
            int i = 0;
            foreach (var child in children)
            {
                bool hit = (i == active);
                float targetAlpha = hit ? 1f : 0f;
                TweenAlphaChildren twa = TweenAlphaChildren.Begin(child, alphaDuration, targetAlpha);
                twa.ResetToBeginning();
                i++;
            }
            lastActive = active;
        }       
    }
    /// <summary>
    /// Waits the given number of seconds, then sets the object active or inactive.
    /// </summary>
    IEnumerator DelayedActive(GameObject go, bool active, float duration)
    {
        yield return new WaitForSeconds(duration);
        go.SetActive(active);
    }
    /// <summary>
    /// Disables each child's alpha tween and sets any UIWidget or UIPanel on it to alpha 1. Update
    /// only tweens again when the index next changes.
    /// </summary>
    public void ResetAlpha()
    { 
        for (int i = 0; i < children.Count; ++i)
        {
            TweenAlphaChildren currentAlphaTween = children[i].GetComponent<TweenAlphaChildren>();
            if (currentAlphaTween != null) 
            {
                currentAlphaTween.enabled = false;
            }
            UIWidget widget = children[i].GetComponent<UIWidget>();
            if (widget != null) 
            {
                widget.alpha = 1f;
            }
            UIPanel panel = children[i].GetComponent<UIPanel>();
            if (panel != null) 
            {
                panel.alpha = 1f;
            }
        }
    }
}
