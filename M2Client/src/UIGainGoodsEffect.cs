/*
 * Flies a burst of goods icons from a start position to an end position and then despawns.
 * SetGainGoodsResult stores the GainGoodsEffectData and starts Co_ShowGoodsResult. The coroutine
 * converts a world start position into UI space, gives each used icon a staggered tween, and waits
 * for all the tweens. The data's EndAction callback runs through EndAction, which clears it, so it
 * fires at most once. During a stage battle, Update cancels the whole effect when the battle UI or
 * the 2D panels are hidden.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIGainGoodsEffect : UIObject
{
    public UITexture[] Icon;
    public UIPanel Panel;

    /// <summary>
    /// Shared by the coroutine, Update and EndAction. Co_ShowGoodsResult rewrites its Count and
    /// StartPos in place.
    /// </summary>
    GainGoodsEffectData mGainGoodsEffectData;
    PageBattleZoneBattle mBattleUI;
    /// <summary>
    /// Set to true only when the effect starts under the STAGE controller. Init clears it, so
    /// Update's cancel check does nothing outside battle.
    /// </summary>
    bool mIsBattle;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.GainGoodsEffect;
        }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        for (int i = 0; i < Icon.Length; i++)
        {
            Icon[i].transform.ResetLocal();
        }

        this.Tm.localPosition = Vector3.zero;

        mIsBattle = false;
    }

    public override void UpdatePosition()
    {
    }

    public override void UpdateDepth()
    {
        UpdateScale();
    }

    public override bool CheckVisible()
    {
        return this.CachedGameObject.activeInHierarchy;
    }

    /// <summary>
    /// Disabling the object runs the same cleanup as an explicit despawn.
    /// </summary>
    void OnDisable()
    {
        OnDespawn();
    }

    public override void OnDespawn()
    {
        // Drops the textures that Co_ShowGoodsResult assigned, so a reused icon never shows an old
        // texture.
        for (int i = 0; i < Icon.Length; i++)
        {
            if (Icon[i].mainTexture != null)
            {
                Icon[i].mainTexture = null;
            }
        }

        base.OnDespawn();
    }

    void Update()
    {
        if (mIsBattle && mGainGoodsEffectData != null)
        {
            if (mBattleUI == null || mBattleUI.IsShowUI() == false || UIMgr.Instance.IsVisible2DPanel() == false)
            {
                this.StopAllCoroutines();

                Fx.StopImmediately(ref mGainGoodsEffectData.Fx);

                // EndAction runs before despawning, so the caller's callback still fires when the
                // effect is cut short.
                EndAction();
                OnDespawn();
            }
        }
    }

    public void SetGainGoodsResult(GainGoodsEffectData gainGoodsEffectData)
    {
        mGainGoodsEffectData = gainGoodsEffectData;
        // If the GainGoodsEffect panel is inactive, the data is stored but no animation or
        // EndAction runs.
        if (UIMgr.Instance.GetPanel(UI3DObjectType.GainGoodsEffect).activeSelf)
        {
            StartCoroutine(Co_ShowGoodsResult(mGainGoodsEffectData));
        }
    }

    IEnumerator Co_ShowGoodsResult(GainGoodsEffectData gainGoodsEffectData)
    {
        if (gainGoodsEffectData.Count <= 0)
        {
            Debug.LogError("오브젝트 수가 0보다 작습니다.");
            OnDespawn();
            yield break;
        }

        // Determine which camera to use for screen to ui
        Camera cam;
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
        {
            cam = WorldMapController.Instance.WorldMapCamera;
        }
        else
        {
            cam = WorldMgr.Instance.GetCamera();
        }

        if (cam == null)
        {
            OnDespawn();
            yield break;
        }

        // Only as many icons as exist can fly. For example, Count 8 with 5 icons becomes 5, and
        // the stored data keeps the clamped value.
        gainGoodsEffectData.Count = Mathf.Min(gainGoodsEffectData.Count, Icon.Length);

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            mIsBattle = true;
            mBattleUI = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
        }

        if (gameObject.activeInHierarchy)
        {
            // When StartPos is a world position, it is projected to screen space, clamped to the
            // screen, and mapped back through the UI camera.
            if (gainGoodsEffectData.IsScreenPoint == false)
            {
                Vector3 screenWorldPosition = cam.WorldToScreenPoint(gainGoodsEffectData.StartPos);
                int width = Screen.width;
                int height = Screen.height;

                int marginWidth = 0;
                int marginHeight = 0;

                // object 가 카메라 위일 경우 그림이 거꾸로 나오는 문제
                if (screenWorldPosition.z < 0)
                {
                    // A point behind the camera (z < 0) has mirrored screen coordinates, so x is
                    // flipped and y is pinned to the bottom edge. For example, with width 1080 and
                    // x 1200, 1080 - 1200 = -120, which clamps to 0.
                    screenWorldPosition.x = Mathf.Clamp((width - screenWorldPosition.x), marginWidth, width);
                    screenWorldPosition.y = 0;
                }
                else
                {
                    screenWorldPosition.x = Mathf.Clamp(screenWorldPosition.x, marginWidth, width);
                    screenWorldPosition.y = Mathf.Clamp(screenWorldPosition.y, marginHeight, height);
                }

                Vector3 screenPoint = new Vector3(screenWorldPosition.x, screenWorldPosition.y, 0.0f);
                gainGoodsEffectData.StartPos = UICamera.currentCamera.ScreenToWorldPoint(screenPoint).ToVec3XY(); // 카메라 월드 포지션 구하기
            }

            // Sized by the clamped Count, which matches the icons started in the loop below.
            Coroutine[] cor = new Coroutine[mGainGoodsEffectData.Count];
            for (int i = 0; i < Icon.Length; i++)
            {
                Icon[i].gameObject.SetActive(false);

                if (mGainGoodsEffectData.Count > i)
                {
                    Transform cachedTransform = Icon[i].transform;

                    Icon[i].mainTexture = ResourceMgr.LoadTexture(mGainGoodsEffectData.TextureName, false, false, false);
                    Icon[i].SetDimensions(30, 30);

                    M2CircleRankdomBezierMove circleRandomBezierMove = new M2CircleRankdomBezierMove(new M2TweenMoveData(cachedTransform, mGainGoodsEffectData.StartPos, mGainGoodsEffectData.EndPos), 1.5f);
                    // Scale shrinks from twice MultiPlyScale down to MultiPlyScale, relative to
                    // this object's scale.
                    M2DefaultChangeScale defaultChangeScale = new M2DefaultChangeScale(new M2TweenMoveData(cachedTransform, Tm.localScale * (mGainGoodsEffectData.MultiPlyScale * 2.0f), Tm.localScale * (mGainGoodsEffectData.MultiPlyScale)));
                    M2PlayFinishUIEffectFunction playFinishUIEffect = new M2PlayFinishUIEffectFunction(cachedTransform, Panel, "UI_EFFECT@GainGoods", 0.1f, true);

                    // Each icon starts 0.1 s after the previous one, so the third icon (i = 2)
                    // starts 0.2 s late.
                    cor[i] = StartCoroutine(M2TweenManager.Instance.Co_Tween(null, mGainGoodsEffectData.Duration, (i * 0.1f), new IM2TweenFunction[] { defaultChangeScale, circleRandomBezierMove, playFinishUIEffect }));
                }
            }

            // With LastEndAction false, the callback fires as soon as the tweens start rather than
            // when they finish.
            if (mGainGoodsEffectData.LastEndAction == false)
                EndAction();

            // Waits on the tweens in order, so the loop ends only after every icon has finished.
            for (int i = 0; i < cor.Length; i++)
            {
                yield return cor[i];
            }

            if (mGainGoodsEffectData.LastEndAction)
                EndAction();

            OnDespawn();
        }
        else
        {
            OnDespawn();
        }
    }

    void EndAction()
    {
        // The callback is cleared after running, so later calls from Update or the coroutine do
        // nothing.
        if (mGainGoodsEffectData.EndAction != null)
        {
            mGainGoodsEffectData.EndAction();
            mGainGoodsEffectData.EndAction = null;
        }
    }
} // UIGainGoodsEffect
