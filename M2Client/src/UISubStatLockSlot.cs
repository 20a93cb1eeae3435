/*
 * Holds the serialized widgets of one lockable sub-stat row, along with its Lock flag.
 */
using UnityEngine;

public class UISubStatLockSlot : MonoBehaviour
{
	[SerializeField]
	public UISprite BackGround;

	[SerializeField]
	public UISprite LockIcon;

	[SerializeField]
	public UILabel StatType;

	[SerializeField]
	public UILabel StatValue;

	[SerializeField]
	public UISprite Check;

	public bool Lock;
}
