/*
 * Holds one emoticon button: InitData loads the icon and records the table id, or hides the slot
 * when there is no data.
 */
using UnityEngine;
using SytaVia;
using System;

public class UIEmoticonSlot : MonoBehaviour
{
    public UITexture EmotionTexture;
    public UIEventListener EmotionListener;

    [NonSerialized]
    public int TableId;

    void Awake()
    {
        if (EmotionTexture != null) 
        {
            EmotionTexture.mainTexture = null;
        }
    }

    void OnDisable()
    {
        // Clearing the texture means a recycled slot shows no earlier icon before InitData sets a
        // new one.
        if (EmotionTexture != null) 
        {
            EmotionTexture.mainTexture = null;
        }
    }

    public void InitData(Emoticon_Data data)
    {
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }

        TableId = (int)data.ID;

        EmotionTexture.mainTexture = ResourceMgr.LoadTexture(data.ICON);
    }
}
