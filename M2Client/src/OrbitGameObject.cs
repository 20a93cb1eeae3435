/*
 * Places a camera on a sphere around a target transform and keeps it there each frame. The sphere
 * is given by a yaw (VerticalAxisAngle), a pitch (HorizontalAxisAngle) and a distance, and each
 * setup is loaded from a camera table row found by CameraType name or row ID. SetCamData or
 * SetStageCamData copies a row into Data, wires the touch handlers of the page's swipe area and
 * picks the followed transform. LateUpdate then runs UpdateCamera, which builds the wanted pose in
 * GetCameraData, pulls the camera in on raycast hits for character-following types, eases Tm
 * toward the pose, derives field of view from the distance and fades the player when very close.
 * Coroutines blend Data between two setups or back to the player while RestrictInput holds off
 * input and the per-frame update. Camera clips move the camera under a separate Animation root and
 * disable this component until StopCameraAnimation reparents it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using M2;
using SytaVia;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Public fields such as Data, Cam, TargetTm and TownDummyTm can be set in the Unity inspector or
/// by callers; Cam has to be usable as a child of Tm, because Reset and StopCameraAnimation
/// reparent it there and UpdateCamera zeroes its local pose.
/// </summary>
public class OrbitGameObject : MonoBehaviour
{
    /// <summary>
    /// GetCameraTargetType maps each CameraType to one of these values, and UpdateCameraTarget only
    /// switches the followed transform when the mapped value differs from mPreTargetType.
    /// </summary>
    public enum CameraTargetType
    { 
        None,
        Player,            // PlayerInstance.Tm
        HostPlayer,        // TownController.Instance.GetHostPlayerTm()
        TownDummy,         // 마을에 놓아둔 더미 오브젝트
        TownBuilding,       // 마을 전투용 오브젝트
        OutpostNpc,
        Custom,            // Target
    };

    /// <summary>
    /// Besides choosing behaviour in the switches below, a member's name is the NAME of the camera
    /// table row that GetCameraTableName looks up, prefixed with a town set name for MAP and
    /// PREVIEW, so renaming a member changes which row is loaded.
    /// </summary>
    public enum CameraType
    { 
        NORMAL = 0,
            // ( CameraTargetType.Player )
            // Type                     : PageSystem의 Joystick 사용
            // SwipeArea.SwipeAction    : RotateAction
            // SwipeArea.PinchAction    : ZoomAction
            // SwipeArea.ClickAction    : ClickAction

        STAGE = 1,
            // ( CameraTargetType.Player )
            // Type                     : touch_mod 파라미터에 따라 Player, Follow로 나눠짐
            // SwipeArea.SwipeAction    : RotateAction
            // SwipeArea.PinchAction    : ZoomAction
            // SwipeArea.ClickAction    : touch_mod에 따라 ClickAction나 MoveAction
        
        MAP = 2,
            // ( CameraTargetType.TownDummy )
            // Type                     : UpdateMap()에서 호출
        
        TOWN_BUILDING = 3,
            // ( CameraTargetType.TownBuilding )    // 마을에서 전투건물을 클릭했을 때 전환되는 타입

        PREVIEW = 4,
            // ( CameraTargetType.TownDummy )
            // Type                     : ReplacementEditor에서 사용

        TOWN_LOBBY_MALE = 5,
            // ( CameraTargetType.Player or CameraTargetType.HostPlayer )
            //    - 방문했을 경우 CameraTargetType.HostPlayer, 내가 있을 경우 CameraTargetType.Player
            // Type                     : PageSystem의 Joystick 사용
            // SwipeArea.SwipeAction    : RotateAction
            // SwipeArea.PinchAction    : ZoomAction
            // SwipeArea.ClickAction    : ClickLobbyAction

        TOWN_LOBBY_FEMALE = 6,
            // ( CameraTargetType.Player or CameraTargetType.HostPlayer )
            //    - 방문했을 경우 CameraTargetType.HostPlayer, 내가 있을 경우 CameraTargetType.Player
            // Type                     : PageSystem의 Joystick 사용
            // SwipeArea.SwipeAction    : RotateAction
            // SwipeArea.PinchAction    : ZoomAction
            // SwipeArea.ClickAction    : ClickLobbyAction

        OUTPOST_NPC_MALE = 7,
            // ( CameraTargetType.OutpostNpc )

        OUTPOST_NPC_FEMALE = 8,
            // ( CameraTargetType.OutpostNpc )
    };

    /// <summary>
    /// One camera setup; because it is a struct, assigning Data to a local copies every field,
    /// which LerpBattle and Co_Lerp rely on to keep start and end values while Data itself is
    /// overwritten.
    /// </summary>
    [Serializable]
    public struct OrbitCameraData
    {
        /// <summary>
        /// Pitch in degrees; positive values lift the camera above the target, e.g. 30 with length
        /// 10 and yaw 0 gives an offset of about (0, 5, -8.66) in GetCameraData.
        /// </summary>
        public float HorizontalAxisAngle;
        public float MinHorizontalAxisAngle;
        public float MaxHorizontalAxisAngle;
        /// <summary>
        /// Yaw in degrees around world up; 0 places the camera on the -Z side of the target looking
        /// toward +Z.
        /// </summary>
        public float VerticalAxisAngle;
        
        /// <summary>
        /// Distance in use this frame; ground collision in UpdateCamera can make it shorter than
        /// the zoom length held in mInputCameraLength.
        /// </summary>
        public float Length;
        public float MinLength;
        public float MaxLength;
        /// <summary>
        /// UI scale reached at MaxLength; Update blends from 1 at MinLength to this value, and a
        /// value of 0 or below turns the scaling off.
        /// </summary>
        public float MinUiScale;
        public float Near;
        public float Far;
        /// <summary>
        /// Multiplies the pinch delta in ZoomAction.
        /// </summary>
        public float ZoomSpeed;
        /// <summary>
        /// Per-call step, scaled by Time.timeScale, for the automatic yaw and pitch turns in
        /// UpdateVelocityRevolve and UpdateDestinationRevolve.
        /// </summary>
        public float AutoRevolveSpeed;

        //화면중앙에서 X축만큼 좌측
        //화면중앙에서 Y축만큼 위쪽
        //화면줌아웃시 확인해보니 Y가 높으면 더 아래쪽로 가고 낮으면 더 위쪽으로 가서 조절함
        public Vector3 TargetOffset;

        /// <summary>
        /// Where TownDummyTm is placed when the target type changes to TownDummy.
        /// </summary>
        public Vector3 MapStartPos;
        /// <summary>
        /// MoveAction clamps the dummy's X and Z between MinMovePosition and this; the Y parts are
        /// not read by MoveAction.
        /// </summary>
        public Vector3 MaxMovePosition;
        public Vector3 MinMovePosition;

        /// <summary>
        /// CalcFOV uses this at MaxLength and MaxFov at MinLength, so zooming out narrows the view.
        /// </summary>
        public float minFov;
        public float MaxFov;

		/// <summary>
		/// True makes a STAGE tap move or attack with the joystick hidden, and stops the automatic
		/// revolve methods.
		/// </summary>
		public bool TouchMode;
	}

    /// <summary>
    /// Live camera state, written by input actions, collision handling and the blend coroutines.
    /// </summary>
    public OrbitCameraData Data;
    /// <summary>
    /// CalcHorRevolveSpeed raises the pitch toward this value; SetCamData sets it to the row's
    /// clamped starting pitch.
    /// </summary>
    private float mFitHorizontalAxisAngle;  // 카메라가 수평으로 무난하게 수렴하기 위해 지정된 값

    [SerializeField]    // debug
    private float mInputCameraLength;
    /// <summary>
    /// Data.Length used for the last UI scale; OnDisable resets it to 0 so the next Update rescales
    /// the panels.
    /// </summary>
    private float mLastUpdateUICamLength; 

    /// <summary>
    /// Zoom length at the end of the previous UpdateCamera; a different value now means the user
    /// zoomed, and UpdateCollisionCamLength then drops the leftover collision shortening at once.
    /// </summary>
    private float mLastInputCameraLength;
    /// <summary>
    /// LerpDelta picks a slower follow rate while this is above 0.
    /// </summary>
    private float mCollisionCamLength;  // 충돌로 인해 줄어든 카메라의 길이
    /// <summary>
    /// Data.Length before UpdateCollisionCamLength overwrote it, so UpdateCamera can blend from the
    /// old distance to the shortened one.
    /// </summary>
    private float NotCalculatedCamLength;

    private CameraType mCurrentCameraType = CameraType.NORMAL;
    /// <summary>
    /// None means the next SetCamData or SetStageCamData applies its target whatever the type.
    /// </summary>
    private CameraTargetType mPreTargetType = CameraTargetType.None;
    /// <summary>
    /// Last alpha sent to the player's parts, so SetTargetAlpha only calls SetAlpha on a change.
    /// </summary>
    private float mTargetAlpha = 1f;

    /// <summary>
    /// Orbit centre; while it is null UpdateCamera does nothing.
    /// </summary>
    public Transform TargetTm;
    /// <summary>
    /// Movable pivot for the map, preview and building views; MoveAction pans it.
    /// </summary>
    public Transform TownDummyTm;
    public Camera Cam;

    [HideInInspector]
    public Transform Tm;

    /// <summary>
    /// Degrees per unit of swipe delta, X for yaw and Y for pitch, in RotateAction.
    /// </summary>
    public float InputRotSpeedX;
    public float InputRotSpeedY;

    /// <summary>
    /// While true, UpdateCamera and the touch actions return early, so a running coroutine alone
    /// moves the camera.
    /// </summary>
    public bool RestrictInput;
    /// <summary>
    /// True only in an Update where Tm.position differs from the position stored in the previous
    /// Update.
    /// </summary>
    public bool CameraPositionChanged;
    private Vector3 CameraPrevPosition;

    /// <summary>
    /// Group name to camera table IDs in table iteration order; InitData builds it and the group
    /// methods index into it.
    /// </summary>
    private Dictionary<string, List<int>> mCameraGroupDic = new Dictionary<string, List<int>>();
    
    private string mCurrentGroupName;
    /// <summary>
    /// Position in the current group's list; SetNextGroupCamera wraps it.
    /// </summary>
    private int mCurrentCameraGroupIndex;

    /// <summary>
    /// Guards Init so repeated calls do not create a second animation root.
    /// </summary>
    private bool mInit = false;
    /// <summary>
    /// Set by OnEnable so the first LateUpdate after enabling snaps with ForceUpdate instead of
    /// easing from a stale pose.
    /// </summary>
    private bool mEnabled = false;
    /// <summary>
    /// Player's zoom saved when SetTarget(ICombatable, ...) switches away from the player;
    /// Co_MoveTarget restores it.
    /// </summary>
    private float mBackUpInputLength = 7f;
    private float mBackUpInputHorizontalAngle;

    //TownCamera 전투시 카메라 연출
    public float TownBattleCamDuration;
    /// <summary>
    /// LerpBattle blends over TownBattleCamDuration seconds, and this curve maps normalized time
    /// 0..1 to the blend ratio.
    /// </summary>
    public AnimationCurve TownBattleCamCurve;

    public float TownCamDuration;

    //로비 시작카메라 위치 검사
    private Vector3 mStartCameraTargetPos;

    /// <summary>
    /// Not stored here: it returns WorldMgr's WorldCamera.
    /// </summary>
    public static OrbitGameObject Instance
    {
        get { return WorldMgr.Instance.WorldCamera; }
    }

    /// <summary>
    /// Types that orbit a character pull in on collision; the map, building and preview views that
    /// orbit the dummy do not; an unknown type logs an error and returns false.
    /// </summary>
    public bool IsGroundCollision(OrbitGameObject.CameraType type)
    {
        switch (type)
        {
            case CameraType.NORMAL:
            case CameraType.STAGE:
            case CameraType.TOWN_LOBBY_MALE:
            case CameraType.TOWN_LOBBY_FEMALE:
            case CameraType.OUTPOST_NPC_MALE:
            case CameraType.OUTPOST_NPC_FEMALE:
                return true;
            case CameraType.MAP:
            case CameraType.TOWN_BUILDING:
            case CameraType.PREVIEW:
                return false;
            default:
                Debug.LogError("GroundCollision 카메라타입이 정의되지 않았습니다.");
                break;
        }
        return false;
    }

    
    #region Property
    /// <summary>
    /// Setter clamps to the row's pitch range, e.g. with range 10..60 a value of 75 is stored as
    /// 60.
    /// </summary>
    public float InputHorizontalAxisAngle
    {
        get
        {
            return Data.HorizontalAxisAngle;
        }
        set
        {
            if (value < Data.MinHorizontalAxisAngle)
                Data.HorizontalAxisAngle = Data.MinHorizontalAxisAngle;
            else if (value > Data.MaxHorizontalAxisAngle)
                Data.HorizontalAxisAngle = Data.MaxHorizontalAxisAngle;
            else
                Data.HorizontalAxisAngle = value;
        }
    }

    /// <summary>
    /// Setter clamps to MinLength..MaxLength, e.g. with 3..9 a zoom to 12 stores 9.
    /// </summary>
    public float InputCameraLength 
    {
        get
        {
            return mInputCameraLength;
        }
        set
        {
            if (value < Data.MinLength)
                mInputCameraLength = Data.MinLength;
            else if (value > Data.MaxLength)
                mInputCameraLength = Data.MaxLength;
            else
                mInputCameraLength = value;
        }
    }

    /// <summary>
    /// Multiplier on t for easing: at 60 fps, with t near 0.0167, 54 covers about 90 percent of the
    /// remaining gap per frame, 30 about half and 20 about a third; ForceUpdate passes t = 1, and
    /// Lerp clamps the product to 1, so the camera snaps.
    /// </summary>
    public float LerpDelta
    {
        get { return IsGroundCollision(mCurrentCameraType) ? (mCollisionCamLength > 0 ? 30 : 54) : 20; }
    }
    #endregion

    #region ShakeInfo
    float mShakeEndTime = 0.0f;
    float mShakeStrength = 0.0f;
    /// <summary>
    /// While a shake is running, returns a random offset within a sphere of radius mShakeStrength;
    /// once the end time passes it clears the strength, and it returns zero while time is paused.
    /// </summary>
    public Vector3 ShakeVal
    {
        get
        {
            //흔들릴 수 있는 타입이 아니거나 시간이 끝났거나
            if (mShakeEndTime <= 0.0f)
                return Vector3.zero;
            //시간이 정지되어있으면 흔들림도 멈춘다.
            if (Time.timeScale == 0.0f)
                return Vector3.zero;
            //해당 시간이 지났으면 흔들림 초기화
            if (mShakeEndTime <= Time.time)
            {
                mShakeStrength = 0.0f;
                return Vector3.zero;
            }
            //흔들림 랜덤한 값 리턴
            return UnityEngine.Random.insideUnitSphere * mShakeStrength;
        }
    }

    #endregion

    #region Init
    /// <summary>
    /// Callable before Awake; only the first call does the setup.
    /// </summary>
    public void Init() 
    {
        if (mInit == false)
        { 
            mInit = true;

            Tm = transform;

            // InitCameraAnim parents the new root to Tm.parent, so Tm must be set first.
            InitCameraAnim();

            // Takes culling distances from the shared config if it is loaded.
            InitCullingDistances();

            mPreTargetType = CameraTargetType.None;
        }
    }

    void Awake()
    {
        Init();
    }
    #endregion

    void Start()
    {
        // Only in test runs does this wire the swipe area directly, since SetCamAction normally
        // does it.
        if(TestUtility.Testing)
        {
            UISwipeArea swipe = GameObject.FindObjectOfType<UISwipeArea>();
            if(swipe != null)
            {
                swipe.SwipeAction = RotateAction;
                swipe.PinchAction = ZoomAction;
            }
        }
    }

    /// <summary>
    /// Stops running blends, gives input back, returns the camera under Tm if an animation left it
    /// elsewhere, and clears mPreTargetType so the next SetCamData re-applies its target.
    /// </summary>
    public void Reset()
    {
        StopAllCoroutines();
        RestrictInput = false;
        if (Cam.transform.parent != Tm)
        {
            Cam.transform.SetParent(Tm);
            Cam.transform.ResetLocal();
        }
        Cam.ResetProjectionMatrix();
        mPreTargetType = CameraTargetType.None;
    }

    #region 카메라 그룹
    /// <summary>
    /// Must run before SetCameraGroupData; rows whose GROUP is empty or zero belong to no group.
    /// </summary>
    public void InitData() 
    {
        mCameraGroupDic.Clear();

        //그룹설정
        M2IntColumn<Camera_Data> table = M2TableDB.Camera.rowsByID;
        foreach (var item in table)
        {
            var data = item.Value;

            if (StringExt.IsNullOrEmtpyOrZero(data.GROUP))
                continue;

            if (mCameraGroupDic.ContainsKey(data.GROUP) == false)
                mCameraGroupDic[data.GROUP] = new List<int>();
            mCameraGroupDic[data.GROUP].Add((int)data.ID);
        }
    }

    public CameraType GetCameraType()
    {
        return mCurrentCameraType;
    }

    public bool IsLobbyCamera()
    {
        return mCurrentCameraType == CameraType.TOWN_LOBBY_MALE || mCurrentCameraType == CameraType.TOWN_LOBBY_FEMALE;
    }

    public CameraType GetLobbyCameraType(Gender gender)
    {
        if (gender == Gender.MALE)
        {
            return CameraType.TOWN_LOBBY_MALE;
        }
        else if (gender == Gender.FEMALE)
        {
            return CameraType.TOWN_LOBBY_FEMALE;
        }
        else
        {
            return CameraType.NORMAL;
        }
    }

    //mCurrentGroupName= group, mInputCameraLength, mInputHorizontalAngle
    public void SetCameraGroupData(string group)
    {
        if (mCameraGroupDic.ContainsKey(group))
            mCurrentGroupName = group;
        else
            mCurrentGroupName = "NORMAL";

        int index = Player.Instance.LoadBattleLastCameraGroupIndex(mCurrentGroupName);
        if (index >= mCameraGroupDic[mCurrentGroupName].Count)
            index = 0;

        mCurrentCameraGroupIndex = index;

        SetStageCamData(mCameraGroupDic[mCurrentGroupName][mCurrentCameraGroupIndex]);
    }

    /// <summary>
    /// Reloads the current group entry and snaps the yaw to the target's facing.
    /// </summary>
    public void ResetCurrentStageCamData()
    {
        SetStageCamData(mCameraGroupDic[mCurrentGroupName][mCurrentCameraGroupIndex]);
        SetVerticalAxisAngleImmediately();
    }

    public string GetCurrentGroupName()
    {
        return mCurrentGroupName;
    }

    public int GetCurrentCameraGroupIndex()
    {
        return mCurrentCameraGroupIndex;
    }

    /// <summary>
    /// Returns an empty string when the group is unknown or the index is out of range.
    /// </summary>
    public string GetCurrentCameraString()
    {
        if (mCameraGroupDic.ContainsKey(mCurrentGroupName))
        {
            List<int> indexs = mCameraGroupDic[mCurrentGroupName];
            if (indexs != null && indexs.Count > 0 && indexs.Count > mCurrentCameraGroupIndex)
            {
                var data= M2TableDB.Camera.GetDataByID(indexs[mCurrentCameraGroupIndex]);
                return M2Util.OutputString(data.STRING, StringType.NORMAL, true);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Groups with one entry do nothing; otherwise the index wraps, e.g. with 3 entries index 2
    /// becomes 0, and LerpBattle blends to the new row.
    /// </summary>
    public void SetNextGroupCamera()
    {
        if (mCameraGroupDic.ContainsKey(mCurrentGroupName))
        {
            List<int> indexs= mCameraGroupDic[mCurrentGroupName];
            if( indexs.Count > 1 )
            {
                mCurrentCameraGroupIndex = (mCurrentCameraGroupIndex + 1) % indexs.Count;
                LerpBattle(indexs[mCurrentCameraGroupIndex]);
            }
        }
    }

    public bool IsVerifyCameraGroup(string groupName)
    {
        return mCameraGroupDic.ContainsKey(groupName);
    }

    /// <summary>
    /// CheckStartPos starts its lobby-to-NORMAL blend once the player leaves the position stored
    /// here.
    /// </summary>
    public void SetStartCameraPos()
    {
        // 카메라와 함께 감시하고 있는 정보
        if (M2.Player.Instance != null)
        {
            mStartCameraTargetPos = M2.Player.Instance.Tm.localPosition;
        }
    }
    #endregion

    #region SetData
    /// <summary>
    /// Loads a row by ID and always makes the type STAGE; the given or derived target only takes
    /// effect if the target type changed.
    /// </summary>
    public void SetStageCamData(int cameraTableId, Transform targetTm = null)
    {
        var tableData = M2TableDB.Camera.GetDataByID(cameraTableId);
        var orbitData = GetOrbitCameraData(tableData);
        SetCamData(ref orbitData);

        SetCamAction(CameraType.STAGE);

        mCurrentCameraType = CameraType.STAGE;

        if ( targetTm == null)
        {
            targetTm = GetCameraTargetTypeTm(mCurrentCameraType);
        }
        
        UpdateCameraTarget(targetTm);
    }
    /// <summary>
    /// Loads the row named by GetCameraTableName; the target rule is the same as in
    /// SetStageCamData.
    /// </summary>
    public void SetCamData(CameraType type, Transform targetTm = null)
    {
        string tableName = GetCameraTableName(type);
        var tableData = M2TableDB.Camera.GetDataByNAME(tableName);
        var orbitData = GetOrbitCameraData(tableData);
        SetCamData(ref orbitData);

        SetCamAction(type);

        mCurrentCameraType = type;

        if (targetTm == null)
        {
            targetTm = GetCameraTargetTypeTm(mCurrentCameraType);
        }

        UpdateCameraTarget(targetTm);
    }

    /// <summary>
    /// Min and max are copied before the clamping setters run, so the new row's ranges apply to its
    /// own start values; Data.Length is taken after the clamp, so it equals the clamped zoom.
    /// </summary>
    private void SetCamData(ref OrbitCameraData data)
    {
        Data.MinHorizontalAxisAngle = data.MinHorizontalAxisAngle;
        Data.MaxHorizontalAxisAngle = data.MaxHorizontalAxisAngle;
        mFitHorizontalAxisAngle = InputHorizontalAxisAngle = data.HorizontalAxisAngle;
        Data.VerticalAxisAngle = data.VerticalAxisAngle;

        Data.MinLength = data.MinLength;
        Data.MaxLength = data.MaxLength;
        InputCameraLength = data.Length;
        Data.Length = InputCameraLength;
        Data.MinUiScale = data.MinUiScale;

        Data.TargetOffset = data.TargetOffset;

        // Near and far go to the camera at once as well as into Data.
        Data.Near = Cam.nearClipPlane = data.Near;
        Data.Far = Cam.farClipPlane = data.Far;

        Data.ZoomSpeed = data.ZoomSpeed;
        Data.AutoRevolveSpeed = data.AutoRevolveSpeed;

        Data.MapStartPos = data.MapStartPos;

        Data.MinMovePosition = data.MinMovePosition;
        Data.MaxMovePosition = data.MaxMovePosition;

        Data.minFov = data.minFov;
        Data.MaxFov = data.MaxFov;

        Data.TouchMode = data.TouchMode;
    }

    /// <summary>
    /// Only NORMAL, STAGE and the lobby types change the swipe handlers; the other types keep
    /// whatever handlers were wired before.
    /// </summary>
    private void SetCamAction(CameraType type)
    {
        switch (type)
        {
            case CameraType.NORMAL:
                {
                    PageSystem page = PageSystem.Instance;
                    if (page != null)
                    {
                        page.SwipeArea.SwipeAction = RotateAction;
                        page.SwipeArea.PinchAction = ZoomAction;
                        //마을로비에선 이동에 대한 터치로 변경
                        if ( WorldMgr.Instance.CurrentTownType == TownType.Outpost)
                        {
                            // In an Outpost town a tap selects characters as in the lobby;
                            // elsewhere it cycles the spectated ally.
                            page.SwipeArea.ClickAction = ClickLobbyAction;
                        }
                        else
                        {
                            page.SwipeArea.ClickAction = ClickPvPChangeCameraAction;
                        }
                        page.Joystick.gameObject.SetActive(true);
                    }
                }
                break;
            case CameraType.STAGE:
                SetCamTouchAction();
                break;
            case CameraType.TOWN_LOBBY_MALE:
            case CameraType.TOWN_LOBBY_FEMALE:
                {
                    PageSystem page = PageSystem.Instance;
                    if (page != null)
                    {
                        page.SwipeArea.SwipeAction = RotateAction;
                        page.SwipeArea.PinchAction = ZoomAction;
                        page.SwipeArea.ClickAction = ClickLobbyAction;
                        page.Joystick.gameObject.SetActive(true);
                    }
                }
                break;
            case CameraType.MAP:
                break;
            case CameraType.PREVIEW:
                break;
            case CameraType.TOWN_BUILDING:
                break;
            case CameraType.OUTPOST_NPC_MALE:
                break;
            case CameraType.OUTPOST_NPC_FEMALE:
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Types that do not follow a player fall back to the current TargetTm.
    /// </summary>
    private Transform GetCameraTargetTypeTm(CameraType cameraType)
    {
        switch (GetCameraTargetType(cameraType))
        {
            case CameraTargetType.Player:                       return M2.Player.Instance.Tm;
            case CameraTargetType.HostPlayer:                   return TownController.Instance.GetHostPlayerTm();
            default:                                            return TargetTm;
        }
    }

    /// <summary>
    /// Returns when the target type is unchanged, so moving between two types with the same target
    /// type, such as NORMAL to STAGE, keeps the current TargetTm and ignores the passed transform.
    /// </summary>
    private void UpdateCameraTarget(Transform targetTm)
    {
        CameraTargetType newTargetType = GetCameraTargetType(mCurrentCameraType);
        if (mPreTargetType == newTargetType)
        {
            return;
        }

        mPreTargetType = newTargetType;

        switch (newTargetType)
        {
            case CameraTargetType.Player:           SetTarget(targetTm);                                                    break;
            case CameraTargetType.HostPlayer:       SetTarget(targetTm);                                                    break;
            case CameraTargetType.OutpostNpc:       SetTarget(targetTm);                                                    break;
            // The dummy is moved to the row's map start so every map or preview view opens at the
            // same spot.
            case CameraTargetType.TownDummy:        SetTarget(TownDummyTm);     TownDummyTm.position = Data.MapStartPos;    break;
            // The dummy is moved onto the building and becomes the target, so later panning moves
            // the dummy and not the building.
            case CameraTargetType.TownBuilding:
                {
                    Vector3 startPos = targetTm.position;

                    SetTarget(TownDummyTm);
                    TownDummyTm.position = startPos;
                }
                break;
            case CameraTargetType.Custom:           break;

            default:    break;
        }
    }

    /// <summary>
    /// TouchMode true makes a tap walk or attack with the joystick hidden; false keeps the joystick
    /// and makes a tap cycle spectated allies.
    /// </summary>
    private void SetCamTouchAction()
    {
        if (Data.TouchMode == true)
        {
            PageSystem page = PageSystem.Instance;
            if (page != null)
            {
                page.SwipeArea.SwipeAction = RotateAction;
                page.SwipeArea.PinchAction = ZoomAction;
                page.SwipeArea.ClickAction = ClickAction;
                page.Joystick.gameObject.SetActive(false);
            }
        }
        else
        {
            PageSystem page = PageSystem.Instance;
            if (page != null)
            {
                page.SwipeArea.SwipeAction = RotateAction;
                page.SwipeArea.PinchAction = ZoomAction;
                page.SwipeArea.ClickAction = ClickPvPChangeCameraAction;
                page.Joystick.gameObject.SetActive(true);
            }
        }
    }

    private CameraTargetType GetCameraTargetType(CameraType type)
    {
        switch (type)
        {
            case CameraType.NORMAL:
            case CameraType.STAGE:
                return CameraTargetType.Player;
            case CameraType.TOWN_LOBBY_MALE:
            case CameraType.TOWN_LOBBY_FEMALE:
                // Lobby cameras follow the visited host's character during a visit and the own
                // player otherwise.
                return User.Instance.IsVisit == true ? CameraTargetType.HostPlayer : CameraTargetType.Player;
            case CameraType.MAP:
            case CameraType.PREVIEW:
                return CameraTargetType.TownDummy;
            case CameraType.TOWN_BUILDING:
                return CameraTargetType.TownBuilding;
            case CameraType.OUTPOST_NPC_MALE:
            case CameraType.OUTPOST_NPC_FEMALE:
                return CameraTargetType.OutpostNpc;

            default:
                Debug.LogErrorFormat("카메라 타입이 정의되지 않았습니다. CameraType : {0}", type);
                return CameraTargetType.Player;
        }
    }

    #endregion

    /// <summary>
    /// Copies the target's facing into the yaw so the camera sits behind it; lobby types subtract
    /// 180 to face the character from the front, e.g. facing 90 gives -90.
    /// </summary>
    public void SetVerticalAxisAngleImmediately()
    {
        // 카메라 넘어가는것이 심하던 부분을 살펴보니, 서버로 부터 받은 캐릭터 데이터의 yAngle을 쓰는 부분때문임.
        // 좌우로 터치하여 움직인후 강제로 넣어주어야 하는 것 같음. (2018.8.1)
        if (TargetTm == null)
            return;

        float yAngle = TargetTm.transform.rotation.eulerAngles.y;
        // 로비 카메라는 이렇게 함.


        if (IsLobbyCamera() == true)
        {
            yAngle -= 180.0f;
        }

        // 배틀
        Data.VerticalAxisAngle = yAngle;

        // 1. 로비 출발시        Collision에 걸리지 않도록, OrbitGameObject.cs 에게 입력한, M2.Player.Instance.Tm.position을 취함.
        // 2. 플레이어 캐릭터 데이터(turn)가 바뀌면 플레이어 캐릭터 데이터(turn)를 따르도록 하기 때문에, 이렇게 입력 정보를 바꾸지 않으면, 
        //    사이드 카메라로 급박한 회전을 일으킬 수 있음.
        SetStartCameraPos();

        ForceUpdate();
    }

    #region MonoBehaviour override
	void OnEnable()
	{
		mEnabled = true;
	}

    /// <summary>
    /// Clears what the camera had put on the scene: the UI scale cache, any shake, and the player's
    /// fade.
    /// </summary>
    void OnDisable()
    {
        mLastUpdateUICamLength = 0f;
        StopCameraShake();

        SetTargetAlpha(1f);
    }

    /// <summary>
    /// EditorZoom has no body, so each Update only tracks movement and rescales the UI.
    /// </summary>
    void Update()
    {
        if(CameraPrevPosition != Tm.position)
        {
            CameraPositionChanged = true;
            CameraPrevPosition = Tm.position;
        }
        else
        {
            CameraPositionChanged = false;
        }
        EditorZoom();

        if (Data.MinUiScale <= 0)
            return;

        // Rescales only when the length changed by 0.01 or more; e.g. range 3..9 with MinUiScale
        // 0.5 and Length 6 gives a ratio of 0.75.
        if (Mathf.Abs(Data.Length - mLastUpdateUICamLength) >= 0.01f)
        {
            mLastUpdateUICamLength = Data.Length;

            if (GameManager.Instance != null)
            {
                float ratio = 1f;

                // Equal min and max would divide by zero, so the scale stays 1.
                if (Mathf.Approximately(Data.MaxLength, Data.MinLength) == false)
                {
                    ratio = Mathf.Lerp(1f, Data.MinUiScale, (Data.Length - Data.MinLength) / (Data.MaxLength - Data.MinLength));
                }

                // Map and preview views also scale the town map panel.
                switch (mCurrentCameraType)
                {
                    case CameraType.MAP:
                    case CameraType.PREVIEW:
                        {
                            UIMgr.Instance.Set3DPanelSize(UI3DPanelType.Common, ratio);
                            UIMgr.Instance.Set3DPanelSize(UI3DPanelType.TownMap, ratio);
                        }
                        break;
                    default:
                        {
                            UIMgr.Instance.Set3DPanelSize(UI3DPanelType.Common, ratio);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Runs after Update, so the camera follows where characters were moved this frame.
    /// </summary>
    void LateUpdate()
    {
        if (this.mEnabled)
        {
            this.mEnabled = false;
            ForceUpdate();
        }
        else
        {
            UpdateCamera(Time.deltaTime);
        }
    }
    #endregion

    /// <summary>
    /// Passing t = 1 makes every eased step reach its goal at once, see LerpDelta.
    /// </summary>
    public void ForceUpdate()
    {
        UpdateCamera(1f);
    }

    /// <summary>
    /// t is the easing time step, Time.deltaTime from LateUpdate or 1 from ForceUpdate.
    /// </summary>
    private void UpdateCamera(float t)
    {
        if (RestrictInput == true)
            return;

        if (TargetTm == null)
            return;

        // May start a blend that changes the camera type.
        CheckStartPos();

        if (Cam)
        {
            // Placement comes from Tm alone, so any local offset left on the camera is cleared.
            Cam.transform.localPosition = Vector3.zero;
            Cam.transform.localRotation = Quaternion.identity;
        }

        Vector3 position;
        Quaternion rotation;
        // First pose uses the current Data.Length; the collision check below aims along it.
        GetCameraData(out position, out rotation);

        if (IsGroundCollision(mCurrentCameraType))
        {
            // On a hit the pose is recomputed at the shortened length while Data.Length eases
            // toward it, e.g. from 8 to 4 at 60 fps with LerpDelta 30 it becomes 6.
            if (UpdateCollisionCamLength(position, t) == true)
            {
                GetCameraData(out position, out rotation);
                Data.Length = Mathf.Lerp(NotCalculatedCamLength, Data.Length, t * LerpDelta);
            }
            else
            {
                // Without a hit the length is the zoom minus the leftover shortening, which
                // UpdateCollisionCamLength decays each frame; the pose this frame still uses the
                // length read at the top.
                Data.Length = InputCameraLength - mCollisionCamLength;
            }
        }
        else
        {
            Data.Length = InputCameraLength;
        }

        // Eased toward the pose by t times LerpDelta, clamped to 1.
        Tm.position = Vector3.Lerp(Tm.position, position, t * LerpDelta);
        Tm.rotation = Quaternion.Lerp(Tm.rotation, rotation, t * LerpDelta);

        // Below 1 unit the player's parts are made transparent so they do not fill the view.
        if (Data.Length < 1f)
        {
            SetTargetAlpha(0f);
        }
        else
        {
            SetTargetAlpha(1f);
        }

        // FOV is taken from how far the current length sits between MinLength and MaxLength. Equal
        // min and max use a factor of 0. CalcFOV clamps the factor.
        Cam.fieldOfView = CalcFOV(Mathf.Approximately(Data.MaxLength, Data.MinLength) ? 0f : (Data.Length - Data.MinLength) / (Data.MaxLength - Data.MinLength));

        // Compared on the next frame to tell a zoom from a steady state.
        mLastInputCameraLength = InputCameraLength;
    }

    /// <summary>
    /// Only lobby types: once the player's X/Z position differs at all from the stored start, it
    /// blends to NORMAL over 0.3 s and ends lobby init mode. SetCamData inside the started
    /// coroutine runs before its first yield, so the type is already NORMAL on the next frame and
    /// the check does not fire again.
    /// </summary>
    private void CheckStartPos()
    {
        // 로비에서 보석합성, 인스턴스 풀기, 버프 제작, 대장간 강화, 대장간 제작 후 돌아올 시 OrbitGameObject의 mInputHorizontalAxisAngle을, 
        // 캐릭터가 있던 위치 뒤쪽 카메라로 취하도록 설정함.
        switch (this.GetCameraType())
        {
            case OrbitGameObject.CameraType.TOWN_LOBBY_MALE:
            case OrbitGameObject.CameraType.TOWN_LOBBY_FEMALE:
                if (M2.Player.Instance == null)
                {
                    return;
                }

                var startPlayerInputPosition = M2.Player.Instance.Tm.localPosition;

                if (Vector2.SqrMagnitude(this.mStartCameraTargetPos.ToXZ() - startPlayerInputPosition.ToXZ()) > float.Epsilon)
                {
                    StartCoroutine(Co_Lerp(CameraType.NORMAL, 0.3f, false));

                    TownController.Instance.EndLobbyInitMode();
                }
                break;
        }
    }

    
    /// <summary>
    /// Builds the pose without moving anything; forceLength above 0 replaces Data.Length, and a
    /// passed targetTm is used at its position with no TargetOffset. Returns false, with a zero
    /// position and identity rotation, when there is no target at all.
    /// </summary>
    public bool GetCameraData(out Vector3 position, out Quaternion rotation, float forceLength = 0f, Transform targetTm = null)
    {
        position = Vector3.zero;
        rotation = Quaternion.identity;

        if (TargetTm == null && targetTm == null)
            return false;

        float length = forceLength > 0 ? forceLength : Data.Length;

        Vector3 dest;
        if (targetTm != null)
        {
            dest = targetTm.position;
        }
        else
        {
            dest = TargetTm.position + Data.TargetOffset;
        }

        // Yaw turns the backward vector around up, e.g. yaw 90 puts the offset on the -X side.
        Vector3 orbitOffset = Quaternion.AngleAxis(Data.VerticalAxisAngle, Vector3.up) * Vector3.back * length;
        // Horizontal axis across the view direction; pitch rotates around it.
        Vector3 orbitCross = Vector3.Cross(Vector3.down, orbitOffset.normalized);
        Vector3 orbitOffsetdest = Quaternion.AngleAxis(Data.HorizontalAxisAngle, orbitCross) * orbitOffset;

        //dest2 의 x축 90도에서, orbitOffsetdest의 x축을 빼면 시작벡터가 나온다.
        position = dest + orbitOffsetdest;
        // The rotation is taken before the shake is added, so a shake moves the camera without
        // turning it.
        rotation = Quaternion.LookRotation(dest - position);

        position = position + ShakeVal;
        return true;
    }

    /// <summary>
    /// Casts from the target's aim point toward the planned position and shortens Data.Length on a
    /// hit or when the camera would sit below the target; returns true when it shortened, and
    /// otherwise decays the leftover shortening.
    /// </summary>
    private bool UpdateCollisionCamLength(Vector3 nextCamPos, float t)
    {
        NotCalculatedCamLength = Data.Length;

        Vector3 from = TargetTm.position + Data.TargetOffset;

        // 벽과의 거리를 확인하기 위해 카메라를 이동시킨 maxLength 비율 만큼 위치를 지정한다.
        // 0.25f가 다소 크면(ex:0.3f) 카메라 여유가 작아보이며(사선으로 바닥이 보일 정도), 다소작으면(ex:0.2f) 카메라 여유가 과도하게 커보인다.
        float offsetRatioToCamLength = Data.Length * 0.25f;

        Ray camRay = new Ray(from, (nextCamPos - from).normalized);

        Vector3 destination = from + camRay.direction * (InputCameraLength + offsetRatioToCamLength);

        // Only objects on layers 0, 7, 10, 20, 21 and 24 stop the probe.
        int collisionLayer = (1 << 0)
                                   | (1 << 7)
                                   | (1 << 10)
                                   | (1 << 20)
                                   | (1 << 21)
                                   | (1 << 24);

        if (FxBackgroundFader.IsPlaying == false)
        {
            // 빌딩의 머트리얼이 교체될 경우, Raycast 충돌은 마지막 턴의 빌딩의 히스토리를 계속 충돌시킴.(그 흔적이 카메라에 보이는 부작용.)
            // 마을에 들어오자마자 FxBackgroundFader를 플레이하는 곳을 바라보니 문제가 없을 것 같음.
            RaycastHit hit;
            if (Physics.Raycast(camRay, out hit, InputCameraLength + offsetRatioToCamLength, collisionLayer))
            {
                // When the probe ends below the target's height, the length is the smaller of the
                // hit distance and the CalcSubHitDist estimate, each minus the margin and kept at
                // 0.1 or more.
                if (destination.y < TargetTm.position.y)
                {
                    float dist = hit.distance - offsetRatioToCamLength;
                    float subDist = CalcSubHitDist(from, camRay.direction) - offsetRatioToCamLength;

                    if (dist < subDist)
                    {
                        Data.Length = Mathf.Max(0.1f, dist);
                    }
                    else
                        Data.Length = Mathf.Max(0.1f, subDist);
                }
                else
                    Data.Length = Mathf.Max(0.1f, hit.distance - offsetRatioToCamLength);

                // How much the zoom was cut, read by LerpDelta and by the non-hit branch of
                // UpdateCamera.
                mCollisionCamLength = InputCameraLength - Data.Length;
                return true;
            }            
        }

        // With no hit, a probe ending below the target still shortens to where the ray crosses the
        // target's height.
        if (destination.y < TargetTm.position.y)
        {
            float dist = CalcSubHitDist(from, camRay.direction) - offsetRatioToCamLength;

            Data.Length = Mathf.Max(0.1f, dist);
            mCollisionCamLength = InputCameraLength - Data.Length;
            return true;
        }

        // Leftover shortening at or below 0.1 is cleared, a zoom clears it at once, and otherwise
        // it shrinks by min(1, 2t) per frame, about 3 percent at 60 fps and all of it on
        // ForceUpdate.
        if (mCollisionCamLength <= 0.1f)
        {
            mCollisionCamLength = 0;
        }
        else if (mLastInputCameraLength != InputCameraLength)
        {
            mCollisionCamLength = 0;
        }
        else
        {
            mCollisionCamLength = Mathf.Lerp(mCollisionCamLength, 0, Mathf.Min(1, t * 2f));
        }

        return false;
    }

    /// <summary>
    /// Returns the distance along the ray until it falls to the target's own height; e.g. pitch
    /// -30, zoom 10 and aim point 1 above the target: the end lies 4 below, cos(60) is 0.5, subHit
    /// is 8, and the result is 2.
    /// </summary>
    private float CalcSubHitDist(Vector3 origin, Vector3 direction)
    {
        Vector3 end = origin + direction * InputCameraLength;
        float height = TargetTm.position.y - end.y;
        float degree = Data.HorizontalAxisAngle + 90;
        float subHit = height / Mathf.Cos(degree * Mathf.Deg2Rad);

        return InputCameraLength - subHit;
    }

    /// <summary>
    /// Outpost NPC views hide the player on every call; other types forward the alpha only when it
    /// changed.
    /// </summary>
    private void SetTargetAlpha(float alpha)
    {
        if (WorldMgr.Instance.PlayerInstance == null)
        {
            return;
        }

        // [CAM_OBJ]
        if (mCurrentCameraType == CameraType.OUTPOST_NPC_MALE || mCurrentCameraType == CameraType.OUTPOST_NPC_FEMALE)
        {
            mTargetAlpha = 0f;
            WorldMgr.Instance.PlayerInstance.PartsSystem.SetAlpha(0f);
        }
        else if (this.mTargetAlpha != alpha)
        {
            mTargetAlpha = alpha;
            WorldMgr.Instance.PlayerInstance.PartsSystem.SetAlpha(alpha);
        }
    }

    /// <summary>
    /// Removes the camera yaw from a world direction, e.g. with yaw 90 world +X becomes +Z.
    /// </summary>
    public Vector3 GetRelativeDirection(Vector3 dir)
    {
        return Quaternion.AngleAxis(-Data.VerticalAxisAngle, Vector3.up) * dir;
    }

    /// <summary>
    /// The yaw rotation that GetRelativeDirection undoes.
    /// </summary>
    public Quaternion GetCurrentVerticalAxisRotation()
    {
        return Quaternion.AngleAxis(Data.VerticalAxisAngle, Vector3.up);
    }

    /// <summary> 속력을 히용으로 y축 회전  </summary>
    public void UpdateVelocityRevolve(Vector3 dir)
    {
        if (RestrictInput || PageSystem.Instance.SwipeArea.Pressed)
            return;

        if (Data.TouchMode == true)
            return;

        Data.VerticalAxisAngle += dir.x * Data.AutoRevolveSpeed;
        InputHorizontalAxisAngle += CalcHorRevolveSpeed();
    }

    /// <summary> 목적방향으로 y축 회전 </summary>
    public void UpdateDestinationRevolve(Vector3 dir)
    {
        if (RestrictInput || PageSystem.Instance.SwipeArea.Pressed)
            return;

        if (Data.TouchMode == true)
            return;

        float verRotAngle = Data.AutoRevolveSpeed * Time.timeScale;

        float destDegree = -VectorUtil.GetAngleXZ(Vector3.forward, dir);
        // Both angles are wrapped into 0..360 before subtracting, so their difference lies in
        // -360..360.
        float destDegreeClamp = Clamp360(destDegree);

        float curDegreeClamp = Clamp360(Data.VerticalAxisAngle);

        float diffDegree = destDegreeClamp - curDegreeClamp;

        if (NeedClockwiseRotation(diffDegree) == true)
        {
            Data.VerticalAxisAngle += CalcVerRevolveSpeed(diffDegree);
        }
        else
        {
            Data.VerticalAxisAngle -= CalcVerRevolveSpeed(diffDegree);
        }

        InputHorizontalAxisAngle += CalcHorRevolveSpeed();
    }

    /// <summary>
    /// Wraps into 0..360, e.g. -30 becomes 330 and 725 becomes 5.
    /// </summary>
    private float Clamp360(float degree)
    {
        float returnVal = degree % 360;
        if (returnVal < 0)
            returnVal += 360;

        return returnVal;
    }

    /// <summary>
    /// A difference in 0..180, or below -180, means increase the yaw; e.g. destination 10 and
    /// current 350 give -340, which is reached by going up past 360.
    /// </summary>
    private bool NeedClockwiseRotation(float diffDegree)
    {
        if ((0 < diffDegree && diffDegree < 180) || (diffDegree < 0 && diffDegree < -180))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Full step at 30 degrees or more away, a linear slowdown inside that, e.g. step 2 and
    /// difference 15 give 1.
    /// </summary>
    private float CalcVerRevolveSpeed(float diffDegree)
    {
        float retVal = Data.AutoRevolveSpeed * Time.timeScale;
        float absDiffDegree = Mathf.Abs(diffDegree);
        if (Mathf.Abs(absDiffDegree) < 30)
        {
            retVal = Mathf.Lerp(0f, retVal, absDiffDegree / 30f);
            if (retVal < float.Epsilon) retVal = 0f;
        }

        return retVal;
    }

    /// <summary>
    /// Only raises the pitch: it returns 0 at or above the fit angle, a slowed step while the pitch
    /// is positive (fit 30, pitch 15, step 2 give 1), and the full step otherwise.
    /// </summary>
    private float CalcHorRevolveSpeed()
    {
        float remainAngle = mFitHorizontalAxisAngle - InputHorizontalAxisAngle;
        if (remainAngle <= 0)
            return 0;

        if (InputHorizontalAxisAngle > 0 && remainAngle > 0)
        {
            float retVal = Data.AutoRevolveSpeed * Time.timeScale;
            retVal = Mathf.Lerp(0f, retVal, remainAngle / mFitHorizontalAxisAngle);
            if (retVal < float.Epsilon) retVal = 0f;

            return retVal;
        }
        return Data.AutoRevolveSpeed * Time.timeScale;
    }

    #region Target
    /// <summary>
    /// Saves the player's zoom and pitch only when not blocked and currently following the player,
    /// so chained calls keep the first backup; the new length is not clamped.
    /// </summary>
    public void SetTarget(ICombatable target, float cameraLength, float cameraHAngle)
    {
        StopAllCoroutines();

        if (RestrictInput == false && TargetTm == WorldMgr.Instance.PlayerInstance.Tm)
        {
            mBackUpInputLength = this.mInputCameraLength;
            mBackUpInputHorizontalAngle = InputHorizontalAxisAngle;
        }

        this.RestrictInput = false;
        SetTarget(target.Tm);
        mInputCameraLength = cameraLength;
        this.InputHorizontalAxisAngle = cameraHAngle;
    }

    public void SetPlayerTarget(M2Player player)
    {
        SetTarget(player.Tm);
    }

    /// <summary>
    /// Changes only what the camera orbits; the setup, input handlers and mPreTargetType stay as
    /// they are.
    /// </summary>
    private void SetTarget(Transform Tm)
    {
        TargetTm = Tm;
    }

    /// <summary>
    /// Goes back to the player with a 0.3 s blend; does nothing when the player is already the
    /// target or is missing.
    /// </summary>
    public void ResetTarget()
    {
        M2Player player = WorldMgr.Instance.PlayerInstance;
        if (player != null && TargetTm != player.Tm)
        {
            StopAllCoroutines();
            SetTarget(player.Tm);
            StartCoroutine(Co_MoveTarget());
        }
    }

    /// <summary>
    /// Time counts down, so t runs from 1 to 0 and each value moves from the other target's setting
    /// to the player's backup while the pose eases from where the camera was; RestrictInput keeps
    /// UpdateCamera from fighting it until the backup is written back.
    /// </summary>
    private IEnumerator Co_MoveTarget()
    {
        this.RestrictInput = true;

        Vector3 stratPosition = this.Tm.position;
        Quaternion startRotation = this.Tm.rotation;
        float startHAxisAngle = this.InputHorizontalAxisAngle;

        float duration = 0.3f;
        float time = duration;

        while (time > 0f)
        {
            float t = time / duration;
            Data.Length = Mathf.Lerp(mBackUpInputLength, mInputCameraLength, t);
            Data.HorizontalAxisAngle = Mathf.Lerp(mBackUpInputHorizontalAngle, startHAxisAngle, t);

            Vector3 position;
            Quaternion rotation;
            GetCameraData(out position, out rotation);
            this.Tm.position = Vector3.Lerp(position, stratPosition, t);
            this.Tm.rotation = Quaternion.Lerp(rotation, startRotation, t);

            yield return null;
            time -= Time.deltaTime;
        }

        mInputCameraLength = mBackUpInputLength;
        InputHorizontalAxisAngle = mBackUpInputHorizontalAngle;
        RestrictInput = false;
    }
    #endregion

    #region Shake
    /// <summary>
    /// 카메라를 흔들게 한다.
    /// </summary>
    /// <param name="duration">시간</param>
    /// <param name="strength">강도</param>
    public void StartCameraShake(float duration, float strength)
    {
        // Overlapping shakes keep the later end and the stronger strength, e.g. a 0.2 shake ending
        // at 5 followed at time 4 by (0.5, 0.1) still ends at 5 with 0.2.
        mShakeEndTime = Mathf.Max(Time.time + duration, mShakeEndTime);
        mShakeStrength = Mathf.Max(strength, mShakeStrength);
    }

    public void StopCameraShake()
    {
        mShakeEndTime = 0.0f;
        mShakeStrength = 0.0f;
    }
    #endregion

    /// <summary>
    /// Lengths, UI scale, offsets and speeds are stored in hundredths (750 becomes 7.5); angles,
    /// positions and field of view are used as stored; MapStartPos Y is forced to 0. It also sets
    /// the camera's near and far planes directly.
    /// </summary>
    private OrbitCameraData GetOrbitCameraData(Camera_Data tableData)
    {
        var orbitCamData = new OrbitCameraData();
        orbitCamData.MinHorizontalAxisAngle = (int)tableData.MIN_HORIZONTAL_AXIS_ANGLE;
        orbitCamData.MaxHorizontalAxisAngle = (int)tableData.MAX_HORIZONTAL_AXIS_ANGLE;
        orbitCamData.HorizontalAxisAngle = (int)tableData.HORIZONTAL_AXIS_ANGLE;
        orbitCamData.VerticalAxisAngle = (int)tableData.VERTICAL_AXIS_ANGLE;
        orbitCamData.MinLength = (int)tableData.MIN_CAMERA_LENGTH * 0.01f;
        orbitCamData.MaxLength = (int)tableData.MAX_CAMERA_LENGTH * 0.01f;
        orbitCamData.Length = (int)tableData.CAMERA_LENGTH * 0.01f;

        orbitCamData.MinUiScale = (int)tableData.MIN_UI_SCALE * 0.01f;

        orbitCamData.TargetOffset.x = (int)tableData.TARGET_OFFSET_X * 0.01f;
        orbitCamData.TargetOffset.y = (int)tableData.TARGET_OFFSET_Y * 0.01f;
        orbitCamData.TargetOffset.z = (int)tableData.TARGET_OFFSET_Z * 0.01f;

        orbitCamData.Near = Cam.nearClipPlane = (int)tableData.NEAR * 0.01f;
        orbitCamData.Far = Cam.farClipPlane = (int)tableData.FAR * 0.01f;

        orbitCamData.ZoomSpeed = (int)tableData.ZOOM_SPEED * 0.01f;
        orbitCamData.AutoRevolveSpeed = (int)tableData.AUTO_REVOLVE_SPEED * 0.01f;

        orbitCamData.MapStartPos.x = (int)tableData.MAP_START_POS_X;
        orbitCamData.MapStartPos.y = 0;
        orbitCamData.MapStartPos.z = (int)tableData.MAP_START_POS_Z;

        orbitCamData.MinMovePosition.x = (int)tableData.MIN_MOVE_POSITION_X;
        orbitCamData.MinMovePosition.y = (int)tableData.MIN_MOVE_POSITION_Y;
        orbitCamData.MinMovePosition.z = (int)tableData.MIN_MOVE_POSITION_Z;
        orbitCamData.MaxMovePosition.x = (int)tableData.MAX_MOVE_POSITION_X;
        orbitCamData.MaxMovePosition.y = (int)tableData.MAX_MOVE_POSITION_Y;
        orbitCamData.MaxMovePosition.z = (int)tableData.MAX_MOVE_POSITION_Z;

        orbitCamData.minFov = (int)tableData.MIN_FOV;
        orbitCamData.MaxFov = (int)tableData.MAX_FOV;

        orbitCamData.TouchMode = StringExt.ToBool(tableData.TOUCH_MODE);

        return orbitCamData;
    }

    /// <summary>
    /// MAP is prefixed with the host's or the own town set name, depending on IsVisit, and PREVIEW
    /// with the name of the town set of the current battle; the other types use the bare enum name.
    /// </summary>
    private string GetCameraTableName(CameraType type)
    {
        string CamName;

        switch (type)
        {
            case CameraType.MAP:
                if (User.Instance.IsVisit == true)
                {
                    CamName = HostPlayer.Instance.TownSetName + "_" + type.ToString();
                }
                else
                {
                    CamName = Player.Instance.TownSetName + "_" + type.ToString();
                }
                break;
            case CameraType.PREVIEW:
                CamName = M2TableDB.Town_Set.GetDataByID(GBattleZoneHelper.TownBattleId).NAME + "_" + type.ToString();
                break;
            default:
                CamName = type.ToString();
                break;
        }

        return CamName;
    }

    #region Animation
    // 기획의 요청으로, 게임 중에 보는 카메라 컷씬의 애니메이션 이름(예를들어, 고유객체마을 고유객체 연출 카메라)은 기획자가 지정한 이름으로 하려고 노력함.
    private Animation mCameraAnimRoot = null;
    /// <summary>
    /// Creates a sibling of Tm that carries the Animation; it stays disabled until a clip plays.
    /// </summary>
    private void InitCameraAnim()
    {
        if (mCameraAnimRoot == null)
        {
            GameObject go = new GameObject("CamAnimRoot");
            go.transform.parent = this.Tm.parent;

            mCameraAnimRoot = go.SafeGetComponent<Animation>();
            mCameraAnimRoot.enabled = false;
        }
    }

    /// <summary>
    /// Disables this component so LateUpdate stops placing the camera, puts the camera at the root
    /// turned -90 degrees in yaw, and parents the root to target so the clip plays relative to it;
    /// fov 0 keeps the current field of view.
    /// </summary>
    public bool PlayCameraAnimation(AnimationClip clip, Transform target, float fov = 0f)
    {
        if (clip == null)
        {
            return false;
        }

        // This also runs OnDisable, and enabling the component again makes the next LateUpdate
        // snap through mEnabled.
        this.enabled = false;

        var camera = this.Cam.transform;
        camera.parent = mCameraAnimRoot.transform;
        camera.localPosition = Vector3.zero;
        camera.localRotation = Quaternion.Euler(0f, -90f, 0);
        camera.localScale = Vector3.one;

        if (fov > 0f)
        {
            Cam.fieldOfView = fov;
        }

        mCameraAnimRoot.transform.parent = target;
        mCameraAnimRoot.enabled = true;
        mCameraAnimRoot.AddClip(clip, clip.name);
        mCameraAnimRoot.clip = clip;
        
        mCameraAnimRoot.Play(PlayMode.StopAll);

        return true;
    }

    /// <summary>
    /// Clears the clip only if one is set, but returns the camera under Tm either way; this
    /// component stays disabled here and has to be enabled separately.
    /// </summary>
    public void StopCameraAnimation(bool resetCameraPosition     /**< 카메라를 자유이동으로 다시 바꿀 때, true가 권장됨.(기존의 카메라 트리에서 카메라의 원위치 회복) */)
    {
        if (mCameraAnimRoot.clip != null)
        {
            mCameraAnimRoot.Stop();
            mCameraAnimRoot.enabled = false;

            mCameraAnimRoot.RemoveClip(mCameraAnimRoot.clip);
            mCameraAnimRoot.clip = null;
            mCameraAnimRoot.transform.parent = this.Tm.parent;
        }

        this.Cam.transform.parent = this.Tm;

        if (resetCameraPosition)
        {
            this.Cam.transform.ResetLocal();
        }
    }
    #endregion

    #region TownBattleCamEffect
    // 해당 메서드에 의존적일 경우, 영지전을 벗어날 때 문제가 생길 가능성이 있으므로(어뷰징을 이용한 유저의 Null 에러 유발 등) 직접 드시 확인할 것.
    public void LerpBattle(int cameraTableId)
    {
        StopAllCoroutines();

        var currentData = Data;
        SetStageCamData(cameraTableId);
        var destData = Data;
        StartCoroutine(Co_Lerp(CameraType.STAGE, currentData, destData, TownBattleCamDuration, true, true));
    }

    public IEnumerator Co_Lerp(CameraType destType, /* 0보다 크면 보간처리, 0이면 즉시 도달 */ float duration, bool useRestrictInput, bool isBattle = false)
    {
        if (duration <= 0f)
        {
            yield break;
        }

        // 원치 않는 카메라 움직임 제어를 막기위해, 하드웨어 조건 판별 / 이벤트 보간 처리 등;
        if (useRestrictInput == true)
        {
            RestrictInput = true;
        }
        
        //크로스 시작시 값 복사
        var startData = Data;

        //크로스 마지막값까지 계산
        SetCamData(destType);

        //마지막값 복사
        var endData = Data;

        // Runs the inner blend to its end inside this coroutine.
        yield return Co_Lerp(destType, startData, endData, duration, useRestrictInput, isBattle);
    }    

    private IEnumerator Co_Lerp(OrbitGameObject.CameraType destType, OrbitCameraData startData, OrbitCameraData endData, float duration, bool useRestrictInput, bool isBattle = false)
    {
        if (duration <= 0f)
        {
            yield break;
        }

        if (useRestrictInput == true)
        {
            RestrictInput = true;
        }

        float startAngle = startData.VerticalAxisAngle;
        float destAngle = endData.VerticalAxisAngle;

        // Battle blends keep the start yaw, lobby views face the character, NORMAL goes behind the
        // target, and other types use the row's yaw.
        if (isBattle)
        {
            destAngle = startAngle;
        }
        else if (IsLobbyCamera() && TargetTm != null)
        {
            destAngle = TargetTm.transform.rotation.eulerAngles.y - 180f;
        }
        else if(destType == CameraType.NORMAL && TargetTm != null)
        {
            destAngle = TargetTm.transform.rotation.eulerAngles.y;
        }

        // Takes the short way round, e.g. start 350 and destination 10 differ by 340, so the start
        // becomes -10 and the blend runs from -10 to 10.
        if (Mathf.Abs(destAngle - startAngle) > 180)
        {
            if (startAngle > destAngle)
            {
                startAngle -= 360;
            }
            else
            {
                destAngle -= 360;
            }
        }

        float startFov = Cam.fieldOfView;
        // CalcFOV reads Data's field of view range, which SetCamData has already set to the end
        // values.
        float destFov = CalcFOV(Mathf.Approximately(endData.MaxLength, endData.MinLength) ? 0f : (endData.Length - endData.MinLength) / (endData.MaxLength - endData.MinLength));

        float perDuration = 1f / duration;
        float time = 0;
        float ratio = 0;

        while (time < duration)
        {       
            if (isBattle)
            {
                ratio = TownBattleCamCurve.Evaluate(time * perDuration);
            }
            else
            {
                ratio = time * perDuration;
            }

            // Each frame writes Data and places Tm directly without easing; with RestrictInput
            // set, UpdateCamera returns early, so only these writes move the camera.
            Data.VerticalAxisAngle = Mathf.Lerp(startAngle, destAngle, ratio);

            Cam.fieldOfView = Mathf.Lerp(startFov, destFov, ratio);
            Cam.nearClipPlane = Mathf.Lerp(startData.Near, endData.Near, ratio);
            Cam.farClipPlane = Mathf.Lerp(startData.Far, endData.Far, ratio);

            Data.TargetOffset = Vector3.Lerp(startData.TargetOffset, endData.TargetOffset, ratio);

            Data.Length = Mathf.Lerp(startData.Length, endData.Length, ratio);
            Data.HorizontalAxisAngle = Mathf.Lerp(startData.HorizontalAxisAngle, endData.HorizontalAxisAngle, ratio);

            Vector3 position;
            Quaternion rotation;
            GetCameraData(out position, out rotation);
            Tm.position = position;
            Tm.rotation = rotation;

            yield return null;

            // Time grows after the yield, so the last frame's ratio stays below 1; the end values
            // are written after the loop.
            time += Time.deltaTime;
        }

        Data.Near = endData.Near;
        Data.Far = endData.Far;
        // The zoom is synced to the final length so the next UpdateCamera does not jump back to
        // the old zoom.
        InputCameraLength = Data.Length = endData.Length;
        this.InputHorizontalAxisAngle = endData.HorizontalAxisAngle;

        Data.VerticalAxisAngle = destAngle;
        Data.TargetOffset = endData.TargetOffset;
        Data.HorizontalAxisAngle = endData.HorizontalAxisAngle;
        // Cleared whether or not this blend set it.
        this.RestrictInput = false;
    }
    #endregion

    /// <summary>
    /// Factor 0 gives MaxFov and 1 gives minFov, e.g. 60 and 40 with factor 0.5 give 50.
    /// </summary>
    private float CalcFOV(float factor)
    {
        return Data.MaxFov - (Data.MaxFov - Data.minFov) * Mathf.Clamp01(factor);
    }

    #region ActionFunc
    /// <summary>
    /// Swipe X turns the yaw, and swipe Y, inverted, changes the clamped pitch; % keeps the sign,
    /// so -370 becomes -10.
    /// </summary>
    public void RotateAction(GameObject obj, Vector2 delta)
    {
        if (RestrictInput || !enabled)
            return;

        Data.VerticalAxisAngle += delta.x * InputRotSpeedX;
        InputHorizontalAxisAngle += -delta.y * InputRotSpeedY;
        Data.VerticalAxisAngle = Data.VerticalAxisAngle % 360;
    }

    /// <summary>
    /// Yaw only, without wrapping, and it ignores whether the component is enabled.
    /// </summary>
    public void VerticalRotateAction(GameObject obj, Vector2 delta)
    {
        if (RestrictInput)
            return;

        Data.VerticalAxisAngle += delta.x * InputRotSpeedX;
    }

    /// <summary>
    /// Pans the dummy against the swipe at a tenth of its size and clamps X and Z, e.g. x 5 with
    /// delta.x 20 becomes 3; Y is set to 0.
    /// </summary>
    public void MoveAction(GameObject obj, Vector2 delta)
    {
        if (RestrictInput)
            return;

        delta *= 0.1f;

        float x = Mathf.Clamp(TownDummyTm.position.x - delta.x, Data.MinMovePosition.x, Data.MaxMovePosition.x);
        float z = Mathf.Clamp(TownDummyTm.position.z - delta.y, Data.MinMovePosition.z, Data.MaxMovePosition.z);
        TownDummyTm.position = new Vector3(x, 0f, z);
    }

    /// <summary>
    /// A dead player cycles spectated allies. Otherwise a tap on a live character on layer 16
    /// attacks it, and a tap on the ground layers first looks for one within 3 units; if none is
    /// found, it walks to the ground point when a full path exists.
    /// </summary>
    public void ClickAction(GameObject obj)
    {
        if(M2.Player.Instance.IsDead == true)
        {
            ClickPvPChangeCameraAction(null);
            return;
        }

        // Training.cs
        // 카메라 클릭으로 Hitting 애니메이션 플레이 - 일단, HeroTraining(영웅 수련장)에만 적용한다는 방향.
        M2CombatCharacterBase touchedCharacterInClientWorld = null;
        int inputLayerMask = (1 << 0) | (1 << 7) | (1 << 20) | (1 << 21);
        RaycastHit hit;
        var ray = Cam.ScreenPointToRay(UICamera.currentTouch.pos);
        if (Physics.Raycast(ray, out hit, float.MaxValue, 1 << 16))
        {
            var skillFxCharacter = GCombatHelper.GetCharacterFrom(hit.collider);
            if (skillFxCharacter != null && skillFxCharacter.Owner != null && skillFxCharacter.Owner.IsAlive)
            {
                touchedCharacterInClientWorld = skillFxCharacter.Owner;
            }
        }        

        if (touchedCharacterInClientWorld == null && Physics.Raycast(ray, out hit, float.MaxValue, inputLayerMask))
        {
            var searchRadius = 3f;
            // Only as many colliders as the shared 128-entry buffer holds are returned and
            // checked.
            var areaHitsCount = Physics.OverlapSphereNonAlloc(hit.point, searchRadius, mColliderBuffer, 1 << 16);
            for (int areaHitIndex = 0; areaHitIndex < areaHitsCount; ++areaHitIndex)
            {
                Collider col = mColliderBuffer[areaHitIndex];
                var skillFxCharacter = GCombatHelper.GetCharacterFrom(col);
                if (skillFxCharacter != null && skillFxCharacter.Owner != null && skillFxCharacter.Owner.IsAlive)
                {
                    touchedCharacterInClientWorld = skillFxCharacter.Owner;
                    break;
                }
            }

            if (touchedCharacterInClientWorld == null)
            {
                // 주변에 차있지 없으면 이동(없으면, 애초에 클릭한 레이어 인덱스로 레이캐스팅해서 얻은 hit 지점을 목표지점(destination)으로 지정함.

                // NavMesh 자체가 계산된 Vector3는 타일이 흔들려 있어도 Cell을 찾아 raycast하고 Path를 찾도록 수정함.
                NavMeshPath path = new NavMeshPath();
                NavMeshAgent agent = M2.Player.Instance.MoveSystem.Agent;
                agent.CalculatePath(hit.point, path);

                // A partial or invalid path shows a message and does not move.
                if (path.status != NavMeshPathStatus.PathComplete)
                {
                    SystemMessageData.Create(M2StrID.NAVMESH_PATH_INVALID, SystemMessageType.NORMAL).Show();
                    return;
                }

                // 이동 이펙트
                Fx.CreateAndPlay("ETC_FX@Ground_Touch_01", hit.point);

                // 이동
                M2.Player.Instance.TaskSystem.AddTask(new TaskMovePosition(hit.point, true, 1f, true), true);
            }
        }

        if (touchedCharacterInClientWorld != null)
        {
            Fx.CreateAndPlay("ETC_FX@Ground_Touch_01", touchedCharacterInClientWorld.Tm.position);
            Fx decal = Fx.CreateAndPlay("ETC_FX@circle_decal_green_01", touchedCharacterInClientWorld.Tm);
            FxDecal fxDecal = decal.GetComponent<FxDecal>();
            if (fxDecal != null)
            {
                // Town buildings get a decal twice their bound size and other characters four
                // times.
                if(touchedCharacterInClientWorld.Type == M2ObjectType.CombatTownBuilding)
                {
                    fxDecal.Size = touchedCharacterInClientWorld.BoundSize * 2f;
                }
                else
                {
                    fxDecal.Size = touchedCharacterInClientWorld.BoundSize * 4f;
                }
            }

            M2.Player.Instance.TaskSystem.AddTask(new TaskAttackTarget(touchedCharacterInClientWorld), true);
        }
    }

    /// <summary>
    /// Acts only on the town main page; a hit on layer 15 selects that character in an Outpost town
    /// or plays the lobby idle on a player elsewhere, and a miss in an Outpost town turns the
    /// interaction tween off.
    /// </summary>
    public void ClickLobbyAction(GameObject obj)
    {
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
        {
            var page = M2UIDefine.GetPageComponent<PageTown>(M2.UI.GetCurrentPage());
            page.CheckLobbyUIAlpha();
            var ray = Cam.ScreenPointToRay(UICamera.currentTouch.pos);

            if (Physics.Raycast(ray, out var hit, float.MaxValue, 1 << 15))
            {
                if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
                {
                    var xnpc = hit.transform.GetComponent<M2CharacterBase>();
                    InteractionSystem.Instance.SelectTownPlayer(xnpc);
                }
                else
                {
                    var player = hit.transform.GetComponent<M2Player>();
                    if (player != null)
                    {
                        player.StartLobbyIdleAnimation();
                    }
                }
            }
            else if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
            {
                InteractionSystem.Instance.SetInteractionTween(false);
            }
        }
    }

    /// <summary>
    /// Only in multiplayer content while the own player is dead: it moves to the next visible
    /// friendly character after the current target, wrapping, e.g. [A, B, C] on C goes to A; if the
    /// target is not in the list, it returns to the own player.
    /// </summary>
    private void ClickPvPChangeCameraAction(GameObject obj)
    {
        if (GBattleZoneHelper.IsMultiPlayContents() == false)
            return;

        if (M2.Player.Instance.IsDead == false)
            return;

        int currentIndex = -1;
        List<Transform> canSpectateList = new List<Transform>();
        {
            List<M2CombatCharacterBase> battleCharacters = LevelController.Instance.GetAllBattleCharacterList();
            for (int i = 0; i < battleCharacters.Count; ++i)
            {
                M2CombatCharacterBase character = battleCharacters[i];
                if (character.Layer != SceneLayer.Friend)
                    continue;

                if (character.IsHidden == true)
                    continue;

                switch (character.Type)
                {
                    case M2ObjectType.Player:
                    case M2ObjectType.Npc:
                    case M2ObjectType.EnemyNpc:     //EnemyNpc가 아군인 경우가 있다?
                    case M2ObjectType.RemotePlayer:
                        {
                            if (TargetTm == character.Tm)
                                currentIndex = canSpectateList.Count;

                            canSpectateList.Add(character.Tm);
                        }
                        break;
                }
            }
        }

        Transform nextTarget = null;
        if(currentIndex >= 0)
        {
            if (currentIndex + 1 < canSpectateList.Count)
            {
                nextTarget = canSpectateList[currentIndex + 1];
            }
            else
            {
                nextTarget = canSpectateList[0];
            }
        }
        else if (M2.Player.Instance != null)
        {
            nextTarget = M2.Player.Instance.Tm;
        }

        if (nextTarget != null)
        {
            SetTarget(nextTarget);
        }
    }

    /// <summary>
    /// Static, so all instances share this buffer for the overlap search in ClickAction.
    /// </summary>
    private static Collider[] mColliderBuffer = new Collider[128];

    /// <summary>
    /// Sync content only: a next character of type Player is always followed; otherwise the camera
    /// moves on only if it was following current.
    /// </summary>
    public void OnChangePlayerClassChange_SyncOnly(M2CombatCharacterBase current, M2CombatCharacterBase next)
    {
        if (GBattleZoneHelper.IsSyncContents() == false)
            return;
        
        if(next.Type == M2ObjectType.Player)
        {
            SetTarget(next.Tm);
            return;
        }

        if (current.Tm == TargetTm)
            SetTarget(next.Tm);
    }

    /// <summary>
    /// A positive pinch delta shortens the zoom, e.g. delta 2 with ZoomSpeed 0.5 is 1 unit closer,
    /// clamped by InputCameraLength.
    /// </summary>
    public void ZoomAction(GameObject obj, float delta)
    {
        if (RestrictInput || !enabled)
            return;

        InputCameraLength -= delta * Data.ZoomSpeed * 1;
    }
    #endregion

    private void EditorZoom()
    {  
        //줌 수정을 위해서 터치로 옮김.
    }

    /// <summary>
    /// TargetPosition이 카메라의 타겟이 기준이 되서 화면에 표시할수 있는 범위안에 있는지 확인
    /// in2d 입력 설정에 따라서 태겟 위치 Y축의 값이 무시됨
    /// </summary>
    /// <param name="TargetPosition"></param>
    /// <param name="in2d">정면이 기준이되는 Target Y의 값 무시 여부</param>
    /// <returns></returns>
    public bool IsInVisibleRange(Vector3 TargetPosition, bool in2d = true)
    {
        if (TargetTm != null)
        {
            Vector3 distance = TargetTm.position - TargetPosition;
            if (in2d) distance.y = 0;

            float visibleSqrMagnitude = distance.sqrMagnitude;
            if (visibleSqrMagnitude <= M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_HP * M2SharedConfig.Instance.MAX_DISTANCE_DISPLAY_HP)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        return true;
    }

    /// <summary>
    /// Copies the shared culling distances, truncated to int, into the options and applies them to
    /// the camera; it runs once from Init, so values loaded later are not applied here.
    /// </summary>
    private void InitCullingDistances()
    {
        OptionData opt = OptionData.Instance;
        M2SharedConfig shared = M2SharedConfig.Instance;

        //서버 데이터 로드되기 전에는 0이라서 수행하지 하지 않음
        if (shared == null)
            return;

        opt.CullDistanceDefault = (int)shared.CULL_DISTANCE_DEFAULT;
        opt.CullDistanceMid = (int)shared.CULL_DISTANCE_MID;
        opt.CullDistanceFar = (int)shared.CULL_DISTANCE_FAR;

        opt.CullDistanceTownDecoDefault = (int)shared.CULL_DISTANCE_TOWNDECO_DEFAULT;
        opt.CullDistanceTownDecoMid = (int)shared.CULL_DISTANCE_TOWNDECO_MID;
        opt.CullDistanceTownDecoFar = (int)shared.CULL_DISTANCE_TOWNDECO_FAR;

        opt.ApplyCullDistancesToCamera(Cam);
    }
}
