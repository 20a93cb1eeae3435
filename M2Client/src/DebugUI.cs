/*
 * Hides the frame-rate, cheat, memory and layout debug objects as soon as the component awakes.
 */
using UnityEngine;

using SytaVia;

public class DebugUI : MonoBehaviour
{
	public UILabel FPS;
	public GameObject Cheat;
	public UILabel Memory;
	public GameObject IPhoneXLayout;

	void Awake()
	{
		FPS.gameObject.SetActive(false);
		Cheat.SetActive(false);
		Memory.gameObject.SetActive(false);
		IPhoneXLayout.SetActive(false);
	}
}
