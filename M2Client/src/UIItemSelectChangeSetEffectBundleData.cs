/*
 * Fills one set effect row from an Item_Set_Data with its icon, formatted set name, effect
 * description and requirement text; null data blanks every field and sets the id to 0.
 */
using UnityEngine;
using M2;

public class UIItemSelectChangeSetEffectBundleData : MonoBehaviour 
{
	public UITexture Icon;
	public UILabel Name;
	public UILabel Desc;
	public UILabel Require;
	public UISprite SelectImg;
	public UIEventListener EventListener;

	public M2Int SetDataTableId;

	/// <summary>
	/// Drops the texture reference whenever the row is disabled.
	/// </summary>
	void OnDisable()
	{
		Icon.mainTexture = null;
	}

	public void Initialze(Item_Set_Data data)
	{
		if( data != null)
		{
			SetDataTableId = data.ID;
			Icon.mainTexture = ResourceMgr.LoadTexture(data.ICON);

			string setName = M2Util.OutputString(data.STRING, StringType.ITEM, true);

			Name.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SET_NAME, setName);
			Desc.text = GItemHelper.GetSetEffectDescString(data, 1);
			Require.text = GItemHelper.GetSetEffectRequireString(data);
		}
		else
		{
			SetDataTableId = 0;
			Icon.mainTexture = null;

			Name.text = string.Empty;
			Desc.text = string.Empty;
			Require.text = string.Empty;
		}
	}	
	
	public void SelectBundle(bool enable)
	{
		SelectImg.SafeSetActive(enable);
	}
}
