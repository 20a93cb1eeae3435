using UnityEngine;

public abstract class UICharacterCamera : MonoBehaviour
{
    [System.Serializable]
    public struct CameraData
    {
        public Vector3 OffsetAngle;

        public float MinLength;
        public float MaxLength;
        public float Length;

        public float MinMoveAngleX;
        public float MaxMoveAngleX;

        public float MinRotAxisPointHeight;
        public float MaxRotAxisPointHeightPer;
    }

    [System.Flags]
    public enum RestrictType
    {
        Free    = 0,
        RotateX = 1 << 0,
        RotateY = 1 << 1,
        Zoom    = 1 << 2,

        All = RotateX | RotateY | Zoom,
    }

    public enum ZoomState
    {
        ZOOM_IN = 0,
        ZOOM_ING = 1,
        ZOOM_OUT = 2,
    }

    public Transform CameraTm;
    public Transform CharacterTm;

    public UISwipeArea SwipeArea;

    protected M2CharacterBase mCharacter = null;

    protected Vector3 mCamRotAxis;
    protected Vector3 mCamRotAxisPoint;
    protected Vector3 mCharacterHeadPos;

    protected float mMinRotAxisPointHeight;
    protected float mMaxRotAxisPointHeight;
    private float mMaxRotAxisPointHeightPer;

    public float MinLength = 1f;
    public float MaxLength = 3f;

    public float MinMoveAngleX;
    public float MaxMoveAngleX;

    protected float mCharacterRotY;
    protected float mCharacterInitRotY;

    public float RotateSpeed = 1f;
    public float ZoomSpeed = 2f;

    public RestrictType CamRestrictType;

    private System.Action<ZoomState> mZoomStateCheck;

    void Awake()
	{
		SwipeArea.SwipeAction = RotateAction;
		SwipeArea.PinchAction = ZoomAction;

        Init();
	}

    public abstract void Init();                    
   
    protected Vector3 HeadToCamDir { get { return CameraTm.position - mCharacterHeadPos; } }
    protected Vector3 AxisPointToCamDir { get { return CameraTm.position - mCamRotAxisPoint; } }
    protected Vector3 CharacterToCamDir { get { return CameraTm.position - CharacterTm.position; } }

    public float Length { get { return HeadToCamDir.magnitude; } }

    public void SetCharacter(M2CharacterBase character)
    {
        mCharacter = character;
     
        mCharacterHeadPos = Vector3.zero;
    }
	
    protected virtual void SetCameraData(CameraData data)
	{
		MinLength = data.MinLength;
        MaxLength = data.MaxLength;

        MinMoveAngleX = data.MinMoveAngleX;
        MaxMoveAngleX = data.MaxMoveAngleX;

        mMinRotAxisPointHeight = data.MinRotAxisPointHeight;
        mMaxRotAxisPointHeightPer = data.MaxRotAxisPointHeightPer;
		
        Vector3 offsetDir = Quaternion.AngleAxis(-data.OffsetAngle.y, Vector3.up) * Vector3.back;
        mCamRotAxis = Vector3.Cross(Vector3.up, offsetDir);

        mCamRotAxisPoint = new Vector3(CharacterTm.position.x, mMinRotAxisPointHeight, CharacterTm.position.z);
	}

    protected void GetCameraData(CameraData data, out Vector3 pos, out Quaternion rot)
    {
        Vector3 baseOffsetDir = Quaternion.AngleAxis(-data.OffsetAngle.y, Vector3.up) * Vector3.back;
        Vector3 rotAxis = Vector3.Cross(Vector3.down, baseOffsetDir);
        
        Vector3 originOffsetDir = Quaternion.AngleAxis(data.OffsetAngle.x, rotAxis) * baseOffsetDir;
        Vector3 offsetDir = originOffsetDir * data.Length;

        pos = mCamRotAxisPoint + offsetDir;
        rot = Quaternion.AngleAxis(data.OffsetAngle.x, rotAxis);
    }		
	
    public void ResetCharacterRotation()
    {
		mCharacterRotY = mCharacterInitRotY;
		CharacterTm.rotation = Quaternion.Euler(0f, mCharacterInitRotY, 0f);
    }

    private Vector3 GetCharacterHeadPosition()
    {
        Transform headBone;
        if (mCharacter != null && mCharacter.PartsSystem.BoneMap.TryGetValue("Bip001 Head", out headBone))
        {
            Vector3 headPos;
            headPos.x = mCharacter.transform.position.x;
            headPos.y = headBone.position.y;
            headPos.z = mCharacter.transform.position.z;
            return headPos;
        }
        else
        {
            return Vector3.zero;
        }
    }

    protected float GetCharacterHeight()
    {
        if (mCharacter == null) { return 0f; }

        {
            Vector3 headPos = GetCharacterHeadPosition();

            if (headPos != Vector3.zero)
            {
                return headPos.y - CharacterTm.position.y;
            }
        }

        {
            return mCharacter.Height * mCharacter.transform.localScale.y * 0.7f;
        }
    }

    protected bool TrySetCharacterHead()
    {
        if (mCharacterHeadPos != Vector3.zero)
        {
            return false;
        }

        mCharacterHeadPos = GetCharacterHeadPosition();

        if (mCharacterHeadPos == Vector3.zero)
        {            
            float characterHeight = GetCharacterHeight();
            float headHegiht = CharacterTm.position.y + characterHeight;

            if (headHegiht < mMinRotAxisPointHeight - characterHeight * 0.1f)
            {
                mCharacterHeadPos = CharacterTm.position;
            }
            else
            {
                mCharacterHeadPos = new Vector3(CharacterTm.position.x, headHegiht, CharacterTm.position.z);
            }
        }
        
        mMaxRotAxisPointHeight = CalcMaxRotAxisPointHeight();

        return true;
    }

    protected float CalcMaxRotAxisPointHeight()
    {
        return mMinRotAxisPointHeight + (mCharacterHeadPos.y - mMinRotAxisPointHeight) * mMaxRotAxisPointHeightPer;
    }

    void Update()
    {
        EditorZoom();
    }

    void EditorZoom()
    {
#if UNITY_EDITOR
		Zoom(Input.GetAxis("Mouse ScrollWheel"));
#endif
	}
	
    void RotateAction(GameObject obj, Vector2 delta)
    {
        TrySetCharacterHead();

        // X 이동, Y 이동은 await때 가끔 꼬이는 현상 있음.
        // 연산순서를 변경하는 방식으로 해결.
        if(Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
        {
            VerticalAxisRotate(delta.x);
            
        }
        else
        {
            HorizontalAxisRotate(delta.y);
        }
    }
	
    public void SetZoomCheckAction(System.Action<ZoomState> action)
    {
        mZoomStateCheck = action;
    }
	
	void ZoomAction(GameObject obj, float delta) 
	{
        Zoom(delta * 0.1f);
	}

    void VerticalAxisRotate(float delta)
	{
        if(RestrictFlagCheck(RestrictType.RotateY)) return;
        
        mCharacterRotY += -delta * RotateSpeed;
        CharacterTm.rotation = Quaternion.Euler(0, mCharacterRotY, 0);
	}
	
    void HorizontalAxisRotate(float delta)
    {
        if(RestrictFlagCheck(RestrictType.RotateX)) return;

        float angle = VectorUtil.GetAngleZY(Vector3.back, CharacterToCamDir.normalized);
        if(delta > 0)
        {
            if(angle >= -MinMoveAngleX) return;
        }
        else
        {
            if(angle <= -MaxMoveAngleX) return;
        }

		CameraTm.position = mCamRotAxisPoint + Quaternion.AngleAxis(delta * 0.1f, mCamRotAxis) * AxisPointToCamDir;
	
        float resultAngle = VectorUtil.GetAngleZY(Vector3.back, AxisPointToCamDir.normalized);
        CameraTm.rotation = Quaternion.AngleAxis(resultAngle, mCamRotAxis);
    }

    public void ForceZoom(ZoomState forceZoom)
    {
        if (forceZoom == ZoomState.ZOOM_IN) SetZoomValue(-100000);
        else SetZoomValue(100000);
    }

    void Zoom(float delta)
    {
        if(delta == 0) return;
        SetZoomValue(Length - delta * ZoomSpeed);
    }

    private void SetZoomValue(float length)
    {
        if(RestrictFlagCheck(RestrictType.Zoom)) return;
		
        length = Mathf.Clamp(length, MinLength, MaxLength);

        TrySetCharacterHead();

        float ratio = Mathf.Max(0f, (MaxLength - length)/(MaxLength - MinLength));
        float heightValue = mMinRotAxisPointHeight + (mMaxRotAxisPointHeight - mMinRotAxisPointHeight) * ratio;
        mCamRotAxisPoint = new Vector3(mCamRotAxisPoint.x, heightValue, mCamRotAxisPoint.z);

        CameraTm.position = mCharacterHeadPos + HeadToCamDir.normalized * length;

        float resultAngle = VectorUtil.GetAngleZY(Vector3.back, AxisPointToCamDir.normalized);
        CameraTm.rotation = Quaternion.AngleAxis(resultAngle, mCamRotAxis);

        if(mZoomStateCheck != null)
        {
            if(length <= MinLength)
            {
                mZoomStateCheck(ZoomState.ZOOM_IN);
            }
            else if(length >= MaxLength)
            {
                mZoomStateCheck(ZoomState.ZOOM_OUT);
            }
            else
            {
                mZoomStateCheck(ZoomState.ZOOM_ING);
            }
        }
    }

    private bool RestrictFlagCheck(RestrictType type)
    {
        if((CamRestrictType & type) == type) return true;
        else return false;
    }
}
