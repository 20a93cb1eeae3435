/// <summary>
/// Local player data kept in a static Instance that each constructor call replaces and
/// DestroyInstance clears; the constructor also stores the user and sets the deck from the user
/// data. SettingInitLoadFunc chains loaders onto mInitFunc, which as a multicast delegate calls
/// them in the order added: sort and toggle states, item locks, class preset equipment, hidden
/// looks, item and NPC locks, town battle and whisper times, new-mark and max-level updates,
/// clearing used stage buffs, and last the auto play status.
/// </summary>
public class Player : BasePlayer
{
	public Player(User user, SytaVia.UserCommonData userData, string groupName) : base(userData, groupName)
	{
		Player.mInstance = this;
		this.mUser = user;
		this.mPcData.SetDeckData(userData.DeckId);
	}

	public static Player Instance
	{
		get
		{
			return Player.mInstance;
		}
	}

	public static void DestroyInstance()
	{
		Player.mInstance = null;
	}

	public void SetGroupName(string groupName)
	{
		this.mGroupName = groupName;
	}

	protected override void SettingInitLoadFunc()
	{
		this.mInitFunc += base.LoadSortState;
		this.mInitFunc += base.LoadToggleState;
		this.mInitFunc += base.LoadItemLocks;
		this.mInitFunc += base.LoadPcClassForcePresetUnequipment;
		this.mInitFunc += base.LoadPcClassMainPresetEquipment;
		this.mInitFunc += base.LoadPcClassPresetEquipment;
		this.mInitFunc += base.LoadPcClassHideLookEquipment;
		this.mInitFunc += base.LoadNpcClassHideLookEquipment;
		this.mInitFunc += base.LoadIllustratedInItemSort;
		this.mInitFunc += base.LoadShowEquipItem;
		this.mInitFunc += base.LoadNpcLocks;
		this.mInitFunc += base.LoadNpcStorageLocks;
		this.mInitFunc += base.LoadLastTownBattleRevengeHistoryTime;
		this.mInitFunc += base.LoadLastTownBattleBreakInHistoryTime;
		this.mInitFunc += base.LoadLastWhisperChatTime;
		this.mInitFunc += base.UpdateNewPcClassDicInLoad;
		this.mInitFunc += base.UpdateAllNpcClassAcquireSkillNewMark;
		this.mInitFunc += base.UpdateAllMaxLevelOfGradePcClass;
		this.mInitFunc += base.UpdateAllMaxLevelOfGradeUpNpc;
		this.mInitFunc += base.ClearLastUsedStageBuffDic;
		this.mInitFunc += base.LoadAutoPlayStatus;
	}

	private static Player mInstance;
}
