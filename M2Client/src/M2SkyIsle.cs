/*
 * Base for world-map sky isles, pairing each isle object with a UISkyIsleInfo widget. Init spawns
 * the widget and lays it out from spawn data, and subclasses then place the transform.
 * UpdateSkyIsle refreshes the widget in a fixed order: UI, effect, icons, lock, open state, bottom
 * grid. Subclasses supply IsVisible and may override UseLock and IsOpen. TryGet2DWorldPos projects
 * the isle's info point into UI camera space.
 */
using UnityEngine;

public abstract class M2SkyIsle : M2Object
{
    public UISkyIsleInfo SkyIsleInfo = null;

    protected Vector3 mInfoPosition;
    private UIEventListener.VoidDelegate mOnClick = null;
    private MapMeshInfo[] mMapMeshes = null;

    /// <summary>
    /// Captured once at construction as the screen center, so a later screen resize is not
    /// reflected.
    /// </summary>
    private Vector2 mOffset = new Vector2(Screen.width / 2, Screen.height / 2);
    /// <summary>
    /// Set from spawn data in Init. Subclasses can also force the isle closed through IsOpen.
    /// </summary>
    protected bool mIsOpen = true;

    protected bool mUseDataRotation = false;
    public bool UseDataRotation { get { return mUseDataRotation; } }

    public override void OnDespawn()
    {
        base.OnDespawn();

        UIMgr.DespawnUIObject<UISkyIsleInfo>(ref SkyIsleInfo);

        StopEffect();
        gameObject.StopSkyIsleFloating(false);
    }

    public override bool TryGet2DWorldPos(out Vector3 result)
    {
        // Repeated calls in the same frame return the cached position.
        if (Time.frameCount == mCheckFrameCount)
        {
            result = mPrev2DWorldPos;
            return true;
        }

        result = Vector3.zero;

        // Without either camera, the result stays zero and false is returned. The frame is not
        // marked, so the next call retries.
        if (WorldMapController.Instance.WorldMapCamera == null || UICamera.mainCamera == null)
            return false;

        mCheckFrameCount = Time.frameCount;

        // After projection, each axis is pushed away from the screen center in proportion to 1/z.
        // Example: on a 1920x1080 screen, x 1160 at z 10 gives 1160 + 200 * 0.1 * 4.6 = 1252.
        Vector3 screenPos = WorldMapController.Instance.WorldMapCamera.WorldToScreenPoint(this.Tm.position + mInfoPosition);

        // 이상한 보정 해주고
        screenPos.x = screenPos.x + (screenPos.x - mOffset.x) * (1.0f / screenPos.z) * 4.6f;
        screenPos.y = screenPos.y + (screenPos.y - mOffset.y) * (1.0f / screenPos.z) * 6.9f;
        screenPos.z = 0;

        result = mPrev2DWorldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
        return true;
    }

    protected virtual bool UseLock() { return false; }
    protected virtual bool IsOpen() { return mIsOpen; }

    public virtual void Init(SpawnPointData point, string name)
    {
        StopEffect();
        mIsOpen = point.SkyIsle.Open;
        mUseDataRotation = point.SkyIsle.UseDataRotation;

        {
            // Both isle colliders are disabled. The widget's sub collider is set up below from the
            // touch size in spawn data.
            var col = gameObject.SafeGetComponent<CapsuleCollider>();
            col.enabled = false;
            var col2 = gameObject.SafeGetComponent<BoxCollider>();
            col2.enabled = false;
        }

        // 위치 재조정 할 목적으로 먼저 생성 해줘야함
        mInfoPosition = SpawnDataUtil.GetSkyIsleInfoCenter(point);
        UIMgr.Instance.SpawnSkyIsleInfo(ref SkyIsleInfo, this);

        SkyIsleInfo.DebugTouchCollider.SafeSetActive(false);
        SkyIsleInfo.DebugCenterRootCollider.SafeSetActive(false);
        SkyIsleInfo.SetName(name);
        SkyIsleInfo.SetSubCollider(SpawnDataUtil.GetSkyIsleTouchCollSize(point), SpawnDataUtil.GetSkyIsleTouchCollPos(point));
        SkyIsleInfo.SetCenterRoot(SpawnDataUtil.GetSkyIsleCenterRootPos(point));
        SkyIsleInfo.PlateWidget.gameObject.SetActive(true);
        SkyIsleInfo.SubCollider.gameObject.SetActive(true);
        SkyIsleInfo.name = string.Format("SkyIsle_{0}", point.SkyIsle.Type);

        GraphicUtil.SetMaskShader(gameObject);
    }

    public virtual void SetFocusInfo()
    {
        if (SkyIsleInfo == null)
            return;

        GameObject root = SkyIsleInfo.gameObject;
        // Clears every focus entry on the widget. Subclasses call this first and then add their
        // own kind.
        UIFocusInfo.RemoveAllFocusInfo(root);
    }

    public virtual void PlayEffect()
    {

    }

    public virtual void StopEffect()
    {

    }

    public void UpdateSkyIsle()
    {
        UpdateUI();        // 파란색 버튼 띄우고
        UpdateEffect();    // 이팩트 띄우는데, 기존에는 StopEffect를 공용으로 불러줘서 차이가 있다.
        SkyIsleInfo.UpdateIcon();
        // UpdateLock runs before UpdateOpen, so a closed isle's lock is switched off again, and
        // UpdateOpen's SetEnable(false) overrides what UpdateUI set.
        UpdateLock();
        UpdateOpen();
        SkyIsleInfo.UpdateBottomGrid();
    }

    public virtual void UpdateEffect()
    {
        StopEffect();
    }

    /// <summary>
    /// Subclasses call this first. It shows or hides the widget by IsVisible, sets the plate, and
    /// clears the event icon, which subclasses may then turn on.
    /// </summary>
    public virtual void UpdateUI()
    {
        UpdateClickable();
        UpdatePlate();
        SkyIsleInfo.SetEventIcon(false);
    }

    private void UpdateLock()
    {
        if (UseLock()) SkyIsleInfo.LockRoot.SetActive(true);
        else SkyIsleInfo.LockRoot.SetActive(false);
    }

    private void UpdateOpen()
    {
        // Only a closed isle with data switches to the coming-soon look; HasData is true by
        // default.
        if (false == IsOpen() && this.HasData())
        {
            StopEffect();

            // 숨김 설정
            SkyIsleInfo.HideTimer();
            SetEnable(false);
            SkyIsleInfo.BottomInfoRoot.SetActive(false);
            SkyIsleInfo.PlateWidget.SafeSetActive(true);
            SkyIsleInfo.SetComingSoonPlateLabel();
            SkyIsleInfo.LockRoot.SetActive(false);
            SkyIsleInfo.IconGrid.gameObject.SetActive(false);

            SkyIsleInfo.ComingSoonRoot.SetActive(true);
        }
        else
        {
            SkyIsleInfo.ComingSoonRoot.SetActive(false);
        }
    }

    public virtual void Update() {}

    public virtual bool HasData()
    {
        return true;
    }

    public virtual void SetListener(UIEventListener.VoidDelegate onClick)
    {
        // A closed isle passes null to the widget instead of the handler. The open check reads
        // IsOpen through the widget's SkyIsle.
        if (SkyIsleInfo.SkyIsle.IsOpen())
            mOnClick = onClick;
        else
            mOnClick = null;

        SkyIsleInfo.SetListener(mOnClick);
    }

    public void SetClickable(bool enable)
    {
        this.SkyIsleInfo.gameObject.SetActive(enable);
    }

    private void UpdateClickable()
    {
        SkyIsleInfo.gameObject.SetActive(IsVisible());
    }

    protected void UpdatePlate()
    {
        SkyIsleInfo.SetPlate(true);
    }

    public void SetEnable(bool enable)
    {
        UnityEngine.Color color = enable ? Color.white : GUIColor.SKyIsleInfo_Disable;
        SetEnable(enable, color);
    }

    public void SetEnable(bool enable, Color color)
    {
        SkyIsleInfo.SetEnable(enable, color);
    }

    public void SetColor(Color roofColor, Color mainColor)
    {
        // Child MapMeshInfo components, inactive ones included, are cached on the first call, so
        // children added later are not picked up.
        if (mMapMeshes == null)
        {
            mMapMeshes = GetComponentsInChildren<MapMeshInfo>(true);
        }

        if (mMapMeshes != null)
        {
            foreach (var mapMesh in mMapMeshes)
            {
                mapMesh.SetVarColors(roofColor, mainColor);
            }
        }
    }

    public void RotateByTarget(Vector3 target)
    {
        // Spawn data can ask to keep its own rotation, which turns both overloads into no-ops.
        if (UseDataRotation == true) return;
        Tm.up = Vector3.Normalize(Tm.position - target);
    }

    public virtual void RotateByTarget(Vector3 target, float adjust)
    {
        if (UseDataRotation == true) return;
        // Only the horizontal offset to the target counts. Example: position (0,10,0), target
        // (5,0,0) and adjust 2 give up = normalize((0,10,0) - (5,0,0)) = normalize(-5,10,0). With
        // adjust 1, up = normalize(position).
        Vector3 yOnly = Tm.position;
        yOnly.y = target.y;
        Tm.up = Vector3.Normalize(Tm.position - ((target - yOnly) * (adjust - 1.0f)));
    }

    protected void SetSkyisleDimmed(bool enable)
    {
        // Does nothing while the isle is not visible on the current map.
        if (!IsVisible())
            return;

        if (enable)
        {
            var allRenderer = GetComponentsInChildren<BaseRendererTag>();

            foreach (var renderer in allRenderer)
            {
                // Only renderers that report blend color enabled get the dimmed color.
                // GetComponentsInChildren here skips inactive children.
                if(renderer.EnableBlendColor(true))
                    renderer.SetBlendColor(GUIColor.SkyIsleDimedColor, 0.01f);
            }

        }
        else
        {

            var allRenderer = GetComponentsInChildren<BaseRendererTag>();

            foreach (var renderer in allRenderer)
            {
                renderer.EnableBlendColor(false);
            }

        }
    }

    protected abstract bool IsVisible();
}
