/*
 * Fills one row of a recycling list on the character selection page. Each row holds the slots in
 * Bundles and shows consecutive entries starting at the row's index. Which list backs the row
 * depends on the page's current tab: PC class and soulstone tabs read the int list, and the NPC
 * and storage tabs read the long list. Each filled slot gets click handlers, its character data
 * and an indicator that shows when any of that tab's indicator checks contains the id.
 */
using SytaVia;

/// <summary>
/// キャラクター選択　表示ページタブ　PC, NPCの個別部分のバンドル
/// </summary>
public class UICharacterSelectSlotBundle : UIRecyclingUpdater<PageCharacterSelect>
{
    /// <summary>
    /// 登録枠
    /// </summary>
    public UICharacterSelectSlotBundleData[] Bundles = null;

    /// <summary>
    /// 指定番号にコンテンツが存在するかを判定する
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        // Bounds are checked against the list the current tab reads, so the same index can be
        // valid on one tab and not on another.
        if (mPageView.PageTabType == PageCharacterSelect.TabType.PC_CLASS
         || mPageView.PageTabType == PageCharacterSelect.TabType.NPC_SOULSTONE)
        {
            if (index < 0 || index >= mPageView.CurrentCharacterIntList.Count)
            {
                return false;
            }
        }
        else
        {
            if (index < 0 || index >= mPageView.CurrentCharacterLongList.Count)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// ラップコンテンツ更新関数
    /// </summary>
    public override void UpdateWrapContent(int index)
    {
        // The whole row is hidden when its first index is out of range. A partly filled row hides
        // only its trailing slots: with 7 entries, 3 slots and row index 6, slot 0 shows entry 6
        // and slots 1 and 2 are hidden.
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // アイテムが代入できるだけスロットに代入する
            for (int i = 0; i < Bundles.Length; i++)
            {
                // The row index is taken as the index of its first entry, so slot i shows entry
                // index + i.
                int arrayIndex = index + i;
                if ( IsExistenceContent(arrayIndex) )
                {
                    // Clears focus info on the row object before the per-slot focus is set below;
                    // it runs once for each filled slot.
                    UIFocusInfo.RemoveAllFocusInfo(gameObject);
                    Bundles[i].SafeSetActive(true);

                    // ルートにそのまま置いてあるので、隣のコンポーネントを対応させると、重なり範囲がある部分でタップが取れないため、 ルートにコンポーネント設置
                    Bundles[i].Listener.onClick = mPageView.OnClickCharListSlotRoot;
                    // The slot's own listener gets a separate handler from the root listener set
                    // above.
                    Bundles[i].Slot.Listener.onClick = mPageView.OnClickCharListSlot;
                    // ドラッグ操作に割り当てる
                    Bundles[i].Slot.SafeGetComponent<UIDragScrollView>();

                    PageCharacterSelect.TabType pageTabType = mPageView.PageTabType;
                    switch (pageTabType)
                    {
                        case PageCharacterSelect.TabType.NPC:
                            {
                                long dbId = mPageView.CurrentCharacterLongList[arrayIndex];
                                // NPC slots get a 1-based focus number (arrayIndex + 1). Soulstone
                                // slots instead use their item table ID.
                                UIFocusInfo.SetFocusInfo(Bundles[i].Listener, UIFocusKind.CHARACTER_NPC_SLOT, arrayIndex + 1);
                                Bundles[i].SetNpcData(mPageView.PlayerData.GetNpcClassData(dbId), mPageView.PlayerData, arrayIndex);

                                // The indicator shows if any of the six NPC checks lists this DB
                                // id.
                                bool isEnableIndi = IndicatorMgr.Instance.CharSelect_New_NPC_Grade_1_2.IsCheckList(dbId)
                                                 || IndicatorMgr.Instance.CharSelect_New_NPC_Grade_3_max.IsCheckList(dbId)
                                                 || IndicatorMgr.Instance.CharSelect_GradeUP_Enable_NPC.IsCheckList(dbId)
                                                 || IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.IsCheckList(dbId)
                                                 || IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_NPC(dbId)
                                                 || IndicatorMgr.Instance.IsCharSelect_NewSKill_NPC(dbId)
                                                 ;
                                Bundles[i].Indicator.SafeSetVisible(isEnableIndi);

                                break;
                            }
                        case PageCharacterSelect.TabType.NPC_SOULSTONE:
                            {
                                // Read from the int list; this value is the key passed to
                                // GetNpcSoulStoneData and to the summon indicator check.
                                int dbId = mPageView.CurrentCharacterIntList[arrayIndex];
                                M2Client.NpcSoulStoneData soulStoneClassData = mPageView.PlayerData.GetNpcSoulStoneData(dbId);

                                UIFocusInfo.SetFocusInfo(Bundles[i].Listener, UIFocusKind.CHARACTER_SOULSTONE_SLOT, (int)soulStoneClassData.ItemTableData.ID);
                                Bundles[i].SetNpcData(soulStoneClassData, mPageView.PlayerData, arrayIndex);

                                bool isEnableIndi = IndicatorMgr.Instance.CharSelect_Summon_Enable_NPC_SOULSTONE.IsCheckList(dbId);
                                Bundles[i].Indicator.SafeSetVisible(isEnableIndi);

                                break;
                            }
                        case PageCharacterSelect.TabType.NPC_STORAGE:
                            {
                                // Storage slots set no focus info, so after RemoveAllFocusInfo
                                // above they carry none.
                                long dbId = mPageView.CurrentCharacterLongList[arrayIndex];
                                Bundles[i].SetNpcData(mPageView.PlayerData.GetNpcStorageData(dbId), mPageView.PlayerData, arrayIndex);

                                // Storage shows the indicator only for the two new-entry grade
                                // lists.
                                bool isEnableIndi = IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_1_2.IsCheckList(dbId) ||
                                                 IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_3_max.IsCheckList(dbId);
                                Bundles[i].Indicator.SafeSetVisible(isEnableIndi);

                                break;
                            }
                        case PageCharacterSelect.TabType.PC_CLASS:
                            {
                                int classId = mPageView.CurrentCharacterIntList[arrayIndex];
                                Bundles[i].SetPcData(classId, mPageView.PlayerData, arrayIndex);

                                // Indicator表示をするか判定する
                                bool isEnableIndi = false;
                                // Owned classes are checked by the class DB id converted from the
                                // class id. Unowned classes check only the acquire list, by class
                                // id.
                                if (mPageView.PlayerData.HasPcClassByClassId(classId))
                                {
                                    long classDbId = mPageView.PlayerData.ConvertPcClassIdToClassDbId(classId);

                                    isEnableIndi = IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckList(classDbId) ||    // 上位職"成長可"
                                                   IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckList(classDbId) ||     // 再生可
                                                   IndicatorMgr.Instance.IsCharSelect_NewSKill_PC(classDbId) ||                     // 新スキル
                                                   IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_PC(classDbId) ||               // スキルレベルアップ可
                                                   IndicatorMgr.Instance.CharSelect_New_PC.IsCheckList(classDbId);                  // 新規解放
                                }
                                else
                                {
                                    isEnableIndi = IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.IsCheckList(classId);     // キャラ解放
                                }
                                Bundles[i].Indicator.SafeSetVisible(isEnableIndi);

                                break;
                            }
                    }                    
                }
                else
                {
                    // Slots past the end of the list are deactivated, but their listeners keep the
                    // handlers from earlier use.
                    Bundles[i].SafeSetActive(false);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
