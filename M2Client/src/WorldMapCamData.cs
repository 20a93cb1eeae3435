/*
 * Stores a world map camera setup as flat serializable fields: position, rotation, scroll, fog
 * distances and three animation curves split into parallel time, value and tangent arrays.
 * CamDataUtil extension methods rebuild vectors, a rotation and curves from those fields. They
 * also push position, scroll and scroll limits into a UIWorldMapScroll.
 */
using UnityEngine;

public class WorldMapCamData : ScriptableObject
{
    public float Fov;

    public float PosX;
    public float PosY;
    public float PosZ;

    public float ScrollX;
    public float ScrollY;

    public float RotationX;
    public float RotationY;
    public float RotationZ;

    public int ScrollHorizontalMax;
    public int ScrollVerticalMax;

    // 속도
    public float[] SpeedTime;
    /// <summary>
    /// Each curve's four arrays are read in parallel by index, so the value and tangent arrays must
    /// be at least as long as the matching time array.
    /// </summary>
    public float[] SpeedValue;
    public float[] SpeedInTan;
    public float[] SpeedOutTan;

    // 수평
    public float[] HorizontalTime;
    public float[] HorizontalValue;
    public float[] HorizontalInTan;
    public float[] HorizontalOutTan;

    // 수직
    public float[] VerticalTime;
    public float[] VerticalValue;
    public float[] VerticalInTan;
    public float[] VerticalOutTan;

    // fog
    public float FogStartDistance;
    public float FogEndDistance;

    // Dof
    public bool Dof;

    /// <summary>
    /// Copies every field; the curve arrays are assigned by reference, so the copy shares them with
    /// the source and element changes show in both.
    /// </summary>
    public WorldMapCamData(WorldMapCamData data)
    {
        this.Fov = data.Fov;
        this.PosX = data.PosX;
        this.PosY = data.PosY;
        this.PosZ = data.PosZ;
        this.ScrollX = data.ScrollX;
        this.ScrollY = data.ScrollY;
        this.RotationX = data.RotationX;
        this.RotationY = data.RotationY;
        this.RotationZ = data.RotationZ;
        this.ScrollHorizontalMax = data.ScrollHorizontalMax;
        this.ScrollVerticalMax = data.ScrollVerticalMax;
        this.SpeedTime = data.SpeedTime;
        this.SpeedValue = data.SpeedValue;
        this.SpeedInTan = data.SpeedInTan;
        this.SpeedOutTan = data.SpeedOutTan;
        this.HorizontalTime = data.HorizontalTime;
        this.HorizontalValue = data.HorizontalValue;
        this.HorizontalInTan = data.HorizontalInTan;
        this.HorizontalOutTan = data.HorizontalOutTan;
        this.VerticalTime = data.VerticalTime;
        this.VerticalValue = data.VerticalValue;
        this.VerticalInTan = data.VerticalInTan;
        this.VerticalOutTan = data.VerticalOutTan;
        this.FogStartDistance = data.FogStartDistance;
        this.FogEndDistance = data.FogEndDistance;
        this.Dof = data.Dof;
    }
}

public static class CamDataUtil
{
    public static Vector3 GetPosition(this WorldMapCamData data)
    {
        return new Vector3(data.PosX, data.PosY, data.PosZ);
    }

    /// <summary>
    /// Rotation fields are Euler angles in degrees, turned into a rotation through
    /// Quaternion.Euler.
    /// </summary>
    public static Quaternion GetRotation(this WorldMapCamData data)
    {
        return Quaternion.Euler(GetRotationEuler(data));
    }

    public static Vector3 GetRotationEuler(this WorldMapCamData data)
    {
        return new Vector3(data.RotationX, data.RotationY, data.RotationZ);
    }

    public static Vector2 GetScroll(this WorldMapCamData data)
    {
        return new Vector2(data.ScrollX, data.ScrollY);
    }


    /// <summary>
    /// A null time array yields an empty curve; otherwise key i takes element i of the four arrays,
    /// e.g. times {0,1} with values {0,2} give two keys rising from 0 to 2.
    /// </summary>
    public static AnimationCurve GetSpeed(this WorldMapCamData data)
    {
        AnimationCurve curve = new AnimationCurve();
        if (data.SpeedTime != null)
        {
            for (int i = 0; i < data.SpeedTime.Length; i++)
            {
                curve.AddKey(new Keyframe(data.SpeedTime[i], data.SpeedValue[i], data.SpeedInTan[i], data.SpeedOutTan[i]));
            }
        }
        return curve;
    }

    /// <summary>
    /// Built the same way as the speed curve, from the horizontal arrays; GetVertical below does
    /// likewise with the vertical arrays.
    /// </summary>
    public static AnimationCurve GetHorizontal(this WorldMapCamData data)
    {
        AnimationCurve curve = new AnimationCurve();
        if (data.HorizontalTime != null)
        {
            for (int i = 0; i < data.HorizontalTime.Length; i++)
            {
                curve.AddKey(new Keyframe(data.HorizontalTime[i], data.HorizontalValue[i], data.HorizontalInTan[i], data.HorizontalOutTan[i]));
            }
        }
        return curve;
    }
    public static AnimationCurve GetVertical(this WorldMapCamData data)
    {
        AnimationCurve curve = new AnimationCurve();
        if (data.VerticalTime != null)
        {
            for (int i = 0; i < data.VerticalTime.Length; i++)
            {
                curve.AddKey(new Keyframe(data.VerticalTime[i], data.VerticalValue[i], data.VerticalInTan[i], data.VerticalOutTan[i]));
            }
        }
        return curve;
    }

    public static void SetWorldMapScroll(this WorldMapCamData data, UIWorldMapScroll scrollArea)
    {
        // Turns scene fog on whenever it is off before the camera data is applied.
        if (!RenderSettings.fog)
        {
            RenderSettings.fog = true;
        }
        
        scrollArea.Position = data.GetPosition();
		//스크롤시작 시 포지션정보가 서버로 넘가는 부분 때문에 추가.
		scrollArea.Scroll = data.GetScroll();
        // Scroll limits come straight from the stored integer maxima.
        scrollArea.ScrollHorizontalMax = data.ScrollHorizontalMax;
        scrollArea.ScrollVerticalMax = data.ScrollVerticalMax;
    }
}
