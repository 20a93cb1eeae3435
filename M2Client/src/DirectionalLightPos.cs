using UnityEngine;

public class DirectionalLightPos : MonoBehaviour {
	public float	DistanceFromCamera = 100.0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		Camera cam = Camera.main;
		if( cam == null ) {
			return;
		}
		// Keeps the light a fixed distance behind the main camera along its own forward axis, so
		// only the direction it faces matters.
		transform.position	= cam.transform.position + (transform.forward * -DistanceFromCamera);
	}
}
