/*
 * Holds one stat row's labels; ResetSlot blanks the type, value, arrow and result labels, skipping
 * unassigned ones, and leaves both power-up labels unchanged.
 */
using M2;
using UnityEngine;
public class UIItemDevelopStatSlot : MonoBehaviour{
	public UILabel	StatType;
	public UILabel	StatValue;
	public UILabel	StatPowerUpValue;	// 파워업 변화량 출력용 레이블
	public UILabel	StatResultArrow;
	public UILabel	StatResultValue;
	public UILabel	StatResultPowerUpValue;	// 파워업 변화량 출력용 레이블

	public void ResetSlot()
	{
		if (null != StatType)
		{
			StatType.text = string.Empty;
		}

		if (null != StatValue)
		{
			StatValue.text = string.Empty;
		}

		if (null != StatResultArrow)
		{
			StatResultArrow.text = string.Empty;
		}

		if (null != StatResultValue)
		{
			StatResultValue.text = string.Empty;
		}
	}
}
