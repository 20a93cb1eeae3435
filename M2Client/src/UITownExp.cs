using SytaVia;
using UnityEngine;

// Token: 0x02000638 RID: 1592
public class UITownExp : MonoBehaviour
{
	// Token: 0x04002521 RID: 9505
	public UILabel Exp;

	// Token: 0x06002D7D RID: 11645 RVA: 0x0013C0C8 File Offset: 0x0013A4C8
	public void SetExp(int exp)
	{
		// When the VIP bonus changes the amount, the buff colour marks the label as boosted;
		// otherwise it stays white.
		int vipPowerAppliedValue = VipSystem.Instance.GetVipPowerAppliedValue(VIPPowerType.TOWN_EXP, exp);
		if (vipPowerAppliedValue != exp)
		{
			this.Exp.color = GUIColor.BuffText;
		}
		else
		{
			this.Exp.color = Color.white;
		}
		this.Exp.text = M2Util.OutputStringFormat(M2StrID.TOWNMAP_ACQUIRE_TOWN_EXP, new object[]
		{
			vipPowerAppliedValue
		});
	}
}
