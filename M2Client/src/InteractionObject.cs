/*
 * Marks an interaction root with its type and reports the map light's yaw from its terrain
 * shadows.
 */
using UnityEngine;

public class InteractionObject : MonoBehaviour
{
	public enum InteractionType
	{
		TownRoot = 0,
		WorldMapRoot = 1,
		WorldMapGround = 2,
		WorldMapAbyssalTowerDeco = 3,
		OutpostRoot = 4,
		Town = 5,
	}
	public InteractionType Type;
    public GameObject TinyObjectRoot = null;
    public TerrainShadow[] TerrainShadows;

	public float GetMapLightRotY()
	{
		if (TerrainShadows == null || TerrainShadows.Length == 0)
			return 0f;

		// Returns the Y rotation of the first shadow that has a camera, skipping null entries, or
		// 0 when none has one.
		for (int i = 0; i < TerrainShadows.Length; ++i)
		{
			TerrainShadow sd = TerrainShadows[i];
			if (sd != null)
			{
				TerrainShadowCamera sdCam = sd.ShadowCamera;
				if (sdCam != null)
				{
					return sdCam.transform.rotation.eulerAngles.y;
				}
			}
		}

		return 0f;
	}
}
