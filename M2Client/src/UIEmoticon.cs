/*
 * Shows an emoticon icon above an object for two seconds of real time, then hides itself. A new
 * emoticon restarts both the timer and the tweens, and the texture is cleared on Awake and on
 * disable.
 */
using UnityEngine;
using System.Collections;
using SytaVia;

public class UIEmoticon : UIObject
{
    public UITexture Texture;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.Emoticon;
        }
    }

    public override void Init(M2Object obj)
    {
        ResetLocalOffset();
        base.Init(obj);
        UITweenReset.Reset(Texture.gameObject);
    }

    public override void UpdateDepth()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        if (Texture != null) 
        {
            Texture.mainTexture = null;
        }
    }

    void OnDisable()
    {
        base.Awake();

        if (Texture != null) 
        {
            Texture.mainTexture = null;
            UITweenReset.Reset(Texture.gameObject);
        }
    }

    public void ShowEmoticon(int tableId)
    {
        // Stopping the previous hide coroutine keeps an earlier call from hiding this new emoticon
        // early.
        StopAllCoroutines();
        UITweenReset.Reset(Texture.gameObject);

        gameObject.SetActive(true);
        Emoticon_Data data = M2TableDB.Emoticon.GetDataByID(tableId);
        Texture.mainTexture = ResourceMgr.LoadTexture(data.ICON);
        StartCoroutine(Co_ShowEmoticon());
    }

    private IEnumerator Co_ShowEmoticon()
    {
        yield return new WaitForSecondsRealtime(2);
        gameObject.SetActive(false);
    }

    public void ResetLocalOffset()
    {
        // Places the emoticon 30 units above the object; Init resets this before base
        // initialization.
        this.LocalOffset = Vector3.up * 30;
    }
}
