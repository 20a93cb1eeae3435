/*
 * Holds two orbit presets for the character-creation screen, picked by casting a
 * PageCreatePc.CameraType to an array index, so the cast value has to be 0 or 1.
 */
using UnityEngine;

public class UICreatePcCamera : UICharacterCamera 
{
    public CameraData[] Datas = new CameraData[2];
    
	public override void Init()
	{
        Datas[0].OffsetAngle = new Vector3(2f, 4.7f, 0f);
        Datas[0].MinLength = 1.8f;
        Datas[0].MaxLength = 4.4f;
        Datas[0].Length = 4.4f;
        Datas[0].MinMoveAngleX = 10f;
        Datas[0].MaxMoveAngleX = 40f;
        Datas[0].MinRotAxisPointHeight = -999.15f;
        Datas[0].MaxRotAxisPointHeightPer = 0.75f;
		
        Datas[1].OffsetAngle = new Vector3(2f, 0f, 0f);
        Datas[1].MinLength = 1.8f;
        Datas[1].MaxLength = 4.4f;
        Datas[1].Length = 4.4f;
        Datas[1].MinMoveAngleX = 10f;
        Datas[1].MaxMoveAngleX = 40f;
        Datas[1].MinRotAxisPointHeight = -999.15f;
        Datas[1].MaxRotAxisPointHeightPer = 0.75f;
		
        // The scene-authored local yaw becomes the yaw that ResetCharacterRotation returns to.
        // Init applies no preset; callers choose one through SetCameraData.
        mCharacterInitRotY = CharacterTm.localRotation.eulerAngles.y;
	}
	
    public void SetCameraData(PageCreatePc.CameraType type)
	{
        base.SetCameraData(Datas[(int)type]);
	}
	
    public void GetCameraData(PageCreatePc.CameraType type, out Vector3 pos, out Quaternion rot)
	{
        base.GetCameraData(Datas[(int)type], out pos, out rot);
    }

    public void SetForcedCharacterHead(Vector3 headPosition)
    {
        // A nonzero head position set here survives later zooms and rotations, because
        // TrySetCharacterHead recomputes only while the head is the zero vector.
        mCharacterHeadPos = headPosition;
        mMaxRotAxisPointHeight = CalcMaxRotAxisPointHeight();
    }
}
