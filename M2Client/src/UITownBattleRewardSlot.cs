using SytaVia;
using UnityEngine;

// Token: 0x02000630 RID: 1584
public class UITownBattleRewardSlot : MonoBehaviour
{
	// Token: 0x04002501 RID: 9473
	public UITexture Texture;

	// Token: 0x04002502 RID: 9474
	public UILabel Name;

	// Token: 0x04002503 RID: 9475
	public UILabel[] Value;

	// Token: 0x06002D61 RID: 11617 RVA: 0x0013BD81 File Offset: 0x0013A181
	public void OnDisable()
	{
		// The texture reference is dropped when the slot is disabled, so a pooled slot does not
		// keep an old icon alive.
		if (this.Texture != null)
		{
			this.Texture.mainTexture = null;
		}
	}

	// Token: 0x06002D62 RID: 11618 RVA: 0x0013BD9D File Offset: 0x0013A19D
	public void Init()
	{
		// Every value label is hidden, so only the indexes later passed to Setvalue become
		// visible.
		for (int i = 0; i < this.Value.Length; i++)
		{
			this.Value[i].SafeSetActive(false);
		}
		if (this.Texture != null)
		{
			this.Texture.mainTexture = null;
		}
	}

	// Token: 0x06002D63 RID: 11619 RVA: 0x0013BDDC File Offset: 0x0013A1DC
	public void SetTexture(ItemCategory type, string name)
	{
		this.Init();
		// A category has no single icon of its own, so the first item table entry in that category
		// provides it.
		Item_Data first = GItemHelper.GetFirstItemTableDataByCategory(type);
		this.Texture.mainTexture = ResourceMgr.LoadTexture(first.GetIconName(), false, false, false);
		this.Name.text = name;
	}

	// Token: 0x06002D64 RID: 11620 RVA: 0x0013BE18 File Offset: 0x0013A218
	public void SetTexture(int itemTableId, string name)
	{
		this.Init();
		Item_Data dataByID = M2TableDB.Item.GetDataByID(itemTableId);
		this.Texture.mainTexture = ResourceMgr.LoadTexture(dataByID.GetIconName(), false, false, false);
		this.Name.text = name;
	}

	// Token: 0x06002D65 RID: 11621 RVA: 0x0013BE55 File Offset: 0x0013A255
	public void SetTexture(TexturePointType type, string name)
	{
		this.Init();
		GUIHelper.SetPointTexture(this.Texture, type);
		this.Name.text = name;
	}

	// Token: 0x06002D66 RID: 11622 RVA: 0x0013BE74 File Offset: 0x0013A274
	public void Setvalue(int index, string value, Color color)
	{
		// Indexes past the end of the label array are ignored instead of throwing.
		if (this.Value.Length <= index)
		{
			return;
		}
		this.Value[index].SafeSetActive(true);
		this.Value[index].text = value;
		GUIHelper.UpdateLabelColor(this.Value[index], color);
	}
}
