using System;
using System.Collections.Generic;
using M2Client;
using UnityEngine;
using M2;

/// <summary>
/// Guide button for one power-up type; it lights an indicator when a hero in the battle party can
/// use it.
/// </summary>
public class UICharPowerUpGuideButton : MonoBehaviour
{
	public UILabel				Title;
	public GameObject			Indicator;
	public UIEventListener		ButtonListener;


	private PageCharPowerUpGuide.PowerUpGuideData mData;

	// 핸들러 등록
	private void Awake()
	{
		// 각종 버튼 핸들러 등록
		ButtonListener.onClick							= OnClickGuideButton;
	}	

	/******************************************************************
	 *  표시 정보 설정
	 *  - 각종 버튼과 텍스트 정보
	******************************************************************/	
	public void SetType(PageCharPowerUpGuide.PowerUpGuideData data)
	{
		mData = data;

		UpdateLabel();

		// 버튼 상태 갱신
		GUIHelper.UpdateButtonEnable(ButtonListener, mData.IsEnable());
	}

	// 라벨 갱신
	private void UpdateLabel()
	{
		switch (mData.GetGuideType())
		{
			// 데바던전 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.DEVA_LEVELUP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_DEVA_LEVELUP, StringType.UI);
				break;
			// 아이템 자동 장착
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_EQUIP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_ITEM_EQUIP, StringType.UI);
				break;
			// Npc 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.NPC_LEVELUP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_NPC_LEVELUP, StringType.UI);
				break;
			// 장비 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_LEVELUP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_ITEM_LEVELUP, StringType.UI);
				break;
			// 아이템 등급업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_GRADEUP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_ITEM_GRADEUP, StringType.UI);
				break;
			// 아이템 택트함 합성
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_COMPOSE:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_ITEM_COMPOSE, StringType.UI);
				break;
			// 데바 스킬 강화
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.DEVA_SKILL_UP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_DEVA_SKILL_UP, StringType.UI);
				break;
			// Npc 스킬 강화			
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.NPC_SKILL_UP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_NPC_SKILL_UP, StringType.UI);
				break;
			// 아이템 구매
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.SHOP:
				Title.text = M2Util.OutputString(M2StrID.CHAR_POWERUP_GUIDE_SHOP, StringType.UI);
				break;			
		}
	}

	// 각종 갱신 정보 표시
	public void UpdateIndicator()
	{
		// 이벤트가 없다면 이펙트도 사라짐
		if (mData.IsEnable() == false)
		{
			Indicator.SafeSetActive(false);
			return;
		}

		// 체크 초기화
		bool		checkNoti = false;
		
		// 부대 캐릭터 체크
		List<int>	pcClassIdList = GBattleZoneHelper.BattleEnterPcClassIdList;
		// npc 클래스
		List<Int64>	npcClassIdList = GBattleZoneHelper.BattleEnterNpcIdList;

		switch (mData.GetGuideType())
		{
			// 데바던전 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.DEVA_LEVELUP:	break;
			
			// 아이템 자동 장착
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_EQUIP:
				// 캐릭터 장비 착용
				for (int i = 0; i < pcClassIdList.Count; i++)
				{
					// 클래스 아이디가 0인 경우 스김
					if (pcClassIdList[i] == 0)
						continue;

					// Each result overwrites the flag, so the loop must stop on the first true to
					// keep it.
					checkNoti = Player.Instance.HasEnableClassAutoEquipsByClassId(pcClassIdList[i], BaseClassEnum.PCCLASS);
					if (checkNoti)
						break;
				}
				if (checkNoti == false)
				{
					// NPCs are checked only when no PC already turned the indicator on.
					for (int i = 0; i < npcClassIdList.Count; i++)
					{
						// 클래스 아이디가 0인 경우 스김
						if (npcClassIdList[i] == 0)
							continue;

						checkNoti = Player.Instance.HasEnableNpcAutoEquips(npcClassIdList[i]);
						if (checkNoti)
							break;
					}
				}
				break;

			// Npc 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.NPC_LEVELUP:	break;
			
			// 장비 레벨업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_LEVELUP:	break;
			
			// 아이템 등급업
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_GRADEUP:
				// 캐릭터 장비 착용
				for (int i = 0; i < pcClassIdList.Count; i++)
				{
					// 클래스 아이디가 0인 경우 스김
					if (pcClassIdList[i] == 0)
						continue;

					M2Int64[]	equipPosList = Player.Instance.GetPcClassEquipDbIds(pcClassIdList[i]);
					for (int j = 0; j < equipPosList.Length; j++)
					{
						// Empty equipment positions hold zero and are skipped.
						if (equipPosList[j] == 0)
							continue;

						checkNoti = Player.Instance.IsEquipItemGradeUpEnable(equipPosList[j]);
						if (checkNoti)
							break;					
					}

					if (checkNoti)
						break;
				}
				// 이펙트 표시가 실패한 경우
				if (checkNoti == false)
				{
					// npc 클래스
					for (int i = 0; i < npcClassIdList.Count; i++)
					{
						// 클래스 아이디가 0인 경우 스김
						if (npcClassIdList[i] == 0)
							continue;

						M2Int64 []	equipPosList = Player.Instance.GetNpcEquipDbIds(npcClassIdList[i]);
						for (int j = 0; j < equipPosList.Length; j++)
						{
							if (equipPosList[j] == 0)
								continue;

							checkNoti = Player.Instance.IsEquipItemGradeUpEnable(equipPosList[j]);
							if (checkNoti)
								break;
						}

						if (checkNoti)
							break;
					}
				}
				break;
			
			// 아이템 택트함 합성
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.ITEM_COMPOSE:
				// 캐릭터 장비 착용
				for (int i = 0; i < pcClassIdList.Count; i++)
				{
					if (pcClassIdList[i] == 0)
						continue;

					M2Int64[]	equipPosList = Player.Instance.GetPcClassEquipDbIds(pcClassIdList[i]);
					for (int j = 0; j < equipPosList.Length; j++)
					{
						if (equipPosList[j] == 0)
							continue;

						// Composition uses the same grade-up check as the grade-up guide.
						checkNoti = Player.Instance.IsEquipItemGradeUpEnable(equipPosList[j]);
						if (checkNoti)
							break;
					}

					if (checkNoti)
						break;
				}
				// 이펙트 표시가 실패한 경우
				if (checkNoti == false)
				{
					// npc 클래스
					for (int i = 0; i < npcClassIdList.Count; i++)
					{
						if (npcClassIdList[i] == 0)
							continue;

						M2Int64 []	equipPosList = Player.Instance.GetNpcEquipDbIds(npcClassIdList[i]);
						for (int j = 0; j < equipPosList.Length; j++)
						{
							if (equipPosList[j] == 0)
								continue;

							checkNoti = Player.Instance.IsEquipItemGradeUpEnable(equipPosList[j]);
							if (checkNoti)
								break;
						}

						if (checkNoti)
							break;
					}
				}
				break;

			// 데바 스킬 강화
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.DEVA_SKILL_UP:
				// 캐릭터 장비 착용
				for (int i = 0; i < pcClassIdList.Count; i++)
				{
					// 클래스 아이디가 0인 경우 스김
					if (pcClassIdList[i] == 0)
						continue;

					checkNoti = IndicatorMgr.Instance.IsSkillAcquirePc(pcClassIdList[i]);
					if (checkNoti)
						break;
				}
				break;

			// Npc 스킬 강화			
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.NPC_SKILL_UP:
				// npc 클래스
				for (int i = 0; i < npcClassIdList.Count; i++)
				{
					// 클래스 아이디가 0인 경우 스김
					if (npcClassIdList[i] == 0)
						continue;

					checkNoti = IndicatorMgr.Instance.IsSkillAcquireNpc(npcClassIdList[i]);
					if (checkNoti)
						break;
				}
				break;

			// 아이템 구매
			case PageCharPowerUpGuide.CHAR_POWER_UP_TYPE.SHOP:			break;
		}

		// 이펙트 표시		
		Indicator.SafeSetActive(checkNoti);
	}

	// 가이드 버튼 클릭
	private void OnClickGuideButton(GameObject obj)
	{
		// Clicks before SetType has given data are ignored.
		if (mData == null)
		{
			return;
		}
		mData.ConfirmPowerUpGuide();
	}
}
