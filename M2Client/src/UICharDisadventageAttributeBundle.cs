/*
 * Fills a recycled list row with the slot for one entry of a combined list, where the page view's
 * PC classes come first and its NPC classes follow. The row index is mapped onto whichever list it
 * falls in. The pooled slot is created on first use and freed when the row is disabled.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public class UICharDisadventageAttributeBundle : UIRecyclingUpdater<PageDisadventageAttribute>
{
	private UISlot	mSlot;
	public UISlot	Slot															{ get { if (mSlot == null) { SetSlot(); } return mSlot; } }	
	public void		SetSlot()														{ UIMgr.Instance.SetPool<UISlot, UICharDisadventageAttributeBundle>(ref mSlot, this, this.transform); }
	public void		FreeSlot()														{ UIMgr.FreePool<UISlot>(ref mSlot); }

	// 초기화 함수
	void OnDisable()
	{
		// Returns the slot to the pool; the next access to Slot takes a fresh one.
		FreeSlot();
	}
		
	// 컨테이너 아이템이 존재하는지 체크
	public override bool		IsExistenceContent(int index)
	{ 
		// Valid indexes run across both lists together, so with 3 PC and 2 NPC entries the range
		// is 0 to 4.
		if (index < 0 || index >= mPageView.PcClassList.Count + mPageView.NpcClassList.Count)
		{
			return false;
		}
		return true;
	}

	// 색션바
	public override void		UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);
			// 데바 클래스 정보 컨테이너를 정리한다.
			if (index < mPageView.PcClassList.Count)
			{
				// PC entries are looked up by database id.
				PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(mPageView.PcClassList[index]);
				Slot.SetClassByClassData(pcClassData);
			}
			// npc
			else if (index < mPageView.PcClassList.Count + mPageView.NpcClassList.Count && index - mPageView.PcClassList.Count >= 0)
			{
				// NPC entries are offset by the PC count, so with 3 PC entries, index 4 reads NPC
				// entry 1.
				NpcClassData	npcClassData	=  Player.Instance.GetNpcClassData(mPageView.NpcClassList[index - mPageView.PcClassList.Count]);
				Slot.SetClassByClassData(npcClassData);
			}
			// 빈 슬롯은 건너 뛴다.
			else
			{
				Slot.gameObject.SetActive(false);
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
