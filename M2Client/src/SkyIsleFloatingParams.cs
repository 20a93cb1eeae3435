/*
 * Holds the float settings that Co_Floating reads from WorldMgr. It reads the Normal_ fields when
 * the component's flag is true and the plain fields otherwise.
 */
using UnityEngine;
using UnityEngine.Serialization;

//부유섬파라미터
public class SkyIsleFloatingParams : MonoBehaviour
{
    public bool Move;
    /// <summary>
    /// A percentage compared against a 0 to 99 roll each cycle.
    /// </summary>
    public float MoveChance; 
    public float MoveInterval;
    public float MoveDuration;
    public float MoveY;
    public float MinY;
    public float MaxY;

    public bool Normal_Move;
    public float Normal_MoveChance;
    public float Normal_MoveInterval;
    public float Normal_MoveDuration;
    public float Normal_MoveY;
    public float Normal_MinY;
    public float Normal_MaxY;
}
