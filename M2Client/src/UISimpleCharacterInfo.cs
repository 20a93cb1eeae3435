/*
 * Shows a compact summary of one character, either a player class or one of the NPC kinds: pooled
 * slot, name, class and role, level, experience, combat power, NPC count, and buttons for finding
 * the character or toggling its lock. Init stores the player and class data, and UpdateUI rebuilds
 * every part from them, so Init must come before UpdateUI. The lock buttons write the new lock
 * state into the player data and then rebuild the whole view. Awake wires the click handlers and
 * hands the indicator refresh to IndicatorMgr.
 */
using M2Client;
/// <summary>
/// Inherits the pooling hooks from UseUIPool; SetPool and FreePool manage the single pooled slot
/// under SlotRoot.
/// </summary>
public class UISimpleCharacterInfo : UseUIPool
{
	#region Slot
	private UISlot mSlot;
	public UnityEngine.GameObject SlotRoot;

	public UILabel Name;
	public UINpcRank NpcRank;
	public UISprite PcClassDeckIcon; //피씨클래스 전개이펙트

	public UILabel Level;
	public UnityEngine.GameObject ClassRoot;
	public UILabel ClassName;
	public UILabel ClassRole;

	public UISlider Exp;
	public UILabel ExpLabel;

	public UIEventListener AcquireStageListener;
	public UIIndicator AcquireStageIndicator;

	public UIEventListener NpcLockListener;
	public UIEventListener NpcUnLockListener;
	public UICombatPoint CombatPoint;

	public UINpcCount NpcCount;

	/// <summary>
	/// The slot is taken from the pool on first access, so UpdateSlot works even if SetPool was not
	/// called beforehand.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
			{
				SetPool();
			}

			return mSlot;
		}
	}

	public override void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, UISimpleCharacterInfo>(ref mSlot, this, SlotRoot);
	}

	public override void FreePool()
	{
		// Returns the slot to the pool through the ref field; the next Slot access fetches a new
		// one.
		UIMgr.FreePool<UISlot>(ref mSlot);
	}

	#endregion

	private BasePlayer mPlayerData;
	private M2Client.BaseClassData mBaseClassData;

	private void Awake()
	{
		AcquireStageListener.onClick = OnClickAcquireStage;
		NpcLockListener.onClick = OnClickNpcLock;
		NpcUnLockListener.onClick = OnClickNpcUnlock;

		UIFocusInfo.SetFocusInfo(NpcLockListener, UIFocusKind.NPC_LOCK_BUTTON);
		UIFocusInfo.SetFocusInfo(NpcUnLockListener, UIFocusKind.NPC_LOCK_BUTTON);

		// The delegate is assigned rather than added, so IndicatorMgr keeps only the refresh
		// method of the most recently awakened instance.
		IndicatorMgr.Instance.CharSimpleInfo_Refresh_Action = UpdateCharSimpleInfoIndicator;

		AcquireStageIndicator.UpdateIndicatorPos(AcquireStageListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}

	public void Init(BasePlayer playerData, M2Client.BaseClassData baseClassData)
	{
		mPlayerData = playerData;
		mBaseClassData = baseClassData;

		// Registers the character indicator update type every time Init runs.
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	private void ResetUI()
	{
		// Hidden before each rebuild; UpdateClassRole shows ClassRoot again for every handled
		// class kind, and NpcCount is only reshown by GUIHelper for NPC kinds.
		ClassRoot.SetActive(false);

		GameObjectExt.SafeSetActive(NpcCount, false);
	}

	public void UpdateUI()
	{
		ResetUI();

		UpdateSlot();
		UpdateName();
		UpdateClassRole();
		UpdateLevel();
		UpdateExp();
		UpdateCombatPoint();
		UpdateNpcCount();

		UpdateButton();
	}

	/// <summary>
	/// A player class the player does not own is drawn locked. NPC and storage entries show
	/// protection from IsLock. Storage and soul-stone entries hide the slot label. Other kinds keep
	/// all three defaults.
	/// </summary>
	private void UpdateSlot()
	{
		bool isLock = false;
		bool isProtect = false;
		bool isShowLabel = true;
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.PCCLASS:
			{
				//해당 PC클래스를 보유 했는지.
				if (!mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId))
				{
					isLock = true;
				}
				break;
			}
			case BaseClassEnum.NPC:
			{
				isProtect = mBaseClassData.IsLock;
				break;
			}
			case BaseClassEnum.NPCSTORAGE:
			{
				isProtect = mBaseClassData.IsLock;
				isShowLabel = false;
				break;
			}
			case BaseClassEnum.NPCSOULSTONE:
			{
				isShowLabel = false;
				break;
			}
		}

		Slot.SetSize(100, 100);
		Slot.SetClassByClassData(mBaseClassData);
		Slot.SetLock(isLock);
		Slot.SetProtect(isProtect);
		GameObjectExt.SafeSetActive(Slot.Label, isShowLabel);

		string centerText = GUIHelper.GetClassCenterString(mPlayerData, mBaseClassData);
		// The center text is applied only when it is not null, empty or "0".
		if (!StringExt.IsNullOrEmtpyOrZero(centerText))
		{
			Slot.SetCenterText(centerText);
		}
	}

	private void UpdateName()
	{
		string str = string.Empty;
		if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			str = mPlayerData.Name;
		}
		else
		{
			str = GClassHelper.GetNpcClassName(mBaseClassData);
		}

		Name.text = str;
	}

	private void UpdateClassRole()
	{
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.PCCLASS:
			{
			    bool hasPcClass = mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId);
				GameObjectExt.SafeSetActive(NpcRank, false);
				GameObjectExt.SafeSetActive(PcClassDeckIcon, hasPcClass);

				if (hasPcClass)
				{
					DeckData deckData = mPlayerData.DeckData;
                    GUIHelper.SetClassDeckIcon(PcClassDeckIcon, mBaseClassData.DbId, deckData);
				}

				ClassName.text = GClassHelper.GetPcClassName(mBaseClassData.ClassId, hasPcClass);
				GClassHelper.UpdateRole(ClassRole, mBaseClassData.Role);
				ClassRoot.SetActive(true);
			}
			break;

			case BaseClassEnum.NPC:
			case BaseClassEnum.NPCSTORAGE:
			case BaseClassEnum.NPCSOULSTONE:
			{
				GameObjectExt.SafeSetActive(NpcRank, true);
				GameObjectExt.SafeSetActive(PcClassDeckIcon, false);

				M2Client.NpcClassBaseData npcClassBaseData = mBaseClassData as M2Client.NpcClassBaseData;
				NpcRank.SetRankWithoutCircle(npcClassBaseData);

				NPC_Class_Data table = M2TableDB.NPC_Class.GetDataByID(npcClassBaseData.ClassId);

				ClassName.text = M2Util.OutputString(table.STRING, StringType.NORMAL);
				GClassHelper.UpdateRole(ClassRole, mBaseClassData.Role);
				ClassRoot.SetActive(true);
			}
			break;
		}
	}

	private void UpdateLevel()
	{
		int maxLevel = GM2DefineValue.GetMaxClassLevel(mBaseClassData.Grade);
		Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, mBaseClassData.Level, maxLevel);
	}

	private void UpdateExp()
	{
		int maxExp = 0;
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.PCCLASS:
			{
				PC_Class_Level_Up_Data table = M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(mBaseClassData.Level);
				maxExp = table.REQUIRE_EXP;
			}
			break;

			case BaseClassEnum.NPC:
			case BaseClassEnum.NPCSTORAGE:
			case BaseClassEnum.NPCSOULSTONE:
			{
				NPC_Class_Level_Up_Data table = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(mBaseClassData.Level);
				// The required-experience array is indexed by grade minus one, so grade 1 reads
				// index 0.
				maxExp = table.REQUIRE_EXP_G[mBaseClassData.Grade - 1];
			}
			break;
		}

		// The bar is the fraction of experience toward the next level: 150 of 600 gives 0.25.
		Exp.value = ((float)mBaseClassData.Exp) / ((float)maxExp);
		ExpLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_EXP_CUR_MAX, mBaseClassData.Exp, maxExp);
	}

	/// <summary>
	/// Buttons depend on ownership and kind. For another player's data, all are hidden. For the
	/// player's own data, a player class shows the acquire button only while it is unowned. NPC
	/// kinds show it enabled only when IsAcquireStage is true. NPC and storage entries show
	/// whichever lock button matches IsLock, and soul stones show neither.
	/// </summary>
	private void UpdateButton()
	{
		//내 캐릭인지 확인.
		if (mPlayerData.IsMine() == false)
		{
			//획득
			GameObjectExt.SafeSetActive(AcquireStageListener, false);

			//NPC
			NpcLockListener.gameObject.SetActive(false);
			NpcUnLockListener.gameObject.SetActive(false);
		}
		else //Player 본인.
		{
			switch (mBaseClassData.ClassEnum)
			{
				case BaseClassEnum.PCCLASS:
				{
					//획득
					//없는 캐릭은 획득 표시 아닌 캐릭은 미표시
					GameObjectExt.SafeSetActive(AcquireStageListener, !mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId));

					//NPC
					NpcLockListener.gameObject.SetActive(false);
					NpcUnLockListener.gameObject.SetActive(false);
				}
				break;

				case BaseClassEnum.NPC:
				{
					//획득
					AcquireStageListener.gameObject.SetActive(true);
					GUIHelper.UpdateButtonEnable(AcquireStageListener, IsAcquireStage());

					//NPC
					NpcLockListener.gameObject.SetActive(mBaseClassData.IsLock);
					NpcUnLockListener.gameObject.SetActive(!mBaseClassData.IsLock);
				}
				break;

				case BaseClassEnum.NPCSTORAGE:
				case BaseClassEnum.NPCSOULSTONE:
				{
					//획득
					AcquireStageListener.gameObject.SetActive(true);
					GUIHelper.UpdateButtonEnable(AcquireStageListener, IsAcquireStage());

					//NPC
					if (mBaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
					{
						NpcLockListener.gameObject.SetActive(mBaseClassData.IsLock);
						NpcUnLockListener.gameObject.SetActive(!mBaseClassData.IsLock);
					}
					else
					{
						NpcLockListener.gameObject.SetActive(false);
						NpcUnLockListener.gameObject.SetActive(false);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// True for NPC kinds whose class table names a drop stage or a drop description; false for
	/// player classes and for entries where both are null, empty or "0".
	/// </summary>
	private bool IsAcquireStage()
	{
		NPC_Class_Data table = null;
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.NPC:
			case BaseClassEnum.NPCSTORAGE:
			case BaseClassEnum.NPCSOULSTONE:
			{
				table = M2TableDB.NPC_Class.GetDataByID(mBaseClassData.ClassId);
			}
			break;
			default:
			{
				return false;
			}
		}
       
		if (StringExt.IsNullOrEmtpyOrZero(table.DROP_STAGE) && StringExt.IsNullOrEmtpyOrZero(table.DROP_STRING))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// NPC locks are written to the player's NPC data and saved, and storage locks go through the
	/// player's storage update. Other kinds return before any widget changes. On success the
	/// buttons are swapped and the whole view is rebuilt.
	/// </summary>
	private void UpdateNpcLock(bool isLock)
	{
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.NPC:
				{
					M2Client.NpcClassData npcClassData = mPlayerData.GetNpcClassData(mBaseClassData.DbId);
					npcClassData.IsLock = isLock;
					mPlayerData.SaveNpcLocks();
				}
				break;

			case BaseClassEnum.NPCSTORAGE:
				{
					mPlayerData.UpdateNpcStorageClassLock(mBaseClassData.ClassId, isLock);
				}
				break;

			default:
				{
					return;
				}
		}

		NpcLockListener.gameObject.SetActive(isLock);
		NpcUnLockListener.gameObject.SetActive(!isLock);
		UpdateUI();
	}

	private void UpdateCombatPoint()
	{
		CombatPoint.SetCombat(mBaseClassData.GetCombatPower());
	}

	private void UpdateNpcCount()
	{
		if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			return;
		}

		GUIHelper.SetNpcCount(NpcCount, mBaseClassData, mPlayerData);
	}

	#region Click_Event
	/// <summary>
	/// An unowned player class opens its gain page and is added to the check list that
	/// UpdateCharSimpleInfoIndicator reads. NPC kinds jump to their drop stage.
	/// </summary>
	private void OnClickAcquireStage(UnityEngine.GameObject obj)
	{
		switch (mBaseClassData.ClassEnum)
		{
			case BaseClassEnum.PCCLASS:
				{
					if (Player.Instance.HasPcClassByClassId(mBaseClassData.ClassId) == false)
					{
						GUIHelper.ShowGainPcClassPage(mBaseClassData.ClassId);
						IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.AddRemoveCheckList(mBaseClassData.ClassId);
					}
				}
				break;
			case BaseClassEnum.NPC:
			case BaseClassEnum.NPCSTORAGE:
			case BaseClassEnum.NPCSOULSTONE:
				{
					NPC_Class_Data table = M2TableDB.NPC_Class.GetDataByID(mBaseClassData.ClassId);
					GStageHelper.QuickMoveDropStage(table.DROP_STAGE, table.DROP_STRING);
				}
				break;
			default:
				{
					return;
				}
		}
	}

	/// <summary>
	/// The lock button is visible while IsLock is true, so clicking it clears the lock; the unlock
	/// button sets it.
	/// </summary>
	private void OnClickNpcLock(UnityEngine.GameObject obj)
	{
		UpdateNpcLock(false);
	}

	private void OnClickNpcUnlock(UnityEngine.GameObject obj)
	{
		UpdateNpcLock(true);
	}
	#endregion

	/// <summary>
	/// The acquire indicator shows only for a player class whose class id is on IndicatorMgr's
	/// check list; all other kinds keep it hidden.
	/// </summary>
	private void UpdateCharSimpleInfoIndicator()
	{
		UIIndicatorHelper.SafeSetVisible(AcquireStageIndicator, false);

		bool isIndicatorPC = mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS &&
			IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.IsCheckList(mBaseClassData.ClassId) == true;

		UIIndicatorHelper.SafeSetVisible(AcquireStageIndicator, isIndicatorPC);
	}
}
