/*
 * Runs one class-switch button. It shows the class slot, a cooldown overlay and the HP of the
 * character bound to that class, and asks the level's class-change manager to switch when clicked.
 * Each setup method ends in SetOwner, which stores the ids, finds the owning character and hooks
 * its heal callback. Update picks the overlay state each frame from three checks in order: the
 * owner's death, the remaining cooldown, and whether the player may switch. The cooldown starts
 * only when StartCooltime is called.
 */
using M2Client;
using SytaVia;
using UnityEngine;
using M2;
using PcClassData = M2Client.PcClassData;

public class UIChangeClassButton : UseUIPool
{
    public M2Int		ClassId				{ get; protected set; }
	public M2Int		Grade				{ get; protected set; }
	public M2Int		RebirthCount		{ get; protected set; }

	/// <summary>
	/// Pooled slot, created on first access through Slot and returned to the pool by FreePool.
	/// </summary>
	private UISlot		mSlot;
	public UICooltimer	Cooltimer;
	public GameObject	SlotRoot;
	public UISlider		HPSlider;
	public UILabel		HealLabel;
	public TweenPosition HealTweener;
	/// <summary>
	/// Full cooldown in seconds, used as the denominator of the overlay fill ratio.
	/// </summary>
	private float		mCooltime;

	// 다음 클래스 변경 가능 시간
	private M2Float		mNextAvaliableTime;
	/// <summary>
	/// Character matched to ClassId by SetOwner; while it is null, Update skips the death and HP
	/// checks.
	/// </summary>
	private M2CombatCharacterBase	mOwner;

	// 캐시 슬롯
	public UISlot Slot														{ get { if (mSlot == null) { SetPool(); } return mSlot; } }	
	public override void			SetPool()										{ UIMgr.Instance.SetPool<UISlot, UIChangeClassButton>(ref mSlot, this, SlotRoot); }	
	public override void			FreePool()										{ UIMgr.FreePool<UISlot>(ref mSlot); }
	
	// 초기화
	private void Awake()
	{
		// 폭력 힐량 정보 연출 완료시 callback 호출 함수 등록
		HealTweener.SetOnFinishedAction(OnTweenFinished);
	}

	// 초기화
	void OnEnable()
	{
		// The millisecond config value is cast to int before scaling, so for example 3000 becomes
		// a 3.0 second cooldown.
		mCooltime				= (int)M2SharedConfig.Instance.PcClassSwitchCooltime * 0.001f;	// msec -> sec
		mNextAvaliableTime		= 0.0f;
		mOwner					= null;
		HPSlider.value			= 1.0f;
		HealLabel.gameObject.SetActive(false);
	}

	// 업데이트
	void Update()
	{
		LevelController levelController = LevelController.Instance;
		
		// A dead owner gets a full, opaque overlay whatever cooldown remains.
		if (mOwner != null && mOwner.IsDead)
		{
			Cooltimer.UpdateCooltime(1.0f, 1.0f);
			Cooltimer.SetAlpha(1.0f);
		}
		// 쿨타임중
		else if(mNextAvaliableTime > levelController.ElapasedTime)
		{
			// 쿨타임 연출
			float restCooltime = mNextAvaliableTime - levelController.ElapasedTime;
			// For example, a 3 s cooldown started at clock 7 leaves 1.5 s at clock 8.5, giving a
			// fill ratio of 0.5.
			Cooltimer.UpdateCooltime(restCooltime, restCooltime / mCooltime);
			Cooltimer.SetAlpha(1.0f);
		}
		else if(!M2.Player.Instance.IsAvailableChangeClass())
		{
			// Off cooldown, but the player cannot switch yet, so the overlay stays full and opaque
			// with zero time passed.
			Cooltimer.UpdateCooltime(0.0f, 1.0f);
			Cooltimer.SetAlpha(1.0f);
		}
		// 클래스 변경 가능
		else
		{
			// This is the only branch that makes the overlay transparent.
			Cooltimer.SetAlpha(0.0f);
		}
		
		if (mOwner != null)
		{
			// The float cast keeps the division fractional, so 450 of 600 HP fills the slider to
			// 0.75.
			HPSlider.value = mOwner.Stat.CUR_HP / (float)mOwner.Stat.MAX_HP;
		}
	}

	// 클래스 정보 설정
	public void SetDataByPcClassId(int classId)
	{
		// 클래스 정보 설정
		PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId(classId);
		Slot.SetClassByClassData(pcClassData);
		// Grade and rebirth count come from the player's stored class data, while SwapButton takes
		// them as arguments.
		SetOwner(classId, pcClassData.Grade, pcClassData.GetRebirthCount());
	}			
	
	// 캐릭터 스왑 버튼 설정
	public void SwapButton(int classId, int grade, int level, int rebirthCount)
	{
		Slot.SetClassByPcClassId(classId, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));
		Slot.SetGrade(grade);
		Slot.SetLabelLevel(level);
		Slot.SetBreakLimitCount(rebirthCount);
		SetOwner(classId, grade, rebirthCount);
	}

	// 튜토리얼용 클래스 정보 설정	
	public void SetDataByTutorialData(Tutorial_Character_Data data)
	{
		// 클래스 정보 설정
		Slot.SetClassByPcTutorialData(data, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));
		
		PC_Class_Data classData = M2TableDB.PC_Class.GetDataByCLASS(data.PC_CLASS);
		// The class id is resolved through the PC class table, and tutorial characters are bound
		// with a rebirth count of 0.
		SetOwner((int)classData.ID, (int)data.GRADE, 0);
	}
					
	// 클릭 이벤트
	public void OnClick()
	{
		// 다음 체인지 가능한 시간보다 현재 시간이 크거나 같은 경우
		if (mNextAvaliableTime <= LevelController.Instance.ElapasedTime)
		{
			// Only the cooldown time is checked before the stored ClassId is passed on.
			LevelController.Instance.PcClassChangeManager.ChangeClass(M2.Player.Instance, ClassId);
		}
	}

	// 클래스 변경 쿨타임 시작
	public void StartCooltime()												{ mNextAvaliableTime = LevelController.Instance.ElapasedTime + mCooltime; }
	public void OnTweenFinished()											{ HealLabel.gameObject.SetActive(false); }
	private void SetOwner(int classId, int grade, int rebirthCount)
	{
		ClassId			= classId;
		Grade			= grade;
		RebirthCount	= rebirthCount;
		// ClassId must be assigned before this lookup, because it reads the property rather than
		// the parameter.
		mOwner			= LevelController.Instance.PcClassChangeManager.GetTargetCharacter(M2.Player.Instance, ClassId);
		// Heal effects on the owner now call OnHealFinished, which replays the heal label.
		mOwner.EffectLabelFinishCallback(OnHealFinished);
	}

	// 메시지 처리
	private void OnHealFinished(int amount, EffectLabelType type)
	{
		// Rewinding lets a new heal restart the tween even while the last one is still playing.
		HealTweener.ResetToBeginning();
		HealTweener.PlayForward();
		HealLabel.gameObject.SetActive(true);
		HealLabel.text				= M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_HEAL_VALUE, amount);
	}
}
