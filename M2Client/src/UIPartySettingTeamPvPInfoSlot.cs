/*
 * Shows one member of a team PvP party room: the member's name, guild, total combat power, ready
 * or waiting state and up to OpenSlotCount character slots. Callers feed it through SetMemberData,
 * which decides whether the kick button shows and hands off to SetTeamPvPData; SetReady updates
 * the status labels afterwards. When the slot belongs to the local player, InfoSelectList holds
 * the chosen class DbIds and is edited through PushSelectCharListId and RemoveSelectCharListId.
 * For other members the slot only mirrors the TinyPartyPcClassInfo list it was given.
 * RefreshCharListSlot redraws the slots from that shared state and is re-run after each change.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PcClassData = M2Client.PcClassData;

public class UIPartySettingTeamPvPInfoSlot : UIPartySettingCharListSlot
{
	public UILabel PartyMasterLabel;

	public UILabel PartyMemberLabel;

	public UILabel PartyUserName;

	public UILabel PartyUserGuild;

	public UILabel PartyWait;

	public UILabel PartyReady;

	public UIEventListener KickListener;

	public UILabel AllCombatCount;

	/// <summary>
	/// Database id of the room master; it is compared with the local player's id to decide on the
	/// kick button, and with TeamPcId to hide the ready labels on the master's own slot.
	/// </summary>
	public long mMasterID;

	public GameObject InfoRoot;

	public GameObject EmptyRoot;

	/// <summary>
	/// True when this slot shows the local player; it switches editing, slot drawing and combat
	/// power between live player data and the received class info list.
	/// </summary>
	private bool mMineTeam;

	/// <summary>
	/// Id of the member shown here, 0 when the slot is empty; the difficulty slot counts non-zero
	/// values as filled members.
	/// </summary>
	[NonSerialized]
	public long TeamPcId;

	private bool TeamPvPReady;

	/// <summary>
	/// Set only through the guild war deck path; while true, the local player's slots ignore
	/// clicks.
	/// </summary>
	private bool PartyFixed;

	/// <summary>
	/// Class info received for this member, or built from the saved realtime-match party for the
	/// local player; entry i feeds slot i.
	/// </summary>
	private List<TinyPartyPcClassInfo> mTinyPcclassInfoList = new List<TinyPartyPcClassInfo>();

	public override void ResetData()
	{
		this.mMineTeam = false;
		this.TeamPvPReady = false;
		this.TeamPcId = 0u;
		this.mTinyPcclassInfoList.Clear();
		base.ResetData();
	}

	/// <summary>
	/// Returns the slot to its empty look and clears member state; stopping the kick listener's
	/// coroutines cancels a pending Co_KickDimmed, so the button can be re-enabled at once.
	/// </summary>
	public void ResetUI()
	{
		GameObjectExt.SafeSetActive(this.PartyMasterLabel.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyMemberLabel.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyWait.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyReady.gameObject, false);
		this.TeamPvPReady = false;
		this.mTinyPcclassInfoList.Clear();
		this.TeamPcId = 0u;
		GameObjectExt.SafeSetActive(this.InfoRoot, false);
		GameObjectExt.SafeSetActive(this.EmptyRoot, true);
		this.mMineTeam = false;
		this.PartyUserName.text = string.Empty;
		this.PartyUserGuild.text = string.Empty;
		this.AllCombatCount.text = string.Empty;
		base.SetSlotEnable();
		this.RefreshCharListSlot();
		this.KickListener.StopAllCoroutines();
		GUIHelper.UpdateButtonEnable(this.KickListener, true, true);
	}

	/// <summary>
	/// Fills the slot with the local player's name and guild without touching the selected classes,
	/// and always hides the kick button.
	/// </summary>
	public void SetAsyncTeamSlot()
	{
		GameObjectExt.SafeSetActive(this.PartyMasterLabel.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyMemberLabel.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyWait.gameObject, false);
		GameObjectExt.SafeSetActive(this.PartyReady.gameObject, false);
		this.TeamPvPReady = false;
		this.mMineTeam = true;
		this.PartyUserName.text = string.Empty;
		this.PartyUserGuild.text = string.Empty;
		this.AllCombatCount.text = string.Empty;
		GameObjectExt.SafeSetActive(this.InfoRoot, true);
		GameObjectExt.SafeSetActive(this.EmptyRoot, false);
		this.TeamPcId = Player.Instance.PcDbId;
		this.PartyUserName.text = Player.Instance.Name;
		if (!Player.Instance.GuildName.IsNullOrEmtpyOrZero())
		{
			this.PartyUserGuild.text = M2Util.OutputStringFormat(M2StrID.REALTIME_MATCHING_GUILD_NAME, new object[]
			{
				Player.Instance.GuildName
			});
		}
		else
		{
			this.PartyUserGuild.text = string.Empty;
		}
		GameObjectExt.SafeSetActive(this.KickListener.gameObject, false);
	}

	public override void Initalize(int stageId, StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<long, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = (ClassAttribute)(-1))
	{
		base.SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);
		this.ResetUI();
		// Opens one slot per sub job plus one, so PARTY_SUB_JOB_NUM of 2 opens 3 slots; slot
		// enabling is run again below once this count is known.
		base.OpenSlotCount = (int)this.mStageData.PARTY_SUB_JOB_NUM + 1;
		base.SetSlotEnable();
		this.RefreshCharListSlot();
		this.KickListener.onClick = new UIEventListener.VoidDelegate(this.OnClickKick);
	}

	/// <summary>
	/// Does nothing while offline; otherwise it asks the server to kick TeamPcId and greys out the
	/// button for two seconds, so quick repeat taps don't send repeat requests.
	/// </summary>
	private void OnClickKick(GameObject obj)
	{
		if (!GNetworkHelper.IsConnectedGameServer())
		{
			return;
		}
		CGRealtimeMatchPartyKickUserReqPacket cGRealtimeMatchPartyKickUserReqPacket = new CGRealtimeMatchPartyKickUserReqPacket();
		cGRealtimeMatchPartyKickUserReqPacket.KickPcId = this.TeamPcId;
		GGameServer.Instance.Send(cGRealtimeMatchPartyKickUserReqPacket, null, null, null, -1, true);
		MonoBehaviorExt.SafeCoroutine(this.KickListener, this.Co_KickDimmed());
	}

	private IEnumerator Co_KickDimmed()
	{
		GUIHelper.UpdateButtonEnable(this.KickListener, false, true);
		// This is a real-time wait, so the dim lasts two seconds even when the game time scale is
		// changed or paused.
		yield return new WaitForSecondsRealtime(2f);
		GUIHelper.UpdateButtonEnable(this.KickListener, true, true);
	}

	public bool IsReady()
	{
		return this.TeamPvPReady;
	}

	/// <summary>
	/// Rebuilds InfoSelectList with one empty 0 entry per open slot, capped by Slots.Length; with 4
	/// slots and OpenSlotCount 3 the list becomes [0, 0, 0].
	/// </summary>
	public override void SetSlotEnable()
	{
		base.InfoSelectList.Clear();
		for (int i = 0; i < this.Slots.Length; i++)
		{
			if (i + 1 <= base.OpenSlotCount)
			{
				base.InfoSelectList.Add(0u);
			}
		}
	}

	private void SetTeamPvPData(long teamPcId, string name = "", string guildName = "", List<TinyPartyPcClassInfo> tinyPcClassInfoList = null)
	{
		// A zero id means there is no member, so the slot falls back to its empty state.
		if (teamPcId == 0u)
		{
			this.ResetUI();
			return;
		}
		GameObjectExt.SafeSetActive(this.InfoRoot, true);
		GameObjectExt.SafeSetActive(this.EmptyRoot, false);
		this.TeamPcId = teamPcId;
		this.mMineTeam = (teamPcId == Player.Instance.PcDbId);
		// Takes a copy, so later changes to the caller's list do not alter what this slot shows.
		this.mTinyPcclassInfoList = (tinyPcClassInfoList != null) ? new List<TinyPartyPcClassInfo>(tinyPcClassInfoList) : null;
		if (this.mTinyPcclassInfoList == null)
		{
			this.mTinyPcclassInfoList = new List<TinyPartyPcClassInfo>();
		}
		// For the local player with no class list supplied, the list is rebuilt from the saved
		// realtime-match party, skipping any saved class the player no longer owns.
		if (this.mMineTeam && this.mTinyPcclassInfoList.Count == 0)
		{
			PartySettingSaveData partySettingSaveData = Player.Instance.LoadPartySetting(Player.Instance.GetSavePartyType(StageType.REALTIME_MATCH));
			for (int i = 0; i < partySettingSaveData.PcClassList.Count; i++)
			{
				int num = partySettingSaveData.PcClassList[i];
				if (Player.Instance.HasPcClassByClassId(num))
				{
					PcClassData pcClassDataByClassId = Player.Instance.GetPcClassDataByClassId(num);
					TinyPartyPcClassInfo tinyPartyPcClassInfo = new TinyPartyPcClassInfo();
					tinyPartyPcClassInfo.ClassDbId = (long)((ulong)(long)Player.Instance.ConvertPcClassIdToClassDbId(num));
					tinyPartyPcClassInfo.CombatPower = pcClassDataByClassId.GetCombatPower(this.StageType);
					tinyPartyPcClassInfo.Grade = (byte)pcClassDataByClassId.Grade;
					tinyPartyPcClassInfo.Level = (byte)((ushort)(short)pcClassDataByClassId.Level);
					tinyPartyPcClassInfo.TableId = num;
					this.mTinyPcclassInfoList.Add(tinyPartyPcClassInfo);
				}
			}
		}
		if (this.mMineTeam)
		{
			// Selects the first slot for editing; the OnClickSlot override drops this while the
			// member is ready or the party is fixed.
			this.OnClickSlot(this.Slots[0].gameObject);
		}
		// Copies class ids into the open slots in order and pads with 0. With 3 open slots and 2
		// classes the list becomes [id0, id1, 0]; classes beyond the open slots are not placed.
		for (int j = 0; j < base.InfoSelectList.Count; j++)
		{
			if (this.mTinyPcclassInfoList.Count <= j)
			{
				base.InfoSelectList[j] = 0u;
			}
			else
			{
				base.InfoSelectList[j] = this.mTinyPcclassInfoList[j].ClassDbId;
			}
		}
		// This total uses the CombatPower carried in the info list, not the player's live data
		// that RefreshTeamCombatPower reads.
		int num2 = 0;
		for (int k = 0; k < this.mTinyPcclassInfoList.Count; k++)
		{
			num2 += this.mTinyPcclassInfoList[k].CombatPower;
		}
		this.AllCombatCount.text = GUIHelper.GetLabelByNumberFormat((long)num2, false);
		this.PartyUserName.text = name;
		if (!guildName.IsNullOrEmtpyOrZero())
		{
			this.PartyUserGuild.text = M2Util.OutputStringFormat(M2StrID.REALTIME_MATCHING_GUILD_NAME, new object[]
			{
				guildName
			});
		}
		else
		{
			this.PartyUserGuild.text = string.Empty;
		}
		this.RefreshCharListSlot();
	}

	/// <summary>
	/// Entry point for party-room data: with no room data the slot is cleared through a zero team
	/// id, otherwise the room's member id, name, guild and class list are passed on.
	/// </summary>
	public void SetMemberData(long masterID, bool master = false, PartyRoomData roomData = null)
	{
		this.mMasterID = masterID;
		if (roomData != null)
		{
			this.SetMemberData(this.mMasterID, master, roomData.TinyPartyPcDataInfo.Id, roomData.TinyPartyPcDataInfo.Name, roomData.TinyPartyPcDataInfo.GuildName, roomData.TinyPartyPcClassInfoList, false);
		}
		else
		{
			this.SetMemberData(this.mMasterID, master, 0u, string.Empty, string.Empty, null, false);
		}
	}

	/// <summary>
	/// Shows the kick button only on a non-master slot when the local player is the room master;
	/// for example, masterID equal to the player's own id with master false makes it visible.
	/// </summary>
	private void SetMemberData(long masterID, bool master = false, long teamPcId = 0u, string name = "", string guildName = "", List<TinyPartyPcClassInfo> tinyPcClassInfoList = null, bool partyFixed = false)
	{
		this.mMasterID = masterID;
		bool flag = teamPcId == Player.Instance.PcDbId;
		this.PartyFixed = partyFixed;
		this.SetRoomMaster(master);
		if (master)
		{
			GameObjectExt.SafeSetActive(this.KickListener.gameObject, false);
		}
		else if (this.mMasterID == Player.Instance.PcDbId)
		{
			GameObjectExt.SafeSetActive(this.KickListener.gameObject, true);
		}
		else
		{
			GameObjectExt.SafeSetActive(this.KickListener.gameObject, false);
		}
		if (teamPcId != 0u)
		{
			// When the member is the local player, the player's own name and guild are used
			// instead of the values passed in.
			if (flag)
			{
				this.SetTeamPvPData(Player.Instance.PcDbId, User.Instance.Player.Name, Player.Instance.GuildName, tinyPcClassInfoList);
			}
			else
			{
				this.SetTeamPvPData(teamPcId, name, guildName, tinyPcClassInfoList);
			}
		}
		else
		{
			this.SetTeamPvPData(0u, string.Empty, string.Empty, null);
		}
	}

	/// <summary>
	/// Guild war deck path: the master id is 0 and the local player's guild name is shown; a null
	/// deck clears the slot.
	/// </summary>
	public void SetMemberData(GuildWarDeck deck, bool partyFixed)
	{
		if (deck != null)
		{
			this.SetMemberData(0L, false, deck.PcInfo.Id, deck.PcInfo.Name, Player.Instance.GuildName, deck.PcList, partyFixed);
		}
		else
		{
			this.SetMemberData(0L, false, 0u, string.Empty, string.Empty, null, false);
		}
	}

	public void SetReady(bool bReady)
	{
		this.TeamPvPReady = bReady;
		// The master's own slot shows neither ready nor waiting; every other member shows exactly
		// one of the two.
		if (this.mMasterID == this.TeamPcId)
		{
			this.PartyReady.gameObject.SetActive(false);
			this.PartyWait.gameObject.SetActive(false);
		}
		else
		{
			this.PartyReady.gameObject.SetActive(this.TeamPvPReady);
			this.PartyWait.gameObject.SetActive(!this.TeamPvPReady);
		}
	}

	public void SetRoomMaster(bool bMaster)
	{
		GameObjectExt.SafeSetActive(this.PartyMasterLabel.gameObject, bMaster);
		GameObjectExt.SafeSetActive(this.PartyMemberLabel.gameObject, !bMaster);
	}

	/// <summary>
	/// Puts the class key into the selected slot of the local player's team. A key already chosen,
	/// or a selected index past the list, goes to RemoveSelectCharListId instead, so picking the
	/// same class twice clears it. Other members' slots, and invalid or missing slots, return the
	/// list unchanged.
	/// </summary>
	public override List<long> PushSelectCharListId(long key)
	{
		if (!this.mMineTeam)
		{
			return base.GetInfoSelectList();
		}
		if (base.SelectSlotIndex <= -1)
		{
			return base.GetInfoSelectList();
		}
		if (this.Slots.Length <= base.SelectSlotIndex)
		{
			return base.GetInfoSelectList();
		}
		UISlot uISlot = this.Slots[base.SelectSlotIndex];
		if (uISlot == null)
		{
			return base.GetInfoSelectList();
		}
		if (!base.InfoSelectList.Contains(key) && base.InfoSelectList.Count > base.SelectSlotIndex)
		{
			if (Player.Instance.HasPcClassByDbId(key))
			{
				base.InfoSelectList[base.SelectSlotIndex] = key;
				// Moves the selection to the first empty slot so the next pick fills it.
				this.SetNextSelectInfoCharSlot();
				// Outside a visit, a system message warns when the picked class has no equipped
				// weapon; the pick still stands.
				if (!User.Instance.IsVisit && !Player.Instance.IsPcEquippedWeaponByDbId(key))
				{
					SystemMessageData data = new SystemMessageData(M2Util.OutputString(M2StrID.POPUP_BOX_PAPER_YELLOW_TEXT, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
					NotifyMgr.Instance.AddNotifyData(data);
				}
			}
		}
		else
		{
			return this.RemoveSelectCharListId(key);
		}
		this.RefreshTeamCombatPower();
		this.RefreshCharListSlot();
		return base.GetInfoSelectList();
	}

	/// <summary>
	/// Clears the first slot holding the key and selects that slot, so the next pick refills the
	/// gap; a key that is not present only triggers a refresh.
	/// </summary>
	public override List<long> RemoveSelectCharListId(long key)
	{
		if (!this.mMineTeam)
		{
			return base.GetInfoSelectList();
		}
		if (base.InfoSelectList.Contains(key))
		{
			int num = base.InfoSelectList.IndexOf(key);
			if (this.Slots.Length <= num)
			{
				return base.InfoSelectList;
			}
			UISlot uISlot = this.Slots[num];
			if (uISlot == null)
			{
				return base.InfoSelectList;
			}
			base.SelectSlotIndex = num;
			base.InfoSelectList[num] = 0u;
		}
		this.RefreshTeamCombatPower();
		this.RefreshCharListSlot();
		return base.GetInfoSelectList();
	}

	public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
	}

	public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		this.RefreshCharListSlot();
	}

	/// <summary>
	/// Hides slots past InfoSelectList and draws the rest in one of three ways: from received class
	/// info for another member, from live class data for the local player's owned classes, or as an
	/// empty slot with a localized placeholder.
	/// </summary>
	public override void RefreshCharListSlot()
	{
		for (int i = 0; i < this.Slots.Length; i++)
		{
			if (base.InfoSelectList.Count <= i)
			{
				GameObjectExt.SafeSetActive(this.Slots[i].gameObject, false);
				this.Slots[i].ResetSlot();
			}
			else
			{
				GameObjectExt.SafeSetActive(this.Slots[i].gameObject, true);
				if (!this.mMineTeam && this.mTinyPcclassInfoList.Count > i)
				{
					this.Slots[i].SetClassByTinyPcClassInfo(this.mTinyPcclassInfoList[i]);
					this.Slots[i].Listener.onClick = new UIEventListener.VoidDelegate(this.OnClickSlot);
					this.Slots[i].Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressSlot);
					this.Slots[i].Key = this.mTinyPcclassInfoList[i].ClassDbId;
				}
				else if (this.mMineTeam && Player.Instance.HasPcClassByDbId(base.InfoSelectList[i]))
				{
					PcClassData pcClassDataByDbId = Player.Instance.GetPcClassDataByDbId(base.InfoSelectList[i]);
					this.Slots[i].SetClassByClassData(pcClassDataByDbId);
					this.Slots[i].Listener.onClick = new UIEventListener.VoidDelegate(this.OnClickSlot);
					this.Slots[i].Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressSlot);
					this.Slots[i].Key = base.InfoSelectList[i];
				}
				else
				{
					this.Slots[i].ResetSlot();
					this.Slots[i].Listener.onClick = new UIEventListener.VoidDelegate(this.OnClickSlot);
					this.Slots[i].Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressSlot);
					// Each position has its own placeholder text key, such as
					// CODE_CHARACTER_FORMATION_0 for the first slot.
					string text = string.Format("CODE_CHARACTER_FORMATION_{0}", i);
					this.Slots[i].SetCenterText(M2Util.OutputString(text, StringType.UI, true));
					this.Slots[i].Key = 0u;
				}
			}
		}
		base.RefreshSelectSlot();
	}

	/// <summary>
	/// Entries of 0 or less count as empty; if no entry is empty, SelectSlotIndex stays where it
	/// was.
	/// </summary>
	public void SetNextSelectInfoCharSlot()
	{
		for (int i = 0; i < base.InfoSelectList.Count; i++)
		{
			if (base.InfoSelectList[i] <= 0u)
			{
				base.SelectSlotIndex = i;
				break;
			}
		}
	}

	/// <summary>
	/// For the local player this sums the live combat power of owned selected classes; for anyone
	/// else it sums the received CombatPower values. The difficulty slot adds the result into its
	/// team total.
	/// </summary>
	public override int GetCombatPower()
	{
		int num = 0;
		if (this.mMineTeam)
		{
			for (int i = 0; i < base.InfoSelectList.Count; i++)
			{
				if (Player.Instance.HasPcClassByDbId(base.InfoSelectList[i]))
				{
					PcClassData pcClassDataByDbId = Player.Instance.GetPcClassDataByDbId(base.InfoSelectList[i]);
					num += pcClassDataByDbId.GetCombatPower(this.StageType);
				}
			}
		}
		else
		{
			for (int j = 0; j < this.mTinyPcclassInfoList.Count; j++)
			{
				num += this.mTinyPcclassInfoList[j].CombatPower;
			}
		}
		return num;
	}

	/// <summary>
	/// Recomputes the label from the player's live class data for each selected id, so ids the
	/// player does not own add nothing.
	/// </summary>
	public void RefreshTeamCombatPower()
	{
		int num = 0;
		for (int i = 0; i < base.InfoSelectList.Count; i++)
		{
			if (Player.Instance.HasPcClassByDbId(base.InfoSelectList[i]))
			{
				PcClassData pcClassDataByDbId = Player.Instance.GetPcClassDataByDbId(base.InfoSelectList[i]);
				num += pcClassDataByDbId.GetCombatPower(this.StageType);
			}
		}
		this.AllCombatCount.text = GUIHelper.GetLabelByNumberFormat((long)num, false);
	}

	/// <summary>
	/// Other members' slots never react to clicks, and the local player's slots are locked while
	/// ready or fixed.
	/// </summary>
	protected override void OnClickSlot(GameObject obj)
	{
		if (this.mMineTeam && (this.TeamPvPReady || this.PartyFixed))
		{
			return;
		}
		if (!this.mMineTeam)
		{
			return;
		}
		base.OnClickSlot(obj);
	}

	/// <summary>
	/// The candidate list for automatic setup is the DbId of every PC class the player owns, in
	/// dictionary order.
	/// </summary>
	protected override List<long> GetAutoSetList()
	{
		List<long> list = new List<long>();
		for (int i = 0; i < Player.Instance.PcClassDic.List.Count; i++)
		{
			list.Add((long)((ulong)(long)Player.Instance.PcClassDic.List[i].DbId));
		}
		return list;
	}

	/// <summary>
	/// Only the local player's slot recomputes its label, since other members' totals come from
	/// received data.
	/// </summary>
	public void RefreshInfoSlot()
	{
		if (this.TeamPcId == Player.Instance.PcDbId)
		{
			this.RefreshTeamCombatPower();
		}
	}

	/// <summary>
	/// Class selection stays open until the member is marked ready.
	/// </summary>
	public override bool IsSelectCharList()
	{
		return !this.IsReady();
	}

	/// <summary>
	/// Returns the non-zero class ids in slot order, so [5, 0, 9] gives [5, 9]; an inactive slot
	/// returns an empty list.
	/// </summary>
	public override List<long> GetSaveSlotList()
	{
		List<long> list = new List<long>();
		if (!base.gameObject.activeSelf)
		{
			return list;
		}
		for (int i = 0; i < base.InfoSelectList.Count; i++)
		{
			if (base.InfoSelectList[i] > 0u)
			{
				list.Add(base.InfoSelectList[i]);
			}
		}
		return list;
	}
}
