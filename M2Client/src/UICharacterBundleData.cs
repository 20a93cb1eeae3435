/*
 * Shows one character entry in the server-selection list: VIP level, character level, name, the
 * server's display name and number, and a colored server status. SetData fills the labels from the
 * role info and looks up that character's server. It hides the server fields when no server info
 * is found. ChangeBackground swaps the sprite between selected and unselected variants that share
 * a prefix.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class UICharacterBundleData : MonoBehaviour
{
	public Transform		HeroInfoRoot;
	public UILabel			ServerNumber;
	public UILabel 			GroupName;
	public UILabel			VipLevel;
	public UILabel 			PcLevel;
	public UILabel 			CharacterName;
	public UISprite			Background;
	public UILabel 			Status;
	public UISprite 		StatusBackground;
	public UIEventListener	EventListener;
	/// <summary>
	/// Sprite name prefix; ChangeBackground appends a three-digit suffix.
	/// </summary>
	public string			BackgroundPrefix;
	
	public int				ServerIndex;
	/// <summary>
	/// Position of this entry in the role list, as assigned by the row that shows it.
	/// </summary>
	public int				BundleDataIndex;
	public UserRoleListInfoEx Info;

	// 데이타 설정
	public void		SetData(UserRoleListInfoEx info)
	{
		Info					= info;
		if (GContentLockHelper.GetContentsLockType(ContentsLock.VIP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			// While VIP content is locked, the hero info block moves 65 units left to fill the gap
			// left by the blank VIP label.
			HeroInfoRoot.localPosition = new Vector2(-65f, 0f);
			VipLevel.text			= string.Empty;
		}
		else
		{
			HeroInfoRoot.localPosition = Vector2.zero;
			VipLevel.text			= string.Format("VIP{0}", info.VipLevel);
		}

		// The server index is resolved from the group name, separately from the server info lookup
		// below.
		ServerIndex				= InfoServerHelper.GetServerIndex(Info.GroupName);
		CharacterName.text		= info.Name;
		PcLevel.text			= string.Format("Lv {0}", (int)info.PcLevel);

		ServerListInfoEx serverInfo = InfoServerHelper.GetServerInfo(info.GroupName);
		// Without server info, the group, status and status background are hidden, and
		// ServerNumber keeps its previous text.
		bool active = (serverInfo != null);
		GroupName.SafeSetActive(active);
		Status.SafeSetActive(active);
		StatusBackground.SafeSetActive(active);		
		if (active)
		{
			GroupName.text			= serverInfo.DisplayName;
			SetCondition(serverInfo.Flag, serverInfo.Condition);
			ServerNumber.text 		= serverInfo.ServerId.ToString();
		}
	}
	
	// 배경 색상 변경
	public void		ChangeBackground(bool selected)
	{
		if (selected)
		{
			// Produces the prefix followed by 002 when selected, or 001 otherwise.
			Background.spriteName	= string.Format("{0}{1:D3}", BackgroundPrefix, 2);
		}
		else
		{
			Background.spriteName	= string.Format("{0}{1:D3}", BackgroundPrefix, 1);
		}
	}

	// 서버 상태 설정
	private void			SetCondition(bool maintenance, SytaVia.ServerCondition condition)
	{
		// The maintenance flag takes precedence, so the condition value is ignored while a server
		// is under maintenance.
		if (maintenance)
		{
			// 점검중
			Status.text				= M2Util.OutputString(M2StrID.SERVER_CONDITION_MAINTENANCE, StringType.UI);
			Status.color			= GUIColor.Server_Condition_Maintenance_Label;
			StatusBackground.color	= GUIColor.Server_Condition_Maintenance_BG;
		}
		else
		{
			switch (condition)
			{
				// 원할
				case SytaVia.ServerCondition.BASIC:
					Status.text				= M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
					Status.color			= GUIColor.Server_Condition_Basic_Label;
					StatusBackground.color	= GUIColor.Server_Condition_Basic_BG;
					break;
					
				// 혼잡
				case SytaVia.ServerCondition.Busy:
					Status.text				= M2Util.OutputString(M2StrID.SERVER_CONDITION_BUSY, StringType.UI);
					Status.color			= GUIColor.Server_Condition_Busy_Label;
					StatusBackground.color	= GUIColor.Server_Condition_Busy_BG;
					break;
					
				// 포화
				case SytaVia.ServerCondition.Full:
					Status.text				= M2Util.OutputString(M2StrID.SERVER_CONDITION_FULL, StringType.UI);
					Status.color			= GUIColor.Server_Condition_Full_Label;
					StatusBackground.color	= GUIColor.Server_Condition_Full_BG;
					break;

				// Any other condition falls back to the basic text and colors.
				default:
					Status.text				= M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
					Status.color			= GUIColor.Server_Condition_Basic_Label;
					StatusBackground.color	= GUIColor.Server_Condition_Basic_BG;
					break;
			}
		}
	}
}
