/*
 * Holds inspector-set tuning values for a building camera sequence: camera distance, move,
 * heights, angle and timing, building move and dissolve times, effect names, and delays and fade
 * times for an NPC effect.
 */
using UnityEngine;

public class BuildingCameraParams : MonoBehaviour
{
	public float cameraDistance = 10.0f;
	public float cameraMoveDistance = 0.5f;
	public float cameraStartHeight = 10.0f;
	public float cameraEndHeight = 15.0f;
	public float CameraMoveTime = 3.0f;
	public float CameraAngle = 1.0f;
	public float BuildingMoveTime = 3.0f;
	public float BuildingDissolveTime = 1.0f;
	public float BuildingDissolveDelay = 1.0f;
	public float WaitingTime = 1.0f;
	public string FxName = string.Empty;
	public string SubFxName = string.Empty;
	public float NPCFxDelayTime = 0.5f;
	public float NPCAlphaDelayTime = 1.0f;
	public float NPCAlphaTime = 0.5f;
	public string NpcFxName = "ETC_FX@ROD_SelfHeal_G1";
}
