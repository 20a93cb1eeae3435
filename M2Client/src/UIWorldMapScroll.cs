/*
 * Pans the world map camera by drag. Each drag delta, scaled by Scroll and inverted, is applied to
 * CameraTrans first on x and then on y. Each axis move is kept only if the new position stays
 * closer to Position than its max.
 */
using UnityEngine;

public class UIWorldMapScroll : MonoBehaviour
{
	public Vector3 Position;
	public Vector2 Scroll;
	public int ScrollHorizontalMax;
	public int ScrollVerticalMax;
	public Transform CameraTrans;
	public UIEventListener Listener;

	void Awake()
	{
		Listener.onDrag = OnDragWorldMap;
	}

	public void OnDragWorldMap(GameObject obj, Vector2 delta)
	{
		Vector3 horizontal = CameraTrans.position + new Vector3(-delta.x * Scroll.x, 0f, 0f);
		float distanceHorizontal = Vector3.Distance(Position, horizontal);		
		
		if (distanceHorizontal < ScrollHorizontalMax)
		{
			CameraTrans.position = horizontal;			
		}

		// The vertical check starts from the position after any horizontal move, and both checks
		// use full 3D distance from Position.
		Vector3 vertical = CameraTrans.position + new Vector3(0f, -delta.y * Scroll.y, 0f);
		float distanceVertical = Vector3.Distance(Position, vertical);

		if (distanceVertical < ScrollVerticalMax)
		{
			CameraTrans.position = vertical;			
		}
	}
}
