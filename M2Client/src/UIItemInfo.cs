using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using M2;
using M2Client;

/// <summary>
/// Derives from UseUIPool. It overrides SetPool/FreePool to borrow a pooled UISlot under SlotRoot,
/// and overrides OnDisable to also release the focus effects.
/// </summary>
public class UIItemInfo : UseUIPool
{
    /// <summary>
    /// SetItemDesc chooses None, NpcSoulStone or LotSummon from the item's table category. None
    /// falls through to the generic item layout.
    /// </summary>
    public enum ItemInfoType
    {
        None,
        Fragment,
        NpcSoulStone,
        LotSummon,
    }

    //object pool
    private UISlot mSlot;

    /// <summary>
    /// Pools lazily: when mSlot is null at access time, SetPool fills it by ref before returning.
    /// Every internal use of Slot therefore guarantees a slot has been requested first.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }

            return this.mSlot;
        }
    }

    /// <summary>
    /// Its height is copied from whichever of the four layout widgets below is made active, so the
    /// popup frame takes the size of the chosen layout.
    /// </summary>
    public UIWidget RootWidget;        

    public UIWidget EquipWidget;
    public UIWidget ItemWidget;
    public UIWidget FragmentWidget;
    public UIWidget LotSummonWidget;

    public GameObject ShareRoot;
    public GameObject ItemDefaultBackground;
    public GameObject ItemMarketBackground;

    public UILabel          Title;              // 대부분의 타이틀은 "아이템 정보"
    public GameObject       SlotRoot;           // 슬롯의 RootObject. Slot RootWidget 을 새로 만들어도 되나, 코드 수정을 줄이려고 기존 컴포넌트를 활용한다.
    public UILabel          ItemName;           // 아이템 명

    public GameObject       ItemCategoryInfo;
    public UILabel          ItemCategoryLabel;

    //장비 아이템 용 --------------------------------------------------------------------------// 
    public UISimpleTab      StatTab;            // 스탯 탭 네비게이터. "능력치 탭으로 이동"
    public GameObject       StatRoot;           // 스탯 뷰 정보
    public UIGrid           StatGrid;           // 아이템 정보 스탯영역의 경우 추가되는 정보가 있기 때문에 테이블 재설정 이벤트가 필요하다.

    public GameObject       CombatPowerRoot;    // 전투력
    public UILabel          CombatPower;        // 전투력 숫자

    public UILabel          MainStatType1;      // 주옵션 이름
    public UILabel          MainStatType2;      // 주옵션 이름(미사용)
    public UILabel          MainStatValue1;     // 주옵션 값
    public UILabel          MainStatValue2;     // 주옵션 값(미사용)
    public UILabel          MainStatArrow1;     // 주옵션 비교 값
    public UILabel          MainStatArrow2;     // 주옵션 비교 값(미사용)

    public UILabel          SubStatType;        // 보조옵션(부옵션) 이름
    public UILabel          SubStatValue;       // 보조옵션(부옵션) 값
    public UILabel          SubStatArrow;       // 보조옵션(부옵션) 비교 값

    public GameObject       RemainExpireRoot;   // 만료기한 표시하는 영역
    public UISprite         ExpireBG;           // 만료기한 남았을때와 아닐때의 BG
    public UILabel          RemainExpireValue;  // 만료까지 남은 시간
    
    // 5015 Begin
    public Transform SubStatGradeMarkRoot;
    public UISubStatGradeMark[] SubStatGradeMarks;
    // End

    // 아이템 설명 Fragment 아이템, 소환석, 장비, 유물 에서 사용
    public UILabel Description;        // 아이템 설명

    //착용가능한 탭
    public UISimpleTab      UseableClassTab;    // 착용 가능 클래스. "착용가능한 탭으로 이동"    
    public GameObject       UseableRoot;        //                
    public UIRecyclingContent UseableContent;     //

    /// <summary>
    /// Replaced wholesale in SetOnClickUseableClass by the list from
    /// GItemHelper.GetEquipableClassNameList for the shown equipment.
    /// </summary>
    public List<SytaVia.EquipLimitType, string> UseableClassNameList = new List<SytaVia.EquipLimitType, string>();

    // 유물 조각템 전용------------------------------------------------------------------------//
    public UILabel          FragmentDescription;    // 유물 조각템 설명
    public UIClassInfo      ClassInfo;

    public GameObject       FragmentEquipRoot;      // 유물 착용 정보
    public UIRecyclingContent FragmentEquipContent; // 유물 착용용 모델 테이블
    public List<M2Int> FragmentEquipTableIdList = new List<M2Int>();
    
    // 장비 세트 정보-------------------------------------------------------------------------//
    public UISetDescBundleData  SetDesc;

    //공통 부분-----------------------------------------------------------------------------//
    public GameObject ItemLockRoot;
    public GameObject Lock;
    public GameObject Unlock;

    public GameObject EquipItemOwnerRoot;
    public UILabel EquipItemOwnerTitleLabel;
    public UILabel EquipItemOwnerLabel;

    public GameObject ButtonRoot;                // 버튼 전체 루트
    public UIEventListener ShareListener;        // 공유
    public UIEventListener CloseListener;        // 닫기

    public UIEventListener LockListener;         // 잠금
    public UIEventListener UnlockListener;       // 잠금 해제
    public UIEventListener EquipListener;        // case 1. 장비와 유물은 장착버튼
    public UIEventListener UnequipListener;      // 2-1.착용장비는 착용 해제버튼
    public UIEventListener DevelopListener;      // 2-2. 비착용은 개발 버튼
    public UIEventListener SellListener;         // 3-1. 비착용은 판매 버튼
    public UIEventListener BuyListener;          // case 2. 상점모드 구입 버튼    
    public UIEventListener FreeListener;         // case 3. 무료로 받은 경우
    public UIEventListener ConfirmListener;      // case 4. 확인 - 별로 사용하지 않을 것 같음.
    public UIEventListener CancelListener;       // case 5. 출석보상등 관련에서 닫기 - 별로 사용하지 않을 것 같음.
    public UIEventListener ArtifactSummonListener;       // case 6. 소환권을 소환하기
    public UIEventListener UseListener;          // case 7. 그 외 클릭 시 팝업 표시 
    public UIEventListener ExpireReBuyListener;          // case 만기되어 잠겼을때 재구매르 유도하기   

    public UIIndicator DevelopIndicator;

    public UIItemRarityIcon ItemRarityIcon;
    public UIItemRarityIcon ItemEquipableClassIcon;

    public UISummonItem SummonItem;

    // Setter 에서(=On_Click_) 에서 SET 함으로써 상태를 저장.
    public M2Int64 EquipItemDbId;
    /// <summary>
    /// Set by SetItemDesc and SetEquipDescDefault. CheckArtifactSummonListener and CheckUseListener
    /// only act when it is above zero, and SetEmpty resets it to 0.
    /// </summary>
    public M2Int ItemTableId;

    public GameObject ItemCountRoot;
    public UILabel ItemCountName;
    public UILabel ItemCount;

    /// <summary>
    /// Kept out of Unity serialization, so it only holds what Awake or SetItemDesc assigned during
    /// this run.
    /// </summary>
    [System.NonSerialized]
    public ItemInfoType InfoType = ItemInfoType.None;

    /// <summary>
    /// Both focus-effect handles are released through UIMgr.DespawnFocusFx by ref in OnDisable; the
    /// equip handle is also released by UpdateFx(false).
    /// </summary>
    private UIFocusFx mGradeUpFx;
    private UIFocusFx mEquipFx;

    /// <summary>
    /// Reused buffer for the owner's class name plus suffix. It is cleared before each build in
    /// SetEquipItemOnwer.
    /// </summary>
    private StringBuilder mName = new StringBuilder();
    
    /// <summary>
    /// True while the shown equipment has a period type other than NONE. OnEnable uses it to
    /// restart the countdown, because Unity stops a behaviour's coroutines when its object is
    /// deactivated.
    /// </summary>
    private bool mExpireItem;
    private Coroutine mRemainExpireRoutine;

    /// <summary>
    /// One-time wiring. Sets the focus kinds on five buttons, hooks the sell, stat-tab and re-buy
    /// clicks, and places the develop indicator. Buy and Free share a focus kind, as do Lock and
    /// Unlock.
    /// </summary>
    private void Awake()
    {
        // 버튼에 UIFocusKind지정        
        UIFocusInfo.SetFocusInfo(DevelopListener, UIFocusKind.ITEM_DEVELOP_BUTTON, 0L);
        UIFocusInfo.SetFocusInfo(LockListener, UIFocusKind.ITEM_LOCK_BUTTON, 0L);
        UIFocusInfo.SetFocusInfo(UnlockListener, UIFocusKind.ITEM_LOCK_BUTTON, 0L);
        UIFocusInfo.SetFocusInfo(BuyListener, UIFocusKind.ITEM_INFO_BUY_BUTTON, 0L);
        UIFocusInfo.SetFocusInfo(FreeListener, UIFocusKind.ITEM_INFO_BUY_BUTTON, 0L);

        // 비착용은 판매 버튼
        SellListener.onClick = OnClickSell;

        // 스탯툴의 탭 설정        
        StatTab.EventListener.onClick = OnClickStat;

        InfoType = ItemInfoType.None;

        // Anchors the develop indicator inside the develop button.
        DevelopIndicator.UpdateIndicatorPos(DevelopListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        // Plain assignment replaces any earlier delegate, so IndicatorMgr refreshes only the most
        // recently awakened UIItemInfo.
        IndicatorMgr.Instance.ItemInfo_Develop_Refresh_Action = this.UpdateItemInfoDevelopIndicator;

        this.ExpireReBuyListener.onClick = OnClickExpireItemReBuy;
    }
    /// <summary>
    /// Restarts the expiry countdown after re-activation. The item is fetched again from
    /// Player.Instance by EquipItemDbId, and no countdown starts if the player no longer has it.
    /// isToolTip takes its default of false here, so expiry then shows the re-buy button.
    /// </summary>
    private void OnEnable()
    {
        if( this.mExpireItem == true)
        {
            M2Client.EquipItem targetItem = Player.Instance.GetEquipDataByEquipItemDbId(this.EquipItemDbId);
            if (targetItem != null)
            {
                mRemainExpireRoutine = StartCoroutine(SetRemainExpire(targetItem));
            }
        }
    }


    /// <summary>
    /// Runs the base pool cleanup first, then releases both focus effects so they don't stay
    /// spawned while the popup is hidden.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();        
        UIMgr.DespawnFocusFx(ref mGradeUpFx);        
        UIMgr.DespawnFocusFx(ref mEquipFx);        
    }

    /// <summary>
    /// Each setter below receives null or 0, and each treats that as "hide or clear". The method
    /// ends with every action button hidden except Close, and with the item count row off.
    /// </summary>
    public void SetEmpty()
    {
        ItemTableId = 0;
        EquipItemDbId = 0;
        Slot.ResetSlot();

        Title.text = string.Empty;
        ItemName.text = string.Empty;

        // With no argument the id defaults to 0, which hides the category row.
        SetItemCategoryInfo();

        SetExpireItemRemainTime(null);
        SetCombatPower(null);
        // Repositioned right after SetCombatPower toggles CombatPowerRoot, so the grid lays out
        // with the new visibility.
        StatGrid.RepositionImmediately();
        SetItemMainStat(null);
        SetItemSubStat(null);
        SetItemSubStatGradeMark(null);
        SetItemSlotSetBoxColliderEnable(true);
        SetEquipItemOnwer(null);
        
        // Clears the set description by giving SetDesc set id 0 with an equip count of 0.
        SetDesc.SetData(0, false, 1, true, 0);

        SetItemLock(false);

        GUIHelper.UpdateLabelColorByRarity(ItemName, SytaVia.ItemRarity.COMMON);
        GameObjectExt.SafeSetActive(ItemRarityIcon, false);
        GameObjectExt.SafeSetActive(ItemEquipableClassIcon, false);

        Description.text = string.Empty;

        HideAllButtons();

        CloseListener.gameObject.SetActive( true );

        ItemCountRoot.SetActive(false);
    }

    /// <summary>
    /// Calls SetItemDesc first and then overwrites the title, because SetItemDesc sets the generic
    /// item title at its end.
    /// </summary>
    public void SetFirstRewardItemDesc(int itemTableId, int amount, bool isToolTip = false)
    {
        SetItemDesc(itemTableId, amount, isToolTip);

        SetItemTitle(M2Util.OutputString(M2StrID.FIRSTCLEAR_ITEMINFO_ITEM_TITLE, StringType.UI));
    }

    /// <summary>
    /// Picks the layout from the item category. NPC soul stones always use the fragment layout.
    /// Cubes use the lot-summon layout only when summon is true and the cube's INVEN_CHECK_TYPE
    /// lacks "LAND"; for example, summon=true with a "LAND" cube stays None. Everything else uses
    /// the generic item layout. isToolTip only hides Close and never shows it again, which is why
    /// SetEmpty restores it.
    /// </summary>
    public void SetItemDesc(int itemTableId, int amount, bool isToolTip = false, bool reward = false, bool summon = false)
    {
        // 활성화 상태에서 테이블로 설정할 수 있기 때문에 가능하다
        if (isToolTip)
        {
            CloseListener.gameObject.SetActive(false);
        }

        Item_Data itemTableData = M2TableDB.Item.GetDataByID(itemTableId);

        ItemTableId = itemTableId;
        InfoType = ItemInfoType.None;

        // Resets the summon widget on every call before any layout is chosen.
        SummonItem.Initialize();

        // If the category lookup fails, InfoType stays None and the generic layout is used.
        SytaVia.ItemCategory category = (SytaVia.ItemCategory)(-1);
        if (GItemHelper.TryGetItemTableCategoryByItemTableId(itemTableId, out category))
        {
            if (category == SytaVia.ItemCategory.NPC_SOWL_STONE)
            {
                InfoType = ItemInfoType.NpcSoulStone;
            }
            else if (category == SytaVia.ItemCategory.CUBE)
            {
                if (summon)
                {
                    Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);
                    if(cubeData.INVEN_CHECK_TYPE.Contains("LAND"))
                    {
                        InfoType = ItemInfoType.None;
                    }
                    else
                    {
                        InfoType = ItemInfoType.LotSummon;
                    }
                }
            }
        }

        // Soul-stone layout: the root takes the fragment widget's height, and the share and button
        // rows move to fixed offsets for that height.
        if (InfoType == ItemInfoType.NpcSoulStone)
        {
            EquipWidget.gameObject.SetActive(false);
            ItemWidget.gameObject.SetActive(false);
            FragmentWidget.gameObject.SetActive(true);
            LotSummonWidget.gameObject.SetActive(false);

            RootWidget.height = FragmentWidget.height;
            ShareRoot.transform.localPosition = Vector3.up * 165.0f;
            ButtonRoot.transform.localPosition = Vector3.down * 275.0f;

            FragmentDescription.text = M2Util.OutputString(itemTableData.STRING_DESC, StringType.ITEM);
            Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);

            ItemCountRoot.SetActive(true);

            // For a reward, the count row shows the granted amount with "n0" group separators
            // (12345 → "12,345" in an English culture), and the slot gets 0 so no stack number
            // appears.
            if (reward)
            {
                ItemCountName.text = M2Util.OutputStringFormat(M2StrID.ITEMINFO_ITEMGET_COUNT_LABEL);
                ItemCount.text = amount.ToString("n0");
                SetSlotItemTableData(itemTableData, 0);
            }
            else
            {
                // Otherwise it shows owned versus needed: owning 3 stones of a cube with USE_COUNT
                // 10 formats 3 and 10. The dictionary is only read when HasNpcSoulStone is true,
                // and the count is 0 otherwise.
                ItemCountName.text = M2Util.OutputStringFormat(M2StrID.ITEMINFO_ITEM_COUNT_LABEL);
                int count = Player.Instance.HasNpcSoulStone(itemTableId) == false ? 0 : Player.Instance.NpcSoulStoneDic[itemTableId].Amount;
                ItemCount.text = M2Util.OutputStringFormat(M2StrID.ITEMINFO_ITEM_COUNT, count, cubeData.USE_COUNT);
                SetSlotItemTableData(itemTableData, amount);
            }
            
            ClassInfo.gameObject.SetActive(true);
            FragmentEquipRoot.SetActive(false);

            // The class shown is the NPC class named by the cube's SOULSTONE_REWARD. Its ID is
            // passed on as an int.
            NPC_Class_Data npcclassData = M2TableDB.NPC_Class.GetDataByCLASS(cubeData.SOULSTONE_REWARD);
            ClassInfo.SetDataByNpcTableId((int)npcclassData.ID);
        }
        else if (InfoType == ItemInfoType.LotSummon)
        {
            // Lot-summon layout: SummonItem draws the summon contents, and the slot still shows
            // the item itself.
            EquipWidget.gameObject.SetActive(false);
            ItemWidget.gameObject.SetActive(false);
            FragmentWidget.gameObject.SetActive(false);
            LotSummonWidget.gameObject.SetActive(true);

            RootWidget.height = LotSummonWidget.height;
            ShareRoot.transform.localPosition = Vector3.up * 70.0f;
            ButtonRoot.transform.localPosition = Vector3.down * 205.0f;

            SummonItem.SetSummonItem(itemTableData, amount);

            SetSlotItemTableData(itemTableData, amount);
        }
        else
        {
            // Generic layout always starts on the default background. SetBuyListener,
            // SetConfirmListener and the Check methods may switch it to the market background
            // afterwards.
            EquipWidget.gameObject.SetActive(false);
            ItemWidget.gameObject.SetActive(true);
            FragmentWidget.gameObject.SetActive(false);
            ItemDefaultBackground.SetActive(true);
            ItemMarketBackground.SetActive(false);
            LotSummonWidget.gameObject.SetActive(false);

            RootWidget.height = ItemWidget.height;
            ShareRoot.transform.localPosition = Vector3.zero;
            ButtonRoot.transform.localPosition = Vector3.down * 170.0f;

            // If CATEGORY doesn't parse, the -1 fallback matches none of the branches below, and
            // the description comes from STRING_DESC.
            SytaVia.ItemCategory categoryEnum = itemTableData.CATEGORY.ToEnumFast<SytaVia.ItemCategory>((SytaVia.ItemCategory)(-1));

            if (categoryEnum == SytaVia.ItemCategory.EQUIPMENT)
            {
                // Only equipment gets the category row and the equipable-class icon here.
                SetItemCategoryInfo((int)ItemTableId);
                GUIHelper.UpdateEquipableItemByEquipLimitType((int)ItemTableId, ItemEquipableClassIcon);
            }

            if (categoryEnum == SytaVia.ItemCategory.ARTIFACT_SUMMON_STONE)
            {
                Description.text = string.Empty;
            }
            else if (categoryEnum == SytaVia.ItemCategory.HONOR_TITLE)
            {
                string itemDesc = string.Empty;

                // A DURATION of 0 or less shows the infinite text. Otherwise DURATION is treated
                // as minutes: 90 becomes 5400 seconds for GetTimeString.
                if(itemTableData.DURATION <= 0)
                {                    
                    itemDesc = M2Util.OutputString(M2StrID.HONOR_TITLE_REMAIN_TIME_INFINITE, StringType.UI);
                }
                else
                {
                    itemDesc = GUIHelper.GetTimeString( (int)itemTableData.DURATION * 60);
                }

                // 스킬 설명
                string skillDesc = string.Empty;

                // 스킬 테이블 아이템 아이디로 변경
                int skillItemTableId = GItemHelper.ConvertHonorTitleIdToItmeTableId( (int)itemTableData.ID);

                // 1. 호칭 아이템 테이블
                Item_Title_Data itemTitleData = M2TableDB.Item_Title.GetDataByID(skillItemTableId);
                
                // 2. 보상 버프 스킬 
                Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(itemTitleData.REWARD_BUFF_01);

                // 3. 스킬 설명 툴팁
                skillDesc = GSkillHelper.GetSkillDesc((int)skillData.ID, 1, 1);
                
                // Combines the duration text, the item's own description and the skill description
                // into one formatted string.
                Description.text = M2Util.OutputStringFormat(M2StrID.ITME_INFO_HONOR_TITLE_DESC, itemDesc, M2Util.OutputString(itemTableData.STRING_DESC, StringType.ITEM), skillDesc);
            }
            else
            {
                Description.text = M2Util.OutputString(itemTableData.STRING_DESC, StringType.ITEM);
            }

            SetSlotItemTableData(itemTableData, amount);
        }

        // The title is set after the layout; SetFirstRewardItemDesc relies on this to overwrite
        // it.
        SetItemTitle(M2Util.OutputString(M2StrID.ITEMINFO_ITEM_TITLE, StringType.UI));
        
        GUIHelper.UpdateItemStringLabel(ItemName, itemTableData);

        // The stat labels are shared with the equipment layout, so they and the grade marks are
        // cleared here so equipment values don't carry over into a table-item view.
        MainStatType1.text = string.Empty;
        MainStatType2.text = string.Empty;
        MainStatValue1.text = string.Empty;
        MainStatValue2.text = string.Empty;
        SubStatType.text = string.Empty;
        SubStatValue.text = string.Empty;
        SetItemSubStatGradeMark(null);
    }

    /// <summary>
    /// Only stackable items show an amount. With MAX_STACK 1 and amount 5, the slot gets 0, while
    /// MAX_STACK 99 and amount 5 shows 5.
    /// </summary>
    public void SetSlotItemTableData(Item_Data itemTableData, int amount)
    {
        if (itemTableData.MAX_STACK > 1)
        {
            Slot.SetItemByItemTableData(itemTableData, amount);
        }
        else
        {
            Slot.SetItemByItemTableData(itemTableData, 0);
        }
    }

    /// <summary>
    /// Shared equipment fill used by every SetEquipDesc variant. isMyItem decides whether the
    /// expiry countdown and owner row appear; for another player's item, expiry is hidden and the
    /// owner row is left untouched.
    /// </summary>
    public void SetEquipDescDefault(M2Client.EquipItem equipData, bool isToolTip = false, bool isMyItem = true)
    {
        // 활성화 상태에서 테이블로 설정할 수 있기 때문에 가능하다
        if (isToolTip)
        {
            CloseListener.gameObject.SetActive(false);
        }

        EquipWidget.gameObject.SetActive(true);
        ItemWidget.gameObject.SetActive(false);
        FragmentWidget.gameObject.SetActive(false);
        LotSummonWidget.gameObject.SetActive(false);

        RootWidget.height = EquipWidget.height;
        // The offsets match the soul-stone layout, whose height is set the same way from its own
        // widget.
        ShareRoot.transform.localPosition = Vector3.up * 165.0f;
        ButtonRoot.transform.localPosition = Vector3.down * 275.0f;

        SetItemTitle(M2Util.OutputString(M2StrID.ITEMINFO_EQUIP_TITLE, StringType.UI));

        int gradeInt = (int)equipData.Grade;
        int levelByte = equipData.Level;

        SytaVia.ItemRarity rarity = equipData.Rarity;

        ItemTableId = equipData.ItemTableId;

        // The slot is filled from the equipment record, not from the table row, so it reflects
        // this copy's own data.
        Slot.SetItemByEquipDbData(equipData);

        // Opens the stat tab first. The click argument is ignored, so null is acceptable.
        OnClickStat(null);

        // Runs after OnClickStat and sets the tab values again: artifacts get SetTabValue(true),
        // other equipment SetTabValue(false). StatRoot stays shown in both cases.
        SetOnClickUseableClass(equipData);

        // 아이템 명

        ItemName.text = GItemHelper.GetName(equipData);
        SetItemCategoryInfo((int)ItemTableId);

        if (isMyItem)
        {
            SetExpireItemRemainTime(equipData, isToolTip);
            SetEquipItemOnwer(equipData);
        }
        else
        {
            SetExpireItemRemainTime(null);
        }

        // Same order as SetEmpty: toggle combat power, reposition the grid, then fill the stats.
        SetCombatPower(equipData);
        StatGrid.RepositionImmediately();
        SetItemMainStat(equipData);
        SetItemSubStat(equipData);
        SetItemSubStatGradeMark(equipData);

        GUIHelper.UpdateLabelColorByRarity(ItemName, rarity);
        GUIHelper.UpdateRarityIcon(rarity, ItemRarityIcon);
        GUIHelper.UpdateEquipableItemByEquipLimitType((int)ItemTableId, ItemEquipableClassIcon);
        GUIHelper.UpdateEquipableClassTabLabelInfo((int)ItemTableId, UseableClassTab.Label);

        // Equipment uses the set description area rather than Description, so that text is
        // cleared.
        Description.text = string.Empty;
    }

    /// <summary>
    /// Treats the item as the player's own when Player.Instance holds an item with the same
    /// EquipItemDbId. When BOOST_ITEM_SET is null, empty or zero, the set panel is driven by the
    /// set table id with an equip count of 0; otherwise it is driven by the item table id.
    /// </summary>
    public void SetEquipDesc(M2Client.EquipItem equipData, bool isToolTip = false)
    {
        M2Client.EquipItem localEquipData = Player.Instance.GetEquipDataByEquipItemDbId(equipData.EquipItemDbId);

        SetEquipDescDefault(equipData, isToolTip, localEquipData != null);

        Item_Data equipItemData = M2TableDB.Item.GetDataByID(equipData.ItemTableId);
        if (StringExt.IsNullOrEmtpyOrZero(equipItemData.BOOST_ITEM_SET) == true)
        {
            SetDesc.SetData(equipData.ItemSetTableId, false, 1, true, 0);            
        }
        else
        {
            SetDesc.SetDataByItemTableId(equipData.ItemTableId, false);
        }
    }

    /// <summary>
    /// Resolves the owner id for the set count. A PC class uses its ClassId; any other class enum
    /// uses its DbId cast to long.
    /// </summary>
    public void SetEquipDescWithEquipSetEffect(M2Client.EquipItem equipData, BasePlayer playerData, M2Client.BaseClassData baseClassData, bool isToolTip = false)
    {
        long id = 0;

        if(baseClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            id = baseClassData.ClassId;
        }        
        else
        {
            id = (long)baseClassData.DbId;
        }
        SetEquipDescWithEquipSetEffect(equipData, playerData, baseClassData.ClassEnum, id, isToolTip);

    }

    /// <summary>
    /// Ownership comes from playerData.IsMine(). equipCount is how many pieces of this set the
    /// given character wears, and SetDesc receives it so the set bonuses shown match that
    /// character.
    /// </summary>
    public void SetEquipDescWithEquipSetEffect(M2Client.EquipItem equipData, BasePlayer playerData, BaseClassEnum classEnum, M2Int64 id, bool isToolTip = false)
    {
        SetEquipDescDefault(equipData, isToolTip, playerData.IsMine());

       
        int equipCount = GItemHelper.GetSetEffectEquipCount((int)equipData.ItemSetTableId, playerData, classEnum, id);

        // 6셋 부스트 아이템인 경우 세트 정보툴을 사용하지 않고 그대로 설명을 출력
        Item_Data equipItemData = M2TableDB.Item.GetDataByID(equipData.ItemTableId);
        if(StringExt.IsNullOrEmtpyOrZero(equipItemData.BOOST_ITEM_SET) == true)
        {
            SetDesc.SetData((int)equipData.ItemSetTableId, false, 1, true, equipCount);
        }
        else
        {
            SetDesc.SetDataByItemTableId(equipData.ItemTableId, false);
        }
    }

    /// <summary>
    /// Finds the displayed item in playerData by EquipItemDbId and fills the arrow labels by
    /// comparing it with target. The second main-stat row passes an extra true flag.
    /// </summary>
    public void SetCompare(BasePlayer playerData, M2Client.EquipItem target)
    {
        M2Client.EquipItem owner = playerData.GetEquipDataByEquipItemDbId(EquipItemDbId);

        GItemHelper.UpdateMainStatLabelForCompare(owner, target, MainStatType1, MainStatValue1, MainStatArrow1);
        GItemHelper.UpdateMainStatLabelForCompare(owner, target, MainStatType2, MainStatValue2, MainStatArrow2, true);
        GItemHelper.UpdateSubStatLabelForCompare(owner, target, SubStatType, SubStatValue, SubStatArrow);
    }

    /// <summary>
    /// Same comparison as above, but with the displayed item passed in directly instead of looked
    /// up.
    /// </summary>
    public void SetCompare(M2Client.EquipItem data, M2Client.EquipItem target)
    {
        GItemHelper.UpdateMainStatLabelForCompare(data, target, MainStatType1, MainStatValue1, MainStatArrow1);
        GItemHelper.UpdateMainStatLabelForCompare(data, target, MainStatType2, MainStatValue2, MainStatArrow2, true);
        GItemHelper.UpdateSubStatLabelForCompare(data, target, SubStatType, SubStatValue, SubStatArrow);
    }

    /// <summary>
    /// The lock row is always made visible; only which of Lock or Unlock shows depends on isLock.
    /// The slot's protect state follows the same flag.
    /// </summary>
    public void SetItemLock(bool isLock)
    {
        ItemLockRoot.SetActive(true);
        Lock.SetActive(isLock);
        Unlock.SetActive(!isLock);

        Slot.SetProtect(isLock);
    }

    /// <summary>
    /// isItem switches to the market background. isFree chooses between the Free and Buy buttons,
    /// and only the chosen one is activated. The assigned onClick replaces any earlier handler and
    /// ignores the clicked GameObject.
    /// </summary>
    public void SetBuyListener(System.Action onClickBuy, bool isItem, bool isFree = false)
    {
        if (isItem)
        {
            ItemDefaultBackground.SetActive(false);
            ItemMarketBackground.SetActive(true);
        }

        if (isFree)
        {
            FreeListener.gameObject.SetActive(true);
            FreeListener.onClick = (GameObject obj) =>
            {
                onClickBuy();
            };
        }
        else
        {
            BuyListener.gameObject.SetActive(true);
            BuyListener.onClick = (GameObject obj) =>
            {
                onClickBuy();
            };
        }
    }

    /// <summary>
    /// Same pattern as SetBuyListener for the confirm button: optional market background, then a
    /// handler that replaces any earlier one.
    /// </summary>
    public void SetConfirmListener(System.Action onClickConfirm, bool isItem = false)
    {
        if (isItem)
        {
            ItemDefaultBackground.SetActive(false);
            ItemMarketBackground.SetActive(true);
        }

        ConfirmListener.gameObject.SetActive(true);
        ConfirmListener.onClick = (GameObject obj) =>
        {
            onClickConfirm();
        };
    }

    public void SetCancelListener(System.Action onClickCancel)
    {
        CancelListener.gameObject.SetActive(true);
        CancelListener.onClick = (GameObject obj) =>
        {
            onClickCancel();
        };
    }

    /// <summary>
    /// Sell shows only when all five hold: not locked, sellable by table, no period, no owner, and
    /// not in any equipment preset. A locked item hides the button regardless of the others.
    /// </summary>
    public void CheckSellListener()
    {
        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);

        SellListener.gameObject.SetActive(!equipItem.Lock && GItemHelper.IsSellable((int)equipItem.ItemTableId) && (equipItem.PeriodType == SytaVia.ItemPeriodType.NONE) && (equipItem.OwnerType == SytaVia.EquipOwnerType.NONE) && Player.Instance.IsPresetEquipmentPcClassData(EquipItemDbId) == false);
    }

    public void CheckEquipListenerByCurrentClassId()
    {
        // Checks against the main PC class of the player's deck.
        int pcClassId = Player.Instance.GetDeckMainPcClassId();
        CheckEquipListenerByPcClassId(pcClassId);
    }

    /// <summary>
    /// Decision order. An expired period item hides equip and share and shows re-buy. A class that
    /// can't equip the item hides share and equip. An item whose IsEquipable is false hides equip
    /// and returns early, skipping the comparison and UpdateFx. Otherwise the item is compared with
    /// what sits in the target slot.
    /// </summary>
    public void CheckEquipListenerByPcClassId( int pcClassId )
    {
        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);
        int itemTableId = equipItem.ItemTableId;

		if( equipItem.IsOverTimePeriodItem() == false )
		{
			if (Player.Instance.IsPcEquipable(pcClassId, itemTableId))
			{
				// 장비를 공유 / 슬롯 보기 좋게 변경
				ShareListener.gameObject.SetActive( true );

				if (equipItem.IsEquipable() == false)
				{
		
					EquipListener.gameObject.SetActive(false);
					return;
				}

				SytaVia.ClassEquipSlot slotType = GItemHelper.GetEquipableSlot(itemTableId, false);

				// 양손재질인 경우 장착할 칸 도출
				if( Player.Instance.IsPcDualable( pcClassId , itemTableId ) == true )
				{
					M2Client.EquipItem slot0 = Player.Instance.GetPcClassEquipDataByClassId(pcClassId, SytaVia.ClassEquipSlot.MAIN);
					M2Client.EquipItem slot1 = Player.Instance.GetPcClassEquipDataByClassId(pcClassId, SytaVia.ClassEquipSlot.SUB);

					if (slot0 == null)
					{
						slotType = SytaVia.ClassEquipSlot.MAIN;
					}
					else if (slot1 == null)
					{
						slotType = SytaVia.ClassEquipSlot.SUB;
					}
					else
					{
						slotType = SytaVia.ClassEquipSlot.MAIN;
					}
				}

				M2Client.EquipItem target = Player.Instance.GetPcClassEquipDataByClassId(pcClassId, slotType);

				// Fills the comparison arrows even when target is null, which is the case where
				// Equip is shown without comparison.
				SetCompare(Player.Instance, target);

				if (target == null)
				{
					// 장착할 아이템이 없을경우 비교대상이 없기 때문에 무조건 장착 가능
					EquipListener.gameObject.SetActive(true);
				}
				else
				{
					// 장착할 아이템이 있을경우 현재 착용 아이템보다 전투력이 높을경우 장착가능
					int powerDiff = GItemHelper.GetEquipItemDiffPower(target, equipItem);

					if (powerDiff > 0)
					{
						EquipListener.gameObject.SetActive(true);
					}
					else
					{
						EquipListener.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				ShareListener.gameObject.SetActive( false );
				EquipListener.gameObject.SetActive(false);
			}
		}
		else
		{
			EquipListener.gameObject.SetActive(false);
            ShareListener.gameObject.SetActive(false);
            this.ExpireReBuyListener.gameObject.SetActive(true);
		}

        // Reached on every path except the early return above, and passes true, so
        // UpdateButtonFocusFx runs for the equip button even when that button is hidden.
        UpdateFx(true);
    }

    /// <summary>
    /// Share is shown in every case. When equipable is true, an owned item (OwnerType not NONE)
    /// gets Unequip and an unowned one gets Equip, unless the period has run out; then both are
    /// hidden and re-buy is shown.
    /// </summary>
    public void CheckEquipNUnequipListener( bool equipable )
    {
        if (equipable == false)
        {
			ShareListener.gameObject.SetActive( true );

            EquipListener.gameObject.SetActive(false);
            UnequipListener.gameObject.SetActive(false);
        }
        else
        {
			ShareListener.gameObject.SetActive( true );

            M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);

			if (equipItem.IsOverTimePeriodItem() == false)
			{
				if (equipItem.OwnerType != SytaVia.EquipOwnerType.NONE)
				{
					EquipListener.gameObject.SetActive(false);
					UnequipListener.gameObject.SetActive(true);
				}
				else
				{
					EquipListener.gameObject.SetActive(true);
					UnequipListener.gameObject.SetActive(false);
				}
			}
			else
			{
				EquipListener.gameObject.SetActive(false);
				UnequipListener.gameObject.SetActive(false);
				this.ExpireReBuyListener.gameObject.SetActive(true);
			}
        }
    }

    /// <summary>
    /// Develop shows only for a valid develop target with no period type; any period type hides it,
    /// even one that hasn't expired.
    /// </summary>
    public void CheckDevelopListener()
    {
        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);
        if (!GItemHelper.IsEquipItemDevelopTargetEnable(equipItem) || equipItem.PeriodType != SytaVia.ItemPeriodType.NONE)
        {
            DevelopListener.gameObject.SetActive(false);
        }
        else
        {
            int level = equipItem.Level;

            DevelopListener.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Acts only when a table item is set. Otherwise nothing changes, and the buttons stay as
    /// HideAllButtons left them.
    /// </summary>
    public void CheckArtifactSummonListener()
    {
        if (ItemTableId > 0)
        {
            ItemDefaultBackground.SetActive(false);
            ItemMarketBackground.SetActive(true);

            GameObjectExt.SafeSetActive(ArtifactSummonListener, true);
            GameObjectExt.SafeSetActive(CancelListener, true);
        }
    }

    /// <summary>
    /// Same gate and background switch as CheckArtifactSummonListener, but it shows the Use button
    /// alongside Cancel.
    /// </summary>
    public void CheckUseListener()
    {
        if (ItemTableId > 0)
        {
            ItemDefaultBackground.SetActive(false);
            ItemMarketBackground.SetActive(true);

            GameObjectExt.SafeSetActive(UseListener, true);
            GameObjectExt.SafeSetActive(CancelListener, true);
        }
    }

    /// <summary>
    /// true attaches the slide focus effect to the equip button through the stored handle; false
    /// releases that handle.
    /// </summary>
    public void UpdateFx(bool useEquipFx)
    {
        if (useEquipFx)
        {
            GUIHelper.UpdateButtonFocusFx(EquipListener, "UI_EFFECT@NGUI_SLIDE", ref mEquipFx);
        }
        else
        {
            UIMgr.DespawnFocusFx(ref mEquipFx);
        }
    }

    /// <summary>
    /// Also hides the lock row and both tabs, and releases the equip effect. SetEmpty calls it and
    /// then turns Close back on.
    /// </summary>
    private void HideAllButtons()
    {
        ItemLockRoot.SetActive(false);

        EquipListener.gameObject.SetActive(false);
        UnequipListener.gameObject.SetActive(false);
        DevelopListener.gameObject.SetActive(false);
        BuyListener.gameObject.SetActive(false);
        FreeListener.gameObject.SetActive(false);
        SellListener.gameObject.SetActive(false);
        ConfirmListener.gameObject.SetActive(false);
        CancelListener.gameObject.SetActive(false);
        this.ShareListener.gameObject.SetActive(false);
        this.ArtifactSummonListener.gameObject.SetActive(false);
        this.UseListener.gameObject.SetActive(false);
        this.ExpireReBuyListener.gameObject.SetActive(false);

        StatTab.gameObject.SetActive(false);
        UseableClassTab.gameObject.SetActive(false);

        UpdateFx(false);
    }

    /// <summary>
    /// Both tabs become visible. useStat true sets UseableClassTab.Value true and StatTab.Value
    /// false: OnClickStat passes false, and the useable-class click passes true.
    /// </summary>
    private void SetTabValue(bool useStat)
    {
        StatTab.gameObject.SetActive(true);
        UseableClassTab.gameObject.SetActive(true);

        StatTab.Value = !useStat;
        UseableClassTab.Value = useStat;
    }

    /// <summary>
    /// The argument only gates: 0 or less hides the row. The table lookup reads the ItemTableId
    /// field, and every caller passes that same field. A missing row or an empty, null or zero
    /// UI_CATEGORY_DESC also hides it.
    /// </summary>
    private void SetItemCategoryInfo( int itemTableId = 0 )
    {
        if ( itemTableId <= 0 )
        {
            this.ItemCategoryInfo.SetActive( false );
            return;
        }

        Item_Data data = M2TableDB.Item.GetDataByID(ItemTableId);
        
        if ( data == null || data.UI_CATEGORY_DESC.IsNullOrEmtpyOrZero() == true )
        {
            this.ItemCategoryInfo.SetActive( false );
            return;
        }

        this.ItemCategoryInfo.SetActive( true );
        this.ItemCategoryLabel.text = M2Util.OutputString( data.UI_CATEGORY_DESC , StringType.ITEM);
    }

    // 장비 전달 기한 남은 시간 표시 루틴
    private void SetExpireItemRemainTime(M2Client.EquipItem equipData, bool isToolTip = false)
    {
        if (mRemainExpireRoutine != null)
        {
            StopCoroutine(mRemainExpireRoutine);
            mRemainExpireRoutine = null;
        }
        if (equipData == null || equipData.PeriodType == SytaVia.ItemPeriodType.NONE)
        {
            this.RemainExpireRoot.SetActive( false );
            this.mExpireItem = false;
        }
        else
        {
            this.RemainExpireRoot.SetActive( true );

            this.mExpireItem = true;

            if( gameObject.activeInHierarchy == true)
            {
                mRemainExpireRoutine = base.StartCoroutine(SetRemainExpire(equipData, isToolTip));
            }
        }
    }

    /// <summary>
    /// Sets the running background, then loops until the period ends. After that it shows zeros,
    /// swaps the background and hides sell, develop, equip and unequip. Re-buy appears unless the
    /// popup is a tooltip.
    /// </summary>
    public IEnumerator SetRemainExpire(M2Client.EquipItem equipData, bool isToolTip = false)
    {
        this.ExpireBG.spriteName = "BG_COLOR_003";
        
        // Counts down once per frame until the period item runs out, so the label updates every
        // frame rather than every second. The loop only ends when IsOverTimePeriodItem turns true,
        // which means a period item never expires while the panel is shown keeps this coroutine
        // running until the object is disabled or the panel is refilled.
        while (equipData.IsOverTimePeriodItem() == false)
        {
            // Days isn't limited by the format: 1 day 2 h 3 m 4 s passes 1, 2, 3, 4, and 40 days
            // passes 40 in the first slot.
            System.TimeSpan remainTime = equipData.GetRemainPeriodTimeSpan();

            this.RemainExpireValue.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_REMAIN_TIME_VALUE, remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds);

            yield return null;
        }

        this.ExpireBG.spriteName = "BG_GRADATION_102";
        // Written once after the loop, so the label ends at zero even if the last frame's value
        // was above zero.
        this.RemainExpireValue.text = M2Util.OutputStringFormat(M2StrID.EXPIRE_ITEM_REMAIN_TIME_VALUE, 0, 0, 0, 0);
        
        this.SellListener.SafeSetActive(false);
        this.DevelopListener.SafeSetActive(false);
        this.EquipListener.gameObject.SetActive(false);
        this.UnequipListener.gameObject.SetActive(false);
        this.ExpireReBuyListener.gameObject.SetActive(!isToolTip);

        yield return null;
    }


    /// <summary>
    /// A null record hides the power row. Otherwise the item power is cast to long and written with
    /// number formatting.
    /// </summary>
    private void SetCombatPower( M2Client.EquipItem equipData )
    {
        if (equipData == null)
        {
            CombatPowerRoot.SetActive(false);
        }
        else
        {
            CombatPowerRoot.SetActive(true);
            GUIHelper.UpdateLabelByNumberFormat(CombatPower, (long)GStatHelper.GetItemPower(equipData));
        }
    }

    // 평소에는 예전과 동일하게 주옵션 / 보조옵션의 이름과 값을 표시하되, 등급업에 사용하는 재료는 주옵션/보조옵션 영역 모두 숨길 것
    private void SetItemMainStat ( M2Client.EquipItem equipData )
    {
        // A null record also clears. In both branches the arrow labels end up empty, so comparison
        // values appear only after a later SetCompare call.
        if (equipData == null || GItemHelper.IsGradeUpEquip(equipData.EquipType) == true )
        {
            MainStatType1.text = string.Empty;
            MainStatType2.text = string.Empty;
            MainStatValue1.text = string.Empty;
            MainStatValue2.text = string.Empty;

            MainStatArrow1.text = string.Empty;
            MainStatArrow2.text = string.Empty;
        }
        else
        {
            GItemHelper.UpdateMainStatLabel(equipData, MainStatType1, MainStatValue1);
            GItemHelper.UpdateMainStatLabel(equipData, MainStatType2, MainStatValue2, true);

            // 비교 정보는 리셋하고 시작
            MainStatArrow1.text = string.Empty;
            MainStatArrow2.text = string.Empty;
        }
    }

    private void SetItemSubStat ( M2Client.EquipItem equipData )
    {
        // Same rule for the sub stat: null or grade-up material clears it, and the arrow is always
        // reset.
        if (equipData == null || GItemHelper.IsGradeUpEquip(equipData.EquipType) == true )
        {
            SubStatType.text = string.Empty;
            SubStatValue.text = string.Empty;

            SubStatArrow.text = string.Empty;
        }
        else
        {
            GItemHelper.UpdateSubStatLabel(equipData, SubStatType, SubStatValue);

            // 비교 정보는 리셋하고 시작
            SubStatArrow.text = string.Empty;
        }
    }


    /// <summary>
    /// Takes null from SetEmpty and SetItemDesc. Anchors are then reset to update on enable,
    /// because the marks' layout may have changed.
    /// </summary>
    private void SetItemSubStatGradeMark(M2Client.EquipItem equipData)
    {
        GItemHelper.UpdateSubStatGradeMark(equipData, SubStatGradeMarks);

        AnchorsController.SetAnchors( SubStatGradeMarkRoot, UIRect.AnchorUpdate.OnEnable );        
    }

    public void SetItemTitle( string name )
    {
        Title.text = name;
    }

    /// <summary>
    /// Artifacts only select the useable-class tab value. Other equipment refreshes
    /// UseableClassNameList and replaces the tab's click handler. That handler hides stats, shows
    /// the useable content, selects the tab and sorts the content alphabetically on every click.
    /// </summary>
    private void SetOnClickUseableClass(M2Client.EquipItem equipData)
    {
        if ( equipData.EquipType == SytaVia.ItemEquipType.ARTIFACT )
        {
            SetTabValue(true);
        }
        else
        {
            SetTabValue(false);

            // 착용 가능 클래스

            UseableClassNameList.Clear();
            UseableClassNameList = GItemHelper.GetEquipableClassNameList((int)equipData.ItemTableId);

            this.UseableClassTab.EventListener.onClick = (GameObject obj) =>
                {
                    this.StatRoot.SetActive(false);
                    this.UseableRoot.SetActive(true);

                    SetTabValue(true);

                    this.UseableContent.SortAlphabetically();
                };
        }
    }

    private void OnClickStat(GameObject obj)
    {
        SetTabValue(false);

        this.StatRoot.SetActive(true);
        this.UseableRoot.SetActive(false);
    }

    /// <summary>
    /// Hands ShowItemSell to GItemHelper.IsNeedCheckEquipItem along with the sell condition type.
    /// The dialog opens directly only when that call returns true.
    /// </summary>
    private void OnClickSell(GameObject obj)
    {
        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);

        bool check = GItemHelper.IsNeedCheckEquipItem(equipItem, ShowItemSell, PageNpcCheckCondition.CONDITION_TYPE.ITEM_SELL);

        if (check)
        {
            ShowItemSell();
        }
    }

    /// <summary>
    /// Pops any open cash-shop page, then pushes a new one opened on the BUY_ITEM category with 0
    /// as the second argument.
    /// </summary>
    private void OnClickExpireItemReBuy(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

        PageCoinShop.PageData pageData = new PageCoinShop.PageData(SytaVia.ShopCategoryType.BUY_ITEM, 0);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
    }

    /// <summary>
    /// Builds the sell dialog for exactly one item: a single-element id array holding
    /// EquipItemDbId, with the item's display name placed in the message.
    /// </summary>
    private void ShowItemSell()
    {
        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(EquipItemDbId);

        string itemName = GItemHelper.GetName(equipItem);

        PageRewardList.ItemSellDialogData pageItemSellData = new PageRewardList.ItemSellDialogData(M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI), StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TITLE_QUEST_SELL_LIST, itemName)), new long[] { EquipItemDbId });

        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageItemSellData);
    }

    #region Object Pool Implement Functions

    public override void SetPool()
    {
        // Requests a pooled UISlot into mSlot by ref, passing this popup as owner and SlotRoot as
        // the slot's root object.
        UIMgr.Instance.SetPool<UISlot, UIItemInfo>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    #endregion
    
    // 5015 Begin
    public void SetItemSlotSetBoxColliderEnable( bool enable )
    {
        // Reading Slot already triggers pooling, so this null check only matters if the pool
        // couldn't supply a slot.
        if (Slot != null)
        {
            Slot.SetBoxColliderDefault(enable);
        }
    }
    // End



    // #Week2_의뢰_41 : 장비/유물에서 [착용 캐릭터 정보] 표시

    public void SetEquipItemOnwer(M2Client.EquipItem equipData)
    {
        // 오너가 없을 경우 루트 비활성화 및 종료
        if ( equipData == null || equipData.InvenType == SytaVia.ItemInventoryType.NONE )
        {
            // No record, or an inventory type of NONE, hides the owner row. The PC, NPC and INVEN
            // cases below show who holds the item; any other inventory type hides the row again.
            GameObjectExt.SafeSetActive(this.EquipItemOwnerRoot, false);
            return;
        }
        // 오너가 있으면 활성화!
        else
        {
            GameObjectExt.SafeSetActive(this.EquipItemOwnerRoot, true);
        }
        
        // 오너 타입이 PC 클래스일경우
        if (equipData.InvenType == SytaVia.ItemInventoryType.PC)
        {
            // 이름, 레벨 포맷 만들기
            
            M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(equipData.EquipOwner);
            
            // PC owner: EquipOwner is the PC class DbId. The class name comes from the PC_Class
            // table, and the title shows that class's main equipment preset index.
            PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);

            byte presetIndex = Player.Instance.GetPcClassMainPresetEquipment(pcClassData.DbId);
            
            mName.Clear();
            mName.Append(M2Util.OutputString(pcClassTableData.STRING, StringType.NORMAL));
            mName.Append(M2Util.OutputString(M2StrID.ITEM_INFO_EQUIP_PC, StringType.UI));

            int level = pcClassData.Level;

            // mName is passed to the formatter directly, so the class name and suffix from the
            // StringBuilder are formatted together with the level.
            this.EquipItemOwnerLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_INFO_EQUIP_ITEM_EQUIP, level, mName);
            this.EquipItemOwnerTitleLabel.text = M2Util.OutputStringFormat(M2StrID.EQUIP_ITEM_PRESET, presetIndex);
            this.EquipItemOwnerTitleLabel.color = GUIColor.EQUIP_ITEM_EQUIP_COLOR;
        }
        else if ( equipData.InvenType == SytaVia.ItemInventoryType.NPC )
        {
            // NPC owner: the label shows level and NPC class name under a fixed title. The title
            // colour is the same as in the PC case.
            M2Client.NpcClassData npcClassTableData = Player.Instance.GetNpcClassData(equipData.EquipOwner);
            string npcClassName = GClassHelper.GetNpcClassName(npcClassTableData.ClassId);

            int level = npcClassTableData.Level;

            this.EquipItemOwnerLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_INFO_EQUIP_ITEM_EQUIP, level, npcClassName);
            this.EquipItemOwnerTitleLabel.text = M2Util.OutputString(M2StrID.EQUIP_ITEM_EQUIP, StringType.UI);
            this.EquipItemOwnerTitleLabel.color = GUIColor.EQUIP_ITEM_EQUIP_COLOR;
        }
        else if( equipData.InvenType == SytaVia.ItemInventoryType.INVEN)
        {
            // An item in the bag can still belong to a preset. The returned key is the PC class
            // DbId and the value is the preset index. A key of 0 or less means no preset, so the
            // row activated above is hidden again.
            KeyValuePair<long, byte> preset = Player.Instance.GetPresetEquipmentPcClassData(equipData.EquipItemDbId);
            if ( preset.Key <= 0)
            {
                GameObjectExt.SafeSetActive(this.EquipItemOwnerRoot, false);
            }
            else
            {
                M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(preset.Key);
                PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);

                mName.Clear();
                mName.Append(M2Util.OutputString(pcClassTableData.STRING, StringType.NORMAL));
                mName.Append(M2Util.OutputString(M2StrID.ITEM_INFO_EQUIP_PC, StringType.UI));

                int level = pcClassData.Level;

                this.EquipItemOwnerLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_INFO_EQUIP_ITEM_EQUIP, level, mName);
                this.EquipItemOwnerTitleLabel.text = M2Util.OutputStringFormat(M2StrID.PRESET_EQUIP_ITEM, preset.Value);
                // Uses the preset colour, which sets this case apart from items that are actually
                // equipped.
                this.EquipItemOwnerTitleLabel.color = GUIColor.PRESET_EQUIP_ITEM_COLOR;
            }
        }
        else
        {
            GameObjectExt.SafeSetActive(this.EquipItemOwnerRoot, false);
        }
    }
    
    #region Indicator

    /// <summary>
    /// Adds EquipItemDbId to the remove-check list of each of IndicatorMgr's three equipment
    /// trackers, then recomputes this popup's indicator.
    /// </summary>
    public void RemoveDevelopIndicator()
    {
        IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.AddRemoveCheckList(EquipItemDbId);
        IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.AddRemoveCheckList(EquipItemDbId);
        IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.AddRemoveCheckList(EquipItemDbId);

        UpdateItemInfoDevelopIndicator();
    }
    
    /// <summary>
    /// Public entry point for the same recompute that Awake registers with IndicatorMgr.
    /// </summary>
    public void UpdateDevelopIndicator()
    {
        UpdateItemInfoDevelopIndicator();
    }

    /// <summary>
    /// Hides the indicator first, then shows it if any one of the three trackers still lists
    /// EquipItemDbId. If EquipItemDbId is 0, the result depends on whether the trackers list 0.
    /// </summary>
    private void UpdateItemInfoDevelopIndicator()
    {
        UIIndicatorHelper.SafeSetVisible(DevelopIndicator, false);

        bool isCheckList = (IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.IsCheckList(EquipItemDbId) || IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.IsCheckList(EquipItemDbId) || IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.IsCheckList(EquipItemDbId));

        UIIndicatorHelper.SafeSetVisible(DevelopIndicator, isCheckList);
    }
    #endregion

}
