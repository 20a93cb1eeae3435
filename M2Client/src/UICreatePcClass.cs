/*
 * Holds references to an event listener, icon, background, name label and class ID, with no
 * behaviour of its own.
 */
using UnityEngine;
using M2;

public class UICreatePcClass : MonoBehaviour
{
    public UIEventListener EventListener;

    public UITexture Icon;

    public UISprite Background;

    public UILabel ClassName;

    public M2Int ClassId;
}
