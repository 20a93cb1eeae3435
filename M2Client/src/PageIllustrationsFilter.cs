/*
 * Edits the illustration-book filter for either NPCs or items and saves it on the local player.
 * SetPageData records the illustration type, the completion callback and, for equipment, a class
 * string. OnPostEnable then shows the matching filter panel and sets every tab from the filter
 * state already stored on Player.Instance. Tab clicks only flip tab values, so nothing is kept
 * until confirm. Confirm builds new filter objects from the checked tabs and counts the NPCs or
 * album items that pass all of them; with no match it shows a dialog and stays open, otherwise it
 * stores the filters, closes the page and runs the callback. Tab positions become enum values
 * through the Get helpers, so each tab list's order must follow those mappings.
 */
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PageIllustrationsFilter : PageViewWithPageWindow
{
    /// <summary>图鉴过滤对象</summary>
    public class PageData : PageBaseData
    {
        /// <summary>图鉴过滤完成时回调</summary>
        public Action UpdateFilter;
        /// <summary>当前界面</summary>
        public IllustrationType Type;

        /// <summary>
        /// Type picks the panel in UpdateUI: NPC shows the NPC filters, and any other value shows
        /// the item filters. The callback runs once, after a confirmed filter has been stored on
        /// the player.
        /// </summary>
        public PageData(Action updateFilter, IllustrationType type)
            : base(UIPageKind.Page_Illustrations_Filter)
        {
            this.UpdateFilter = updateFilter;
            this.Type = type;
        }
    }

    /// <summary>图鉴过滤对象</summary>
    public class ItemFilterData : PageData
    {
        /// <summary>职业</summary>
        public string SelectClass;

        /// <summary>
        /// This must be the data passed when Type is EQUIP, because SetPageData reads SelectClass
        /// through an as-cast. The class string is later checked together with each item's CLASS by
        /// the equipable filter.
        /// </summary>
        public ItemFilterData(string selectClass, Action updateFilter, IllustrationType type)
            : base(updateFilter, type)
        {
            this.SelectClass = selectClass;
        }
    }

    /// <summary>成就等级过滤按钮列表</summary>
    public List<UISimpleTab> GradeTabList;
    /// <summary>NPC过滤表</summary>
    public GameObject NpcFilterRoot;
    /// <summary>像片属性过滤按钮列表</summary>
    public List<UISimpleTab> AttributeTabList;
    /// <summary>像片角色过滤按钮列表</summary>
    public List<UISimpleTab> RoleTabList;
    /// <summary>像片获取过滤按钮列表</summary>
    public List<UISimpleTab> CollectedTabList;
    /// <summary>道具类型过滤表</summary>
    public GameObject ItemFilterRoot;
    /// <summary>道具类型过滤按钮列表</summary>
    public List<UISimpleTab> TypeFilterTabList;
    /// <summary>武器类型过滤按钮列表</summary>
    public List<UISimpleTab> EquipFilterTabList;
    /// <summary>取消按钮点击事件</summary>
    public UIEventListener CancelListener;
    /// <summary>确认按钮点击事件</summary>
    public UIEventListener ConfirmListener;

    /// <summary>图鉴过滤完成时回调</summary>
    private Action mUpdateFilter;
    /// <summary>当前界面</summary>
    private IllustrationType mCurrentType;
    /// <summary>当前选择的类型项</summary>
    private string mSelectClass;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Illustrations_Filter;
    }

    /// <summary>页面被打开时</summary>
    public override void SetPageData(PageBaseData pageData)
    {
        // The page data must be a PageData or a subclass; any other object makes data null and the
        // next line throws.
        PageData data = pageData as PageData;

        // 当前界面设定
        this.mCurrentType = data.Type;

        // 图鉴过滤完成时回调
        this.mUpdateFilter = data.UpdateFilter;

        // 如果是道具
        if (this.mCurrentType == IllustrationType.EQUIP)
        {
            // 当前选择的类型项
            this.mSelectClass = (data as ItemFilterData).SelectClass;
        }
        else
        {
            // Resetting the class string for other types stops a value from an earlier equipment
            // opening from reaching the item equipable check.
            this.mSelectClass = string.Empty;
        }
    }

    /// <summary>
    /// 每次被打开时执行
    /// </summary>
    public override void OnPostEnable()
    {
        // Runs on every opening, so tabs toggled during a cancelled visit are overwritten with the
        // player's saved filter before they are seen again.
        this.UpdateUI();
    }

    public override UIEventListener.VoidDelegate CloseCallback 
	{
		get{
            return delegate(GameObject obj)
            {
                // Closing only pops the page: toggled tabs are not saved and the callback is not
                // run.
                M2.UI.PopAdditivePage(GetPageKind());
            };
		}
	}
	
	public override string TitleLabelInfo 
	{
		get{ return M2Util.OutputString(M2StrID.PAGE_ILLUSTRATED_NPC_FILTER_TITLE, StringType.UI, true); }
    }

	private void Awake()
    {
        CancelListener.onClick = delegate(GameObject obj)
        {
            // Cancel behaves like the close button and writes nothing.
            M2.UI.PopAdditivePage(GetPageKind());
        };

        // Confirm is the only path that stores filters on the player.
        ConfirmListener.onClick = OnClickConfirm;

        for (int i = 0; i < GradeTabList.Count; i++)
        {
            // Copying the tab into a variable declared inside the loop gives each click delegate
            // its own tab. Capturing i instead would leave every delegate with the final loop
            // value.
            UISimpleTab gradeTab = GradeTabList[i];

            GradeTabList[i].EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                gradeTab.Value = !gradeTab.Value;
            };
        }

        for (int i = 0; i < AttributeTabList.Count; i++)
        {
            UISimpleTab attributeTab = AttributeTabList[i];

            attributeTab.EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                attributeTab.Value = !attributeTab.Value;
            };
        }

        for (int i = 0; i < RoleTabList.Count; i++)
        {
            UISimpleTab roleTab = RoleTabList[i];

            roleTab.EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                roleTab.Value = !roleTab.Value;
            };
        }

        for (int i = 0; i < CollectedTabList.Count; i++)
        {
            UISimpleTab collectedTab = CollectedTabList[i];

            collectedTab.EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                collectedTab.Value = !collectedTab.Value;
            };
        }

        for (int i = 0; i < TypeFilterTabList.Count; i++)
        {
            UISimpleTab typeTab = TypeFilterTabList[i];

            typeTab.EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                typeTab.Value = !typeTab.Value;
            };
        }

        for (int i = 0; i < EquipFilterTabList.Count; i++)
        {
            UISimpleTab equipTab = EquipFilterTabList[i];

            equipTab.EventListener.onClick = delegate(GameObject obj)
            {
                // 设定值
                equipTab.Value = !equipTab.Value;
            };
        }
    }

    /// <summary>
    /// 对页面的UI进行更新
    /// </summary>
    private void UpdateUI()
    {
        // 取得本机角色情报
        Player player = Player.Instance;

        // 是否为NPC
        bool isNpc = this.mCurrentType == IllustrationType.NPC;

        // 显示NPC用的查询
        this.NpcFilterRoot.SetActive(isNpc);
        // 显示道具用的查询
        this.ItemFilterRoot.SetActive(!isNpc);

        // 如果是NPC
        if (isNpc)
        {
            // 更新NPC用的查询
            this.UpdateNpcFilter(player);
        }
        else
        {
            // 更新道具用的查询
            this.UpdateItemFilter(player);
        }
    }

    /// <summary>
    /// 更新NPC用的查询
    /// </summary>
    /// <param name="playerData">玩家情报</param>
    private void UpdateNpcFilter(BasePlayer playerData)
    {
        // 页签等级的设定
        for (int i = 0; i < GradeTabList.Count; i++)
        {
            // Grades start at 1 while tab indexes start at 0, so tab 0 shows grade 1 and tab 2
            // shows grade 3. UpdateNpcConfirm uses the same i + 1 mapping.
            int grade = i + 1;
            // NPC grades come from the player's NPC grade filter; UpdateItemFilter loads the item
            // grade filter into this same tab list.
            bool isTrue = playerData.IllusNpcGradeFilterState.CheckCondition(grade);

            GradeTabList[i].Value = isTrue;
        }

        // 页签属性的设定
        for (int i = 0; i < AttributeTabList.Count; i++)
        {
            // GetAttribute turns the tab position into the attribute, so tab 1 reflects whether
            // MANA is in the saved filter.
            AttributeTabList[i].Value = playerData.IllusAttributeFilterState.CheckCondition(this.GetAttribute(i));
        }

        // 页签职业设定
        for (int i = 0; i < RoleTabList.Count; i++)
        {
            RoleTabList[i].Value = playerData.IllusClassRoleFilterState.CheckCondition(this.GetClassRole(i));
        }

        // 页签获取设定
        for (int i = 0; i < CollectedTabList.Count; i++)
        {
            // Tab 0 shows the acquired state and tab 1 the not-acquired state, as mapped by
            // GetCollect.
            CollectedTabList[i].Value = playerData.IllusCollectedFilterState.CheckCondition(this.GetCollect(i));
        }
    }

    /// <summary>
    /// 获取属性类型
    /// </summary>
    /// <param name="index">获取类型对应的列表序号</param>
    /// <returns></returns>
    ClassAttribute GetAttribute(int index)
    {
        // Positions 0 to 2 map to PHYSICAL, MANA and TRAIT; any other index yields ANY.
        switch (index)
        {
            case 0: return ClassAttribute.PHYSICAL;
            case 1: return ClassAttribute.MANA;
            case 2: return ClassAttribute.TRAIT;
        }

        return ClassAttribute.ANY;
    }

    /// <summary>
    /// 获取职业类型
    /// </summary>
    /// <param name="index">获取类型对应的列表序号</param>
    /// <returns></returns>
    ClassRole GetClassRole(int index)
    {
        // Positions 0 to 2 map to TANKER, DEALER and SUPPORTER; any other index yields ANY.
        switch (index)
        {
            case 0: return ClassRole.TANKER;
            case 1: return ClassRole.DEALER;
            case 2: return ClassRole.SUPPORTER;
        }

        return ClassRole.ANY;
    }

    /// <summary>
    /// 获取过滤器类型
    /// </summary>
    /// <param name="index">获取类型对应的列表序号</param>
    /// <returns></returns>
    FilterCollectType GetCollect(int index)
    {
        // Only two positions are distinguished; any index other than 1 yields ACQUIRED, the same
        // as index 0.
        switch (index)
        {
            case 0: return FilterCollectType.ACQUIRED;
            case 1: return FilterCollectType.NOT_ACQUIRED;
        }

        return FilterCollectType.ACQUIRED;
    }

    /// <summary>
    /// 更新道具用的查询
    /// </summary>
    /// <param name="playerData">玩家情报</param>
    private void UpdateItemFilter(BasePlayer playerData)
    {
        // 页签等级的设定
        for (int i = 0; i < GradeTabList.Count; i++)
        {
            int grade = i + 1;
            bool isTrue = playerData.IllusItemGradeFilterState.CheckCondition(grade);

            GradeTabList[i].Value = isTrue;
        }

        // 页签类型设定
        for (int i = 0; i < TypeFilterTabList.Count; i++)
        {
            // Type tabs are matched through GetItemType, and the equip tabs below through
            // GetEquipableType.
            TypeFilterTabList[i].Value = playerData.IllusEquipTypeFilterState.CheckCondition(GetItemType(i));
        }

        // 页签装甲设定
        for (int i = 0; i < EquipFilterTabList.Count; i++)
        {
            EquipFilterTabList[i].Value = playerData.IllusItemEquipableFilterState.CheckCondition(GetEquipableType(i));
        }
    }

    /// <summary>
    /// 获取过滤器类型
    /// </summary>
    /// <param name="index">获取类型对应的列表序号</param>
    /// <returns></returns>
    FilterItemType GetItemType(int index)
    {
        // Positions 0 to 3 map to WEAPON, ARMOR, ACCESSORY and LOOK; any other index yields
        // ACCESSORY, the same as index 2.
        switch (index)
        {
            case 0: return FilterItemType.WEAPON;
            case 1: return FilterItemType.ARMOR;
            case 2: return FilterItemType.ACCESSORY;
            case 3: return FilterItemType.LOOK;
        }

        return FilterItemType.ACCESSORY;
    }

    /// <summary>
    /// 获取过滤器类型
    /// </summary>
    /// <param name="index">获取类型对应的列表序号</param>
    /// <returns></returns>
    FilterEquipableType GetEquipableType(int index)
    {
        // Position 0 maps to ON; every other index yields OFF.
        switch (index)
        {
            case 0: return FilterEquipableType.ON;
            case 1: return FilterEquipableType.OFF;
        }

        return FilterEquipableType.OFF;
    }

    /// <summary>
    /// 选项被点击处理
    /// </summary>
    /// <param name="obj">预制件对象</param>
    private void OnClickConfirm(GameObject obj)
    {
        // 取得本机角色情报
        Player player = Player.Instance;

        // Stays false when the chosen confirm finds no match, so the page remains open behind the
        // no-match dialog.
        bool isClose = false;

        // 如果是NPC
        if (this.mCurrentType == IllustrationType.NPC)
        {
            // 更新NPC用的选择查询
            isClose = this.UpdateNpcConfirm(player);
        }
        else
        {
            // 更新道具用的选择查询
            isClose = this.UpdateItemConfirm(player);
        }

        // 如果指示关闭界面
        if (isClose)
        {
            // 关闭画面
            M2.UI.PopAdditivePage(GetPageKind());

            // 如果存在图鉴过滤完成时回调
            if (this.mUpdateFilter != null)
            {
                // The callback runs after the page is popped and the new filters are stored, so it
                // sees the updated player state.
                this.mUpdateFilter();
                // Clearing it means one SetPageData call leads to at most one callback, even if
                // confirm is clicked again.
                this.mUpdateFilter = null;
            }
        }
    }

    /// <summary>
    /// 更新NPC用的选择查询
    /// </summary>
    /// <param name="playerData">玩家情报</param>
    private bool UpdateNpcConfirm(BasePlayer playerData)
    {
        // 成就等级过滤对象
        GradeFilter gradeFilter = new GradeFilter();
        // 属性条件过滤类
        ClassAttributeFilter attributeFilter = new ClassAttributeFilter();
        // 角色条件过滤类
        ClassRoleFilter roleFilter = new ClassRoleFilter();
        // 获取条件过滤类
        CollectedFilter collectedFilter = new CollectedFilter();

        // 页签成就等级的设定
        for (int i = 0; i < this.GradeTabList.Count; i++)
        {
            // Only checked tabs add their grade; for example, tabs 0 and 2 checked give a filter
            // holding grades 1 and 3.
            int grade = i + 1;

            if (this.GradeTabList[i].Value)
            {
                gradeFilter.Add(grade);
            }
        }

        // 属性页签的设定
        for (int i = 0; i < this.AttributeTabList.Count; i++)
        {
            if (this.AttributeTabList[i].Value)
            {
                attributeFilter.Add(this.GetAttribute(i));
            }
        }

        // 页签职业设定
        for (int i = 0; i < this.RoleTabList.Count; i++)
        {
            if (this.RoleTabList[i].Value)
            {
                roleFilter.Add(this.GetClassRole(i));
            }
        }

        // 页签获取设定
        for (int i = 0; i < this.CollectedTabList.Count; i++)
        {
            if (this.CollectedTabList[i].Value)
            {
                collectedFilter.Add(this.GetCollect(i));
            }
        }

        // 过滤用的条件查询
        int count = 0;

        // Counts the NPCs in the player's illustration list that pass all four new filters. The
        // grade is cast to int to match the numbers added above.
        List<NpcIllustrateData> illusNpcList = playerData.NpcIllustrateDic.List;
        for (int i = 0; i < illusNpcList.Count; i++)
        {
            NpcIllustrateData npcData = illusNpcList[i];

            // 如果不满足条件
            if (!gradeFilter.CheckCondition((int)npcData.Grade) 
				|| !attributeFilter.CheckCondition(npcData.Attribute) 
				|| !roleFilter.CheckCondition(npcData.Role) 
				|| !collectedFilter.CheckCondition(npcData.IsGain))
            {
                continue;
            }

            ++count;
        }

        // 如果不存在NPC
        if (count <= 0)
        {
            // With no matching NPC the dialog is shown and false is returned, so the old filters
            // stay in place and the page stays open.
            SystemDialogData dialogData = SystemDialogData.Create(M2StrID.PAGE_ILLUSTRATED_NPC_FILTER_ERROR_NONE_NPC);
            dialogData.Show();

            return false;
        }

        // The new filters replace the player's NPC filters only after at least one NPC passes
        // them.
        playerData.SetIllustratedNpcFilter(gradeFilter, attributeFilter, roleFilter, collectedFilter);
        return true;
    }

    /// <summary>
    /// 更新道具用的选择查询
    /// </summary>
    /// <param name="playerData">玩家情报</param>
    private bool UpdateItemConfirm(BasePlayer playerData)
    {
        // 成就等级过滤对象
        GradeFilter gradeFilter = new GradeFilter();
        // 道具类型过滤对象
        EquipTypeFilter typeFilter = new EquipTypeFilter();
        // 道具装备过滤对象
        ItemEquipableFilter equipableFilter = new ItemEquipableFilter();

        // 页签等级的设定
        for (int i = 0; i < GradeTabList.Count; i++)
        {
            int grade = i + 1;

            if (GradeTabList[i].Value)
            {
                gradeFilter.Add(grade);
            }
        }

        // 页签类型设定
        for (int i = 0; i < TypeFilterTabList.Count; i++)
        {
            if (TypeFilterTabList[i].Value)
            {
                typeFilter.Add(this.GetItemType(i));
            }
        }

        // 页签装备设定
        for (int i = 0; i < EquipFilterTabList.Count; i++)
        {
            if (EquipFilterTabList[i].Value)
            {
                equipableFilter.Add(GetEquipableType(i));
            }
        }

        // 过滤用的条件查询
        int count = 0;

        // Candidates are the item table rows whose REGISTER_ALBUM column equals "TRUE". A null or
        // empty result leaves count at 0 and leads to the no-item dialog.
        List<Item_Data> itemList = M2TableDB.Item.SelectByREGISTER_ALBUM("TRUE");
        if (itemList != null && itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                Item_Data itemData = itemList[i];

                // The equipable check takes both the class string given to this page and the
                // item's CLASS column.
                if (!gradeFilter.CheckCondition((int)itemData.GRADE) 
					|| !typeFilter.CheckCondition(itemData.EQUIP_TYPE) 
                    || !equipableFilter.CheckCondition(this.mSelectClass, itemData.CLASS))
                {
                    continue;
                }

                ++count;
            }
        }

        // 不存在道具时停止处理
        if (count <= 0)
        {
            // As on the NPC path, no match keeps the old item filters and leaves the page open.
            SystemDialogData dialogData = SystemDialogData.Create(M2StrID.PAGE_ILLUSTRATED_ITEM_FILTER_ERROR_NONE_ITEM);
            dialogData.Show();

            return false;
        }

        // Stores the three new item filters on the player; the caller then closes the page and
        // runs the callback.
        playerData.SetIllustratedItemFilter(gradeFilter, typeFilter, equipableFilter);
        return true;
    }
}
