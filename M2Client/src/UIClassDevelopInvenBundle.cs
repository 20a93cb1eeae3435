using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Client;
using M2;

//Npc 인벤토리 컨텐츠 슬롯
public class UIClassDevelopInvenBundle : UIRecyclingUpdater, IUseUIPool
{
	private UISlot[] mSlots;
	public UIClassDevelopInventory ClassDevelopInventory;

	/// <summary>
	/// Builds the pool lazily on first access when the array is empty.
	/// </summary>
	public UISlot[] Slots
	{
		get
		{
			if (mSlots.IsEmpty() == true)
				SetPool();

			return mSlots;
		}
	}

	//풀 셋팅
	public void SetPool()
	{
		// One bundle is a single row holding one slot per item in the line, each 86 units wide.
		int column = Content.ItemCountPerLine; //슬롯의 한 줄 개수
		int CellSize = 86; //Npc 슬롯의 크기
		int Row = 1;
		UIMgr.Instance.SetPools<UISlot, UIClassDevelopInvenBundle>(ref mSlots, this, base.transform, column, SetSlotsPostProcess);
		GUIHelper.SetPositionSlot(CellSize, CellSize, column, Row, mSlots);
	}

	//풀 좌표 셋팅
	private void SetSlotsPostProcess(UISlot slot, int index)
	{
		if (ClassDevelopInventory != null)
		{
			// Clicks are hooked up only when an inventory owner is assigned at pool time; later
			// assignment does not rewire them.
			slot.Listener.onClick = ClassDevelopInventory.OnClickInven;
			slot.Listener.onPress = ClassDevelopInventory.OnPressInven;
		}

		GameObjectExt.SafeGetComponent<UIDragScrollView>(slot);
	}

	//풀 제거
	public void FreePool()
	{
		UIMgr.FreePools<UISlot>(ref mSlots);
	}

	//비 활성화 처리
	void OnDisable()
	{
		// Slots go back to the pool when the row is disabled and are rebuilt on the next Slots
		// access.
		FreePool();
	}

	/// <summary>
	/// 컨텐츠가 존재하는지 알려줍니다.
	/// </summary>
	public override bool IsExistenceContent(int index)
	{
		if (ClassDevelopInventory != null)
		{
			// Valid indices are 0 through NpcList.Count - 1; with no owner, nothing exists.
			if (index >= 0 && index < ClassDevelopInventory.NpcList.Count)
				return true;
			return false;
		}
		return false;
	}

	/// <summary>
	/// 컨텐츠의 번호에 맞게 갱신을 시키는 메서드입니다.
	/// 이 메서드를 구현하는 곳에서 Player 라거나 외부 데이터들을 셋팅해주면 개발이 용이합니다.
	/// </summary>
	public override void UpdateWrapContent(int index)
	{
		//컨텐츠를 무조건 활성화 상태로 바꿈
		gameObject.SetActive(true);
		if (IsExistenceContent(index))
		{
			for (int i = 0; i < Slots.Length; i++)
			{
				//컨텐츠 번호 셋팅
				int selectIndex = index + i;
				if (IsExistenceContent(selectIndex))
				{
					//참조 영역
					Slots[i].gameObject.SetActive(true);
					NpcClassBaseData npcClassData = Player.Instance.GetNpcClassData(ClassDevelopInventory.NpcList[selectIndex].Key, ClassDevelopInventory.NpcList[selectIndex].Value);

					//창고 전용이 아닌 창고 클래스일 경우 포커스 정보 셋팅
					if (npcClassData.StorageOnly == false &&
						npcClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
					{
						// Focus ids are 1-based; -1 removes the summonable focus from this slot.
						UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.CHARACTER_INVENTORY_SUMMONABLE_NPC, selectIndex + 1);
					}
					else
					{
						UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.CHARACTER_INVENTORY_SUMMONABLE_NPC, -1);
					}

					UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.CLASS_ARRANGE_INVENTORY_SLOT, selectIndex + 1);

					//컨텐츠 아이템 셋팅
					Slots[i].SetClassByClassData(npcClassData);
					Slots[i].SetProtect(npcClassData.IsLock); //잠금 아이콘 표시

					//Npc 종류별 셋팅
					M2Int64 npcDbId = 0;
					BaseClassEnum npcClassEnum = BaseClassEnum.NPC;
					// The first non-zero id wins, checked in the order NPC, storage, soul stone,
					// illustration.
					if (Slots[i].NpcDbId != 0)
					{
						npcDbId = Slots[i].NpcDbId;
						npcClassEnum = BaseClassEnum.NPC;
					}
					else if (Slots[i].NpcStorageDbId != 0)
					{
						npcDbId = Slots[i].NpcStorageDbId;
						npcClassEnum = BaseClassEnum.NPCSTORAGE;
					}
					else if (Slots[i].NpcSoulStoneItemTableId != 0)
					{
						npcDbId = Slots[i].NpcSoulStoneItemTableId;
						npcClassEnum = BaseClassEnum.NPCSOULSTONE;
					}
					else if (Slots[i].NpcIllustrateClassId != 0)
					{
						npcDbId = Slots[i].NpcIllustrateClassId;
						npcClassEnum = BaseClassEnum.NPCILLUSTRATE;
					}

					//일러스트 클래스인 경우
					if (npcClassEnum == BaseClassEnum.NPCILLUSTRATE)
						Slots[i].SetSelect(ClassDevelopInventory.SelectNpcList.Contains(npcClassData.ClassEnum, npcClassData.ClassId));
					//소울 스톤인 경우
					else if (npcClassEnum == BaseClassEnum.NPCSOULSTONE)
					{
						NpcSoulStoneData soulStoneData = npcClassData as NpcSoulStoneData;

						if (soulStoneData == null)
							return;

						Slots[i].SetDimmed(ClassDevelopInventory.SelectNpcList.Contains(npcClassData.ClassEnum, soulStoneData.ItemTableData.ID));

						if (Player.Instance.IsNpcSoulStoneSummon((int)soulStoneData.ItemTableData.ID) == true)
						{
							//아이템 갯수
							int SoulStoneCount = soulStoneData.Amount;
							//선택 수량 얻기
							int SelectedSoulStoneCount = ClassDevelopInventory.GetSelectCount(npcDbId, npcClassEnum);
							//대상 아이템
							Item_Data table_Data = M2TableDB.Item.GetDataByID((int)soulStoneData.ItemTableData.ID);
							//테이블 얻기
							Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(table_Data.NAME);
							//소모 개체 수
							M2Int spendCount = cubeData.USE_COUNT;
							//아이템 수량
							int LeftSoulStoneCount = Mathf.Max(0, SoulStoneCount - (SelectedSoulStoneCount * spendCount));

							Slots[i].SetLabelAmount(LeftSoulStoneCount, false);
							Slots[i].SetDimmed(SelectedSoulStoneCount > 0 && LeftSoulStoneCount < (int)spendCount);
						}
					}
					//그외에는 클래스 슬롯
					else
					{
						bool isDimmedAll = false;

						//레벨과 이름 표시
						string classNameAndLevel = GUIHelper.GetNpcClassCenterString(Player.Instance, npcClassData);
						Slots[i].SetCenterText(classNameAndLevel);

						if (npcClassEnum == BaseClassEnum.NPCSTORAGE)
						{
							if (ClassDevelopInventory.NpcStorageClassCountDic.ContainsKey(npcClassData.ClassId))
							{
								Slots[i].SetLabelAmount(ClassDevelopInventory.NpcStorageClassCountDic[npcClassData.ClassId].Count, true);

								//marge Npc창고의 씬에서 이미 선택된 클래스 이미지 처리
								List<long> dbIdList = Player.Instance.GetNpcStorageClassDbIdList(npcClassData.ClassId);
								if (dbIdList.Count > 0)
								{
									//동일 종類의 리스트 갯수와 이미 셀렉트 된 리스트 갯수가 동일한지 체크
									int selectCount = 0;
									for (int j = 0; j < dbIdList.Count; j++)
									{
										if (ClassDevelopInventory.SelectNpcList.Contains(npcClassData.ClassEnum, dbIdList[j]) == true)
											selectCount++;
									}
									// A storage class is dimmed only when every stored copy of
									// that class is selected.
									if (selectCount == dbIdList.Count)
										isDimmedAll = true;
								}
							}
						}
						else
							isDimmedAll = ClassDevelopInventory.SelectNpcList.Contains(npcClassData.ClassEnum, npcClassData.DbId);

						Slots[i].SetDimmed(isDimmedAll);
					}
				}
				//대상 없음
				else
				{
					UIFocusInfo.RemoveAllFocusInfo(Slots[i].Listener);

					//슬롯 이미지 처리
					if (ClassDevelopInventory.ActiveNoneSlot == true)
					{
						Slots[i].gameObject.SetActive(true);
						// Key 0 marks an empty slot, which UpdateUI also treats as "no feed".
						Slots[i].Key = 0;
						Slots[i].ResetSlot();
					}
					else
						Slots[i].gameObject.SetActive(false);
				}
			}
		}
		//대상 없음
		else
		{
			//슬롯 이미지 처리
			if (ClassDevelopInventory.ActiveNoneSlot == true)
			{
				//슬롯 이미지 처리
				gameObject.SetActive(true);
				for (int i = 0; i < Slots.Length; i++)
				{
					Slots[i].Key = 0;
					Slots[i].ResetSlot();
				}
			}
			else
				gameObject.SetActive(false);
		}
	}
}
