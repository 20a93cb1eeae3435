/*
 * Hides every bundle, then shows one per NPC in the result list, in order, flagging as dead those
 * whose id is in the world-boss dead list.
 */
using UnityEngine;
using M2Client;

public class UIBattleZoneWorldBossResultNpcList : UIBattleZoneResultBaseSlot
{
    public UIBattleZoneWorldBossResultNpcBundle[] BundleDataList;

    public override void Initialize()
    {
        for (int i = 0; i < BundleDataList.Length; ++i)
        {
            BundleDataList[i].SafeSetActive(false);
        }

        // BundleDataList must be at least as long as the result list.
        for(int i = 0; i < GBattleZoneHelper.NpcResultDataList.Count; ++i)
        {
            BundleDataList[i].SafeSetActive(true);
            BundleDataList[i].SetData(GBattleZoneHelper.NpcResultDataList[i], GBattleZoneHelper.WorldBossDeadNpcIdList.Contains(GBattleZoneHelper.NpcResultDataList[i]));
        }
    }
}
