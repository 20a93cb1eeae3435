/*
 * Drives the character info page for one player: from page data naming a starting entry, it builds
 * an ordered id list for that entry's kind and lets the arrow buttons step through it with
 * wraparound. The four kinds are every PC class table row, owned NPCs, stored NPCs with one per
 * class, and soul stones. InitData rebuilds the list and re-finds the selected entry,
 * UpdateBaseClassData turns the index back into class data, and UpdateUI redraws the shared 3D
 * model and the top and bottom panels. Server answers registered in Awake either refresh at once
 * with InitData and UpdateUI(true), or set mUpdateUIDirty so OnChangePage refreshes once this page
 * is the current additive page again. For an owned PC class of the local player, each redraw
 * compares the saved equipment preset with what is equipped and, on any mismatch, sends
 * unequip-all and equip-list requests.
 */
using M2;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SytaVia;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;
using BaseClassData = M2Client.BaseClassData;

/// <summary>
/// 캐릭터 정보 Page View
/// </summary>
public class PageCharacterInfo : PageView
{
    /// <summary>
    /// Arguments that SetPageData reads through an as-cast, so the page expects this type and not a
    /// bare PageBaseData.
    /// </summary>
    public class PageData : PageBaseData
    {
        /// <summary>
        /// Player whose classes, NPCs, storage, soul stones and equipment are read; every lookup in
        /// the page goes through this object.
        /// </summary>
        public BasePlayer PlayerData;
        public TabType TabType;
        /// <summary>
        /// Handed to the NPC comparison used to sort the NPC, storage and soul stone lists; the PC
        /// class list ignores it and keeps table enumeration order.
        /// </summary>
        public ContentDetailSortType[] SortTypes;
        /// <summary>
        /// Entry shown first. Its ClassEnum also picks which list the arrows browse, and InitData
        /// and UpdateIndex keep passing the current ClassEnum, so browsing stays within that kind.
        /// </summary>
        public BaseClassData SelectBaseClassData;

        public PageData(BasePlayer playerData, TabType type, ContentDetailSortType[] sortTypes, BaseClassData selectBaseClassData)
            : base(UIPageKind.Page_CharacterInfo)
        {
            PlayerData = playerData;
            TabType = type;
            SortTypes = sortTypes;
            SelectBaseClassData = selectBaseClassData;
        }
    }

    /// <summary>
    /// Passed to CharacterContentsInfo.SetCharacterTab to choose the opening tab; values run from 0
    /// to 2.
    /// </summary>
    public enum TabType
    {
        GROWTH_TAB = 0,
        INFO_TAB,
        SKILL_TAB,
    };

    /// <summary>
    /// 1. 상단 UI
    /// </summary>
    public UICharacterViewInfo CharacterViewInfo;

    /// <summary>
    /// 2. 하단 UI
    /// </summary>
    public UICharacterContentsInfo CharacterContentsInfo;

    /// <summary>
    /// 오픈할 PageView Data
    /// </summary>
    private PageData mPageView = null;

    /// <summary>
    /// 클래스 리스트
    /// </summary>

    private List<long> mCharacterLonglist = new List<long>();
    /// <summary>
    /// Holds PC class ids or soul stone item ids, while mCharacterLonglist holds NPC or storage
    /// dictionary keys. InitData clears both and refills only the one for the current kind, and
    /// GetCharacterCount picks between them by kind.
    /// </summary>
    private List<int> mCharacterIntlist = new List<int>();

    /// <summary>
    /// 선택된 클래스 Data
    /// </summary>
    private BaseClassData mSelectBaseClassData = null;

    /// <summary>
    /// 선택된 인덱스
    /// </summary>
    private int mSelectIndex = 0;

    /// <summary>
    /// 정렬 방법
    /// </summary>
    private ContentDetailSortType[] mSortTypes;

    /// <summary>
    /// UpdateUI 처리 필요 DirtyFlag
    /// </summary>
    private bool mUpdateUIDirty;

    /// <summary>
    /// 영혼석 FX
    /// </summary>
    private Fx mSoulStoneFx;

    /// <summary>
    /// 영혼석 합성 ID
    /// </summary>
    private long mRewardID;

    /// <summary>
    /// Used both as this page's identity and to check whether it is the current additive page.
    /// </summary>
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_CharacterInfo;
    }

    /// <summary>
    /// Entry point when the page is opened with new arguments; it must run before the enable
    /// callbacks, which read mPageView.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mPageView = pageData as PageData;

        // Takes the sort order and starting entry from the page data; later changes to the
        // selection live only in these fields.
        mSortTypes = mPageView.SortTypes;
        mSelectBaseClassData = mPageView.SelectBaseClassData;
        // Starting at index 0 lets InitData's search move the index to the starting entry. For
        // example, if that entry sits at position 3 of a five-entry sorted list, the index becomes
        // 3; if it is not in the list, the first entry is shown.
        mSelectIndex = 0;
        // Set dirty so the first UpdateUI call draws even without force, and so OnChangePage
        // refreshes if it fires before any forced draw.
        mUpdateUIDirty = true;

        // InitData runs first so the contents panel has already been given the player and class
        // data when the tab is chosen.
        InitData();
        CharacterContentsInfo.SetCharacterTab(mPageView.TabType);
    }

    public override void OnShowUI()
    {
        // The character model is shared through PageSystem, so it is told which page is showing
        // it.
        PageSystem.Instance.CharacterModel.ShowUI(GetPageKind());
    }

    public override void OnHideUI()
    {
        PageSystem.Instance.CharacterModel.HideUI();
    }

    public override void OnPostEnable()
    {
        // Horizontal gap between the view panel and its name label, used by the model to place
        // itself. For example, a panel at x 100 and a label at x 40 give an offset of 60.
        var modelOffset = CharacterViewInfo.transform.localPosition.x - CharacterViewInfo.CharacterName.transform.localPosition.x;
        PageSystem.Instance.CharacterModel.InitData(modelOffset);

        // Asks the player to check expiring equipment, with HandlePacket as the answer callback,
        // then forces a full redraw.
        Player.Instance.AllEquipExpireItemCheckAndSendPacket(HandlePacket);
        UpdateUI(true);
    }

    public override void OnPostDisable()
    {
        // When the page is left while an owned PC class is shown, that class's DbId is put on the
        // new-PC indicator's remove list; unowned classes and NPC kinds are skipped.
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            if (mPageView.PlayerData.HasPcClassByClassId(mSelectBaseClassData.ClassId) == true)
            {
                IndicatorMgr.Instance.CharSelect_New_PC.AddRemoveCheckList(mSelectBaseClassData.DbId);
            }
        }

        // Runs for every kind so the skill panel can refresh its indicators on close.
        CharacterContentsInfo.CharacterSkillContent.UpdateSkillIndicatorByClose();
    }

    public override void OnChangePage(UIPageKind pageKind)
    {
        //현재 Additive된 PageView가 CharacterInfo인가, 에쿠프 화면 같은 다른 Additive PageView 위의 PageView인가 판단
        bool isCurrentAdditivePage = (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharacterInfo);

        // The dirty flag is consumed only when this page is on top; otherwise it stays set and is
        // acted on when a later page change returns here.
        if (mUpdateUIDirty == true)
        {
            //Additive된 PageView가 CharacterInfo인 경우에만 UpdateUI
            if (isCurrentAdditivePage == true)
            {
                InitData();
                UpdateUI(false);
            }
        }

        // This block is independent of the dirty flag, so the model and name can be rebuilt even
        // when nothing else changed.
        if (isCurrentAdditivePage == true)
        {
            //장비창으로 돌아오거나 도감에서 돌아왔을때만 갱신
            bool update = false;

            // Only a return from the illustrations page, or a change reported as None, can trigger
            // the model rebuild.
            if (pageKind == UIPageKind.Page_Illustrations || pageKind == UIPageKind.None)
            {
                // If another illustrations page is still on the stack, the model is not reset yet.
                update = (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Illustrations) == false);
            }

            if (update == true)
            {
                // Same offset rule as OnPostEnable, recomputed because the model was used by the
                // other page in the meantime.
                var modelOffset = CharacterViewInfo.transform.localPosition.x - CharacterViewInfo.CharacterName.transform.localPosition.x;
                PageSystem.Instance.CharacterModel.InitData(modelOffset);
                // Reapplies the shape of the selected entry and the name attributes without
                // rebuilding the lists or the panels.
                PageSystem.Instance.CharacterModel.UpdateShapeData(mPageView.PlayerData, mSelectBaseClassData, GetPageKind());
                CharacterViewInfo.CharacterName.UpdateAttribute(mPageView.PlayerData, mSelectBaseClassData);
            }
        }
    }

    /// <summary>
    /// Registers every server answer this page reacts to, with this page as owner; handlers fall
    /// into three groups: set the dirty flag, refresh at once, or close the page.
    /// </summary>
    private void Awake()
    {
        //파워 소울 스톤으로 PC클래스 레벨업
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LevelUpPcClassAnsPacketId, LevelUpPcClassAnsPacketHandler);
        //파워 소울 스톤으로 NPC 레벨업
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcLevelUpAnsPacketId, NpcLevelUpAnsPacketHandler);
        //NPC 개발 스킬 레벨업
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DevelopNpcAnsPacketId, DevelopNpcAnsPacketHandler);
        //PC 클래스 재탄생
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RebirthPcClassAnsPacketId, RebirthPcClassAnsPacketHandler);
        //PC 클래스 승급
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PromotionPcClassAnsPacketId, PromotionPcClassAnsPacketHandler);
        //NPC 승급
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PromotionNpcAnsPacketId, PromotionNpcAnsPacketHandler);
        //PC 클래스 획득
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_AcquirePcClassAnsPacketId, AcquirePcClassAnsPacketHandler);
        //소울스톤으로 NPC 획득
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_InsertNpcStorageAnsPacketId, InsertNpcStorageAnsPacketHandler);
        //NPC Storage 정보갱신
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_MoveNpcStorageToInvenAnsPacketId, MoveNpcStorageToInvenAnsPacketHandler);
        //NPC Storage 정보갱신
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ManyMoveNpcStorageToInvenAnsPacketId, ManyMoveNpcStorageToInvenAnsPacketHandler);
        //NPC 은퇴
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RetireNpcAnsPacketId, RetireNpcAnsPacketHandler);
        //NPC 판매
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellNpcAnsPacketId, SellNpcAnsPacketHandler);
        //PC 클래스 스킬 학습
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SelectSkillTreeAnsPacketId, SelectSkillTreeAnsPacketHandler);
        //PC 스킬 개발
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PcDevelopSkillLevelAnsPacketId, PcDevelopSkillLevelAnsPacketHandler);
        //NPC 스킬 개발
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcDevelopSkillLevelAnsPacketId, NpcDevelopSkillLevelAnsPacketHandler);
        //PC 발전 결정
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DetermineSkillLevelAnsPacketId, DetermineSkillLevelAnsPacketHandler);
        //NPC 발전 결정
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcDetermineSkillLevelAnsPacketId, NpcDetermineSkillLevelAnsPacketHandler);
        //Npc 영혼석 조각 합성
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ComposeSoulStoneAssetAnsPacketId, ComposeSoulStoneAssetAnsPacketHandler);
        //Npc 능력치 개발
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BreakLimitNpcAnsPacketId, BreakLimitNpcAnsPacketHandler);
        //Npc 발전 결정
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcDetermineLevelAnsPacketId, NpcDetermineLevelAnsPacketHandler);
        //Npc 등급 교환
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcExchangeAnsPacketId, NpcExchangeAnsPacketHandler);
        //아이템 장착
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EquipItemAnsPacketId, EquipItemAnsPacketHandler);
        //아이템 리스트 장착
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EquipItemListAnsPacketId, EquipItemListAnsPacketHandler);
        //아이템 해제
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UnequipItemAnsPacketId, UnequipItemAnsPacketHandler);
        //아이템 해제
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UnequipItemAllAnsPacketId, UnequipItemAllAnsPacketHandler);
        //아이템 판매
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellItemListAnsPacketId, SellItemListAnsPacketHandler);
        //아이템 타임 아웃 알림 
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ExpireItemListNotifyPacketId, ExpireItemListNotifyPacketHandler);
        // 아이템 강화
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpgradeEquipLevelAnsPacketId, UpgradeEquipLevelAnsPacketHandler);
        // 아이템 강화 실패 또는 성공
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpgradeEquipGradeAnsPacketId, UpgradeEquipGradeAnsPacketHandler);
        //아이템 개발
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ItemBreakLimitAnsPacketId, ItemBreakLimitAnsPacketHandler);
        //아이템 등급 전환
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ConfirmChangeRarityAnsPacketId, ConfirmChangeRarityAnsPacketHandler);
        //아이템 등급 전환
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ConfirmItemAnsPacketId, ConfirmItemAnsPacketHandler);
        //장비합성
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ItemComposeAnsPacketId, ItemComposeAnsPacketHandler);
        //장비 등급 교환
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DetermineLevelItemAnsPacketId, DetermineLevelItemAnsPacketHandler);
        //아이템 파워업
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ItemPowerUpAnsPacketId, ItemPowerUpAnsPacketHandler);
        //장비 확장
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ExtendInventoryAnsPacketId, ExtendInventoryAnsPacketHandler);
        //Npc 합성
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcComposeAnsPacketId, NpcComposeAnsPacketHandler);
        //NPC 돌파 취소
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_NpcUndoBreakLimitAnsPacketId, UndoBreakLimitAnsPacketHandler);
        //장비 큐브
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CubeResultAnsPacketId, CubeResultAnsPacketHandler);
        //아이템 큐브
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UseManyCubeItemAnsPacketId, UseManyCubeItemAnsPacketHandler);
        //재화변경알림 (Packet CB)
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
        //칭호 설정
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SelectHonorTitleAnsPacketId, SelectHonorTitleAnsPacketHandler);
        //칭호 만료 체크
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckHonorTitleExpireAnsPacketId, CheckHonorTitleExpireAnsPacketHandler);
        //칭호 알림
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_HonorTitleNotifyPacketId, HonorTitleNotifyPacketHandler);

        // The preset widget is optional; when present it gets UpdateUI as its callback, so
        // switching presets redraws the page.
        if (CharacterViewInfo.EquipmentPresetInfo != null)
        {
            CharacterViewInfo.EquipmentPresetInfo.PresetUpdateAction(UpdateUI);
        }
    }

    private void OnEnable()
    {
        // The shared model is shown for as long as this page's object is active and hidden when it
        // is disabled.
        PageSystem.Instance.CharacterModel.gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        PageSystem.Instance.CharacterModel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 초기화
    /// </summary>
    private void InitData()
    {
        // Both lists are cleared because only the one matching the current kind is refilled, and
        // GetCharacterCount reads by kind.
        mCharacterIntlist.Clear();
        mCharacterLonglist.Clear();

        //mSelectBaseClassData의 mSelectIndex를 다시 설정한다.
        //캐릭터가 판매 또는 은퇴했을 때 mSelectBaseClassData가 더 이상 존재하지 않을 수도 있기 때문에
        switch (mSelectBaseClassData.ClassEnum)
        {
            // The PC list holds every row of the PC class table, owned or not; UpdateBaseClassData
            // builds a blank PcClassData for classes the player lacks.
            case BaseClassEnum.PCCLASS:
            {
                foreach (var cell in M2TableDB.PC_Class.rowsByID)
                {
                    mCharacterIntlist.Add((int)cell.Key);
                }

                // An index past the end is set to the last entry without searching. For example,
                // if the fourth of four entries was removed, the count becomes 3 and the index 3
                // becomes 2.
                if (mSelectIndex >= mCharacterIntlist.Count)
                {
                    mSelectIndex = mCharacterIntlist.Count - 1;
                }
                else
                {
                    // Moves the index to the entry whose ClassId matches the selection. If no
                    // entry matches, the index stays where it was, so the entry now at that
                    // position is shown.
                    for (int i = 0; i < mCharacterIntlist.Count; i++)
                    {
                        if (mSelectBaseClassData.ClassId == mCharacterIntlist[i])
                        {
                            if (mSelectIndex != i)
                            {
                                mSelectIndex = i;
                                break;
                            }
                        }
                    }
                }
                break;
            }
            // Owned NPCs are listed by their dictionary keys and sorted with the NPC inventory
            // comparison and the page's sort types.
            case BaseClassEnum.NPC:
            {
                foreach (var npcData in mPageView.PlayerData.NpcDic)
                {
                    mCharacterLonglist.Add(npcData.Key);
                }

                //Npc 값 비교 후 Sorting
                mCharacterLonglist.Sort(mPageView.PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_INVENTORY, mSortTypes));

                // Same clamp as the PC case. For example, when the NPC at position 2 of four is
                // sold, three remain, the index 2 is kept, and the NPC that followed it is shown.
                if (mSelectIndex >= mCharacterLonglist.Count)
                {
                    mSelectIndex = mCharacterLonglist.Count - 1;
                }
                else
                {
                    for (int i = 0; i < mCharacterLonglist.Count; i++)
                    {
                        // NPC entries are matched by DbId, not by ClassId, because one class can
                        // appear several times among owned NPCs.
                        if ((long)mSelectBaseClassData.DbId == mCharacterLonglist[i])
                        {
                            if (mSelectIndex != i)
                            {
                                mSelectIndex = i;
                                break;
                            }
                        }
                    }
                }
                break;
            }
            case BaseClassEnum.NPCSTORAGE:
            {
                // Tracks class ids already listed so storage shows one entry per class: the first
                // key met in dictionary order for each class.
                HashSet<int> tempSet = new HashSet<int> ();
                
                foreach (var npcData in mPageView.PlayerData.NpcStorageDic)
                {
                    int classId = npcData.Value.ClassId;

                    // For example, three stored NPCs of class 10 and one of class 12 give two
                    // entries, and the later class-10 keys are skipped.
                    if(tempSet.Contains(classId) == false)
                    {
                        tempSet.Add(classId);
                        mCharacterLonglist.Add(npcData.Key);
                    }
                }

                //Npc 값 비교 후 Sorting
                mCharacterLonglist.Sort(mPageView.PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_STORAGE, mSortTypes));

                if (mSelectIndex >= mCharacterLonglist.Count)
                {
                    mSelectIndex = mCharacterLonglist.Count - 1;
                }
                else
                {
                    for (int i = 0; i < mCharacterLonglist.Count; i++)
                    {
                        // The selection matches only if its DbId is the key kept for its class;
                        // otherwise the index stays as it was.
                        if ((long)mSelectBaseClassData.DbId == mCharacterLonglist[i])
                        {
                            if (mSelectIndex != i)
                            {
                                mSelectIndex = i;
                                break;
                            }
                        }
                    }
                }
                break;
            }
            // Soul stones are listed by their dictionary keys and sorted with the soul stone
            // comparison.
            case BaseClassEnum.NPCSOULSTONE:
            {
                foreach (var npcData in mPageView.PlayerData.NpcSoulStoneDic)
                {
                    mCharacterIntlist.Add(npcData.Key);
                }

                //Npc 값 비교 후 Sorting
                mCharacterIntlist.Sort(mPageView.PlayerData.GetNpcComparisonByNpcSoulStone(CONTENT_SORT_TYPE.NPC_SOULSTONE, mSortTypes));

                if (mSelectIndex >= mCharacterIntlist.Count)
                {
                    mSelectIndex = mCharacterIntlist.Count - 1;
                }
                else
                {
                    // In this kind the selection has to be an NpcSoulStoneData, because it is
                    // matched by its item table ID rather than by DbId.
                    NpcSoulStoneData compareNpcSoulStone = mSelectBaseClassData as NpcSoulStoneData;

                    for (int i = 0; i < mCharacterIntlist.Count; i++)
                    {
                        if ((int)compareNpcSoulStone.ItemTableData.ID == mCharacterIntlist[i])
                        {
                            if (mSelectIndex != i)
                            {
                                mSelectIndex = i;
                                break;
                            }
                        }
                    }
                }
                break;
            }
        }

        // Swaps the selection for the player's current object at the resolved index, then
        // re-initialises both panels; UpdateIndex is handed to the view panel as the arrow
        // callback.
        UpdateBaseClassData(mSelectBaseClassData.ClassEnum);
        CharacterViewInfo.Init(mPageView.PlayerData, mSelectBaseClassData, UpdateIndex);
        CharacterContentsInfo.Init(mPageView.PlayerData, mSelectBaseClassData);
    }

    /// <summary>
    /// ClassData 설정
    /// </summary>
    private void UpdateBaseClassData(BaseClassEnum classEnum)
    {
        // Turns mSelectIndex into class data for the given kind; the index has to be valid for the
        // list that kind uses.
        switch (classEnum)
        {
            case BaseClassEnum.PCCLASS:
            {
                int classId = mCharacterIntlist[mSelectIndex];
			
				// Owned classes use the player's own data; unowned ones get a fresh PcClassData
				// built from the table id, so they can still be previewed.
				if (mPageView.PlayerData.HasPcClassByClassId(classId) == true)
				{
					mSelectBaseClassData = mPageView.PlayerData.GetPcClassDataByClassId(classId);
				}
				else
				{
					mSelectBaseClassData = new PcClassData(classId);
				}
                break;
            }
            case BaseClassEnum.NPC:
            {
                // NPC, storage and soul stone entries come from the player's getters keyed by the
                // stored id.
                mSelectBaseClassData = mPageView.PlayerData.GetNpcClassData(mCharacterLonglist[mSelectIndex]);
                break;
            }
            case BaseClassEnum.NPCSTORAGE:
            {
                mSelectBaseClassData = mPageView.PlayerData.GetNpcStorageData(mCharacterLonglist[mSelectIndex]);
                break;
            }
            case BaseClassEnum.NPCSOULSTONE:
            {
                mSelectBaseClassData = mPageView.PlayerData.GetNpcSoulStoneData(mCharacterIntlist[mSelectIndex]);
                break;
            }
        }
    }

    /// <summary>
    /// UI 업데이트
    /// </summary>
    private void UpdateUI(bool forceUpdate)
    {
        // Draws only when forced or dirty. The flag is cleared first, so one draw covers every
        // change marked up to now.
        if (forceUpdate == true || mUpdateUIDirty == true)
        {
            mUpdateUIDirty = false;

            // The model is given the page kind explicitly, the same value GetPageKind returns.
            PageSystem.Instance.CharacterModel.UpdateShapeData(mPageView.PlayerData, mSelectBaseClassData, UIPageKind.Page_CharacterInfo);

            // 상단 UI 업데이트
            CharacterViewInfo.UpdateUI();
            // Both arrows show together only when there is more than one entry to step through.
            bool isOperateButtonActive = GetCharacterCount() > 1;
            CharacterViewInfo.UpdateArrowUI(isOperateButtonActive, isOperateButtonActive);
            
            // 하단 UI 업데이트
            CharacterContentsInfo.UpdateUI(false, false);

            // Runs after every draw, so any full redraw can end in preset equipment packets.
            UpdatePresetEquipment();
        }
    }

    /// <summary>
    /// mSelectIndex 업데이트
    /// </summary>
    public void UpdateIndex(int addIndex)
    {
        // Steps the selection with one wrap at each end. With four entries, index 0 plus -1 gives
        // -1 and becomes 3, and index 3 plus 1 gives 4 and becomes 0.
        mSelectIndex = mSelectIndex + addIndex;

        int count = GetCharacterCount();
        
        if (mSelectIndex < 0)
        {
            mSelectIndex = count - 1;
        }
        else if (mSelectIndex >= count)
        {
            mSelectIndex = 0;
        }

        // Unlike InitData, the list is not rebuilt here; only the selected data and both panels
        // follow the new index, then a forced redraw runs.
        UpdateBaseClassData(mSelectBaseClassData.ClassEnum);

        CharacterViewInfo.Init(mPageView.PlayerData, mSelectBaseClassData, UpdateIndex);
        CharacterContentsInfo.Init(mPageView.PlayerData, mSelectBaseClassData);

        UpdateUI(true);
    }

    /// <summary>
    /// Keeps equipment in line with the main preset. For another player, an NPC kind or an unowned
    /// PC class it only redraws the equipment panel. Otherwise it treats equipped ids and preset
    /// keys as sets and sends packets only if they differ. For example, equipped {5, 7} with preset
    /// {5, 7} sends nothing, while preset {5, 8} sends, because 7 is not in the preset.
    /// </summary>
    public void UpdatePresetEquipment()
    {
        if (mPageView.PlayerData.IsMine() == false ||
            mSelectBaseClassData.ClassEnum != BaseClassEnum.PCCLASS ||
            mPageView.PlayerData.HasPcClassByClassId(mSelectBaseClassData.ClassId) == false)
        {
            CharacterContentsInfo.CharacterEquipInfo.UpdateUI();
            return;
        }
        
        bool isPc = mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS;
        EquipOwnerType equipType = isPc ? EquipOwnerType.Pc : EquipOwnerType.Npc;
        // The main preset number is later passed to CheckPresetErrorMsg when no packet is needed.
        byte currentPreset = mPageView.PlayerData.GetPcClassMainPresetEquipment(mSelectBaseClassData.DbId);

        // Pair of class DbId and main preset number, used to look up that preset's equipment list.
        KeyValuePair<long, byte> modelPreset = new KeyValuePair<long, byte>(mSelectBaseClassData.DbId, currentPreset);
        M2Int64[] tableEquipDbIds = mPageView.PlayerData.GetPcClassEquipDbIds(mSelectBaseClassData.DbId);
        List<KeyValuePair<long, byte>> presetList;
        // The list comes back through an out parameter and may be null or empty.
        mPageView.PlayerData.CheckFirstAndGetPcClassPresetEquipment(modelPreset, out presetList);

        bool hasTable = false;
        bool breakFlag = false;

        //리스트가 비어 있다면 셋 로컬 기반 프리셋 세팅하도록 패킷 보냄
        if (presetList == null || presetList.Count == 0)
        {
            // An empty preset counts as a mismatch only if at least one equipped id is nonzero.
            for(int i = 0; i < tableEquipDbIds.Length; ++i)
            {
                if(tableEquipDbIds[i] != 0)
                {
                    hasTable = true;
                    break;
                }
            }

            if(hasTable == true)
            {
                // A null list makes the sender return without sending. An empty list reaches its
                // else branch and sends a plain unequip-all, so the equipped items are removed.
                SendPresetEquipmentPacket(presetList);
            }
            else
            {
                // Nothing equipped and nothing in the preset: no packet, only the one-shot error
                // check and a panel redraw.
                CheckPresetErrorMsg(currentPreset);
                CharacterContentsInfo.CharacterEquipInfo.UpdateUI();
            }
        }
        else
        {
            // First pass: each positive equipped id has to appear among the preset keys; the first
            // miss sets breakFlag and stops the pass.
            for (int i = 0; i < tableEquipDbIds.Length; ++i)
            {
                breakFlag = false;
                hasTable = false;
                // Ids of zero or less are empty slots and are skipped in both passes.
                if (tableEquipDbIds[i] <= 0)
                {
                    continue;
                }

                for (int j = 0; j < presetList.Count; ++j)
                {
                    if(tableEquipDbIds[i] == presetList[j].Key)
                    {
                        hasTable = true;
                        break;
                    }
                }

                if (hasTable == false)
                {
                    breakFlag = true;
                    break;
                }
            }

            // Second pass, only when the first found every equipped id: each preset key has to
            // appear among the positive equipped ids. A key of zero never matches, so it forces a
            // send, and the sender then drops it.
            if (!breakFlag)
            {
                for (int i = 0; i < presetList.Count; ++i)
                {
                    breakFlag = false;
                    hasTable = false;

                    for (int j = 0; j < tableEquipDbIds.Length; ++j)
                    {
                        if (tableEquipDbIds[j] <= 0)
                        {
                            continue;
                        }

                        if(presetList[i].Key == tableEquipDbIds[j])
                        {
                            hasTable = true;
                            break;
                        }
                    }

                    if(!hasTable)
                    {
                        breakFlag = true;
                        break;
                    }
                }
            }

            // breakFlag set means the sets differ, so the preset is applied; otherwise the state
            // already matches and only the error check and redraw run.
            if (breakFlag == true)
            {
                SendPresetEquipmentPacket(presetList);
            }
            else
            {
                CheckPresetErrorMsg(currentPreset);
                CharacterContentsInfo.CharacterEquipInfo.UpdateUI();
            }
        }
    }

    /// <summary>
    /// Applies a preset in place. Entries whose key is 0 or not among the player's equipped items
    /// are removed from the list and from all presets. Then, if entries remain, it sends an
    /// unequip-all marked as preset, followed by an equip-list request. If none remain, it sends an
    /// unmarked unequip-all.
    /// </summary>
    private void SendPresetEquipmentPacket(List<KeyValuePair<long, byte>> presetList)
    {
        if (presetList == null)
        {
            return;
        }

        Dictionary<M2Int64, EquipItem> dic = mPageView.PlayerData.Equips;

        // Walks backward so removing an entry does not shift the entries still to be visited.
        for (int i = presetList.Count - 1; i >= 0; --i)
        {
            if (presetList[i].Key != 0 && dic.ContainsKey(presetList[i].Key))
            {
                continue;
            }

            //PC클래스 프리셋이 존재하지 않는 것임
            mPageView.PlayerData.RemovePcClassAllPresetEquipmentByDbId(presetList[i].Key, true);
            presetList.Remove(presetList[i]);
        }
        
        bool isPc = mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS;
        EquipOwnerType equipType = isPc ? EquipOwnerType.Pc : EquipOwnerType.Npc;

        // The preset-marked unequip answer is ignored by UnequipItemAllAnsPacketHandler, so the
        // redraw comes from the equip-list answer.
        if (presetList.Count > 0)
        {
            // 먼저 장착 해제 요청
            CGUnequipItemAllReqPacket packet = new CGUnequipItemAllReqPacket();
            packet.EquipType = equipType;
            packet.EquipOwner = mSelectBaseClassData.DbId;
            packet.IsPreset = true;
            GGameServer.Instance.Send(packet);

            CGEquipItemListReqPacket equipListReqPacket = new CGEquipItemListReqPacket();
            equipListReqPacket.EquipOwner = mSelectBaseClassData.DbId;
            equipListReqPacket.Type = equipType;
            equipListReqPacket.EquipList = presetList;
            GGameServer.Instance.Send(equipListReqPacket);
        }
        else
        {
            // An unmarked unequip-all is answered with a refresh in
            // UnequipItemAllAnsPacketHandler.
            CGUnequipItemAllReqPacket packet = new CGUnequipItemAllReqPacket();
            packet.EquipType = equipType;
            packet.EquipOwner = mSelectBaseClassData.DbId;
            packet.IsPreset = false;
            GGameServer.Instance.Send(packet);
        }
    }

    /// <summary>
    /// ClassData 설정
    /// </summary>
    private int GetCharacterCount()
    {
        // PC and soul stone kinds use the int list; NPC and storage kinds use the long list.
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS || mSelectBaseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            return mCharacterIntlist.Count;
        }
        else
        {
            return mCharacterLonglist.Count;
        }
    }

    /// <summary>
    /// These accessors read the current selection, which changes with each InitData and UpdateIndex
    /// call.
    /// </summary>
    public BaseClassEnum GetClassEnum()
    {
        return mSelectBaseClassData.ClassEnum;
    }

    public int GetClassId()
    {
        return mSelectBaseClassData.ClassId;
    }

    public long GetDbId()
    {
        return mSelectBaseClassData.DbId;
    }

    public BasePlayer GetPlayerData()
    {
        return mPageView.PlayerData;
    }

    /// <summary>
    /// One-shot notice: if a forced preset unequip is recorded for this class and preset, the
    /// record is removed and the error message is shown once.
    /// </summary>
    public void CheckPresetErrorMsg(byte presetId)
    {
        if(mPageView.PlayerData.IsPcClassForcePresetUnequipment(mSelectBaseClassData.DbId, presetId))
        {
            mPageView.PlayerData.RemovePcClassForcePresetUnequipment(mSelectBaseClassData.DbId, presetId);
            SystemMessageData.Create(M2StrID.PAGE_PRESET_EQUIPMENT_ERROR, SystemMessageType.NORMAL).Show();
        }
    }

    #region Packet Handler
    /// <summary>
    /// Answer callback for the expiring equipment check in OnPostEnable. Each result entry carrying
    /// the expire notify id triggers one ItemExpireListAction call.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        
        for (int i = 0; i < packet.ResultList.Count; i++)
        {
            var data = packet.ResultList[i];

            switch (data.PacketId)
            {
                case (int)CGPacketId.GC_ExpireItemListNotifyPacketId:
                    RecvedExpireItemListNotifyPacketHandler(packet);
                    break;
            }
        }
    }

    //장착 아이템
    private void EquipItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEquipItemAnsPacket packet = recvedPacket as GCEquipItemAnsPacket;

        // Only a successful equip plays the sound and rebuilds; a failed answer leaves the page as
        // it is.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_18_EQUIP);
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 파워 소울 스톤으로 PC클래스 레벨업
    /// </summary>
    private void LevelUpPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        // Marks the page dirty only while a PC class is shown; the redraw waits for OnChangePage.
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 파워 소울 스톤으로 NPC 레벨업
    /// </summary>
    private void NpcLevelUpAnsPacketHandler(PacketBase recvedPacket)
    {
        // Same deferred pattern for NPC answers: nothing is redrawn here, and other kinds ignore
        // the answer.
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPC)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// NPC 개발 스킬 레벨업
    /// </summary>
    private void DevelopNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPC)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// PC 클래스 재탄생
    /// </summary>
    private void RebirthPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRebirthPcClassAnsPacket packet = recvedPacket as GCRebirthPcClassAnsPacket;

        // Rebirth and promotion check the error code first, then mark dirty only for the matching
        // kind.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                mUpdateUIDirty = true;
            }
        }
    }

    /// <summary>
    /// PC 클래스 승급
    /// </summary>
    private void PromotionPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPromotionPcClassAnsPacket packet = recvedPacket as GCPromotionPcClassAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                mUpdateUIDirty = true;
            }
        }
    }

    /// <summary>
    /// NPC 승급
    /// </summary>
    private void PromotionNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPromotionNpcAnsPacket packet = recvedPacket as GCPromotionNpcAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPC)
            {
                mUpdateUIDirty = true;
            }
        }
    }

    /// <summary>
    /// PC 클래스 획득하여 갱신
    /// </summary>
    private void AcquirePcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAcquirePcClassAnsPacket packet = recvedPacket as GCAcquirePcClassAnsPacket;

        // On success the purchase page is closed first, so the check below sees whichever page is
        // now on top.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);

            if (mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                // With this page on top, the refresh waits until the acquire cut scene ends; if it
                // is covered, the refresh happens at once.
                if (M2.UI.GetCurrentAdditivePageKind() == GetPageKind())
                {
                    var cutSceneClassAcquireData = new CutSceneClassAcquire.CutSceneData(
                        ()=>
                        {
                            InitData();
                            UpdateUI(true);
                        },
                        packet.PcClassData.ClassId,
                        Vector3.zero,
                        false);

                    NotifyMgr.Instance.AddNotifyData(cutSceneClassAcquireData);
                    NotifyMgr.Instance.UpdateImmedeately();
                }
                else
                {
                    InitData();
                    UpdateUI(true);
                }
            }
        }
    }

    /// <summary>
    /// NPC Storage 해금에 의해 NPC 캐릭터 갱신
    /// </summary>
    private void InsertNpcStorageAnsPacketHandler(PacketBase recvedPacket)
    {
        // Any answer to a storage insert closes the page while storage is shown; the error code is
        // not checked.
        if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
        }
    }

    /// <summary>
    /// NPC Storage 정보갱신
    /// </summary>
    private void MoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
    {
        GCMoveNpcStorageToInvenAnsPacket packet = recvedPacket as GCMoveNpcStorageToInvenAnsPacket;
     
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The page stays open only if storage is shown and its class still has stored NPCs; in
            // every other case, including other kinds, it closes.
            if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE && 
                mPageView.PlayerData.IsNpcStorageClassCount(mSelectBaseClassData.ClassId) == true)
            {
                InitData();
                UpdateUI(true);
            }
            else
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
            }
        }
    }

    /// <summary>
    /// NPC Storage 정보갱신
    /// </summary>
    private void ManyMoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
    {
        // Closes the page on every answer, whatever the result.
        M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
    }

    /// <summary>
    /// NPC 판매
    /// </summary>
    private void SellNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSellNpcAnsPacket packet = recvedPacket as GCSellNpcAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Closes any reward list left open before queuing the sell cut scene with first
            // priority.
            M2.UI.PopAdditivePage(UIPageKind.Page_RewardList);
            mUpdateUIDirty = true;

            CutSceneBaseData baseData = new CutSceneBaseData(
            Co_SellEffect(packet),
            PriorityType.CUTSCENE_FIRST_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(baseData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    IEnumerator Co_SellEffect(GCSellNpcAnsPacket packet)
    {
        // Input and ESC are blocked during the half-second effect and released before the reward
        // page opens.
        M2.UI.OnRestrictInput();
        M2.UI.OnRestrictESC();

        Fx.CreateAndPlay(
            "UI_EFFECT@MARKET_STORE_REFRESH",
            PageSystem.Instance.CharacterModel.GetModelRootTm(),
            FxUsage.CutScene);

        yield return new WaitForSeconds(0.5f);

        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();

        ShowSellReward(packet);
    }

    private void ShowSellReward(GCSellNpcAnsPacket packet)
    {
        List<IRewardData> itemRewardinfos = new List<IRewardData>();

        // Gold is added only when the sale price is positive, using the first gold item table id;
        // the reward page opens even if the list is empty.
        if (packet.SellPrice > 0)
        {
            int firstGoldItemTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.Gold);
            itemRewardinfos.Add(new RewardItemData(firstGoldItemTableId, packet.SellPrice));
        }

        string showItemStr = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI);
        string titleStr = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
        string dateStr = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI);

        PageRewardList.PageData data = new PageRewardList.PageData(
            itemRewardinfos,
            titleStr,
            dateStr,
            showItemStr,
            true,
            () =>
            {
                // Runs when the reward page closes: the page is rebuilt if the storage class still
                // has entries, otherwise it closes.
                if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE &&
                mPageView.PlayerData.IsNpcStorageClassCount(mSelectBaseClassData.ClassId) == true)
                {
                    InitData();
                    UpdateUI(true);
                }
                else
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
                }
            });
        
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);
    }

    /// <summary>
    /// NPC 은퇴
    /// </summary>
    private void RetireNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRetireNpcAnsPacket packet = recvedPacket as GCRetireNpcAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            //이전 리워드리스트 닫기
            M2.UI.PopAdditivePage(UIPageKind.Page_RewardList);

            CutSceneBaseData baseData = new CutSceneBaseData(
                Co_RetireEffect(packet),
                PriorityType.CUTSCENE_FIRST_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(baseData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    IEnumerator Co_RetireEffect(GCRetireNpcAnsPacket packet)
    {
        M2.UI.OnRestrictInput();
        M2.UI.OnRestrictESC();

        Fx.CreateAndPlay(
            "UI_EFFECT@MARKET_STORE_REFRESH",
            PageSystem.Instance.CharacterModel.GetModelRootTm(),
            FxUsage.CutScene);

        yield return new WaitForSeconds(0.5f);

        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();
        
        ShowRetireReward(packet);

        // The extra yield ends the coroutine one frame after the reward page is requested.
        yield return null;
    }

    private void ShowRetireReward(GCRetireNpcAnsPacket packet)
    {
        List<IRewardData> itemRewardinfos = new List<IRewardData>();

        // The error code is checked again here. A null reward map skips everything, so the page is
        // neither refreshed nor closed.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.RetireItemMap != null)
        {
            foreach (var pair in packet.RetireItemMap)
            {
                itemRewardinfos.Add(new RewardItemData(pair.Key, pair.Value));
            }

            // Shared by the reward page's close callback and by the path without a popup, so both
            // end the same way.
            System.Action onRewardClosed = () =>
            {
                if (mSelectBaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE &&
                    mPageView.PlayerData.IsNpcStorageClassCount(mSelectBaseClassData.ClassId) == true)
                {
                    InitData();
                    UpdateUI(true);
                }
                else
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
                }
            };

            //돌려받은 아이템이 0개이면 보상 팝업창 열지 않음
            if(itemRewardinfos.Count > 0)
            {
                string showItemStr = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI);
                string titleStr = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
                string dateStr = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI);

                PageRewardList.PageData data = new PageRewardList.PageData(
                    itemRewardinfos,
                    titleStr,
                    dateStr,
                    showItemStr,
                    true,
                    onRewardClosed);

                M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);
            }
            else
            {
                // No popup to close: the page is refreshed or closed at once, as its close does.
                onRewardClosed();
            }
        }
    }

    /// <summary>
    /// PC 클래스 스킬 학습
    /// </summary>
    private void SelectSkillTreeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectSkillTreeAnsPacket packet = recvedPacket as GCSelectSkillTreeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Skill learning, skill development and level decision answers rebuild and redraw at
            // once on success, whatever kind is shown.
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// PC 스킬 개발
    /// </summary>
    private void PcDevelopSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPcDevelopSkillLevelAnsPacket packet = recvedPacket as GCPcDevelopSkillLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// NPC 스킬 개발
    /// </summary>
    private void NpcDevelopSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcDevelopSkillLevelAnsPacket packet = recvedPacket as GCNpcDevelopSkillLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// PC 발전 결정
    /// </summary>
    private void DetermineSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDetermineSkillLevelAnsPacket packet = recvedPacket as GCDetermineSkillLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// NPC 발전 결정
    /// </summary>
    private void NpcDetermineSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcDetermineSkillLevelAnsPacket packet = recvedPacket as GCNpcDetermineSkillLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// Npc 영혼석 조각 합성
    /// </summary>
    private void ComposeSoulStoneAssetAnsPacketHandler(PacketBase recvedPacket)
    {
        GCComposeSoulStoneAssetAnsPacket packet = recvedPacket as GCComposeSoulStoneAssetAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Marked dirty for every successful compose; only the collect type adds an effect.
            mUpdateUIDirty = true;

            //획득형 영혼석 조각 합성이면 Effect 출력
            if (packet.ComposeType == SoulstoneComposeType.Collect)
            {
                if (packet.NpcStorageDbIdList != null)
                {
                    // Only the first storage id is kept; EndSoulStoneEffect opens that NPC
                    // afterwards.
                    mRewardID = packet.NpcStorageDbIdList[0];
                    CutSceneEndFuncData data = new CutSceneEndFuncData(
                        Co_SoulStoneEffect(),
                        EndSoulStoneEffect,
                        PriorityType.CUTSCENE_NORMAL_PRIORITY);
                    // ESC and input stay restricted while this cut scene runs.
                    data.SetFlag(CutSceneBitFlag.RESTRIC_ESC, CutSceneBitFlag.RESTRIC_INPUT);
                    NotifyMgr.Instance.AddNotifyData(data);
                    NotifyMgr.Instance.UpdateImmedeately();
                }
                else
                {
                    Debug.LogError("packet.NpcStorageDbIdList is null");
                }
            }
        }
    }

    IEnumerator Co_SoulStoneEffect()
    {
        // Stops any effect still held in the field before creating a new one, then stops the new
        // one after two seconds.
        Fx.StopImmediately(ref mSoulStoneFx);

        mSoulStoneFx = Fx.CreateAndPlay(
            "UI_EFFECT@FOCUS_2",
            PageSystem.Instance.CharacterModel.GetModelRootTm().position,
            FxUsage.CutScene);

        yield return new WaitForSeconds(2f);

        Fx.StopImmediately(ref mSoulStoneFx);
    }

    private void EndSoulStoneEffect(bool skip)
    {
        // The skip flag is not read, so the same page opens either way. It uses the local player's
        // storage, and closing it closes this page too.
        PageClassInfo.NpcStoragePageData data = new PageClassInfo.NpcStoragePageData(
            Player.Instance.GetNpcStorageData(mRewardID),
            ()=>
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_CharacterInfo);
            });

        M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, data);
    }

    /// <summary>
    /// Npc 능력치 개발
    /// </summary>
    private void BreakLimitNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBreakLimitNpcAnsPacket packet = recvedPacket as GCBreakLimitNpcAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Break limit, level decision and exchange answers for NPCs only mark the page dirty,
            // whatever kind is shown.
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// Npc 발전 결정
    /// </summary>
    private void NpcDetermineLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcDetermineLevelAnsPacket packet = recvedPacket as GCNpcDetermineLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// Npc 등급 교환
    /// </summary>
    private void NpcExchangeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcExchangeAnsPacket packet = recvedPacket as GCNpcExchangeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 장착 아이템
    /// </summary>
    private void EquipItemListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEquipItemListAnsPacket packet = recvedPacket as GCEquipItemListAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // After a successful equip list, the one-shot preset error is checked with the current
            // main preset, then the page is rebuilt.
            byte currentPreset = mPageView.PlayerData.GetPcClassMainPresetEquipment(mSelectBaseClassData.DbId);
            CheckPresetErrorMsg(currentPreset);
            InitData();
            UpdateUI(true);
        }
        else
        {
            // On failure with a PC class shown, all preset equipment for this class DbId is
            // removed with the flag false, so the next comparison starts from an empty preset.
            if(mSelectBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                mPageView.PlayerData.RemovePcClassAllPresetEquipmentByDbId(mSelectBaseClassData.DbId, false);
            }
        }
    }


    /// <summary>
    /// 해당 장착 장비 해제
    /// </summary>
    private void UnequipItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUnequipItemAnsPacket packet = recvedPacket as GCUnequipItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Single unequip plays its own sound before rebuilding.
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_19_UNEQUIP);
            InitData();
            UpdateUI(true);
        }
    }
    
    /// <summary>
    /// 장비 일괄 해제
    /// </summary>
    private void UnequipItemAllAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUnequipItemAllAnsPacket packet = recvedPacket as GCUnequipItemAllAnsPacket;

        // Answers marked as preset are skipped, so a preset swap redraws once, on the equip-list
        // answer that follows.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.IsPreset == false)
        {
            byte currentPreset = mPageView.PlayerData.GetPcClassMainPresetEquipment(mSelectBaseClassData.DbId);

            CheckPresetErrorMsg(currentPreset);
            InitData();
            UpdateUI(true);
        }
    }


    /// <summary>
    /// 아이템 판매
    /// </summary>
    private void SellItemListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSellItemListAnsPacket packet = recvedPacket as GCSellItemListAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Selling items rebuilds at once, since the equipment shown may have changed.
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 아이템 타임 아웃 알림 
    /// </summary>
    private void ExpireItemListNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCExpireItemListNotifyPacket packet = recvedPacket as GCExpireItemListNotifyPacket;
      
        {
            // Rebuilds, redraws and runs the player's expire action on every notify; no error code
            // is checked.
            InitData();
            UpdateUI(true);
            Player.Instance.ItemExpireListAction();
        }
    }
    #endregion

    /// <summary>
    /// 아이템 강화
    /// </summary>
    private void UpgradeEquipLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpgradeEquipLevelAnsPacket packet = recvedPacket as GCUpgradeEquipLevelAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The equipment upgrade, break limit, rarity, confirm, compose, level decision and
            // power-up answers only mark dirty.
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 아이템 강화 실패 또는 성공
    /// </summary>
    private void UpgradeEquipGradeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpgradeEquipGradeAnsPacket packet = recvedPacket as GCUpgradeEquipGradeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 아이템 개발
    /// </summary>
    private void ItemBreakLimitAnsPacketHandler(PacketBase recvedPacket)
    {
        GCItemBreakLimitAnsPacket packet = recvedPacket as GCItemBreakLimitAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
   /// 아이템 등급 전환
   /// </summary>
    private void ConfirmChangeRarityAnsPacketHandler(PacketBase recvedPacket)
    {
        GCConfirmChangeRarityAnsPacket packet = recvedPacket as GCConfirmChangeRarityAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 아이템 업그레이드 확정
    /// </summary>
    private void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCConfirmItemAnsPacket packet = recvedPacket as GCConfirmItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 장비합성
    /// </summary>
    private void ItemComposeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCItemComposeAnsPacket packet = recvedPacket as GCItemComposeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 장비 등급 교환
    /// </summary>
    private void DetermineLevelItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDetermineLevelItemAnsPacket packet = recvedPacket as GCDetermineLevelItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 아이템 파워업
    /// </summary>
    private void ItemPowerUpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCItemPowerUpAnsPacket packet = recvedPacket as GCItemPowerUpAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 장비 확장
    /// </summary>
    private void ExtendInventoryAnsPacketHandler(PacketBase recevdPacket)
    {
        GCExtendInventoryAnsPacket packet = recevdPacket as GCExtendInventoryAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // A successful inventory extension plays a sound and rebuilds at once.
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_36_SOURCE_IN);
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 넘코 합성
    /// </summary>
    private void NpcComposeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcComposeAnsPacket packet = recvedPacket as GCNpcComposeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // NPC compose and undo break limit answers mark dirty on success.
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// NPC 돌파 취소
    /// </summary>
    private void UndoBreakLimitAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcUndoBreakLimitAnsPacket packet = recvedPacket as GCNpcUndoBreakLimitAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            mUpdateUIDirty = true;
        }
    }

    /// <summary>
    /// 재화 변경 알림
    /// </summary>
    private void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
    {
        // An asset change only queues a character indicator update; the page itself is not
        // redrawn.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
    }

    /// <summary>
    /// 아이템 큐브
    /// </summary>
    private void UseManyCubeItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUseManyCubeItemAnsPacket packet = recvedPacket as GCUseManyCubeItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Both cube answers rebuild and redraw at once on success.
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 장비 큐브
    /// </summary>
    private void CubeResultAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCubeResultAnsPacket packet = recvedPacket as GCCubeResultAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 칭호 설정
    /// </summary>
    private void SelectHonorTitleAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectHonorTitleAnsPacket packet = recvedPacket as GCSelectHonorTitleAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
        }
    }

    /// <summary>
    /// 칭호 만료 체크
    /// </summary>
    private void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckHonorTitleExpireAnsPacket packet = recvedPacket as GCCheckHonorTitleExpireAnsPacket;

        // Refreshes only when the expire check succeeds and returns a list, even an empty one.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.ExpireItemList != null)
        {
            InitData();
            UpdateUI(true);
        }
    }

    /// <summary>
    /// 칭호 알림
    /// </summary>
    private void HonorTitleNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCHonorTitleNotifyPacket packet = recvedPacket as GCHonorTitleNotifyPacket;

        // Every title notify rebuilds and redraws, with no condition.
        InitData();
        UpdateUI(true);
    }

    private void RecvedExpireItemListNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Reached through HandlePacket; it ignores its argument and only runs the player's expire
        // action.
        Player.Instance.ItemExpireListAction();
    }

}
