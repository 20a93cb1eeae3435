/*
 * Sets up the base orbit camera with one fixed preset for the character-info view and places it
 * again whenever the shown character changes.
 */
using UnityEngine;

public class UICharacterInfoCamera : UICharacterCamera
{
    public CameraData Data = default(CameraData);
    public float MaxRotAxisPointHeightValue;

    private const float SmallHeight = 0.5f;
    private const float MiddleHeight = 0.7f;

    public override void Init()
    {	
        Data = default(CameraData);
        Data.OffsetAngle = new Vector3(1.5f, 0f, 0f);
        Data.MinLength = 1.8f;
        Data.MaxLength = 3.25f;
        Data.Length = Data.MaxLength;
        Data.MinMoveAngleX = 0f;
        Data.MaxMoveAngleX = 40f;
        Data.MinRotAxisPointHeight = -999.3f;
        Data.MaxRotAxisPointHeightPer = 0.6f;

        mCharacterInitRotY = 0;
        ResetCharacterRotation();

        SetCameraData(Data);
        Vector3 pos;
        Quaternion rot;
        GetCameraData(Data, out pos, out rot);

        CameraTm.position = pos;
        CameraTm.rotation = rot;
    }

    protected override void SetCameraData(CameraData data)
    {
        float height = GetCharacterHeight();

        // Characters under 0.5 tall, and those under 0.7 tall, get their own minimum axis heights,
        // while taller ones keep the preset value. The struct arrives by value, so the Data field
        // stays unchanged.
        if (height < SmallHeight)
        {
            data.MinRotAxisPointHeight = -999.5f;
        }
        else if (height < MiddleHeight)
        {
            data.MinRotAxisPointHeight = -999.4f;
        }
                
        base.SetCameraData(data);

        // Runs after the base call so the head and maximum axis height are computed against the
        // new minimum.
        TrySetCharacterHead();
    }

    public void ChangeCharacter(M2CharacterBase character)
    {
        ResetCharacterRotation();

        // SetCharacter clears the stored head position, which lets TrySetCharacterHead measure the
        // new character.
        SetCharacter(character);
        SetCameraData(Data);
        Vector3 pos;
        Quaternion rot;
        GetCameraData(Data, out pos, out rot);

        CameraTm.position = pos;
        CameraTm.rotation = rot;
    }	
}
