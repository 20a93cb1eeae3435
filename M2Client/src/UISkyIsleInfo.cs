/*
 * Drives the world-map label for a sky isle: name plate, centre text, harvest icon, guild or
 * unoccupied info, timer, lock and bottom info. UIObject handles its position and depth. Init
 * resets every sub-element through ResetInfo, binds the M2SkyIsle and builds an icon manager for
 * its type; OnDespawn undoes this. CheckVisible hides the widget with alpha 0 when the isle is
 * off-view and otherwise restores the alpha chosen by SetEnable. Update runs a per-frame callback
 * installed by SetTimer.
 */
using System;
using UnityEngine;

// SkyIsle과 관련된 UI 정보

public class UISkyIsleInfo : UIObject
{
    public enum IconType
    {
        HARVEST_EMPTY = 0,
        HARVEST_FILL = 1,
        EVENT = 2
    }

    public UIWidget Widget;
    public UIWidget SubCollider;
    public Transform CenterRootTm;
    public Transform Plate;
    public UIWidget PlateWidget;
    public UIEventListener SubListener;

    public GameObject ComingSoonRoot;

    public UISkyIslePlateInfo NormalPlateRoot;

    public UIEventListener NamePanelListener;

    // 가운데 텍스트가 나올 경우 쓰이는 오브젝트 lock이 존재할 경우 숨김
    // 이름표 말풍선도 사용 안하는 경우 숨김
    public GameObject CenterTextRoot;
    public UILabel CenterText;

    // 가운데 텍스트 배경이 나올 경우 쓰이는 오브젝트
    public GameObject CenterBtnRoot;
    public UISprite CenterBtnImg;
    public UIEventListener CenterBtnListener;

    public GameObject HarvestRoot;
    public UITexture HarvestTexture;
    public HUDText GainText;

    public GameObject MatchingRoot;

    public GameObject NotOccupyInfoRoot;
    public GameObject GuildInfoRoot;
    public UIGuildEmblem GuildEmblem;
    public UIFactionEmblem FactionEmblem;
    public UILabel GuildName;

    public GameObject LockRoot;
    public UIGrid BadgeGrid;

    public GameObject TimeRoot;
    public UISlider TimeSlider;
    public GameObject SliderBackground;
    public GameObject SliderForeground;
    public UILabel TimeContentLabel;
    public UILabel TimeLabel;

    public GameObject BottomInfoRoot;
    public UILabel BottomInfoLabel;

    public UIGrid IconGrid;

    public M2SkyIsle SkyIsle;

    public override UI3DObjectType Type { get { return UI3DObjectType.SkyIsleInfo; } }

    /// <summary>
    /// The alpha to restore after a visibility check: 1 when enabled and 0.8 when disabled, set by
    /// SetEnable and ResetInfo.
    /// </summary>
    private float mLastWidgetAlpha = 1f;

    [System.NonSerialized]
    public Renderer[] Renderers;

    [System.NonSerialized]
    public Fx SubTextureFx = null;

    public UISprite DebugCenterRootCollider;
    public UISprite DebugTouchCollider;

    private SkyIsleIconMgr mSkyIsleIconMgr = null;
    private System.Action mUpdateTimer = null;
    /// <summary>
    /// One reused buffer. Every call to GetPlateWorldCorners returns the same array, so a caller
    /// that keeps the corners must copy them.
    /// </summary>
    private Vector3[] mPlateCorners = new Vector3[4];

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        // The old icon manager's icons are deleted before a new manager is made for this isle's
        // type.
        ResetInfo();
        SkyIsle = obj as M2SkyIsle;

        if (mSkyIsleIconMgr != null)
            mSkyIsleIconMgr.DeleteAllIcon();

        mSkyIsleIconMgr = SkyIsleIconMgr.Factory(this, SkyIsle.Type);
        // Renderers may be empty here if the isle model has not loaded yet; CheckVisible retries
        // the lookup.
        Renderers = Target.gameObject.GetComponentsInChildren<Renderer>();
    }

    public override void OnDespawn()
    {
        base.OnDespawn();

        SkyIsle = null;

        if (mSkyIsleIconMgr != null)
            mSkyIsleIconMgr.DeleteAllIcon();

        mSkyIsleIconMgr = null;

        Renderers = null;
        StopSubFx();
    }

    private void OnDisable()
    {
        StopSubFx();
    }

    public override bool CheckVisible()
    {
        // Some isle types use a facing test against the world-map camera instead of renderer
        // visibility.
        if (M2UIDefine.IsNeedAdjustSkyIsle(SkyIsle.Type))
        {
            if ((WorldMgr.Instance == null) || (WorldMapController.Instance == null))
            {
                // 복구
                Widget.alpha = mLastWidgetAlpha;
                // The result is transform != null, so a live component always reports visible;
                // hiding is done only through the widget alpha.
                return transform != null;
            }

            if (SkyIsle.transform.IsFront(WorldMapController.Instance.WorldMapCameraTrans))
            {
                Widget.alpha = mLastWidgetAlpha;
            }
            else
            {
                Widget.alpha = 0f;
            }
        }
        else
        {
            // Renderer의 경우 아직 로딩이 되지 않았다면 들고있지 않는다.
            // 그래서 로딩이 되었다면 다시 Renderer를 들지 않는다.
            bool isVisible = false;
            if (0 == Renderers.Length)
            {
                Renderers = Target.gameObject.GetComponentsInChildren<Renderer>();
            }

            // One visible renderer is enough. Renderer.isVisible counts being seen by any camera.
            for (int i = 0; i < Renderers.Length; i++)
            {
                if (Renderers[i].isVisible == true)
                {
                    isVisible = true;
                    break;
                }
            }

            if (isVisible == true)
            {
                Widget.alpha = mLastWidgetAlpha;
            }
            else
            {
                Widget.alpha = 0f;
            }
        }

        return transform != null;
    }

    public void ResetInfo()
    {
        // 아이콘 초기화
        SetHarvetstIcon(false);
        SetMatchingIcon(false);
        HideGuildInfo();

        // The texture is cleared directly because SetHarvetstIcon(false) returns early when the
        // harvest root is already inactive.
        HarvestTexture.mainTexture = null;

        // 오브젝트 초기화
        SetActive(true);
        // Restores full alpha and a white name. mLastWidgetAlpha is set to 1 again further down.
        SetEnable(true, Color.white);

        ComingSoonRoot.SetActive(false);

        SetIndicator(false);

        SetName(string.Empty);
        SetSubText(string.Empty);

        TimeRoot.SetActive(false);

        LockRoot.SetActive(false);
        BottomInfoRoot.SetActive(false);

        // Removes any timer callback so Update stops driving the timer; TimeRoot was already
        // hidden above.
        InitUpdateTimer();
        StopSubFx();

        mLastWidgetAlpha = 1f;

        // 플레이트 정보
        NormalPlateRoot.Init();
    }

    public void InitUpdateTimer()
    {
        mUpdateTimer = null;
    }

    public void SetName(string name)
    {
        NormalPlateRoot.Name.text =  name;
    }

    public void SetSubCollider(Vector2 collSize, Vector2 collPosition)
    {
        // The widget size is rounded up to whole units, while the BoxCollider gets the exact size.
        SubCollider.width = Mathf.CeilToInt(collSize.x);
        SubCollider.height = Mathf.CeilToInt(collSize.y);
        SubCollider.transform.localPosition = collPosition;
        BoxCollider boxColl = SubCollider.GetComponent<BoxCollider>();
        boxColl.size = collSize;
    }

    public void SetCenterRoot(Vector2 pos)
    {
        CenterRootTm.transform.localPosition = pos;
    }

    public void SetListener(UIEventListener.VoidDelegate onClick)
    {
        NamePanelListener.onClick = onClick;
        SubListener.onClick = onClick;

        // Drags on the plate or sub collider are forwarded to the world map scroll area, so the
        // map still scrolls when a drag starts on a label. This requires the world map page to
        // exist.
        PageWorldMap pageView = M2UIDefine.GetPageView<PageWorldMap>(M2.UI.GetPage(UIPageKind.Page_WorldMap_Main));
        NamePanelListener.onDrag = pageView.ScrollArea.OnDragWorldMap;
        SubListener.onDrag = pageView.ScrollArea.OnDragWorldMap;
    }

    public void SetEnable(bool enable, Color nameColor)
    {
        mLastWidgetAlpha = enable ? 1f : 0.8f ;
        Widget.alpha = mLastWidgetAlpha;

        NormalPlateRoot.Name.color = nameColor;
    }

    /// <summary>
    /// The flag is passed on as useCenter, so true shows the string as centre text.
    /// </summary>
    public void SetSubText(string str, bool useBackground = false)
    {
        SetSubText(str, Color.white, useBackground);
    }

    public void HideNameLabel()
    {
        GameObjectExt.SafeSetActive(NormalPlateRoot, false);
        SetCenterTextRootActive(false);
    }

    public void SetCenterTextRootActive(bool isActive)
    {
        CenterTextRoot.SetActive(isActive);
    }

    /// <summary>
    /// useCenter decides whether CenterText is shown; useNamePlate toggles the name plate
    /// independently of it.
    /// </summary>
    public void SetSubText(string str, Color color, bool useCenter = false, bool useNamePlate = true)
    {
        GameObjectExt.SafeSetActive(NormalPlateRoot, useNamePlate);

        if(useCenter)
        {
            SetCenterTextRootActive(true);
            CenterText.text = str;
            CenterText.color = color;
        }
        else
        {
            SetCenterTextRootActive(false);
        }
    }

    public void SetActive(bool visible)
    {
        Widget.gameObject.SetActive(visible);
    }

    public void UpdateIcon()
    {
        if (mSkyIsleIconMgr == null)
            return;

        mSkyIsleIconMgr.UpdateIcon();
    }

    private void Update()
    {
        if (mUpdateTimer != null)
            mUpdateTimer.Invoke();
    }

    /// <summary>
    /// Resets the slider to 0 and the label to 00:00:00, then installs func. Update calls func
    /// every frame until HideTimer or InitUpdateTimer clears it.
    /// </summary>
    public void SetTimer(System.Action func, bool useSlider = false)
    {
        TimeRoot.SetActive(true);
        SetTimerValue(0f);

        SliderBackground.SetActive(useSlider);
        SliderForeground.SetActive(useSlider);
        SetTimerLabel(TimeSpan.Zero);

        mUpdateTimer = func;
    }

    public void HideTimer()
    {
        mUpdateTimer = null;
        TimeRoot.SetActive(false);
    }

    public void SetTimerValue(float value)
    {
        TimeSlider.value = value;
    }

    public void SetTimerLabel(TimeSpan diff)
    {
        // TotalHours keeps counting past a day: 1 day, 2 h, 3 min, 4 s prints as 26:03:04.
        TimeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", (int)diff.TotalHours, diff.Minutes, diff.Seconds);
    }

    /// <summary>
    /// 자이언트 미사일 발사 여부 표시
    /// </summary>
    public void SetIndicator(bool enable)
    {
        GameObjectExt.SafeSetActive(NormalPlateRoot.Indicator, enable);
    }

    /// <summary>
    /// 미사일 코어가 터지기 전까지 오브젝트 업데이트를 멈추어 해당 함수를통해 상태를 체크 한다.
    /// </summary>
    public bool IsActiveIndicator()
    {
        return NormalPlateRoot.Indicator.gameObject.activeSelf;
    }

    public void SetEventIcon(bool enable)
    {
        NormalPlateRoot.EventIcon.SetActive(enable);
    }

    public void SetIcon(IconType type)
    {
    }

    public void SetHarvetstIcon(bool useIcon, string textureName = "")
    {
        // Nothing happens if the root is already in the requested state, so asking for the icon
        // again with another texture while it is shown does not reload it.
        if (HarvestRoot.activeSelf == useIcon)
            return;

        if (useIcon)
        {
            HarvestRoot.SetActive(true);
            HarvestTexture.mainTexture = ResourceMgr.LoadTexture(textureName);
        }
        else
        {
            HarvestRoot.SetActive(false);

            if (HarvestTexture != null)
                HarvestTexture.mainTexture = null;
        }
    }

    public void SetGainText(int amount)
    {
        // n0 groups thousands with no decimals, so 12345 becomes "+ 12,345" with the current
        // culture's separator.
        string text = string.Format("+ {0:n0}", amount);
        GainText.Add(text, Color.green, 0.5f, false);
    }

    public void SetMatchingIcon(bool enable)
    {
        MatchingRoot.SetActive(enable);
    }

    /// <summary>
    /// Guild info and unoccupied info are mutually exclusive here; HideGuildInfo hides both.
    /// </summary>
    public void SetGuildInfo(SytaVia.BattleFieldRankGuildInfo info)
    {
        GuildInfoRoot.SetActive(true);
        NotOccupyInfoRoot.SetActive(false);

        GuildEmblem.SetData(new M2Client.GuildEmblem(info.GuildEmblem));
        FactionEmblem.SetFactionEmblem(info.GuildFaction);
        GuildName.text = info.GuildName;
    }

    public void SetOccupyInfo()
    {
        NotOccupyInfoRoot.SetActive(true);
        GuildInfoRoot.SetActive(false);
    }

    public void HideGuildInfo()
    {
        GuildInfoRoot.SetActive(false);
        NotOccupyInfoRoot.SetActive(false);
    }

    public void SetPlate(bool isEnable)
    {
        GameObjectExt.SafeSetActive(NormalPlateRoot, isEnable);
    }

    public void SetComingSoonPlateLabel()
    {
        NormalPlateRoot.SetComingSoonLabel();
    }

    public void UpdateBottomGrid()
    {
        BadgeGrid.RepositionImmediately();
    }

    public void StopSubFx()
    {
        Fx.StopImmediately(ref SubTextureFx);
    }

    public void SetBottomInfo(string info)
    {
        BottomInfoRoot.SetActive(true);
        BottomInfoLabel.text = info;
    }

    /// <summary>
    /// UIMgr에서 영역 체크 할 때 사용 하기 때문
    /// </summary>
    public Vector3[] GetPlateWorldCorners()
    {
        Vector2 pivotOffset = PlateWidget.pivotOffset;

        int width = PlateWidget.width;
        int height = PlateWidget.height;

        // Corners are computed in the plate's local space from its pivot. With pivot (0.5, 0.5),
        // width 200 and height 40, x runs from -100 to 100 and y from -20 to 20.
        float x0 = -pivotOffset.x * width;
        float y0 = -pivotOffset.y * height;
        float x1 = x0 + width;
        float y1 = y0 + height;

        if(SubTextureFx != null)
        {
            // The area grows by fixed local amounts: left by 66 while SubTextureFx is playing, and
            // down by 50 while the bottom info is shown.
            x0 -= 66f;
        }

        if(BottomInfoRoot.activeInHierarchy == true)
        {
            y0 -= 50f;
        }

        Transform wt = PlateWidget.cachedTransform;
        // Corner order is bottom-left, top-left, top-right, bottom-right in world space.
        mPlateCorners[0] = wt.TransformPoint(x0, y0, 0f);
        mPlateCorners[1] = wt.TransformPoint(x0, y1, 0f);
        mPlateCorners[2] = wt.TransformPoint(x1, y1, 0f);
        mPlateCorners[3] = wt.TransformPoint(x1, y0, 0f);

        return mPlateCorners;
    }
}
