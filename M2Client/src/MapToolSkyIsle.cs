/*
 * A sky isle for the test world map. Init turns off its capsule and box colliders and copies open
 * state, type, target and camera name from the spawn data. It places the object and spawns a name
 * plate through TestUIMgr, with that plate's UI sound disabled. Both plate listeners share one
 * click handler. TryGet2DWorldPos maps the isle's info point into UI world space, computed once
 * per frame. IsVisible is always true.
 */
using UnityEngine;

public class MapToolSkyIsle : M2SkyIsle
{
    public int LandIndex;
    public int Index;
    public WorldMapTargetType TargetType;
    public string CamName;

    private M2ObjectType mObjectType;

    /// <summary>
    /// The screen centre is read once, when the component is created, so a later resolution change
    /// leaves it stale.
    /// </summary>
    private Vector2 mOffset = new Vector2(Screen.width/2, Screen.height/2);

    public override bool TryGet2DWorldPos(out Vector3 result)
    {
        // A second call in the same frame returns the cached position without projecting again.
        if (Time.frameCount == mCheckFrameCount)
        {
            result = mPrev2DWorldPos;
            return true;
        }

        result = Vector3.zero;
        if (TestWorldMapController.TestInstance.WorldMapCamera == null ||
            UICamera.mainCamera == null)
            return false;

        mCheckFrameCount = Time.frameCount;

        Vector3 screenPos = TestWorldMapController.TestInstance.WorldMapCamera.WorldToScreenPoint(Tm.position + mInfoPosition);
        // Pushes the point away from screen centre, scaled by inverse depth: x=600, centre 480,
        // z=10 gives 600 + 120/10*4.6 = 655.2.
        screenPos.x = screenPos.x + (screenPos.x - mOffset.x)*1/screenPos.z * 4.6f;
        screenPos.y = screenPos.y + (screenPos.y - mOffset.y) * 1 / screenPos.z * 6.9f ;

        // Zero depth puts the point on the UI camera's near plane before converting back.
        screenPos.z = 0;
        result = mPrev2DWorldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
        return true;
    }

    public override M2ObjectType Type
    {
        get
        {
            return mObjectType;
        }
    }

    public override void Init(SpawnPointData point, string name)
    {
        CapsuleCollider cc = gameObject.SafeGetComponent<CapsuleCollider>();
        cc.enabled = false;

        BoxCollider bc = gameObject.SafeGetComponent<BoxCollider>();
        bc.enabled = false;

        mIsOpen = point.SkyIsle.Open;
        mUseDataRotation = point.SkyIsle.UseDataRotation;
        mObjectType = point.SkyIsle.Type;
        TargetType = point.SkyIsle.TargetType;
        CamName = point.SkyIsle.CamName;
        mInfoPosition = SpawnDataUtil.GetSkyIsleInfoCenter(point);

        Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);

        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);

        // The plate is spawned into SkyIsleInfo by reference, so SetListener and CloseNamePlate
        // work only after Init.
        TestUIMgr.TestInstance.SpawnSkyIsleInfo(ref SkyIsleInfo, this);
        SkyIsleInfo.SetName(name);

        SkyIsleInfo.PlateWidget.gameObject.SetActive(true);
        SkyIsleInfo.SubCollider.gameObject.SetActive(true);

		M2UISound sound = SkyIsleInfo.GetComponentInChildren<M2UISound>();

		if (sound != null)
			sound.enabled = false;

		GraphicUtil.SetMaskShader(gameObject, 0);
	}

	public override void SetListener(UIEventListener.VoidDelegate onClick)
	{
		SkyIsleInfo.NamePanelListener.onClick = onClick;
		SkyIsleInfo.SubListener.onClick = onClick;
	}

	public void CloseNamePlate()
	{
        SkyIsleInfo.SetPlate(false);
	}

    protected override bool IsVisible()
    {
        return true;
    }


    void LateUpdate()
    {
    }
}
