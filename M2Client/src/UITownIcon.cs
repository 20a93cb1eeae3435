using UnityEngine;

// Token: 0x02000639 RID: 1593
public class UITownIcon : MonoBehaviour
{
	// Token: 0x04002522 RID: 9506
	public UITexture TownIcon;

	// Token: 0x06002D80 RID: 11648 RVA: 0x0013C150 File Offset: 0x0013A550
	public void SetTownIcon(int tableId)
	{
		Town_Set_Data dataByID = M2TableDB.Town_Set.GetDataByID(tableId);
		// The icon is loaded by the path stored in the Town_Set row for this table id.
		this.TownIcon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(dataByID.ICON, false, false, false, false);
	}
}
